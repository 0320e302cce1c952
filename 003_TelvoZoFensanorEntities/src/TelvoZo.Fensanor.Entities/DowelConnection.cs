using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using torronia.Toolkit.Infrastructure;

namespace TelvoZo.Fensanor.Entities
{
  /// <summary> Defines a dowel connection (incl. all elements) in a frame. </summary>
  [DataContract]
  public class DowelConnection : WeakObservableObject
  {
    /// <summary>
    /// Name and Order fix the serialized element names and their sequence. Changing either breaks
    /// reading previously stored connections, while renaming the C# field does not.
    /// </summary>
    [DataMember(Name = "ConcreteCoverBottom", Order = 1)]
    private double m_concreteCoverBottom;
    [DataMember(Name = "ConcreteCoverSide", Order = 2)]
    private double m_concreteCoverSide;
    [DataMember(Name = "ConcreteCoverTop", Order = 3)]
    private double m_concreteCoverTop;
    /// <summary>
    /// Order 15 places this member after LongitudinalMovement in the serialized data, regardless of
    /// where it is declared.
    /// </summary>
    [DataMember(Name = "ConstantDowelElementSpacingType", Order = 15)]
    private ConstantDowelElementSpacingType m_constantDowelElementSpacingType;
    [DataMember(Name = "CustomDowelElementSpacing", Order = 4)]
    private double m_customDowelElementSpacing;
    [DataMember(Name = "CustomReinforcementDiameterX", Order = 5)]
    private double m_customReinforcementDiameterX;
    [DataMember(Name = "CustomReinforcementDiameterY", Order = 6)]
    private double m_customReinforcementDiameterY;
    [DataMember(Name = "DowelElementRows", Order = 7)]
    private int m_dowelElementRows;
    [DataMember(Name = "DowelJointCenterlineOffset", Order = 8)]
    private double m_dowelJointCenterlineOffset;
    [DataMember(Name = "ExpansionJointSection", Order = 9)]
    private ExpansionJointSection m_expansionJointSection;
    [DataMember(Name = "HasOptionalLoopReinforcement", Order = 10)]
    private bool m_hasOptionalLoopReinforcement;
    [DataMember(Name = "IsDowelElementSpacingVariable", Order = 11)]
    private bool m_isDowelElementSpacingVariable;
    [DataMember(Name = "LateralMovement", Order = 12)]
    private double m_lateralMovement;
    [DataMember(Name = "Loads", Order = 13)]
    private List<Load> m_loads;
    [DataMember(Name = "LongitudinalMovement", Order = 14)]
    private double m_longitudinalMovement;
    [DataMember(Name = "MovementType", Order = 16)]
    private MovementType m_movementType;
    [DataMember(Name = "Sections", Order = 17)]
    private List<DowelConnectionSection> m_sections;
    [DataMember(Name = "UseCustomReinforcementDiameter", Order = 18)]
    private bool m_useCustomReinforcementDiameter;
    [DataMember(Name = "WithUserDefinedSections", Order = 19)]
    private bool m_withUserDefinedSections;

    /// <summary> Clone constructor. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected DowelConnection(DowelConnection other)
    {
      // Properties, Fields
      m_concreteCoverBottom = other.m_concreteCoverBottom;
      m_concreteCoverSide = other.m_concreteCoverSide;
      m_concreteCoverTop = other.m_concreteCoverTop;
      m_constantDowelElementSpacingType = other.m_constantDowelElementSpacingType;
      m_customDowelElementSpacing = other.m_customDowelElementSpacing;
      m_customReinforcementDiameterX = other.m_customReinforcementDiameterX;
      m_customReinforcementDiameterY = other.m_customReinforcementDiameterY;
      m_dowelElementRows = other.m_dowelElementRows;
      m_dowelJointCenterlineOffset = other.m_dowelJointCenterlineOffset;
      // Assigned to the field instead of the property, so copying never triggers the setter's
      // section recreation.
      m_expansionJointSection = other.m_expansionJointSection;
      m_hasOptionalLoopReinforcement = other.m_hasOptionalLoopReinforcement;
      m_isDowelElementSpacingVariable = other.m_isDowelElementSpacingVariable;
      m_lateralMovement = other.m_lateralMovement;
      // Loads are copied through their own Clone and cast back to Load. A Clone that returns a
      // different type makes Cast throw InvalidCastException here.
      m_loads = other.m_loads.Select(o => o.Clone()).Cast<Load>().ToList();
      m_longitudinalMovement = other.m_longitudinalMovement;
      m_movementType = other.m_movementType;
      // Starts empty on purpose. The loop below fills it, and copying the source list would share
      // section instances between the two connections.
      m_sections = new List<DowelConnectionSection>();
      m_useCustomReinforcementDiameter = other.m_useCustomReinforcementDiameter;
      m_withUserDefinedSections = other.m_withUserDefinedSections;

      // Children
      foreach (var oldSection in other.m_sections)
      {
        // Each section is cloned and its links are cleared before it is appended, so
        // AddConnectionSection rebuilds Previous/Next among the copies and no copy points back
        // into the source connection.
        var newSection = (DowelConnectionSection)oldSection.Clone();
        newSection.ParentConnection = this;
        newSection.PreviousSection = null;
        newSection.NextSection = null;
        AddConnectionSection(newSection);
      }
    }

    /// <summary> !! Critical parameterless constructor for deserializing !! </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DowelConnection()
    {
      // Loads
      m_loads = new List<Load>();

      // Sections
      m_sections = new List<DowelConnectionSection>();
    }

    /// <summary> Gets or sets the concrete cover bottom. This is the distance between the centroid of the dowel element (or rows in case of multiple rows) and the concrete bottom boundary. </summary>
    public double ConcreteCoverBottom
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_concreteCoverBottom; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Exact double comparison: any difference raises PropertyChanged. Since NaN != NaN,
        // assigning NaN raises it on every set.
        if (m_concreteCoverBottom != value)
        {
          m_concreteCoverBottom = value;
          OnPropertyChanged(nameof(ConcreteCoverBottom));
        }
      }
    }

    /// <summary> Gets or sets the concrete cover side. This is the distance between the centroid of the dowel element (or rows in case of multiple rows) and the concrete side boundary. </summary>
    public double ConcreteCoverSide
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_concreteCoverSide; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_concreteCoverSide != value)
        {
          m_concreteCoverSide = value;
          OnPropertyChanged(nameof(ConcreteCoverSide));
        }
      }
    }

    /// <summary> Gets or sets the concrete cover top. This is the distance between the centroid of the dowel element (or rows in case of multiple rows) and the concrete top boundary. </summary>
    public double ConcreteCoverTop
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_concreteCoverTop; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_concreteCoverTop != value)
        {
          m_concreteCoverTop = value;
          OnPropertyChanged(nameof(ConcreteCoverTop));
        }
      }
    }

    /// <summary> Gets or sets the constant dowel element spacing type. This is used to determine the anchor (or fixing point) for the first or last dowel element in case of a constant dowel element spacing. </summary>
    /// <remarks>
    /// <para> This is ignored in case of variable dowel element spacings. </para>
    /// <para> To be able to use a variable dowel element spacing, you must first set the preferred dowel element spacing AND set the <see cref="IsDowelElementSpacingVariable"/> flag afterwards. </para>
    /// </remarks>
    public ConstantDowelElementSpacingType ConstantDowelElementSpacingType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_constantDowelElementSpacingType; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_constantDowelElementSpacingType != value)
        {
          m_constantDowelElementSpacingType = value;
          OnPropertyChanged(nameof(ConstantDowelElementSpacingType));
        }
      }
    }

    /// <summary> Gets or sets the custom dowel element spacing that shall be used for a constant dowel element spacing. </summary>
    /// <remarks>
    /// <para> This is ignored in case of variable dowel element spacings. </para>
    /// <para> To be able to use a variable dowel element spacing, you must first set the preferred dowel element spacing AND set the <see cref="IsDowelElementSpacingVariable"/> flag afterwards. </para>
    /// </remarks>
    public double CustomDowelElementSpacing
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_customDowelElementSpacing; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_customDowelElementSpacing != value)
        {
          m_customDowelElementSpacing = value;
          OnPropertyChanged(nameof(CustomDowelElementSpacing));
        }
      }
    }

    /// <summary> Gets or sets the custom diameter of the X-axis reinforcement for dowel elements. Only used if <see cref="UseCustomReinforcementDiameter"/> is set to true. </summary>
    /// <remarks>This allows for usage of smaller dowel element diameters if the toe of structure needs to be kept intact (not weakened). If this is larger than the dowel diameter, it is ignored.</remarks>
    public double CustomReinforcementDiameterX
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_customReinforcementDiameterX; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_customReinforcementDiameterX != value)
        {
          m_customReinforcementDiameterX = value;
          OnPropertyChanged(nameof(CustomReinforcementDiameterX));
        }
      }
    }

    /// <summary> Gets or sets the custom diameter of the Y-axis reinforcement for dowel elements. Only used if <see cref="UseCustomReinforcementDiameter"/> is set to true. </summary>
    /// <remarks>This allows for usage of smaller dowel element diameters if the toe of structure needs to be kept intact (not weakened). This value is ignored, if it is larger than the dowel element diameter.</remarks>
    public double CustomReinforcementDiameterY
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_customReinforcementDiameterY; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_customReinforcementDiameterY != value)
        {
          m_customReinforcementDiameterY = value;
          OnPropertyChanged(nameof(CustomReinforcementDiameterY));
        }
      }
    }

    /// <summary> Gets or sets the number of dowel element rows. Usually a single row is sufficient, but in some cases multiple rows may be needed. </summary>
    public int DowelElementRows
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_dowelElementRows; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Not range-checked. Zero or negative row counts are stored as given.
        if (m_dowelElementRows != value)
        {
          m_dowelElementRows = value;
          OnPropertyChanged(nameof(DowelElementRows));
        }
      }
    }

    /// <summary> Gets or sets the dowel joint centerline offset in X-axis direction. This is the distance between Y-axis and the dowel joint centerline. </summary>
    public double DowelJointCenterlineOffset
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_dowelJointCenterlineOffset; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_dowelJointCenterlineOffset != value)
        {
          m_dowelJointCenterlineOffset = value;
          OnPropertyChanged(nameof(DowelJointCenterlineOffset));
        }
      }
    }

    /// <summary> Gets or sets the type of expansion joint that is used. Side effects: Changes <see cref="TotalJointWidth"/>. </summary>
    public ExpansionJointSection ExpansionJointSection
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_expansionJointSection; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Cleanup old
        if (m_expansionJointSection != null)
        {
          // Handlers are detached before the section is swapped out, so a discarded section or its
          // nodes no longer rebuild this connection's sections.
          m_expansionJointSection.PropertyChanged -= NextConnection_PropertyChanged;
          if (m_expansionJointSection.StartNode != null)
            m_expansionJointSection.StartNode.PropertyChanged -= Node_PropertyChanged;
          if (m_expansionJointSection.EndNode != null)
            m_expansionJointSection.EndNode.PropertyChanged -= Node_PropertyChanged;
        }

        // Initialize new
        if (value != null)
        {
          // This also runs when value is the current section. The removal above first drops the
          // old handlers, so each source still ends up with one subscription.
          value.PropertyChanged += NextConnection_PropertyChanged;
          if (value.StartNode != null)
            value.StartNode.PropertyChanged += Node_PropertyChanged;
          if (value.EndNode != null)
            value.EndNode.PropertyChanged += Node_PropertyChanged;
        }

        // Sections are rebuilt only when the effective length changes, with null counting as 0.
        // Replacing a 2.5 long section with another 2.5 long one keeps user sections. Going from
        // null to 2.5 resets them to a single 0..2.5 section.
        if (m_expansionJointSection != value)
        {
          // Set
          double oldLength = m_expansionJointSection?.Length ?? 0;
          double newLength = value?.Length ?? 0;
          // Must be stored before recreating, because RecreateDefaultConnectionSection reads
          // m_expansionJointSection.
          m_expansionJointSection = value;

          // Recreate
          if (oldLength != newLength)
            RecreateDefaultConnectionSection();
          OnPropertyChanged(nameof(ExpansionJointSection));
        }
      }
    }

    /// <summary> If set to true, an optional dowel element has to be added around the node. Used when the joint is directly attached to an edge of the wall for a direct connection of this wall (or toe). </summary>
    public bool HasOptionalLoopReinforcement
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_hasOptionalLoopReinforcement; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_hasOptionalLoopReinforcement != value)
        {
          m_hasOptionalLoopReinforcement = value;
          OnPropertyChanged(nameof(HasOptionalLoopReinforcement));
        }
      }
    }

    /// <summary> If set to true, the dowel element spacing can have different values throughout the joint. This is needed e.g. for a joint being at the end of a curved wall or having e.g. longer 5 day MPa delayed construction joint. </summary>
    public bool IsDowelElementSpacingVariable
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_isDowelElementSpacingVariable; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_isDowelElementSpacingVariable != value)
        {
          m_isDowelElementSpacingVariable = value;
          OnPropertyChanged(nameof(IsDowelElementSpacingVariable));
        }
      }
    }

    /// <summary> Gets or sets the lateral movement expected at the joint. </summary>
    public double LateralMovement
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_lateralMovement; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_lateralMovement != value)
        {
          m_lateralMovement = value;
          OnPropertyChanged(nameof(LateralMovement));
        }
      }
    }

    /// <summary> Gets the immutable loads for this joint. Use <see cref="AddLoad(Load)"/> and <see cref="RemoveLoad(Load)"/> to alter this collection. </summary>
    public IReadOnlyCollection<Load> Loads
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_loads; }
    }

    /// <summary> Gets or sets the longitudinal movement expected at the joint. This is the movement in transverse (pipe) direction. </summary>
    /// <remarks>This also defines the width of the position slot in the bending mold.</remarks>
    public double LongitudinalMovement
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_longitudinalMovement; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_longitudinalMovement != value)
        {
          m_longitudinalMovement = value;
          OnPropertyChanged(nameof(LongitudinalMovement));
        }
      }
    }

    /// <summary> Gets or sets the type of the movement. </summary>
    public MovementType MovementType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_movementType; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_movementType != value)
        {
          m_movementType = value;
          OnPropertyChanged(nameof(MovementType));
        }
      }
    }

    /// <summary> Gets the immutable dowel connection sections. </summary>
    public IReadOnlyCollection<DowelConnectionSection> Sections
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_sections; }
    }

    /// <summary> Gets the total width of the joint. This is the sum of the length of a possible expansion joint (ExpansionJoint instance inside this joint), distance / movement between these two parts of the joint at it's fullest and the longitudinal movement of the joint overall. Especially for the walls. </summary>
    public double TotalJointWidth => ExpansionJointSection == null ? LongitudinalMovement : ExpansionJointSection.Width + LongitudinalMovement;

    /// <summary> Gets or sets if user shall use <see cref="CustomReinforcementDiameterX"/> and <see cref="CustomReinforcementDiameterY"/>. </summary>
    public bool UseCustomReinforcementDiameter
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_useCustomReinforcementDiameter; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_useCustomReinforcementDiameter != value)
        {
          m_useCustomReinforcementDiameter = value;
          OnPropertyChanged(nameof(UseCustomReinforcementDiameter));
        }
      }
    }

    /// <summary> Gets or sets if using user defined sections or if using default section only with possible extension joint. </summary>
    public bool WithUserDefinedSections
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_withUserDefinedSections; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        if (m_withUserDefinedSections != value)
        {
          // Toggling in either direction replaces the current sections with the default one.
          // WithUserDefinedSections is notified before Sections.
          m_withUserDefinedSections = value;
          OnPropertyChanged(nameof(WithUserDefinedSections));

          // Reset sections
          RecreateDefaultConnectionSection();
          OnPropertyChanged(nameof(Sections));
        }
      }
    }

    /// <summary>
    /// Without an expansion joint section the list is emptied. Otherwise it holds exactly one
    /// section spanning 0 to Length, e.g. 0..12.4. Nothing is raised here, so callers must notify
    /// Sections themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void RecreateDefaultConnectionSection()
    {
      DowelConnectionSection o;
      if (m_expansionJointSection == null)
      {
        m_sections.Clear();
        return;
      }
      o = new DowelConnectionSection() { From = 0, ParentConnection = this, To = ExpansionJointSection.Length };
      m_sections.Clear();
      m_sections.Add(o);
    }

    /// <summary>
    /// Matched by string literal. If the node property is renamed, section updates from node moves
    /// stop without any error.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Node_PropertyChanged(object o, PropertyChangedEventArgs x)
    {
      // if Position changed, recreate the default section, so the sections adopt to the current changes
      if (x.PropertyName == "Position")
      {
        // Any node position change discards user-defined sections and falls back to the single
        // default section.
        RecreateDefaultConnectionSection();
        OnPropertyChanged(nameof(Sections));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void NextConnection_PropertyChanged(object o, PropertyChangedEventArgs x)
    {
      if (x.PropertyName == nameof(ExpansionJointSection.StartNode) || x.PropertyName == nameof(ExpansionJointSection.EndNode))
      {
        RecreateDefaultConnectionSection();
        OnPropertyChanged(nameof(Sections));
      }

      // When a node is replaced, the new node starts being tracked for position changes.
      if (x.PropertyName == nameof(ExpansionJointSection.StartNode) && m_expansionJointSection.StartNode != null)
        m_expansionJointSection.StartNode.PropertyChanged += Node_PropertyChanged;
      if (x.PropertyName == nameof(ExpansionJointSection.EndNode) && m_expansionJointSection.EndNode != null)
        m_expansionJointSection.EndNode.PropertyChanged += Node_PropertyChanged;
    }

    /// <summary> Adds a connection section with the given desired length. </summary>
    /// <remarks>The section is appended after the last section and is clipped to the length of the expansion joint section. Nothing is added without an expansion joint section or if no length remains.</remarks>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddConnectionSection(double desiredLength)
    {
      double from;
      DowelConnectionSection last, @new;

      if (m_expansionJointSection == null)
        return;

      from = 0d;
      // A new section always continues at the end of the last one, and the first section starts at
      // 0.
      last = m_sections.LastOrDefault();
      if (last != null)
        from = last.To;

      // Nothing is appended when 1 or less remains. With Length 10 and the last section ending at
      // 9.2, the remaining 0.8 adds no section.
      if (m_expansionJointSection.Length - from <= 1d)
        return;

      @new = new DowelConnectionSection();
      @new.From = from;
      // Clipped to the joint end. With Length 10, From 6 and desiredLength 5, To becomes 10 rather
      // than 11.
      if (@new.From + desiredLength >= m_expansionJointSection.Length)
        @new.To = m_expansionJointSection.Length;
      else
        @new.To = @new.From + desiredLength;
      // Keeps the sections a doubly linked chain in list order. PreviousSection and NextSection
      // must agree with m_sections.
      @new.PreviousSection = last;
      @new.ParentConnection = this;
      if (last != null)
        last.NextSection = @new;

      m_sections.Add(@new);
      OnPropertyChanged(nameof(Sections));
    }

    /// <summary> Adds a connection section. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddConnectionSection(DowelConnectionSection section)
    {
      // Duplicates are detected with List.Contains, so equality follows the section's Equals. The
      // section's own From/To are kept unchanged and are not checked against the joint length.
      if (m_sections.Contains(section))
        throw new ArgumentException("Section is already included", nameof(section));

      var last = m_sections.LastOrDefault();
      if (last != null)
        last.NextSection = section;
      section.ParentConnection = this;
      section.PreviousSection = last;
      m_sections.Add(section);

      OnPropertyChanged(nameof(Sections));
    }

    /// <summary> Adds a load to this joint. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddLoad(Load load)
    {
      // Duplicate loads are accepted, and each occurrence stays in the list.
      m_loads.Add(load);
      OnPropertyChanged(nameof(Loads));
    }

    /// <summary> Clears the loads from this joint. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearLoads()
    {
      // Loads is notified even when the list was already empty.
      m_loads.Clear();
      OnPropertyChanged(nameof(Loads));
    }

    /// <inheritdoc />
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual object Clone()
    {
      // Virtual so derived connections can return their own type through the protected copy
      // constructor.
      return new DowelConnection(this);
    }

    /// <summary> Removes a connection section and links its neighbouring sections. </summary>
    /// <returns> True, if the section could be removed, otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool RemoveConnectionSection(DowelConnectionSection section)
    {
      // Neighbours are read before removal, so they can be joined afterwards. A null section
      // throws NullReferenceException here, before the list is touched.
      var prev = (DowelConnectionSection)section.PreviousSection;
      var next = (DowelConnectionSection)section.NextSection;
      // Neighbour links are changed only when the section was actually in this connection, so a
      // foreign section's chain is left alone.
      if (m_sections.Remove(section))
      {
        if (prev != null)
          prev.NextSection = next;
        if (next != null)
          next.PreviousSection = prev;

        OnPropertyChanged(nameof(Sections));
        return true;
      }

      return false;
    }

    /// <summary> Removes a load from this joint. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool RemoveLoad(Load load)
    {
      if (m_loads.Remove(load))
      {
        OnPropertyChanged(nameof(Loads));
        return true;
      }

      return false;
    }

    /// <summary> Resets the connection sections to one default that fits the expansion joint section. </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetConnectionSections()
    {
      // Unlike the internal recreation, this public entry point always raises Sections.
      RecreateDefaultConnectionSection();
      OnPropertyChanged(nameof(Sections));
    }
  } // class

} // ns
