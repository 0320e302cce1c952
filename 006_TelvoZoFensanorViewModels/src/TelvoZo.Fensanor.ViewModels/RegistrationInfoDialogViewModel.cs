/*
 * Backs the dialog that shows registration status and lets the user continue with the trial
 * version. Activation is asked of RegistrationService on every read, while the trial state is read
 * once when the view model is created and then drives whether the trial command is enabled.
 */
using System;
using System.Windows.Input;

using TelvoZo.Fensanor.Services;

namespace TelvoZo.Fensanor.ViewModels
{
    public class RegistrationInfoDialogViewModel : ViewModelBase
    {
        public RegistrationInfoDialogViewModel()
        {
            this.UseAsTrialVersionCommand = new RelayCommand(this.UseAsTrialVersionCommandExecute, this.UseAsTrialVersionCommandCanExecute);
        }

        #region Variables and Properties

        public bool IsActivated
        {
            get { return RegistrationService.IsActivated(); }
        }

        /// <summary>
        /// Evaluated once during construction, so later trial-period changes show neither here nor
        /// in the command's enabled state until a new instance is created.
        /// </summary>
        bool _isInTrialPeriod = RegistrationService.IsInTrialPeriod();
        public bool IsInTrialPeriod
        {
            get { return this._isInTrialPeriod; }
        }

        public ICommand UseAsTrialVersionCommand { get; private set; }

        #endregion

        #region Methods

        private bool UseAsTrialVersionCommandCanExecute(Object o)
        {
            return this._isInTrialPeriod;
        }

        private void UseAsTrialVersionCommandExecute(Object o)
        {
            // Runs only when the command is enabled, that is, while the cached trial flag was
            // true.
            RegistrationService.RegisterTrialUsage();
        }

        #endregion
    }
}
