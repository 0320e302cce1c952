/*
 * Computes the dowel design result for one expansion-joint section. It picks the dowel element for
 * the given result type, scales a steel proof resistance by the allowed utilization, builds load
 * combinations and finds the governing vertical and horizontal ones. It then stops early if there
 * is no relevant load or the element does not fit on a side. Otherwise it places vertical and then
 * horizontal dowels through one DowelSpacingFactory, records spacings and designs reinforcement
 * per attachment side. Each outcome is reported in elementResult.State, with early returns leaving
 * the first non-Ok state in place; MinimumGap supplies the smallest spacing between placed dowels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
  public partial class CalculationService
  {

    #region Public methods

    /// <summary>
    /// Mutates and returns the same elementResult instance, so the caller sees State and positions
    /// on its own object. State starts as Ok, and every later step that sets another state returns
    /// at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ElementResult CalculateElementResult(ProjectPosition projectPosition, ElementResult elementResult, ExpansionJointSection jointSection)
    {
      elementResult.State = ElementResultState.Ok;

      // The type tests below are separate ifs, not else-ifs, so a result matching several types
      // keeps the element from the last matching test. A result matching none leaves dowel null,
      // which is still passed to the steel proof and the later computations.
      DowelSystemElement dowel = null;
      bool isDnd = false;

      if (elementResult is FensanorElementResult)
        dowel = (DowelSystemElement) GetFensanorElement(elementResult);

      if (elementResult is FensanorDndElementResult)
      {
        dowel = (DowelSystemElement) GetFensanorDndElement(elementResult);
        isDnd = true;

        // A DND element needs design loads, so a project whose loads are characteristic ends here
        // before any proof or placement work.
        if (GetProjectPositionLoadType(projectPosition) == LoadType.Characteristic)
        {
          elementResult.State = ElementResultState.DesignLoadNotDefinedForDndElem;
          return elementResult;
        }
      }

      if (elementResult is EgcodubelElementResult)
        dowel = (DowelSystemElement) GetEgcodubelElement(elementResult);

      if (elementResult is SollabexElementResult)
        dowel = (DowelSystemElement) GetSollabexElement(elementResult);

      if (elementResult is SollabexLightElementResult)
        dowel = (DowelSystemElement) GetSollabexLightElement(elementResult);

      // proofFactor is filled as an out value by ComputeSteelProof and later passed on to the
      // governing-load selection.
      double proofFactor = 0.0;
      // The resistance is scaled by MaxAllowedUtilization read as a percentage; for example 90
      // gives 0.9 times the resistance from GetProofResistance.
      double proofResistance = MaxAllowedUtilization / 100.0 * GetProofResistance(DesignService.ComputeSteelProof(dowel, GetProjectSafetyFactorSteel(projectPosition),
        GetExpansionJointWidth(jointSection), GetDowelConnectionMovementType(jointSection.DowelConnection), GetDowelLongitudinalMovement(jointSection.DowelConnection),
        GetCountrySteelLongitudinalFriction(Country), GetCountrySteelLateralFriction(Country), out proofFactor,
        GetProjectReinforcementSafetyFactor(projectPosition), HasDowelOptionalLoopReinforcement(jointSection.DowelConnection)));

      Dictionary<LoadCombinationType, List<LoadCombination>>
        loadCombinations = CreateLoadCombinations(jointSection.DowelConnection, GetProjectPositionLoadType(projectPosition), dowel, GetPermLoadReductionFactor(projectPosition),
          GetPermLoadSafetyFactor(projectPosition), GetVarLoadReductionFactor(projectPosition), GetVarLoadSafetyFactor(projectPosition));

      Dictionary<LoadCombinationType, double> verticalLoadResult, horizontalLoadResult;
      LoadCombinationType verticalLoadCombType, horizontalLoadCombType;

      // Yields per-combination vertical and horizontal results plus the governing combination type
      // for each; the indexers below assume both governing types exist as keys in their
      // dictionaries.
      DetermineGoverningLoadCombinations(loadCombinations, out verticalLoadResult, out horizontalLoadResult, out verticalLoadCombType, out horizontalLoadCombType,
        isDnd, proofResistance, proofFactor);

      // Loads below 0.001 count as none. Plate-to-plate fails only when both directions are below
      // the threshold, slab-to-wall and slab-to-girder check only the vertical load, and wall
      // installations check only the horizontal load. Any other installation type skips this
      // check.
      switch (projectPosition.InstallationType)
      {
        case InstallationType.PlateToPlate:
          if (verticalLoadResult[verticalLoadCombType] < 0.001 & horizontalLoadResult[horizontalLoadCombType] < 0.001)
          {
            elementResult.State = ElementResultState.NoLoadDefined;
            return elementResult;
          }
          break;

        case InstallationType.PlateToWall:
        case InstallationType.PlateToGirder:
          if (verticalLoadResult[verticalLoadCombType] < 0.001)
          {
            elementResult.State = ElementResultState.NoLoadDefined;
            return elementResult;
          }
          break;

        case InstallationType.WallToEndOfWall:
        case InstallationType.WallToFaceOfWall:
          if (horizontalLoadResult[horizontalLoadCombType] < 0.001)
          {
            elementResult.State = ElementResultState.NoLoadDefined;
            return elementResult;
          }
          break;
      }

      // Maps side keys 1 and 2 to how each side of the element is attached. Later lookups cast
      // ElementSide to int, so those casts must give 1 or 2, and an installation type not listed
      // here leaves the map empty, making those lookups throw KeyNotFoundException.
      var attachmentsDictionary = new Dictionary<int, ElemSideInstallType>();

      switch (projectPosition.InstallationType)
      {
        case InstallationType.WallToFaceOfWall:
          attachmentsDictionary.Add(1, ElemSideInstallType.EndOfWall);
          attachmentsDictionary.Add(2, ElemSideInstallType.FaceOfWall);
          break;

        case InstallationType.PlateToGirder:
          attachmentsDictionary.Add(1, ElemSideInstallType.Plate);
          attachmentsDictionary.Add(2, ElemSideInstallType.Girder);
          break;

        case InstallationType.WallToEndOfWall:
          attachmentsDictionary.Add(1, ElemSideInstallType.EndOfWall);
          attachmentsDictionary.Add(2, ElemSideInstallType.EndOfWall);
          break;

        case InstallationType.PlateToPlate:
          attachmentsDictionary.Add(1, ElemSideInstallType.Plate);
          attachmentsDictionary.Add(2, ElemSideInstallType.Plate);
          break;

        case InstallationType.PlateToWall:
          attachmentsDictionary.Add(1, ElemSideInstallType.Plate);
          attachmentsDictionary.Add(2, ElemSideInstallType.FaceOfWall);
          break;
      }

      double firstJointValue = ComputeTotalLength(jointSection);
      double secondJointValue = ComputeTotalDepth(jointSection);
      // The smaller of total length and depth bounds both the spacing and the element capacity;
      // for example a length of 3000 and depth of 250 give 250.
      double minJointValue = Math.Min(firstJointValue, secondJointValue);
      double dowelSpacing = GetConstantSpacing(GetDowelConstantSpacingType(jointSection.DowelConnection), GetDowelCustomSpacing(jointSection.DowelConnection), minJointValue);
      double elementCapacity = ComputeElementCapacity(dowel, minJointValue);
      // Each of the three minimums takes the smaller of the two variants returned for the true and
      // false arguments.
      double minEvaluation = Math.Min(ComputeDowelEdgeDistance(dowel, true), ComputeDowelEdgeDistance(dowel, false));
      double minEvaluationAlt = Math.Min(ComputeDowelSpacingMinimum(dowel, true), ComputeDowelSpacingMinimum(dowel, false));
      double minEvaluationOther = Math.Min(ComputeDowelSideDistance(dowel, true), ComputeDowelSideDistance(dowel, false));

      bool allElementsFit = true;
      bool elementFits = true;

      // Only slab-to-slab and slab-to-girder positions get a height offset, and only
      // wall-to-end-of-wall positions get a horizontal offset; all others use 0.
      double heightOffset = projectPosition is SlabToSlabPosition ? GetSlabToSlabHeightOffset(projectPosition) : 0.0;
      if (projectPosition is SlabToGirderPosition)
        heightOffset = GetSlabToGirderHeightOffset(projectPosition);

      double horizontalOffset = 0.0;
      if (projectPosition is WallToEndOfWallPosition)
        horizontalOffset = GetWallToEndHorizontalOffset(projectPosition);

      // One factory carries the joint geometry, capacity, spacing limits and governing vertical
      // combinations through the fit check and both placement passes.
      var spacingFactory = new DowelSpacingFactory(GetExpansionJointWidth(jointSection), GetExpansionJointLength(jointSection), elementCapacity, dowelSpacing,
        minEvaluation, minEvaluationAlt, minEvaluationOther, loadCombinations[verticalLoadCombType]);

      foreach (ElementSide elementSide in Enum.GetValues(typeof(ElementSide)))
      {
        // Only Sollabex and Sollabex Light elements treat the right side as a second side.
        bool isSecondSide = (dowel is SollabexElement || dowel is SollabexLightElement) && elementSide == ElementSide.Right;

        elementFits = spacingFactory.CheckIfElementFits(projectPosition, dowel, jointSection, attachmentsDictionary[(int) elementSide], elementSide,
          heightOffset, verticalLoadResult[verticalLoadCombType], horizontalLoadResult[horizontalLoadCombType], isSecondSide);

        allElementsFit &= elementFits;
        // Because the flag is checked after each side, the first side that does not fit ends the
        // calculation with ElemDoesntFit.
        if (!allElementsFit)
        {
          elementResult.State = ElementResultState.ElemDoesntFit;
          return elementResult;
        }
      }

      // The combination results are created before any earlier results are cleared from
      // elementResult.
      Dictionary<LoadCombinationType, LoadCombinationResult> loadCombinationResults = CreateLoadCombinationResults(loadCombinations, elementResult);

      bool horizontalPlacementFlag = false;
      bool hasExistingPositions = false;

      // A recalculation on a result that already has positions clears the old load combination and
      // reinforcement results, and the placement calls are told about the existing positions.
      if (elementResult.Positions.Count() != 0)
      {
        hasExistingPositions = true;
        elementResult.ClearLoadCombinationResults();
        elementResult.ClearReinforcementResults();
      }

      // For wall installations the horizontal results and governing type replace the vertical
      // ones, so the vertical placement pass and the later wall reinforcement design use the
      // horizontal governing load. The fit check above has already used the original vertical
      // value.
      switch (projectPosition.InstallationType)
      {
        case InstallationType.WallToEndOfWall:
        case InstallationType.WallToFaceOfWall:
          verticalLoadResult = horizontalLoadResult;
          verticalLoadCombType = horizontalLoadCombType;
          break;
      }

      // Placement can set a failure state on elementResult, so State is checked after each pass.
      // Horizontal placement runs second and receives the vertical positions.
      List<ElementPosition> verticalElementPositions = spacingFactory.PlaceVerticalLoadDowelsInJoint(projectPosition, elementResult, jointSection, dowel,
        loadCombinations, verticalLoadResult, loadCombinationResults, verticalLoadCombType, proofResistance, heightOffset, hasExistingPositions);

      if (elementResult.State != ElementResultState.Ok)
        return elementResult;

      List<ElementPosition> horizontalElementPositions = spacingFactory.PlaceHorizontalLoadDowelsInJoint(projectPosition, elementResult, jointSection,
        loadCombinations, horizontalLoadResult, loadCombinationResults, horizontalLoadCombType, verticalElementPositions, proofResistance, heightOffset,
        hasExistingPositions, horizontalPlacementFlag);

      if (elementResult.State != ElementResultState.Ok)
        return elementResult;

      // A null list means a pass placed nothing; failure is reported only when both passes
      // produced none.
      if (verticalElementPositions == null && horizontalElementPositions == null)
      {
        elementResult.State = ElementResultState.DowelPlacementFailed;
        return elementResult;
      }

      // Spacing data comes from the X coordinates of all positions now stored in elementResult,
      // the smallest gap between neighbours and the smallest edge distance.
      PopulateDowelSpacings(projectPosition, jointSection, dowel, attachmentsDictionary, projectPosition.InstallationType,
        MinimumGap(elementResult.Positions.ToList().ConvertAll(position => position.X)), dowelSpacing,
        GetMinimumEdgeDistance(elementResult.Positions.ToList().ConvertAll(position => position.X), jointSection),
        firstJointValue, secondJointValue, minJointValue, heightOffset, horizontalOffset, elementResult);

      // Set once a plate side has been handled and never reset, so later sides are designed
      // knowing a plate side was already processed.
      bool plateSideProcessed = false;

      foreach (int side in attachmentsDictionary.Keys)
      {
        bool isSecondSide = (dowel is SollabexElement || dowel is SollabexLightElement) && side == 2;

        // Each attachment type routes to its own reinforcement routine. Plate sides design
        // vertical reinforcement and, if State is still Ok, horizontal reinforcement with one row
        // between the top and bottom covers. End-of-wall sides use the side cover for both covers
        // and the configured row count.
        if (attachmentsDictionary[side] == ElemSideInstallType.Plate)
        {
          plateSideProcessed = true;

          if (verticalElementPositions != null)
            CalculateDowelReinforcement(dowel, verticalElementPositions.ConvertAll(position => position.X), jointSection, elementResult, projectPosition, side, isSecondSide);

          if (horizontalElementPositions != null && elementResult.State == ElementResultState.Ok)
          {
            double concreteCoverTop = GetDowelConcreteCoverTop(jointSection.DowelConnection);
            double concreteCoverBottom = GetDowelConcreteCoverBottom(jointSection.DowelConnection);
            DesignDowelReinforcement(dowel, horizontalElementPositions, horizontalLoadResult, elementResult, jointSection, projectPosition, side, 1,
              concreteCoverTop, concreteCoverBottom, plateSideProcessed);
          }
        }
        else if (attachmentsDictionary[side] == ElemSideInstallType.EndOfWall)
        {
          double concreteCoverSide = GetDowelConcreteCoverSide(jointSection.DowelConnection);
          double concreteCoverOtherSide = GetDowelConcreteCoverSide(jointSection.DowelConnection);
          DesignDowelReinforcement(dowel, verticalElementPositions, verticalLoadResult, elementResult, jointSection, projectPosition, side,
            GetDowelElementRows(jointSection.DowelConnection), concreteCoverSide, concreteCoverOtherSide, plateSideProcessed);
        }
        else if (attachmentsDictionary[side] == ElemSideInstallType.FaceOfWall)
        {
          if (verticalElementPositions != null)
            DesignDowelReinforcement(projectPosition, jointSection, verticalLoadResult, elementResult, side, dowel,
              verticalElementPositions.ConvertAll(position => position.X), GetDowelElementRows(jointSection.DowelConnection), isSecondSide);
        }
        else if (attachmentsDictionary[side] == ElemSideInstallType.Girder)
        {
          // Girder reinforcement is skipped for FensanorDnd elements and when vertical placement
          // produced no positions.
          if (!(dowel is FensanorDndElement) && verticalElementPositions != null)
            CalculateReinforcement(dowel, jointSection, elementResult, projectPosition, side, verticalElementPositions.ConvertAll(position => position.X), isSecondSide);
        }

        // A failure set by any side's reinforcement design stops the loop before the next side is
        // processed.
        if (elementResult.State != ElementResultState.Ok)
          return elementResult;
      }

      return elementResult;
    }

    #endregion


    /// <summary>
    /// Returns the smallest difference between consecutive entries in list order. For example [0,
    /// 150, 250, 400] gives gaps 150, 100 and 150, so 100. A null list or one with fewer than two
    /// entries returns NaN.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static double MinimumGap(List<double> positions)
    {
      if (positions != null && positions.Count > 1)
      {
        double minimumGap = double.PositiveInfinity;
        for (int index = 0; index < positions.Count - 1; index++)
          minimumGap = Math.Min(minimumGap, positions[index + 1] - positions[index]);
        return minimumGap;
      }

      return double.NaN;
    }
  }
}
