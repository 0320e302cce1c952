using torronia.Toolkit.Localization;
using System;

namespace TelvoZo.Fensanor.ViewModels.Events
{
    /// <summary>
    /// Represents a cancelable event for showing an editor dialog for a ViewModel.
    /// </summary>
    public class ShowEditorEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether to apply the changes.
        /// </summary>
        public bool ApplyChanges { get; set; }

        /// <summary>
        /// Gets or sets the view model to edit.
        /// </summary>
        public ViewModelBase ViewModel { get; set; }
    }
}
