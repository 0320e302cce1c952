using System;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Measurement
{
	/// <summary>
	/// Mutable holder pairing a base unit with a display unit, plus format and precision settings.
	/// It converts nothing itself and sets no defaults beyond the field defaults.
	/// </summary>
	public class ConversionRule<TUnit> where TUnit : struct, IConvertible
	{
		private TUnit baseUnit;
		private TUnit displayUnit;
		private string format;
		/// <summary>
		/// Stored as given, with no range check.
		/// </summary>
		private int precision;

		/// <summary>The base unit for the conversion</summary>
		public TUnit BaseUnit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => baseUnit;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => baseUnit = value;
		}

		/// <summary>The display unit for the conversion</summary>
		public TUnit DisplayUnit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => displayUnit;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => displayUnit = value;
		}

		/// <summary>The grammar for the conversion</summary>
		public string Format
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => format;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => format = value;
		}

		/// <summary>The precision of the conversion</summary>
		public int Precision
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => precision;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => precision = value;
		}
	}
}
