/*
 * Presents a slab-to-wall position's geometry as bindable display strings. Getters format lengths
 * through the measure converter, and setters back-convert the text and bound it through
 * LimitValue. Each setter writes the entity only when Set reports a change, and only then sends a
 * "ModelChanged" message naming the changed object. Supports mirrors the position's supports as
 * SupportViewModel wrappers, which the add and remove commands edit.
 */
namespace TelvoZo.Fensanor.ViewModels
{
    using System.Linq;
    using System.Windows.Input;

    using torronia.Toolkit.Geometry;

    using TelvoZo.Fensanor.Entities;
    using TelvoZo.Fensanor.Services;

    public class SlabToWallGeometryViewModel : GeometryViewModelBase
    {
        #region fields

        private readonly MeasureConverter measureConverter;
        private readonly SlabToWallPosition position;
        /// <summary>
        /// Backing field for SelectedSupport; the remove command reads it and clears it.
        /// </summary>
        private SupportViewModel selectedSupport;

        #endregion

        public SlabToWallGeometryViewModel(SlabToWallPosition position, FensanorProject project, Data.IDowelSystemElementRepository dowelSystemRepository, MeasureConverter measureConverter)
            : base(position, project, dowelSystemRepository, measureConverter)
        {
            this.position = position;
            this.measureConverter = measureConverter;
            Supports = new System.Collections.ObjectModel.ObservableCollection<SupportViewModel>();
            // Must run after Supports is created, because UpdateSupports clears and refills that
            // collection.
            UpdateSupports();
            AddSupportCommand = new RelayCommand(AddSupportCommandExecute, CanAddSupportCommandExecute);
            RemoveSupportCommand = new RelayCommand(RemoveSupportCommandExecute, CanRemoveSupportCommandExecute);
        }

        #region commands

        public ICommand AddSupportCommand { get; private set; }
        public ICommand RemoveSupportCommand { get; private set; }

        #endregion

        #region properties

        public string JointPosition
        {
            get { return measureConverter.ConvertLength(position.JointPosition, true); }
            set
            {
                // The typed text is back-converted against the current joint position and bounded
                // between 0 and the current wall height. The joint can therefore never be set
                // above the wall.
                if ( Set(v => position.JointPosition = v, position.JointPosition, LimitValue(measureConverter.BackConvertLength(value, position.JointPosition), 0, position.WallHeight), nameof(JointPosition)) )
                    SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, position, nameof(JointPosition), true));
            }
        }

        public SupportViewModel SelectedSupport
        {
            get { return selectedSupport; }
            set { Set(ref selectedSupport, value, nameof(SelectedSupport)); }
        }

        public System.Collections.ObjectModel.ObservableCollection<SupportViewModel> Supports { get; private set; }

        public string ThicknessConcreteElementLeft
        {
            get
            {
                // Thickness is read from the first path node only; First() throws
                // InvalidOperationException if the joint path is empty.
                ExpansionJointPathNode expansionJointPathNode = position.ExpansionJoint.Path.First();
                return measureConverter.ConvertShortLength(expansionJointPathNode.ThicknessConcreteElementLeft);
            }
            set
            {
                ExpansionJointPathNode expansionJointPathNode = position.ExpansionJoint.Path.First();

                // Bounded between 140 and 10000 in short-length units before it is compared and
                // stored.
                double width = LimitValue(measureConverter.BackConvertShortLength(value, expansionJointPathNode.ThicknessConcreteElementLeft), 140, 10000);

                if ( Set(v => expansionJointPathNode.ThicknessConcreteElementLeft = v, expansionJointPathNode.ThicknessConcreteElementLeft, width, nameof(ThicknessConcreteElementLeft)) )
                {
                    // Only the left side of the first node goes through Set, so change detection
                    // compares that value alone. After a change, the same width is copied to the
                    // right side and to both sides of every later node, making the joint's
                    // thickness uniform.
                    expansionJointPathNode.ThicknessConcreteElementRight = width;

                    foreach ( var ejpn in position.ExpansionJoint.Path.Skip(1) )
                    {
                        ejpn.ThicknessConcreteElementLeft = width;
                        ejpn.ThicknessConcreteElementRight = width;
                    }

                    SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, expansionJointPathNode, nameof(ThicknessConcreteElementLeft), true));
                }
            }
        }

        public string ThicknessConcreteElementRight
        {
            get
            {
                return measureConverter.ConvertShortLength(position.WallThickness);
            }
            set
            {
                // The message names position.WallThickness rather than this property, because the
                // entity field is what changed.
                if ( Set(v => position.WallThickness = v, position.WallThickness, LimitValue(measureConverter.BackConvertShortLength(value, position.WallThickness), 100, 2000), nameof(ThicknessConcreteElementRight)) )
                    SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, position, nameof(position.WallThickness), true));
            }
        }

        public string WallHeight
        {
            get { return measureConverter.ConvertLength(position.WallHeight, true); }
            set
            {
                if ( Set(v => position.WallHeight = v, position.WallHeight, LimitValue(measureConverter.BackConvertLength(value, position.WallHeight), 140, 10000), nameof(WallHeight)) )
                {
                    // Shrinking the wall can leave the joint above it, so the joint is pulled
                    // down. For example, a height change from 3000 to 2500 with the joint at 2800
                    // moves the joint to 2500. The joint is assigned directly, bypassing Set, so
                    // its change notification is raised by hand.
                    if ( position.JointPosition > position.WallHeight )
                    {
                        position.JointPosition = position.WallHeight;
                        OnPropertyChanged(nameof(JointPosition));
                    }

                    SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, position, nameof(position.WallHeight), true));
                }
            }
        }

        public string WallLength
        {
            get
            {
                // The wall length is the X coordinate of the end node of the joint's first
                // section.
                var lastSection = position.ExpansionJoint.Sections.First();
                return measureConverter.ConvertLength(lastSection.EndNode.Position.X, true);
            }
            set
            {
                var lastSection = position.ExpansionJoint.Sections.First();

                double width = LimitValue(measureConverter.BackConvertLength(value, lastSection.EndNode.Position.X), 220, 60000);
                // A new point keeps the end node's Y and replaces only X with the value bounded
                // between 220 and 60000.
                if ( Set(v => lastSection.EndNode.Position = v, lastSection.EndNode.Position, new Point2d(width, lastSection.EndNode.Position.Y), nameof(WallLength)) )
                    SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, lastSection.EndNode, nameof(lastSection.EndNode.Position), true));
            }
        }

        #endregion

        #region command handling

        private bool CanAddSupportCommandExecute(object o)
        {
            // Adding is allowed while fewer than 10 supports exist.
            return position.Supports.Count < 10;
        }

        private void AddSupportCommandExecute(object o)
        {
            position.AddSupport(new Support());

            // Rebuilds every wrapper from the entity list, so the collection's order matches
            // position.Supports.
            UpdateSupports();
            SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, position, nameof(Supports), true));
        }

        private void UpdateSupports()
        {
            Supports.Clear();
            foreach ( var support in position.Supports )
                Supports.Add(new SupportViewModel(support, measureConverter));
        }

        private bool CanRemoveSupportCommandExecute(object o)
        {
            // Requires a selection and keeps at least one support on the position.
            return selectedSupport != null && position.Supports.Count > 1;
        }

        protected void RemoveSupportCommandExecute(object parameter)
        {
            // The entity is updated first, then the matching wrapper is removed, so both lists
            // stay aligned without a full rebuild.
            position.RemoveSupport(selectedSupport.Support);
            Supports.Remove(selectedSupport);

            // Clearing the field makes CanRemoveSupportCommandExecute return false until another
            // support is selected.
            selectedSupport = null;
            SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, position, nameof(Supports), true));
        }

        #endregion
    }
}
