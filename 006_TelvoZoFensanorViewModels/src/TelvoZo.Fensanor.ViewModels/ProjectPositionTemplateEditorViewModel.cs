/*
 * Backs an editor for choosing a project position template and its default dimensions, then builds
 * a ProjectPosition from them. Dimensions are stored as doubles and exposed as strings through the
 * injected MeasureConverter; each setter converts the text back, passes it to LimitValue with
 * per-field bounds, and stores it through Set. The template type decides which dowel system types
 * are offered and which dimensions are editable. The selected dowel system type decides the joint
 * width range, which is drawn from the dowel system element repository for the given country.
 * Changing the template type resets every dimension to its default through RecalculateValues, and
 * CreateProjectPosition hands the current values to a factory chosen by template type.
 */
namespace TelvoZo.Fensanor.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using torronia.Toolkit.Collections;
    using torronia.Toolkit.Localization;

    using TelvoZo.Fensanor.Data;
    using TelvoZo.Fensanor.Entities;
    using TelvoZo.Fensanor.Services;

    public class ProjectPositionTemplateEditorViewModel 
        : ViewModelBase
    {

        #region Private Member Variables

        /// <summary>
        /// Lazily built list of selectable dowel system types; set back to null whenever the
        /// template type changes so the next read rebuilds it.
        /// </summary>
        private List<NamedEntityViewModel<DowelSystemType>> _availableDowelSystemTypes;
        /// <summary>
        /// Cached display strings for the joint width choices; cleared when the dowel system type
        /// changes or values are recalculated.
        /// </summary>
        private List<string> _availableJointWidths;
        /// <summary>
        /// Passed to every factory and used to look up each element's joint width range.
        /// </summary>
        private Country _country;
        private DowelSystemType _selectedDowelSystemType;
        private double _girderHeight;
        private double _girderWidth;
        private double _jointLength;
        private double _jointWidth;
        private readonly IDowelSystemElementRepository _dowelSystemElementRepository;
        private readonly IMaterialRepository _materialRepository;
        private readonly MeasureConverter _measureConverter;
        private double _slabThickness;
        private ProjectPositionTemplateType _templateType;
        private double _wallThicknessLeft;
        private double _wallThicknessRight;
        #endregion

        #region Public properties
        public IEnumerable<NamedEntityViewModel<DowelSystemType>> AvailableDowelSystemTypes
        {
            get
            {
                // The list is built once per template type and reused until the TemplateType
                // setter clears the field.
                if (_availableDowelSystemTypes == null)
                {
                    // The first entry is added for every template type, so the list is never empty
                    // and First() in the TemplateType setter always finds an element.
                    _availableDowelSystemTypes = new List<NamedEntityViewModel<DowelSystemType>>
                    {
                        new NamedEntityViewModel<DowelSystemType>(DowelSystemType.Fensanor, $"Fensanor ({LocalizationService.Instance.Localize("DowelSystemType.Fensanor.Description", "for high loads")})")
                    };
                    // Both wall templates and the slab-to-girder template leave out this entry;
                    // wall templates get four entries, slab-to-girder one, and all other types
                    // five.
                    if (!(this.TemplateType == ProjectPositionTemplateType.WallToEndOfWallPosition ||
                        this.TemplateType == ProjectPositionTemplateType.WallToFaceOfWallPosition ||
                        this.TemplateType == ProjectPositionTemplateType.SlabToGirderPosition))
                    {
                        _availableDowelSystemTypes.Add(new NamedEntityViewModel<DowelSystemType>(DowelSystemType.FensanorDnd, $"Fensanor DND ({LocalizationService.Instance.Localize("DowelSystemType.FensanorDnd.Description", "for dynamic loads")})"));
                    }
                    // Slab-to-girder is limited to the first entry alone.
                    if (this.TemplateType != ProjectPositionTemplateType.SlabToGirderPosition)
                    {
                        _availableDowelSystemTypes.Add(new NamedEntityViewModel<DowelSystemType>(DowelSystemType.Egcodubel, $"Egcoduebel ({LocalizationService.Instance.Localize("DowelSystemType.Egcodubel.Description", "for small to medium loads")})"));
                        _availableDowelSystemTypes.Add(new NamedEntityViewModel<DowelSystemType>(DowelSystemType.Sollabex, $"Sollabex ({LocalizationService.Instance.Localize("DowelSystemType.Sollabex.Description", "impact sound insulated shear force dowel")})"));
                        _availableDowelSystemTypes.Add(new NamedEntityViewModel<DowelSystemType>(DowelSystemType.SollabexLight, $"Sollabex Light ({LocalizationService.Instance.Localize("DowelSystemType.SollabexLight.Description", "impact sound insulated shear force dowel")})"));
                    }
                }
                return _availableDowelSystemTypes;
            }
        }

        public IEnumerable<string> AvailableJointWidths
        {
            get
            {
                // Filled on first read from the current joint width range; the
                // SelectedDowelSystemType setter and RecalculateValues clear the field so the next
                // read rebuilds it.
                if (_availableJointWidths == null)
                {
                    _availableJointWidths = this.GetAvailableJointWidths();
                }
                return _availableJointWidths;
            }
        }

        /// <summary>
        /// Only the girder-to-girder template exposes a girder height; TemplateType's setter raises
        /// a change for every CanEdit property so bound controls update.
        /// </summary>
        public bool CanEditGirderHeight
        {
            get
            {
                return this.TemplateType == ProjectPositionTemplateType.GirderToGirderPosition;
            }
        }

        public bool CanEditGirderWidth
        {
            get
            {
                return (new ProjectPositionTemplateType[] 
                {
                    ProjectPositionTemplateType.SlabToGirderPosition,
                    ProjectPositionTemplateType.GirderToGirderPosition
                }).Contains(this.TemplateType);
            }
        }

        public bool CanEditSlabThickness
        {
            get
            {
                return (new ProjectPositionTemplateType[]
                {
                    ProjectPositionTemplateType.SlabToSlabPosition,
                    ProjectPositionTemplateType.SlabToGirderPosition,
                    ProjectPositionTemplateType.SlabToWallPosition
                }).Contains(this.TemplateType);
            }
        }

        public bool CanEditWallThicknessLeft
        {
            get
            {
                return (new ProjectPositionTemplateType[]
                {
                    ProjectPositionTemplateType.WallToEndOfWallPosition,
                    ProjectPositionTemplateType.WallToFaceOfWallPosition
                }).Contains(this.TemplateType);
            }
        }

        public bool CanEditWallThicknessRight
        {
            get
            {
                // The slab-to-wall template edits the right wall thickness, which
                // CreateProjectPosition passes on as its wall thickness.
                return (new ProjectPositionTemplateType[]
                {
                    ProjectPositionTemplateType.WallToFaceOfWallPosition,
                    ProjectPositionTemplateType.SlabToWallPosition
                }).Contains(this.TemplateType);
            }
        }

        public string GirderHeight
        {
            get { return (string)_measureConverter.ConvertShortLength(_girderHeight); }
            // The current value is passed to the back conversion along with the text, and the
            // result is bounded to 220 to 10000 before being stored.
            set { this.Set(ref _girderHeight, this.LimitValue((double)_measureConverter.BackConvertShortLength(value, _girderHeight), 220, 10000), "GirderHeight"); }
        }

        public string GirderWidth
        {
            get { return (string)_measureConverter.ConvertShortLength(_girderWidth); }
            set { this.Set(ref _girderWidth, this.LimitValue((double)_measureConverter.BackConvertShortLength(value, _girderWidth), 100, 2000), "GirderWidth"); }
        }

        public string JointLength
        {
            // Uses ConvertLength rather than ConvertShortLength, matching the slab and wall
            // thickness properties, while girder sizes and joint width use the short-length
            // conversion.
            get { return (string)_measureConverter.ConvertLength(_jointLength, true); }
            set 
            {
                // Stays 0 for any template type not listed below, so the upper bound passed to
                // LimitValue is then 0 as well.
                double maxValue = 0;
                switch (_templateType)
                {
                    case ProjectPositionTemplateType.SlabToWallPosition:
                    case ProjectPositionTemplateType.SlabToGirderPosition:
                    case ProjectPositionTemplateType.GirderToGirderPosition:
                    case ProjectPositionTemplateType.SlabToSlabPosition:
                        maxValue = 60000;
                        break;
                    case ProjectPositionTemplateType.WallToFaceOfWallPosition:
                    case ProjectPositionTemplateType.WallToEndOfWallPosition:
                        maxValue = 10000;
                        break;
                }
                this.Set(ref _jointLength, this.LimitValue(
                    (double)_measureConverter.BackConvertLength(value, _jointLength), 0, maxValue), "JointLength"); 
            }
        }

        public string JointWidth
        {
            get { return (string)_measureConverter.ConvertShortLength(_jointWidth); }
            set
            {
                // The bounds come from the selected dowel system's elements, so the allowed joint
                // width follows the dowel system selection.
                var jointWidthRange = this.GetJointWidthRange();
                this.Set(ref _jointWidth, this.LimitValue(
                    (double)_measureConverter.BackConvertShortLength(value, _jointWidth), jointWidthRange.LowerBound, jointWidthRange.UpperBound), "JointWidth");
            }
        }

        public string SlabThickness
        {
            get { return (string)_measureConverter.ConvertLength(_slabThickness, true); }
            set { this.Set(ref _slabThickness, this.LimitValue((double)_measureConverter.BackConvertLength(value, _slabThickness), 140, 10000), "SlabThickness"); }
        }

        public NamedEntityViewModel<DowelSystemType> SelectedDowelSystemType
        {
            get
            {
                // Returns null when the stored type is not among the entries offered for the
                // current template type.
                return this.AvailableDowelSystemTypes.FirstOrDefault(o => o.Entity == _selectedDowelSystemType);
            }
            set
            {
                // A null selection is ignored and leaves the stored type and joint width
                // unchanged.
                if (value != null)
                {
                    this.Set(ref _selectedDowelSystemType, value.Entity, nameof(this.SelectedDowelSystemType));

                    // Reset and recalculate values which may depend on the dowel system type
                    _availableJointWidths = null;
                    OnPropertyChanged(nameof(this.AvailableJointWidths));
                    var jointWidthRange = this.GetJointWidthRange();
                    // Pulls the stored joint width into the new range; for example, width 20 with
                    // a new range of 30 to 80 becomes 30, and width 90 becomes 80.
                    if (_jointWidth < jointWidthRange.LowerBound)
                    {
                        Set(ref _jointWidth, jointWidthRange.LowerBound, nameof(this.JointWidth));
                    }
                    if (_jointWidth > jointWidthRange.UpperBound)
                    {
                        Set(ref _jointWidth, jointWidthRange.UpperBound, nameof(this.JointWidth));
                    }
                }
            }
        }

        public ProjectPositionTemplateType TemplateType
        {
            get
            {
                return _templateType;
            }
            set
            {
                // Everything below runs only when Set reports that the template type actually
                // changed.
                if (Set(ref _templateType, value, nameof(this.TemplateType)))
                {
                    // Reset and recalculate values which depend on the project position template type
                    _availableDowelSystemTypes = null;
                    // If the current dowel system type is not offered for the new template, falls
                    // back to the first entry, which is always present.
                    if (!this.AvailableDowelSystemTypes.Any(o => o.Entity == _selectedDowelSystemType))
                    {
                        _selectedDowelSystemType = this.AvailableDowelSystemTypes.First().Entity;
                    }

                    OnPropertyChanged(nameof(this.SelectedDowelSystemType));
                    OnPropertyChanged(nameof(this.AvailableDowelSystemTypes));

                    OnPropertyChanged(nameof(this.CanEditGirderHeight));
                    OnPropertyChanged(nameof(this.CanEditGirderWidth));
                    OnPropertyChanged(nameof(this.CanEditSlabThickness));
                    OnPropertyChanged(nameof(this.CanEditWallThicknessLeft));
                    OnPropertyChanged(nameof(this.CanEditWallThicknessRight));

                    // Resets all dimensions and the dowel system selection to their defaults, so
                    // values entered under the previous template are discarded.
                    this.RecalculateValues();
                }
            }
        }

        public string WallThicknessLeft
        {
            get { return (string)_measureConverter.ConvertLength(_wallThicknessLeft, true); }
            // Both wall thicknesses are bounded to 100 to 2000, the same range as girder width.
            set { this.Set(ref _wallThicknessLeft, this.LimitValue((double)_measureConverter.BackConvertLength(value, _wallThicknessLeft), 100, 2000), "WallThicknessLeft"); }
        }

        public string WallThicknessRight
        {
            get { return (string)_measureConverter.ConvertLength(_wallThicknessRight, true); }
            set { this.Set(ref _wallThicknessRight, this.LimitValue((double)_measureConverter.BackConvertLength(value, _wallThicknessRight), 100, 2000), "WallThicknessRight"); }
        }
        #endregion

        #region Ctors
        public ProjectPositionTemplateEditorViewModel(Country country, IDowelSystemElementRepository dowelSystemElementRepository, IMaterialRepository materialRepository, MeasureConverter measureConverter)
        {
            _country = country;
            _dowelSystemElementRepository = dowelSystemElementRepository;
            _materialRepository = materialRepository;
            _measureConverter = measureConverter;
            // Runs while the template type still has its default enum value, so the initial joint
            // length depends on whether that value is the girder-to-girder type.
            this.RecalculateValues();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets fields directly instead of going through the string setters, so the defaults skip
        /// conversion and bounds, then raises change notifications for each affected property.
        /// </summary>
        private void RecalculateValues()
        {
            _girderHeight = 600;
            _girderWidth = 300;
            _jointWidth = 20;
            // Girder-to-girder starts with a joint length of 600, every other template with 2000.
            _jointLength = this.TemplateType == ProjectPositionTemplateType.GirderToGirderPosition ? 600 : 2000;
            // Overrides the fallback chosen in the TemplateType setter; this type is always
            // offered, so the SelectedDowelSystemType getter finds it.
            _selectedDowelSystemType = DowelSystemType.Fensanor;
            _availableJointWidths = null;
            _slabThickness = 300;
            _wallThicknessLeft = 300;
            _wallThicknessRight = 300;

            OnPropertyChanged(nameof(this.SelectedDowelSystemType));
            OnPropertyChanged(nameof(this.AvailableJointWidths));
            OnPropertyChanged(nameof(this.GirderHeight));
            OnPropertyChanged(nameof(this.GirderWidth));
            OnPropertyChanged(nameof(this.JointLength));
            OnPropertyChanged(nameof(this.JointWidth));
            OnPropertyChanged(nameof(this.SlabThickness));
            OnPropertyChanged(nameof(this.WallThicknessLeft));
            OnPropertyChanged(nameof(this.WallThicknessRight));
        }

        /// <summary>
        /// Picks a factory from the current template type, copies the stored dimensions onto it as
        /// defaults, and returns what the factory creates, or null if no branch matched.
        /// </summary>
        public ProjectPosition CreateProjectPosition()
        {
            ProjectPositionFactory factory = null;

            if (this.TemplateType == ProjectPositionTemplateType.WallToEndOfWallPosition ||
                this.TemplateType == ProjectPositionTemplateType.WallToFaceOfWallPosition)
            {
                factory = new WallToEndOfWallPositionFactory(_materialRepository, _country);
                ((WallToEndOfWallPositionFactory)factory).DefaultExpansionJointLength = _jointLength;
                ((WallToEndOfWallPositionFactory)factory).DefaultExpansionJointWidth = _jointWidth;
                ((WallToEndOfWallPositionFactory)factory).DefaultWallThickness = _wallThicknessLeft;
            }
            // A wall-to-face-of-wall template also matches the block above; this block runs
            // afterwards and replaces that factory, so only this one is used.
            if (this.TemplateType == ProjectPositionTemplateType.WallToFaceOfWallPosition)
            {
                factory = new WallToFaceOfWallPositionFactory(_materialRepository, _country);
                ((WallToFaceOfWallPositionFactory)factory).DefaultExpansionJointLength = _jointLength;
                ((WallToFaceOfWallPositionFactory)factory).DefaultExpansionJointWidth = _jointWidth;
                ((WallToFaceOfWallPositionFactory)factory).DefaultWallThicknessLeft = _wallThicknessLeft;
                ((WallToFaceOfWallPositionFactory)factory).DefaultWallThicknessRight = _wallThicknessRight;
            }
            if (this.TemplateType == ProjectPositionTemplateType.SlabToWallPosition)
            {
                factory = new SlabToWallPositionFactory(_materialRepository, _country);
                ((SlabToWallPositionFactory)factory).DefaultExpansionJointLength = _jointLength;
                ((SlabToWallPositionFactory)factory).DefaultExpansionJointWidth = _jointWidth;
                ((SlabToWallPositionFactory)factory).DefaultSlabThickness = _slabThickness;
                ((SlabToWallPositionFactory)factory).DefaultWallThickness = _wallThicknessRight;
            }
            if (this.TemplateType == ProjectPositionTemplateType.SlabToGirderPosition)
            {
                factory = new SlabToGirderPositionFactory(_materialRepository, _country);
                ((SlabToGirderPositionFactory)factory).DefaultExpansionJointLength = _jointLength;
                ((SlabToGirderPositionFactory)factory).DefaultExpansionJointWidth = _jointWidth;
                ((SlabToGirderPositionFactory)factory).DefaultSlabThickness = _slabThickness;
                ((SlabToGirderPositionFactory)factory).DefaultGirderThickness = _slabThickness;
                ((SlabToGirderPositionFactory)factory).DefaultGirderWidth = _girderWidth;
            }
            if (this.TemplateType == ProjectPositionTemplateType.SlabToSlabPosition)
            {
                factory = new SlabToSlabPositionFactory(_materialRepository, _country);
                ((SlabToSlabPositionFactory)factory).DefaultExpansionJointLength = _jointLength;
                ((SlabToSlabPositionFactory)factory).DefaultExpansionJointWidth = _jointWidth;
                ((SlabToSlabPositionFactory)factory).DefaultSlabThickness = _slabThickness;
            }
            // Girder-to-girder has no factory of its own here and reuses the wall-to-end-of-wall
            // factory, fed with girder dimensions.
            if (this.TemplateType == ProjectPositionTemplateType.GirderToGirderPosition)
            {
                factory = new WallToEndOfWallPositionFactory(_materialRepository, _country);
                ((WallToEndOfWallPositionFactory)factory).DefaultExpansionJointLength = _girderHeight;
                ((WallToEndOfWallPositionFactory)factory).DefaultExpansionJointWidth = _jointWidth;
                ((WallToEndOfWallPositionFactory)factory).DefaultWallThickness = _girderWidth;
            }
            if (factory == null)
            {
                return null;
            }
            // The dowel system type is shared by every factory type and is set once through the
            // base class after the branch-specific values.
            factory.DefaultDowelSystemType = _selectedDowelSystemType;
            return factory.CreateProjectPosition();
        }

        /// <summary>
        /// Builds one range covering all elements of the selected dowel system: the smallest lower
        /// bound and the largest upper bound of their per-country ranges.
        /// </summary>
        private Range<double> GetJointWidthRange()
        {
            IEnumerable<DowelSystemElement> elements = null;
            // Each supported dowel system type maps to its own repository query; an unhandled type
            // hits the debug assertion and leaves elements null.
            switch (_selectedDowelSystemType)
            {
                case DowelSystemType.Fensanor:
                    elements = _dowelSystemElementRepository.GetAllFensanorElements();
                    break;
                case DowelSystemType.FensanorDnd:
                    elements = _dowelSystemElementRepository.GetAllFensanorDndElements();
                    break;
                case DowelSystemType.Egcodubel:
                    elements = _dowelSystemElementRepository.GetAllEgcodubelElements();
                    break;
                case DowelSystemType.Sollabex:
                    elements = _dowelSystemElementRepository.GetAllSollabexElements();
                    break;
                case DowelSystemType.SollabexLight:
                    elements = _dowelSystemElementRepository.GetAllSollabexLightElements();
                    break;
                default:
                    Debug.Assert(false, "DowelSystemType not implemented");
                    break;
            }
            // For elements with ranges 10 to 40 and 20 to 60 the result is 10 to 60; an empty
            // element set makes Min throw InvalidOperationException.
            double jointWidthLowerBound = elements.Min(o => o.GetJointWidthRange(_country).LowerBound);
            double jointWidthUpperBound = elements.Max(o => o.GetJointWidthRange(_country).UpperBound);
            return new Range<double>(jointWidthLowerBound, jointWidthUpperBound);
        }

        /// <summary>
        /// Lists joint widths in steps of 10 from the range's lower bound, but no lower than 10, up
        /// to and including the upper bound, each converted to display text.
        /// </summary>
        private List<string> GetAvailableJointWidths()
        {
            var jointWidthRange = this.GetJointWidthRange();
            var result = new List<string>();
            // With a range of 5 to 40 the loop yields 10, 20, 30 and 40; with 15 to 40 it yields
            // 15, 25 and 35, because stepping starts at the lower bound rather than a multiple of
            // 10.
            for (double jointWidth = Math.Max(jointWidthRange.LowerBound, 10); jointWidth <= jointWidthRange.UpperBound; jointWidth += 10)
            {
                // Only the display strings are kept, so picking one sets the joint width through
                // the JointWidth setter's conversion and bounds.
                result.Add(_measureConverter.ConvertShortLength(jointWidth));
            }
            return result;
        }
        #endregion
    }
}
