/*
 * Presents a wall-to-face-of-wall position as editable text in display units. Each setter
 * back-converts the entered text with the measure converter, clamps it to a fixed range and writes
 * it to the entity through Set. When the value changes, the setter sends a "ModelChanged" message.
 * The position itself holds the joint position, wall length and wall thickness. The left thickness
 * lives on the expansion joint's path nodes, and the wall height on its first section's end node.
 * Supports are mirrored in an observable collection of SupportViewModel, which is rebuilt from the
 * entity after an add and updated in place on remove.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.ViewModels;

public class WallToFaceOfWallGeometryViewModel : GeometryViewModelBase
{
    private Services.MeasureConverter _measureConverter;
    private WallToFaceOfWallPosition _wallToFaceOfWallPosition;
    private SupportViewModel _selectedSupport;
    private ObservableCollection<SupportViewModel> _supports;

    public WallToFaceOfWallGeometryViewModel(WallToFaceOfWallPosition position, FensanorProject project, Data.IDowelSystemElementRepository dowelSystemRepository, Services.MeasureConverter measureConverter)
        : base(position, project, dowelSystemRepository, measureConverter)
    {
        _wallToFaceOfWallPosition = position;
        _measureConverter = measureConverter;
        // The collection has to exist before SetSupportViewModels runs, because that method clears
        // it and then fills it from the entity's supports.
        _supports = new ObservableCollection<SupportViewModel>();
        SetSupportViewModels();
        AddSupportCommand = new RelayCommand(OnAddSupportCommandExecute, OnAddSupportCommandCanExecute);
        RemoveSupportCommand = new RelayCommand(RemoveSupportCommandExecute, OnRemoveSupportCommandCanExecute);
    }

    public System.Windows.Input.ICommand AddSupportCommand { get; private set; }
    public System.Windows.Input.ICommand RemoveSupportCommand { get; private set; }

    public string JointPosition
    {
        get { return _measureConverter.ConvertLength(_wallToFaceOfWallPosition.JointPosition, true).ToString(); }
        set
        {
            // The joint is clamped between 0 and the current wall length. For example, with a wall
            // length of 3000, an entry that back-converts to 5000 is stored as 3000. The message
            // is sent only when Set reports a change.
            if (Set(x => _wallToFaceOfWallPosition.JointPosition = x, _wallToFaceOfWallPosition.JointPosition,
                    LimitValue(
                        _measureConverter.BackConvertLength(value,
                            _wallToFaceOfWallPosition.JointPosition),
                        0,
                        _wallToFaceOfWallPosition.WallLength),
                    nameof(JointPosition)))
            {
                SendMessage("ModelChanged", new ModelChangedMessage(this, _wallToFaceOfWallPosition, nameof(JointPosition), true));
            }
        }
    }

    public SupportViewModel SelectedSupport
    {
        get { return _selectedSupport; }
        set { Set(ref _selectedSupport, value, nameof(SelectedSupport)); }
    }

    public ObservableCollection<SupportViewModel> Supports
    {
        get { return _supports; }
    }

    public string ThicknessConcreteElementLeft
    {
        get
        {
            // This needs a path with at least one node, since First() throws on an empty sequence.
            var firstNode = _wallToFaceOfWallPosition.ExpansionJoint.Path.First();
            return _measureConverter.ConvertShortLength(firstNode.ThicknessConcreteElementLeft).ToString();
        }
        set
        {
            var firstNode = _wallToFaceOfWallPosition.ExpansionJoint.Path.First();
            // The thickness is clamped to 120–1000 in the units of the short-length conversion, so
            // an entry of 80 becomes 120.
            var tempValue = LimitValue(_measureConverter.BackConvertShortLength(value, firstNode.ThicknessConcreteElementLeft), 120, 1000);
            if (Set(x => firstNode.ThicknessConcreteElementLeft = x, firstNode.ThicknessConcreteElementLeft, tempValue,
                    nameof(ThicknessConcreteElementLeft)))
            {
                // After the first node's left side changes, the same value is copied to its right
                // side and to both sides of every later node. This keeps one thickness along the
                // whole path. If Set reports no change, the other nodes are left as they are.
                firstNode.ThicknessConcreteElementRight = tempValue;
                foreach (var node in _wallToFaceOfWallPosition.ExpansionJoint.Path.Skip(1))
                {
                    node.ThicknessConcreteElementLeft = tempValue;
                    node.ThicknessConcreteElementRight = tempValue;
                }
                SendMessage("ModelChanged", new ModelChangedMessage(this, firstNode, nameof(ThicknessConcreteElementLeft), true));
            }
        }
    }

    public string ThicknessConcreteElementRight
    {
        // Unlike the left side, this value is read from and written to WallThickness on the
        // position, not the path nodes.
        get { return _measureConverter.ConvertShortLength(_wallToFaceOfWallPosition.WallThickness).ToString(); }
        set
        {
            if (Set(x => _wallToFaceOfWallPosition.WallThickness = x, _wallToFaceOfWallPosition.WallThickness,
                    LimitValue(_measureConverter.BackConvertShortLength(value,
                            _wallToFaceOfWallPosition.WallThickness),
                        120,
                        1000),
                    nameof(ThicknessConcreteElementRight)))
                SendMessage("ModelChanged", new ModelChangedMessage(this, _wallToFaceOfWallPosition, nameof(WallToFaceOfWallPosition.WallThickness), true));
        }
    }

    public string WallLength
    {
        get { return _measureConverter.ConvertLength(_wallToFaceOfWallPosition.WallLength, true).ToString(); }
        set
        {
            // The length is clamped to 220–60000.
            if (Set(x => _wallToFaceOfWallPosition.WallLength = x, _wallToFaceOfWallPosition.WallLength,
                LimitValue(_measureConverter.BackConvertLength(value, _wallToFaceOfWallPosition.WallLength), 220, 60000), nameof(WallLength)))
            {
                // This keeps the joint inside the wall after a shrink. For example, a joint at
                // 5000 moves to 4000 when the length drops to 4000. The entity is written
                // directly, bypassing Set, so JointPosition's change notification is raised by
                // hand.
                if (_wallToFaceOfWallPosition.JointPosition > _wallToFaceOfWallPosition.WallLength)
                {
                    _wallToFaceOfWallPosition.JointPosition = _wallToFaceOfWallPosition.WallLength;
                    OnPropertyChanged(nameof(JointPosition));
                }
                SendMessage("ModelChanged", new ModelChangedMessage(this, _wallToFaceOfWallPosition, nameof(WallLength), true));
            }
        }
    }

    public string WallHeight
    {
        get
        {
            // The wall height is the X coordinate of the first section's end node.
            var expansionJointSection = _wallToFaceOfWallPosition.ExpansionJoint.Sections.First();
            return _measureConverter.ConvertLength(expansionJointSection.EndNode.Position.X, true).ToString();
        }
        set
        {
            var tempExpansionJointSection = _wallToFaceOfWallPosition.ExpansionJoint.Sections.First();
            var tempWallHeight = LimitValue(_measureConverter.BackConvertLength(value, tempExpansionJointSection.EndNode.Position.X), 140, 10000);
            // The whole Point2d is replaced, keeping the old Y and putting the clamped height
            // (140–10000) in X. The message then names the node's Position.
            if (Set(x => tempExpansionJointSection.EndNode.Position = x, tempExpansionJointSection.EndNode.Position, new Point2d(tempWallHeight, tempExpansionJointSection.EndNode.Position.Y),
                    nameof(WallHeight)))
            {
                SendMessage("ModelChanged", new ModelChangedMessage(this, tempExpansionJointSection.EndNode, "Position", true));
            }
        }
    }


    private bool OnAddSupportCommandCanExecute(object parameter)
    {
        // This caps the position at 10 supports.
        return _wallToFaceOfWallPosition.Supports.Count < 10;
    }

    private void OnAddSupportCommandExecute(object parameter)
    {
        _wallToFaceOfWallPosition.AddSupport(new Support());
        // After the entity gains a support, every SupportViewModel is rebuilt, so the collection
        // matches the entity's list.
        SetSupportViewModels();
        SendMessage("ModelChanged", new ModelChangedMessage(this, _wallToFaceOfWallPosition, nameof(Supports), true));
    }

    private void SetSupportViewModels()
    {
        _supports.Clear();
        foreach (var support in _wallToFaceOfWallPosition.Supports)
            _supports.Add(new SupportViewModel(support, _measureConverter));
    }

    private bool OnRemoveSupportCommandCanExecute(object parameter)
    {
        // Removal needs a selection and at least two supports, so one always remains.
        return SelectedSupport != null && _wallToFaceOfWallPosition.Supports.Count > 1;
    }

    protected void RemoveSupportCommandExecute(object parameter)
    {
        // The support is taken out of the entity first, and then its view model is taken out of
        // the collection. The selection is cleared through the backing field.
        _wallToFaceOfWallPosition.RemoveSupport(SelectedSupport.Support);
        _supports.Remove(SelectedSupport);
        _selectedSupport = null;
        SendMessage("ModelChanged", new ModelChangedMessage(this, _wallToFaceOfWallPosition, nameof(Supports), true));
    }
}
