/*
 * Models an expansion joint as an ordered polyline of path nodes plus one section for each pair of
 * neighbouring nodes, so section i runs from node i to node i + 1. Once there are two or more
 * nodes, there is one section fewer than there are nodes. AddPathNode, InsertPathNode and
 * RemovePathNode edit both lists together, rewire the endpoints of neighbouring sections, and
 * raise change notifications for Path and Sections. The Can* methods build a short window of
 * positions around the proposed edit and pass it to IsPathNodePositionValid, which checks segment
 * lengths, summed length and the turn between segments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Entities
{
  [DataContract]
  public class ExpansionJoint : WeakObservableObject
  {
    [DataMember(Name = "Path", Order = 1)]
    private List<ExpansionJointPathNode> pathNodes;
    [DataMember(Name = "Sections", Order = 2)]
    private List<ExpansionJointSection> sections;
    /// <summary>
    /// Rebuilds the path by adding clones of the other joint's nodes, which also creates fresh
    /// sections between the cloned nodes; the second loop can then index sections with the other
    /// joint's indices because both section lists end up the same length.
    /// </summary>
    protected ExpansionJoint(ExpansionJoint other)
    {
      pathNodes = new List<ExpansionJointPathNode>();
      sections = new List<ExpansionJointSection>();
      foreach (ExpansionJointPathNode node in other.pathNodes)
      {
        AddPathNode((ExpansionJointPathNode)node.Clone());
      }
      for (int i = 0; i < other.sections.Count; i++)
      {
        sections[i].Width = other.sections[i].Width;
        if (other.sections[i].DowelConnection != null)
        {
          sections[i].DowelConnection = (DowelConnection)other.sections[i].DowelConnection.Clone();
          // Points the cloned connection back at the new section so it is not tied to a section of
          // the joint being copied.
          sections[i].DowelConnection.ExpansionJointSection = sections[i];
        }
        else
        {
          sections[i].DowelConnection = null;
        }
      }
    }

    public ExpansionJoint()
    {
      pathNodes = new List<ExpansionJointPathNode>();
      sections = new List<ExpansionJointSection>();
    }
    /// <summary>
    /// Returns the live list rather than a copy, so readers see later edits.
    /// </summary>
    public IReadOnlyList<ExpansionJointPathNode> Path
    {
      get { return pathNodes; }
    }
    public IReadOnlyList<ExpansionJointSection> Sections
    {
      get { return sections; }
    }

    public void AddPathNode(ExpansionJointPathNode node)
    {
      if (node == null)
      {
        throw new ArgumentNullException("node");
      }
      if (pathNodes.Contains(node))
      {
        throw new ArgumentException("Node is already included in path.", "node");
      }
      pathNodes.Add(node);
      if (pathNodes.Count > 1)
      {
        // A new tail section joins the previous last node to the new node and takes the width of
        // the current last section, or 20 when it is the first section.
        sections.Add(new ExpansionJointSection
        {
          StartNode = pathNodes[pathNodes.Count - 2],
          EndNode = pathNodes[pathNodes.Count - 1],
          Width = (sections.Count > 0 ? sections[sections.Count - 1].Width : 20)
        });
      }
      OnPropertyChanged("Path");
      OnPropertyChanged("Sections");
    }

    public bool CanAddPathNode(ExpansionJointPathNode node)
    {
      if (node == null)
      {
        throw new ArgumentNullException("node");
      }
      if (pathNodes.Contains(node))
      {
        return false;
      }
      // Only the last two existing nodes plus the new one are checked, since appending changes
      // only the final segment and its turn; for an empty path the array holds just the new
      // position, which counts as valid.
      int first = Math.Max(pathNodes.Count - 2, 0);
      int last = pathNodes.Count - 1;
      Point2d[] positions = new Point2d[last - first + 2];
      for (int i = first; i <= last; i++)
      {
        positions[i - first] = pathNodes[i].Position;
      }
      positions[positions.Length - 1] = node.Position;
      return IsPathNodePositionValid(positions);
    }

    public bool CanInsertPathNode(int index, ExpansionJointPathNode node)
    {
      if (node == null)
      {
        throw new ArgumentNullException("node");
      }
      if (index < 0)
      {
        throw new ArgumentOutOfRangeException("index");
      }
      else if (index <= pathNodes.Count)
      {
        if (pathNodes.Contains(node))
        {
          throw new ArgumentException("Node is already included in path.", "node");
        }
        // The window covers up to two nodes on each side of the insertion point, with the new node
        // placed before the node now at index, so the array is one longer than the window; with 5
        // nodes and index 2, first is 0, last is 4 and six positions are checked.
        Int32 first = Math.Max(index - 2, 0);
        Int32 last = Math.Min(index + 2, pathNodes.Count - 1);
        Point2d[] positions = new Point2d[last - first + 2];
        Int32 positionIndex = 0;
        for (Int32 nodeIndex = first; nodeIndex <= last; nodeIndex++)
        {
          if (nodeIndex == index)
          {
            positions[positionIndex] = node.Position;
            positionIndex++;
          }
          positions[positionIndex] = pathNodes[nodeIndex].Position;
          positionIndex++;
        }
        // When index equals the node count, last is below index, so the loop never placed the new
        // node and it is appended at the end.
        if (index > last)
        {
          positions[positionIndex] = node.Position;
        }
        return IsPathNodePositionValid(positions);
      }
      throw new ArgumentOutOfRangeException("index");
    }

    public bool CanMovePathNode(ExpansionJointPathNode node, Point2d newPosition)
    {
      if (node == null)
      {
        throw new ArgumentNullException("node");
      }
      Int32 index = IndexOfPathNode(node);
      if (index < 0)
      {
        return false;
      }
      // Uses the same two-neighbour window as insertion, but substitutes the moved node's new
      // position in place, so the array length equals the window size.
      Int32 first = Math.Max(index - 2, 0);
      Int32 last = Math.Min(index + 2, pathNodes.Count - 1);
      Point2d[] positions = new Point2d[last - first + 1];
      for (Int32 i = first; i <= last; i++)
      {
        positions[i - first] = (pathNodes[i] == node ? newPosition : pathNodes[i].Position);
      }
      return IsPathNodePositionValid(positions);
    }
    private Boolean IsPathNodePositionValid(Point2d[] nodePositions)
    {
      if (nodePositions == null)
      {
        throw new ArgumentNullException("nodePositions");
      }
      // An empty array is invalid and a single position is valid; two positions need one non-zero
      // segment with a length from 220 to 60000 inclusive.
      if (nodePositions.Length == 0)
      {
        return false;
      }
      if (nodePositions.Length <= 2)
      {
        if (nodePositions.Length <= 1)
        {
          return true;
        }
        Vector2d segment = (nodePositions[1] - nodePositions[0]);
        if (Vector2d.IsZeroVector(segment))
        {
          return false;
        }
        if (segment.Length < 220)
        {
          return false;
        }
        return !(segment.Length > 60000);
      }
      // For three or more positions, each segment must be non-zero and 220 to 60000 long, the
      // running length total over only these positions must not exceed 60000, and the absolute
      // angle between each segment and the next must stay below 1.5708963267948965 radians.
      Vector2d vector2d = (nodePositions[1] - nodePositions[0]);
      double totalLength = vector2d.Length;
      for (int i = 2; i < nodePositions.Length; i++)
      {
        Vector2d next = (nodePositions[i] - nodePositions[i - 1]);
        totalLength += next.Length;
        if (Vector2d.IsZeroVector(vector2d))
        {
          return false;
        }
        if (Vector2d.IsZeroVector(next))
        {
          return false;
        }
        if (vector2d.Length < 220)
        {
          return false;
        }
        if (vector2d.Length > 60000)
        {
          return false;
        }
        if (next.Length < 220)
        {
          return false;
        }
        if (next.Length > 60000)
        {
          return false;
        }
        if (totalLength > 60000)
        {
          return false;
        }
        if (Math.Abs(Vector2d.Angle(vector2d, next)) >= 1.5708963267948965)
        {
          return false;
        }
        vector2d = next;
      }
      return true;
    }

    /// <summary>
    /// True only when the node is in the path and the path has more than two nodes.
    /// </summary>
    public bool CanRemovePathNode(ExpansionJointPathNode node)
    {
      return pathNodes.Count > 2 && pathNodes.Contains(node);
    }
    /// <summary>
    /// Goes through the protected copy constructor, so the result holds its own cloned nodes, new
    /// sections and cloned dowel connections.
    /// </summary>
    public virtual object Clone()
    {
      return new ExpansionJoint(this);
    }

    public Int32 IndexOfJointSection(ExpansionJointSection section)
    {
      return sections.IndexOf(section);
    }
    public Int32 IndexOfPathNode(ExpansionJointPathNode node)
    {
      return pathNodes.IndexOf(node);
    }

    public void InsertPathNode(int index, ExpansionJointPathNode node)
    {
      if (node == null)
      {
        throw new ArgumentNullException("node");
      }
      if (pathNodes.Contains(node))
      {
        throw new ArgumentException("Node is already included in path.", "node");
      }
      if (index < 0)
      {
        throw new ArgumentOutOfRangeException("index");
      }
      else if (index <= pathNodes.Count)
      {
        pathNodes.Insert(index, node);
        if (pathNodes.Count > 1)
        {
          // Away from the end, the previous section, if any, is shortened to end at the new node,
          // and a section from the new node to the following node is inserted at index; for
          // example, A,B,C with X at 1 gives sections AX, XB, BC.
          if (index < pathNodes.Count - 1)
          {
            if (index > 0)
            {
              sections[index - 1].EndNode = pathNodes[index];
            }
            sections.Insert(index, new ExpansionJointSection
            {
              StartNode = pathNodes[index],
              EndNode = pathNodes[index + 1],
              Width = (sections.Count > 0 ? sections[Math.Max(index - 1, 0)].Width : 20)
            });
          }
          else
          {
            // Inserting at the end appends a section from the old last node to the new one, as
            // AddPathNode does.
            sections.Add(new ExpansionJointSection
            {
              StartNode = pathNodes[index - 1],
              EndNode = pathNodes[index],
              Width = (sections.Count > 0 ? sections[sections.Count - 1].Width : 20)
            });
          }
        }
        OnPropertyChanged("Path");
        OnPropertyChanged("Sections");
      }
      else
      {
        throw new ArgumentOutOfRangeException("index");
      }
    }

    public bool RemovePathNode(ExpansionJointPathNode node)
    {
      int index = pathNodes.IndexOf(node);
      if (index >= 0)
      {
        // Removing an end node drops the one section touching it; removing an inner node drops its
        // outgoing section and stretches the previous section to the next node, so A,B,C,D without
        // B turns AB, BC, CD into AC, CD.
        if (index == 0)
        {
          sections.RemoveAt(0);
        }
        else if (index == pathNodes.Count - 1)
        {
          sections.RemoveAt(sections.Count - 1);
        }
        else
        {
          sections.RemoveAt(index);
          sections[index - 1].EndNode = pathNodes[index + 1];
        }
        // Sections are fixed before the node is removed because pathNodes[index + 1] must still
        // refer to the node after the removed one.
        pathNodes.Remove(node);
        OnPropertyChanged("Path");
        OnPropertyChanged("Sections");
        return true;
      }
      return false;
    }
  }
}
