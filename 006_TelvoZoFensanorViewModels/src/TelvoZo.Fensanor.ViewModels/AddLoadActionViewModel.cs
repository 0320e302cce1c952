using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;
using System.Linq;

namespace TelvoZo.Fensanor.ViewModels
{
    public abstract class AddLoadActionViewModel : Viewport3DActionViewModel
    {
		#region properties

		/// <summary>
		/// Project position of the added load
		/// </summary>
		private ProjectPosition _projectPosition;

		protected AddLoadActionViewModel(ProjectPosition projectPosition)
		{
			_projectPosition = projectPosition;
		}

		public abstract ExpansionJointSection SelectedJointSection { get; }
		/// <summary>
		/// Gets the project position.
		/// </summary>
		public ProjectPosition ProjectPosition { get => _projectPosition; }

		#endregion properties
		#region actions

		/// <summary>
		/// Gets the nearest expansion joint section from the action Point
		/// </summary>
		/// <param name="actionPoint"></param>
		/// <returns></returns>
		protected virtual ExpansionJointSection GetNearestExpansionJointSection(Point2d actionPoint)
		{
			ExpansionJointSection o = null;

			// initial distance
			double s = 300;

			// iterate over all sections of the expansion joint of the project position
			foreach (var ojs in _projectPosition.ExpansionJoint.Sections)
			{
				double d = (ojs.ToLine2d()).DistanceToPoint(actionPoint);
				if (d < s)
				{
					// new distance is smaller
					s = d;
					o = ojs;
				}
			}
			return o;
		}

		/// <summary>
		/// Gets the projected action point.
		/// </summary>
		/// <param name="jointSection">The joint section.</param>
		/// <param name="actionPoint">The action point.</param>
		/// <returns>Point2d.</returns>
		protected virtual Point2d GetProjectedActionPoint(ExpansionJointSection jointSection, Point2d actionPoint)
		{
			return jointSection == null
				? Point2d.Undefined
				: jointSection.ToLine2d().ProjectedPointOnLine(actionPoint, true);
		}
		#endregion
	}
}
