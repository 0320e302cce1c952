/*
 * Builds reinforcement drawing objects for a dowel calculation and supplies the transformation
 * sequences and small type, position and geometry helpers around them. CreateReinforcement picks a
 * value, and for some types an offset or related definition, from another reinforcement type. It
 * then fills a ReinforcementInfoPackage from this calculation's getters, swaps width, height and
 * spacings for the face-of-wall, wall-to-face-of-wall case, and maps the definition's type to one
 * concrete drawing class. The transform getters return iterator objects bound to this instance,
 * and the combine helpers prefix a point translation to every transformation. The static accessors
 * cast untyped position and connection objects to their concrete types.
 */
using devDept.Geometry;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DowelLayoutIterators
{
    abstract internal partial class DowelCalculationBase
    {

        /// <summary>
        /// Two switches on the same definition type run in order: the first chooses the value,
        /// offset and related definition fed into the package, and the second chooses the drawing
        /// class. Types with no case in the first switch (Suspended, SuspendedShearReinforcement,
        /// SuspendedGirder, SuspendedPos1, Loop) keep the default value. An unknown type reaches
        /// the throw only after the whole package has been built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ReinforcementBase CreateReinforcement(ReinforcementDefinition definition)
        {
            // The default value is the Suspended value, replaced by the Shear value when
            // GetIsEnabled() is true; the cases below may overwrite either.
            double value = ComputeReinforcementValue(ReinforcementType.Suspended);
            if (GetIsEnabled())
                value = ComputeReinforcementValue(ReinforcementType.Shear);
            // Unless a case sets them, the offset stays 0 and the related definition stays a
            // fresh, empty instance.
            double offset = 0d;
            ReinforcementDefinition relatedDefinition = new ReinforcementDefinition();
            switch (GetReinforcementType(definition))
            {
                // Several types draw with another type's value rather than their own: Horizontal
                // uses Vertical, SuspendedPos2 uses Pos4, SuspendedPos3 uses Pos1 and
                // SuspendedPos4 uses Pos3.
                case ReinforcementType.Horizontal:
                    value = ComputeReinforcementValue(ReinforcementType.Vertical);
                    break;
                case ReinforcementType.HorizontalApprovalSlabToWall:
                case ReinforcementType.HorizontalApprovalWallToWall:
                    value = ComputeReinforcementValue(ReinforcementType.SuspendedLocal);
                    break;
                case ReinforcementType.Longitudinal:
                    // On a girder side the girder value is used; otherwise the Suspended value,
                    // with a fallback below.
                    if (GetSideInstallation() == ElemSideInstallType.Girder)
                        value = ComputeReinforcementValue(ReinforcementType.SuspendedGirder);
                    else
                    {
                        value = ComputeReinforcementValue(ReinforcementType.Suspended);
                        // The fallback to the SuspendedShearReinforcement value happens only when
                        // the Suspended value is exactly zero, not merely small.
                        if (value == 0d)
                            value = ComputeReinforcementValue(ReinforcementType.SuspendedShearReinforcement);
                    }
                    break;
                case ReinforcementType.Shear:
                    // Shear keeps the default value and only looks up its related definition,
                    // which is passed on to the package.
                    relatedDefinition = FindReinforcementDefinition(ReinforcementType.SuspendedShearReinforcement);
                    break;
                case ReinforcementType.SuspendedLocal:
                    {
                        // The checks run in priority order: slab-to-wall approval first, then
                        // wall-to-wall, then plain Horizontal. A null result skips a check instead
                        // of throwing. Each break inside an if leaves the whole switch, so later
                        // assignments in this block are skipped.
                        ReinforcementResult result = GetResult();
                        if (result != null && result.ReinforcementDefinitions.Any(PredicateCache.Instance.IsTypeOne))
                        {
                            offset = ComputeReinforcementOffset(ReinforcementType.HorizontalApprovalSlabToWall);
                            value = ComputeReinforcementValue(ReinforcementType.HorizontalApprovalSlabToWall);
                            break;
                        }
                        // GetResult() is called again here rather than reusing the earlier local.
                        ReinforcementResult otherResult = GetResult();
                        if (otherResult != null && otherResult.ReinforcementDefinitions.Any(PredicateCache.Instance.IsTypeTwo))
                        {
                            offset = ComputeReinforcementOffset(ReinforcementType.HorizontalApprovalWallToWall);
                            value = ComputeReinforcementValue(ReinforcementType.HorizontalApprovalWallToWall);
                            break;
                        }
                        // Reached only when neither predicate matched or no result was available.
                        offset = ComputeReinforcementOffset(ReinforcementType.Horizontal);
                        value = ComputeReinforcementValue(ReinforcementType.Horizontal);
                    }
                    break;
                case ReinforcementType.SuspendedPos2:
                    value = ComputeReinforcementValue(ReinforcementType.SuspendedPos4);
                    break;
                case ReinforcementType.SuspendedPos3:
                    value = ComputeReinforcementValue(ReinforcementType.SuspendedPos1);
                    break;
                case ReinforcementType.SuspendedPos4:
                    value = ComputeReinforcementValue(ReinforcementType.SuspendedPos3);
                    break;
                case ReinforcementType.Vertical:
                    // The offset is placed past the SuspendedLocal bars: their offset plus twice
                    // their quantity, for example 30 + 5 × 2 = 40.
                    offset = ComputeReinforcementOffset(ReinforcementType.SuspendedLocal) + ComputeReinforcementQuantity(ReinforcementType.SuspendedLocal) * 2d;
                    value = ComputeReinforcementValue(ReinforcementType.SuspendedLocal);
                    break;
                case ReinforcementType.Cap:
                    value = ComputeReinforcementValue(ReinforcementType.Loop);
                    break;
            }

            // The package starts with the un-swapped mapping: width from the secondary base value,
            // height from the primary, and each spacing from its own effective spacing.
            ReinforcementInfoPackage package = new ReinforcementInfoPackage();
            SetPackageWidth(package, GetSecondaryBaseValue());
            SetPackageEdgeDistance(package, GetEdgeDistance());
            SetPackageHeight(package, GetPrimaryBaseValue());
            SetPackageSecondarySpacing(package, GetSecondaryEffectiveSpacing());
            SetPackageEdgeDistanceLimit(package, GetEdgeDistanceLimit());
            SetPackagePrimarySpacing(package, GetPrimaryEffectiveSpacing());
            SetPackageCoverDistance(package, GetCoverDistance());
            SetPackageLengthAllowance(package, GetLengthAllowance());
            SetPackageSpacingLimit(package, GetSpacingLimit());
            SetPackageResultValue(package, GetResultValue());
            SetPackageDefinition(package, definition);
            SetPackageMargin(package, GetMargin());
            SetPackageOffset(package, offset);
            SetPackageValue(package, value);
            SetPackageRelatedDefinition(package, relatedDefinition);
            package.Positions = GetShiftedDowelPositions();
            SetPackageResultKind(package, GetResultKind());
            SetPackageSide(package, GetSide());

            // This is the same condition as IsSideAndInstallationMatch(). It overwrites four
            // fields set just above, so it must stay after them.
            if (GetSideInstallation() == ElemSideInstallType.FaceOfWall &&
              GetInstallation() == InstallationType.WallToFaceOfWall)
            {
                SetPackagePrimarySpacing(package, GetSecondaryEffectiveSpacing());
                SetPackageSecondarySpacing(package, GetPrimaryEffectiveSpacing());
                SetPackageWidth(package, GetPrimaryBaseValue());
                SetPackageHeight(package, GetSecondaryBaseValue());
                // The direction is set only in the swapped case; other packages keep whatever
                // default the package has.
                SetPackageDirection(package, -1d);
            }

            // Each type maps to exactly one drawing class. Any type not listed throws
            // ArgumentOutOfRangeException.
            switch (GetReinforcementType(definition))
            {
                case ReinforcementType.Horizontal:
                    return new ReinforcementDrawing5.ReinforcementGeometry4(package);
                case ReinforcementType.HorizontalApprovalSlabToWall:
                    return new ReinforcementGeometry.ReinforcementLayout2(package);
                case ReinforcementType.HorizontalApprovalWallToWall:
                    return new ReinforcementDrawing.ReinforcementGeometry4(package);
                case ReinforcementType.Longitudinal:
                    return new ReinforcementGeometry2.ReinforcementDrawing7(package);
                case ReinforcementType.Shear:
                    return new ReinforcementDrawing7.ReinforcementGraphic(package);
                case ReinforcementType.Suspended:
                    return new ReinforcementDrawingModels.ReinforcementDrawing7(package);
                case ReinforcementType.SuspendedShearReinforcement:
                    return new ReinforcementDrawing3.ReinforcementGeometryBuilder(package);
                case ReinforcementType.SuspendedGirder:
                    return new ReinforcementDrawings2.RebarDrawing(package);
                case ReinforcementType.SuspendedLocal:
                    return new ReinforcementDrawing6.ReinforcementGeometry4(package);
                case ReinforcementType.SuspendedPos1:
                    return new Reinforcement.Visualization.ReinforcementVisual(package);
                case ReinforcementType.SuspendedPos2:
                    return new ReinforcementDrawings.ReinforcementGeometry4(package);
                case ReinforcementType.SuspendedPos3:
                    return new ReinforcementDrawing4.ReinforcementGeometry4(package);
                case ReinforcementType.SuspendedPos4:
                    return new ReinforcementGeometry3.ReinforcementShape(package);
                case ReinforcementType.Vertical:
                    return new ReinforcementDrawing8.ReinforcementLayout2(package);
                case ReinforcementType.Cap:
                    return new ReinforcementGeometry4.ReinforcementShape(package);
                case ReinforcementType.Loop:
                    return new ReinforcementDrawing2.ReinforcementGraphic(package);
                default:
                    throw new ArgumentOutOfRangeException("Unknown Reinforcement Type");
            }
        }

        /// <summary>
        /// Only GetElementPositions() is called now. The tolerance filter against the reference
        /// position and the Y-difference projection run each time the result is enumerated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected IEnumerable<double> SelectPositionValues(ElementPosition position)
        {
            PositionSelection selection = new PositionSelection();
            selection.ReferencePosition = position;
            return GetElementPositions().Where(selection.IsWithinTolerance).Select(selection.YDifference);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected IEnumerable<Transformation> EnumerateTransformations
          (ReinforcementDefinition definition, ElementPosition position)
        {
            // No transformation is computed here. The returned enumerator holds this instance, the
            // definition and the position, and does its work when iterated.
            ReinforcementTransformEnumerator enumerator = new ReinforcementTransformEnumerator(-2);
            enumerator.Source = this;
            enumerator.Definition = definition;
            enumerator.InputPosition = position;
            return enumerator;
        }

        /// <summary>
        /// True only for SuspendedPos3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsTypeEleven(ReinforcementType type) => type == ReinforcementType.SuspendedPos3;


        /// <summary>
        /// True only for SuspendedLocal and SuspendedPos2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsTypeEightOrTen(ReinforcementType type) => type == ReinforcementType.SuspendedLocal ||
          type == ReinforcementType.SuspendedPos2;

        /// <summary>
        /// Seven types count as standard; every other value, including unlisted ones, returns
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsStandardType(ReinforcementType type)
        {
            switch (type)
            {
                case ReinforcementType.HorizontalApprovalWallToWall:
                case ReinforcementType.Suspended:
                case ReinforcementType.SuspendedGirder:
                case ReinforcementType.SuspendedLocal:
                case ReinforcementType.SuspendedPos2:
                case ReinforcementType.Cap:
                case ReinforcementType.Loop:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only for SuspendedPos4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsTypeTwelve(ReinforcementType type) => type == ReinforcementType.SuspendedPos4;

        /// <summary>
        /// Both bounds are strict. A secondary spacing of 0, or one equal to the secondary base
        /// value, returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsWithinLength() => GetSecondaryEffectiveSpacing() > 0 && GetSecondaryEffectiveSpacing() < GetSecondaryBaseValue();

        /// <summary>
        /// Also used by CalculateOffsetTranslation, and tested inline in CreateReinforcement to
        /// decide the width/height and spacing swap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsSideAndInstallationMatch() => GetSideInstallation() == ElemSideInstallType.FaceOfWall &&
          GetInstallation() == InstallationType.WallToFaceOfWall;

        /// <summary>
        /// The point is built from X and Y only, so any Z of the node point is not carried over.
        /// GetNodePoint is called twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Point3D ToPoint3D(ExpansionJointPathNode node) =>
          new Point3D(GetNodePoint(node).X, GetNodePoint(node).Y);


        /// <summary>
        /// Yields one transformation per pair of dowel point and input transformation, grouped by
        /// point, so 3 points and 4 transformations give 12. Each is the translation from the
        /// origin to the point multiplied by the transformation. If there are no points the result
        /// is empty. The input is enumerated once per point, so a lazy input is re-evaluated each
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<Transformation> CombineWithPointTranslations(IEnumerable<Transformation> transformations)
        {
            List<Transformation> result = new List<Transformation>();
            foreach (Point3D point in EnumerateDowelPoints())
                foreach (Transformation transformation in transformations)
                    result.Add(new Translation(new Vector3D(Point3D.Origin, point)) * transformation);
            transformations = result;
            return transformations;
        }

        /// <summary>
        /// Same composition as CombineWithPointTranslations, but over the secondary points instead
        /// of the dowel points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<Transformation> CombineWithOffsetTranslations(IEnumerable<Transformation> transformations)
        {
            List<Transformation> result = new List<Transformation>();
            foreach (Point3D point in EnumerateSecondaryPoints())
                foreach (Transformation transformation in transformations)
                    result.Add(new Translation(new Vector3D(Point3D.Origin, point)) * transformation);
            transformations = result;
            return transformations;
        }

        /// <summary>
        /// The returned iterator receives this instance and the definition; the position argument
        /// is not given to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<Transformation> GetDefinitionTransforms
          (ReinforcementDefinition definition, ElementPosition position = null)
        {
            DefinitionTransformIterator iterator = new DefinitionTransformIterator(-2);
            iterator.outer = this;
            iterator.InputDefinition = definition;
            return iterator;
        }

        /// <summary>
        /// Returns a lazily evaluated iterator bound to this instance, the definition and the
        /// optional position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<Transformation> GetPositionTransforms
          (ReinforcementDefinition definition, ElementPosition position = null)
        {
            LongitudinalTransformIterator iterator = new LongitudinalTransformIterator(-2);
            iterator.Owner = this;
            iterator.Definition = definition;
            iterator.Position = position;
            return iterator;
        }

        /// <summary>
        /// Same binding pattern as GetPositionTransforms, with a different iterator type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<Transformation> GetPlacementTransforms
          (ReinforcementDefinition definition, ElementPosition position = null)
        {
            PlacementTransformIterator iterator = new PlacementTransformIterator(-2);
            iterator.Owner = this;
            iterator.Definition = definition;
            iterator.Position = position;
            return iterator;
        }

        /// <summary>
        /// Bound to this instance and the definition only; there is no position parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<Transformation> GetSideTransforms(ReinforcementDefinition definition)
        {
            SideTransformIterator iterator = new SideTransformIterator(-2);
            iterator.Owner = this;
            iterator.Definition = definition;
            return iterator;
        }

        /// <summary>
        /// In the default case the shift is along Z only: -primary spacing / 2 + offset, for
        /// example -200 / 2 + 20 = -80. In the face-of-wall, wall-to-face-of-wall case it shifts in
        /// Y and Z instead. With primary base 300, secondary base 250, margin 40 and result 20, Y =
        /// 10 + (125 - 40) = 95 and Z = 150 - 10 + (150 - 40) = 250.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Transformation CalculateOffsetTranslation()
        {
            if (!IsSideAndInstallationMatch())
                return new Translation(0, 0, -GetPrimaryEffectiveSpacing() / 2 + GetOffset());
            double primaryShift = GetPrimaryBaseValue() / 2 - GetMargin();
            double secondaryShift = GetSecondaryBaseValue() / 2 - GetMargin();
            return new Translation(0, GetResultValue() / 2 + secondaryShift, GetPrimaryBaseValue() / 2 - GetResultValue() / 2 + primaryShift);
        }

        /// <summary>
        /// True when the position's flag equals GetIsEnabled(), whether both are true or both are
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MatchesPositionType(ElementPosition position) =>
          GetPositionFlag(position) == GetIsEnabled();


        /// <summary>
        /// Performs the same comparison as MatchesPositionType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MatchesPositionKind(ElementPosition position) =>
          GetPositionFlag(position) == GetIsEnabled();

        /// <summary>
        /// Delegates entirely to Startup.Bootstrap.Initialize().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeServices() { Startup.Bootstrap.Initialize(); }

        /// <summary>
        /// The argument must be a ProjectPosition. Another runtime type throws
        /// InvalidCastException, and null throws NullReferenceException on the member access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static InstallationType GetInstallationType(object position) { return ((ProjectPosition)position).InstallationType; }

        /// <summary>
        /// Passes both arguments straight to GetSideInstallType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ElemSideInstallType GetElemSideInstallType(ElementSide side, InstallationType installationType) { return GetSideInstallType(side, installationType); }

        /// <summary>
        /// This and the next two accessors require a WallToFaceOfWallPosition and follow the same
        /// cast rules as GetInstallationType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetWallJointPosition(object position) { return ((WallToFaceOfWallPosition)position).JointPosition; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetWallLength(object position) { return ((WallToFaceOfWallPosition)position).WallLength; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetWallThickness(object position) { return ((WallToFaceOfWallPosition)position).WallThickness; }

        /// <summary>
        /// This and the next two accessors require a SlabToWallPosition and fail the same way on
        /// other types or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSlabJointPosition(object position) { return ((SlabToWallPosition)position).JointPosition; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSlabWallHeight(object position) { return ((SlabToWallPosition)position).WallHeight; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetSlabWallThickness(object position) { return ((SlabToWallPosition)position).WallThickness; }

        /// <summary>
        /// The argument must be a DowelConnection. The section is returned as object, so callers
        /// cast it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExpansionJointSection(object connection) { return ((DowelConnection)connection).ExpansionJointSection; }

    }
}
