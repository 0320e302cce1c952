/*
 * Lazily yields every placement transform for one reinforcement definition. Each yielded transform
 * is a clone of a base transform, multiplied on the left by the section's offset translation.
 */
using System.Collections.Generic;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;

namespace DowelLayoutIterators
{
    internal abstract partial class DowelCalculationBase
    {
        protected IEnumerable<Transformation> GetReinforcementTransformations(ReinforcementDefinition definition)
        {
            foreach (Transformation transform in CombineWithOffsetTranslations(CreateReinforcement(definition).GetTransforms()))
            {
                // Because the iterator is lazy, CalculateOffsetTranslation runs again for each
                // yielded transform.
                yield return CalculateOffsetTranslation() * (Transformation)transform.Clone();
            }
        }
    }
}
