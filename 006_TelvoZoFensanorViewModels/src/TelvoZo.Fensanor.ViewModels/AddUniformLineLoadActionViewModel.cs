/*
 * Lets the user place a uniform line load on an expansion joint section in two steps: the first
 * point is stored as an intermediate action point, and the current cursor position gives the end.
 * Both points are projected onto the selected joint section, which is the section nearest the
 * first point, and snapped to a node when they fall within 150 units of it. Each cursor move
 * raises change notifications and rebuilds LoadPrototype as a preview. FinishAction builds the
 * same load, adds it to the section's dowel connection, sends a ModelChanged message and then
 * clears the points.
 */
using System;
using System.Linq;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Localization;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.ViewModels.Messages;
using TelvoZo.Fensanor.Services;

namespace TelvoZo.Fensanor.ViewModels
{
    public class AddUniformLineLoadActionViewModel : AddLoadActionViewModel
    {
        private MeasureConverter measureConverter;

        private ProjectPosition projectPosition;

        private UniformLineLoad loadPrototype;

        public AddUniformLineLoadActionViewModel(ProjectPosition projectPosition, MeasureConverter measureConverter)
            : base(projectPosition)
        {
            this.projectPosition = projectPosition;
            this.measureConverter = measureConverter;
        }

        public override bool CanAddIntermediateActionPoint
        {
            get
            {
                var jointSection = this.SelectedJointSection;
                var actionPoint = this.GetProjectedActionPoint(jointSection, this.CurrentActionPoint);

                // A first point can be placed only while none is stored, the cursor projects onto
                // a section that has a dowel connection, and that connection holds fewer than 150
                // loads.
                return this.IntermediateActionPoints.Count == 0 &&
                    !actionPoint.IsUndefined() &&
                    jointSection != null &&
                    jointSection.DowelConnection != null &&
                    ((DowelConnection)jointSection.DowelConnection).Loads.Count < 150;
            }
        }

        public override bool CanFinishAction
        {
            get
            {
                Point2d actionPoint;

                // With no stored first point the start stays undefined, so finishing is refused
                // below.
                if (this.IntermediateActionPoints.Count == 0)
                    actionPoint = Point2d.Undefined;
                else
                    actionPoint = this.GetProjectedActionPoint(this.SelectedJointSection,
                        this.IntermediateActionPoints.FirstOrDefault());

                var projectedActionPoint =
                    this.GetProjectedActionPoint(this.SelectedJointSection, this.CurrentActionPoint);

                if (actionPoint.IsUndefined())
                    return false;

                if (projectedActionPoint.IsUndefined())
                    return false;

                var jointSection = this.SelectedJointSection;
                var currentActionPointDistance = Point2d.Distance(jointSection.StartNode.Position, actionPoint);
                var projectedPointDistance = Point2d.Distance(jointSection.StartNode.Position, projectedActionPoint);

                // Start and end are compared by their distance from the start node, so they must
                // be more than 10 units apart along the section; distances of 200 and 205 differ
                // by 5, which blocks finishing.
                return Math.Abs(projectedPointDistance - currentActionPointDistance) > 10;
            }
        }

        public override Point3d CursorPosition
        {
            get
            {
                return base.CursorPosition;
            }

            set
            {
                // Every dependent property reads CurrentActionPoint, so each is re-notified only
                // on an actual change; the preview stays null until a first point exists.
                if (base.CursorPosition != value)
                {
                    base.CursorPosition = value;
                    this.OnPropertyChanged("CanAddIntermediateActionPoint");
                    this.OnPropertyChanged("CanFinishAction");
                    this.OnPropertyChanged("CursorHintText");

                    this.LoadPrototype = this.GetLoadParameter();
                }
            }
        }

        public override string CursorHintText
        {
            get
            {
                var jointSection = this.SelectedJointSection;
                var actionPoint =
                    this.GetProjectedActionPoint(jointSection, this.CurrentActionPoint);

                if (actionPoint.IsUndefined())
                    return null;

                // No hint is shown off a section or on a section without a dowel connection.
                if (jointSection == null || jointSection.DowelConnection == null)
                    return null;

                return string.Format("X: {0}  Y: {1}",
                    this.measureConverter.ConvertLength(actionPoint.X, true), this.measureConverter.ConvertLength(actionPoint.Y, true));
            }
        }

        public override bool IsMultiPointAction
        {
            get
            {
                return true;
            }
        }

        public UniformLineLoad LoadPrototype { get { return this.loadPrototype; } private set { this.Set(ref this.loadPrototype, value, "LoadPrototype"); } }

        public override ExpansionJointSection SelectedJointSection
        {
            get
            {
                // Once a first point is stored, the section is locked to the one nearest it, so
                // the end point is projected onto that same section wherever the cursor moves.
                return this.GetNearestExpansionJointSection(this.IntermediateActionPoints.Count == 0 ?
                    this.CurrentActionPoint :
                    this.IntermediateActionPoints.First());
            }
        }

        public override void CancelAction()
        {
            this.ClearIntermediateActionPoints();
        }

        public string ConvertLengthToString(double value)
        {
            return this.measureConverter.ConvertLength(value, true);
        }

        public override void FinishAction()
        {
            // The guard requires both points to be defined and far enough apart, matching what the
            // preview showed.
            if (!this.CanFinishAction)
                return;

            UniformLineLoad load = this.GetLoadParameter();

            var dowelConnection = (DowelConnection)this.SelectedJointSection.DowelConnection;

            // The load is null when the section has no dowel connection; the points are cleared
            // either way so the next placement starts fresh.
            if (load != null)
            {
                dowelConnection.AddLoad(load);

                this.SendMessage("ModelChanged", new ModelChangedMessage(this, dowelConnection, "Loads", true));
            }

            this.ClearIntermediateActionPoints();
        }

        protected override Point2d GetProjectedActionPoint(ExpansionJointSection jointSection, Point2d actionPoint)
        {
            var result = base.GetProjectedActionPoint(jointSection, actionPoint);

            if (result.IsUndefined())
                return result;

            var distance = Point2d.Distance(result, jointSection.StartNode.Position);
            var endDistance = Point2d.Distance(result, jointSection.EndNode.Position);

            // The projected point snaps only to its nearer node. On a section 1000 long, a point
            // 120 from the start becomes the start node, a point 900 from the start (100 from the
            // end) becomes the end node, and a point at 500 is kept.
            if (distance <= endDistance)
            {
                if (distance < 150)
                    return jointSection.StartNode.Position;

                return result;
            }

            if (endDistance < 150)
                return jointSection.EndNode.Position;

            return result;
        }

        private UniformLineLoad GetLoadParameter()
        {
            var actionPoint = this.IntermediateActionPoints.Count == 0 ?
                Point2d.Undefined :
                this.GetProjectedActionPoint(this.SelectedJointSection, this.IntermediateActionPoints.First());
            var endActionPoint = this.GetProjectedActionPoint(this.SelectedJointSection, this.CurrentActionPoint);

            if (actionPoint.IsUndefined())
                return null;

            if (endActionPoint.IsUndefined())
                return null;

            var jointSection = this.SelectedJointSection;

            if (jointSection.DowelConnection == null)
                return null;

            // Both positions are distances from the start node, so StartPosition exceeds
            // EndPosition when the second point lies nearer the start node than the first.
            var loadPrototype =
                new UniformLineLoad()
                {
                    StartPosition = Point2d.Distance(jointSection.StartNode.Position, actionPoint),
                    EndPosition = Point2d.Distance(jointSection.StartNode.Position, endActionPoint)
                };

            var loadType = this.projectPosition.LoadType;

            // Characteristic loads get permanent and variable values of 10 and design loads get a
            // design value of 10; any other load type leaves the magnitudes unset.
            if (loadType == LoadType.Characteristic)
            {
                loadPrototype.CharPermanentLoad = 10;
                loadPrototype.CharVariableLoad = 10;
            }
            else if (loadType == LoadType.Design)
            {
                loadPrototype.DesignLoad = 10;
            }

            return loadPrototype;
        }
    }
}
