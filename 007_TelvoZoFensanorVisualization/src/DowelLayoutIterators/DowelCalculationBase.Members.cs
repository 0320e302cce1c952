using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using torronia.Toolkit.Geometry;

namespace DowelLayoutIterators
{
    /// <summary>Members the other parts of <see cref="DowelCalculationBase"/> call: entity getters, package setters, iterators.</summary>
    internal abstract partial class DowelCalculationBase
    {
        internal static double GetSlabWallLength(object position) { return GetSlabWallHeight(position); }

        internal static double GetSlabToSlabDistance(object position) { return ((SlabToSlabPosition)position).HeightOffset; }

        internal static double GetSlabToGirderDistance(object position) { return ((SlabToGirderPosition)position).HeightOffset; }

        internal static double GetWallEndDistance(object position) { return ((WallToEndOfWallPosition)position).HorizontalOffset; }

        internal static double GetJointSectionLength(object section) { return ((ExpansionJointSection)section).Length; }

        internal static double GetConnectionCover(object connection) { return ((DowelConnection)connection).ConcreteCoverSide; }

        internal static double GetConnectionLengthAllowance(object connection) { return ((DowelConnection)connection).ConcreteCoverTop; }

        internal static double GetConnectionSpacingLimit(object connection) { return ((DowelConnection)connection).ConcreteCoverBottom; }

        internal static object GetDowelSystemElement(object elementResult) { return ((IElementResult)elementResult).DowelSystemElement; }

        internal static ReinforcementType GetReinforcementType(object definition) { return ((ReinforcementDefinition)definition).ReinforcementType; }

        internal static bool GetPositionFlag(object position) { return ((ElementPosition)position).IsHorizontalLoadDowel; }

        internal static Point2d GetNodePoint(object node) { return ((ExpansionJointPathNode)node).Position; }

        /// <summary>Height of the connection: the thickness both concrete parts share at the section, less their offset.</summary>
        internal static double CalculateResultValue(object section, double distance)
        {
            var jointSection = (ExpansionJointSection)section;
            return Math.Min(jointSection.MinConcreteThicknessLeft, jointSection.MinConcreteThicknessRight) - Math.Abs(distance);
        }

        protected static bool IsUndefined(double value) { return double.IsNaN(value); }

        protected static double LimitSpacing(double spacing, double limit) { return Math.Min(spacing, limit); }

        /// <summary>Position of the joint on the wall (the projected length); the reinforcement is placed from it.</summary>
        protected double GetMargin() { return GetProjectedLength(); }

        protected double GetReinforcementYAlignment() { return GetProjectedLength(); }

        protected double GetReinforcementCover() { return GetCoverDistance(); }

        /// <summary>Selects the reinforcement results of the element side.</summary>
        private void OnSideChanged()
        {
            IElementResult source = GetSourceResult();
            Func<ElementPosition, ReinforcementResultType, ReinforcementResult> selector;
            if (GetSide() == ElementSide.Left)
                selector = source.GetReinforcementResultLeft;
            else
                selector = source.GetReinforcementResultRight;
            SetResultSelector(selector);

            ElementPosition position = GetElementPositions().FirstOrDefault(MatchesPositionKind);
            SetResult(position == null ? null : selector(position, GetResultKind()));
        }

        private static void SetPackageWidth(ReinforcementInfoPackage package, double value) { package.ActualConcreteElementLength = value; }

        private static void SetPackageHeight(ReinforcementInfoPackage package, double value) { package.ActualConcreteElementHeight = value; }

        private static void SetPackageEdgeDistance(ReinforcementInfoPackage package, double value) { package.ActualConcreteElementDepth = value; }

        private static void SetPackagePrimarySpacing(ReinforcementInfoPackage package, double value) { package.DrawnConcreteElementHeight = value; }

        private static void SetPackageSecondarySpacing(ReinforcementInfoPackage package, double value) { package.DrawnConcreteElementLength = value; }

        private static void SetPackageEdgeDistanceLimit(ReinforcementInfoPackage package, double value) { package.DrawnConcreteElementDepth = value; }

        private static void SetPackageCoverDistance(ReinforcementInfoPackage package, double value) { package.ConcreteCoverSide = value; }

        private static void SetPackageLengthAllowance(ReinforcementInfoPackage package, double value) { package.ConcreteCoverTop = value; }

        private static void SetPackageSpacingLimit(ReinforcementInfoPackage package, double value) { package.ConcreteCoverBottom = value; }

        private static void SetPackageResultValue(ReinforcementInfoPackage package, double value) { package.ConnectionHeight = value; }

        private static void SetPackageMargin(ReinforcementInfoPackage package, double value) { package.FaceOfWallJointPosition = value; }

        private static void SetPackageDefinition(ReinforcementInfoPackage package, ReinforcementDefinition value) { package.Definition = value; }

        private static void SetPackageRelatedDefinition(ReinforcementInfoPackage package, ReinforcementDefinition value) { package.InfluencingReinforcement = value; }

        private static void SetPackageOffset(ReinforcementInfoPackage package, double value) { package.InfluencingSpacing = value; }

        private static void SetPackageValue(ReinforcementInfoPackage package, double value) { package.InfluencingBarDiameter = value; }

        private static void SetPackageResultKind(ReinforcementInfoPackage package, ReinforcementResultType value) { package.ReinforcementResultType = value; }

        private static void SetPackageSide(ReinforcementInfoPackage package, ElementSide value) { package.Side = value; }

        private static void SetPackageDirection(ReinforcementInfoPackage package, double value) { package.OffsetOrientation = value; }

        /// <summary>The dowels of one column (same X, same kind) as the reference position.</summary>
        private sealed class PositionSelection
        {
            public ElementPosition ReferencePosition;

            public bool IsWithinTolerance(ElementPosition position)
            {
                return position.IsHorizontalLoadDowel == ReferencePosition.IsHorizontalLoadDowel && Math.Abs(position.X - ReferencePosition.X) < 0.1;
            }

            public double YDifference(ElementPosition position)
            {
                return ReferencePosition.Y - position.Y;
            }
        }

        private sealed partial class ReinforcementTransformEnumerator
        {
            private int state;
            private Transformation current;
            private int initialThreadId;
            private IEnumerator<double> offsetEnumerator;
            private Transformation baseTransform;
            private IEnumerator<Transformation> transformEnumerator;
            private ElementPosition position;
            private ReinforcementDefinition definition;

            public DowelCalculationBase Source;
            public ReinforcementDefinition Definition;
            public ElementPosition InputPosition;
        }

        // The iterators below take the compiler's start state (-2) like the decompiled ones; they hand on to the source forms.

        /// <summary>Transforms of a reinforcement along the joint, at the X of a dowel position.</summary>
        private sealed class LongitudinalTransformIterator : IEnumerable<Transformation>
        {
            public DowelCalculationBase Owner;
            public ReinforcementDefinition Definition;
            public ElementPosition Position;

            public LongitudinalTransformIterator(int state) { }

            public IEnumerator<Transformation> GetEnumerator() { return Owner.GetConnectorTransformationsOnPosition(Definition, Position).GetEnumerator(); }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        /// <summary>Transforms of a reinforcement placed at a dowel position (X and Y).</summary>
        private sealed class PlacementTransformIterator : IEnumerable<Transformation>
        {
            public DowelCalculationBase Owner;
            public ReinforcementDefinition Definition;
            public ElementPosition Position;

            public PlacementTransformIterator(int state) { }

            public IEnumerator<Transformation> GetEnumerator() { return Owner.GetConnectorTransformationsOnOpposite(Definition, Position).GetEnumerator(); }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        /// <summary>Transforms of a reinforcement repeated at every dowel column along the side.</summary>
        private sealed class SideTransformIterator : IEnumerable<Transformation>
        {
            public DowelCalculationBase Owner;
            public ReinforcementDefinition Definition;

            public SideTransformIterator(int state) { }

            public IEnumerator<Transformation> GetEnumerator()
            {
                foreach (Transformation transform in Owner.CombineWithOffsetTranslations(Owner.CreateReinforcement(Definition).GetTransforms()))
                {
                    yield return Owner.CalculateOffsetTranslation() * (Transformation)transform.Clone();
                }
            }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }
    }

    /// <summary>Predicates over reinforcement definitions.</summary>
    internal sealed class PredicateCache
    {
        public static readonly PredicateCache Instance = new PredicateCache();

        public bool IsTypeOne(ReinforcementDefinition definition) { return definition.ReinforcementType == ReinforcementType.HorizontalApprovalSlabToWall; }

        public bool IsTypeTwo(ReinforcementDefinition definition) { return definition.ReinforcementType == ReinforcementType.HorizontalApprovalWallToWall; }
    }
}

namespace Startup
{
    /// <summary>Start-up of the visualization services: the colour table.</summary>
    internal static class Bootstrap
    {
        internal static void Initialize()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThemeHost.ThemeBootstrap).TypeHandle);
        }
    }
}
