/*
 * Starts the reception client: the constructor builds the launcher window, runs an optional update
 * check before the window is shown, then attaches a LauncherWindowVm whose constructor opens the
 * browser window. UpdateProgram drives the shared UpdateManager singleton through its steps: set
 * the feed reader and source, restore state after a restart, ask the user, check, then prepare and
 * apply updates. Each prompt the user declines returns early, and startup then goes on as normal.
 */
using System.Windows;
using System.Windows.Controls;
using FrontDesk.Client.BusinessLogic.Models;
using FrontDesk.Client.BusinessLogic.Models.Managers;
using FrontDesk.Client.BusinessLogic.Services.api;
using FrontDesk.Client.ReceptionApp.Views;
using FrontDesk.Client.ReceptionApp.ViewModels;
using NAppUpdate.Framework;
using NAppUpdate.Framework.FeedReaders;
using NAppUpdate.Framework.Sources;

namespace FrontDesk.Client.ReceptionApp
{
    public partial class App : Application
    {
        public App()
        {
            // The window is created before the update check but shown only after it, so the update
            // prompts appear while no window is visible.
            LauncherWindow mainWindow = new LauncherWindow();
            UpdateProgram();
            LauncherWindowVm lVm = new LauncherWindowVm();
            mainWindow.DataContext = lVm;
            mainWindow.Show();
        }

        private static void UpdateProgram()
        {
            UpdateManager l_oManager = UpdateManager.Instance;
            l_oManager.UpdateFeedReader = new AppcastReader();
            l_oManager.UpdateSource = new SimpleWebSource("https://updates.example/reception/Update.xml");
            // After a restart made by the updater, this restores the saved state, so the State
            // test below does not ask again.
            l_oManager.ReinstateIfRestarted();
            if (l_oManager.State == UpdateManager.UpdateProcessState.NotChecked)
            {                
                MessageBoxResult fms = MessageBox.Show("FirstMesssageBox", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (fms != MessageBoxResult.Yes)
                {
                    return;
                }

                // A failed check is reported and not rethrown, so startup goes on;
                // UpdatesAvailable is then read from whatever state the manager was left in.
                try
                {
                    l_oManager.CheckForUpdates();
                }
                catch
                {
                    MessageBox.Show("An error occurred while trying to check for software updates");
                }

                if (l_oManager.UpdatesAvailable > 0)
                {
                    MessageBoxResult result = MessageBox.Show("Do you want to close this window?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (result != MessageBoxResult.Yes)
                    {
                        return;
                    }

                    // The callback runs when preparation ends; EndInvoke rethrows any preparation
                    // error into the catch below, and ApplyUpdates(true) asks the updater to
                    // relaunch the app after installing.
                    l_oManager.BeginPrepareUpdates((asyncResult) =>
                    {
                        try
                        {
                            ((NAppUpdate.Framework.Common.UpdateProcessAsyncResult)asyncResult).EndInvoke();
                            l_oManager.ApplyUpdates(true);
                        }
                        catch
                        {
                            MessageBox.Show("An error occurred while trying to install software updates");
                        }
                        finally
                        {
                            // Runs whether install succeeded or failed, so temporary update files
                            // are removed in both cases.
                            l_oManager.CleanUp();
                        }
                    }, null);
                    l_oManager.ApplyUpdates();
                }
                
            }
        }
    }
}
