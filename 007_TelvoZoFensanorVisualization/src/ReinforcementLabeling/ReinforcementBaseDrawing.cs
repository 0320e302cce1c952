/*
 * Builds leader-and-text labels for reinforcement drawings, keeping text and offsets per
 * reinforcement type separately for the left and right element sides. Callers store text with
 * SetText and an offset either directly with SetOffset or through PlaceLabel, which turns a
 * LabelAnchor and the gap properties into an offset; EnumerateLabels then reads both. Label points
 * come from the created reinforcement's label positions and are moved by each transformation that
 * places the reinforcement, giving one label per point and transformation. Sides other than Left
 * and Right are rejected with ArgumentOutOfRangeException.
 */
using DowelLayoutIterators;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using torronia.Toolkit.Collections;
using torronia.Toolkit.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ReinforcementLabeling
{
    internal partial class ReinforcementLabeler : DowelCalculationBase
    {
        /// <summary>
        /// Offsets and texts keyed by reinforcement type; the "top" dictionaries hold values for
        /// ElementSide.Left and the "bottom" ones for ElementSide.Right. Entries are only added or
        /// overwritten, never removed.
        /// </summary>
        private readonly Dictionary<ReinforcementType, Vector2D> topReInforcementMeasurePositions = new Dictionary<ReinforcementType, Vector2D>();
        private readonly Dictionary<ReinforcementType, Vector2D> bottomReInforcementMeasurePositions = new Dictionary<ReinforcementType, Vector2D>();
        private readonly Dictionary<ReinforcementType, string> topReInforcementMeasureText = new Dictionary<ReinforcementType, string>();
        private readonly Dictionary<ReinforcementType, string> bottomReInforcementMeasureText = new Dictionary<ReinforcementType, string>();
        /// <summary>Positions of a label relative to its anchor point.</summary>
        public enum LabelAnchor
        {
            Top,
            Left,
            Right,
            Center,
            Bottom
        }

        public ReinforcementLabeler(ProjectPosition position, IElementResult elementResult, DowelConnection dowelConnection, ElementSide elementSide, InstallationType installationType, ReinforcementResultType resultType, bool enabled)
            : base(position, elementResult, dowelConnection, elementSide, installationType, resultType, enabled)
        {
        }
        public Color FillColor { get; set; } = Color.Black;
        /// <summary>
        /// The four gaps are read only by PlaceLabel and default to zero, so an anchor chosen
        /// before they are set yields a (0, 0) offset.
        /// </summary>
        public double TopGap { get; set; }
        public Font TextFont { get; set; } = SystemFonts.DefaultFont;
        public double LeftGap { get; set; }
        public double RightGap { get; set; }
        public Color TextColor { get; set; } = Color.White;
        public double BottomGap { get; set; }

        public IEnumerable<Label> EnumerateLabels(
            ReinforcementDefinition reinforcementDefinition,
            ElementSide side,
            double x = 10,
            double y = 20)
        {
            // If IsWithinLength holds, transformations are built from the first element position
            // (the default value when there is none); otherwise they come from the reinforcement
            // definition itself.
            IEnumerable<Transformation> transformations;
            if (IsWithinLength())
            {
                transformations = EnumerateTransformations(reinforcementDefinition, GetElementPositions().FirstOrDefault());
            }
            else
            {
                transformations = GetReinforcementTransformations(reinforcementDefinition);
            }
            // Because this method is an iterator, nothing here runs until the result is
            // enumerated, and the side exception is reached only if at least one transformation
            // and anchor point exist.
            foreach (var transformation in transformations)
            {
                // Anchor points are requested again for each transformation before TransformBy
                // moves them in place.
                foreach (var position in GetAnchorPoints(reinforcementDefinition))
                {
                    // A type with no stored text for the side gets an empty label rather than an
                    // error.
                    var text = "";
                    if (side == ElementSide.Left)
                    {
                        if (topReInforcementMeasureText.ContainsKey(reinforcementDefinition.ReinforcementType))
                        {
                            text = topReInforcementMeasureText[reinforcementDefinition.ReinforcementType];
                        }
                    }
                    else if (side == ElementSide.Right)
                    {
                        if (bottomReInforcementMeasureText.ContainsKey(reinforcementDefinition.ReinforcementType))
                        {
                            text = bottomReInforcementMeasureText[reinforcementDefinition.ReinforcementType];
                        }
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException($"Invalid Side: {side}");
                    }
                    position.TransformBy(transformation);
                    // x and y become the label's offset from its anchor, e.g. (10, 20) with the
                    // defaults; each label takes the font and colors current when it is yielded.
                    yield return new LeaderAndText(position, text, TextFont, TextColor, new Vector2D(x, y))
                    {
                        FillColor = FillColor,
                    };
                }
            }
        }

        public IEnumerable<Label> EnumerateLabels(
            ReinforcementDefinition reinforcementDefinition,
            ElementSide side)
        {
            // Unlike the iterator, this lookup runs at call time and throws KeyNotFoundException
            // when no offset was stored for this type and side.
            var position = GetOffset(reinforcementDefinition.ReinforcementType, side);
            return EnumerateLabels(reinforcementDefinition, side, position.X, position.Y);
        }
        public void SetOffset(
            ReinforcementType reinforcementType,
            ElementSide side,
            double x,
            double y)
        {
            switch (side)
            {
                case ElementSide.Left:
                    // Replaces any earlier offset for this type and side.
                    topReInforcementMeasurePositions[reinforcementType] = new Vector2D(x, y);
                    break;

                case ElementSide.Right:
                    bottomReInforcementMeasurePositions[reinforcementType] = new Vector2D(x, y);
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Invalid Side: {side}");
            }
        }
        public void PlaceLabel(
            ReinforcementType reinforcementType,
            ElementSide side,
            LabelAnchor anchor)
        {
            // Top and Left use negated gaps, Right and Bottom positive ones; e.g. TopGap 5 stores
            // (0, -5). An anchor value outside these cases stores nothing.
            switch (anchor)
            {
                case LabelAnchor.Top:
                    SetOffset(reinforcementType, side, 0, -TopGap);
                    break;
                case LabelAnchor.Left:
                    SetOffset(reinforcementType, side, -LeftGap, 0);
                    break;
                case LabelAnchor.Right:
                    SetOffset(reinforcementType, side, RightGap, 0);
                    break;
                case LabelAnchor.Center:
                    SetOffset(reinforcementType, side, 0, 0);
                    break;
                case LabelAnchor.Bottom:
                    SetOffset(reinforcementType, side, 0, BottomGap);
                    break;
            }
        }

        public void SetText(
            ReinforcementType reinforcementType,
            ElementSide side,
            string text)
        {
            // Stores the text as given, replacing any earlier text; Left and Right map to the same
            // dictionaries that EnumerateLabels reads.
            if(side == ElementSide.Left)
            {
                topReInforcementMeasureText[reinforcementType] = text;
            }
            else if(side == ElementSide.Right)
            {
                bottomReInforcementMeasureText[reinforcementType] = text;
            }
            else
            {
                throw new ArgumentOutOfRangeException($"Invalid Side: {side}");
            }
        }

        protected IEnumerable<Point3D> GetAnchorPoints(
            ReinforcementDefinition reinforcementDefinition)
        {
            // Builds the reinforcement from its definition on each call and returns its label
            // positions.
            return CreateReinforcement(reinforcementDefinition).GetLabelPositions();
        }

        private Vector2D GetOffset(
          ReinforcementType reinforcementType,
          ElementSide side)
        {
            switch (side)
            {
                case ElementSide.Left:
                    return topReInforcementMeasurePositions[reinforcementType];
                case ElementSide.Right:
                    return bottomReInforcementMeasurePositions[reinforcementType];
                default:
                    throw new ArgumentOutOfRangeException($"Invalid Side: {side}");
            }
        }
        /// <summary>
        /// Unlike EnumerateLabels, this indexer lookup throws KeyNotFoundException when no text is
        /// stored for the type and side.
        /// </summary>
        private string GetText(
            ReinforcementType reinforcementType,
            ElementSide side)
        {
            switch (side)
            {
                case ElementSide.Left:
                    return topReInforcementMeasureText[reinforcementType];
                case ElementSide.Right:
                    return bottomReInforcementMeasureText[reinforcementType];
                default:
                    throw new ArgumentOutOfRangeException($"Invalid Side: {side}");
            }
        }
    }
}
