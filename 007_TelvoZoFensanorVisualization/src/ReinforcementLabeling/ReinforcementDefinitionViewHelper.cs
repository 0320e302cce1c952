using System.Drawing;
using System.Collections.Generic;
using System;

using devDept.Eyeshot.Labels;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using devDept.Eyeshot;
using System.Linq;

namespace ReinforcementLabeling
{
    /// <summary>Provides methods to create labels for a <see cref="ReinforcementDefinition"/> shown in a <see cref="Model"/>.</summary>
    internal class ReinforcementLabeler : ReinforcementBuilderBase
    {
        /// <summary>Positions of a label relative to its anchor point.</summary>
        public enum LabelAnchor
        {
            BottomLeft = 4,
            BottomRight = 0,
            BottomMid = 3,
            TopLeft = 2,
            TopRight = 1
        }

        /// <summary> Gets or sets the fill color of the labels.</summary>
        public Color FillColor { get; set; } = Color.Black;

        public double LeftGap { get; set; } = 10.0;
        public double TopGap { get; set; } = 20.0;

        public double RightGap { get; set; } = 10.0;
        public double BottomGap { get; set; } = 20.0;

        /// <summary> Gets or sets the font used in the reinforcement text.</summary>
        /// <returns> Font object used.</returns>
        public Font TextFont { get; set; } = SystemFonts.DefaultFont;

        /// <summary> Gets or sets the font color used in the reinforcement text.</summary>
        /// <returns> color object used.</returns>
        public Color TextColor { get; set; } = Color.White;

        /// <summary> The label offsets on the top side.</summary>
        private Dictionary<ReinforcementType, Vector2D> StRtOffset = new Dictionary<ReinforcementType, Vector2D>();
        /// <summary> The label offsets on the bottom side.</summary>
        private Dictionary<ReinforcementType, Vector2D> SbRsOffset = new Dictionary<ReinforcementType, Vector2D>();
        /// <summary> The label texts on the top side.</summary>
        private Dictionary<ReinforcementType, string> StRtFormat = new Dictionary<ReinforcementType, string>();
        /// <summary> The label texts on the bottom side.</summary>
        private Dictionary<ReinforcementType, string> SbRsFormat = new Dictionary<ReinforcementType, string>();

        public void SetOffset(ReinforcementType type, ElementSide side, double x, double y)
        {
            switch(side)
            {
                case ElementSide.Top:
                    StRtOffset[type] = new Vector2D(x, y);
                    break;
                case ElementSide.Bottom:
                    SbRsOffset[type] = new Vector2D(x, y);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Invalid Side: " + side.ToString());
            }
        }

        public void PlaceLabel(ReinforcementType type, ElementSide side, LabelAnchor anchor)
        {
            switch (anchor)
            {
                case LabelAnchor.BottomLeft:
                    this.SetOffset(type, side, 0.0, -BottomGap);
                    break;
                case LabelAnchor.BottomRight:
                    this.SetOffset(type, side, 0.0, 0.0);
                    break;
                case LabelAnchor.BottomMid:
                    this.SetOffset(type, side, RightGap, 0.0);
                    break;
                case LabelAnchor.TopLeft:
                    this.SetOffset(type, side, -LeftGap, 0.0);
                    break;
                case LabelAnchor.TopRight:
                    this.SetOffset(type, side, 0.0, TopGap);
                    break;
            }

        }

        public void SetText(ReinforcementType type, ElementSide side, string value)
        {
            switch (side)
            {
                case ElementSide.Top:
                    StRtFormat[type] = value;
                    break;
                case ElementSide.Bottom:
                    SbRsFormat[type] = value;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Invalid Side: " + side.ToString());
            }
        }

        protected IEnumerable<Point3D> GetAnchorPoints(ReinforcementDefinition definition)
        {
            return this.GetReinforcementGeometry(definition).GetLabelPositions();
        }

        /// <summary>Gets the label offset of a reinforcement type for the specified side.</summary>
        /// <param name="type">The reinforcement type.</param>
        /// <param name="side">The element side.</param>
        /// <returns>The offset set for the type and side, or null if none is set.</returns>
        private Vector2D GetReinforcementOffset(ReinforcementType type, ElementSide side)
        {
            switch(side)
            {
                case ElementSide.Top:
                    return StRtOffset.ContainsKey(type) ? StRtOffset[type] : null;
                case ElementSide.Bottom:
                    return SbRsOffset.ContainsKey(type) ? SbRsOffset[type] : null;
                default:
                    throw new ArgumentOutOfRangeException("Invalid Side: " + side.ToString());
            }
        }

        private string GetCustomReinforcementFormat(ReinforcementType type, ElementSide side)
        {
            switch (side)
            {
                case ElementSide.Top:
                    return StRtFormat[type];
                case ElementSide.Bottom:
                    return SbRsFormat[type];
                default:
                    throw new ArgumentOutOfRangeException("Invalid Side: " + side.ToString());
            }
        }

        /// <summary>
        /// Creates <see cref="Label"/>s for the reinforcement definition using the offset set for its type and side.
        /// </summary>
        public IEnumerable<Label> GetLabels(ReinforcementDefinition definition, ElementSide side)
        {
            Vector2D offset = this.GetReinforcementOffset(definition.ReinforcementType, side);
            if (offset == null)
                return this.CreateLabels(definition, side);
            return this.CreateLabels(definition, side, offset.X, offset.Y);
        }

        /// <summary>
        /// Creates <see cref="Label"/>s for the reinforcement definition.
        /// </summary>
        /// <param name="definition">The reinforcement definition.</param>
        /// <param name="side">The element side.</param>
        /// <param name="offsetX">The horizontal label offset.</param>
        /// <param name="offsetY">The vertical label offset.</param>
        public IEnumerable<Label> CreateLabels(ReinforcementDefinition definition, ElementSide side, double offsetX = 10.0, double offsetY = 20.0)
        {
            IEnumerable<Transformation> transformations;
            if (this.HasElementPositions())
                transformations = this.GetTransformations(definition, this.GetElementPositions().FirstOrDefault());
            else
                transformations = this.GetTransformations(definition);

            foreach(Transformation transform in transformations)
            {
                foreach (Point3D start in this.GetAnchorPoints(definition))
                {
                    string formatString = "";
                    ReinforcementType type = definition.ReinforcementType;
                    if (side == ElementSide.Top)
                    {
                        if (this.StRtFormat.ContainsKey(type))
                            formatString = this.StRtFormat[type];
                    }
                    else if (side == ElementSide.Bottom)
                    {
                        if (this.SbRsFormat.ContainsKey(type))
                            formatString = this.SbRsFormat[definition.ReinforcementType];
                    }
                    else
                        throw new ArgumentOutOfRangeException("Invalid Side: " + side.ToString());

                    start.TransformBy(transform);

                    LeaderAndText label = new LeaderAndText(start, formatString, this.TextFont, this.TextColor, new Vector2D(offsetX, offsetY));
                    label.FillColor = this.FillColor;
                    yield return label;
                }
            }
        }
    }

}
