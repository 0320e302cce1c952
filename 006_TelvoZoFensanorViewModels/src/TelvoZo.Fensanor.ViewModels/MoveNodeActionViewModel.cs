/*
 * Drives an interactive viewport action that lets the user pick an existing node of an expansion
 * joint path and move it to a new position. The cursor's 3D position becomes a 2D action point,
 * using Z/Y or X/Y depending on installation type. For every type except plate-to-plate, that
 * point is then projected onto the line of the joint's first section. The first intermediate point
 * selects the nearest path node within 300 units, and later cursor moves raise change
 * notifications so the previews and hint text follow. Finishing writes the projected point to the
 * selected node, sends a model-changed message and clears the selection, while cancelling only
 * clears it.
 */
using torronia.Toolkit.Geometry;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.ViewModels
{
    public class MoveNodeActionViewModel : Viewport3DActionViewModel
    {
        #region Fields

        private Services.MeasureConverter measureConverter;
        private ProjectPosition projectPosition;
        /// <summary>
        /// Node chosen by AddIntermediateActionPoint. While it is null no node is being moved, so
        /// the previews and hint text return nothing and CanFinishAction is false.
        /// </summary>
        private ExpansionJointPathNode jointPathNodePrototype;

        #endregion Fields

        public MoveNodeActionViewModel(ProjectPosition projectPosition, Services.MeasureConverter measureConverter)
        {
            this.projectPosition = projectPosition;
            this.measureConverter = measureConverter;
        }

        #region Properties

        /// <summary>
        /// Yields up to five points: two path nodes before the moved node, the projected cursor
        /// point in its place, and two nodes after it. Example: for nodeIndex 0 in a three-node
        /// path it yields the projected point, then Path[1], then Path[2]. The result is empty when
        /// the projection is undefined or no node is selected.
        /// </summary>
        public IEnumerable<Point2d> AffectedJointPathSegment
        {
            get
            {
                Point2d projectedActionPoint = GetProjectedActionPoint(CurrentActionPoint);
                if (projectedActionPoint.IsUndefined() || (this.jointPathNodePrototype == null))
                {
                    yield break;
                }

                int nodeIndex = this.projectPosition.ExpansionJoint.IndexOfPathNode(this.jointPathNodePrototype);
                if (nodeIndex >= 2)
                {
                    yield return this.projectPosition.ExpansionJoint.Path[nodeIndex - 2].Position;
                }
                if (nodeIndex >= 1)
                {
                    yield return this.projectPosition.ExpansionJoint.Path[nodeIndex - 1].Position;
                }
                yield return projectedActionPoint;
                if (nodeIndex < this.projectPosition.ExpansionJoint.Path.Count - 1)
                {
                    yield return this.projectPosition.ExpansionJoint.Path[nodeIndex + 1].Position;
                }
                if (nodeIndex < this.projectPosition.ExpansionJoint.Path.Count - 2)
                {
                    yield return this.projectPosition.ExpansionJoint.Path[nodeIndex + 2].Position;
                }
            }
        }

        /// <summary>
        /// Only one intermediate point is accepted, so once a node is selected it stays fixed until
        /// the action is finished or cancelled. Before that, adding a point is allowed only if some
        /// node lies within reach of the projected cursor.
        /// </summary>
        public override bool CanAddIntermediateActionPoint
        {
            get
            {
                Point2d projectedActionPoint = GetProjectedActionPoint(CurrentActionPoint);
                if (IntermediateActionPoints.Count > 0)
                {
                    return false;
                }
                else
                {
                    return (GetNearestJointPathNode(projectedActionPoint) != null);
                }
            }
        }

        public override bool CanFinishAction
        {
            get
            {
                Point2d projectedActionPoint = GetProjectedActionPoint(CurrentActionPoint);
                if (projectedActionPoint.IsUndefined() || (this.jointPathNodePrototype == null))
                {
                    return false;
                }
                else
                {
                    // Whether the new position is acceptable is decided by the joint itself, using
                    // the projected point rather than the raw cursor.
                    return this.projectPosition.ExpansionJoint.CanMovePathNode(jointPathNodePrototype, projectedActionPoint);
                }
            }
        }

        public override Point2d CurrentActionPoint
        {
            get
            {
                // The wall-based types WallToEndOfWall and WallToFaceOfWall take the cursor's Z as
                // the horizontal coordinate. Every other type uses X.
                switch (this.projectPosition.InstallationType)
                {
                    case InstallationType.WallToEndOfWall:
                    case InstallationType.WallToFaceOfWall:
                        return new Point2d(CursorPosition.Z, CursorPosition.Y);
                    default:
                        return new Point2d(CursorPosition.X, CursorPosition.Y);
                }
            }
        }

        public override Point3d CursorPosition
        {
            get => base.CursorPosition;
            set
            {
                // Notifications are raised only when the position really changes. The dependent
                // properties that are empty without a selected node are notified only while one is
                // selected.
                if (base.CursorPosition != value)
                {
                    base.CursorPosition = value;
                    OnPropertyChanged("HotNode");
                    if ((this.jointPathNodePrototype != null))
                    {
                        OnPropertyChanged("CanFinishAction");
                        OnPropertyChanged("CursorHintText");
                        OnPropertyChanged("AffectedJointPathSegment");
                    }
                    OnPropertyChanged("JointPathPrototype");
                    OnPropertyChanged("NodePrototype");
                }
            }
        }

        public override string CursorHintText
        {
            get
            {
                Point2d projectedActionPoint = GetProjectedActionPoint(CurrentActionPoint);
                if (this.jointPathNodePrototype == null || projectedActionPoint.IsUndefined())
                {
                    return null;
                }

                // Every type other than plate-to-plate shows the length from the projected point
                // to the other path node. Single throws unless exactly one node differs from the
                // moved one, so this branch assumes a two-node path.
                if (this.projectPosition.InstallationType != InstallationType.PlateToPlate)
                {
                    ExpansionJointPathNode pathNode = ((ExpansionJoint)projectPosition.ExpansionJoint).Path.Single(o => o != jointPathNodePrototype);
                    return string.Format("L: {0}", measureConverter.ConvertLength(Point2d.Distance(projectedActionPoint, pathNode.Position), true));
                }

                // Plate-to-plate shows the absolute coordinates of the unprojected point, since no
                // projection applies to that type.
                return string.Format("X: {0}  Y: {1}", measureConverter.ConvertLength(projectedActionPoint.X, true), measureConverter.ConvertLength(projectedActionPoint.Y, true));
            }
        }

        public ExpansionJointPathNode HotNode
        {
            get
            {
                // After a point has been added, the hot node follows that first point instead of
                // the moving cursor, so it matches the node actually being moved.
                if (IntermediateActionPoints.Any())
                {
                    return GetNearestJointPathNode(GetProjectedActionPoint(IntermediateActionPoints.First()));
                }
                else
                {
                    Point2d projectedActionPoint = GetProjectedActionPoint(CurrentActionPoint);
                    return GetNearestJointPathNode(projectedActionPoint);
                }
            }
        }

        public Point2d NodePrototype
        {
            get
            {
                if (this.jointPathNodePrototype == null)
                {
                    return Point2d.Undefined;
                }
                else
                {
                    return GetProjectedActionPoint(CurrentActionPoint);
                }
            }
        }

        /// <summary>
        /// A shorter form of AffectedJointPathSegment that yields only the immediate neighbours. It
        /// therefore describes just the one or two edges attached to the moved node.
        /// </summary>
        public IEnumerable<Point2d> JointPathPrototype
        {
            get
            {
                Point2d projectedActionPoint = GetProjectedActionPoint(CurrentActionPoint);
                if (projectedActionPoint.IsUndefined() || (this.jointPathNodePrototype == null))
                {
                    yield break;
                }

                int nodeIndex = this.projectPosition.ExpansionJoint.IndexOfPathNode(this.jointPathNodePrototype);
                if (nodeIndex >= 1)
                {
                    yield return this.projectPosition.ExpansionJoint.Path[nodeIndex - 1].Position;
                }
                yield return projectedActionPoint;
                if (nodeIndex < this.projectPosition.ExpansionJoint.Path.Count - 1)
                {
                    yield return this.projectPosition.ExpansionJoint.Path[nodeIndex + 1].Position;
                }
            }
        }

        public override bool IsMultiPointAction => true;
        public ProjectPosition ProjectPosition => this.projectPosition;

        #endregion Properties

        #region Methods

        public override void AddIntermediateActionPoint()
        {
            // The base call records the point first, so IntermediateActionPoints is already filled
            // when the nearest node is looked up. The selected node can still be null if no node
            // lies within reach.
            base.AddIntermediateActionPoint();
            if (IntermediateActionPoints.Any())
            {
                var nodeToMove = GetNearestJointPathNode(GetProjectedActionPoint(IntermediateActionPoints.First()));
                this.jointPathNodePrototype = nodeToMove;
            }
        }

        public override void CancelAction()
        {
            this.ClearIntermediateActionPoints();
            this.jointPathNodePrototype = null;
        }

        public string ConvertLengthToString(double value)
        {
            return this.measureConverter.ConvertLength(value, true);
        }

        public override void FinishAction()
        {
            // Nothing happens unless the joint accepts the position, so a rejected move leaves the
            // selection and intermediate point in place.
            if (CanFinishAction)
            {
                // set new position
                Point2d newPosition = GetProjectedActionPoint(CurrentActionPoint);
                // The node is updated before the message is sent, so receivers of ModelChanged
                // already see the new position.
                this.jointPathNodePrototype.Position = newPosition;
                SendMessage("ModelChanged", new Messages.ModelChangedMessage(this, this.jointPathNodePrototype, "Position", true));
                ClearIntermediateActionPoints();
                // Clearing both the points and the selected node returns the action to its start
                // state, where the next added point selects a new node.
                this.jointPathNodePrototype = null;
            }
        }

        protected Point2d GetProjectedActionPoint(Point2d actionPoint)
        {
            // Installation types not listed here, and joints without sections, yield
            // Point2d.Undefined. That value makes every dependent property empty or false.
            switch (this.projectPosition.InstallationType)
            {
                case InstallationType.PlateToPlate:
                    return actionPoint;
                case InstallationType.PlateToWall:
                case InstallationType.WallToEndOfWall:
                case InstallationType.WallToFaceOfWall:
                case InstallationType.PlateToGirder:
                    // Only the first section is used as the guide line, whichever node is being
                    // moved.
                    ExpansionJointSection jointSection = this.projectPosition.ExpansionJoint.Sections.FirstOrDefault();
                    if (jointSection != null)
                    {
                        // project actionPoint on corresponding section line
                        Point2d projectedActionPoint = jointSection.ToLine2d().ProjectedPointOnLine(actionPoint, false);
                        return projectedActionPoint;
                    }
                    else
                    {
                        return Point2d.Undefined;
                    }
            }

            return Point2d.Undefined;
        }

        protected ExpansionJointPathNode GetNearestJointPathNode(Point2d actionPoint)
        {
            ExpansionJointPathNode nearestNode = null;
            // Starting bound: a node farther than 300 from the point can never be chosen, so the
            // method returns null when every node is out of reach.
            double minDistance = 300;

            using (var nodes = ((ExpansionJoint)this.projectPosition.ExpansionJoint).Path.GetEnumerator())
            {
                while (nodes.MoveNext())
                {
                    ExpansionJointPathNode pathNode = nodes.Current;
                    double distance = Point2d.Distance(actionPoint, pathNode.Position);
                    // Using <= means that among equally close nodes the later one wins. Example:
                    // nodes at distances 120 and 120 return the second. If the only nodes are at
                    // 350 and 400, the result is null.
                    if (distance <= minDistance)
                    {
                        nearestNode = pathNode;
                        minDistance = distance;
                    }
                }
            }
            return nearestNode;
        }

        #endregion Methods
    }
}
