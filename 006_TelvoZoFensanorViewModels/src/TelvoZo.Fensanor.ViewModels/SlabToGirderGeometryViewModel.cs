/*
 * Presents a slab-to-girder position's geometry as display strings for editing. Each getter
 * formats a stored number through the measure converter. Each setter back-converts the typed text,
 * passes it through LimitValue with fixed bounds, and hands the old and new values to the base Set
 * with a lambda that writes the field. Only when Set returns true is a "ModelChanged" message
 * sent. The two thickness properties read from the first node of the position's expansion-joint
 * path and, on change, copy the value onto the later nodes.
 */
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// Viewmodel to a position of type gaping slab-girder joint when model is opening.
    /// </summary>
    public class SlabToGirderGeometryViewModel : GeometryViewModelBase
    {
        private MeasureConverter _Measureconvert;
        /// <summary>
        /// The position whose fields the setters write; the thickness properties reach its
        /// expansion joint by casting it to ProjectPosition.
        /// </summary>
        private SlabToGirderPosition _position;

        public SlabToGirderGeometryViewModel(SlabToGirderPosition position, FensanorProject project, Data.IDowelSystemElementRepository dowelSystemRepository, MeasureConverter measureConverter)
            : base(position, project, dowelSystemRepository, measureConverter)
        {
            _position = position;
            _Measureconvert = measureConverter;
        }

        /// <summary>
        /// Width of girder.
        /// </summary>
        public string GirderWidth
        {
            // Girder width uses long-length formatting with the extra true argument, while the
            // other properties use short-length formatting.
            get => _Measureconvert.ConvertLength(((SlabToGirderPosition)_position).GirderWidth, true);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The current width goes to BackConvertLength as well as to Set, and the converted
                // value is bounded to 100..2000 before Set receives it.
                if (Set((System.Action<double>)((o) => ((SlabToGirderPosition)_position).GirderWidth = o), ((SlabToGirderPosition)_position).GirderWidth, LimitValue(_Measureconvert.BackConvertLength(value, ((SlabToGirderPosition)_position).GirderWidth), 100, 2000), "GirderWidth"))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, (SlabToGirderPosition)_position, "GirderWidth", true));
                }
            }
        }
        /// <summary>
        /// Offset of girder from top of slab (positive is up, 
        /// negative is down).
        /// </summary>
        public string HeightOffset
        {
            get => _Measureconvert.ConvertShortLength(((SlabToGirderPosition)_position).HeightOffset);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The bounds are symmetric, -2000..2000, since the offset may point up or down
                // from the slab top.
                if (Set((System.Action<double>)((o) => ((SlabToGirderPosition)_position).HeightOffset = o), ((SlabToGirderPosition)_position).HeightOffset, LimitValue(_Measureconvert.BackConvertShortLength(value, ((SlabToGirderPosition)_position).HeightOffset), -2000, 2000), "HeightOffset"))
                {
                    SendMessage("ModelChanged", new ModelChangedMessage(this, (SlabToGirderPosition)_position, "HeightOffset", true));
                }
            }
        }

        /// <summary>
        /// Thickness of adjoining concrete element.
        /// In this case the 
        /// lower slab on the left side.
        /// </summary>
        public string ThicknessConcreteElementLeft
        {
            get
            {
                // First() throws InvalidOperationException on an empty path, so this getter fails
                // for a position with no path nodes.
                var node = ((ExpansionJoint)((ProjectPosition)_position).ExpansionJoint).Path.First();
                return _Measureconvert.ConvertShortLength(node.ThicknessConcreteElementLeft);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                var node = ((ExpansionJoint)((ProjectPosition)_position).ExpansionJoint).Path.First();
                // The left thickness has bounds 140..10000, unlike the 100..2000 used for the
                // right side.
                double s = LimitValue(_Measureconvert.BackConvertShortLength(value, node.ThicknessConcreteElementLeft), 140, 10000);
                if (Set((System.Action<double>)((o) => node.ThicknessConcreteElementLeft = o), node.ThicknessConcreteElementLeft, s, "ThicknessConcreteElementLeft"))
                {
                    // The later nodes are written directly, without Set, so only the first node's
                    // change is compared by Set and raises the message.
                    foreach (var n in ((ExpansionJoint)((ProjectPosition)_position).ExpansionJoint).Path.Skip(1))
                        n.ThicknessConcreteElementLeft = s;
                    // The message carries the first path node as the changed object, not the
                    // position.
                    SendMessage("ModelChanged", new ModelChangedMessage(this, node, "ThicknessConcreteElementLeft", true));
                }
            }
        }

        /// <summary>
        /// Thickness of adjoining concrete element.
        /// In this case the 
        /// lower slab right side.
        /// </summary>
        public string ThicknessConcreteElementRight
        {
            get
            {
                var node = ((ExpansionJoint)((ProjectPosition)_position).ExpansionJoint).Path.First();
                return _Measureconvert.ConvertShortLength(node.ThicknessConcreteElementRight);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                var node = ((ExpansionJoint)((ProjectPosition)_position).ExpansionJoint).Path.First();
                // Same flow as the left side, but with bounds 100..2000.
                double s = LimitValue(_Measureconvert.BackConvertShortLength(value, node.ThicknessConcreteElementRight), 100, 2000);
                if (Set((System.Action<double>)((o) => node.ThicknessConcreteElementRight = o), node.ThicknessConcreteElementRight, s, "ThicknessConcreteElementRight"))
                {
                    foreach (var n in ((ExpansionJoint)((ProjectPosition)_position).ExpansionJoint).Path.Skip(1))
                        n.ThicknessConcreteElementRight = s;
                    SendMessage("ModelChanged", new ModelChangedMessage(this, node, "ThicknessConcreteElementRight", true));
                }
            }
        }
    }
}
