using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Infrastructure;
using JetBrains.Annotations;
using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// Page view model for project positions.
    /// </summary>
    public class ProjectPositionPageViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// List of all available conrete classes. Will be loaded once this view model instance is created
        /// through the database provider associated with the current database instance.
        /// </summary>
        [NotNull]
        private List<NamedEntityViewModel<ConcreteClass>> _concreteClasses;

        /// <summary>
        /// Data converter possibly used to convert data for presentation and vice versa.
        /// </summary>
        [NotNull]
        private MeasureConverter _measureConverter;

        /// <summary>
        /// The current project.
        /// </summary>
        [NotNull]
        private FensanorProject _project;

        /// <summary>
        /// The current project position.
        /// </summary>
        [NotNull]
        private ProjectPosition _projectPosition;

        #endregion

        #region Constructor

        public ProjectPositionPageViewModel([NotNull] ProjectPosition projectPosition, [NotNull] FensanorProject project, [NotNull] MeasureConverter measureConverter)
        {
            _projectPosition = projectPosition;
            _project = project;
            _measureConverter = measureConverter;
            _concreteClasses = project.Country.GetAvailableConcreteClasses().Select(o => new NamedEntityViewModel<ConcreteClass>(o, o.Name)).ToList();
            RegisterMessageHandler<ModelChangedMessage>("ModelChanged", OnModelChanged);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets all available concrete classes with which to fill the corresponding UI controls.
        /// </summary>
        /// <value>The available concrete classes.</value>
        [NotNull]
        public IEnumerable<NamedEntityViewModel<ConcreteClass>> AvailableConcreteClasses => _concreteClasses;

        /// <summary>
        /// Gets a value indicating whether the <see cref="DesignWithSteelProofOnly"/>
        /// property of the current project position may be changed.
        /// </summary>
        /// <value><c>true</c> if designwith steel proof only may be changed; otherwise, <c>false</c>.</value>
        public bool CanSetDesignWithSteelProofOnly =>
            _project.Country.IsoCountryCode == "AS" || _project.Country.IsoCountryCode == "CH";

        /// <summary>
        /// Gets or sets the concrete class for element left for the current project position.
        /// </summary>
        /// <value>The concrete class for element left.</value>
        [CanBeNull]
        public NamedEntityViewModel<ConcreteClass> ConcreteClassSlab1
        {
            get { return _concreteClasses.SingleOrDefault(o => o.Entity == _projectPosition.ConcreteClassElementLeft); }
            set
            {
                if (value != null && Set(o => _projectPosition.ConcreteClassElementLeft = o,
                        _projectPosition.ConcreteClassElementLeft, value.Entity))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition,
                        "ConcreteClassElementLeft", true));
                }
            }
        }

        /// <summary>
        /// Gets or sets the concrete class for element right for the current project position.
        /// </summary>
        /// <value>The concrete class for element right.</value>
        [CanBeNull]
        public NamedEntityViewModel<ConcreteClass> ConcreteClassSlab2
        {
            get { return _concreteClasses.SingleOrDefault(o => o.Entity == _projectPosition.ConcreteClassElementRight); }
            set
            {
                if (value != null && Set(o => _projectPosition.ConcreteClassElementRight = o,
                        _projectPosition.ConcreteClassElementRight, value.Entity))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition,
                        "ConcreteClassElementRight", true));
                }
            }
        }

        /// <summary>
        /// Gets or sets the description for the current project position.
        /// </summary>
        /// <value>The description for the current project position.</value>
        [CanBeNull]
        public string Description
        {
            get { return _projectPosition.Description; }
            set
            {
                if (Set(o => _projectPosition.Description = o, _projectPosition.Description, value))
                {
                    SendMessage("ModelChanged",
                        new ModelChangedMessage(this, _projectPosition, "Description", false));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to design with steel proof only for the current project position.
        /// </summary>
        /// <value><c>true</c> if design with steel proof only; otherwise, <c>false</c>.</value>
        public bool DesignWithSteelProofOnly
        {
            get { return !_projectPosition.DesignWithConcreteProofs; }
            set
            {
                if (Set(o => _projectPosition.DesignWithConcreteProofs = o,
                        _projectPosition.DesignWithConcreteProofs, !value))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition,
                        "DesignWithConcreteProofs", true));
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of identical positions.
        /// </summary>
        /// <value>The count of identical positions.</value>
        public uint IdenticalPositionsCount
        {
            get { return _projectPosition.IdenticalPositionsCount; }
            set
            {
                if (Set(o => _projectPosition.IdenticalPositionsCount = o, _projectPosition.IdenticalPositionsCount,
                        LimitValue(value, 1u, 999u)))
                {
                    SendMessage("ModelChanged",
                        new ModelChangedMessage(this, _projectPosition, "IdenticalPositionsCount", false));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the current project position should be included in a possible order list.
        /// </summary>
        /// <value><c>true</c> if project position is included in order list; otherwise, <c>false</c>.</value>
        public bool IncludeInOrderList
        {
            get { return _projectPosition.IncludeInOrderList; }
            set
            {
                if (Set(o => _projectPosition.IncludeInOrderList = o, _projectPosition.IncludeInOrderList, value))
                {
                    SendMessage("ModelChanged",
                        new ModelChangedMessage(this, _projectPosition, "IncludeInOrderList", false));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DesignWithSteelProofOnly"/>
        /// property of the current project position is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if <see cref="DesignWithSteelProofOnly"/> is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsDesignWithSteelProofOnlyReadOnly => _project.Country.IsoCountryCode == "CH";

        /// <summary>
        /// Gets or sets the safety factor for concrete for the current project position related to
        /// the default unit system of the current project.
        /// </summary>
        /// <value>The safety factor for concrete as string.</value>
        [NotNull]
        public string MaterialSafetyFactorConcrete
        {
            get { return _measureConverter.ConvertSafetyFactor(_projectPosition.MaterialSafetyFactorConcrete); }
            set
            {
                if (Set(o => _projectPosition.MaterialSafetyFactorConcrete = o, _projectPosition.MaterialSafetyFactorConcrete,
                    LimitValue(_measureConverter.BackConvertSafetyFactor(value, _projectPosition.MaterialSafetyFactorConcrete), 1.0, 2.0)))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition,
                        "MaterialSafetyFactorConcrete", true));
                }
            }
        }

        /// <summary>
        /// Gets or sets the safety factor for reinforcement for the current project position related to
        /// the default unit system of the current project.
        /// </summary>
        /// <value>The safety factor for reinforcement as string.</value>
        [NotNull]
        public string MaterialSafetyFactorReinforcement
        {
            get
            {
                return _measureConverter.ConvertSafetyFactor(_projectPosition
                    .MaterialSafetyFactorReinforcement);
            }
            set
            {
                if (Set(o => _projectPosition.MaterialSafetyFactorReinforcement = o, _projectPosition.MaterialSafetyFactorReinforcement,
                    LimitValue(_measureConverter.BackConvertSafetyFactor(value, _projectPosition.MaterialSafetyFactorReinforcement), 1.0, 2.0)))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition,
                        "MaterialSafetyFactorReinforcement", true));
                }
            }
        }

        /// <summary>
        /// Gets or sets the notes regarding the current project position.
        /// </summary>
        /// <value>The notes.</value>
        [CanBeNull]
        public string Notes
        {
            get { return _projectPosition.Notes; }
            set
            {
                if (Set(o => _projectPosition.Notes = o, _projectPosition.Notes, value))
                {
                    SendMessage("ModelChanged",
                        new ModelChangedMessage(this, _projectPosition, "Notes", false));
                }
            }
        }

        /// <summary>
        /// Gets the current project position.
        /// </summary>
        /// <value>The project position.</value>
        [NotNull]
        public ProjectPosition ProjectPosition => _projectPosition;

        /// <summary>
        /// Gets or sets the reduction factor for permanent load for the current project position related to
        /// the default unit system of the current project.
        /// </summary>
        /// <value>The reduction factor for permanent load as string.</value>
        [NotNull]
        public string ReductionFactorPermLoad
        {
            get { return _measureConverter.ConvertSafetyFactor(_projectPosition.ReductionFactorPermLoad); }
            set
            {
                if (Set(o => _projectPosition.ReductionFactorPermLoad = o, _projectPosition.ReductionFactorPermLoad,
                    LimitValue(_measureConverter.BackConvertSafetyFactor(value, _projectPosition.ReductionFactorPermLoad), 0.3, 1.0)))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition,
                        "ReductionFactorPermLoad", true));
                }
            }
        }

        /// <summary>
        /// Gets or sets the reduction factor for variable load for the current project position related to
        /// the default unit system of the current project.
        /// </summary>
        /// <value>The reduction factor for variable load as string.</value>
        [NotNull]
        public string ReductionFactorVarLoad
        {
            get { return _measureConverter.ConvertSafetyFactor(_projectPosition.ReductionFactorVarLoad); }
            set
            {
                if (Set(o => _projectPosition.ReductionFactorVarLoad = o, _projectPosition.ReductionFactorVarLoad,
                    LimitValue(_measureConverter.BackConvertSafetyFactor(value, _projectPosition.ReductionFactorVarLoad), 0.3, 1.0)))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition,
                        "ReductionFactorVarLoad", true));
                }
            }
        }

        /// <summary>
        /// Gets or sets the safety factor for permanent load for the current project position related to
        /// the default unit system of the current project.
        /// </summary>
        /// <value>The safety factor for permanent load as string.</value>
        [NotNull]
        public string SafetyFactorPermLoad
        {
            get { return _measureConverter.ConvertSafetyFactor(_projectPosition.SafetyFactorPermLoad); }
            set
            {
                if (Set(o => _projectPosition.SafetyFactorPermLoad = o, _projectPosition.SafetyFactorPermLoad,
                    LimitValue(_measureConverter.BackConvertSafetyFactor(value, _projectPosition.SafetyFactorPermLoad), 1.0, 2.0)))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition,
                        "SafetyFactorPermLoad", true));
                }
            }
        }

        /// <summary>
        /// Gets or sets the safety factor for variable load for the current project position related to
        /// the default unit system of the current project.
        /// </summary>
        /// <value>The safety factor for variable load as string.</value>
        [NotNull]
        public string SafetyFactorVarLoad
        {
            get { return _measureConverter.ConvertSafetyFactor(_projectPosition.SafetyFactorVarLoad); }
            set
            {
                if (Set(o => _projectPosition.SafetyFactorVarLoad = o, _projectPosition.SafetyFactorVarLoad,
                    LimitValue(_measureConverter.BackConvertSafetyFactor(value, _projectPosition.SafetyFactorVarLoad), 1.0, 2.0)))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition,
                        "SafetyFactorVarLoad", true));
                }
            }
        }

        #endregion

        #region Eventhandling

        /// <summary>
        /// Message handling method for a <see cref="ModelChangedMessage"/>.
        /// </summary>
        /// <param name="o">The <see cref="ModelChangedMessage"/>.</param>
        private void OnModelChanged([NotNull] ModelChangedMessage o)
        {
            switch (o.PropertyName)
            {
                case "Country":
                    if (o.ModelEntity == _project)
                    {
                        OnPropertyChanged("CanSetDesignWithSteelProofOnly");
                        OnPropertyChanged("IsDesignWithSteelProofOnlyReadOnly");
                    }
                    break;
                case "DesignWithConcreteProofs":
                    if (o.ModelEntity == _projectPosition)
                        OnPropertyChanged("DesignWithSteelProofOnly");
                    break;
            }
        }

        #endregion
    }
}
