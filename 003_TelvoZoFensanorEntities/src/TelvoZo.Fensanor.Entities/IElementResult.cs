/*
 * Describes the result for one dowel system element: a result per load combination, a governing
 * one, overall, concrete and steel maximum utilizations, a state, and reinforcement results looked
 * up by element position and by side. Several lookups exist both as a property and as a method
 * taking a ReinforcementResultType, which separates normal from shear reinforcement. The positions
 * can be stored with SaveOriginalPositions, checked with HasSavedOriginalPositions and brought
 * back with RestoreOriginalPositions.
 */
using System.Collections.Generic;

namespace TelvoZo.Fensanor.Entities
{
	public interface IElementResult
	{
        DowelSystemElement DowelSystemElement { get; }

        ILoadCombinationResult GovLoadCombinationResult { get; }

		IEnumerable<ILoadCombinationResult> LoadCombinationResults { get; }

		double MaxUtilization { get; }

		double MaxUtilizationConcrete { get; }

		double MaxUtilizationSteel { get; }

		IEnumerable<ElementPosition> Positions { get; }

		/// <summary>
		/// State is the only member with a setter, so code outside the implementation can change it
		/// after the result is built.
		/// </summary>
		ElementResultState State { get; set; }

        ILoadCombinationResult GetGovLoadCombinationResult(ReinforcementResultType resultType);

        double GetMaxUtilization(ReinforcementResultType resultType);

        double GetMaxUtilizationConcrete(ReinforcementResultType resultType);

        ReinforcementResult GetReinforcementResultLeft(ElementPosition position, ReinforcementResultType resultType);
		
		ReinforcementResult GetReinforcementResultRight(ElementPosition position, ReinforcementResultType resultType);

		IEnumerable<ReinforcementResult> GetReinforcementResultsLeft(ElementPosition position);

		IEnumerable<ReinforcementResult> GetReinforcementResultsRight(ElementPosition position);

		bool HasReinforcementResultLeft(ReinforcementResultType resultType);

		bool HasReinforcementResultRight(ReinforcementResultType resultType);

        bool HasSavedOriginalPositions();

        bool IsStatusOk(ReinforcementResultType resultType);

        void RestoreOriginalPositions();

        void SaveOriginalPositions();
	}
}
