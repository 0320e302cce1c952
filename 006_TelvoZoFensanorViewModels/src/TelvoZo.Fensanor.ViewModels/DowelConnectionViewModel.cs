using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using torronia.Toolkit.Infrastructure;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using TelvoZo.Fensanor.Visualization;
using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.ViewModels
{
	/// <summary>
	/// Provides the presentation logic for dowel connections like dowels, fibre trusses or threaded rods.
	/// </summary>
	public class DowelConnectionViewModel : ViewModelBase, IEntityViewModel
	{
		#region Private Members

		/// <summary>
		/// Option lists for the selection properties. Each selection getter looks up the entity's
		/// current value in its list, so a value missing from the list gives null.
		/// </summary>
		private List<NamedEntityViewModel<ConstantDowelElementSpacingType>> cachedAvailableConstantDowelElementSpacingTypes;
		private List<NamedEntityViewModel<MovementType>> cachedAvailableMovementTypes;
		private List<NamedEntityViewModel<double>> cachedAvailableReinforcementDiameters;

		private Country country;
		private DowelConnection entity;
		private string index;
		private MeasureConverter measureConverter;
		private ProjectPosition projectPosition;

		private ObservableCollection<DowelConnectionSectionViewModel> sections;
		private DowelConnectionSectionViewModel selectedSection;

		private ICommand addSectionCommand;
		private ICommand autodistributeSectionsCommand;
		private ICommand removeAllSectionsCommand;
		private ICommand removeSectionCommand;

		#endregion

		#region Constructors & Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DowelConnectionViewModel"/> class.
		/// </summary>
		/// <param name="dowelConnection">The dowelConnection.</param>
		/// <param name="projectPosition">The project position.</param>
		/// <param name="country">The country of the project.</param>
		/// <param name="measureConverter">The measure converter.</param>
		public DowelConnectionViewModel(DowelConnection dowelConnection, ProjectPosition projectPosition, Country country, MeasureConverter measureConverter)
		{
			#region Check for missing dependencies
			if (dowelConnection == null)
				throw new System.ArgumentNullException("dowelConnection");

			if (projectPosition == null)
				throw new System.ArgumentNullException("projectPosition");

			if (measureConverter == null)
				throw new System.ArgumentNullException("measureConverter");
			#endregion

			entity = dowelConnection;
			this.projectPosition = projectPosition;
			this.country = country;
			this.measureConverter = measureConverter;

			// Built eagerly, unlike the other option lists. The getter at 160 filters this list
			// rather than copying it, and the list order is the order the options appear in.
			cachedAvailableConstantDowelElementSpacingTypes = new List<NamedEntityViewModel<ConstantDowelElementSpacingType>>
			{
				new NamedEntityViewModel<ConstantDowelElementSpacingType>(
					TelvoZo.Fensanor.Entities.ConstantDowelElementSpacingType.SlabThicknessDependent,
					LocalizationService.Instance.Localize(
						"ConstantDowelElementSpacingType.SlabThicknessDependent", "Slab thickness dependent").ToString()),
				new NamedEntityViewModel<ConstantDowelElementSpacingType>(
					TelvoZo.Fensanor.Entities.ConstantDowelElementSpacingType.Unlimited,
					LocalizationService.Instance.Localize(
						"ConstantDowelElementSpacingType.Unlimited", "Unlimited").ToString()),
				new NamedEntityViewModel<ConstantDowelElementSpacingType>(
					TelvoZo.Fensanor.Entities.ConstantDowelElementSpacingType.CustomMaximumValue,
					LocalizationService.Instance.Localize(
						"ConstantDowelElementSpacingType.CustomMaximumValue", "User defined maximum").ToString()),
				new NamedEntityViewModel<ConstantDowelElementSpacingType>(
					TelvoZo.Fensanor.Entities.ConstantDowelElementSpacingType.CustomFixedValue,
					LocalizationService.Instance.Localize(
						"ConstantDowelElementSpacingType.CustomFixedValue", "Fixed value").ToString())
			};

			this.addSectionCommand = new RelayCommand(AddSectionCommandExecute, AddSectionCommandCanExecute);
			this.autodistributeSectionsCommand = new RelayCommand(AutodistributeSectionsCommandExecute, AutodistributeSectionsCommandCanExecute);
			this.removeAllSectionsCommand = new RelayCommand(parameter => { }, parameter => false);
			this.removeSectionCommand = new RelayCommand(RemoveSectionCommandExecute, RemoveSectionCommandCanExecute);

			// Must run before any binding reads Sections, so that the collection exists from
			// construction on.
			RecreateSectionViewModels();

			// Only the "Sections" property of the entity is handled here. Edits made through this
			// view model raise their own notifications in the setters.
			entity.PropertyChanged += EntityOnPropertyChanged;

			// Listens for changes made elsewhere. OnModelChanged narrows these down to the project
			// position's DowelSystemType.
			this.RegisterMessageHandler<ModelChangedMessage>("ModelChanged", this.OnModelChanged);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the add section command.
		/// </summary>
		/// <value>
		/// The add section command.
		/// </value>
		public ICommand AddSectionCommand
		{
			get { return addSectionCommand; }
			private set { addSectionCommand = value; }
		}

		/// <summary>
		/// Gets or sets the autodistribute sections commands.
		/// </summary>
		/// <value>
		/// The autodistribute sections command.
		/// </value>
		public ICommand AutodistributeSectionsCommand
		{
			get { return autodistributeSectionsCommand; }
			private set { autodistributeSectionsCommand = value; }
		}

		/// <summary>
		/// Gets or sets the remove all sections command.
		/// </summary>
		/// <value>
		/// The remove all sections command.
		/// </value>
		public ICommand RemoveAllSectionsCommand
		{
			get { return removeAllSectionsCommand; }
			private set { removeAllSectionsCommand = value; }
		}

		/// <summary>
		/// Gets or sets the remove section command.
		/// </summary>
		/// <value>
		/// The remove section command.
		/// </value>
		public ICommand RemoveSectionCommand
		{
			get { return removeSectionCommand; }
			private set { removeSectionCommand = value; }
		}

		/// <summary>
		/// Gets the available constant dowel element spacing types.
		/// </summary>
		/// <value>
		/// The available constant dowel element spacing types.
		/// </value>
		public IEnumerable<NamedEntityViewModel<ConstantDowelElementSpacingType>> AvailableConstantDowelElementSpacingTypes
		{
			// This is an iterator, so it runs again on every enumeration. Raising a change for
			// this property is enough to make a binding pick up the new filter.
			get
			{
				foreach (NamedEntityViewModel<ConstantDowelElementSpacingType> spacingType in cachedAvailableConstantDowelElementSpacingTypes)
				{
					// CustomFixedValue is offered only while the spacing is constant. The setter
					// of IsDowelElementSpacingVariable moves the entity off this value when the
					// spacing turns variable, so the selection getter still finds a match.
					if (IsDowelElementSpacingVariable && spacingType.Entity == TelvoZo.Fensanor.Entities.ConstantDowelElementSpacingType.CustomFixedValue)
						continue;

					yield return spacingType;
				}
			}
		}

		/// <summary>
		/// Gets the available movement types.
		/// </summary>
		/// <value>
		/// The available movement types.
		/// </value>
		public IEnumerable<NamedEntityViewModel<MovementType>> AvailableMovementTypes
		{
			get
			{
				// Built once per instance and never changed afterwards.
				if (cachedAvailableMovementTypes == null)
				{
					cachedAvailableMovementTypes = new List<NamedEntityViewModel<MovementType>>
					{
						new NamedEntityViewModel<MovementType>(TelvoZo.Fensanor.Entities.MovementType.Longitudinal, LocalizationService.Instance.Localize("MovementType.Longitudinal", "Longitudinal").ToString()),
						new NamedEntityViewModel<MovementType>(TelvoZo.Fensanor.Entities.MovementType.LongitudinalAndLateral, LocalizationService.Instance.Localize("MovementType.LongitudinalAndLateral", "Longitudinal & lateral").ToString())
					};
				}

				return cachedAvailableMovementTypes;
			}
		}

		/// <summary>
		/// Gets the available reinforcement diameters.
		/// </summary>
		/// <value>
		/// The available reinforcement diameters.
		/// </value>
		public IEnumerable<NamedEntityViewModel<double>> AvailableReinforcementDiameters
		{
			get
			{
				if (cachedAvailableReinforcementDiameters == null)
				{
					// Built on first access and kept for the lifetime of this instance. The labels
					// keep the converter's formatting from that moment.
					cachedAvailableReinforcementDiameters = country.GetAvailableReinforcementDiameters().Select(d => new NamedEntityViewModel<double>(d, measureConverter.ConvertShortLength(d))).ToList();
				}

				return cachedAvailableReinforcementDiameters;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance can edit user defined sections.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can edit user defined sections; otherwise, <c>false</c>.
		/// </value>
		public bool CanEditUserDefinedSections
		{
			// Only PlateToPlate and WallToEndOfWall allow user-defined sections. These flags are
			// read on every access and are not raised again here when InstallationType changes.
			get { return this.projectPosition.InstallationType == InstallationType.PlateToPlate || this.projectPosition.InstallationType == InstallationType.WallToEndOfWall; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance can edit lateral movement.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can edit lateral movement; otherwise, <c>false</c>.
		/// </value>
		public bool CanEditLateralMovement
		{
			get { return entity.MovementType == TelvoZo.Fensanor.Entities.MovementType.LongitudinalAndLateral; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance can edit custom dowel element spacing.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can edit custom dowel element spacing; otherwise, <c>false</c>.
		/// </value>
		public bool CanEditCustomDowelElementSpacing
		{
			get { return entity.ConstantDowelElementSpacingType == TelvoZo.Fensanor.Entities.ConstantDowelElementSpacingType.CustomMaximumValue || entity.ConstantDowelElementSpacingType == TelvoZo.Fensanor.Entities.ConstantDowelElementSpacingType.CustomFixedValue; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance can edit reinforcement diameter.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can edit reinforcement diameter; otherwise, <c>false</c>.
		/// </value>
		public bool CanEditReinforcementDiameter
		{
			get { return entity.UseCustomReinforcementDiameter; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance can edit dowel element rows.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can edit dowel element rows; otherwise, <c>false</c>.
		/// </value>
		public bool CanEditDowelElementRows
		{
			// Rows can be edited only for the two wall installation types.
			get { return this.projectPosition.InstallationType == InstallationType.WallToEndOfWall || this.projectPosition.InstallationType == InstallationType.WallToFaceOfWall; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance can edit dowel element spacing.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can edit dowel element spacing; otherwise, <c>false</c>.
		/// </value>
		public bool CanEditDowelElementSpacing
		{
			// Uses the same installation types as CanEditUserDefinedSections.
			get { return this.projectPosition.InstallationType == InstallationType.PlateToPlate || this.projectPosition.InstallationType == InstallationType.WallToEndOfWall; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance can set optional loop reinforcement.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance can set optional loop reinforcement; otherwise, <c>false</c>.
		/// </value>
		public bool CanSetOptionalLoopReinforcement
		{
			// Raised again from OnModelChanged when the project position's DowelSystemType
			// changes.
			get { return this.projectPosition.DowelSystemType == DowelSystemType.SollabexLight; }
		}

		/// <summary>
		/// Gets or sets the concrete cover bottom.
		/// </summary>
		/// <value>
		/// The concrete cover bottom.
		/// </value>
		public string ConcreteCoverBottom
		{
			get { return (string)measureConverter.ConvertShortLength(entity.ConcreteCoverBottom); }
			set
			{
				// ModelChanged is sent only when Set reports a change. Input that ends up equal to
				// the stored value sends nothing. The current value is passed to the back
				// conversion together with the text.
				if (Set(
					c => entity.ConcreteCoverBottom = c,
					entity.ConcreteCoverBottom,
					LimitValue(measureConverter.BackConvertShortLength(value, entity.ConcreteCoverBottom), 10, 1000)))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "ConcreteCoverBottom", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the concrete cover side.
		/// </summary>
		/// <value>
		/// The concrete cover side.
		/// </value>
		public string ConcreteCoverSide
		{
			get { return (string)measureConverter.ConvertShortLength(entity.ConcreteCoverSide); }
			set
			{
				// Same pattern as the bottom cover, with bounds 10 and 30.
				if (Set(
					c => entity.ConcreteCoverSide = c,
					entity.ConcreteCoverSide,
					LimitValue(measureConverter.BackConvertShortLength(value, entity.ConcreteCoverSide), 10, 30)))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "ConcreteCoverSide", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the concrete cover top.
		/// </summary>
		/// <value>
		/// The concrete cover top.
		/// </value>
		public string ConcreteCoverTop
		{
			get { return (string)measureConverter.ConvertShortLength(entity.ConcreteCoverTop); }
			set
			{
				if (Set(
					c => entity.ConcreteCoverTop = c,
					entity.ConcreteCoverTop,
					LimitValue(measureConverter.BackConvertShortLength(value, entity.ConcreteCoverTop), 10, 100)))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "ConcreteCoverTop", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the constant dowel element spacing type.
		/// </summary>
		/// <value>
		/// The constant dowel element spacing type.
		/// </value>
		public NamedEntityViewModel<ConstantDowelElementSpacingType> ConstantDowelElementSpacingType
		{
			// Returns null when the entity's value is not in the filtered list, for example
			// CustomFixedValue set on the entity directly while the spacing is variable.
			get { return AvailableConstantDowelElementSpacingTypes.FirstOrDefault(o => o.Entity == entity.ConstantDowelElementSpacingType); }
			set
			{
				// A null value, for example when a list control clears its selection, changes
				// nothing and sends no message.
				if (value != null && Set(
					c => entity.ConstantDowelElementSpacingType = c,
					entity.ConstantDowelElementSpacingType, value.Entity))
				{
					// CanEditCustomDowelElementSpacing is derived from the spacing type, so it has
					// to be raised whenever the type changes.
					OnPropertyChanged("CanEditCustomDowelElementSpacing");
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "ConstantDowelElementSpacingType", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the custom dowel element spacing.
		/// </summary>
		/// <value>
		/// The custom dowel element spacing.
		/// </value>
		public string CustomDowelElementSpacing
		{
			// Uses the long-length conversion with an extra flag, unlike the short-length
			// conversion used by the cover and movement properties. The bounds are 10 and 10000.
			get { return (string)measureConverter.ConvertLength(entity.CustomDowelElementSpacing, true); }
			set
			{
				if (Set(
					c => entity.CustomDowelElementSpacing = c,
					entity.CustomDowelElementSpacing,
					LimitValue(measureConverter.BackConvertLength(value, entity.CustomDowelElementSpacing), 10, 10000)))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "CustomDowelElementSpacing", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the custom reinforcement diameter X.
		/// </summary>
		/// <value>
		/// The custom reinforcement diameter X.
		/// </value>
		public NamedEntityViewModel<double> CustomReinforcementDiameterX
		{
			// Matches by exact double equality against the cached diameters. A stored value that
			// is not in the country's list gives null.
			get { return AvailableReinforcementDiameters.FirstOrDefault(o => o.Entity == entity.CustomReinforcementDiameterX); }
			set
			{
				if (value != null && Set(
					c => entity.CustomReinforcementDiameterX = c,
					entity.CustomReinforcementDiameterX,
					value.Entity))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "CustomReinforcementDiameterX", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the custom reinforcement diameter Y.
		/// </summary>
		/// <value>
		/// The custom reinforcement diameter Y.
		/// </value>
		public NamedEntityViewModel<double> CustomReinforcementDiameterY
		{
			get { return AvailableReinforcementDiameters.FirstOrDefault(o => o.Entity == entity.CustomReinforcementDiameterY); }
			set
			{
				if (value != null && Set(
					c => entity.CustomReinforcementDiameterY = c,
					entity.CustomReinforcementDiameterY,
					value.Entity))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "CustomReinforcementDiameterY", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the dowel element rows.
		/// </summary>
		/// <value>
		/// The dowel element rows.
		/// </value>
		public string DowelElementRows
		{
			// Shown as a plain number with no unit conversion. The setter uses the integer back
			// conversion with bounds 1 and 2.
			get { return entity.DowelElementRows.ToString(); }
			set
			{
				if (Set(
					c => entity.DowelElementRows = c,
					entity.DowelElementRows,
					LimitValue(measureConverter.BackConvertInteger(value, entity.DowelElementRows), 1, 2)))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "DowelElementRows", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the dowel joint centerline offset.
		/// </summary>
		/// <value>
		/// The dowel joint centerline offset.
		/// </value>
		public string DowelJointCenterlineOffset
		{
			get { return (string)measureConverter.ConvertShortLength(entity.DowelJointCenterlineOffset); }
			set
			{
				// The only bounds here that include negative values, from -1000 to 1000. The
				// offset can lie on either side of the centreline.
				if (Set(
					c => entity.DowelJointCenterlineOffset = c,
					entity.DowelJointCenterlineOffset,
					LimitValue(measureConverter.BackConvertShortLength(value, entity.DowelJointCenterlineOffset), -1000, 1000)))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "DowelJointCenterlineOffset", true));
				}
			}
		}

		/// <summary>
		/// Gets the entity.
		/// </summary>
		/// <value>
		/// The entity.
		/// </value>
		public object Entity => entity;

		/// <summary>
		/// Gets or sets a value indicating whether this instance has optional loop reinforcement.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has optional loop reinforcement; otherwise, <c>false</c>.
		/// </value>
		public bool HasOptionalLoopReinforcement
		{
			get { return entity.HasOptionalLoopReinforcement; }
			set
			{
				if (Set(c => entity.HasOptionalLoopReinforcement = c,
					entity.HasOptionalLoopReinforcement, value))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "HasOptionalLoopReinforcement", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the index.
		/// </summary>
		/// <value>
		/// The index.
		/// </value>
		public string Index
		{
			get { return index; }
			set { Set(ref index, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is dowel element spacing variable.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is dowel element spacing variable; otherwise, <c>false</c>.
		/// </value>
		public bool IsDowelElementSpacingVariable
		{
			get { return entity.IsDowelElementSpacingVariable; }
			set
			{
				if (Set(
					c => entity.IsDowelElementSpacingVariable = c,
					entity.IsDowelElementSpacingVariable, value))
				{
					// The entity is changed here before the change events below are raised, so the
					// ConstantDowelElementSpacingType getter already sees the fallback value. The
					// write goes straight to the entity, so no separate ModelChanged is sent for
					// the spacing type. The IsDowelElementSpacingVariable message is the only one
					// sent.
					if (entity.IsDowelElementSpacingVariable && entity.ConstantDowelElementSpacingType == TelvoZo.Fensanor.Entities.ConstantDowelElementSpacingType.CustomFixedValue)
					{
						entity.ConstantDowelElementSpacingType = TelvoZo.Fensanor.Entities.ConstantDowelElementSpacingType.SlabThicknessDependent;
					}

					// The selection, the option list and the editability flag all depend on both
					// the variable flag and the spacing type, so all three are raised.
					OnPropertyChanged("ConstantDowelElementSpacingType");
					OnPropertyChanged("AvailableConstantDowelElementSpacingTypes");
					OnPropertyChanged("CanEditCustomDowelElementSpacing");
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "IsDowelElementSpacingVariable", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the lateral movement.
		/// </summary>
		/// <value>
		/// The lateral movement.
		/// </value>
		public string LateralMovement
		{
			// The "± " prefix is added only in the getter. The setter passes its input unchanged
			// to the back conversion.
			get { return "± " + (string)measureConverter.ConvertShortLength(entity.LateralMovement); }
			set
			{
				// Bounds 0 and 30, so zero lateral movement is accepted.
				if (Set(
					c => entity.LateralMovement = c,
					entity.LateralMovement,
					LimitValue(measureConverter.BackConvertShortLength(value, entity.LateralMovement), 0, 30)))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "LateralMovement", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the longitudinal movement.
		/// </summary>
		/// <value>
		/// The longitudinal movement.
		/// </value>
		public string LongitudinalMovement
		{
			get { return (string)measureConverter.ConvertShortLength(entity.LongitudinalMovement); }
			set
			{
				if (Set(
					c => entity.LongitudinalMovement = c,
					entity.LongitudinalMovement,
					LimitValue(measureConverter.BackConvertShortLength(value, entity.LongitudinalMovement), 0, 100)))
				{
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "LongitudinalMovement", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets the movement type.
		/// </summary>
		/// <value>
		/// The movement type.
		/// </value>
		public NamedEntityViewModel<MovementType> MovementType
		{
			get { return AvailableMovementTypes.FirstOrDefault(o => o.Entity == entity.MovementType); }
			set
			{
				if (value != null && Set(
					c => entity.MovementType = c,
					entity.MovementType, value.Entity))
				{
					// CanEditLateralMovement is derived from the movement type, so it has to be
					// raised whenever the type changes.
					OnPropertyChanged("CanEditLateralMovement");
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "MovementType", true));
				}
			}
		}

		/// <summary>
		/// Gets the sections.
		/// </summary>
		/// <value>
		/// The sections.
		/// </value>
		public ObservableCollection<DowelConnectionSectionViewModel> Sections
		{
			get { return sections; }
		}

		/// <summary>
		/// Gets or sets the selected section.
		/// </summary>
		/// <value>
		/// The selected section.
		/// </value>
		public DowelConnectionSectionViewModel SelectedSection
		{
			get { return selectedSection; }
			set { Set(ref selectedSection, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [use custom reinforcement diameter].
		/// </summary>
		/// <value>
		///   <c>true</c> if [use custom reinforcement diameter]; otherwise, <c>false</c>.
		/// </value>
		public bool UseCustomReinforcementDiameter
		{
			get { return entity.UseCustomReinforcementDiameter; }
			set
			{
				if (Set(
					c => entity.UseCustomReinforcementDiameter = c,
					entity.UseCustomReinforcementDiameter,
					value))
				{
					// CanEditReinforcementDiameter mirrors this flag, so it has to be raised with
					// it.
					OnPropertyChanged("CanEditReinforcementDiameter");
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "UseCustomReinforcementDiameter", true));
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance with user defined sections.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has user defined sections; otherwise, <c>false</c>.
		/// </value>
		public bool WithUserDefinedSections
		{
			get { return entity.WithUserDefinedSections; }
			set
			{
				if (Set(
					c => entity.WithUserDefinedSections = c,
					entity.WithUserDefinedSections,
					value))
				{
					// The message is sent before the section view models are rebuilt from the
					// entity.
					SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "WithUserDefinedSections", true));
					RecreateSectionViewModels();
				}
			}
		}
		#endregion

		#region Private Methods

		#region EventHandlers
		#region AddSectionCommandCanExecute
		/// <summary>
		/// Called when we need to determine if the add section command can execute.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		private bool AddSectionCommandCanExecute(object parameter)
		{
			// Reads the entity directly, so this command is enabled exactly when
			// WithUserDefinedSections is true.
			return entity.WithUserDefinedSections;
		}
		#endregion

		#region AddSectionCommandExecute
		/// <summary>
		/// Called when the add section command is executed.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		private void AddSectionCommandExecute(object parameter)
		{
			// The whole section list is rebuilt after adding, rather than appending a single view
			// model.
			entity.AddConnectionSection(1000);

			RecreateSectionViewModels();

			SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "Sections", true));
		}
		#endregion

		#region EntityOnPropertyChanged
		/// <summary>
		/// Handles the PropertyChanged event of the entity.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void EntityOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any replacement of the entity's section list rebuilds every section view model. The
			// existing SelectedSection object is then no longer in Sections.
			if (e.PropertyName == "Sections")
			{
				RecreateSectionViewModels();
			}
		}
		#endregion

		#region AutodistributeSectionsCommandCanExecute
		/// <summary>
		/// Called when we need to determine if the autodistribute sections command can execute.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		private bool AutodistributeSectionsCommandCanExecute(object parameter)
		{
			return entity.WithUserDefinedSections;
		}
		#endregion

		#region AutodistributeSectionsCommandExecute
		/// <summary>
		/// Called when the autodistribute sections command is executed.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		private void AutodistributeSectionsCommandExecute(object parameter)
		{
			// The entity's sections are reset first, then the view models are rebuilt from the new
			// list before the change is announced.
			entity.ResetConnectionSections();
			RecreateSectionViewModels();

			SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "Sections", true));
		}
		#endregion

		#region RemoveSectionCommandCanExecute
		/// <summary>
		/// Called when we need to determine if the remove section command can execute.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		protected bool RemoveSectionCommandCanExecute(object parameter)
		{
			// Removal needs a selection, user-defined sections, and at least two sections, so the
			// last section can never be removed through this command.
			return this.entity.WithUserDefinedSections && this.selectedSection != null && entity.Sections.Count > 1;
		}
		#endregion

		#region RemoveSectionCommandExecute
		/// <summary>
		/// Called when the remove section command is executed.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		protected void RemoveSectionCommandExecute(object parameter)
		{
			// The entity is updated first. Then only the matching view model is removed, so the
			// other section view models and their state stay as they are instead of being rebuilt.
			this.entity.RemoveConnectionSection(this.selectedSection.DowelConnectionSection);

			this.sections.Remove(this.selectedSection);
			// The field is written directly, so Set is not involved.
			this.selectedSection = null;

			SendMessage("ModelChanged", new ModelChangedMessage(this, entity, "Sections", true));
		}
		#endregion
		#endregion

		#region RecreateSectionViewModels
		/// <summary>
		/// Recreates the section view models.
		/// </summary>
		protected void RecreateSectionViewModels()
		{
			// The same collection instance is kept and cleared rather than replaced. Sections
			// raises no change notification, so a new instance would never reach bindings already
			// attached to it.
			if (sections == null)
				sections = new ObservableCollection<DowelConnectionSectionViewModel>();
			else
				sections.Clear();

			// Builds one section view model per entity section, in entity order. An empty entity
			// list leaves the collection empty.
			foreach (DowelConnectionSection i in entity.Sections)
			{
				sections.Add(new DowelConnectionSectionViewModel(i, measureConverter));
			}
		}
		#endregion

		#region OnModelChanged
		private void OnModelChanged(ModelChangedMessage message)
		{
			// Messages this instance sent itself are ignored, since every setter here sends a
			// ModelChanged message.
			if (message.Sender == this)
				return;

			if (message.ModelEntity != projectPosition)
				return;

			// Only DowelSystemType is handled, because CanSetOptionalLoopReinforcement is the only
			// property here that depends on it. Changes to other project position properties raise
			// nothing in this view model.
			if (message.PropertyName != "DowelSystemType")
				return;

			OnPropertyChanged("CanSetOptionalLoopReinforcement");
		}
		#endregion
		#endregion
	}
}
