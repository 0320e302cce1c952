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
            // activated, or in the trial period as the registration info dialog's trial command records it
            var registration = new RegistrationInfoDialogViewModel();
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

            var viewModel = new MainViewModel();
            var application = new Application();
            var window = new MainWindow(viewModel);
            viewModel.Initialize(args.Length > 0 ? args[0] : null);
            return application.Run(window);
        }
    }
}
