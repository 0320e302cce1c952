namespace TelvoZo.Fensanor.ViewModels.Messages
{
    /// <summary>
    /// Represents a message about the chage of the selected object in a specified category.
    /// </summary>
    public class SelectionChangedMessage
    {
        /// <summary>
        /// These fields are written only in the constructor, so each message keeps one fixed
        /// sender, category and selected object.
        /// </summary>
        private object selectedObject;
        private SelectionCategory selectionCategory;
        private object sender;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionChangedMessage"/> class.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="category">The selection category.</param>
        /// <param name="selectedObject">The selected object.</param>
        public SelectionChangedMessage(object sender, SelectionCategory category, object selectedObject)
        {
            this.sender = sender;
            this.selectionCategory = category;
            // A null is stored as given, so a receiver may get a message whose SelectedObject is
            // null.
            this.selectedObject = selectedObject;
        }

        /// <summary>
        /// Gets the selected object.
        /// </summary>
        public object SelectedObject
        {
            get { return selectedObject; }
        }

        /// <summary>
        /// Gets the selection category.
        /// </summary>
        public SelectionCategory SelectionCategory
        {
            get { return selectionCategory; }
        }

        /// <summary>
        /// Gets the sender of the SelectionChangedMessage.
        /// </summary>
        public object Sender
        {
            get { return sender; }
        }
    }
}
