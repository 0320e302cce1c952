/*
 * Stores one position value and raises a change notification only when the value actually changes,
 * with a copy constructor backing Clone.
 */
using torronia.Toolkit.Infrastructure;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class Support : WeakObservableObject
    {
        /// <summary>
        /// Serialization reads and writes this field directly, so a deserialized value bypasses the
        /// setter and raises no PropertyChanged.
        /// </summary>
        [DataMember(Name = "Position", Order = 1)]
        private double _position;

        public Support() : base()
        { }

        protected Support(Support other) : this()
        {
            this._position = other._position;
        }

        public double Position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                {
                    this._position = value;
                    OnPropertyChanged("Position");
                }
            }
        }

        /// <summary>
        /// Builds a plain Support, so a subclass must override this to clone as its own type.
        /// </summary>
        public virtual object Clone()
        {
            return new Support(this);
        }
    }
}
