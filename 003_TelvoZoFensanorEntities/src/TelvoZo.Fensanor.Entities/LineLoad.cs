using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// A line load
    /// </summary>
    [DataContract]
    public partial class LineLoad : Load
    {
        /// <summary>
        /// A backing store for the <see cref="Waypoints" /> property
        /// </summary>
        [DataMember(Name = "Waypoints", Order = 1)]
        private List<LineLoadWaypoint> _waypoints;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineLoad" /> class.
        /// </summary>
        public LineLoad()
        {
            this._waypoints = new List<LineLoadWaypoint>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineLoad" /> class.
        /// </summary>
        /// <param name="other">The other load.</param>
        protected LineLoad(LineLoad other)
        {
            this._waypoints = other._waypoints.Select(o => (LineLoadWaypoint)o.Clone()).ToList();
        }

        /// <summary>
        /// Gets  the list of waypoints
        /// </summary>
        /// <value>The waypoints</value>
        public IReadOnlyCollection<LineLoadWaypoint> Waypoints
        {
            get { return this._waypoints; }
        }

        /// <summary>
        /// Adds the waypoint to <see cref="Waypoints" />
        /// </summary>
        /// <param name="waypoint">The waypoint to be added</param>
        public void AddWaypoint(LineLoadWaypoint waypoint)
        {
            _waypoints.Add(waypoint);
            OnPropertyChanged("Waypoints");
        }

        /// <summary>
        /// Creates a new object that is a copy of this instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            return new LineLoad(this);
        }

        /// <summary>
        /// Removes the waypoint from <see cref="Waypoints" />
        /// </summary>
        /// <param name="waypoint">The waypoint to be removed</param>
        /// <returns>True if removed</returns>
        public bool RemoveWaypoint(LineLoadWaypoint waypoint)
        {
            if (_waypoints.Remove(waypoint))
            {
                OnPropertyChanged("Waypoints");
                return true;
            }

            return false;
        }
    }
}
