/*
 * Holds the results of one load combination, keyed by a settable LoadCombinationId. It exposes
 * overall, concrete and steel maximum utilizations, concrete and steel proofs, and a result per
 * element position. Concrete proofs and utilizations can be narrowed by ReinforcementResultType.
 */
using System.Collections.Generic;

namespace TelvoZo.Fensanor.Entities
{
    public interface ILoadCombinationResult
    {
        int LoadCombinationId { get; set; }

        double MaxUtilization { get; }

        double MaxUtilizationConcrete { get; }

        double MaxUtilizationSteel { get; }

        IEnumerable<IProof> GetConcreteProofs();

        IEnumerable<IProof> GetConcreteProofs(ReinforcementResultType resultType);

        ElementPositionResult GetElementPositionResult(ElementPosition pos);

        double GetMaxUtilization(ReinforcementResultType resultType);

        double GetMaxUtilizationConcrete(ReinforcementResultType resultType);

        IEnumerable<IProof> GetSteelProofs();
    }
}
