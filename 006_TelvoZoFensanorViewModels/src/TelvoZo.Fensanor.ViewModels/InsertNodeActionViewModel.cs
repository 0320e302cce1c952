/*
 * Drives an interactive action that inserts a new path node into a plate-to-plate expansion joint.
 * When the cursor changes, the 3D cursor is mapped to a 2D action point. The joint section whose
 * line lies nearest that point is found, and change notifications make the preview polylines, node
 * marker and hint text recompute. FinishAction clones that section's start node and moves the
 * clone to the action point. It then inserts the clone before the section's end node and
 * broadcasts a ModelChangedMessage for the joint path.
 */
using System.Collections.Generic;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>Provides an insert node action view model.</summary>
    public class InsertNodeActionViewModel: Viewport3DActionViewModel
    {
        #region Private fields

        /// <summary>Defines the measure converter service.</summary>
        private MeasureConverter mPrvMeasureConverter;

        /// <summary>Defines the project position.</summary>
        private ProjectPosition mPrvProjectPosition;

        #endregion

        /// <summary>
        /// Both dependencies are stored as given and later dereferenced without null checks.
        /// </summary>
        public InsertNodeActionViewModel(ProjectPosition projectPosition, MeasureConverter measureConverter)
        {
            mPrvProjectPosition = projectPosition;
            mPrvMeasureConverter = measureConverter;
        }

        #region Public members

        #region Public members (properties)
        /// <summary>
        /// Preview of the path around the nearest section, with the new point in the middle. The
        /// section before it and the section after it are yielded in full. At either end of the
        /// joint, the nearest section's own start or end node is yielded instead. Example: with
        /// three sections and nearest index 0, it yields section 0 start, the point, section 1
        /// start and section 1 end.
        /// </summary>
        public IEnumerable<Point2d> AffectedJointPathSegment
        {
            get
            {
                var projectedActionPoint = GetProjectedActionPoint(CurrentActionPoint);

                if (projectedActionPoint.IsUndefined())
                    yield break;

                var expansionJoint = (ExpansionJoint)ProjectPosition.ExpansionJoint;
                var jointSection = GetNearestExpansionJointSection(CurrentActionPoint);

                if (jointSection == null)
                    yield break;

                var jointSectionIndex = expansionJoint.IndexOfJointSection(jointSection);

                if (jointSectionIndex > 0)
                {
                    yield return expansionJoint.Sections[jointSectionIndex - 1].StartNode.Position;
                    yield return expansionJoint.Sections[jointSectionIndex - 1].EndNode.Position;
                }
                else
                    yield return jointSection.StartNode.Position;

                yield return GetProjectedActionPoint(CurrentActionPoint);

                // The last index is Count - 1, so a following section exists only below it.
                if (jointSectionIndex < expansionJoint.Sections.Count - 1)
                {
                    yield return expansionJoint.Sections[jointSectionIndex + 1].StartNode.Position;
                    yield return expansionJoint.Sections[jointSectionIndex + 1].EndNode.Position;
                }
                else
                    yield return jointSection.EndNode.Position;
            }
        }

        /// <summary>
        /// The action takes exactly one point, so no intermediate points are offered.
        /// </summary>
        public override bool CanAddIntermediateActionPoint => false;

        /// <summary>
        /// Finishing is allowed only for plate-to-plate installations with at least one section.
        /// The final decision belongs to the joint's CanInsertPathNode.
        /// </summary>
        public override bool CanFinishAction
        {
            get
            {
                var currentActionPoint = GetProjectedActionPoint(CurrentActionPoint);

                if (currentActionPoint.IsUndefined())
                    return false;

                if (ProjectPosition.InstallationType != InstallationType.PlateToPlate)
                    return false;

                var jointSection = GetNearestExpansionJointSection(CurrentActionPoint);
                if (jointSection == null)
                    return false;

                // The insertion index is that of the nearest section's end node, so the new node
                // would land between that section's start and end.
                var jointPathIndex = ((ExpansionJoint)ProjectPosition.ExpansionJoint).IndexOfPathNode(jointSection.EndNode);
                var newPathNode = new ExpansionJointPathNode{Position = currentActionPoint};

                return ((ExpansionJoint)ProjectPosition.ExpansionJoint).CanInsertPathNode(jointPathIndex, newPathNode);
            }
        }

        public override Point2d CurrentActionPoint
        {
            get
            {
                // Wall installations work in the Z/Y plane and the rest in X/Y. Since finishing
                // needs PlateToPlate, the wall mapping only affects the previews.
                if ((ProjectPosition.InstallationType == InstallationType.WallToEndOfWall) || (ProjectPosition.InstallationType == InstallationType.WallToFaceOfWall))
                    return new Point2d(CursorPosition.Z, CursorPosition.Y);

                return new Point2d(CursorPosition.X, CursorPosition.Y);
            }
        }

        public override string CursorHintText
        {
            get
            {
                var projectedActionPoint = GetProjectedActionPoint(CurrentActionPoint);

                if (projectedActionPoint.IsUndefined() || (ProjectPosition.InstallationType != InstallationType.PlateToPlate))
                    return null;

                // Both coordinates go through the measure converter with the same flag that
                // ConvertLengthToString uses.
                return string.Format("X: {0}  Y: {1}", mPrvMeasureConverter.ConvertLength(projectedActionPoint.X, true), mPrvMeasureConverter.ConvertLength(projectedActionPoint.Y, true));
            }
        }

        public override Point3d CursorPosition
        {
            get { return base.CursorPosition; }
            set
            {
                // The five dependent properties are computed on every read and not cached.
                // Notifications fire only on a real change, and any name left out would leave its
                // binding stale.
                if (base.CursorPosition != value)
                {
                    base.CursorPosition = value;

                    OnPropertyChanged("CanFinishAction");
                    OnPropertyChanged("CursorHintText");
                    OnPropertyChanged("AffectedJointPathSegment");
                    OnPropertyChanged("JointPathPrototype");
                    OnPropertyChanged("NodePrototype");
                }
            }
        }

        /// <summary>
        /// The nearest section split at the action point: its start node, the point, then its end
        /// node.
        /// </summary>
        public IEnumerable<Point2d> JointPathPrototype
        {
            get
            {
                var projectedActionPoint = GetProjectedActionPoint(CurrentActionPoint);

                if (projectedActionPoint.IsUndefined())
                    yield break;

                var jointSection = GetNearestExpansionJointSection(CurrentActionPoint);

                if (jointSection == null)
                    yield break;

                yield return jointSection.StartNode.Position;
                yield return projectedActionPoint;
                yield return jointSection.EndNode.Position;
            }
        }

        /// <summary>
        /// Marker position for the node that would be inserted.
        /// </summary>
        public Point2d NodePrototype => GetProjectedActionPoint(CurrentActionPoint);

        public ProjectPosition ProjectPosition => mPrvProjectPosition;

        #endregion

        #region Public members (properties: overrides)

        /// <exclude />
        public override bool IsMultiPointAction => false;

        #endregion

        #endregion

        #region Protected members

        #region Protected members (methods: overrides)

        /// <exclude />
        public override void CancelAction()
        {
        }

        /// <exclude />
        public string ConvertLengthToString(double value)
        {
            return mPrvMeasureConverter.ConvertLength(value, true);
        }

        /// <exclude />
        public override void FinishAction()
        {
            // Re-evaluating the full guard keeps invalid states a no-op. It also guarantees that
            // jointSection below is non-null.
            if (!CanFinishAction)
                return;

            var jointSection = GetNearestExpansionJointSection(CurrentActionPoint);
            // Cloning the start node copies its other settings to the new node; only Position is
            // replaced.
            var jointPathNode = (ExpansionJointPathNode)jointSection.StartNode.Clone();

            jointPathNode.Position = GetProjectedActionPoint(CurrentActionPoint);

            var jointPathIndex = ((ExpansionJoint)ProjectPosition.ExpansionJoint).IndexOfPathNode(jointSection.EndNode);

            ((ExpansionJoint)ProjectPosition.ExpansionJoint).InsertPathNode(jointPathIndex, jointPathNode);

            // Notifies listeners that the joint's Path changed.
            this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, ProjectPosition.ExpansionJoint, "Path", true));
        }

        /// <exclude />
        protected ExpansionJointSection GetNearestExpansionJointSection(Point2d actionPoint)
        {
            ExpansionJointSection jointSection = null;

            // Starting at infinity lets the first finite distance win. With no sections, null is
            // returned.
            var minDistance = double.PositiveInfinity;

            foreach (var item in ((ExpansionJoint)ProjectPosition.ExpansionJoint).Sections)
            {
                double distance;

                // The comparison is strict, so on equal distances the earliest section in the list
                // is kept.
                if ((distance = item.ToLine2d().DistanceToPoint(actionPoint)) < minDistance)
                {
                    jointSection = item;
                    minDistance = distance;
                }
            }

            return jointSection;
        }

        /// <exclude />
        protected Point2d GetProjectedActionPoint(Point2d actionPoint)
        {
            // Returns the point unchanged, so the IsUndefined checks above depend only on the
            // cursor mapping.
            return actionPoint;
        }

        #endregion

        #endregion

        #region Nested types

        #region Nested types (internal)

        #region Nested types (internal: references)

        #endregion

        #region Nested types (internal: values)

        #endregion

        #endregion

        #endregion
    }
}
