/*
 * Presents the geometry of a wall-to-end-of-wall position as editable strings. Getters format
 * stored lengths through the measure converter. Setters run the same steps in order: parse the
 * input, pass it through LimitValue with fixed bounds, and write it through Set. A "ModelChanged"
 * message is sent only when Set returns true. The thickness and height values live on the
 * position's expansion joint, which is cast to ExpansionJoint; that cast throws if the joint is
 * some other type.
 */
using System.Linq;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.ViewModels
{
    public class WallToEndOfWallGeometryViewModel : GeometryViewModelBase
    {
        private MeasureConverter _measureConverter;
        /// <summary>
        /// Typed copy of the position given to the base, so members such as HorizontalOffset and
        /// ExpansionJoint can be reached without casting.
        /// </summary>
        private WallToEndOfWallPosition _position;

        public WallToEndOfWallGeometryViewModel(WallToEndOfWallPosition position, FensanorProject project, Data.IDowelSystemElementRepository dowelSystemRepository, MeasureConverter measureConverter)
            : base(position, project, dowelSystemRepository, measureConverter)
        {
            _position = position;
            _measureConverter = measureConverter;
        }

        public string HorizontalOffset
        {
            get { return _measureConverter.ConvertShortLength(_position.HorizontalOffset); }
            set
            {
                // The parsed value is passed to LimitValue with bounds -2000 and 2000 before Set
                // compares it with the stored offset. The message is sent only when Set reports a
                // change.
                if (
                    Set(value1 => _position.HorizontalOffset = value1,
                        _position.HorizontalOffset,
                        LimitValue(
                            _measureConverter.BackConvertShortLength(value, _position.HorizontalOffset),
                            -2000,
                            2000),
                        nameof(HorizontalOffset)))
                {
                    SendMessage("ModelChanged",
                        new ModelChangedMessage(this, _position,
                            nameof(HorizontalOffset),
                            true));
                }
            }
        }

        public string ThicknessConcreteElementLeft
        {
            get
            {
                // First() throws InvalidOperationException on an empty path, so the joint must
                // have at least one node before this property is read or written.
                var firstPathNode = ((ExpansionJoint) _position.ExpansionJoint).Path.First();

                return _measureConverter.ConvertShortLength(firstPathNode.ThicknessConcreteElementLeft);
            }

            set
            {
                var firstPathNode = ((ExpansionJoint) _position.ExpansionJoint).Path.First();
                // LimitValue gets bounds 100 and 2000. BackConvertShortLength also receives the
                // node's current thickness.
                var thicknessConcreteElementLeft = LimitValue(
                    _measureConverter.BackConvertShortLength(value, firstPathNode.ThicknessConcreteElementLeft),
                    100,
                    2000);

                // Only the first node is compared against the new value. So the loop that copies
                // the value to the other nodes runs only when the first node actually changes.
                if (Set(value1 => firstPathNode.ThicknessConcreteElementLeft = value1,
                    firstPathNode.ThicknessConcreteElementLeft,
                    thicknessConcreteElementLeft,
                    nameof(ThicknessConcreteElementLeft)))
                {
                    foreach (var pathNode in ((ExpansionJoint) _position.ExpansionJoint).Path
                        .Skip(1))
                    {
                        pathNode.ThicknessConcreteElementLeft = thicknessConcreteElementLeft;
                    }
                    // One message is sent, naming only the first node, even though every node in
                    // the path was updated.
                    SendMessage("ModelChanged",
                        new ModelChangedMessage(this, firstPathNode,
                            nameof(ThicknessConcreteElementLeft),
                            true));
                }
            }
        }

        public string ThicknessConcreteElementRight
        {
            get
            {
                var firstPathNode = ((ExpansionJoint) _position.ExpansionJoint).Path.First();

                return _measureConverter.ConvertShortLength(firstPathNode.ThicknessConcreteElementRight);
            }

            set
            {
                var firstPathNode = ((ExpansionJoint) _position.ExpansionJoint).Path.First();
                // Mirrors the left-thickness setter: bounds 100 and 2000, the first node decides
                // whether anything changes, and the rest of the path follows.
                var thicknessConcreteElementRight = LimitValue(
                    _measureConverter.BackConvertShortLength(value, firstPathNode.ThicknessConcreteElementRight),
                    100,
                    2000);

                if (Set(value1 => firstPathNode.ThicknessConcreteElementRight = value1,
                    firstPathNode.ThicknessConcreteElementRight,
                    thicknessConcreteElementRight,
                    nameof(ThicknessConcreteElementRight)))
                {
                    foreach (var pathNode in ((ExpansionJoint) _position.ExpansionJoint).Path
                        .Skip(1))
                    {
                        pathNode.ThicknessConcreteElementRight = thicknessConcreteElementRight;
                    }
                    SendMessage("ModelChanged",
                        new ModelChangedMessage(this, firstPathNode,
                            nameof(ThicknessConcreteElementRight),
                            true));
                }
            }
        }

        public string WallHeight
        {
            get
            {
                // The height is the X coordinate of the first section's end node, not Y. First()
                // throws if the joint has no sections.
                var firstSection = ((ExpansionJoint) _position.ExpansionJoint).Sections.First();

                return _measureConverter.ConvertLength(
                    firstSection.EndNode.Position.X, true);
            }

            set
            {
                var firstSection = ((ExpansionJoint) _position.ExpansionJoint).Sections.First();

                // LimitValue gets bounds 140 and 10000 for the new X.
                var position = LimitValue(
                    _measureConverter.BackConvertLength(
                        value, firstSection.EndNode.Position.X),
                    140,
                    10000);

                // Point2d is replaced as a whole, keeping the old Y. For example, an end node at
                // (500, 30) with input 800 becomes (800, 30).
                if (Set(value1 => firstSection.EndNode.Position = value1, firstSection.EndNode.Position,
                    new Point2d(position, firstSection.EndNode.Position.Y),
                    nameof(WallHeight)))
                {
                    // The message names the end node and its Position property rather than
                    // WallHeight.
                    SendMessage("ModelChanged",
                        new ModelChangedMessage(this, firstSection.EndNode, nameof(ExpansionJointPathNode.Position), true));
                }
            }
        }
    }
}
