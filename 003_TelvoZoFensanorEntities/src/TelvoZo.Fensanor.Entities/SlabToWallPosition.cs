/*
 * Represents a slab-to-wall joint as a ProjectPosition. It holds wall dimensions, a joint
 * position, a design method and a list of supports placed along an x axis. GetBetaCoefficients
 * splits a point x between its neighbouring supports, so at least one support must be added
 * through AddSupport first. Clone deep-copies the support list so that copies never share Support
 * objects.
 */
using torronia.Toolkit.Geometry;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
	[DataContract]
	public partial class SlabToWallPosition : ProjectPosition
	{
		#region Fields

		/// <summary>
		/// Declared first but given Order 5, so it is serialized after the other four members.
		/// </summary>
		[DataMember(Order = 5, Name = nameof(DesignMethod))]
		private SlabToWallDesignMethodType _designMethod;
		[DataMember(Order = 1, Name = nameof(JointPosition))]
		private double _jointPosition;
		[DataMember(Order = 2, Name = nameof(Supports))]
		private List<Support> _supports;
		[DataMember(Order = 3, Name = nameof(WallHeight))]
		private double _wallHeight;
		[DataMember(Order = 4, Name = nameof(WallThickness))]
		private double _wallThickness;

		#endregion // Fields

		public SlabToWallPosition()
		{
			_supports = new List<Support>();
		}

		protected SlabToWallPosition(SlabToWallPosition other) : base(other)
		{
			_designMethod = other._designMethod;
			_jointPosition = other._jointPosition;
			// Clones each Support individually, so edits to one position's supports never reach
			// its copy.
			_supports = other._supports.Select(o => (Support)o.Clone()).ToList();
			_wallHeight = other._wallHeight;
			_wallThickness = other._wallThickness;
		}

		public SlabToWallDesignMethodType DesignMethod
		{
			get { return _designMethod; }
			set
			{
				if (_designMethod == value) return;
				_designMethod = value;
				OnPropertyChanged(nameof(DesignMethod));
			}
		}

		public override ConcreteElementType ConcreteElementTypeLeft => ConcreteElementType.Slab;

		public override ConcreteElementType ConcreteElementTypeRight => ConcreteElementType.FaceOfWall;

		public override InstallationType InstallationType => InstallationType.PlateToWall;

		public double JointPosition
		{
			get { return _jointPosition; }
			set
			{
				if (_jointPosition == value) return;
				_jointPosition = value;
				OnPropertyChanged(nameof(JointPosition));
			}
		}

		/// <summary>
		/// Read-only view of the internal list; changes go only through AddSupport and
		/// RemoveSupport.
		/// </summary>
		public IReadOnlyList<Support> Supports => _supports;

		public double WallHeight
		{
			get { return _wallHeight; }
			set
			{
				if (_wallHeight == value) return;
				_wallHeight = value;
				OnPropertyChanged(nameof(WallHeight));
			}
		}

		public double WallThickness
		{
			get { return _wallThickness; }
			set
			{
				if (_wallThickness == value) return;
				_wallThickness = value;
				OnPropertyChanged(nameof(WallThickness));
			}
		}

		public void AddSupport(Support support)
		{
			_supports.Add(support);
		}

		public override object Clone()
		{
			return new SlabToWallPosition(this);
		}

		/// <summary>
		/// With no supports, Min throws InvalidOperationException. At or beyond the outer supports,
		/// x gets the full weight of that end, with the flag true only on an exact hit. Between
		/// supports, the weights fall off linearly with distance to the left and right neighbours.
		/// </summary>
		public BetaCoefficients GetBetaCoefficients(double x)
		{
			// Wenn x an oder vor der ersten Unterstützung liegt.
			if (x <= _supports.Min(o => o.Position))
				return new BetaCoefficients(1, 0, x == _supports.Min(o => o.Position));

			// Wenn x an oder hinter der letzten Unterstützung liegt.
			if (x >= _supports.Max(o => o.Position))
				return new BetaCoefficients(0, 1, x == _supports.Max(o => o.Position));

			// Finde die Unterstützung die in x-Richtung am nächsten links/unter x liegt.
			var leftSupportPosition = _supports.Where(o => o.Position < x).Max(o => o.Position);

			// Finde die Unterstützung die in x-Richtung am nächsten rechts/über x liegt.
			var rightSupportPosition = _supports.Where(o => o.Position >= x).Min(o => o.Position);

			// Example: supports at 0 and 4 and x = 1 give da = 1 and db = 3, so the result is
			// (0.75, 0.25, false). An x exactly on an inner support gives db = 0 and the result
			// (0, 1, true).
			var da = x - leftSupportPosition;
			var db = rightSupportPosition - x;
			return new BetaCoefficients(db / (da + db), da / (da + db), db == 0);
		}

		public void RemoveSupport(Support support)
		{
			// Removes only the first equal entry, and does nothing if the support is absent.
			_supports.Remove(support);
		}
	}
}
