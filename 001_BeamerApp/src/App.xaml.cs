/*
 * Startup sets the resource manager, lets the user pick one of the *.key files in the start-up
 * folder, loads that licence, sets up the online exception logger and an AppDomain handler, then
 * builds the main window and its MainViewModel. No licence file, a cancelled choice or an
 * exception from MainViewModel shuts the application down before the main window is shown.
 * Exceptions on the dispatcher thread are logged, shown in a message box and marked handled, so
 * the UI keeps running.
 */
using BeamerApp.Core;
using BeamerApp.Core.API;
using BeamerApp.ViewModels;
using BeamerApp.Views;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace BeamerApp
{
    /// <summary>
    /// The start: a licence is chosen from the *.key files beside the program; without one the
    /// program ends.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The main window, owner of the other windows.
        /// </summary>
        public static Window BeamerappMainWindow { get; set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Assigned before any window is created, so code run from those windows finds it
            // already set.
            BeamerAppUtils.ResourceManager = BeamerApp.Properties.Resources.ResourceManager;

            var licenseWindow = new SelectLicenseWindow(Directory.GetFiles(BeamerAppUtils.GetStartUpFolder(), "*.key").ToList());
            // NoLicenseFound is checked before ShowDialog, so a folder without key files ends the
            // program without showing the dialog.
            if (licenseWindow.NoLicenseFound)
            {
                MessageBox.Show("Er is geen geldige licentie gevonden.", "BeamerApp");
                Shutdown();
                return;
            }
            licenseWindow.ShowDialog();
            // A false Result means the user did not confirm a licence.
            if (!licenseWindow.Result)
            {
                Shutdown();
                return;
            }

            var license = License.LoadLicense(licenseWindow.SelectedLicense);
            // Created only after the licence is loaded, because the logger carries it.
            BeamerAppUtils.ExceptionLogger = new OnlineExceptionLogger { License = license };

            // Catches exceptions from any thread; an exception object that is not an Exception is
            // skipped by the as-cast.
            AppDomain.CurrentDomain.UnhandledException += (s, args) => (args.ExceptionObject as Exception)?.LogException("UNHANDLED", errorType: ErrorType.UnHandledException);

            var mainWindow = new MainWindow();
            // The static property keeps the same window reachable for other windows that need an
            // owner.
            BeamerappMainWindow = mainWindow;
            MainWindow = mainWindow;
            try
            {
                // The view model's constructor loads data from the server, so a failure there is
                // logged as critical and ends the program.
                mainWindow.DataContext = new MainViewModel(license);
            }
            catch (Exception ex)
            {
                ex.LogException("STARTEN", errorType: ErrorType.Critical);
                MessageBox.Show("De gegevens konden niet van de server worden geladen: " + ex.Message, "BeamerApp");
                Shutdown();
                return;
            }
            // Closing the main window ends the application even if other windows are still open.
            mainWindow.Closed += (s, args) => Shutdown();
            mainWindow.Show();
        }

        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            e.Exception.LogException("UNHANDLED", errorType: ErrorType.UnHandledException);
            MessageBox.Show(e.Exception.Message, "BeamerApp");
            // Marking the exception handled keeps the application running after the message is
            // shown.
            e.Handled = true;
        }
    }
}
