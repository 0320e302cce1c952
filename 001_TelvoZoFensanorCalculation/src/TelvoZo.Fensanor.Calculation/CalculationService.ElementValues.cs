/*
 * Computes per-element values for dowel design: spacing limits, the minimum distance an element
 * needs, the largest vertical load over all load combinations and positions, and anchorage
 * lengths. Load-combination result objects are created per element result, with the type chosen by
 * load-combination type and country code. An element result is marked as not applicable when the
 * pattern of load signs at its positions does not suit the acoustic box. A set of static accessors
 * follows that take loosely typed object arguments, cast them to concrete entity or filter types,
 * and read or set a single property.
 */
using System.Collections.Generic;
using System.Linq;

using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Data;

namespace TelvoZo.Fensanor.Calculation
{
	public partial class CalculationService
	{
		#region Methods

		/// <summary>
		/// Returns the constant element spacing based on the element spacing type.
		/// </summary>
		/// <param name="type">Constant dowel element spacing type</param>
		/// <param name="spacing">Constant element spacing</param>
		/// <param name="depth">Element depth</param>
		/// <returns></returns>
		private double GetConstantSpacing(ConstantDowelElementSpacingType type, double spacing, double depth)
		{
			// Only the two named types give a limit. For example, SlabThicknessDependent with
			// depth 250 gives 1250.
			switch (type) {
				case ConstantDowelElementSpacingType.CustomMaximumValue:
					return spacing;
				case ConstantDowelElementSpacingType.SlabThicknessDependent:
					return 5 * depth;
			}
			// Any other spacing type gets positive infinity, so it never limits a later minimum
			// comparison.
			return double.PositiveInfinity;
		}

		/// <summary>
		/// Returns the required distance of an element, depending on the element type.
		/// </summary>
		/// <param name="element">Element for which the distance is determined</param>
		/// <param name="elementDepth">Value passed on to the spacing evaluation</param>
		/// <returns></returns>
		private double ComputeElementCapacity(DowelSystemElement element, double elementDepth)
		{
			// Element types not matched below keep positive infinity as their distance.
			var capacity = double.PositiveInfinity;
			if (element is FensanorDndElement)
				capacity = 1.5 * GetDndElementOuterDistance((FensanorDndElement)element);
			// The checks are separate ifs rather than else-ifs, so if more than one type check
			// matches, the value from the last match is kept.
			if (element is FensanorElement) {
				uint rebarDiameter1, rebarDiameter2;
				// Only the second base diameter is used below. The first is received but not read.
				DetermineBaseDiameters(element, out rebarDiameter1, out rebarDiameter2);
				var suspendedCenterSpacing = GetSuspReinfCenterSpacing(element, false, rebarDiameter2);
				var spacingByCount = ComputeDowelShearForce(element, rebarDiameter2, elementDepth);
				var minimumDistance = MaxOf(20, rebarDiameter2);
				// Worked example: with a suspended center spacing of 100, spacingByCount of 50 and
				// a diameter of 12, the minimum distance is MaxOf(20, 12) = 20. That gives 100 +
				// 2*50 + 3*12 + 20 = 256. elementDepth affects only this branch.
				capacity = suspendedCenterSpacing + 2 * spacingByCount + 3 * rebarDiameter2 + minimumDistance;
			}
			if (element is EgcodubelElement)
				capacity = GetEgcodubelMinDowelDistance((EgcodubelElement)element);
			if (element is SollabexElement)
				capacity = MaxOf(GetSollabexMinDistance((SollabexElement)element), GetAcousticBoxMinDistance(((SollabexElement)element).AcousticBox));
			if (element is SollabexLightElement)
				capacity = MaxOf(GetSollabexLightMinDistance((SollabexLightElement)element), GetAcousticBoxMinDistance(((SollabexLightElement)element).AcousticBox));
			return capacity;
		}

		/// <summary>
		/// Returns the maximum force over all load combinations and element positions.
		/// </summary>
		/// <param name="result">Element result from which the max load is returned.</param>
		/// <returns></returns>
		private double FindMaxLoadCombinationValue(ElementResult result)
		{
			// Starts at negative infinity, so a result with no load combinations or no positions
			// returns negative infinity rather than zero.
			var maxFx = double.NegativeInfinity;
			foreach (LoadCombinationResult loadCombinationResult in result.LoadCombinationResults) {
				foreach (var elementPosition in result.Positions) {
					// Compares magnitudes, so a load of -30 outranks a load of 20. The load is
					// looked up a second time when it becomes the new maximum.
					if (AbsoluteValue(GetElementPositionVerticalLoad(GetInterfacePositionResult(loadCombinationResult, elementPosition))) > maxFx)
						maxFx = AbsoluteValue(GetElementPositionVerticalLoad(GetInterfacePositionResult(loadCombinationResult, elementPosition)));
				}
			}
			return maxFx;
		}

		/// <summary>
		/// Checks whether the diameter is one of the reinforcement diameters available in the country.
		/// </summary>
		/// <param name="rebarDiameter">Diameter to check</param>
		/// <returns></returns>
		private bool HasReinforcementDiameter(uint rebarDiameter)
		{
			foreach (var availableDiameter in Country.GetAvailableReinforcementDiameters()) {
				// Each available diameter is converted to uint before the exact comparison, so the
				// result depends on how ConvertDoubleToUInt treats fractional values.
				if (ConvertDoubleToUInt(availableDiameter) == rebarDiameter)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Excludes the element result if the signs of the forces at the element positions do not suit the acoustic box.
		/// </summary>
		/// <param name="result">Element result to update.</param>
		/// <param name="element">The dowel element.</param>
		private void UpdateElementResultState(ElementResult result, DowelSystemElement element)
		{
			// Only Sollabex elements are checked. SollabexLight and every other type leave the
			// state unchanged.
			if (!(element is SollabexElement))
				return;

			// Records one sign per position, taken only from the first load combination result:
			// true for upward (positive) and false for negative. A load of exactly zero adds no
			// entry.
			var positions = new List<bool>();
			foreach (var elementPosition in result.Positions) {
				if (GetElementPositionVerticalLoad(GetInterfacePositionResult(result.LoadCombinationResults.FirstOrDefault(), elementPosition)) < 0)
					positions.Add(false);
				if (GetElementPositionVerticalLoad(GetInterfacePositionResult(result.LoadCombinationResults.FirstOrDefault(), elementPosition)) > 0)
					positions.Add(true);
			}

			// An empty list or a one-entry list counts as all signs equal, because the loop body
			// never runs.
			var allSignsEqual = true;
			for (var i = 0; i < GetBoolListCount(positions) - 1; i++) {
				if (positions[i] != positions[i + 1]) {
					allSignsEqual = false;
					break;
				}
			}

			var sollabexElement = element as SollabexElement;
			// The state is set when all signs agree and the box allows uplift. It is also set when
			// the signs are mixed and the box does not allow uplift. In the other two cases the
			// result is left as it was.
			if (allSignsEqual == GetAcousticBoxAllowsUplift(sollabexElement.AcousticBox))
				SetElementResultState(result, ElementResultState.SollabexElemDoesntApply);
		}

		/// <summary>
		/// Rebuilds the element result's load-combination results from scratch and returns them
		/// keyed by combination type, so that callers can fill each one in.
		/// </summary>
		private Dictionary<LoadCombinationType, LoadCombinationResult> CreateLoadCombinationResults(Dictionary<LoadCombinationType, List<LoadCombination>> loadCombinations, ElementResult elementResult)
		{
			// Earlier results are cleared first, so calling this again replaces the results
			// instead of adding to them.
			elementResult.ClearLoadCombinationResults();
			var loadCombinationResults = new Dictionary<LoadCombinationType, LoadCombinationResult>();
			// IDs start at 1 and follow the order in which the dictionary keys are enumerated. The
			// counter also advances for a key that matches no case below, so the IDs can skip
			// numbers.
			int loadCombinationId = 0;
			foreach (var loadCombinationType in loadCombinations.Keys) {
				loadCombinationId++;
				LoadCombinationResult loadCombinationResult;
				switch (loadCombinationType) {
					case LoadCombinationType.ULS_1:
					case LoadCombinationType.ULS_2:
					case LoadCombinationType.ULS_3:
					case LoadCombinationType.Design: {
							// The result type depends on the country code. "AS" and "CH" get their
							// own result types. Every other code, including an unknown one, gets
							// the EN result.
							switch (Country.IsoCountryCode) {
								case "AS":
									loadCombinationResult = new AusLoadCombinationResult() { LoadCombinationId = loadCombinationId };
									break;
								case "CH":
									loadCombinationResult = new SiaLoadCombinationResult() { LoadCombinationId = loadCombinationId };
									break;
								default:
									loadCombinationResult = new EnLoadCombinationResult() { LoadCombinationId = loadCombinationId };
									break;
							}
							elementResult.AddLoadCombinationResult(loadCombinationResult);
							loadCombinationResults.Add(loadCombinationType, loadCombinationResult);
						}
						break;
					// Dynamic combinations get the DND result type whatever the country.
					case LoadCombinationType.Dynamic:
					case LoadCombinationType.DynamicAmplitude: {
							loadCombinationResult = new DndLoadCombinationResult() { LoadCombinationId = loadCombinationId };
							elementResult.AddLoadCombinationResult(loadCombinationResult);
							loadCombinationResults.Add(loadCombinationType, loadCombinationResult);
						}
						break;
				}
			}
			return loadCombinationResults;
		}

		/// <summary>
		/// Rounds a value down to the next supported spacing value.
		/// </summary>
		/// <param name="value">Value to be rounded.</param>
		/// <returns>Supported spacing value.</returns>
		private double ClassifyDistanceThreshold(double value)
		{
			// The comparisons are strict, so a boundary value falls to the step below. For
			// example, 300 gives 200, but exactly 200 gives 150. Any value of 150 or less,
			// including zero and negatives, gives 100.
			if (value > 1000)
				return 1000;
			if (value > 500)
				return 500;
			if (value > 200)
				return 200;
			if (value > 150)
				return 150;
			return 100;
		}

		/// <summary>
		/// Returns the anchorage length of a rebar, at least 10 times its diameter and not less than 100.
		/// </summary>
		private double CalculateDowelForce(uint rebarDiameter, double stress, double stressDivisor, double slabValue1, double slabValue2, double slabValue3, double slabValue4, double lengthFactor)
		{
			// The bond strength comes from DesignService using the four slab values and is then
			// turned into a design value.
			var bondStrength = GetDesignBondStrength(DesignService.CalculateBondStrength(slabValue1, slabValue2, slabValue3, slabValue4));
			// Worked example: a diameter of 10 with stress/stressDivisor = 400, a bond strength of
			// 4 and a factor of 1 gives 10/4.0*400/4 = 250. The floor is MaxOf(100, 100) = 100, so
			// the result is 250. Dividing by 4.0 keeps the uint diameter from being divided as an
			// integer.
			return MaxOf(rebarDiameter / 4.0 * (stress / stressDivisor) / bondStrength * lengthFactor, MaxOf(10.0 * rebarDiameter, 100));
		}

		#endregion Methods

		#region Accessors

		/// <summary>
		/// Each accessor casts its object argument directly to the concrete type, so passing the
		/// wrong type throws InvalidCastException.
		/// </summary>
		internal static double GetLoopMaxOuterSpacing(object element)
		{
			return ((FensanorElement)element).LoopMaxOuterSpacing;
		}

		internal static double GetDndSuspendedReinforcementDistance(object element)
		{
			return ((FensanorDndElement)element).SuspendedReinforcementDistance;
		}

		internal static double GetEgcodubelSuspendedDistance(object element)
		{
			return ((EgcodubelElement)element).SuspendedReinforcementDistance;
		}

		/// <summary>
		/// Returns the acoustic box as an object, so it can be handed to
		/// GetAcousticBoxSuspendedDistance without the caller needing the concrete type.
		/// </summary>
		internal static object GetSollabexAcousticBox(object element)
		{
			return ((SollabexElement)element).AcousticBox;
		}

		internal static double GetAcousticBoxSuspendedDistance(object acousticBox)
		{
			return ((AcousticBox)acousticBox).SuspendedReinforcementDistance;
		}

		internal static double GetSollabexLoopMaxOuterSpacing(object element)
		{
			return ((SollabexElement)element).LoopMaxOuterSpacing;
		}

		internal static object GetLightElementAcousticBox(object element)
		{
			return ((SollabexLightElement)element).AcousticBox;
		}

		internal static double GetLightElementSuspendedDistance(object element)
		{
			return ((SollabexLightElement)element).SuspendedReinforcementDistance;
		}

		internal static object GetPositionExpansionJoint(object position)
		{
			return ((ProjectPosition)position).ExpansionJoint;
		}

		internal static object GetExpansionJointSectionDowelConnection(object section)
		{
			return ((ExpansionJointSection)section).DowelConnection;
		}

		/// <summary>
		/// The setters change the passed filter or result object in place and return nothing.
		/// </summary>
		internal static void AssignDowelConnection(object dowelConnectionResult, object dowelConnection)
		{
			((DowelConnectionResult)dowelConnectionResult).DowelConnection = (DowelConnection)dowelConnection;
		}

		/// <summary>
		/// Adds the connection result through DesignResult's own add method rather than by
		/// assigning a property.
		/// </summary>
		internal static void AddDowelConnectionResultToDesign(object designResult, object dowelConnectionResult)
		{
			((DesignResult)designResult).AddDowelConnectionResult((DowelConnectionResult)dowelConnectionResult);
		}

		internal static DowelSystemType GetPositionDowelSystemType(object position)
		{
			return ((ProjectPosition)position).DowelSystemType;
		}

		/// <summary>
		/// The country is cast to Country, so the filter keeps the typed object that was passed in.
		/// </summary>
		internal static void SetElementFilterCountry(object filter, object country)
		{
			((FensanorElementForDesignFilter)filter).Country = (Country)country;
		}

		internal static InstallationType GetPositionInstallationType(object position)
		{
			return ((ProjectPosition)position).InstallationType;
		}

		internal static void SetElementFilterLateralMovement(object filter, bool withLateralMovement)
		{
			((FensanorElementForDesignFilter)filter).WithLateralMovement = withLateralMovement;
		}

		internal static void SetDndFilterCountry(object filter, object country)
		{
			((FensanorDndElementForDesignFilter)filter).Country = (Country)country;
		}

		internal static void SetDubelFilterCountry(object filter, object country)
		{
			((EgcodubelElementForDesignFilter)filter).Country = (Country)country;
		}

		internal static MovementType GetDowelConnectionMovementType(object dowelConnection)
		{
			return ((DowelConnection)dowelConnection).MovementType;
		}

		internal static void SetDubelFilterLateralMovement(object filter, bool withLateralMovement)
		{
			((EgcodubelElementForDesignFilter)filter).WithLateralMovement = withLateralMovement;
		}

		internal static MaterialType GetPositionSleeveMaterialType(object position)
		{
			return ((ProjectPosition)position).SleeveMaterialType;
		}

		internal static void SetDubelFilterSleeveMaterialType(object filter, MaterialType materialType)
		{
			((EgcodubelElementForDesignFilter)filter).SleeveMaterialType = materialType;
		}

		internal static MaterialType GetPositionCoatingMaterialType(object position)
		{
			return ((ProjectPosition)position).CoatingMaterialType;
		}

		internal static void SetDubelFilterCoatingMaterialType(object filter, MaterialType materialType)
		{
			((EgcodubelElementForDesignFilter)filter).CoatingMaterialType = materialType;
		}

		internal static void SetSollabexFilterCountry(object filter, object country)
		{
			((SollabexElementForDesignFilter)filter).Country = (Country)country;
		}

		/// <summary>
		/// A per-position flag saying whether uplift forces occur. It pairs with
		/// SetSollabexFilterAllowsUpliftForces when a Sollabex filter is configured.
		/// </summary>
		internal static bool GetPositionSollabexUpliftForces(object position)
		{
			return ((ProjectPosition)position).SollabexWithUpliftForces;
		}

		internal static void SetSollabexFilterAllowsUpliftForces(object filter, bool allowsUpliftForces)
		{
			((SollabexElementForDesignFilter)filter).AllowsUpliftForces = allowsUpliftForces;
		}

		internal static SollabexApplicationType GetPositionSollabexApplicationType(object position)
		{
			return ((ProjectPosition)position).SollabexApplicationType;
		}

		internal static void SetSollabexFilterApplicationType(object filter, SollabexApplicationType applicationType)
		{
			((SollabexElementForDesignFilter)filter).ApplicationType = applicationType;
		}

		/// <summary>
		/// The SollabexLight filter is given only a country and an application type. This group has
		/// no uplift or material setter for it.
		/// </summary>
		internal static void SetLightFilterCountry(object filter, object country)
		{
			((SollabexLightElementForDesignFilter)filter).Country = (Country)country;
		}

		internal static void SetLightFilterApplicationType(object filter, SollabexApplicationType applicationType)
		{
			((SollabexLightElementForDesignFilter)filter).ApplicationType = applicationType;
		}

		#endregion Accessors
	}
}
