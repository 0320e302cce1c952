using System;
using System.Collections.Generic;
using System.Linq;

namespace torronia.Nelin.Intf
{
    /// <summary>
    /// An element spanning a start and an end node, with a joint condition per direction at each
    /// end and an optional tag set. Both ends start fully fixed in all six directions.
    /// </summary>
    [Serializable]
    public class Element
    {
        private Dictionary<Direction, JointCondition> m_EndJointConditions;
        private Node m_EndNode;
        private string m_Id;
        private Dictionary<Direction, JointCondition> m_StartJointConditions;
        private Node m_StartNode;
        private HashSet<string> m_Tags;


    #region Constructors

        public Element (string id, Node startNode, Node endNode)
        {
            // The id is set only here; Id has no setter.
            m_Id = id;
            m_StartNode = startNode;
            m_EndNode = endNode;
            // Capacity 6 matches the six directions added below. Every getter relies on all six
            // keys being present, so none may be left out.
            m_EndJointConditions = new Dictionary<Direction, JointCondition> (6);
            m_StartJointConditions = new Dictionary<Direction, JointCondition> (6);

            this.IsContactElement = false;

            //DEFAULT CONDITION RIGID

            //X Direction
            m_EndJointConditions.Add (Direction.X, JointCondition.Fixed);
            //Y Direction
            m_EndJointConditions.Add (Direction.Y, JointCondition.Fixed);
            //Z Direction
            m_EndJointConditions.Add (Direction.Z, JointCondition.Fixed);
            //Rotation X Direction
            m_EndJointConditions.Add (Direction.RotationX, JointCondition.Fixed);
            //Rotation Y Direction
            m_EndJointConditions.Add (Direction.RotationY, JointCondition.Fixed);
            //Rotation Z Direction
            m_EndJointConditions.Add (Direction.RotationZ, JointCondition.Fixed);


            //X Direction
            m_StartJointConditions.Add (Direction.X, JointCondition.Fixed);
            //Y Direction
            m_StartJointConditions.Add (Direction.Y, JointCondition.Fixed);
            //Z Direction
            m_StartJointConditions.Add (Direction.Z, JointCondition.Fixed);
            //Rotation X Direction
            m_StartJointConditions.Add (Direction.RotationX, JointCondition.Fixed);
            //Rotation Y Direction
            m_StartJointConditions.Add (Direction.RotationY, JointCondition.Fixed);
            //Rotation Z Direction
            m_StartJointConditions.Add (Direction.RotationZ, JointCondition.Fixed);
        }

    #endregion


    #region Public Properties

        public bool ConstructingHistoryActive { get; set; }

        public double CreepFactor { get; set; }

        public CrossSection CrossSection { get; set; }

        public ElementType ElementType { get; set; }

        public Node EndNode
        {
            get => m_EndNode;
            set
            {
                if (m_EndNode != value)
                {
                    m_EndNode = value;
                }
            }
        }

        public bool GeometricNonlinear { get; set; }

        public string Id => m_Id;

        public bool IsContactElement { get; set; }

        public Material Material { get; set; }

        public bool MaterialNonlinear { get; set; }

        public double Prestressing { get; set; }

        public double PrestressingFactor { get; set; }

        public Material PrestressingSteel { get; set; }

        public Material ReinforcementSteel { get; set; }

        public double Ryx { get; set; }

        public double Ryy { get; set; }

        public double Ryz { get; set; }

        public double ShrinkageValue { get; set; }

        public Node StartNode
        {
            get => m_StartNode;
            set
            {
                if (m_StartNode != value)
                {
                    m_StartNode = value;
                }
            }
        }

        public double TemperatureHigh { get; set; }

        public double TemperatureLow { get; set; }

    #endregion

    #region Public Methods

        /// <summary>
        /// Adds a new tag.
        /// </summary>
        public void AddTag (string tag)
        {
            // The tag set is created lazily, and null means the element has no tags. Every tag
            // method checks for null before using it.
            if (m_Tags == null)
                m_Tags = new HashSet<string> ();

            // HashSet ignores duplicates, so adding a tag twice leaves a single entry.
            m_Tags.Add (tag);
        }

        /// <summary>
        /// Removes all tags.
        /// </summary>
        public void ClearTags ()
        {
            // Dropping the set instead of emptying it returns the element to the untagged state,
            // and the next AddTag creates a fresh set.
            if (m_Tags != null)
                m_Tags = null;
        }


        /// <summary>
        /// Get joint condition of the specified direction.
        /// </summary>
        public JointCondition GetEndJointCondition (int direction) =>
            m_EndJointConditions[(Direction) direction];

        /// <summary>
        /// Get joint condition of the specified direction.
        /// </summary>
        public JointCondition GetEndJointCondition (Direction direction) =>
            m_EndJointConditions[direction];


        /// <summary>
        /// Get joint condition of the specified direction.
        /// </summary>
        public JointCondition GetStartJointCondition (int direction) =>
            m_StartJointConditions[(Direction) direction];

        /// <summary>
        /// Get joint condition of the specified direction.
        /// </summary>
        public JointCondition GetStartJointCondition (Direction direction) =>
            m_StartJointConditions[direction];

        /// <summary>
        /// Gets all tags of the object.
        /// </summary>
        public string[] GetTags ()
        {
            if (!ReferenceEquals (m_Tags, null))
            {
                // The copy is sized to the current count, so callers can change the array without
                // touching the tags. Order follows HashSet enumeration, not insertion order.
                string[] result = new string[m_Tags.Count];
                m_Tags.CopyTo (result);
                return result;
            }
            else return new string[] { };
        }

        /// <summary>
        /// Returns wether the object contains all provided tags.
        /// </summary>
        public bool HasAllTags (params string[] tags)
        {
            // With no tag set, only an empty query counts as "all present". With a set, an empty
            // query also returns true because the loop never runs.
            if (m_Tags == null)
                return tags.Length == 0;
            else
            {
                string[] t = tags;
                for (int i = 0; i < t.Length; i++)
                {
                    string tag = t[i];
                    if (!m_Tags.Contains (tag))
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns wether the object contains any of the provided tags.
        /// </summary>
        public bool HasAnyTag (params string[] tags)
        {
            if (m_Tags == null)
                return tags.Length == 0;
            else
            {
                string[] t = tags;
                for (int i = 0; i < t.Length; i++)
                {
                    string tag = t[i];
                    if (m_Tags.Contains (tag))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns wether the object contains the provided tag.
        /// </summary>
        public bool HasTag (string tag)
        {
            // Without a tag set, no tag can match.
            if (m_Tags == null)
                return false;
            else
                return m_Tags.Contains (tag);
        }

        /// <summary>
        /// Removes a tag.
        /// </summary>
        public void RemoveTag (string tag)
        {
            // Removing an absent tag does nothing. Removing the last tag leaves an empty set
            // rather than null.
            if (m_Tags != null)
                m_Tags.Remove (tag);
        }

        /// <summary>
        /// Set joint condition of the specified direction.
        /// </summary>
        public void SetEndJointCondition (int direction, int jointCondition) =>
            m_EndJointConditions[(Direction) direction] = (JointCondition) jointCondition;

        /// <summary>
        /// Set joint condition of the specified direction.
        /// </summary>
        public void SetEndJointCondition (Direction direction, JointCondition jointCondition) =>
            m_EndJointConditions[direction] = jointCondition;


        /// <summary>
        /// Set joint condition of the specified direction.
        /// </summary>
        public void SetStartJointCondition (int direction, int jointCondition) =>
            m_StartJointConditions[(Direction) direction] = (JointCondition) jointCondition;

        /// <summary>
        /// Set joint condition of the specified direction.
        /// </summary>
        public void SetStartJointCondition (Direction direction, JointCondition jointCondition) =>
            m_StartJointConditions[direction] = jointCondition;

    #endregion

    }
}
