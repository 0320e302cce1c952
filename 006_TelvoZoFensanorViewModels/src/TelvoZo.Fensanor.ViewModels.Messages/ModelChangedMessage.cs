namespace TelvoZo.Fensanor.ViewModels.Messages
{
    /// <summary>
    /// Represents a message about the change of a domain model entity
    /// that can be sent, e.g. to recalculate results.
    /// </summary>
    public class ModelChangedMessage
    {
        /// <summary>
        /// These fields are set only by the constructor and exposed only through getters, so a
        /// message cannot change after it is created.
        /// </summary>
        private bool affectsCalculation;
        private object modelEntity;
        private string propertyName;
        private object sender;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelChangedMessage"/> class.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="modelEntity">The model entity that has changed.</param>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <param name="affectsCalculation">Determines whether the
        /// result of a engineering calculation is changed.</param>
        public ModelChangedMessage(object sender, object modelEntity, string propertyName, bool affectsCalculation)
        {
            // No argument is checked, so any of sender, modelEntity and propertyName may be null.
            this.sender = sender;
            // Only the reference is stored, so receivers see the entity's current state, which may
            // differ from its state when the message was created.
            this.modelEntity = modelEntity;
            this.propertyName = propertyName;
            this.affectsCalculation = affectsCalculation;
        }

        /// <summary>
        /// Gets a value indicating whether [the result of a engineering calculation is changed].
        /// </summary>
        public bool AffectsCalculation
        {
            get { return affectsCalculation; }
        }

        /// <summary>
        /// Gets the model entity that has changed.
        /// </summary>
        public object ModelEntity
        {
            get { return modelEntity; }
        }

        /// <summary>
        /// Gets the name of the changed property.
        /// </summary>
        public string PropertyName
        {
            get { return propertyName; }
        }

        /// <summary>
        /// Gets the sender of the ModelChangedMessage.
        /// </summary>
        public object Sender
        {
            get { return sender; }
        }
    }
}
