/*
 * Yields de-duplicated points from the element positions whose horizontal-load flag equals
 * GetIsEnabled(). One stream maps each Y to a point on negative Z, and the other maps each X to a
 * point on Y.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;

namespace DowelLayoutIterators
{
	internal abstract partial class DowelCalculationBase
	{
		#region ---------- Methods ----------

		private IEnumerable<Point3D> EnumerateHorizontalDowelPoints()
		{
			var values = new List<double>();

			foreach (var position in GetElementPositions())
			{
				if (GetIsEnabled() != position.IsHorizontalLoadDowel) continue;

				var y = position.Y;

				// A value within 0.1 of one already kept counts as a duplicate, so 10.0 then 10.05
				// yields one point, taken from the first.
				if (values.Any(v => Math.Abs(v - y) < 0.1)) continue;

				values.Add(y);

				yield return new Point3D(0d, 0d, -y);
			}
		}

		private IEnumerable<Point3D> EnumerateSecondaryPoints()
		{
			var values = new List<double>();

			foreach (var position in GetElementPositions())
			{
				if (GetIsEnabled() != position.IsHorizontalLoadDowel) continue;

				var x = position.X;

				if (values.Any(v => Math.Abs(v - x) < 0.1)) continue;

				values.Add(x);

				yield return new Point3D(0d, x, 0d);
			}
		}

		#endregion
	}
}
