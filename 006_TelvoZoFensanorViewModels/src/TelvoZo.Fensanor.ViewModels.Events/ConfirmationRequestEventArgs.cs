using System;

namespace TelvoZo.Fensanor.ViewModels.Events
{
    /// <summary>
    /// Represents a cancelable event that requests user interaction.
    /// </summary>
    public class ConfirmationRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether the request can be canceled.
        /// </summary>
        public bool CanCancel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the request has been canceled.
        /// </summary>
        public bool IsCancelled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the request has been confirmed.
        /// </summary>
        public bool IsConfirmed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display warning.
        /// </summary>
        public bool IsWarningMessage { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the title of the message box.
        /// </summary>
        public string Title { get; set; }
    }
}
