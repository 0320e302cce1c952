/*
 * Presents the connection settings of one project position for editing: the dowel system, coating
 * and sleeve materials, punching-proof norm, Sollabex options, fire resistance and the
 * slab-to-wall design method. Each editable property reads from and writes to the shared
 * ProjectPosition; a successful write sends a "ModelChanged" message naming the changed property.
 * The option lists are built lazily and cached, some of them filtered by the position's
 * installation or dowel type. The constructor picks a joint geometry view model from the
 * position's runtime type and subscribes to "SelectionChanged" messages. When a joint section is
 * selected elsewhere, it exposes a DowelConnectionViewModel for that section, labelled with a
 * letter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torronia.Toolkit.Localization;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Data;

namespace TelvoZo.Fensanor.ViewModels
{
    public class ConnectionPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Option caches built on the first read of the matching Available… property and kept for
        /// the lifetime of this instance; only the slab-to-wall list is ever cleared and rebuilt.
        /// </summary>
        private List<NamedEntityViewModel<MaterialType>> availableCoatingMaterialTypes;
        private List<NamedEntityViewModel<DowelSystemType>> availableDowelSystemTypes;
        private List<NamedEntityViewModel<FensanorDndPunchingProofNorm>> availableFensanorDndPunchingProofNorms;
        private List<NamedEntityViewModel<SollabexApplicationType>> availableSollabexApplicationTypes;
        /// <summary>
        /// Cleared by the DowelSystemType setter so that the next read rebuilds it for the new
        /// dowel type.
        /// </summary>
        private List<NamedEntityViewModel<SlabToWallDesignMethodType>> availableSlabToWallDesignMethodTypes;
        private List<NamedEntityViewModel<MaterialType>> availableSleeveMaterialTypes;
        /// <summary>
        /// Passed on to the joint geometry view model and to each DowelConnectionViewModel created
        /// on selection.
        /// </summary>
        private MeasureConverter measureConverter;
        private readonly FensanorProject project;
        private readonly ProjectPosition projectPosition;
        /// <summary>
        /// Replaced with a new instance on every accepted joint-section selection, or set to null
        /// when the selection has no dowel connection.
        /// </summary>
        private DowelConnectionViewModel selectedDowelConnection;
        private readonly IDowelSystemElementRepository dowelSystemRepo;
        /// <summary>
        /// Chosen once in the constructor from the position's runtime type; it never changes
        /// afterwards.
        /// </summary>
        private readonly ViewModelBase jointGeometryViewModel;

        public ConnectionPageViewModel(ProjectPosition projectPosition, FensanorProject project, IDowelSystemElementRepository dowelSystemRepository, MeasureConverter measureConverter)
        {
            this.projectPosition = projectPosition;
            this.project = project;
            this.dowelSystemRepo = dowelSystemRepository;
            this.measureConverter = measureConverter;
            // This throws InvalidOperationException for any position type outside the five handled
            // ones, so construction fails for such positions.
            this.jointGeometryViewModel = InitializeJointGeometryViewModel(projectPosition, project, dowelSystemRepository, measureConverter);
            // Selection messages are handled only after this registration, so selections made
            // before construction are not reflected.
            RegisterMessageHandler<SelectionChangedMessage>("SelectionChanged", SelectionChangedMessageReceived);
        }

        public IEnumerable<NamedEntityViewModel<MaterialType>> AvailableCoatingMaterialTypes
        {
            get
            {
                // The ?? assignment builds the list only on the first read; the localized display
                // names are resolved at that moment and stay fixed for this instance.
                var coatingMaterialTypeValues = availableCoatingMaterialTypes ?? 
                    (availableCoatingMaterialTypes = new List<NamedEntityViewModel<MaterialType>>
                        {
                            new NamedEntityViewModel<MaterialType>(MaterialType.StainlessSteel, LocalizationService.Instance.Localize("MaterialType.StainlessSteel", "Stainless Steel").ToString()),
                            new NamedEntityViewModel<MaterialType>(MaterialType.NormalSteel, LocalizationService.Instance.Localize("MaterialType.NormalSteel", "Normal Steel").ToString())
                        }
                        );
                return coatingMaterialTypeValues;
            }
        }

        public IEnumerable<NamedEntityViewModel<DowelSystemType>> AvailableDowelSystemTypes
        {
            get
            {
                // Filtered by the installation type read on first access. For example,
                // PlateToGirder offers only Fensanor, while WallToEndOfWall offers Fensanor,
                // Egcoduebel, Sollabex and Sollabex Light but not Fensanor DND. Later changes to
                // InstallationType are not picked up because the list is cached.
                if (availableDowelSystemTypes == null)
                {
                    availableDowelSystemTypes = new List<NamedEntityViewModel<DowelSystemType>>();
                    availableDowelSystemTypes.Add(new NamedEntityViewModel<DowelSystemType>(Entities.DowelSystemType.Fensanor, "Fensanor"));
                    if (this.projectPosition.InstallationType != InstallationType.WallToEndOfWall && 
                        this.projectPosition.InstallationType != InstallationType.WallToFaceOfWall &&
                        this.projectPosition.InstallationType != InstallationType.PlateToGirder)
                    {
                        availableDowelSystemTypes.Add(new NamedEntityViewModel<DowelSystemType>(Entities.DowelSystemType.FensanorDnd, "Fensanor DND"));
                    }
                    if (this.projectPosition.InstallationType != InstallationType.PlateToGirder)
                    {
                        availableDowelSystemTypes.Add(new NamedEntityViewModel<DowelSystemType>(Entities.DowelSystemType.Egcodubel, "Egcoduebel"));
                        availableDowelSystemTypes.Add(new NamedEntityViewModel<DowelSystemType>(Entities.DowelSystemType.Sollabex, "Sollabex"));
                        availableDowelSystemTypes.Add(new NamedEntityViewModel<DowelSystemType>(Entities.DowelSystemType.SollabexLight, "Sollabex Light"));
                    }
                }
                return availableDowelSystemTypes;
            }
        }

        public IEnumerable<NamedEntityViewModel<FensanorDndPunchingProofNorm>> AvailableFensanorDndPunchingProofNorms
        {
            get
            {
                var fensanorDndPunchingProofNormTypeValues = availableFensanorDndPunchingProofNorms ??
                    (availableFensanorDndPunchingProofNorms = new List<NamedEntityViewModel<FensanorDndPunchingProofNorm>>
                        {
                            new NamedEntityViewModel<FensanorDndPunchingProofNorm>(Entities.FensanorDndPunchingProofNorm.EC2, "EC2"),
                            new NamedEntityViewModel<FensanorDndPunchingProofNorm>(Entities.FensanorDndPunchingProofNorm.Din1045_1, "DIN 1045-1")
                        }
                        );
                return fensanorDndPunchingProofNormTypeValues;
            }
        }

        public IEnumerable<NamedEntityViewModel<SollabexApplicationType>> AvailableSollabexApplicationTypes
        {
            get
            {
                var sollabexApplicationTypeValues = availableSollabexApplicationTypes ??
                    (availableSollabexApplicationTypes = new List<NamedEntityViewModel<SollabexApplicationType>>
                        {
                            new NamedEntityViewModel<SollabexApplicationType>(Entities.SollabexApplicationType.InSituConcrete, LocalizationService.Instance.Localize("SollabexApplicationType.InSituConcrete", "In-Situ Concrete").ToString()),
                            new NamedEntityViewModel<SollabexApplicationType>(Entities.SollabexApplicationType.PreCastElement, LocalizationService.Instance.Localize("SollabexApplicationType.PreCastElement", "Pre-Cast Element").ToString())
                        }
                        );
                return sollabexApplicationTypeValues;
            }
        }

        public IEnumerable<NamedEntityViewModel<SlabToWallDesignMethodType>> AvailableSlabToWallDesignMethodTypes
        {
            get
            {
                // Built from the current dowel system type. Fensanor, Sollabex and Sollabex Light
                // get both methods, Fensanor DND gets only Approval, and Egcodubel gets only
                // TelvoZo Approach. Each of these five types therefore yields at least one entry,
                // which the DowelSystemType setter relies on when it calls First().
                if (this.availableSlabToWallDesignMethodTypes == null)
                {
                    this.availableSlabToWallDesignMethodTypes = new List<NamedEntityViewModel<SlabToWallDesignMethodType>>();
                    if (this.projectPosition.DowelSystemType == Entities.DowelSystemType.Fensanor || 
                        this.projectPosition.DowelSystemType == Entities.DowelSystemType.FensanorDnd || 
                        this.projectPosition.DowelSystemType == Entities.DowelSystemType.Sollabex || 
                        this.projectPosition.DowelSystemType == Entities.DowelSystemType.SollabexLight)
                    {
                        this.availableSlabToWallDesignMethodTypes.Add(new NamedEntityViewModel<SlabToWallDesignMethodType>(SlabToWallDesignMethodType.Approval, "Approval"));
                    }
                
                    if (this.projectPosition.DowelSystemType == Entities.DowelSystemType.Fensanor || 
                        this.projectPosition.DowelSystemType == Entities.DowelSystemType.Egcodubel || 
                        this.projectPosition.DowelSystemType == Entities.DowelSystemType.Sollabex || 
                        this.projectPosition.DowelSystemType == Entities.DowelSystemType.SollabexLight)
                    {
                        this.availableSlabToWallDesignMethodTypes.Add(new NamedEntityViewModel<SlabToWallDesignMethodType>(SlabToWallDesignMethodType.TelvoZoApproach, "TelvoZo Approach"));
                    }
                    return this.availableSlabToWallDesignMethodTypes;
                }
                else
                {
                    return this.availableSlabToWallDesignMethodTypes;
                }
            }
        }

        public IEnumerable<NamedEntityViewModel<MaterialType>> AvailableSleeveMaterialTypes
        {
            get
            {
                var sleeveMaterialTypeValues = this.availableSleeveMaterialTypes ??
                    (this.availableSleeveMaterialTypes = new List<NamedEntityViewModel<MaterialType>>
                        {
                            new NamedEntityViewModel<MaterialType>(MaterialType.StainlessSteel, LocalizationService.Instance.Localize("MaterialType.StainlessSteel", "Stainless Steel").ToString()),
                            new NamedEntityViewModel<MaterialType>(MaterialType.Plastic, LocalizationService.Instance.Localize("MaterialType.Plastic", "Plastic").ToString())
                        }
                        );
                return sleeveMaterialTypeValues;
            }
        }

        public bool CanSetCoatingAndSleeveMaterialType
        {
            get
            {
                // Goes through the DowelSystemType view-model property, so the result depends on
                // the selected entry of the offered list rather than reading the position
                // directly.
                return this.DowelSystemType.Entity == Entities.DowelSystemType.Egcodubel;
            }
        }

        public bool CanSetFensanorDndPunchingProofNorm
        {
            get
            {
                return this.projectPosition.DowelSystemType == Entities.DowelSystemType.FensanorDnd;
            }
        }

        public bool CanSetSollabexApplicationType
        {
            get
            {
                return this.projectPosition.DowelSystemType == Entities.DowelSystemType.Sollabex ||
                    this.projectPosition.DowelSystemType == Entities.DowelSystemType.SollabexLight;
            }
        }

        public bool CanSetSollabexWithUpliftForces
        {
            get
            {
                return this.projectPosition.DowelSystemType == Entities.DowelSystemType.Sollabex;
            }
        }

        public bool CanSetSlabToWallDesignMethod
        {
            get
            {
                return this.projectPosition.InstallationType == InstallationType.PlateToWall;
            }
        }

        public NamedEntityViewModel<MaterialType> CoatingMaterialType
        {
            get
            {
                // SingleOrDefault finds at most one match because the list's entities are
                // distinct. It returns null when the position holds a material that is not among
                // the offered options.
                return this.AvailableCoatingMaterialTypes.SingleOrDefault(this.IsSelectedCoatingMaterialType);
            }
            set
            {
                // A null value, such as when a bound list clears its selection, leaves the
                // position untouched. The message is sent only when Set returns true.
                if (value != null && this.Set(v => this.projectPosition.CoatingMaterialType = v, this.projectPosition.CoatingMaterialType, value.Entity, "CoatingMaterialType"))
                {
                    this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.projectPosition, "CoatingMaterialType", true));
                }
            }
        }

        public ViewModelBase JointGeometry
        {
            get
            {
                return this.jointGeometryViewModel;
            }
        }

        private ViewModelBase InitializeJointGeometryViewModel(ProjectPosition projectPosition, FensanorProject project, IDowelSystemElementRepository dowelSystemRepository, MeasureConverter converter)
        {
            // The type tests run in a fixed order, and the first match decides which geometry view
            // model is built. The constructor also receives the repository and converter, which
            // the geometry view model needs.
            if (projectPosition is SlabToSlabPosition)
            {
                return new SlabToSlabGeometryViewModel((SlabToSlabPosition)projectPosition, project, dowelSystemRepository, converter);
            }
            else
                if (projectPosition is WallToEndOfWallPosition)
                {
                    return new WallToEndOfWallGeometryViewModel((WallToEndOfWallPosition)projectPosition, project, dowelSystemRepository, converter);
                }
                else
                    if (projectPosition is WallToFaceOfWallPosition)
                    {
                        return new WallToFaceOfWallGeometryViewModel((WallToFaceOfWallPosition)projectPosition, project, dowelSystemRepository, converter);
                    }
                    else
                        if (projectPosition is SlabToWallPosition)
                        {
                            return new SlabToWallGeometryViewModel((SlabToWallPosition)projectPosition, project, dowelSystemRepository, converter);
                        }
                        else
                            if (projectPosition is SlabToGirderPosition)
                            {
                                return new SlabToGirderGeometryViewModel((SlabToGirderPosition)projectPosition, project, dowelSystemRepository, converter);
                            }
                            else
                            {
                                throw new InvalidOperationException("Unknown installation type");
                            }
        }

        public NamedEntityViewModel<MaterialType> SleeveMaterialType
        {
            get
            {
                return this.AvailableSleeveMaterialTypes.SingleOrDefault(this.IsSelectedSleeveMaterialType);
            }
            set
            {
                if (value != null && this.Set(v => this.projectPosition.SleeveMaterialType = v, this.projectPosition.SleeveMaterialType, value.Entity, "SleeveMaterialType"))
                {
                    this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.projectPosition, "SleeveMaterialType", true));
                }
            }
        }

        public NamedEntityViewModel<DowelSystemType> DowelSystemType
        {
            get
            {
                // Returns null when the position's dowel type is not in the list filtered by
                // installation type.
                return this.AvailableDowelSystemTypes.SingleOrDefault(this.IsSelectedDowelSystemType);
            }
            set
            {
                // After a successful change, the dependent CanSet… flags are re-announced so that
                // bound controls can refresh their enabled state.
                if (value != null && this.Set(v => this.projectPosition.DowelSystemType = v, this.projectPosition.DowelSystemType, value.Entity, "DowelSystemType"))
                {
                    this.OnPropertyChanged("CanSetCoatingAndSleeveMaterialType");
                    this.OnPropertyChanged("CanSetFensanorDndPunchingProofNorm");
                    this.OnPropertyChanged("CanSetSollabexApplicationType");
                    this.OnPropertyChanged("CanSetSollabexWithUpliftForces");
                    if (this.projectPosition is SlabToWallPosition)
                    {
                        // Clearing the cache makes the getter rebuild the list on its next read.
                        // The SlabToWallDesignMethod read on the next-but-one line performs that
                        // read, so the field is filled again before First() uses it.
                        this.availableSlabToWallDesignMethodTypes = null;
                        this.OnPropertyChanged("AvailableSlabToWallDesignMethodTypes");
                        // If the stored design method is not offered for the new dowel type, for
                        // example Approval after switching to Egcodubel, the first offered method
                        // is stored instead. That assignment sends its own "ModelChanged" message.
                        if (this.SlabToWallDesignMethod == null)
                        {
                            this.SlabToWallDesignMethod = this.availableSlabToWallDesignMethodTypes.First();
                        }
                    }
                    // Sent after the design-method correction, so this DowelSystemType message
                    // follows any DesignMethod message produced above.
                    this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.projectPosition, "DowelSystemType", true));
                }
            }
        }

        public NamedEntityViewModel<FensanorDndPunchingProofNorm> FensanorDndPunchingProofNorm
        {
            get
            {
                return this.AvailableFensanorDndPunchingProofNorms.SingleOrDefault(this.IsSelectedFensanorDndPunchingProofNorm);
            }
            set
            {
                if (value != null && this.Set(v => this.projectPosition.FensanorDndPunchingProofNorm = v, this.projectPosition.FensanorDndPunchingProofNorm, value.Entity, "FensanorDndPunchingProofNorm"))
                {
                    this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.projectPosition, "FensanorDndPunchingProofNorm", true));
                }
            }
        }

        public NamedEntityViewModel<SollabexApplicationType> SollabexApplicationType
        {
            get
            {
                return this.AvailableSollabexApplicationTypes.SingleOrDefault(this.IsSelectedSollabexApplicationType);
            }
            set
            {
                if (value != null && this.Set(v => this.projectPosition.SollabexApplicationType = v, this.projectPosition.SollabexApplicationType, value.Entity, "SollabexApplicationType"))
                {
                    this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.projectPosition, "SollabexApplicationType", true));
                }
            }
        }

        public bool SollabexWithUpliftForces
        {
            get
            {
                return this.projectPosition.SollabexWithUpliftForces;
            }
            set
            {
                // Unlike the option setters, this property has no null check because it takes a
                // bool. Whether it is used at all is gated by CanSetSollabexWithUpliftForces.
                if (this.Set(v => this.projectPosition.SollabexWithUpliftForces = v, this.projectPosition.SollabexWithUpliftForces, value, "SollabexWithUpliftForces"))
                {
                    this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.projectPosition, "SollabexWithUpliftForces", true));
                }
            }
        }

        public DowelConnectionViewModel SelectedDowelConnection
        {
            get
            {
                return this.selectedDowelConnection;
            }

            private set
            {
                // The setter is private, so only the selection handler changes the selected
                // connection.
                Set(ref this.selectedDowelConnection, value, "SelectedDowelConnection");
            }
        }
        
        public NamedEntityViewModel<SlabToWallDesignMethodType> SlabToWallDesignMethod
        {
            get
            {
                // Only slab-to-wall positions have a design method; for every other position type
                // the getter returns null and the setter does nothing.
                if (this.projectPosition is SlabToWallPosition)
                {
                    return this.AvailableSlabToWallDesignMethodTypes.SingleOrDefault(this.IsSelectedSlabToWallDesignMethodType);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The cast is reached only after the type check, because && evaluates left to
                // right. The message names the position's property "DesignMethod", not this
                // property's name.
                if (value != null && (this.projectPosition is SlabToWallPosition) &&
                    this.Set(v => ((SlabToWallPosition)this.projectPosition).DesignMethod = v, ((SlabToWallPosition)this.projectPosition).DesignMethod, value.Entity, "SlabToWallDesignMethod"))
                {
                    this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.projectPosition, "DesignMethod", true));
                }
            }
        }

        public ProjectPosition ProjectPosition
        {
            get
            {
                return this.projectPosition;
            }
        }

        public bool WithFireResistance
        {
            get
            {
                return this.projectPosition.WithFireResistance;
            }
            set
            {
                if (this.Set(v => this.projectPosition.WithFireResistance = v, this.projectPosition.WithFireResistance, value, "WithFireResistance"))
                {
                    this.SendMessage("ModelChanged", new ModelChangedMessage(this, this.projectPosition, "WithFireResistance", true));
                }
            }
        }

        private string GetDowelConnectionIndex(ExpansionJointSection expansionJointSection)
        {
            // Finds the zero-based position of the section in the joint's Sections list by
            // comparing with ==. First() throws if the section is absent, but the only caller
            // passes a section taken from that same list.
            var index = ((ExpansionJoint)this.projectPosition.ExpansionJoint).Sections.Select((o, i) => new { Section = o, Index = i }).First(o => o.Section == expansionJointSection).Index;
            // Maps the index to a capital letter starting at character code 65: index 0 gives "A",
            // and index 2 gives "C".
            return Convert.ToChar(65 + index).ToString() ?? "";
        }

        private void SelectionChangedMessageReceived(SelectionChangedMessage selectionChangedMessage)
        {
            // Ignores messages this instance sent itself.
            if (selectionChangedMessage.Sender == this)
            {
                return;
            }

            // Only joint-section selections change the dowel connection, so every other category
            // keeps the current selection.
            if (selectionChangedMessage.SelectionCategory != SelectionCategory.JointSection)
            {
                return;
            }

            // Looks for the selected object among this position's own joint sections. A section
            // belonging to another position is not found, and the selection is then cleared.
            var jointSection = ((ExpansionJoint)this.projectPosition.ExpansionJoint).Sections.FirstOrDefault(o => o == selectionChangedMessage.SelectedObject);
            if (jointSection == null)
            {
                this.SelectedDowelConnection = null;
            }
            else
            {
                if (jointSection.DowelConnection == null)
                {
                    this.SelectedDowelConnection = null;
                }
                else
                {
                    // A new view model is created on each selection and receives the project's
                    // country and the shared converter. The change notification for
                    // SelectedDowelConnection fires before Index is assigned on the next line.
                    this.SelectedDowelConnection = new DowelConnectionViewModel(
                        (DowelConnection)jointSection.DowelConnection, this.projectPosition, (Country)this.project.Country, this.measureConverter);
                    this.SelectedDowelConnection.Index = this.GetDowelConnectionIndex(jointSection);
                }
            }
        }

        /// <summary>
        /// Predicates used by the getters' SingleOrDefault to pick the entry whose entity equals
        /// the value currently stored on the position.
        /// </summary>
        private bool IsSelectedCoatingMaterialType(NamedEntityViewModel<MaterialType> namedMaterialType)
        {
            return namedMaterialType.Entity == this.projectPosition.CoatingMaterialType;
        }

        private bool IsSelectedSleeveMaterialType(NamedEntityViewModel<MaterialType> namedMaterialType)
        {
            return namedMaterialType.Entity == this.projectPosition.SleeveMaterialType;
        }

        private bool IsSelectedDowelSystemType(NamedEntityViewModel<DowelSystemType> namedDowelSystemType)
        {
            return namedDowelSystemType.Entity == this.projectPosition.DowelSystemType;
        }

        private bool IsSelectedFensanorDndPunchingProofNorm(NamedEntityViewModel<FensanorDndPunchingProofNorm> namedFensanorDndPunchingProofNorm)
        {
            return namedFensanorDndPunchingProofNorm.Entity == this.projectPosition.FensanorDndPunchingProofNorm;
        }

        private bool IsSelectedSollabexApplicationType(NamedEntityViewModel<SollabexApplicationType> namedSollabexApplicationType)
        {
            return namedSollabexApplicationType.Entity == this.projectPosition.SollabexApplicationType;
        }

        private bool IsSelectedSlabToWallDesignMethodType(NamedEntityViewModel<SlabToWallDesignMethodType> namedSlabToWallDesignMethodType)
        {
            // The cast succeeds only for slab-to-wall positions; the SlabToWallDesignMethod getter
            // calls this predicate only after checking for that type.
            return namedSlabToWallDesignMethodType.Entity == ((SlabToWallPosition)this.projectPosition).DesignMethod;
        }
    }
}
