/*
 * Holds one mutable, serializable bearing support condition: its bearing type plus a displacement
 * value and a spring stiffness.
 */
using System;
using System.Runtime.CompilerServices;

namespace torronia.Nelin.Intf {
	[Serializable()]
	public class BearingCondition {
		/// <summary>
		/// The default constructor delegates to the typed one with BearingType.Free, so a new
		/// instance is Free with both numeric values at 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BearingCondition() : this(BearingType.Free) {
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BearingCondition(BearingType bearingType) {
			// Only the type is set here; DisplacementValue and SpringStiffness stay 0 until
			// assigned.
			this.BearingType = bearingType;

		}

		private BearingType _bearingType;
		public BearingType BearingType { [MethodImpl(MethodImplOptions.NoInlining)] get { return _bearingType; } [MethodImpl(MethodImplOptions.NoInlining)] set { _bearingType = value; } }

		private double _displacementValue;
		/// <summary>
		/// [mm]
		/// </summary>
		public double DisplacementValue { [MethodImpl(MethodImplOptions.NoInlining)] get { return _displacementValue; } [MethodImpl(MethodImplOptions.NoInlining)] set { _displacementValue = value; } }

		private double _springStiffness;
		/// <summary>
		/// Spring stiffness [N/m]
		/// </summary>
		public double SpringStiffness { [MethodImpl(MethodImplOptions.NoInlining)] get { return _springStiffness; } [MethodImpl(MethodImplOptions.NoInlining)] set { _springStiffness = value; } }
	}
}
