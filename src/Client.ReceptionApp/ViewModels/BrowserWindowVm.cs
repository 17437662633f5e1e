/*
 * Backs the browser window: it holds the start URL, a status message and the loaded configuration,
 * and sends print requests to an injected IPrintingService. The parameterless constructor sets the
 * defaults; the one-argument constructor adds the print command and service.
 */
using System.Windows;
using System.Windows.Input;
using FrontDesk.Client.BusinessLogic;
using FrontDesk.Client.BusinessLogic.Models;
using FrontDesk.Client.BusinessLogic.Services.Interfaces;
using FrontDesk.Client.ReceptionApp.Helpers;

namespace FrontDesk.Client.ReceptionApp.ViewModels
{
    internal class BrowserWindowVm : ViewModelBase
    {
        private string _infoMessage;
        private Configuration _configuration;
        private string _url;
        private IPrintingService _printService;

        public string InfoMessage
        {
            get => _infoMessage;
            set => SetProperty(ref _infoMessage, value);
        }

        public Configuration Configuration
        {
            get => _configuration;
            set => SetProperty(ref _configuration, value);
        }

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        public IPrintingService PrintService
        {
            get => _printService;
            // Unlike the other properties, setting this raises no change notification.
            private set => _printService = value;
        }

        public BrowserWindowVm()
        {
            Url = "https://google.com.ua/";
            InfoMessage = "Loading...";
        }

        /// <summary>
        /// Only this constructor creates PrintCommand; an instance made with the parameterless one
        /// has a null command and no printing service.
        /// </summary>
        public BrowserWindowVm(IPrintingService ps)
            : this()
        {
            PrintCommand = new Command(Print);

            PrintService = ps;
        }
        
        private void Print(object args)
        {
            // The command parameter must be a string; any other type throws InvalidCastException
            // here.
            _printService.Print((string)args);
        }

        public ICommand PrintCommand { get; private set; }
    }
}
