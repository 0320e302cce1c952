/*
 * Adds one node to the end of an expansion joint's path at the point the cursor picks in a 3D
 * viewport. Each cursor change raises property notifications for the preview geometry, hint text
 * and finish test, so bound views redraw as the cursor moves. Finishing asks the joint itself
 * whether the point is allowed, builds the new node from a clone of the last path node, appends it
 * and sends a ModelChanged message.
 */
using System.Linq;
using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using System.Collections.Generic;

namespace TelvoZo.Fensanor.ViewModels
{
	public class AddNodeActionViewModel : Viewport3DActionViewModel
	{
		private MeasureConverter m_measureConverter;
		private ProjectPosition m_projectPosition;

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------

		public AddNodeActionViewModel(ProjectPosition projectPosition, MeasureConverter measureConverter)
		{
			m_projectPosition = projectPosition;
			m_measureConverter = measureConverter;
		}

		#region Public Properties

		public ProjectPosition ProjectPosition
		{
			get { return m_projectPosition; }
		}

		public IEnumerable<Point2d> AffectedJointPathSegment
		{
			get
			{
				// With no action point yet, the sequence is empty and no preview segment is drawn.
				if (CurrentActionPoint.IsUndefined() == true)
				{
					yield break;
				}

				// the last section of the joint path and the new node
				ExpansionJointSection section = ((ExpansionJoint)ProjectPosition.ExpansionJoint).Sections.Last();
				// Yields three points: the start and end of the last section, then the cursor
				// point; Last throws if the joint has no sections.
				yield return section.StartNode.Position;
				yield return section.EndNode.Position;
				yield return CurrentActionPoint;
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
				// Notifications fire only on a real change, so repeated identical cursor updates
				// cost nothing.
				if (base.CursorPosition != value)
				{
					// save the cursor position from the viewports
					base.CursorPosition = value;

					// These strings must match the property names exactly or bound previews stop
					// refreshing.
					OnPropertyChanged("CanFinishAction");
					OnPropertyChanged("CursorHintText");
					OnPropertyChanged("AffectedJointPathSegment");
					OnPropertyChanged("JointPathPrototype");
					OnPropertyChanged("NodePrototype");
				}
			}
		}

		public override string CursorHintText
		{
			get
			{
				if (this.CurrentActionPoint.IsUndefined() == false)
				{
					// Both coordinates go through the measure converter; with no action point the
					// hint is null and nothing is shown.
					return string.Format("X: {0}  Y: {1}", m_measureConverter.ConvertLength(this.CurrentActionPoint.X, true), m_measureConverter.ConvertLength(this.CurrentActionPoint.Y, true));
				}
				return null;
			}
		}
		public Point2d NodePrototype
		{
			get
			{
				return CurrentActionPoint;
			}
		}

		public IEnumerable<Point2d> JointPathPrototype
		{
			get
			{
				if (CurrentActionPoint.IsUndefined() == true)
				{
					yield break;
				}

				// connect the last path node with the cursor position
				yield return ((ExpansionJoint)ProjectPosition.ExpansionJoint).Path.Last().Position;
				yield return CurrentActionPoint;
			}
		}

		/// <summary>
		/// A single-point action, so intermediate points are always refused.
		/// </summary>
		public override bool CanAddIntermediateActionPoint
		{
			get { return false; }
		}

		public override bool CanFinishAction
		{
			get
			{
				if (CurrentActionPoint.IsUndefined() == true)
				{
					return false;
				}

				// create an expansion joint path node for testing
				ExpansionJoint expansionJoint = (ExpansionJoint)ProjectPosition.ExpansionJoint;
				// This node is never added; it only lets the joint judge the position.
				ExpansionJointPathNode node = new ExpansionJointPathNode { Position = CurrentActionPoint };
				return expansionJoint.CanAddPathNode(node);
			}
		}

		public override bool IsMultiPointAction
		{
			get { return false; }
		}
		#endregion Public Properties

		//--------------------------------------------------------------------------
		//--------------------------------------------------------------------------

		#region Public Methods

		public override void CancelAction()
		{
		}

		public string ConvertLengthToString(double value)
		{
			return m_measureConverter.ConvertLength(value, true);
		}

		public override void FinishAction()
		{
			// Rechecked here, so an invalid point adds nothing, yet intermediate points are still
			// cleared below.
			if (CanFinishAction)
			{
				// obtain a deep clone of the last path node
				ExpansionJointPathNode path = (ExpansionJointPathNode)((ExpansionJoint)ProjectPosition.ExpansionJoint).Path.Last().Clone();

				// set the node position
				path.Position = this.CurrentActionPoint;

				((ExpansionJoint)ProjectPosition.ExpansionJoint).AddPathNode(path);
				// report model change
				this.SendMessage("ModelChanged", new ModelChangedMessage(this, ProjectPosition.ExpansionJoint, "Path", true));
			}

			// terminate any intermediate action points
			ClearIntermediateActionPoints();
		}

		#endregion Public Methods
	}
}
