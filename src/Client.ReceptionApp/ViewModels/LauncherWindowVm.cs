/*
 * Backs the launcher window: on construction it builds a ConfigurationManager on a default
 * Configuration, then LoadConfiguration sets up a Unity container with the printing service. It
 * resolves BrowserWindowVm from that container, gives it the configuration and shows the browser
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using FrontDesk.Client.BusinessLogic;
using FrontDesk.Client.BusinessLogic.Models;
using FrontDesk.Client.BusinessLogic.Models.Managers;
using FrontDesk.Client.BusinessLogic.Services.api;
using FrontDesk.Client.BusinessLogic.Services.Interfaces;
using FrontDesk.Client.ReceptionApp.Views;
using FrontDesk.Client.BusinessLogicExtended;
using Unity;

namespace FrontDesk.Client.ReceptionApp.ViewModels
{
    internal class LauncherWindowVm : ViewModelBase
    {
        private string _infoMessage;

        public ConfigurationManager ConfigurationManager { get; private set; }

        public ConfigurationApi ConfigurationController { get; private set; }

        /// <summary>  
        /// Infomessage property. This property is used to show data loading status.  
        /// </summary>   
        public string InfoMessage
        {
            get => _infoMessage;
            set => SetProperty(ref _infoMessage, value);
        }

        public LauncherWindowVm()
        {
            ConfigurationManager = new ConfigurationManager(new Configuration());
            ConfigurationController = new ConfigurationApi();
            // LoadConfiguration has no await, so it runs to the end here; the browser window is
            // already shown before InfoMessage is set on the next line.
            LoadConfiguration();

            InfoMessage = "Loading..";
        }

        private async void LoadConfiguration()
        {
            string jsonConfiguration = ConfigurationManager.ConfigurationToJson();
            ConfigurationManager.ConfigurationFromJson(jsonConfiguration);

            var container = new UnityContainer();
            // Maps the interface so Unity can fill the IPrintingService parameter when it builds
            // BrowserWindowVm.
            container.RegisterType<IPrintingService, PrintingService>();

            // The printer setting comes from the configuration just loaded, so it must be read
            // after the JSON round trip above.
            var printingService = new PrintingService(true, ConfigurationManager.Configuration.Printer);

            container.RegisterInstance(printingService);

            var mainBrowserWindow = new BrowserWindow()
            {
                DataContext = container.Resolve<BrowserWindowVm>()
            };

            (mainBrowserWindow.DataContext as BrowserWindowVm).Configuration = ConfigurationManager.Configuration;

            mainBrowserWindow.Show();
        }
    }
}
