/*
 * Backs the registration dialog: it holds the activation code the user types, checks it through
 * RegistrationService and exposes three commands. Finishing registration is enabled only while the
 * code passes the service's check, and then hands that code to RegistrationService.Register. The
 * other two commands open the registration web page for the current language, with the
 * registration code appended, and start a support mail.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

using TelvoZo.Fensanor.Services;
using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.ViewModels
{
    public class RegistrationDialogViewModel : ViewModelBase
    {
        public RegistrationDialogViewModel()
        {
            // Only the finish command gets a can-execute predicate; the other two pass none, so
            // RelayCommand treats them as always enabled.
            this.FinishRegistrationCommand = new RelayCommand(this.FinishRegistrationCommandExecute, this.FinishRegistrationCommandCanExecute);
            this.OpenRegistrationUrlCommand = new RelayCommand(this.OpenRegistrationUrlCommandExecute);
            this.OpenSupportMailCommand = new RelayCommand(this.OpenSupportMailCommandExecute);
        }

        #region Variables and Properties

        string _activationCode;
        public string ActivationCode
        {
            get { return this._activationCode; }
            set
            {
                // Set reports whether the value actually changed, so the dependent notification is
                // raised only on a real edit and bindings re-read the validity flag.
                if (Set<String>(ref this._activationCode, value, "ActivationCode"))
                {
                    OnPropertyChanged("IsValidActivationCode");
                }
            }
        }

        public ICommand FinishRegistrationCommand { get; private set; }

        public bool IsValidActivationCode
        {
            // Recomputed from the current code on every read rather than stored, so it can never
            // lag behind ActivationCode.
            get { return RegistrationService.IsValidActivationCode(this._activationCode); }
        }

        public ICommand OpenRegistrationUrlCommand { get; private set; }

        public ICommand OpenSupportMailCommand { get; private set; }

        public string RegistrationCode
        {
            get { return RegistrationService.GetRegistrationCode(); }
        }

        public string RegistrationUrl
        {
            get
            {
                // Only the two-letter language is compared, so any German culture (de-DE, de-AT,
                // de-CH) gets the German page and every other language gets the English one.
                if (LocalizationService.Instance.CurrentCulture.TwoLetterISOLanguageName == "de")
                {
                    return "https://www.vendor.example/intl-de/service/fensanor-software-reg.php";
                }
                else
                {
                    return "https://www.vendor.example/intl-en/service/fensanor-software-reg.php";
                }
            }
        }

        #endregion

        #region Methods

        protected bool FinishRegistrationCommandCanExecute(Object parameter)
        {
            return this.IsValidActivationCode;
        }

        protected void FinishRegistrationCommandExecute(Object parameter)
        {
            RegistrationService.Register(this.ActivationCode);
        }

        protected void OpenRegistrationUrlCommandExecute(Object parameter)
        {
            // Appends the registration code as the serial query value without escaping, so the
            // code is sent exactly as the service returns it.
            Process.Start(String.Format("{0}?serial={1}", this.RegistrationUrl, this.RegistrationCode));
        }

        protected void OpenSupportMailCommandExecute(Object parameter)
        {
            // Process.Start is handed a mailto address, so the system's registered mail handler
            // opens a new message.
            Process.Start("mailto:technik@vendor.example");
        }

        #endregion
    }
}
