namespace torronia.Nelin.Intf
{
    using System;
    using System.Collections.Generic;
    using torronia.Toolkit.Geometry;

    /// <summary>
    /// Represents a Node of the structure on which analysis are performed
    /// </summary>
    [Serializable]
    public class Node
    {
        /// <summary>
        /// Holds one bearing condition per direction. The constructor fills all six, so reads for
        /// those six directions never miss a key.
        /// </summary>
        private Dictionary<Direction, BearingCondition> dictionary;
        private string id;
        private HashSet<string> tags;
        private double x;
        private double y;
        private double z;
        /// <summary>
        /// The applied load components default to zero, unlike NodeResult, which starts its values
        /// at NaN.
        /// </summary>
        private double fx;
        private double fy;
        private double fz;
        private double mx;
        private double my;
        private double mz;

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="id">String identifier of the node</param>
        public Node(string id)
            : this(id, 0, 0, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="id">String identifier of the node</param>
        /// <param name="x">X coordinates</param>
        /// <param name="y">Y coordinates</param>
        public Node(string id, double x, double y)
            : this(id, x, y, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="id">String identifier of the node</param>
        /// <param name="x">X coordinates</param>
        /// <param name="y">y coordinates</param>
        /// <param name="z">z coordinates</param>
        public Node(string id, double x, double y, double z)
        {
            // Each direction gets its own BearingCondition instance, so changing the object
            // returned for one direction leaves the other five untouched. The capacity of six
            // matches the entries added below.
            this.dictionary = new Dictionary<Direction, BearingCondition>(6);
            this.dictionary.Add(Direction.X, new BearingCondition());
            this.dictionary.Add(Direction.Y, new BearingCondition());
            this.dictionary.Add(Direction.Z, new BearingCondition());
            this.dictionary.Add(Direction.RotationX, new BearingCondition());
            this.dictionary.Add(Direction.RotationY, new BearingCondition());
            this.dictionary.Add(Direction.RotationZ, new BearingCondition());

            this.X = x;
            this.Y = y;
            this.Z = z;

            // The id is stored as given, with no check for null or for uniqueness across nodes.
            this.id = id;
        }

        /// <summary>
        /// Gets the force component of load along the x axis
        /// </summary>
        public double ForceX
        {
            get
            {
                return this.fx;
            }

            set
            {
                this.fx = value;
            }
        }

        /// <summary>
        /// Gets the force component of load along the y axis
        /// </summary>
        public double ForceY
        {
            get
            {
                return this.fy;
            }

            set
            {
                this.fy = value;
            }
        }

        /// <summary>
        /// Gets the force component of load along the z axis
        /// </summary>
        public double ForceZ
        {
            get
            {
                return this.fz;
            }

            set
            {
                this.fz = value;
            }
        }

        /// <summary>
        /// Gets an id identifying the node
        /// </summary>
        public string Id
        {
            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// Gets the moment component of load along the x axis
        /// </summary>
        public double MomentX
        {
            get
            {
                return this.mx;
            }

            set
            {
                this.mx = value;
            }
        }

        /// <summary>
        /// Gets the moment component of load along the y axis
        /// </summary>
        public double MomentY
        {
            get
            {
                return this.my;
            }

            set
            {
                this.my = value;
            }
        }

        /// <summary>
        /// Gets the moment component of load along the z axis
        /// </summary>
        public double MomentZ
        {
            get
            {
                return this.mz;
            }

            set
            {
                this.mz = value;
            }
        }

        /// <summary>
        /// Gets the x coordinate
        /// </summary>
        public double X
        {
            get
            {
                return this.x;
            }

            set
            {
                this.x = value;
            }
        }

        /// <summary>
        /// Gets the y coordinate
        /// </summary>
        public double Y
        {
            get
            {
                return this.y;
            }

            set
            {
                this.y = value;
            }
        }

        /// <summary>
        /// Gets the z coordinate
        /// </summary>
        public double Z
        {
            get
            {
                return this.z;
            }

            set
            {
                this.z = value;
            }
        }

        /// <summary>
        /// Add tag to list of tags associated to this node
        /// </summary>
        /// <param name="tag">Tags to add</param>
        public void AddTag(string tag)
        {
            // The tag set is created on first use, and a null set means the node has no tags.
            // Adding a tag that is already present leaves the set unchanged.
            if (this.tags == null)
            {
                this.tags = new HashSet<string>();
            }

            this.tags.Add(tag);
        }

        /// <summary>
        /// Clears the list of tags
        /// </summary>
        public void ClearTags()
        {
            // Setting the set back to null, rather than emptying it, returns the node to the state
            // of a fresh one, which HasAllTags and HasAnyTag treat specially.
            if (this.tags != null)
            {
                this.tags = null;
            }
        }

        /// <summary>
        /// Gets definition of the releases of this node given the direction
        /// </summary>
        /// <param name="direction">Direction of motion or rotation</param>
        /// <returns>BearingCondition class applied to node</returns>
        public BearingCondition GetBearingCondition(int direction)
        {
            // The int is cast without a range check. A value that is not one of the stored
            // directions makes the indexer throw KeyNotFoundException.
            return this.dictionary[(Direction)direction];
        }

        /// <summary>
        /// Gets definition of the releases of this node given the direction
        /// </summary>
        /// <param name="direction">Direction of motion or rotation</param>
        /// <returns>BearingCondition class applied to node</returns>
        public BearingCondition GetBearingCondition(Direction direction)
        {
            return this.dictionary[direction];
        }

        /// <summary>
        /// Gets list of tags included in this node
        /// </summary>
        /// <returns>List of tags</returns>
        public string[] GetTags()
        {
            if (this.tags == null)
            {
                // A new empty array is returned, never null, so callers can iterate directly.
                return new string[0];
            }

            // The caller gets a copy, so changing it does not alter the node's tags. Order follows
            // the set's enumeration, not the order in which tags were added.
            var result = new string[this.tags.Count];
            this.tags.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Gets a value indicating whether this node is fixed in at least one direction
        /// </summary>
        public bool IsFixed
        {
            get
            {
                var result = false;
                // This assumes the directions cast from 0 through 5 are the six keys filled in the
                // constructor; any other value makes the lookup throw. The loop does not stop at
                // the first fixed direction, but the result is the same: true if any of the six is
                // Fixed.
                for (int i = 0; i < 6; i++)
                {
                    var direction = (Direction)i;
                    var bearingType = this.GetBearingCondition(direction).BearingType;
                    if (bearingType == BearingType.Fixed)
                    {
                        result = true;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Determines whether node has ALL of the specified tags. If the node has no tags,
        /// the result is true only if the specified tags list is empty.
        /// </summary>
        /// <param name="tags">List of tags to check</param>
        /// <returns>
        /// true if the node has ALL of the specified tags; false otherwise.
        /// </returns>
        public bool HasAllTags(params string[] tags)
        {
            // ReSharper disable once ForCanBeConvertedToForeach
            var tagsToSearch = tags;
            // An empty argument skips the loop and returns true, whether or not the node has tags.
            // For a node with no tag set, the first argument tag gives false. Example: a fresh
            // node returns true for HasAllTags() and false for HasAllTags("a").
            for (int i = 0; i < tagsToSearch.Length; i++)
            {
                var tag = tagsToSearch[i];
                if (this.tags == null)
                {
                    if (tags.Length == 0)
                    {
                        return true;
                    }

                    return false;
                }

                if (this.tags.Contains(tag) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check if node has at least one of the specified tags. If the node has no tags,
        /// the result is true only if the specified tags list is empty.
        /// </summary>
        /// <param name="tags">Array of tags</param>
        /// <returns>true if any of the tags belong to node; false otherwise</returns>
        public bool HasAnyTag(params string[] tags)
        {
            if (this.tags == null)
            {
                // Only a null set reaches this rule. An empty set left behind by RemoveTag passes
                // this check, so an empty argument then falls through the loop and returns false;
                // ClearTags restores the null state.
                return tags.Length == 0;
            }

            // ReSharper disable once ForCanBeConvertedToForeach
            var tagsToSearch = tags;
            for (int i = 0; i < tagsToSearch.Length; i++)
            {
                var tag = tagsToSearch[i];
                if (this.tags.Contains(tag))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Return true if node contains tag specified by the tag parameter
        /// </summary>
        /// <param name="tag">Tag to check against nodes</param>
        /// <returns>return true if node contains tag; false otherwise</returns>
        public bool HasTag(string tag)
        {
            if (this.tags == null)
            {
                return false;
            }

            // Matching uses the set's default string comparer, so it is case-sensitive.
            return this.tags.Contains(tag);
        }

        /// <summary>
        /// Removes a tag from the list of tags
        /// </summary>
        /// <param name="tag">Tag to remove</param>
        public void RemoveTag(string tag)
        {
            if (this.tags != null)
            {
                // Removing an absent tag does nothing, and removing the last tag leaves an empty
                // set rather than null.
                this.tags.Remove(tag);
            }
        }

        /// <summary>
        /// Sets definition of the bearing conditions of this node given the direction
        /// </summary>
        /// <param name="direction">Direction of motion or rotation</param>
        /// <param name="bearingCondition">Bearing condition to set</param>
        public void SetBearingCondition(int direction, BearingCondition bearingCondition)
        {
            // Unlike the getter, the indexer setter adds a new entry for a cast value that is not
            // yet a key. IsFixed only reads the directions cast from 0 through 5.
            this.dictionary[(Direction)direction] = bearingCondition;
        }

        /// <summary>
        /// Sets definition of the bearing conditions of this node given the direction
        /// </summary>
        /// <param name="direction">Direction of motion or rotation</param>
        /// <param name="bearingCondition">Bearing condition to set</param>
        public void SetBearingCondition(Direction direction, BearingCondition bearingCondition)
        {
            // IsFixed reads BearingType from each of the six stored conditions, so storing null
            // here makes it throw NullReferenceException.
            this.dictionary[direction] = bearingCondition;
        }

        /// <summary>
        /// Convert node to a point2d
        /// </summary>
        /// <returns>Point2d with the same coordinates as the node</returns>
        public Point2d ToPoint2d()
        {
            // Z is dropped, so nodes that differ only in Z map to the same point.
            return new Point2d(this.X, this.Y);
        }
    }
}
