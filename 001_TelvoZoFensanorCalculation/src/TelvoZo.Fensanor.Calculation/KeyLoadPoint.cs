/*
 * Pairs a position with a value as a plain mutable record. Neither the constructor nor the setters
 * check range, sign or NaN.
 */
using System.Runtime.CompilerServices;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Calculation {
	public class KeyLoadPoint {
		private double position;
		private double value;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public KeyLoadPoint(double position, double value) {
			// Goes through the property setters, so any check later added to them also applies
			// here.
			Position = position;
			Value = value;
		}

		public double Position {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return position;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				position = value;
			}
		}
		
		public double Value {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this.value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				this.value = value;
			}
		}
	}
}
