using System;
using System.Windows;

using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels;

namespace TelvoZo.Fensanor
{
    /// <summary>
    /// The start of the program: the registration check, the main view-model and its window.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            // the dialogs come before the main window: until it shows, closing a dialog does not end the application
            var application = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
            // the main view-model reads the settings and sets the localization, whose language the registration page follows
            var viewModel = new MainViewModel();

            // activated, or in the trial period as the registration info dialog's trial command records it
            var registration = new RegistrationInfoDialogViewModel();
            if (!registration.IsActivated)
                Editor.ShowDialog(null, "Fensanor registration", false, registration, new RegistrationDialogViewModel());
            if (!registration.IsActivated)
            {
                if (!registration.UseAsTrialVersionCommand.CanExecute(null))
                {
                    MessageBox.Show(
                        string.Format("The trial period of Fensanor has ended. Please register the program with its registration code {0}.", RegistrationService.GetRegistrationCode()),
                        "Fensanor", MessageBoxButton.OK, MessageBoxImage.Information);
                    return 1;
                }
                registration.UseAsTrialVersionCommand.Execute(null);
            }

            var update = new UpdateInfoDialogViewModel();
            if (update.IsUpdateAvailable)
                Editor.ShowDialog(null, "Fensanor update", false, update);

            application.ShutdownMode = ShutdownMode.OnLastWindowClose;
            var window = new MainWindow(viewModel);
            viewModel.Initialize(args.Length > 0 ? args[0] : null);
            return application.Run(window);
        }
    }
}
