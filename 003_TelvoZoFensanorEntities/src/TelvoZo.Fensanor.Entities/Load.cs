using System.Runtime.Serialization;
using torronia.Toolkit.Infrastructure;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Entity representing a load
    /// </summary>
    /// <seealso cref="torronia.Toolkit.Infrastructure.WeakObservableObject" />
    [DataContract]
    public abstract class Load : WeakObservableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Load"/> class.
        /// </summary>
        protected Load()
        {
        }

        /// <summary>
        /// Creates a new object that is a copy of this instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public abstract object Clone();
    }
}
