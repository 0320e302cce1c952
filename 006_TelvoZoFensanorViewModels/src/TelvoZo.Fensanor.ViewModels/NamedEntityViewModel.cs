using System.ComponentModel;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// <see cref="NamedEntityViewModel{T}"/> stores a <typeparamref name="T"/> such as a <see cref="TelvoZo.Fensanor.Entities.Country"/> in Entity property, 
    /// also a DisplayName property. DisplayName property can be shown in ComboBox or other user control as item's name.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class NamedEntityViewModel<T> : ViewModelBase
    {
        private string displayName;
        private T entity;

        /// <summary>
        /// Neither argument is checked; a null entity or displayName is stored as given and
        /// returned by the properties.
        /// </summary>
        public NamedEntityViewModel( T entity, string displayName )
        {
            // Fields are assigned directly rather than through the property setters, so Set is not
            // called during construction.
            this.entity = entity;
            this.displayName = displayName;
        }

        /// <summary>
        /// Display name of this <see cref="NamedEntityViewModel{T}"/>. It's name is shown at user control.
        /// </summary>
        public string DisplayName
        {
            get => displayName;
            set => Set( ref displayName, value );
        }

        /// <summary>
        /// A T entity which name is stored at <see cref="DisplayName"/>.
        /// </summary>
        public T Entity
        {
            get => entity;
            set => Set( ref entity, value );
        }
    }
}
