/*
 * Stores a line load's characteristic, design and dynamic values and its start and end positions,
 * as private fields serialized through a data contract. Each property setter writes its field and
 * calls OnPropertyChanged only when the new value differs from the stored one. Clone builds a
 * separate copy through the protected copy constructor.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public partial class UniformLineLoad : Load
    {
        #region Поля
        /// <summary>
        /// The DataMember attributes sit on the private fields, so the serializer reads and writes
        /// the fields directly and never runs the setters or their notifications. Name keeps the
        /// contract stable if a field is renamed, and Order fixes the element order from 1 to 7.
        /// </summary>
        [DataMember(Name = "CharPermanentLoad", Order = 1)]
        private double _charPermanentLoad;
        [DataMember(Name = "CharVariableLoad", Order = 2)]
        private double _charVariableLoad;
        [DataMember(Name = "DesignLoad", Order = 3)]
        private double _designLoad;
        [DataMember(Name = "DynamicLoad", Order = 4)]
        private double _dynamicLoad;
        [DataMember(Name = "DynamicLoadAmplitude", Order = 5)]
        private double _dynamicLoadAmplitude;
        [DataMember(Name = "EndPosition", Order = 6)]
        private double _endPosition;
        [DataMember(Name = "StartPosition", Order = 7)]
        private double _startPosition;
        #endregion
        #region Конструкторы
        /// <summary>
        /// Chains to the base Load constructor; all seven fields start at 0.
        /// </summary>
        public UniformLineLoad() : base() { }
        /// <summary>
        /// Copy constructor used by Clone. It chains to this() rather than base(other) and then
        /// copies the seven fields of this class one by one. All of them are doubles, so the copy
        /// shares no state with the original through these fields.
        /// </summary>
        protected UniformLineLoad(UniformLineLoad other) : this()
        {
            this._charPermanentLoad = other._charPermanentLoad;
            this._charVariableLoad = other._charVariableLoad;
            this._designLoad = other._designLoad;
            this._dynamicLoad = other._dynamicLoad;
            this._dynamicLoadAmplitude = other._dynamicLoadAmplitude;
            this._endPosition = other._endPosition;
            this._startPosition = other._startPosition;
        }
        #endregion
        #region Свойства
        public double CharPermanentLoad
        {
            get { return this._charPermanentLoad; }
            set
            {
                // Because of the inequality guard, assigning the current value again raises no
                // notification. NaN never equals itself, so assigning NaN notifies every time. The
                // other setters follow the same pattern.
                if (this._charPermanentLoad != value)
                {
                    this._charPermanentLoad = value;
                    this.OnPropertyChanged(nameof(CharPermanentLoad));
                }
            }
        }
        public double CharVariableLoad
        {
            get { return this._charVariableLoad; }
            set
            {
                if (this._charVariableLoad != value)
                {
                    this._charVariableLoad = value;
                    this.OnPropertyChanged(nameof(CharVariableLoad));
                }
            }
        }
        public double DesignLoad
        {
            get { return this._designLoad; }
            set
            {
                if (this._designLoad != value)
                {
                    this._designLoad = value;
                    this.OnPropertyChanged(nameof(DesignLoad));
                }
            }
        }
        public double DynamicLoad
        {
            get { return this._dynamicLoad; }
            set
            {
                if (this._dynamicLoad != value)
                {
                    this._dynamicLoad = value;
                    this.OnPropertyChanged(nameof(DynamicLoad));
                }
            }
        }
        public double DynamicLoadAmplitude
        {
            get { return this._dynamicLoadAmplitude; }
            set
            {
                if (this._dynamicLoadAmplitude != value)
                {
                    this._dynamicLoadAmplitude = value;
                    this.OnPropertyChanged(nameof(DynamicLoadAmplitude));
                }
            }
        }
        public double EndPosition
        {
            get { return this._endPosition; }
            set
            {
                if (this._endPosition != value)
                {
                    this._endPosition = value;
                    this.OnPropertyChanged(nameof(EndPosition));
                }
            }
        }
        public double StartPosition
        {
            get { return this._startPosition; }
            set
            {
                if (this._startPosition != value)
                {
                    this._startPosition = value;
                    this.OnPropertyChanged(nameof(StartPosition));
                }
            }
        }
        #endregion
        #region Методы
        /// <summary>
        /// Returns a new UniformLineLoad built by the copy constructor, typed as object to match
        /// the overridden signature, so callers cast the result back.
        /// </summary>
        public override object Clone()
        {
            return new UniformLineLoad(this);
        }
        #endregion
    }
}
