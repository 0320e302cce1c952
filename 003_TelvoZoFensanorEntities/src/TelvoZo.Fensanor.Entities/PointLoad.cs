/*
 * Carries six double values for a load: characteristic permanent and variable values, a design
 * value, a dynamic value with its amplitude, and a position. Each setter compares the new value
 * with the stored one, and only when they differ does it store the value and call
 * OnPropertyChanged from Load with the property's name, so listeners hear only of real changes.
 * Clone builds a separate PointLoad through the protected copy constructor, which runs the default
 * constructor first and then copies the six fields.
 */
namespace TelvoZo.Fensanor.Entities
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class PointLoad : Load
    {
        /// <summary>
        /// Each field is serialized under the fixed name given here rather than the field name. The
        /// Order values 1 to 6 set their sequence, and a data contract writes the members of the
        /// Load base before these.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "CharPermanentLoad", Order = 1)]
        private double charPermanentLoad;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "CharVariableLoad", Order = 2)]
        private double charVariableLoad;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "DesignLoad", Order = 3)]
        private double designLoad;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "DynamicLoad", Order = 4)]
        private double dynamicLoad;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "DynamicLoadAmplitude", Order = 5)]
        private double dynamicLoadAmplitude;

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Position", Order = 6)]
        private double position;


        public PointLoad()
        {
            this.OnCreated();
        }

        /// <summary>
        /// Chaining to this() makes OnCreated run before the fields are copied, so anything it sets
        /// on these six fields is overwritten by the source instance's values.
        /// </summary>
        protected PointLoad(PointLoad other) : this()
        {
            this.charPermanentLoad = other.charPermanentLoad;
            this.charVariableLoad = other.charVariableLoad;
            this.designLoad = other.designLoad;
            this.dynamicLoad = other.dynamicLoad;
            this.dynamicLoadAmplitude = other.dynamicLoadAmplitude;
            this.position = other.position;
        }

        partial void OnCreated();

        public double CharPermanentLoad
        {
            get
            {
                return this.charPermanentLoad;
            }
            set
            {
                // This is a plain double inequality. Setting NaN over a stored NaN counts as a
                // change and raises the event every time, because NaN != NaN is true. Writing -0.0
                // over 0.0 compares equal and is ignored.
                if ((this.charPermanentLoad != value))
                {
                    this.charPermanentLoad = value;
                    this.OnPropertyChanged("CharPermanentLoad");
                }
            }
        }

        public double CharVariableLoad
        {
            get
            {
                return this.charVariableLoad;
            }
            set
            {
                if ((this.charVariableLoad != value))
                {
                    this.charVariableLoad = value;
                    this.OnPropertyChanged("CharVariableLoad");
                }
            }
        }

        public double DesignLoad
        {
            get
            {
                return this.designLoad;
            }
            set
            {
                if ((this.designLoad != value))
                {
                    this.designLoad = value;
                    this.OnPropertyChanged("DesignLoad");
                }
            }
        }

        public double DynamicLoad
        {
            get
            {
                return this.dynamicLoad;
            }
            set
            {
                if ((this.dynamicLoad != value))
                {
                    this.dynamicLoad = value;
                    this.OnPropertyChanged("DynamicLoad");
                }
            }
        }

        public double DynamicLoadAmplitude
        {
            get
            {
                return this.dynamicLoadAmplitude;
            }
            set
            {
                if ((this.dynamicLoadAmplitude != value))
                {
                    this.dynamicLoadAmplitude = value;
                    this.OnPropertyChanged("DynamicLoadAmplitude");
                }
            }
        }

        public double Position
        {
            get
            {
                return this.position;
            }
            set
            {
                if ((this.position != value))
                {
                    this.position = value;
                    this.OnPropertyChanged("Position");
                }
            }
        }

        /// <summary>
        /// Implementa <c>Clone()</c> en <c>Fensanor.Entities.PointLoad</c>.
        /// </summary>
        /// <returns>Clon de esta instancia.</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            // Returns a new object whose six load values match this one's. Because every copied
            // field is a double, later edits to either instance do not affect the other.
            return new PointLoad(this);
        }
    }
}
