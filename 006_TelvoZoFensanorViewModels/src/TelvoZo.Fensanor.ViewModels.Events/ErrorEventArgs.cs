using System;

namespace TelvoZo.Fensanor.ViewModels.Events
{
    /// <summary>
    /// Represents information about an error.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the thrown exception.
        /// </summary>
        public Exception ThrownException { get; set; }
    }
}
