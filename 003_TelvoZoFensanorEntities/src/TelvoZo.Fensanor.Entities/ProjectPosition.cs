namespace TelvoZo.Fensanor.Entities
{
    using torronia.Toolkit.Infrastructure;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents base position.
    /// </summary>
    [DataContract]
    public abstract class ProjectPosition : WeakObservableObject
    {
        /// <summary>
        /// Holds coating material type.
        /// </summary>
        [DataMember(Name = nameof(CoatingMaterialType), Order = 1)]
        private MaterialType coatingMaterialType;

        /// <summary>
        /// Holds concrete class left element.
        /// </summary>
        [DataMember(Name = nameof(ConcreteClassElementLeft), Order = 2)]
        private ConcreteClass concreteClassElementLeft;

        /// <summary>
        /// Holds concrete class right element.
        /// </summary>
        [DataMember(Name = nameof(ConcreteClassElementRight), Order = 3)]
        private ConcreteClass concreteClassElementRight;

        /// <summary>
        /// Holds description.
        /// </summary>
        [DataMember(Name = nameof(Description), Order = 4)]
        private string description;

        /// <summary>
        /// Holds design result.
        /// </summary>
        [DataMember(Name = nameof(DesignResult), Order = 24)]
        private DesignResult designResult;

        /// <summary>
        /// Holds design with concrete proofs.
        /// </summary>
        [DataMember(Name = nameof(DesignWithConcreteProofs), Order = 22)]
        private bool designWithConcreteProofs;

        /// <summary>
        /// Holds dowel system.
        /// </summary>
        [DataMember(Name = nameof(DowelSystemType), Order = 5)]
        private DowelSystemType dowelSystemType;

        /// <summary>
        /// Holds fensanor dnd punshing proof norm.
        /// </summary>
        [DataMember(Name = nameof(FensanorDndPunchingProofNorm), Order = 21)]
        private FensanorDndPunchingProofNorm fensanorDndPunchingProofNorm;

        /// <summary>
        /// Holds sollabex application.
        /// </summary>
        [DataMember(Name = nameof(SollabexApplicationType), Order = 6)]
        private SollabexApplicationType sollabexApplicationType;

        /// <summary>
        /// Holds sollabex with uplift forces.
        /// </summary>
        [DataMember(Name = nameof(SollabexWithUpliftForces), Order = 23)]
        private bool sollabexWithUpliftForces;

        /// <summary>
        /// Holds ExpansionJoint.
        /// </summary>
        [DataMember(Name = nameof(ExpansionJoint), Order = 7)]
        private ExpansionJoint expansionJoint;

        /// <summary>
        /// Holds identical positions count.
        /// </summary>
        [DataMember(Name = nameof(IdenticalPositionsCount), Order = 8)]
        private uint identicalPositionsCount;

        /// <summary>
        /// Holds include in order list.
        /// </summary>
        [DataMember(Name = nameof(IncludeInOrderList), Order = 9)]
        private bool includeInOrderList;

        /// <summary>
        /// Holds load type.
        /// </summary>
        [DataMember(Name = nameof(LoadType), Order = 10)]
        private LoadType loadType;

        /// <summary>
        /// Holds material safety factor concrete.
        /// </summary>
        [DataMember(Name = nameof(MaterialSafetyFactorConcrete), Order = 11)]
        private double materialSafetyFactorConcrete;

        /// <summary>
        /// Holds material safety factor reinforcement.
        /// </summary>
        [DataMember(Name = nameof(MaterialSafetyFactorReinforcement), Order = 12)]
        private double materialSafetyFactorReinforcement;

        /// <summary>
        /// Holds material safety factor steel.
        /// </summary>
        [DataMember(Name = nameof(MaterialSafetyFactorSteel), Order = 13)]
        private double materialSafetyFactorSteel;

        /// <summary>
        /// Holds notes.
        /// </summary>
        [DataMember(Name = nameof(Notes), Order = 14)]
        private string notes;

        /// <summary>
        /// Holds reduction factor perm load.
        /// </summary>
        [DataMember(Name = nameof(ReductionFactorPermLoad), Order = 15)]
        private double reductionFactorPermLoad;

        /// <summary>
        /// Holds reduction factor var load.
        /// </summary>
        [DataMember(Name = nameof(ReductionFactorVarLoad), Order = 16)]
        private double reductionFactorVarLoad;

        /// <summary>
        /// Holds safety factor perm load.
        /// </summary>
        [DataMember(Name = nameof(SafetyFactorPermLoad), Order = 17)]
        private double safetyFactorPermLoad;

        /// <summary>
        /// Holds safety factor var load.
        /// </summary>
        [DataMember(Name = nameof(SafetyFactorVarLoad), Order = 18)]
        private double safetyFactorVarLoad;

        /// <summary>
        /// Holds sleeve material type.
        /// </summary>
        [DataMember(Name = nameof(SleeveMaterialType), Order = 19)]
        private MaterialType sleeveMaterialType;

        /// <summary>
        /// Holds with fire resistance.
        /// </summary>
        [DataMember(Name = nameof(WithFireResistance), Order = 20)]
        private bool withFireResistance;

        /// <summary>
        /// Prevents a default instance of the <see cref="ProjectPosition" /> class from being created.
        /// </summary>
        protected ProjectPosition()
        {
            // These defaults apply only when a position is built in code. A data contract
            // serializer reading a stored position does not run this constructor. Any member
            // missing from the stored data then keeps its type default instead, for example false
            // for DesignWithConcreteProofs and IncludeInOrderList, and null for ExpansionJoint.
            this.dowelSystemType = DowelSystemType.Fensanor;
            this.fensanorDndPunchingProofNorm = FensanorDndPunchingProofNorm.Din1045_1;
            this.sollabexApplicationType = SollabexApplicationType.InSituConcrete;
            // Each new position gets its own joint instance, so ExpansionJoint is non-null until
            // null is assigned.
            this.expansionJoint = new ExpansionJoint();
            this.coatingMaterialType = MaterialType.StainlessSteel;
            this.sleeveMaterialType = MaterialType.StainlessSteel;
            // Only the members assigned here get non-default starting values. The safety and
            // reduction factors and IdenticalPositionsCount stay at 0. The concrete classes, load
            // type, description and notes keep their type defaults.
            this.designWithConcreteProofs = true;
            this.includeInOrderList = true;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="ProjectPosition" /> class from being created.
        /// </summary>
        /// <param name="other">Other position.</param>
        protected ProjectPosition(ProjectPosition other)
        {
            // The designResult field is not copied, so a new copy starts with no design result
            // until one is assigned. None of these assignments raises a property change
            // notification. A null other throws on this first line, before any field of the new
            // instance has been set.
            this.coatingMaterialType = other.coatingMaterialType;
            this.concreteClassElementLeft = other.concreteClassElementLeft;
            this.concreteClassElementRight = other.concreteClassElementRight;
            this.description = other.description;
            this.designWithConcreteProofs = other.designWithConcreteProofs;
            this.dowelSystemType = other.dowelSystemType;
            this.fensanorDndPunchingProofNorm = other.fensanorDndPunchingProofNorm;
            this.sollabexApplicationType = other.sollabexApplicationType;
            this.sollabexWithUpliftForces = other.sollabexWithUpliftForces;
            // The expansion joint is cloned rather than shared, so editing the copy's joint leaves
            // the source's joint untouched. A null joint on the source stays null here; it is not
            // replaced by a new instance the way the parameterless constructor would do. Every
            // other field is copied as it stands, so any reference-type values such as the
            // concrete classes end up referenced by both positions.
            this.expansionJoint = other.expansionJoint is ExpansionJoint elem ? (ExpansionJoint)elem.Clone() : null;
            this.identicalPositionsCount = other.identicalPositionsCount;
            this.includeInOrderList = other.includeInOrderList;
            this.loadType = other.loadType;
            this.materialSafetyFactorConcrete = other.materialSafetyFactorConcrete;
            this.materialSafetyFactorReinforcement = other.materialSafetyFactorReinforcement;
            this.materialSafetyFactorSteel = other.materialSafetyFactorSteel;
            this.notes = other.notes;
            this.reductionFactorPermLoad = other.reductionFactorPermLoad;
            this.reductionFactorVarLoad = other.reductionFactorVarLoad;
            this.safetyFactorPermLoad = other.safetyFactorPermLoad;
            this.safetyFactorVarLoad = other.safetyFactorVarLoad;
            this.sleeveMaterialType = other.sleeveMaterialType;
            this.withFireResistance = other.withFireResistance;
        }

        /// <summary>
        /// Gets or sets material type for coating.
        /// </summary>
        public MaterialType CoatingMaterialType
        {
            get
            {
                return this.coatingMaterialType;
            }

            set
            {
                // The notification fires only when the value actually changes, so assigning the
                // current value is silent. Every settable property in this class follows the same
                // pattern.
                if (this.coatingMaterialType != value)
                {
                    this.coatingMaterialType = value;
                    // The nameof here keeps the event name in step with the property. The same
                    // nameof also sets the data member name of the backing field. Renaming a
                    // property therefore renames its stored element as well, and data written
                    // under the old name will no longer be read into it.
                    this.OnPropertyChanged(nameof(this.CoatingMaterialType));
                }
            }
        }

        /// <summary>
        /// Gets the supported concrete element type in column half.
        /// </summary>
        public abstract ConcreteElementType ConcreteElementTypeLeft { get; }

        /// <summary>
        /// Gets the supported concrete element type in beam half.
        /// </summary>
        public abstract ConcreteElementType ConcreteElementTypeRight { get; }

        /// <summary>
        /// Gets or sets concrete class  for concrete column.
        /// </summary>
        public ConcreteClass ConcreteClassElementLeft
        {
            get
            {
                return this.concreteClassElementLeft;
            }

            set
            {
                if (this.concreteClassElementLeft != value)
                {
                    this.concreteClassElementLeft = value;
                    this.OnPropertyChanged(nameof(this.ConcreteClassElementLeft));
                }
            }
        }

        /// <summary>
        /// Gets or sets concrete class  for concrete beam.
        /// </summary>
        public ConcreteClass ConcreteClassElementRight
        {
            get
            {
                return this.concreteClassElementRight;
            }

            set
            {
                if (this.concreteClassElementRight != value)
                {
                    this.concreteClassElementRight = value;
                    this.OnPropertyChanged(nameof(this.ConcreteClassElementRight));
                }
            }
        }

        /// <summary>
        /// Gets or sets description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                // Strings compare by content, so assigning an equal string is silent. Null and an
                // empty string count as different values and do raise a notification. Notes
                // follows the same rule.
                if (value != this.description)
                {
                    this.description = value;
                    this.OnPropertyChanged(nameof(this.Description));
                }
            }
        }

        /// <summary>
        /// Gets or sets design result object.
        /// </summary>
        public DesignResult DesignResult
        {
            get
            {
                return this.designResult;
            }

            set
            {
                // As with ExpansionJoint, this notifies only when a different result object is
                // assigned. Changes inside the current result do not pass through here.
                if (this.designResult != value)
                {
                    this.designResult = value;
                    this.OnPropertyChanged(nameof(this.DesignResult));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether design with concrete proofs.
        /// </summary>
        public bool DesignWithConcreteProofs
        {
            get
            {
                return this.designWithConcreteProofs;
            }

            set
            {
                if (this.designWithConcreteProofs != value)
                {
                    this.designWithConcreteProofs = value;
                    this.OnPropertyChanged(nameof(this.DesignWithConcreteProofs));
                }
            }
        }

        /// <summary>
        /// Gets or sets dowel system type.
        /// </summary>
        public DowelSystemType DowelSystemType
        {
            get
            {
                return this.dowelSystemType;
            }

            set
            {
                if (this.dowelSystemType != value)
                {
                    this.dowelSystemType = value;
                    this.OnPropertyChanged(nameof(this.DowelSystemType));
                }
            }
        }

        /// <summary>
        /// Gets or sets fensanor norm for punching proof.
        /// </summary>
        public FensanorDndPunchingProofNorm FensanorDndPunchingProofNorm
        {
            get
            {
                return this.fensanorDndPunchingProofNorm;
            }

            set
            {
                if (this.fensanorDndPunchingProofNorm != value)
                {
                    this.fensanorDndPunchingProofNorm = value;
                    this.OnPropertyChanged(nameof(this.FensanorDndPunchingProofNorm));
                }
            }
        }

        /// <summary>
        /// Gets or sets sollabex application type.
        /// </summary>
        public SollabexApplicationType SollabexApplicationType
        {
            get
            {
                return this.sollabexApplicationType;
            }

            set
            {
                if (this.sollabexApplicationType != value)
                {
                    this.sollabexApplicationType = value;
                    this.OnPropertyChanged(nameof(this.SollabexApplicationType));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether has sollabex uplift forces.
        /// </summary>
        public bool SollabexWithUpliftForces
        {
            get
            {
                return this.sollabexWithUpliftForces;
            }

            set
            {
                if (this.sollabexWithUpliftForces != value)
                {
                    this.sollabexWithUpliftForces = value;
                    this.OnPropertyChanged(nameof(this.SollabexWithUpliftForces));
                }
            }
        }

        /// <summary>
        /// Gets or sets expansion joint.
        /// </summary>
        public ExpansionJoint ExpansionJoint
        {
            get
            {
                return this.expansionJoint;
            }

            set
            {
                // Only replacing the joint instance reaches this setter. Changes made inside the
                // current joint object raise no notification from this position.
                if (this.expansionJoint != value)
                {
                    this.expansionJoint = value;
                    this.OnPropertyChanged(nameof(this.ExpansionJoint));
                }
            }
        }

        /// <summary>
        /// Gets or sets identical positions count.
        /// </summary>
        public uint IdenticalPositionsCount
        {
            get
            {
                return this.identicalPositionsCount;
            }

            set
            {
                if (this.identicalPositionsCount != value)
                {
                    this.identicalPositionsCount = value;
                    this.OnPropertyChanged(nameof(this.IdenticalPositionsCount));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether consider position in order list.
        /// </summary>
        public bool IncludeInOrderList
        {
            get
            {
                return this.includeInOrderList;
            }

            set
            {
                if (this.includeInOrderList != value)
                {
                    this.includeInOrderList = value;
                    this.OnPropertyChanged(nameof(this.IncludeInOrderList));
                }
            }
        }

        /// <summary>
        /// Gets the supported installation type.
        /// </summary>
        public abstract InstallationType InstallationType { get; }

        /// <summary>
        /// Gets or sets the load type.
        /// </summary>
        public LoadType LoadType
        {
            get
            {
                return this.loadType;
            }

            set
            {
                if (this.loadType != value)
                {
                    this.loadType = value;
                    this.OnPropertyChanged(nameof(this.LoadType));
                }
            }
        }

        /// <summary>
        /// Gets or sets material safety factor for concrete.
        /// </summary>
        public double MaterialSafetyFactorConcrete
        {
            get
            {
                return this.materialSafetyFactorConcrete;
            }

            set
            {
                // NaN never compares equal to itself, so assigning NaN raises a notification every
                // time, even when the stored value is already NaN. This holds for every double
                // setter in this class. None of them restricts the range, so zero and negative
                // factors are stored as given.
                if (this.materialSafetyFactorConcrete != value)
                {
                    this.materialSafetyFactorConcrete = value;
                    this.OnPropertyChanged(nameof(this.MaterialSafetyFactorConcrete));
                }
            }
        }

        /// <summary>
        /// Gets or sets material safety factor for reinforcement.
        /// </summary>
        public double MaterialSafetyFactorReinforcement
        {
            get
            {
                return this.materialSafetyFactorReinforcement;
            }

            set
            {
                if (this.materialSafetyFactorReinforcement != value)
                {
                    this.materialSafetyFactorReinforcement = value;
                    this.OnPropertyChanged(nameof(this.MaterialSafetyFactorReinforcement));
                }
            }
        }

        /// <summary>
        /// Gets or sets material safety factor for steel.
        /// </summary>
        public double MaterialSafetyFactorSteel
        {
            get
            {
                return this.materialSafetyFactorSteel;
            }

            set
            {
                if (this.materialSafetyFactorSteel != value)
                {
                    this.materialSafetyFactorSteel = value;
                    this.OnPropertyChanged(nameof(this.MaterialSafetyFactorSteel));
                }
            }
        }

        /// <summary>
        /// Gets or sets common notes.
        /// </summary>
        public string Notes
        {
            get
            {
                return this.notes;
            }

            set
            {
                if (value != this.notes)
                {
                    this.notes = value;
                    this.OnPropertyChanged(nameof(this.Notes));
                }
            }
        }

        /// <summary>
        /// Gets or sets reduction factor for perm load.
        /// </summary>
        public double ReductionFactorPermLoad
        {
            get
            {
                return this.reductionFactorPermLoad;
            }

            set
            {
                if (this.reductionFactorPermLoad != value)
                {
                    this.reductionFactorPermLoad = value;
                    this.OnPropertyChanged(nameof(this.ReductionFactorPermLoad));
                }
            }
        }

        /// <summary>
        /// Gets or sets reduction factor for var load.
        /// </summary>
        public double ReductionFactorVarLoad
        {
            get
            {
                return this.reductionFactorVarLoad;
            }

            set
            {
                if (this.reductionFactorVarLoad != value)
                {
                    this.reductionFactorVarLoad = value;
                    this.OnPropertyChanged(nameof(this.ReductionFactorVarLoad));
                }
            }
        }

        /// <summary>
        /// Gets or sets safety factor for perm load.
        /// </summary>
        public double SafetyFactorPermLoad
        {
            get
            {
                return this.safetyFactorPermLoad;
            }

            set
            {
                if (this.safetyFactorPermLoad != value)
                {
                    this.safetyFactorPermLoad = value;
                    this.OnPropertyChanged(nameof(this.SafetyFactorPermLoad));
                }
            }
        }

        /// <summary>
        /// Gets or sets safety factor for var load.
        /// </summary>
        public double SafetyFactorVarLoad
        {
            get
            {
                return this.safetyFactorVarLoad;
            }

            set
            {
                if (this.safetyFactorVarLoad != value)
                {
                    this.safetyFactorVarLoad = value;
                    this.OnPropertyChanged(nameof(this.SafetyFactorVarLoad));
                }
            }
        }

        /// <summary>
        /// Gets or sets sleeve material type.
        /// </summary>
        public MaterialType SleeveMaterialType
        {
            get
            {
                return this.sleeveMaterialType;
            }

            set
            {
                if (this.sleeveMaterialType != value)
                {
                    this.sleeveMaterialType = value;
                    this.OnPropertyChanged(nameof(this.SleeveMaterialType));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether with fire resistance.
        /// </summary>
        public bool WithFireResistance
        {
            get
            {
                return this.withFireResistance;
            }

            set
            {
                if (this.withFireResistance != value)
                {
                    this.withFireResistance = value;
                    this.OnPropertyChanged(nameof(this.WithFireResistance));
                }
            }
        }

        /// <summary>
        /// Gets clone for current instance.
        /// </summary>
        /// <returns>Clone object.</returns>
        public abstract object Clone();
    }
}
