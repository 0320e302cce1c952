/*
 * Models one node on an expansion joint path: a 2D position plus the concrete element thickness on
 * its left and right side. The three values are data-contract serialized in order. Each setter
 * raises a change notification when the value differs. GetJointThickness combines the two
 * thicknesses with a signed offset to give the usable joint depth at the node.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Infrastructure;

namespace TelvoZo.Fensanor.Entities
{
	#region Using Directives

	#endregion

	[DataContract]
	public class ExpansionJointPathNode : WeakObservableObject
	{
		#region Member Variables

		[DataMember(Name = "Position", Order = 1)]
		private Point2d pPosition;

		[DataMember(Name = "ThicknessConcreteElementLeft", Order = 2)]
		private double pThicknessConcreteElementLeft;

		[DataMember(Name = "ThicknessConcreteElementRight", Order = 3)]
		private double pThicknessConcreteElementRight;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Copy constructor used by Clone; other must not be null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ExpansionJointPathNode(ExpansionJointPathNode other)
		{
			pPosition = other.Position;

			pThicknessConcreteElementLeft = other.pThicknessConcreteElementLeft;
			pThicknessConcreteElementRight = other.pThicknessConcreteElementRight;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExpansionJointPathNode()
		{
		}

		#endregion

		#region Public Propeties

		public Point2d Position
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => pPosition;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Assigning an equal value returns without raising a change notification.
				if (pPosition == value) {
					return;
				}
				pPosition = value;
				OnPropertyChanged(nameof(Position));
			}
		}

		public double ThicknessConcreteElementLeft
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => pThicknessConcreteElementLeft;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (pThicknessConcreteElementLeft == value) {
					return;
				}
				pThicknessConcreteElementLeft = value;
				OnPropertyChanged(nameof(ThicknessConcreteElementLeft));
			}
		}

		public double ThicknessConcreteElementRight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => pThicknessConcreteElementRight;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (pThicknessConcreteElementRight == value) {
					return;
				}
				pThicknessConcreteElementRight = value;
				OnPropertyChanged(nameof(ThicknessConcreteElementRight));
			}
		}

		#endregion

		#region Public Methods and Functions

		/// <summary>
		/// Returns a new node with the same position and thicknesses; derived types can override it
		/// to copy their own state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object Clone()
		{
			return new ExpansionJointPathNode(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetJointThickness(double offset)
		{
			var result = 0.0;
			// A negative offset reduces the left thickness and a positive one the right; zero
			// takes the else branch and leaves both intact. Example: left 20, right 30, offset -5
			// gives min(15, 30) = 15; offset 12 gives min(20, 18) = 18.
			if (offset < 0) {
				result = Math.Min(
					ThicknessConcreteElementLeft - Math.Abs(offset),
					ThicknessConcreteElementRight);
			}
			else {
				result = Math.Min(ThicknessConcreteElementLeft, ThicknessConcreteElementRight - Math.Abs(offset));
			}
			// An offset larger than that side's thickness makes the result negative, which is
			// clamped to 0; for example, right 30 with offset 40 yields 0.
			return Math.Max(result, 0);
		}

		#endregion
	}
}
