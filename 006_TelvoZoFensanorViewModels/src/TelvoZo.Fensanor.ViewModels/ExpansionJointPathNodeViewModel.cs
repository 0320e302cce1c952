/*
 * Wraps one expansion-joint path node for binding. It exposes the node's two concrete-element
 * thicknesses and its X and Y position twice each: as a unit-converted string and as a raw double.
 * Setters clamp the input and write it to the node. When Set reports a change, they notify the
 * paired property and broadcast a ModelChangedMessage so other view models wrapping the same node
 * refresh. Position edits must first pass the project's expansion joint CanMovePathNode check. The
 * handler registered in the constructor receives messages from other senders and re-raises the
 * matching notifications.
 */
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.ViewModels.Messages;

namespace TelvoZo.Fensanor.ViewModels
{
    public class ExpansionJointPathNodeViewModel : ViewModelBase, IEntityViewModel
    {

        #region Field Members

        /// <summary>
        /// Field member for the <see cref="Index"/> property
        /// </summary>
        private int _Index;
        /// <summary>
        /// Field member for the <see cref="Measures"/> property
        /// </summary>
        private MeasureConverter _Measures;
        /// <summary>
        /// Field member for the <see cref="Node"/> property
        /// </summary>
        private ExpansionJointPathNode _Node;
        /// <summary>
        /// Field member for the <see cref="ProjectPosition"/> property
        /// </summary>
        private ProjectPosition _ProjectPosition;

        #endregion

        /// <summary>
        /// The three arguments are stored unchecked, but the getters and setters later dereference
        /// the node, the converter and the project's ExpansionJoint, so all must be set. The
        /// handler registration also delivers this instance's own messages, which the handler
        /// drops.
        /// </summary>
        public ExpansionJointPathNodeViewModel(ExpansionJointPathNode node, ProjectPosition projectPosition, MeasureConverter measures)
        {
            _Node = node;
            _ProjectPosition = projectPosition;
            _Measures = measures;
            RegisterMessageHandler<ModelChangedMessage>("ModelChanged", CalculationResult_ModelChanged);
        }

        /// <summary>
        /// Entity object wrapped by the view model
        /// </summary>
        public object Entity
        {
            get { return _Node; }
        }

        /// <summary>
        /// Gest/sets the index of the view model in the list 
        /// </summary>
        public int Index
        {
            get { return _Index; }
            set { Set(ref _Index, value, "Index"); }
        }

        public ExpansionJointPathNode Node
        {
            get { return _Node; }
        }

        public string ThicknessConcreteElementLeft
        {
            get { return (string)_Measures.ConvertLength(_Node.ThicknessConcreteElementLeft, true); }
            set
            {
                // The text is converted back to the model length, with the current thickness also
                // passed to BackConvertLength. The result is clamped to 140..10000 before Set, so
                // a back-converted 100 is stored as 140.
                if (Set(v => _Node.ThicknessConcreteElementLeft = v, _Node.ThicknessConcreteElementLeft, LimitValue(_Measures.BackConvertLength(value, _Node.ThicknessConcreteElementLeft), 140, 10000), "ThicknessConcreteElementLeft"))
                {
                    // Both properties read the same node field, so the raw-value twin is notified
                    // here. The message names the entity property rather than this view-model
                    // property.
                    OnPropertyChanged("ThicknessConcreteElementLeftValue");
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _Node, "ThicknessConcreteElementLeft", true));
                }
            }
        }

        public double ThicknessConcreteElementLeftValue
        {
            get {  return _Node.ThicknessConcreteElementLeft; }
            set
            {
                // The raw double is clamped to 120..500 with no unit conversion, so 600 is stored
                // as 500.
                if (Set(v => _Node.ThicknessConcreteElementLeft = v, _Node.ThicknessConcreteElementLeft, LimitValue(value, 120, 500), "ThicknessConcreteElementLeftValue"))
                {
                    OnPropertyChanged("ThicknessConcreteElementLeft");
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _Node, "ThicknessConcreteElementLeft", true));
                }
            }
        }


        public string ThicknessConcreteElementRight
        {
            get { return (string)_Measures.ConvertLength(_Node.ThicknessConcreteElementRight, true); }
            set
            {
                // Same conversion and 140..10000 clamp as the left thickness, applied to the
                // right-hand field.
                if (Set(v => _Node.ThicknessConcreteElementRight = v, _Node.ThicknessConcreteElementRight, LimitValue(_Measures.BackConvertLength(value, _Node.ThicknessConcreteElementRight), 140, 10000), "ThicknessConcreteElementRight"))
                {
                    OnPropertyChanged("ThicknessConcreteElementRightValue");
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _Node, "ThicknessConcreteElementRight", true));
                }
            }
        }

        public double ThicknessConcreteElementRightValue
        {
            get {  return _Node.ThicknessConcreteElementRight; }
            set
            {
                // The raw double is clamped to 120..500, mirroring the left-hand value setter.
                if (Set(v => _Node.ThicknessConcreteElementRight = v, _Node.ThicknessConcreteElementRight, LimitValue(value, 120, 500), "ThicknessConcreteElementRightValue"))
                {
                    OnPropertyChanged("ThicknessConcreteElementRight");
                    SendMessage("ModelChanged", new ModelChangedMessage(this, _Node, "ThicknessConcreteElementRight", true));
                }
            }
        }


        public string X
        {
            get { return (string)_Measures.ConvertLength(_Node.Position.X, true); }
            set
            {
                // The X value is clamped to -60000..60000 before the validity check, so the
                // candidate point tested is the clamped one, and the current Y is kept.
                double raw = LimitValue(_Measures.BackConvertLength(value, _Node.Position.X), -60000, 60000);

                if (_ProjectPosition.ExpansionJoint.CanMovePathNode(_Node, new Point2d(raw, _Node.Position.Y)))
                {
                    // Position is replaced with a new Point2d rather than mutated, so Set can
                    // compare the old and new points as whole values.
                    if (Set(v => _Node.Position = v, _Node.Position,
                        new Point2d(raw, _Node.Position.Y), "X"))
                    {
                        OnPropertyChanged("XValue");
                        // Sending "Position" rather than "X" makes receivers refresh all four
                        // coordinate properties.
                        SendMessage("ModelChanged", new ModelChangedMessage(this, _Node, "Position", true));
                    }
                }
                else
                {
                    // A rejected move leaves the node unchanged. Re-raising both notifications
                    // makes the bound control re-read and show the stored coordinate instead of
                    // the typed text.
                    OnPropertyChanged("X");
                    OnPropertyChanged("XValue");
                }
            }
        }


        public double XValue
        {
            get { return _Node.Position.X; }
            set
            {
                // The raw double is only clamped, so 70000 becomes 60000 before the check.
                double raw = LimitValue(value, -60000, 60000);

                if (_ProjectPosition.ExpansionJoint.CanMovePathNode(_Node, new Point2d(raw, _Node.Position.Y)))
                {
                    if (Set(v => _Node.Position = v, _Node.Position,
                        new Point2d(raw, _Node.Position.Y), "XValue"))
                    {
                        OnPropertyChanged("X");
                        SendMessage("ModelChanged", new ModelChangedMessage(this, _Node, "Position", true));
                    }
                }
                else
                {
                    OnPropertyChanged("X");
                    OnPropertyChanged("XValue");
                }
            }
        }

        public string Y
        {
            get { return (string)_Measures.ConvertLength(_Node.Position.Y, true); }
            set
            {
                // Y is clamped to the narrower -50000..50000 range, so 70000 becomes 50000 before
                // CanMovePathNode sees it.
                double raw = LimitValue(_Measures.BackConvertLength(value, _Node.Position.Y), -50000, 50000);

                if (_ProjectPosition.ExpansionJoint.CanMovePathNode(_Node, new Point2d(_Node.Position.X, raw)))
                {
                    if (Set(v => _Node.Position = v, _Node.Position,
                        new Point2d(_Node.Position.X, raw), "Y"))
                    {
                        OnPropertyChanged("YValue");
                        SendMessage("ModelChanged", new ModelChangedMessage(this, _Node, "Position", true));
                    }
                }
                else
                {
                    OnPropertyChanged("Y");
                    OnPropertyChanged("YValue");
                }
            }
        }

        public double YValue
        {
            get { return _Node.Position.Y; }
            set
            {
                double raw = LimitValue(value, -50000, 50000);

                // Same check as the string setter, with the current X kept and only the clamped Y
                // changed.
                if (_ProjectPosition.ExpansionJoint.CanMovePathNode(_Node, new Point2d(_Node.Position.X, raw)))
                {
                    if (Set(v => _Node.Position = v, _Node.Position,
                        new Point2d(_Node.Position.X, raw), "YValue"))
                    {
                        OnPropertyChanged("Y");
                        SendMessage("ModelChanged", new ModelChangedMessage(this, _Node, "Position", true));
                    }
                }
                else
                {
                    // On rejection, both Y properties are re-notified so the view falls back to
                    // the stored value.
                    OnPropertyChanged("Y");
                    OnPropertyChanged("YValue");
                }
            }
        }

        /// <summary>
        /// Messages from this instance are skipped because its setter already raised the
        /// notifications, and messages about other nodes are skipped too. "Position" expands to all
        /// four coordinate properties because one position change affects both axes in both forms.
        /// Any other name is raised as given, so a message naming ThicknessConcreteElementLeft
        /// refreshes that string property but not ThicknessConcreteElementLeftValue.
        /// </summary>
        private void CalculationResult_ModelChanged(ModelChangedMessage o)
        {
            if (o.Sender == this)
                return;

            if (o.ModelEntity != _Node)
                return;

            if (o.PropertyName == "Position")
            {
                OnPropertyChanged("X");
                OnPropertyChanged("XValue");
                OnPropertyChanged("Y");
                OnPropertyChanged("YValue");
            }
            else
            {
                OnPropertyChanged(o.PropertyName);
            }
        }

    }
}
