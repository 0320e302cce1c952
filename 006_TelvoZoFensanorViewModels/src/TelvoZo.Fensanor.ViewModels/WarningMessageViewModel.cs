using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// ViewModel for WarningMessageControl.
    /// </summary>
    public class WarningMessageViewModel : ViewModelBase, IWarningMessageViewModel
    {
        private bool isError;
        private string message;

        public WarningMessageViewModel(string message, bool showTooltipWarningIcon)
        {
            this.message = message;
            this.isError = showTooltipWarningIcon;
        }

        /// <summary>
        /// Gets or sets whether the current message is an error.
        /// </summary>
        public bool IsError
        {
            get { return isError; }
            set { Set<bool>(ref isError, value, "IsError"); }
        }

        /// <summary>
        /// Gets or sets the warning message.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { Set<string>(ref message, value, "Message"); }
        }
    }
}
