/*
 * Turns each transform of the reinforcement built from a definition into a connector placement,
 * lazily through yield. The position side shifts along Y by position.X, rotates a quarter turn
 * back about X when IsSideAndInstallationMatch holds, then applies CalculateOffsetTranslation. The
 * opposite side shifts by position.X on Y and -position.Y on Z and rotates the other way.
 */
using System;
using System.Collections.Generic;
using TelvoZo.Fensanor.Entities;

namespace DowelLayoutIterators
{
	abstract partial class DowelCalculationBase
	{
		public IEnumerable<devDept.Geometry.Transformation> GetConnectorTransformationsOnPosition(ReinforcementDefinition definition, ElementPosition position)
		{
			foreach (var transform in CreateReinforcement(definition).GetTransforms())
			{
				var transformation = transform.Clone() as devDept.Geometry.Transformation;
				// A null position skips the shift, so the transform keeps its own placement.
				if (position != null)
				{
					transformation = new devDept.Geometry.Translation(0, position.X, 0) * transformation;
				}
				if (IsSideAndInstallationMatch())
				{
					// The rightmost factor acts first: shift, then rotation, then offset.
					yield return CalculateOffsetTranslation() * new devDept.Geometry.Rotation(-Math.PI / 2, devDept.Geometry.Vector3D.AxisX) * transformation;
				}
				else
				{
					yield return CalculateOffsetTranslation() * transformation;
				}
			}
		}

		public IEnumerable<devDept.Geometry.Transformation> GetConnectorTransformationsOnOpposite(ReinforcementDefinition definition, ElementPosition position)
		{
			foreach (var transform in CreateReinforcement(definition).GetTransforms())
			{
				if (IsSideAndInstallationMatch())
				{
					// This +π/2 rotation mirrors the -π/2 used on the position side.
					var transformation = new devDept.Geometry.Translation(0, position.X, -position.Y) * new devDept.Geometry.Rotation(Math.PI / 2, devDept.Geometry.Vector3D.AxisX) * transform;
					yield return transformation;
				}
				else
				{
					var transformation = new devDept.Geometry.Translation(0, position.X, -position.Y) * transform;
					yield return transformation;
				}
			}
		}
	}
}
