using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Visualization.Geometry.Utils
{
	//-----------------------------------------------------------------------------------
	/// <summary>
	/// Container for a pattern to bend strake bars. The pattern can be given as 
	/// a string of commands separated by ';' in the Form
	/// "(S|T|A)NUMBER[,NUMBER];"
	/// Some examples:
	///    "S1000" produces a straight with length of 1000
	/// T100,90 produces a turn with angle 100 and a radius of 90
	/// A200 creates a twist along the x-axis by 200
	/// An unknown command or an invalid number ends the pattern.
	/// </summary>
	public class BarPattern
	{
		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Returns a bar from a pattern string
		/// </summary>
		/// <param name="patternString">a pattern string as described above</param>
		public static BarPattern FromString(string patternString)
		{
			BarPattern pattern = new BarPattern();

			// A null string throws here. Empty pieces from ";;" or a trailing ';' are skipped
			// below. Parsing is case-sensitive and the letter must be the first character, so
			// "s10" or " S10" ends the pattern.
			var commands = patternString.Split(';');

			for (int i = 0; i < commands.Length; i++)
			{
				var geometricElement = commands[i];

				if (geometricElement.Length == 0) continue;

				if (geometricElement[0] == 'S')
				{
					// straight element
					double l;
					// InvariantCulture keeps '.' as the decimal mark on every machine.
					// NumberStyles.Number also allows surrounding spaces, a sign and ',' grouping,
					// so "S1,000" gives 1000.
					if (!double.TryParse(geometricElement.Substring(1), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out l))
						return pattern;

					pattern.AddStraight(l);
				}
				else if (geometricElement[0] == 'T')
				{
					// turn;
					var turnParts = geometricElement.Split(',');
					// The comma is split before parsing, so a grouped number such as "T1,000,90"
					// gives three parts and ends the pattern.
					if (turnParts.Length != 2) return pattern;
					double a;
					// A bare "T" leaves an empty angle text, which fails to parse and ends the
					// pattern.
					if (!double.TryParse(turnParts[0].Substring(1), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out a))
						return pattern;

					double r;
					if (!double.TryParse(turnParts[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out r))
						return pattern;

					pattern.AddTurn(a, r);
				}
				else if (geometricElement[0] == 'A')
				{
					// twist
					double angle;
					if (!double.TryParse(geometricElement.Substring(1), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out angle))
						return pattern;

					pattern.AddTwist(angle);
				}
				else
				{
					// unknown command ends the pattern
					return pattern;
				}
			}
			// Any failure returns the segments parsed so far with no error, so "S10;X;S20" yields
			// only the first straight.
			return pattern;
		}

		// The pattern elements
		internal List<BarSegment> Segments;
		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Adds a straight element to this pattern
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BarPattern AddStraight(double length)
		{
			Segments.Add(new StraightSegment(length));
			// Returning this lets calls chain, e.g. new
			// BarPattern().AddStraight(1000).AddTurn(100, 90).
			return this;
		}
		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Adds a turn to this pattern
		/// </summary>
		/// <param name="angle"></param>
		/// <param name="radius"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BarPattern AddTurn(double angle, double radius)
		{
			Segments.Add(new TurnSegment(angle, radius));
			return this;
		}

		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Adds a twist around the bar's x-axis (longitudinal axis)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BarPattern AddTwist(double angle)
		{
			Segments.Add(new TwistSegment(angle));
			return this;
		}

		//------------------------------------------------------------------------------ 
		/// <summary>
		/// Default constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BarPattern()
		{
			// The list starts empty here so the Add methods can append without a null check.
			Segments = new List<BarSegment>();
		}

		//==================================================================================
		internal interface BarSegment { }

		internal class StraightSegment : BarSegment
		{
			public double Length { get; set; }
			//--------------------------------------------------------------------------
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="length"></param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public StraightSegment(double length)
			{ 
				Length = length;
			}
		}

		internal class TurnSegment : BarSegment
		{
			public double Angle { get; set; }
			public double Radius { get; set; }
			//--------------------------------------------------------------------------
			/// <summary>
			/// constructor
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TurnSegment(double angle, double radius)
			{
				Angle = angle;
				Radius = radius;
			}
		}

		internal class TwistSegment : BarSegment
		{
			public double Angle { get; set; }
			//--------------------------------------------------------------------------
			/// <summary>
			/// constructor
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TwistSegment(double angle)
			{
				Angle = angle;
			}
		}
	}
}
