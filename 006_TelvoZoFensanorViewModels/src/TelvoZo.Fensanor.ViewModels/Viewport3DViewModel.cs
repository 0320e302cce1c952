/*
 * Drives a 3D viewport for one project position by tracking the active view, result view, editing
 * action and selection, and turning them into a scene through the overview and joint-section scene
 * directors. Selections and model edits are exchanged with other view models as "SelectionChanged"
 * and "ModelChanged" messages. Messages sent by this instance are ignored when they come back, and
 * outgoing ones name it as sender. Changing the view or the project position resets the action to
 * Select, and each new action gets a fresh action view model. The remove and reset commands edit
 * the model, broadcast the change, clear the matching selection and raise a ProjectPosition change
 * notification.
 */
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using TelvoZo.Fensanor.Visualization;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Infrastructure;
using System;
using System.Linq;
using System.Windows.Input;

namespace TelvoZo.Fensanor.ViewModels
{
    public class Viewport3DViewModel : ViewModelBase
    {
        private static Random _random = new Random();
        /// <summary>
        /// Built once from the repository given to the constructor; ResetElementPositions copies
        /// the project's country, utilization limit and concrete reduction factor into it before
        /// every calculation.
        /// </summary>
        private CalculationService _calculationService;
        private Viewport3DActionType _currentAction;
        private Viewport3DResultViewType _currentResultView;
        private Viewport3DViewType _currentView;
        private Viewport3DActionViewModel _currentActionViewModel;
        /// <summary>
        /// Starts as Point3d.Undefined; CursorPositionAsText shows "-" for each coordinate that is
        /// NaN.
        /// </summary>
        private Point3d _cursorPosition;
        private MeasureConverter _measureConverter;
        private FensanorProject _project;
        private ProjectPosition _projectPosition;
        /// <summary>
        /// Holds a path node, load or element position; joint sections are kept apart in
        /// _selectedJointSection, so both selections can be set at once.
        /// </summary>
        private object _selectedEntity;
        private ExpansionJointSection _selectedJointSection;
        private bool _showDowelElementLoads;

        public Viewport3DViewModel(ProjectPosition projectPosition, FensanorProject project, Data.IDowelSystemElementRepository dowelSystemElementRepository, MeasureConverter measureConverter)
        {
            _projectPosition = projectPosition;
            _project = project;
            _measureConverter = measureConverter;
            _calculationService = new CalculationService(dowelSystemElementRepository);
            // Each command gets its matching Can* method as the predicate that enables or disables
            // it.
            _cursorPosition = Point3d.Undefined;
            RemoveConnectionCommand = new RelayCommand(RemoveConnection, CanRemoveConnection);
            RemoveLoadCommand = new RelayCommand(RemoveLoad, CanRemoveLoad);
            RemoveNodeCommand = new RelayCommand(RemoveNode, CanRemoveNode);
            ResetElementPositionsCommand = new RelayCommand(ResetElementPositions, CanResetElementPositions);
            // The message names here match those passed to SendMessage below, so instances of this
            // class also receive each other's changes.
            RegisterMessageHandler<ModelChangedMessage>("ModelChanged", ProcessModelChangedMessage);
            RegisterMessageHandler<SelectionChangedMessage>("SelectionChanged", ProcessSelectionChangedMessage);
        }

        public ICommand RemoveConnectionCommand { get; private set; }
        public ICommand RemoveLoadCommand { get; private set; }
        public ICommand RemoveNodeCommand { get; private set; }
        public ICommand ResetElementPositionsCommand { get; private set; }

        public Country Country { get { return _project == null ? null : _project.Country; } }

        /// <summary>
        /// The converter's result is cast to string; BuildScene hands these two methods to the
        /// scene directors for labelling lengths and forces.
        /// </summary>
        public string ConvertDimensionToString(double value) { return (string)_measureConverter.ConvertLength(value, true); }
        public string ConvertForceToString(double value) { return (string)_measureConverter.ConvertForce(value, true); }

        public Viewport3DActionType CurrentAction
        {
            get { return _currentAction; }
            set
            {
                // Set returns false for an unchanged value, so reassigning the same action keeps
                // the current action view model instead of creating a new one.
                if (!Set(ref _currentAction, value, "CurrentAction"))
                {
                    return;
                }
                // Select, and any value without a case here, leave no action view model.
                switch (_currentAction)
                {
                    case Viewport3DActionType.AddNode: 
                        CurrentActionViewModel = new AddNodeActionViewModel(_projectPosition, _measureConverter); break;
                    case Viewport3DActionType.AddConnection:
                        CurrentActionViewModel = new AddConnectionActionViewModel(_projectPosition, _measureConverter); break;
                    case Viewport3DActionType.InsertNode:
                        CurrentActionViewModel = new InsertNodeActionViewModel(_projectPosition, _measureConverter); break;
                    case Viewport3DActionType.MoveElement:
                        CurrentActionViewModel = new MoveElementActionViewModel(_projectPosition, _measureConverter); break;
                    case Viewport3DActionType.AddUniformLineLoad:
                        CurrentActionViewModel = new AddUniformLineLoadActionViewModel(_projectPosition, _measureConverter); break;
                    case Viewport3DActionType.AddLineLoad:
                        CurrentActionViewModel = new AddLineLoadActionViewModel(_projectPosition, _measureConverter); break;
                    case Viewport3DActionType.AddPointLoad:
                        CurrentActionViewModel = new AddPointLoadActionViewModel(_projectPosition, _measureConverter); break;
                    case Viewport3DActionType.AddHorizontalLoad:
                        CurrentActionViewModel = new AddHorizontalLoadActionViewModel(_projectPosition, _measureConverter); break;
                    case Viewport3DActionType.MoveNode:
                        CurrentActionViewModel = new MoveNodeActionViewModel(_projectPosition, _measureConverter); break;
                    default:
                        CurrentActionViewModel = null; break;
                }
            }
        }

        public Viewport3DResultViewType CurrentResultView
        {
            get { return _currentResultView; }
            set
            {
                // The steps below run on every assignment, even when the value did not change.
                Set(ref _currentResultView, value, "CurrentResultView");
                // A result view other than Overview drops any editing action. CanMoveElement
                // depends on this property, so it is re-raised.
                if (_currentResultView != Viewport3DResultViewType.Overview)
                {
                    CurrentAction = Viewport3DActionType.Select;
                }
                OnPropertyChanged("CanMoveElement");
            }
        }

        public Viewport3DViewType CurrentView
        {
            get { return _currentView; }
            set
            {
                if (!Set(ref _currentView, value, "CurrentView"))
                {
                    return;
                }
                // Any editing action ends. The selected entity survives only if the new view
                // accepts its type: a Load selected in the Load view becomes null in the
                // JointGeometry view. SelectedJointSection is left as it is.
                CurrentAction = Viewport3DActionType.Select;
                if (!CanSelect(SelectedEntity))
                {
                    SelectedEntity = null;
                }
                OnPropertyChanged("CanMoveElement");
            }
        }

        /// <summary>
        /// Only plate-to-plate joints can grow, and only below 20 sections: 19 sections allow
        /// another node, 20 do not.
        /// </summary>
        public bool CanAddNode { get { return _projectPosition.InstallationType == InstallationType.PlateToPlate && _projectPosition.ExpansionJoint.Sections.Count < 20; } }
        /// <summary>
        /// True while at least one section has no dowel connection; false when there are no
        /// sections.
        /// </summary>
        public bool CanAddConnection { get { return _projectPosition.ExpansionJoint.Sections.Any(s => s.DowelConnection == null); } }
        public bool CanAddJointParallelLoad { get { return _projectPosition.InstallationType == InstallationType.PlateToPlate || _projectPosition.InstallationType == InstallationType.WallToEndOfWall || _projectPosition.InstallationType == InstallationType.WallToFaceOfWall; } }
        public bool CanAddJointPerpendicularLoad { get { return _projectPosition.InstallationType == InstallationType.PlateToPlate || _projectPosition.InstallationType == InstallationType.PlateToWall || _projectPosition.InstallationType == InstallationType.PlateToGirder; } }
        public bool CanInsertNode { get { return _projectPosition.InstallationType == InstallationType.PlateToPlate && _projectPosition.ExpansionJoint.Sections.Count < 20; } }
        /// <summary>
        /// Element moves need a design result and the Overview result view, so this is re-raised
        /// whenever either of them changes.
        /// </summary>
        public bool CanMoveElement { get { return ProjectPosition.DesignResult != null && CurrentResultView == Viewport3DResultViewType.Overview; } }
        public bool CanShowHorizontalLoadReinforcement
        {
            get
            {
                // Without a selected element result there is nothing to inspect, so this reports
                // false.
                if (SelectedElementResult == null)
                {
                    return false;
                }
                // True if any position of the selected element result is a horizontal-load dowel.
                return SelectedElementResult.Positions.Any(p => p.IsHorizontalLoadDowel);
            }
        }
        public bool CanShowVerticalLoadShearReinforcement
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the currently selected action view model.
        /// </summary>
        public Viewport3DActionViewModel CurrentActionViewModel
        {
            get { return _currentActionViewModel; }
            private set { Set(ref _currentActionViewModel, value, "CurrentActionViewModel"); }
        }

        public Point3d CursorPosition
        {
            get { return _cursorPosition; }
            // The text form is derived from the cursor, so it is notified only when the cursor
            // actually changes.
            set { if (Set(ref _cursorPosition, value, "CursorPosition")) { OnPropertyChanged("CursorPositionAsText"); } }
        }

        public string CursorPositionAsText
        {
            get
            {
                // For example, with X undefined (NaN) and Y and Z set, the text reads "X: -  Y:
                // <converted Y>  Z: <converted Z>".
                return string.Format(
                    "X: {0}  Y: {1}  Z: {2}",
                    double.IsNaN(_cursorPosition.X) ? "-" : _measureConverter.ConvertLength(_cursorPosition.X, true),
                    double.IsNaN(_cursorPosition.Y) ? "-" : _measureConverter.ConvertLength(_cursorPosition.Y, true),
                    double.IsNaN(_cursorPosition.Z) ? "-" : _measureConverter.ConvertLength(_cursorPosition.Z, true)
                );
            }
        }

        public bool IsVerticalJointPosition { get { return _projectPosition.InstallationType == InstallationType.WallToEndOfWall || _projectPosition.InstallationType == InstallationType.WallToFaceOfWall; } }

        public ProjectPosition ProjectPosition
        {
            get { return _projectPosition; }
            set
            {
                // The action resets to Select only when a different position is assigned.
                if (Set(ref _projectPosition, value, "ProjectPosition"))
                {
                    OnPropertyChanged("CanShowVerticalLoadShearReinforcement");
                    CurrentAction = Viewport3DActionType.Select;
                }
            }
        }

        /// <summary>
        /// When the value changes, it is broadcast under a category chosen by its runtime type:
        /// ElementPosition, Node for path nodes, or Load. Null sends three clearing messages (Node,
        /// Load, ElementPosition) so listeners drop every kind of entity selection. A value of any
        /// other type is stored without a message.
        /// </summary>
        public object SelectedEntity { get { return _selectedEntity; } private set { if (Set(ref _selectedEntity, value, "SelectedEntity")) { if (_selectedEntity is ElementPosition) { this.SendMessage("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.ElementPosition, _selectedEntity)); } else if (_selectedEntity is ExpansionJointPathNode) { this.SendMessage("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.Node, _selectedEntity)); } else if (_selectedEntity is Load) { this.SendMessage("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.Load, _selectedEntity)); } else if (_selectedEntity == null) { this.SendMessage("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.Node, null)); this.SendMessage("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.Load, null)); this.SendMessage("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.ElementPosition, null)); } } } }

        /// <summary>
        /// Every change is broadcast under the JointSection category, a change to null included.
        /// </summary>
        public ExpansionJointSection SelectedJointSection { get { return _selectedJointSection; } set { if (Set(ref _selectedJointSection, value, "SelectedJointSection")) { this.SendMessage("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.JointSection, _selectedJointSection)); } } }
        /// <summary>
        /// Gets the selected element result of the dowel connection in the selected joint section.
        /// </summary>
        public IElementResult SelectedElementResult
        {
            get
            {
                // Each guard returns null at the first missing link: no section, no dowel
                // connection on it, or no design result yet.
                if (SelectedJointSection == null)
                {
                    return null;
                }
                if (SelectedJointSection.DowelConnection == null)
                {
                    return null;
                }
                if (_projectPosition.DesignResult == null)
                {
                    return null;
                }
                // The result is found by comparing its DowelConnection with the selected section's
                // using ==; when several match, the first one is used.
                var selectedObject = _projectPosition.DesignResult.DowelConnectionResults.FirstOrDefault(x => x.DowelConnection == SelectedJointSection.DowelConnection);
                if (selectedObject == null)
                {
                    return null;
                }
                return (IElementResult)selectedObject.SelectedElementResult;
            }
        }
        public bool ShowDowelElementLoads { get { return _showDowelElementLoads; } set { Set(ref _showDowelElementLoads, value, "ShowDowelElementLoads"); } }

        public void RequestAction(Viewport3DActionType action)
        {
            // The active action view model is cancelled before the switch. Requesting the action
            // already active keeps that same, now cancelled, view model, because the setter
            // ignores unchanged values.
            if (CurrentActionViewModel != null)
            {
                CurrentActionViewModel.CancelAction();
            }
            CurrentAction = action;
        }

        public void ChangeViewType(Viewport3DViewType viewType)
        {
            CurrentView = viewType;
        }

        /// <summary>
        /// Builds the scene of the current view (and result view) with the scene directors of the visualization.
        /// </summary>
        public Scene BuildScene()
        {
            // The overview director is built for every call, because the Result view also falls
            // back to its result scene.
            var overview = new OverviewSceneDirector(_projectPosition) { ConvertDimensionToString = ConvertDimensionToString, ConvertForceToString = ConvertForceToString, Country = Country, ShowDowelElementLoads = ShowDowelElementLoads };
            switch (CurrentView)
            {
                case Viewport3DViewType.JointGeometry: return overview.ConstructJointGeometryScene();
                case Viewport3DViewType.Connection: return overview.ConstructConnectionScene();
                case Viewport3DViewType.Load: return overview.ConstructLoadScene();
                // Only the Result view continues to the joint-section switch below.
                case Viewport3DViewType.Result: break;
                default: return overview.ConstructProjectPositionScene();
            }
            var jointSection = new JointSectionSceneDirector(_projectPosition) { ConvertDimensionToString = ConvertDimensionToString, ConvertForceToString = ConvertForceToString, Country = Country, ShowDowelElementLoads = ShowDowelElementLoads };
            // Without a selected section, the result view is treated as Overview:
            // DowelPositionsLeft with no section still yields overview.ConstructResultScene().
            switch (SelectedJointSection == null ? Viewport3DResultViewType.Overview : CurrentResultView)
            {
                case Viewport3DResultViewType.DowelPositionsLeft: return jointSection.ConstructDowelPositionsLeftScene(SelectedJointSection);
                case Viewport3DResultViewType.DowelPositionsRight: return jointSection.ConstructDowelPositionsRightScene(SelectedJointSection);
                case Viewport3DResultViewType.VerticalLoadNormalReinforcement: return jointSection.ConstructVerticalLoadDowelsScene(SelectedJointSection);
                case Viewport3DResultViewType.VerticalLoadShearReinforcement: return jointSection.ConstructVerticalLoadDowelsWithShearReinforcementScene(SelectedJointSection);
                case Viewport3DResultViewType.HorizontalLoadNormalReinforcement: return jointSection.ConstructHorizontalLoadDowelsScene(SelectedJointSection);
                // Overview, and result views without a case here, show the overall result scene.
                default: return overview.ConstructResultScene();
            }
        }

        public bool CanSelect(object modelEntity)
        {
            // Each view accepts only its own entity types. The Result view accepts joint sections
            // and element positions, and any view without a case accepts nothing.
            switch (CurrentView)
            {
                case Viewport3DViewType.Connection: return modelEntity is ExpansionJointSection;
                case Viewport3DViewType.Result: if (modelEntity is ExpansionJointSection) return true; else return modelEntity is ElementPosition;
                case Viewport3DViewType.JointGeometry: return modelEntity is ExpansionJointPathNode;
                case Viewport3DViewType.Load: return modelEntity is Load;
                default: return false;
            }
        }

        public void SetSelection(object selectedModelEntity)
        {
            // Picks are ignored unless the view accepts the entity and no editing action is
            // running.
            if (!CanSelect(selectedModelEntity))
            {
                return;
            }
            if (CurrentAction != Viewport3DActionType.Select)
            {
                return;
            }
            // Joint sections go to their own property, so selecting one leaves SelectedEntity
            // unchanged.
            if (selectedModelEntity is ExpansionJointSection)
            {
                SelectedJointSection = (ExpansionJointSection)selectedModelEntity;
            }
            else
            {
                SelectedEntity = selectedModelEntity;
            }
        }

        private void ProcessModelChangedMessage(ModelChangedMessage message)
        {
            // This instance's own broadcasts are skipped, so its changes are not handled a second
            // time.
            if (message.Sender == this)
            {
                return;
            }
            // Raised for every foreign model change, so bindings re-read the position whatever
            // part changed.
            OnPropertyChanged("ProjectPosition");
            // A new or cleared design result changes which result features apply.
            if (message.ModelEntity == _projectPosition && message.PropertyName == "DesignResult")
            {
                OnPropertyChanged("CanShowHorizontalLoadReinforcement");
                OnPropertyChanged("CanMoveElement");
            }
            // Path edits change the section count, and so the 20-section limit. Once a foreign
            // edit reaches 20 sections, a running AddNode or InsertNode action falls back to
            // Select.
            if (message.ModelEntity == _projectPosition.ExpansionJoint && message.PropertyName == "Path")
            {
                OnPropertyChanged("CanAddNode");
                OnPropertyChanged("CanAddConnection");
                OnPropertyChanged("CanInsertNode");
                if (CurrentAction == Viewport3DActionType.AddNode && !CanAddNode)
                {
                    CurrentAction = Viewport3DActionType.Select;
                }
                if (CurrentAction == Viewport3DActionType.InsertNode && !CanInsertNode)
                {
                    CurrentAction = Viewport3DActionType.Select;
                }
            }
            // When another view model assigns a connection to the last free section, AddConnection
            // is no longer possible and falls back to Select.
            if (message.ModelEntity is ExpansionJointSection && message.PropertyName == "DowelConnection")
            {
                OnPropertyChanged("CanAddConnection");
                if (CurrentAction == Viewport3DActionType.AddConnection && !CanAddConnection)
                {
                    CurrentAction = Viewport3DActionType.Select;
                }
            }
        }

        private void ProcessSelectionChangedMessage(SelectionChangedMessage message)
        {
            if (message.Sender == this)
            {
                return;
            }
            var selectedItem = message.SelectedObject;
            var selectedItemType = message.SelectionCategory;

            // Node, Load and ElementPosition selections go through the SelectedEntity setter,
            // which re-broadcasts only a real change with this instance as sender. Foreign
            // JointSection selections are not taken over.
            switch (selectedItemType)
            {
                case SelectionCategory.Node:
                    SelectedEntity = selectedItem;
                    break;
                case SelectionCategory.JointSection:
                    break;
                case SelectionCategory.Load:
                    SelectedEntity = selectedItem;
                    break;
                case SelectionCategory.DowelConnectionResult:
                    // A dowel connection result selects the section holding the same connection;
                    // if no section matches, the current section stays selected.
                    var selectedDowelConnection = selectedItem as DowelConnectionResult;
                    if (selectedDowelConnection != null)
                    {
                        var selectedSection = _projectPosition.ExpansionJoint.Sections.FirstOrDefault(x => x.DowelConnection == selectedDowelConnection.DowelConnection);
                        if (selectedSection != null)
                        {
                            SelectedJointSection = selectedSection;
                        }
                    }
                    OnPropertyChanged("CanShowHorizontalLoadReinforcement");
                    break;
                case SelectionCategory.ElementResult:
                    // SelectedElementResult is computed on each read, so only its notification
                    // needs raising.
                    OnPropertyChanged("SelectedElementResult");
                    OnPropertyChanged("CanShowHorizontalLoadReinforcement");
                    break;
                case SelectionCategory.ElementPosition:
                    SelectedEntity = selectedItem;
                    break;
            }
        }

        private bool CanRemoveConnection(object parameter)
        {
            // Needs a selected section with a connection and at least one other section that has
            // one, so the last connection cannot be removed: with two connected sections either
            // may go, after that the remaining one may not.
            return SelectedJointSection != null && SelectedJointSection.DowelConnection != null && _projectPosition.ExpansionJoint.Sections.Any(s => s != SelectedJointSection && s.DowelConnection != null);
        }

        private void RemoveConnection(object parameter)
        {
            var section = SelectedJointSection;
            if (section != null)
            {
                // CanAddConnection is raised here at once, because removing a connection frees a
                // section.
                section.DowelConnection = null;
                OnPropertyChanged("CanAddConnection");
                this.SendMessage("ModelChanged", new ModelChangedMessage(this, section, "DowelConnection", true));
            }
            // Clearing runs even when no section was selected; the setter broadcasts only if the
            // value changes.
            SelectedJointSection = null;
            OnPropertyChanged("ProjectPosition");
        }

        private bool CanRemoveLoad(object parameter)
        {
            return SelectedEntity is Load;
        }

        private void RemoveLoad(object parameter)
        {
            var load = SelectedEntity as Load;
            if (load != null)
            {
                // Loads belong to dowel connections, so the owner is the first connection among
                // the sections whose Loads list contains this load.
                var dowelToBeChanged = _projectPosition.ExpansionJoint.Sections.Where(item => item.DowelConnection != null).Select(section => section.DowelConnection).FirstOrDefault(dc => dc.Loads.Contains(load));
                dowelToBeChanged.RemoveLoad(load);
                this.SendMessage("ModelChanged", new ModelChangedMessage(this, dowelToBeChanged, "Loads", true));
            }
            SelectedEntity = null;
            OnPropertyChanged("ProjectPosition");
        }

        private bool CanRemoveNode(object parameter)
        {
            // A node must be selected, and the expansion joint must also allow that node's
            // removal.
            return SelectedEntity is ExpansionJointPathNode && _projectPosition.ExpansionJoint.CanRemovePathNode((ExpansionJointPathNode)SelectedEntity);
        }

        private void RemoveNode(object parameter)
        {
            var nodeToBeRemoved = SelectedEntity as ExpansionJointPathNode;
            if (nodeToBeRemoved != null)
            {
                _projectPosition.ExpansionJoint.RemovePathNode(nodeToBeRemoved);
                // The "Path" property name on the expansion joint is what other instances check in
                // ProcessModelChangedMessage to refresh their node and connection flags.
                this.SendMessage("ModelChanged", new ModelChangedMessage(this, _projectPosition.ExpansionJoint, "Path", true));
            }
            SelectedEntity = null;
            OnPropertyChanged("ProjectPosition");
        }

        private bool CanResetElementPositions(object parameter)
        {
            // Enabled only when the selected element result still holds saved original positions
            // to return to.
            return SelectedElementResult != null && SelectedElementResult.HasSavedOriginalPositions();
        }

        private void ResetElementPositions(object parameter)
        {
            // Positions are restored first, and the element result is then recalculated with the
            // project's current settings copied into the calculation service.
            SelectedElementResult.RestoreOriginalPositions();
            _calculationService.Country = _project.Country;
            _calculationService.MaxAllowedUtilization = _project.GetMaxAllowedUtilizationValue();
            _calculationService.ReductionFactorConcreteMaterial = _project.ReductionFactorConcreteMaterial;
            // The calculation takes the concrete ElementResult type, so the interface value is
            // cast here.
            _calculationService.CalculateElementResult(_projectPosition, (ElementResult)SelectedElementResult, SelectedJointSection);

            OnPropertyChanged("ProjectPosition");
            this.SendMessage("ModelChanged", new ModelChangedMessage(this, SelectedElementResult, "Positions", false));
        }
    }
}
