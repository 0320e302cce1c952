using System.Runtime.Serialization;
using torronia.Toolkit.Infrastructure;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// A line load waypoint
    /// </summary>
    [DataContract]
    public class LineLoadWaypoint : WeakObservableObject
    {
        /// <summary>
        /// A backing store for the <see cref="CharPermanentLoad" /> property.
        /// </summary>
        [DataMember(Name = "CharPermanentLoad", Order = 1)]
        private double _charPermanentLoad;

        /// <summary>
        /// A backing store for the <see cref="CharVariableLoad" /> property.
        /// </summary>
        [DataMember(Name = "CharVariableLoad", Order = 2)]
        private double _charVariableLoad;

        /// <summary>
        /// A backing store for the <see cref="DesignLoad" /> property.
        /// </summary>
        [DataMember(Name = "DesignLoad", Order = 3)]
        private double _designLoad;

        /// <summary>
        /// A backing store for the <see cref="DynamicLoad" /> property.
        /// </summary>
        [DataMember(Name = "DynamicLoad", Order = 4)]
        private double _dynamicLoad;

        /// <summary>
        /// A backing store for the <see cref="DynamicLoadAmplitude" /> property.
        /// </summary>
        [DataMember(Name = "DynamicLoadAmplitude", Order = 5)]
        private double _dynamicLoadAmplitude;

        /// <summary>
        /// A backing store for the <see cref="Position" /> property.
        /// </summary>
        [DataMember(Name = "Position", Order = 6)]
        private double _position;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineLoadWaypoint" /> class.
        /// </summary>
        /// <param name="other">The other waypoint.</param>
        protected LineLoadWaypoint(LineLoadWaypoint other)
        {
            this._charPermanentLoad = other._charPermanentLoad;
            this._charVariableLoad = other._charVariableLoad;
            this._dynamicLoadAmplitude = other._dynamicLoadAmplitude;
            this._designLoad = other._designLoad;
            this._dynamicLoad = other._dynamicLoad;
            this._position = other._position;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineLoadWaypoint" /> class.
        /// </summary>
        public LineLoadWaypoint()
        {
        }

        /// <summary>
        ///     Gets or sets the permanent load (kN/m²)
        /// </summary>
        public double CharPermanentLoad
        {
            get
            {
                return this._charPermanentLoad;
            }

            set
            {
                if (this._charPermanentLoad == value)
                {
                    return;
                }

                this._charPermanentLoad = value;
                this.OnPropertyChanged("CharPermanentLoad");
            }
        }

        /// <summary>
        /// Gets or sets the variable load (kN/m² )
        /// </summary>
        public double CharVariableLoad
        {
            get
            {
                return this._charVariableLoad;
            }

            set
            {
                if (this._charVariableLoad == value)
                {
                    return;
                }

                this._charVariableLoad = value;
                this.OnPropertyChanged("CharVariableLoad");
            }
        }

        /// <summary>
        /// Gets or sets the design load (kN/m² )
        /// </summary>
        public double DesignLoad
        {
            get
            {
                return this._designLoad;
            }

            set
            {
                if (this._designLoad == value)
                {
                    return;
                }

                this._designLoad = value;
                this.OnPropertyChanged("DesignLoad");
            }
        }

        /// <summary>
        /// Gets or sets the dynamic load (kN/m² )
        /// </summary>
        public double DynamicLoad
        {
            get
            {
                return this._dynamicLoad;
            }

            set
            {
                if (this._dynamicLoad == value)
                {
                    return;
                }

                this._dynamicLoad = value;
                this.OnPropertyChanged("DynamicLoad");
            }
        }

        /// <summary>
        /// Gets or sets the dynamic load amplitude (kN/m²)
        /// </summary>
        public double DynamicLoadAmplitude
        {
            get
            {
                return this._dynamicLoadAmplitude;
            }
            set
            {
                if (this._dynamicLoadAmplitude != value)
                {
                    this._dynamicLoadAmplitude = value;
                    this.OnPropertyChanged("DynamicLoadAmplitude");
                }
            }
        }

        /// <summary>
        ///     Gets or sets the position (distance from member start)
        /// </summary>
        public double Position
        {
            get
            {
                return this._position;
            }

            set
            {
                if (this._position == value)
                {
                    return;
                }

                this._position = value;
                this.OnPropertyChanged("Position");
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of this instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            return new LineLoadWaypoint(this);
        }
    }
}
