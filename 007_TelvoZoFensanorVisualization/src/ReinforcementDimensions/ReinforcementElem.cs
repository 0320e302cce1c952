/*
 * Turns reinforcement dimension lines into pairs of a blanked LinearDim and a separate Text
 * entity, and spreads them out so the labels do not sit on top of each other. LayoutDimensions
 * asks a ReinforcementBase built for the element for its dimension lines, applies the
 * installation-dependent correction from ComputeTextTransform to each, then splits and appends it
 * to the shared _entities list via TransformEntities. Pairs build up over repeated
 * LayoutDimensions calls until ResetPairs clears them. EnumerateEntities first moves close pairs
 * apart with ResolveOverlaps, then yields each dimension followed by its text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry;
using TelvoZo.Fensanor.Visualization.Geometry.Reinforcement;
using DowelLayoutIterators;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ReinforcementDimensions
{
    /// <summary>
    /// Holds the per-element dimension pairs and derives its spacings, edge limits and installation
    /// kind from the DowelCalculationBase state passed to the constructor.
    /// </summary>
    class DimensionTextArranger : DowelCalculationBase
    {
        /// <summary>
        /// Each tuple keeps a cloned dimension whose own text is blanked, together with the Text
        /// entity that replaces that text; insertion order is also the output order.
        /// </summary>
        private LinkedList<Tuple<LinearDim, Text>> _entities;

        private double linearDimSpace;

        public DimensionTextArranger(ProjectPosition position, IElementResult elementResult, DowelConnection dowelConnection, ElementSide elementSide, InstallationType installationType, ReinforcementResultType resultType, bool enabled)
            : base(position, elementResult, dowelConnection, elementSide, installationType, resultType, enabled)
        {
            // Creates the list that LayoutDimensions appends to; until this runs, _entities is
            // null.
            ResetPairs();
            // the text height of the reinforcement drawings (ReinforcementBase.TextHeight)
            TextScale = 8;
        }

        /// <summary>
        /// Height given to every generated Text and to the view provider; the text offsets and the
        /// overlap shift are multiples of it.
        /// </summary>
        public double TextScale
        {
            get { return linearDimSpace; }
            set { linearDimSpace = value; }
        }

        /// <summary>
        /// Compares every ordered pair, so each pair of entries is checked in both orders. Of two
        /// pairs whose dimension lines lie closer than a text height, the one with the larger
        /// Distance is moved outward. Only the moved pairs are checked again in the recursive call;
        /// a pair moved more than once is added to that list once per move.
        /// </summary>
        public static void ResolveOverlaps(LinkedList<Tuple<LinearDim, Text>> losEntities)
        {
            LinkedList<Tuple<LinearDim, Text>> loToTranslate = new LinkedList<Tuple<LinearDim, Text>>();

            foreach (Tuple<LinearDim, Text> entity in losEntities)
            {
                foreach (Tuple<LinearDim, Text> entity_2 in losEntities)
                {
                    if (entity == entity_2) continue;

                    if (AreEntitiesClose(entity, entity_2))
                    {
                        if (entity.Item1.Distance > entity_2.Item1.Distance)
                        {
                            TranslateUpwards(entity);

                            loToTranslate.AddLast(entity);                           
                        }
                        else
                        {
                            TranslateUpwards(entity_2);

                            loToTranslate.AddLast(entity_2);                            
                        }
                    }
                }
            }

            if (loToTranslate.Count > 0)
            {
                ResolveOverlaps(loToTranslate);
            }
        }

        /// <summary>
        /// Moves both the dimension line and its text outward by 2.5 text heights, e.g. 20 units
        /// when the height is 8.
        /// </summary>
        private static void TranslateUpwards(Tuple<LinearDim, Text> entity)
        {
            Vector3D coVector = GetDirectrixVector(entity.Item1);

            Translation translation = new Translation(coVector * entity.Item2.Height * 2.5);

            entity.Item1.DimLinePosition.TransformBy(translation);

            entity.Item2.TransformBy(translation);
        }

        /// <summary>
        /// Adds the vectors from the dimension line position to both extension points, normalizes
        /// the sum and reverses it. The result is a unit vector pointing away from the measured
        /// points, past the dimension line.
        /// </summary>
        private static Vector3D GetDirectrixVector(Object entity)
        {
            Vector3D edgeVector = new Vector3D(((LinearDim)entity).DimLinePosition, ((LinearDim)entity).ExtLine1);
            Vector3D perpendicularVector = new Vector3D(((LinearDim)entity).DimLinePosition, ((LinearDim)entity).ExtLine2);
            Vector3D directrixVector = edgeVector + perpendicularVector;

            directrixVector.Normalize();
            return directrixVector * (-1);
        }

        /// <summary>
        /// Closeness is judged only against the first pair's text height.
        /// </summary>
        private static bool AreEntitiesClose(Tuple<LinearDim, Text> entity, Tuple<LinearDim, Text> entity_2)
        {
            return entity.Item1.DimLinePosition.DistanceTo(entity_2.Item1.DimLinePosition) < entity.Item2.Height;
        }

        /// <summary>
        /// Maps each reinforcement type to the axis it is measured along; any type not listed falls
        /// back to Direct.
        /// </summary>
        private MeasuringAxis GetMeasuringAxis(ReinforcementType element)
        {
            switch (element)
            {
                case ReinforcementType.Longitudinal:
                case ReinforcementType.Horizontal:
                    return MeasuringAxis.X;
                case ReinforcementType.HorizontalApprovalSlabToWall:
                case ReinforcementType.HorizontalApprovalWallToWall:
                case ReinforcementType.Cap:
                case ReinforcementType.SuspendedGirder:
                case ReinforcementType.Loop:
                case ReinforcementType.Suspended:
                    return MeasuringAxis.Y;
                case ReinforcementType.Vertical:
                    return MeasuringAxis.Z;
                default:
                    return MeasuringAxis.Direct;
            }
        }

        /// <summary>
        /// Exact vector comparison: only plane normals of exactly plus or minus Y (plate-to-plate,
        /// plate-to-wall) or plus or minus X (plate-to-girder) give true.
        /// </summary>
        private bool IsPlaneUnionNeeded(Plane plane)
        {
            switch (GetInstallation())
            {
                case InstallationType.PlateToPlate:
                case InstallationType.PlateToWall:
                    return plane.AxisZ == Vector3D.AxisY || plane.AxisZ == -1 * Vector3D.AxisY;
                case InstallationType.PlateToGirder:
                    return plane.AxisZ == Vector3D.AxisX || plane.AxisZ == -1 * Vector3D.AxisX;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Works on a clone, so the dimension returned by the view provider is left as it is.
        /// </summary>
        private Tuple<LinearDim, Text> TransformEntities(LinearDim entity)
        {
            LinearDim linearDim = (LinearDim)entity.Clone();
            // The text is built at the origin on the dimension's plane axes and only later moved
            // to the dimension line, so the rotation below turns it about an axis through the
            // origin.
            Text text = new Text(new Plane(Point3D.Origin, entity.Plane.AxisX, entity.Plane.AxisY), (String)linearDim.TextOverride.Clone(), TextScale);

            Vector3D coVector = GetDirectrixVector(linearDim);

            if (IsPlaneUnionNeeded(linearDim.Plane))
            {
                // Turns the text half a turn about the outward direction for the plane
                // orientations picked out above.
                text.Rotate(Math.PI, coVector);
            }
            text.Alignment = Text.alignmentType.BottomLeft;
            text.Translate(new Vector3D(Point3D.Origin, linearDim.DimLinePosition));

            // Blanks the dimension's own label so that only the separate Text shows the value.
            linearDim.TextOverride = " ";

            // Directions with positive X or negative Y or Z get the larger gap. With TextScale 8
            // the text moves 12.8 units outward, otherwise 4.8.
            if (coVector.X > 0 || coVector.Y < 0 || coVector.Z < 0)
            {
                text.Translate(coVector * 1.6 * TextScale);
            }
            else
            {
                text.Translate(coVector * 0.6 * TextScale);
            }

            text.Billboard = entity.Billboard;

            return new Tuple<LinearDim, Text>(linearDim, text);
        }

        public void ResetPairs()
        {
            _entities = new LinkedList<Tuple<LinearDim, Text>>();
        }

        /// <summary>
        /// Starts from the identity and adds a shift along Z by minus the first element position's
        /// Y for types eight, ten and eleven. On the girder side of a plate-to-girder installation
        /// it adds a quarter turn about X and a shift of half the result value along Y, plus a
        /// further half turn for suspended girder reinforcement.
        /// </summary>
        protected Transformation ComputeTextTransform(ReinforcementDefinition element, DrawingPlane drawingPlane)
        {
            Transformation correction = new Identity();

            if (IsTypeEightOrTen(element.ReinforcementType) || IsTypeEleven(element.ReinforcementType))
            {
                correction = new Translation(0, 0, -(GetElementPositions().First().Y)) * correction;
            }

            if (GetInstallation() == InstallationType.PlateToGirder && GetSideInstallation() == ElemSideInstallType.Girder)
            {
                correction = correction * new Rotation((Math.PI / 2), Vector3D.AxisX) * new Translation(0, -GetResultValue() / 2, 0);

                if (element.ReinforcementType == ReinforcementType.SuspendedGirder)
                {
                    correction = correction * new Rotation(Math.PI, Vector3D.AxisX);
                }
            }

            return correction;
        }

        /// <summary>
        /// Can be called once per element and drawing plane; every call adds to the same list.
        /// </summary>
        public void LayoutDimensions(ReinforcementDefinition element, DrawingPlane drawingPlane, double offset = 0, double dimensionWidth = 0, bool printHorizontal = false)
        {
            ReinforcementBase viewProvider = CreateReinforcement(element);

            double posX = offset,
                    posY = offset,
                    posZ = offset;

            // Swaps XY and ZX under the same girder-side condition on which ComputeTextTransform
            // applies its quarter turn about X.
            if (GetInstallation() == InstallationType.PlateToGirder && GetSideInstallation() == ElemSideInstallType.Girder)
            {
                if (drawingPlane == DrawingPlane.XY)
                {
                    drawingPlane = DrawingPlane.ZX;
                }
                else if (drawingPlane == DrawingPlane.ZX)
                {
                    drawingPlane = DrawingPlane.XY;
                }
            }

            // Every coordinate starts at offset. For XY with offset 10, secondary effective
            // spacing 200 and edge limit 50, the text offsets become X 110, Y 60, Z 10. YZ and ZX
            // use half or full primary spacing instead, and any other plane keeps the bare offset.
            switch (drawingPlane)
            {
                case DrawingPlane.XY:
                    posX += GetSecondaryEffectiveSpacing() / 2;
                    posY += GetEdgeDistanceLimit();
                    break;
                case DrawingPlane.YZ:
                    posY += GetPrimarySpacing() / 2;
                    posZ += GetSecondaryEffectiveSpacing() / 2;
                    break;
                case DrawingPlane.ZX:
                    posX += GetPrimarySpacing();
                    posZ += GetEdgeDistanceLimit();
                    break;
            }

            viewProvider.TextOffsetX = posX;
            viewProvider.TextOffsetY = posY;
            viewProvider.TextOffsetZ = posZ;
            viewProvider.TextHeight = TextScale;
            // Extension lines take the part of the dimension width beyond the offset.
            viewProvider.ExtLineOffset = dimensionWidth - offset;
            
            foreach (LinearDim linearDim in viewProvider.GetDimensionLines(drawingPlane, viewProvider.TextHeight))
            {
                // Null entries from the view provider are skipped instead of failing the
                // transform.
                if (linearDim == null) continue;

                linearDim.TransformBy(ComputeTextTransform(element, drawingPlane));

                _entities.AddLast(TransformEntities(linearDim));
            }
        }

        public IEnumerable<Entity> EnumerateEntities()
        {
            // Runs only when enumeration starts. It moves the stored entities themselves, so every
            // later enumeration sees the shifted positions.
            ResolveOverlaps(_entities);

            foreach (Tuple<LinearDim, Text> x in _entities)
            {
                yield return x.Item1;
                yield return x.Item2;
            }
        }
    }
}
