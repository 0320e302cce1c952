/*
 * Presents a slab-to-slab position for editing: its height offset as a converted display string,
 * and its expansion joint path as an ordered list of node view models. The node list is built in
 * the constructor and rebuilt whenever another sender reports a change to the joint's Path, and
 * each build is followed by renumbering. Node selection is shared with other view models through
 * SelectionChanged messages, sent when this one changes its selection and followed when others do.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;


namespace TelvoZo.Fensanor.ViewModels
{
    public class SlabToSlabGeometryViewModel : GeometryViewModelBase
    {
        #region Members

        ObservableCollection<ExpansionJointPathNodeViewModel> nodes;
        MeasureConverter converter;
        SlabToSlabPosition position;
        ExpansionJointPathNodeViewModel selectedNode;

        #endregion // Members

        public SlabToSlabGeometryViewModel(SlabToSlabPosition position, FensanorProject project, Data.IDowelSystemElementRepository dowelSystemRepository, MeasureConverter converter)
            : base(position, project, dowelSystemRepository, converter)
        {
            this.position = position;
            this.converter = converter;
            // Node view models follow the order of the joint's Path, which is the order the
            // numbering below relies on.
            this.nodes = new ObservableCollection<ExpansionJointPathNodeViewModel>(position.ExpansionJoint.Path.Select(node => new ExpansionJointPathNodeViewModel(node, position, converter)));
            OnNodesChanged();
            RegisterMessageHandler<SelectionChangedMessage>("SelectionChanged", OnSelectionChanged);
        }


        #region Properties


        public String HeightOffset
        {

            get { return converter.ConvertShortLength(this.position.HeightOffset); }
            // The text is back-converted and clamped to the range -2000 to 2000 before storing, so
            // an entry converting to 2500 is stored as 2000. ModelChanged is sent only when Set
            // reports that the stored value changed.
            set { if (Set<Double>(pm => this.position.HeightOffset = pm, position.HeightOffset, LimitValue(converter.BackConvertShortLength(value, position.HeightOffset), -2e3, 2e3), "HeightOffset")) SendMessage("ModelChanged", new ModelChangedMessage(this, position, "HeightOffset", true)); }
        }


        public ObservableCollection<ExpansionJointPathNodeViewModel> Nodes
        {
            get { return nodes; }
        }


        public ExpansionJointPathNodeViewModel SelectedNode
        {
            get { return selectedNode; }
            // The selected node's entity is broadcast, or null when the selection is cleared.
            set { if (Set(ref selectedNode, value, "SelectedNode")) SendMessage("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.Node, selectedNode != null ? selectedNode.Entity : null)); }
        }


        #endregion // Properties


        #region Events and Methods

        protected override void HandleModelChangedMessage(ModelChangedMessage msg)
        {
            base.HandleModelChangedMessage(msg);
            // The list is rebuilt only for a Path change on this position's joint that came from
            // another sender.
            if (msg.Sender != this && msg.ModelEntity == this.position.ExpansionJoint && msg.PropertyName == "Path")
            {
                Nodes.Clear();
                foreach (ExpansionJointPathNode node in ((ExpansionJoint)this.position.ExpansionJoint).Path)
                    nodes.Add(new ExpansionJointPathNodeViewModel(node, this.position, this.converter));
                OnNodesChanged();
            }
        }


        private void OnSelectionChanged(SelectionChangedMessage message)
        {
            if (message.SelectionCategory == SelectionCategory.Node && message.Sender != this)
                SelectedNode = Nodes.FirstOrDefault(pm => pm.Node == message.SelectedObject);
        }


        private void OnNodesChanged()
        {
            // Numbering starts at 1, so three nodes get indexes 1, 2 and 3.
            Int32 index = 1;
            foreach (ExpansionJointPathNodeViewModel node in nodes)
                node.Index = index++;
        }


        #endregion // Events and Methods
    }
}
