/*
 * Provides small static helpers for the calculation service that wrap a few System.Math and
 * System.Convert calls and read single properties from calculation entities passed in as plain
 * object. Each accessor casts its argument to one concrete type or interface and returns one
 * property, so callers can carry untyped values and convert them only at the point of reading. A
 * few accessors return object themselves (the position result, joint nodes, anchor body), and
 * those values can be handed to the matching accessor that casts them again. No state is kept, and
 * SetElementResultState is the only member that changes anything.
 */
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Data;
using torronia.Nelin.Intf;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
        #region Math

        /// <summary>
        /// Delegates to Math.Max, so MaxOf(3.0, 5.5) returns 5.5, and a NaN in either argument
        /// makes the result NaN.
        /// </summary>
        internal static double MaxOf(double first, double second)
        {
            return System.Math.Max(first, second);
        }

        /// <summary>
        /// Delegates to Math.Abs, so -2.5 becomes 2.5 and NaN stays NaN.
        /// </summary>
        internal static double AbsoluteValue(double value)
        {
            return System.Math.Abs(value);
        }

        /// <summary>
        /// Convert.ToUInt32 rounds to the nearest integer with ties going to the even value, so 2.5
        /// gives 2, 3.5 gives 4 and 0.4 gives 0. Values below -0.5, values too large for uint, and
        /// NaN throw OverflowException instead of being clamped.
        /// </summary>
        internal static uint ConvertDoubleToUInt(double value)
        {
            return System.Convert.ToUInt32(value);
        }

        /// <summary>
        /// Returns its argument unchanged, so every uint, including 0 and uint.MaxValue, passes
        /// through as it is.
        /// </summary>
        internal static uint NormalizeUInt(uint value)
        {
            return value;
        }

        /// <summary>
        /// An empty list gives 0, and a null list throws NullReferenceException.
        /// </summary>
        internal static int GetBoolListCount(System.Collections.Generic.List<bool> list)
        {
            return list.Count;
        }

        #endregion Math

        #region Accessors

        /// <summary>
        /// Like every accessor below, this casts first and then reads, so an argument of another
        /// type throws InvalidCastException and a null argument throws NullReferenceException.
        /// </summary>
        internal static FensanorElement GetFensanorElement(object elementResult)
        {
            return ((FensanorElementResult)elementResult).Element;
        }

        /// <summary>
        /// Each element-result accessor needs its own result type, so a FensanorElementResult
        /// passed here fails the cast rather than returning a different element.
        /// </summary>
        internal static FensanorDndElement GetFensanorDndElement(object elementResult)
        {
            return ((FensanorDndElementResult)elementResult).Element;
        }

        internal static EgcodubelElement GetEgcodubelElement(object elementResult)
        {
            return ((EgcodubelElementResult)elementResult).Element;
        }

        internal static SollabexElement GetSollabexElement(object elementResult)
        {
            return ((SollabexElementResult)elementResult).Element;
        }

        internal static SollabexLightElement GetSollabexLightElement(object elementResult)
        {
            return ((SollabexLightElementResult)elementResult).Element;
        }

        /// <summary>
        /// The cast is to the IElementResult interface, so any implementing type is accepted,
        /// unlike the accessors that cast to a class.
        /// </summary>
        internal static void SetElementResultState(object elementResult, ElementResultState state)
        {
            ((IElementResult)elementResult).State = state;
        }

        /// <summary>
        /// The lookup by position is done by the ILoadCombinationResult itself, and the result is
        /// returned untyped. When it is an ElementPositionResult, it can be passed straight to
        /// GetElementPositionVerticalLoad.
        /// </summary>
        internal static object GetInterfacePositionResult(object loadCombinationResult, ElementPosition position)
        {
            return ((ILoadCombinationResult)loadCombinationResult).GetElementPositionResult(position);
        }

        internal static double GetElementPositionVerticalLoad(object elementPositionResult)
        {
            return ((ElementPositionResult)elementPositionResult).VerticalLoad;
        }

        /// <summary>
        /// The value returned is the FactorBd property of the BondStrengthResult.
        /// </summary>
        internal static double GetDesignBondStrength(object bondStrengthResult)
        {
            return ((BondStrengthResult)bondStrengthResult).FactorBd;
        }

        internal static double GetProofResistance(object proof)
        {
            return ((Proof)proof).Resistance;
        }

        /// <summary>
        /// This accessor and the following ones up to GetVarLoadSafetyFactor all read from the same
        /// ProjectPosition, so one object can be passed to each of them in turn.
        /// </summary>
        internal static LoadType GetProjectPositionLoadType(object position)
        {
            return ((ProjectPosition)position).LoadType;
        }

        internal static double GetProjectSafetyFactorSteel(object position)
        {
            return ((ProjectPosition)position).MaterialSafetyFactorSteel;
        }

        internal static double GetProjectReinforcementSafetyFactor(object position)
        {
            return ((ProjectPosition)position).MaterialSafetyFactorReinforcement;
        }

        /// <summary>
        /// The permanent-load and variable-load factors are separate properties, each with its own
        /// reduction and safety value, so each of the four getters returns a different number.
        /// </summary>
        internal static double GetPermLoadReductionFactor(object position)
        {
            return ((ProjectPosition)position).ReductionFactorPermLoad;
        }

        internal static double GetPermLoadSafetyFactor(object position)
        {
            return ((ProjectPosition)position).SafetyFactorPermLoad;
        }

        internal static double GetVarLoadReductionFactor(object position)
        {
            return ((ProjectPosition)position).ReductionFactorVarLoad;
        }

        internal static double GetVarLoadSafetyFactor(object position)
        {
            return ((ProjectPosition)position).SafetyFactorVarLoad;
        }

        /// <summary>
        /// SlabToSlabPosition and SlabToGirderPosition each have their own HeightOffset. A position
        /// of the other kind throws InvalidCastException here unless it derives from
        /// SlabToSlabPosition.
        /// </summary>
        internal static double GetSlabToSlabHeightOffset(object position)
        {
            return ((SlabToSlabPosition)position).HeightOffset;
        }

        internal static double GetSlabToGirderHeightOffset(object position)
        {
            return ((SlabToGirderPosition)position).HeightOffset;
        }

        /// <summary>
        /// Reads the horizontal offset that is specific to WallToEndOfWallPosition.
        /// </summary>
        internal static double GetWallToEndHorizontalOffset(object position)
        {
            return ((WallToEndOfWallPosition)position).HorizontalOffset;
        }

        /// <summary>
        /// Longitudinal and lateral friction factors are read from the same Country object through
        /// two separate properties.
        /// </summary>
        internal static double GetCountrySteelLongitudinalFriction(object country)
        {
            return ((Country)country).FrictionFactorSteelLongitudinal;
        }

        internal static double GetCountrySteelLateralFriction(object country)
        {
            return ((Country)country).FrictionFactorSteelLateral;
        }

        /// <summary>
        /// Width and length come from one ExpansionJointSection and are returned in whatever units
        /// the entity stores.
        /// </summary>
        internal static double GetExpansionJointWidth(object section)
        {
            return ((ExpansionJointSection)section).Width;
        }

        internal static double GetExpansionJointLength(object section)
        {
            return ((ExpansionJointSection)section).Length;
        }

        /// <summary>
        /// The node is returned as object so that it can be passed to the path-node thickness
        /// accessors, which cast it to ExpansionJointPathNode.
        /// </summary>
        internal static object GetExpansionJointStartNode(object section)
        {
            return ((ExpansionJointSection)section).StartNode;
        }

        internal static object GetExpansionJointEndNode(object section)
        {
            return ((ExpansionJointSection)section).EndNode;
        }

        /// <summary>
        /// Left and right concrete thicknesses are read independently, so the two sides of a joint
        /// node can differ.
        /// </summary>
        internal static double GetPathNodeLeftConcreteThickness(object node)
        {
            return ((ExpansionJointPathNode)node).ThicknessConcreteElementLeft;
        }

        internal static double GetPathNodeRightConcreteThickness(object node)
        {
            return ((ExpansionJointPathNode)node).ThicknessConcreteElementRight;
        }

        /// <summary>
        /// The DowelConnection accessors below read connection settings one property at a time,
        /// without checking them against each other.
        /// </summary>
        internal static double GetDowelLongitudinalMovement(object dowelConnection)
        {
            return ((DowelConnection)dowelConnection).LongitudinalMovement;
        }

        internal static bool HasDowelOptionalLoopReinforcement(object dowelConnection)
        {
            return ((DowelConnection)dowelConnection).HasOptionalLoopReinforcement;
        }

        internal static ConstantDowelElementSpacingType GetDowelConstantSpacingType(object dowelConnection)
        {
            return ((DowelConnection)dowelConnection).ConstantDowelElementSpacingType;
        }

        /// <summary>
        /// The custom spacing is read no matter which ConstantDowelElementSpacingType is set.
        /// </summary>
        internal static double GetDowelCustomSpacing(object dowelConnection)
        {
            return ((DowelConnection)dowelConnection).CustomDowelElementSpacing;
        }

        /// <summary>
        /// Top, bottom and side covers are three separate properties, each read by its own
        /// accessor.
        /// </summary>
        internal static double GetDowelConcreteCoverTop(object dowelConnection)
        {
            return ((DowelConnection)dowelConnection).ConcreteCoverTop;
        }

        internal static double GetDowelConcreteCoverBottom(object dowelConnection)
        {
            return ((DowelConnection)dowelConnection).ConcreteCoverBottom;
        }

        internal static double GetDowelConcreteCoverSide(object dowelConnection)
        {
            return ((DowelConnection)dowelConnection).ConcreteCoverSide;
        }

        /// <summary>
        /// Returns the row count as a signed int, unchanged.
        /// </summary>
        internal static int GetDowelElementRows(object dowelConnection)
        {
            return ((DowelConnection)dowelConnection).DowelElementRows;
        }

        /// <summary>
        /// The FensanorElement minimums are read straight from the element, without any comparison
        /// against the actual wall or slab.
        /// </summary>
        internal static double GetFensanorMinWallThickness(object element)
        {
            return ((FensanorElement)element).MinWallThickness;
        }

        internal static double GetFensanorMinSlabThickness(object element)
        {
            return ((FensanorElement)element).MinSlabThickness;
        }

        internal static double GetFensanorMinEdgeDistance(object element)
        {
            return ((FensanorElement)element).MinEdgeDistance;
        }

        internal static double GetFensanorMinEdgeDistanceOrthogonal(object element)
        {
            return ((FensanorElement)element).MinEdgeDistanceOrthogonal;
        }

        /// <summary>
        /// Unlike the diameter next to it, the minimum count is a uint, so callers work with it
        /// without going through ConvertDoubleToUInt.
        /// </summary>
        internal static uint GetFensanorSuspendedMinCount(object element)
        {
            return ((FensanorElement)element).SuspendedReinforcementMinCount;
        }

        internal static double GetFensanorSuspendedMinDiameter(object element)
        {
            return ((FensanorElement)element).SuspendedReinforcementMinDiameter;
        }

        /// <summary>
        /// The anchor body is returned untyped, and GetAnchorBodyEmbedmentLength casts it back to
        /// AnchorBody to read the embedment length.
        /// </summary>
        internal static object GetFensanorAnchorBody(object element)
        {
            return ((FensanorElement)element).AnchorBody;
        }

        internal static double GetAnchorBodyEmbedmentLength(object anchorBody)
        {
            return ((AnchorBody)anchorBody).EmbedmentLength;
        }

        internal static double GetFensanorDndMinSlabThickness(object element)
        {
            return ((FensanorDndElement)element).MinSlabThickness;
        }

        /// <summary>
        /// The value returned is the RearMetalSheetWidth of the FensanorDndElement.
        /// </summary>
        internal static double GetDndElementOuterDistance(object element)
        {
            return ((FensanorDndElement)element).RearMetalSheetWidth;
        }

        internal static double GetFensanorDndRearMetalSheetLength(object element)
        {
            return ((FensanorDndElement)element).RearMetalSheetLength;
        }

        internal static double GetFensanorDndFrontMetalSheetThickness(object element)
        {
            return ((FensanorDndElement)element).FrontMetalSheetThickness;
        }

        /// <summary>
        /// The EgcodubelElement accessors read the minimum slab thickness, the minimum dowel
        /// distance and the sleeve length from one element.
        /// </summary>
        internal static double GetEgcodubelMinSlabThickness(object element)
        {
            return ((EgcodubelElement)element).MinSlabThickness;
        }

        internal static double GetEgcodubelMinDowelDistance(object element)
        {
            return ((EgcodubelElement)element).MinDowelDistance;
        }

        internal static double GetEgcodubelSleeveLength(object element)
        {
            return ((EgcodubelElement)element).SleeveLength;
        }

        /// <summary>
        /// SollabexElement and SollabexLightElement are cast separately, so an element of one kind
        /// passed to the other's accessor throws InvalidCastException unless the types are related.
        /// </summary>
        internal static double GetSollabexMinSlabThickness(object element)
        {
            return ((SollabexElement)element).MinSlabThickness;
        }

        internal static double GetSollabexMinDistance(object element)
        {
            return ((SollabexElement)element).MinDistance;
        }

        internal static double GetSollabexLightMinSlabThickness(object element)
        {
            return ((SollabexLightElement)element).MinSlabThickness;
        }

        internal static double GetSollabexLightMinDistance(object element)
        {
            return ((SollabexLightElement)element).MinDistance;
        }

        /// <summary>
        /// Reads the AcousticBox flag for uplift forces as a plain bool.
        /// </summary>
        internal static bool GetAcousticBoxAllowsUplift(object acousticBox)
        {
            return ((AcousticBox)acousticBox).AllowsUpliftForces;
        }

        internal static double GetAcousticBoxMinSlabThickness(object acousticBox)
        {
            return ((AcousticBox)acousticBox).MinSlabThickness;
        }

        /// <summary>
        /// The eccentric minimum slab thickness is a property separate from MinSlabThickness, so
        /// each has its own accessor.
        /// </summary>
        internal static double GetAcousticBoxMinSlabThicknessExcentric(object acousticBox)
        {
            return ((AcousticBox)acousticBox).MinSlabThicknessExcentric;
        }

        internal static double GetAcousticBoxMinEdgeDistance(object acousticBox)
        {
            return ((AcousticBox)acousticBox).MinEdgeDistance;
        }

        internal static double GetAcousticBoxMinDistance(object acousticBox)
        {
            return ((AcousticBox)acousticBox).MinDistance;
        }

        /// <summary>
        /// Returns the Length of the AcousticBox, unchanged.
        /// </summary>
        internal static double GetAcousticBoxLength(object acousticBox)
        {
            return ((AcousticBox)acousticBox).Length;
        }

        #endregion Accessors
    }
}
