using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace torronia.Nelin.Intf {
	/// <summary>
	/// Section properties are plain stored values. Nothing here derives them from the points or
	/// rods, so code that changes the outline must keep Area and the others in step.
	/// </summary>
	[Serializable()]
	public class CrossSection {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CrossSection(string id) {
			// The id is kept as given, with no null or empty check, and cannot change afterwards.
			this._id = id;
			// Both lists start empty, so the counts are 0 and every Get call throws until an item
			// is added.
			this.points = new List<Point2D>();
			this._reinforcementRods = new List<ReinforcementRod>();
		}

		private string _id;
		public string Id { [MethodImpl(MethodImplOptions.NoInlining)] get { return _id; } }

		private List<Point2D> points;
		private List<ReinforcementRod> _reinforcementRods;
		private double _A;
		private double _Iz;
		private double _Iy;
		private double _It;
		private double _Wz;
		private double _Wy;
		private double _Aqz;
		private double _Aqy;

		/// <summary>
		/// [mm2]
		/// </summary>
		public double Area { [MethodImpl(MethodImplOptions.NoInlining)] get { return _A; } [MethodImpl(MethodImplOptions.NoInlining)] set { _A = value; } }

		/// <summary>
		/// Principal second moment of area of the beam cross-section. [mm4]
		/// </summary>
		public double MomentOfInertiaZ { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Iz; } [MethodImpl(MethodImplOptions.NoInlining)] set { _Iz = value; } }

		/// <summary>
		/// Principal second moment of area of the beam cross-section.  [mm4]
		/// </summary>
		public double MomentOfInertiaY { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Iy; } [MethodImpl(MethodImplOptions.NoInlining)] set { _Iy = value; } }

		/// <summary>
		/// Second moment of area of the beam cross-section without warping effects (St. Venant torsion constant). [mm4]
		/// </summary>
		public double TorsionalConstant { [MethodImpl(MethodImplOptions.NoInlining)] get { return _It; } [MethodImpl(MethodImplOptions.NoInlining)] set { _It = value; } }

		/// <summary>
		/// Elastic section modulus for bending around local z-axis. Maximum compressive stress = abs(Mz)/Wz.   [mm3]
		/// </summary>
		public double SectionModulusZ { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Wz; } [MethodImpl(MethodImplOptions.NoInlining)] set { _Wz = value; } }

		/// <summary>
		/// Elastic section modulus for bending around local y-axis. Maximum compressive stress = abs(My)/Wy. [mm3]
		/// </summary>
		public double SectionModulusY { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Wy; } [MethodImpl(MethodImplOptions.NoInlining)] set { _Wy = value; } }

		/// <summary>
		/// Shear area with respect to local z-axis. [mm2]
		/// </summary>
		public double ShearAreaZ { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Aqz; } [MethodImpl(MethodImplOptions.NoInlining)] set { _Aqz = value; } }

		/// <summary>
		/// Shear area with respect to local y-axis. [mm2]
		/// </summary>
		public double ShearAreaY { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Aqy; } [MethodImpl(MethodImplOptions.NoInlining)] set { _Aqy = value; } }

		public int PointCount { [MethodImpl(MethodImplOptions.NoInlining)] get { return points.Count; } }

		public int ReinforcementRodCount { [MethodImpl(MethodImplOptions.NoInlining)] get { return _reinforcementRods.Count; } }

		/// <summary>
		/// Mutators are protected, so only subclasses can change the collections. Other code only
		/// reads through the counts and Get methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddPoint(Point2D point) {
			this.points.Add(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void AddReinforcementRod(ReinforcementRod reinforcementRod) {
			this._reinforcementRods.Add(reinforcementRod);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ClearPoints() {
			this.points.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ClearReinforcementRods() {
			this._reinforcementRods.Clear();
		}

		/// <summary>
		/// An index equal to PointCount appends; anything beyond it throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void InsertPoint(int index, Point2D point) {
			this.points.Insert(index, point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void InsertReinforcementRod(int index, ReinforcementRod reinforcementRod) {
			this._reinforcementRods.Insert(index, reinforcementRod);
		}

		/// <summary>
		/// Later points shift down: removing index 1 of four moves the former index 3 to 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemovePoint(int index) {
			this.points.RemoveAt(index);
		}

		/// <summary>
		/// Removes only the first match by default equality and does nothing if the point is
		/// absent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemovePoint(Point2D point) {
			this.points.Remove(point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemoveReinforcementRod(int index) {
			this._reinforcementRods.RemoveAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RemoveReinforcementRod(ReinforcementRod reinforcementRod) {
			this._reinforcementRods.Remove(reinforcementRod);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetPoint(int index, Point2D point) {
			// Only replaces an existing slot; unlike InsertPoint, an index equal to PointCount
			// throws.
			this.points[index] = point;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void SetReinforcementRod(int index, ReinforcementRod reinforcementRod) {
			this._reinforcementRods[index] = reinforcementRod;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Point2D GetPoint(int index) {
			return this.points[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReinforcementRod GetReinforcementRod(int index) {
			return this._reinforcementRods[index];
		}
	}
}
