using System;

namespace TelvoZo.Fensanor.ViewModels.Events
{
    /// <summary>
    /// Represents a cancelable event for opening or saving a file with custom parameters.
    /// </summary>
    public class FileOperationEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the filename of the open/save operation.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the file operation should be performed.
        /// </summary>
        public bool PerformOperation { get; set; }
    }
}
