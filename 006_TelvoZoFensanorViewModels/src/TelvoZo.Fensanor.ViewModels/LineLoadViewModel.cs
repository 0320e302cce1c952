/*
 * Wraps a line load entity for editing and mirrors its waypoint list in an observable collection
 * of waypoint view models, which the add and remove commands keep in step with the entity. Each
 * edit changes the entity first, then the collection, then broadcasts a ModelChanged message and
 * renumbers the waypoints from 1. The view model also listens for ModelChanged messages about the
 * project position's LoadType and re-raises the three CanEdit flags so bindings refresh.
 */
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.ViewModels.Messages;
using TelvoZo.Fensanor.Services;
using torronia.Toolkit.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace TelvoZo.Fensanor.ViewModels
{
    public class LineLoadViewModel : ViewModelBase, IEntityViewModel
    {
        private DowelConnection dowelConnection;
        private int index;
        private MeasureConverter measureConverter;
        private LineLoad lineLoad;
        private ProjectPosition projectPosition;
        private LineLoadWaypointViewModel selectedWaypoint;
        private ObservableCollection<LineLoadWaypointViewModel> waypoints;

        public LineLoadViewModel(LineLoad lineLoad, DowelConnection dowelConnection, ProjectPosition projectPosition, MeasureConverter measureConverter)
        {
            this.lineLoad = lineLoad;
            this.dowelConnection = dowelConnection;
            this.projectPosition = projectPosition;
            this.measureConverter = measureConverter;
            // The collection is built in the entity's waypoint order, and the commands below keep
            // that order by changing both lists together.
            waypoints = new ObservableCollection<LineLoadWaypointViewModel>(lineLoad.Waypoints.Select(o => new LineLoadWaypointViewModel(o, dowelConnection, projectPosition, measureConverter)));
            // Gives the initial waypoints their 1-based numbers before any binding reads them.
            UpdateWaypointIndices();
            AddWaypointCommand = new RelayCommand(HandleAddWaypoint, CanAddWaypoint);
            RemoveWaypointCommand = new RelayCommand(HandleRemoveWaypoint, CanRemoveWaypoint);
            RegisterMessageHandler<ModelChangedMessage>("ModelChanged", HandleModelChange);
        }

        public ICommand AddWaypointCommand { get; private set; }
        public ICommand RemoveWaypointCommand { get; private set; }

        public bool CanEditCharacteristicLoad => projectPosition.LoadType == LoadType.Characteristic;
        /// <summary>
        /// For a Design load, this flag and CanEditDynamicLoad exclude each other, chosen by
        /// whether the dowel system is FensanorDnd.
        /// </summary>
        public bool CanEditDesignLoad => (projectPosition.LoadType == LoadType.Design && projectPosition.DowelSystemType != DowelSystemType.FensanorDnd);
        public bool CanEditDynamicLoad => (projectPosition.LoadType == LoadType.Design && projectPosition.DowelSystemType == DowelSystemType.FensanorDnd);
        public object Entity => lineLoad;

        public int Index
        {
            get => index;
            set => Set(ref index, value, "Index");
        }

        public string ItemType => LocalizationService.Instance.Localize("LoadType.LineLoad", "Line load").ToString();
        public LineLoad LineLoad => lineLoad;

        public LineLoadWaypointViewModel SelectedWaypoint
        {
            get => selectedWaypoint;
            set => Set(ref selectedWaypoint, value, "SelectedWaypoint");
        }

        public ObservableCollection<LineLoadWaypointViewModel> Waypoints => waypoints;

        /// <summary>
        /// Determines whether this instance [can add waypoint] the specified o.
        /// </summary>
        /// <param name="o">The o.</param>
        private bool CanAddWaypoint(object o)
        {
            // Adding is allowed while there are fewer than 10 waypoints and a new one 100 past the
            // last still fits the section. For example, with a length of 1000, a last position of
            // 900 passes because 1000 <= 1000, but 950 fails. Last() needs at least one waypoint,
            // and removal always leaves at least two.
            return lineLoad.Waypoints.Count < 10 && lineLoad.Waypoints.Last().Position + 100 <= dowelConnection.ExpansionJointSection.Length;
        }

        /// <summary>
        /// Handles the add waypoint.
        /// </summary>
        /// <param name="o">The o.</param>
        private void HandleAddWaypoint(object o)
        {
            LineLoadWaypoint lineLoadWaypoint = new LineLoadWaypoint();

            // Uses the same 100 step that CanAddWaypoint checked against the section length.
            lineLoadWaypoint.Position = lineLoad.Waypoints.Last().Position + 100;

            // The waypoint is added to the entity before the collection, so the view model list
            // stays appended in the same order.
            lineLoad.AddWaypoint(lineLoadWaypoint);

            Waypoints.Add(new LineLoadWaypointViewModel(lineLoadWaypoint, dowelConnection, projectPosition, measureConverter));

            // This instance's own handler also receives the message but ignores it, because the
            // entity is the line load rather than the project position.
            SendMessage("ModelChanged", new ModelChangedMessage(this, lineLoad, "Waypoints", true));

            UpdateWaypointIndices();
        }

        /// <summary>
        /// Handles the model change.
        /// </summary>
        /// <param name="o">The o.</param>
        private void HandleModelChange(ModelChangedMessage o)
        {
            // Only a LoadType change on this exact project position refreshes the flags, so a
            // DowelSystemType change alone does not re-raise them here.
            if ((o.ModelEntity == projectPosition) && o.PropertyName == "LoadType")
            {
                OnPropertyChanged("CanEditCharacteristicLoad");
                OnPropertyChanged("CanEditDesignLoad");
                OnPropertyChanged("CanEditDynamicLoad");
            }
        }

        /// <summary>
        /// Determines whether this instance [can remove waypoint] the specified o.
        /// </summary>
        /// <param name="o">The o.</param>
        private bool CanRemoveWaypoint(object o)
        {
            // Removal needs a selection and must leave at least two waypoints.
            return SelectedWaypoint != null && lineLoad.Waypoints.Count > 2;
        }

        /// <summary>
        /// Handles the remove waypoint.
        /// </summary>
        /// <param name="o">The o.</param>
        private void HandleRemoveWaypoint(object o)
        {
            lineLoad.RemoveWaypoint(SelectedWaypoint.LineLoadWaypoint);

            Waypoints.Remove(SelectedWaypoint);

            // Clearing the selection disables the remove command until another waypoint is chosen.
            SelectedWaypoint = null;

            SendMessage("ModelChanged", new ModelChangedMessage(this, lineLoad, "Waypoints", true));

            // Renumbering closes the gap, so removing the second of 1, 2, 3 leaves 1, 2.
            UpdateWaypointIndices();
        }

        /// <summary>
        /// Numbers the waypoints in their current order, starting at 1.
        /// </summary>
        private void UpdateWaypointIndices()
        {
            int i = 1;

            foreach (LineLoadWaypointViewModel waypoint in waypoints)
            {
                waypoint.Index = i++;
            }
        }
    }
}
