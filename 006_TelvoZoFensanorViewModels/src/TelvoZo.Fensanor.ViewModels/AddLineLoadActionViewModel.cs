/*
 * Lets the user build a line load on an expansion joint section by picking points in the view.
 * Each picked point is projected onto the joint section and snapped to its nearest end node when
 * within 150 of it. The first intermediate point fixes which section is used. Every cursor move
 * refreshes the availability flags, the hint text and a preview load. Finishing adds that load to
 * the section's dowel connection and announces the change.
 */
using System;
using System.Linq;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.ViewModels {
	public class AddLineLoadActionViewModel : AddLoadActionViewModel {
		private MeasureConverter _measureConverter;
		private ProjectPosition _projectPosition;
		/// <summary>
		/// Preview load rebuilt on every cursor move; null when no load can be formed yet.
		/// </summary>
		private LineLoad _loadPrototype;

		public AddLineLoadActionViewModel(ProjectPosition projectPosition, MeasureConverter measureConverter) : base(projectPosition) {
			_projectPosition = projectPosition;
			_measureConverter = measureConverter;
		}

		public override bool CanAddIntermediateActionPoint {
			get {
				ExpansionJointSection expansionJointSection = (ExpansionJointSection)SelectedJointSection;
				Point2d actionPoint = GetProjectedActionPoint(expansionJointSection, CurrentActionPoint);
				if (actionPoint.IsUndefined())
					return false;
				// Caps the picked points at nine.
				if (IntermediateActionPoints.Count == 9)
					return false;
				// A new point must lie more than 10 further along the section than the last one,
				// measured from the start node. For example, a last point at 200 and a cursor at
				// 205 differ by 5, so adding is refused.
				if (IntermediateActionPoints.Count > 0) {
					Point2d point2D = GetProjectedActionPoint(expansionJointSection, IntermediateActionPoints.Last());
					double length = Point2d.Distance(expansionJointSection.StartNode.Position, point2D);
					return Math.Abs(Point2d.Distance(expansionJointSection.StartNode.Position, actionPoint) - length) > 10.0;
				}
				if (expansionJointSection == null || expansionJointSection.DowelConnection == null)
					return false;
				// With no points picked yet, adding is refused once the dowel connection holds 150
				// loads.
				return ((DowelConnection) expansionJointSection.DowelConnection).Loads.Count < 150;
			}
		}

		public override bool CanFinishAction {
			get {
				Point2d actionPoint = GetProjectedActionPoint(SelectedJointSection, CurrentActionPoint);
				if (!actionPoint.IsUndefined())
					return true;
				// Two picked points already form a load, even when the cursor is off the section.
				if (IntermediateActionPoints.Count >= 2)
					return true;
				return false;
			}
		}

		public override string CursorHintText {
			get {
				ExpansionJointSection jointSection = SelectedJointSection;
				Point2d actionPoint = GetProjectedActionPoint(jointSection, CurrentActionPoint);
				if (!actionPoint.IsUndefined() && jointSection != null && jointSection.DowelConnection != null)
					return string.Format("X: {0}  Y: {1}", _measureConverter.ConvertLength(actionPoint.X, true), _measureConverter.ConvertLength(actionPoint.Y, true));
				return null;
			}
		}

		public override Point3d CursorPosition {
			get {
				return base.CursorPosition;
			}
			set {
				// Only a real move raises change notifications, because all three properties and
				// the preview depend on the cursor.
				if (base.CursorPosition != value) {
					base.CursorPosition = value;
					OnPropertyChanged("CanAddIntermediateActionPoint");
					OnPropertyChanged("CanFinishAction");
					OnPropertyChanged("CursorHintText");
					LoadPrototype = GetLoadPrototype();
				}
			}
		}

		public override bool IsMultiPointAction {
			get {
				return true;
			}
		}

		public LineLoad LoadPrototype {
			get {
				return _loadPrototype;
			}
			private set {
				Set(ref _loadPrototype, value, "LoadPrototype");
			}
		}

		public override ExpansionJointSection SelectedJointSection {
			get {
				// Until a point is picked, the section follows the cursor; afterwards it is held
				// by the first picked point.
				if (IntermediateActionPoints.Count == 0)
					return (ExpansionJointSection) GetNearestExpansionJointSection(CurrentActionPoint);
				return (ExpansionJointSection) GetNearestExpansionJointSection(IntermediateActionPoints.First());
			}
		}

		public override void CancelAction() {
			ClearIntermediateActionPoints();
		}

		public string ConvertLengthToString(double value) {
			return (string) _measureConverter.ConvertLength(value, true);
		}

		public override void FinishAction() {
			if (CanFinishAction) {
				LineLoad lineLoad = GetLoadPrototype();
				if (lineLoad != null) {
					DowelConnection dowelConnection = (DowelConnection) SelectedJointSection.DowelConnection;
					dowelConnection.AddLoad(lineLoad);
					this.SendMessage("ModelChanged", new ModelChangedMessage(this, dowelConnection, "Loads", true));
				}
				// The picked points are cleared whether or not a load was built, as long as
				// finishing was allowed.
				ClearIntermediateActionPoints();
			}
		}

		protected override Point2d GetProjectedActionPoint(ExpansionJointSection jointSection, Point2d actionPoint) {
			Point2d point2d = base.GetProjectedActionPoint(jointSection, actionPoint);
			if (point2d.IsUndefined())
				return point2d;
			double num = Point2d.Distance(point2d, jointSection.StartNode.Position);
			double length = Point2d.Distance(point2d, jointSection.EndNode.Position);
			// Snaps toward the nearer end node. With the start at (0,0) and the end at (1000,0), a
			// projection at (120,0) is 120 from the start, which is nearer and under 150, so it
			// becomes (0,0). A projection at (500,0) is kept as it is.
			if (num <= length)
			{
				if (num < 150.0)
					return jointSection.StartNode.Position;
				return point2d;
			}
			if (length < 150.0)
				return jointSection.EndNode.Position;
			return point2d;
		}

		private LineLoad GetLoadPrototype() {
			Point2d currentPoint = GetProjectedActionPoint(SelectedJointSection, CurrentActionPoint);
			// Gives null when there are fewer than two picked points and the cursor does not
			// project onto the section.
			if (IntermediateActionPoints.Count < 2 && currentPoint.IsUndefined())
				return null;
			ExpansionJointSection jointSection = (ExpansionJointSection) SelectedJointSection;
			if (jointSection == null || jointSection.DowelConnection == null)
				return null;
			LineLoad lineLoad = new LineLoad();
			foreach (Point2d intermediateActionPoint in IntermediateActionPoints) {
				Point2d actionPoint = GetProjectedActionPoint(SelectedJointSection, intermediateActionPoint);
				// Waypoint positions are distances from the start node. Design projects set a
				// design load of 10, and characteristic projects set permanent and variable loads
				// of 10. Any other load type adds no waypoint.
				if (_projectPosition.LoadType == LoadType.Design)
					lineLoad.AddWaypoint(new LineLoadWaypoint {
						Position = Point2d.Distance(jointSection.StartNode.Position, actionPoint),
						DesignLoad = 10.0
					});
				else if (_projectPosition.LoadType == LoadType.Characteristic)
					lineLoad.AddWaypoint(new LineLoadWaypoint {
						Position = Point2d.Distance(jointSection.StartNode.Position, actionPoint),
						CharPermanentLoad = 10.0,
						CharVariableLoad = 10.0
					});
			}
			// The cursor point is appended as a trailing waypoint only while it could also be
			// added as an intermediate point.
			if (CanAddIntermediateActionPoint) {
				if (_projectPosition.LoadType == LoadType.Design)
					lineLoad.AddWaypoint(new LineLoadWaypoint {
						Position = Point2d.Distance(jointSection.StartNode.Position, currentPoint),
						DesignLoad = 10.0
					});
				else if (_projectPosition.LoadType == LoadType.Characteristic)
					lineLoad.AddWaypoint(new LineLoadWaypoint {
						Position = Point2d.Distance(jointSection.StartNode.Position, currentPoint),
						CharPermanentLoad = 10.0,
						CharVariableLoad = 10.0
					});
			}
			return lineLoad;
		}
	}
}
