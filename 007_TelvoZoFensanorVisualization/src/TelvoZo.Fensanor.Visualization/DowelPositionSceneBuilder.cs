/*
 * Places a dowel system element, its reinforcement bars, their dimension lines and letter labels
 * for one side of an expansion joint into an Eyeshot scene, and draws anchorage length markers.
 * The element result is resolved once in the constructor. Each Add method returns without drawing
 * when that result is null. Dowel and reinforcement blocks are built by helper builders at the
 * origin, and their blocks are registered with AddBlocks before the instancing entity is added.
 * Each block is then moved onto its side of the joint by a side-specific transformation. Those
 * transformations depend on whether the installation is wall-to-wall (a vertical joint), on
 * drawInTopDown, and, for dowels, on whether the element is a horizontal load dowel.
 */
namespace TelvoZo.Fensanor.Visualization
{
  using BlockReferences;
  using DowelBlocks;
  using DowelLayoutIterators;
  using ExpansionJointReinforcement;
  using TelvoZo.Fensanor.Calculation;
  using TelvoZo.Fensanor.Entities;
  using TelvoZo.Fensanor.Visualization.Geometry;
  using ReinforcementDimensions;
  using ReinforcementBlocks;
  using ReinforcementLabeling;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using devDept.Eyeshot.Entities;
  using devDept.Eyeshot.Labels;
  using devDept.Geometry;

  /// <summary>
  /// Abstract base for the scenes: subclasses supply the concrete element parts and their labels,
  /// while the dowel, reinforcement, dimension and label placement is shared here and can be
  /// overridden.
  /// </summary>
  public abstract class DowelPositionSceneBuilder : SceneBuilder, IDowelPositionSceneBuilder
  {
    #region Private Fields

    /// <summary>
    /// Fallback sizes, used by the GetConcreteElement* methods when no calculator is present.
    /// </summary>
    private static readonly double defaultConcretElementDepth = 1000d;

    private static readonly double defaultConcretElementHeight = 1000d;

    private static readonly double defaultConcretElementLength = 1000d;

    protected static readonly double AnchorageArrowEdgeDistance = 50d;

    /// <summary>
    /// Length of the anchorage arrowhead along its shaft; the cross at the arrow origin is also
    /// this wide.
    /// </summary>
    protected static readonly double AnchorageArrowSize = 20d;

    /// <summary>
    /// When true, the right side is drawn in the left side's place, so one part is shown on its
    /// own.
    /// </summary>
    private bool drawInTopDown = false;

    private ElementPosition elementPosition;

    private IElementResult elementResult;

    private ExpansionJointSection expansionJointSection;

    private ProjectPosition projectPosition;

    protected ReinforcementResultType reinforcementResultType;

    /// <summary>
    /// Optional calculator; while it is null the GetConcreteElement* methods return the 1000
    /// defaults.
    /// </summary>
    private ExpansionJointCalculator hpCalc = null;

    private Func<double, string> convertDimensionToString;

    private Func<double, string> convertForceToString;

    private Country country;

    #endregion Private Fields

    #region Construction

    /// <param name="drawInTopDown">True to draw the right part in the place of the left one (one part on its own).</param>
    protected DowelPositionSceneBuilder(ProjectPosition projectPosition, ExpansionJointSection expansionJointSection, ElementPosition elementPosition, ReinforcementResultType reinforcementResultType, bool drawInTopDown)
    {
      this.projectPosition = projectPosition;
      this.expansionJointSection = expansionJointSection;
      this.elementPosition = elementPosition;
      this.reinforcementResultType = reinforcementResultType;
      this.drawInTopDown = drawInTopDown;
      // Resolved once from the position and section; a null result makes every Add method below a
      // no-op.
      this.elementResult = GetSelectedElementResult(projectPosition, expansionJointSection);
    }

    #endregion Construction

    #region Public Properties

    public Func<double, string> ConvertDimensionToString
    {
      get => this.convertDimensionToString;
      set => this.convertDimensionToString = value;
    }

    public Func<double, string> ConvertForceToString
    {
      get => this.convertForceToString;
      set => this.convertForceToString = value;
    }

    public Country Country
    {
      get => this.country;
      set => this.country = value;
    }

    #endregion Public Properties

    #region Public Methods

    public abstract void AddAnchorageLengthLabel(ExpansionJointSide jointSide, DrawingPlane plane, string labelText);

    public abstract void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent);

    public abstract void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText);

    public virtual void AddDowelElement(ExpansionJointSide jointSide)
    {
      if (this.elementResult is null)
      {
        return;
      }

      // The joint side maps one-to-one onto the element side used by the block and labeling
      // helpers.
      var elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Left : ElementSide.Right;

      var elemSideInstallType = GetElementInstallType(jointSide);

      // The hard cast throws InvalidCastException if the result holds another element type.
      var dowelSystemElement = (DowelSystemElement)this.elementResult.DowelSystemElement;
      var calc = new DowelBlockProvider(dowelSystemElement, elemSideInstallType);

      calc.Country = this.Country;

      // The bar spacing is taken from the minimum concrete thickness of the side being drawn.
      calc.BarSpacing = jointSide == ExpansionJointSide.Left
        ? this.expansionJointSection.MinConcreteThicknessLeft
        : this.expansionJointSection.MinConcreteThicknessRight;

      // The block entry is built in its own local frame; it is placed only by the transform below.
      var dowelElement = calc.CreateBlockEntry(elementSide, false, IsOptimizedForPrint);

      // Block definitions must be in the scene before the entity that references them is added.
      AddBlocks(dowelElement.GetBlocks());

      var transform = GetDowelElementBlockTransformation(jointSide);

      AddEntity(dowelElement.CreateWithTransform(transform, SceneBuilder.ColorDowelSystemElement));
    }

    public virtual void AddReinforcement(ExpansionJointSide jointSide)
    {
      if (this.elementResult is null)
      {
        return;
      }

      var elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Left : ElementSide.Right;
      // The builder receives the same position, result, connection and install settings as the
      // labeler and dimension arranger, so bars, labels and dimensions line up.
      var dowelConnection = new ReinforcementBlockBuilder(projectPosition,
        elementResult,
        this.expansionJointSection.DowelConnection,
        elementSide,
        this.projectPosition.InstallationType,
        this.reinforcementResultType,
        this.elementPosition.IsHorizontalLoadDowel);

      // The identifier joins "Reinforcement", the enum name of the result type and the side name,
      // keeping the left and right blocks apart.
      dowelConnection.SetIdentifier(string.Concat("Reinforcement",
        Enum.GetName(typeof(ReinforcementResultType), this.reinforcementResultType),
        Enum.GetName(typeof(ExpansionJointSide), jointSide)));
      // Edge distance and both spacings come from the depth, height and length getters, which fall
      // back to 1000 each without a calculator.
      dowelConnection.SetMaxEdgeDistance(GetConcreteElementDepth(jointSide));
      dowelConnection.SetPrimarySpacing(GetConcreteElementHeight(jointSide));
      dowelConnection.SetSecondarySpacing(GetConcreteElementLength(jointSide));

      var reinforcementBlock = dowelConnection.BuildElementBlock(this.elementPosition);

      // The builder may produce no block, for example when this side has nothing to draw.
      if (reinforcementBlock is null)
      {
        return;
      }

      AddBlocks(reinforcementBlock.GetBlocks());

      // The labels and dimensions use the same transform, so they stay attached to these bars.
      var transform = GetReinforcementBlockTransformation(jointSide: jointSide);

      AddEntity(reinforcementBlock.CreateWithTransform(transform, SceneBuilder.ColorReinforcement));
    }

    public virtual void AddReinforcementDimensionsXY(ExpansionJointSide jointSide)
    {
      AddReinforcementDimensions(jointSide: jointSide, drawingPlane: DrawingPlane.XY);
    }

    public virtual void AddReinforcementDimensionsYZ(ExpansionJointSide jointSide)
    {
      AddReinforcementDimensions(jointSide: jointSide, drawingPlane: DrawingPlane.YZ);
    }

    public virtual void AddReinforcementDimensionsZX(ExpansionJointSide jointSide)
    {
      AddReinforcementDimensions(jointSide: jointSide, drawingPlane: DrawingPlane.ZX);
    }

    public virtual void AddReinforcementLabels(ExpansionJointSide jointSide)
    {
      if (this.elementResult is null)
      {
        return;
      }

      var elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Left : ElementSide.Right;

      // Configured like the reinforcement block builder so the label positions match the drawn
      // bars; the fill, font and text colour come from the shared scene styles.
      var reinforcementTable = new ReinforcementLabeler(projectPosition,
        elementResult,
        this.expansionJointSection.DowelConnection,
        elementSide,
        this.projectPosition.InstallationType,
        this.reinforcementResultType,
        this.elementPosition.IsHorizontalLoadDowel);

      reinforcementTable.SetMaxEdgeDistance(GetConcreteElementDepth(jointSide));
      reinforcementTable.SetPrimarySpacing(GetConcreteElementHeight(jointSide));
      reinforcementTable.SetSecondarySpacing(GetConcreteElementLength(jointSide));
      reinforcementTable.FillColor = SceneBuilder.FillColorReinforcementLabel;
      reinforcementTable.TextFont = SceneBuilder.FontReinforcementLabel;
      reinforcementTable.TextColor = SceneBuilder.FontColorReinforcementLabel;

      var transform = GetReinforcementBlockTransformation(jointSide: jointSide);

      ReinforcementResult reinforcementResult = null;

      // The left and right results are fetched separately; a missing result for this side ends the
      // method quietly.
      if (jointSide == ExpansionJointSide.Left)
      {
        reinforcementResult = (ReinforcementResult)elementResult.GetReinforcementResultLeft(elementPosition, reinforcementResultType);
      }
      else
      {
        reinforcementResult = (ReinforcementResult)elementResult.GetReinforcementResultRight(elementPosition, reinforcementResultType);
      }

      if (reinforcementResult is null)
      {
        return;
      }

      var i = 0;

      // Definitions are sorted by reinforcement type, so letters follow type order and not source
      // order.
      foreach (var item in reinforcementResult.ReinforcementDefinitions.OrderBy((o) => o.ReinforcementType))
      {
        var type = item.ReinforcementType;
        // Tag is a letter from the running index (65 is 'A') plus the side digit, e.g. the second
        // definition on the right side gives "B2".
        var tag = string.Format("{0}{1}", (char)(i + 65), jointSide == ExpansionJointSide.Left ? "1" : "2");

        reinforcementTable.SetText(type, elementSide, tag);
        reinforcementTable.PlaceLabel(type, elementSide, ReinforcementLabeler.LabelAnchor.Center);

        var label = reinforcementTable.EnumerateLabels(item, elementSide).FirstOrDefault();

        if (label is null)
        {
          // The index is advanced even when no label exists, so a skipped definition still uses up
          // its letter.
          i++;

          continue;
        }

        // Only the anchor point is moved; the label is then placed at the transformed position.
        label.AnchorPoint.TransformBy(transform);

        AddLabel(label);

        i++;
      }
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Shared by the XY, YZ and ZX wrappers. It lays out dimensions for every definition of this
    /// side in the chosen plane, then styles, transforms and adds the resulting entities.
    /// </summary>
    protected void AddReinforcementDimensions(ExpansionJointSide jointSide, DrawingPlane drawingPlane)
    {
      if (this.elementResult is null)
      {
        return;
      }

      var elementSide = jointSide == ExpansionJointSide.Left ? ElementSide.Left : ElementSide.Right;
      var dowelConnection = new DimensionTextArranger(projectPosition,
        elementResult,
        this.expansionJointSection.DowelConnection,
        elementSide,
        this.projectPosition.InstallationType,
        this.reinforcementResultType,
        this.elementPosition.IsHorizontalLoadDowel);

      dowelConnection.SetMaxEdgeDistance(GetConcreteElementDepth(jointSide));
      dowelConnection.SetPrimarySpacing(GetConcreteElementHeight(jointSide));
      dowelConnection.SetSecondarySpacing(GetConcreteElementLength(jointSide));

      ReinforcementResult reinforcementResult = null;

      if (jointSide == ExpansionJointSide.Left)
      {
        reinforcementResult = (ReinforcementResult)elementResult.GetReinforcementResultLeft(elementPosition, reinforcementResultType);
      }
      else
      {
        reinforcementResult = (ReinforcementResult)elementResult.GetReinforcementResultRight(elementPosition, reinforcementResultType);
      }

      if (reinforcementResult is null)
      {
        return;
      }

      // Unlike the labels, dimensions keep the definitions' own order.
      foreach (var item in reinforcementResult.ReinforcementDefinitions)
      {
        dowelConnection.LayoutDimensions(item, drawingPlane, 80, 10, false);
      }

      var transform = GetReinforcementBlockTransformation(jointSide);

      foreach (var item in dowelConnection.EnumerateEntities())
      {
        // Colour and line weight are set on the entity, but both methods are byLayer, so the
        // layer's settings decide what is drawn.
        item.Color = SceneBuilder.ColorDimensionLine;
        item.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
        item.LineWeight = 1.1f;
        item.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;

        item.TransformBy(transform);

        AddEntity(item);
      }

      // Pairs are reset only after all entities have been enumerated and added.
      dowelConnection.ResetPairs();
    }

    /// <summary>
    /// Iterator: nothing is built until the caller enumerates. It yields a shaft of the given
    /// length from origin, a cross at the origin, two crossed triangular arrowheads at the tip and
    /// a billboard "*" text near the middle.
    /// </summary>
    protected IEnumerable<Entity> CreateAnchorageLengthLabel(devDept.Geometry.Point3D origin, Vector3D direction, double lenght, int textSector = 0)
    {
      var arrowTip = direction * lenght + origin;
      var arrowBase = direction * (lenght - AnchorageArrowSize) + origin;

      yield return new Line(origin, direction * lenght + origin);

      // Rotating a vector about its own axis leaves it unchanged, so an X-aligned direction is
      // turned about Z instead; the equality check is exact, so only exactly ±X takes that branch.
      var rotationAxis = direction == Vector3D.AxisX || direction == -1d * Vector3D.AxisX
        ? Vector3D.AxisZ
        : Vector3D.AxisX;

      // U is the direction turned a quarter turn, and V is U turned a quarter turn about the
      // direction, giving two axes perpendicular to the shaft and to each other.
      var directionU = direction.Clone() as Vector3D;

      directionU.TransformBy(new devDept.Geometry.Rotation(Math.PI * 0.5d, rotationAxis));

      var directionV = directionU.Clone() as Vector3D;

      directionV.TransformBy(new devDept.Geometry.Rotation(Math.PI * 0.5d, direction));

      yield return new Line(directionU * -(AnchorageArrowSize / 2d) + origin, directionU * (AnchorageArrowSize / 2d) + origin);

      yield return new Line(directionV * -(AnchorageArrowSize / 2d) + origin, directionV * (AnchorageArrowSize / 2d) + origin);

      // The triangle's base sits AnchorageArrowSize before the tip and is 2/3 of that size wide:
      // with size 20, 13.33 wide and 20 long.
      var arrowPoints = new devDept.Geometry.Point3D[]
      {
        directionU * -(AnchorageArrowSize / 3d) + arrowBase,
        directionU * (AnchorageArrowSize / 3d) + arrowBase,
        arrowTip
      };

      var arrowHead = new devDept.Eyeshot.Entities.Region(new LinearPath(arrowPoints));

      yield return arrowHead;

      // A copy turned 90 degrees about the shaft through the tip gives a second, crossed
      // arrowhead, so the head stays visible from views along U or V.
      arrowHead = arrowHead.Clone() as devDept.Eyeshot.Entities.Region;

      arrowHead.Rotate(Math.PI * 0.5d, direction, arrowTip);

      yield return arrowHead;

      var textHeight = 24d;
      // The offset is 0.7 of the text height, 16.8 for height 24, applied along both U and V from
      // the midpoint.
      var textOffset = 0.7d * textHeight;
      var textPosition = (direction * lenght) / 2d + origin;

      // Sector picks the quadrant around the shaft: 0 is +U+V, 1 is -U+V, 2 is -U-V, and any other
      // value is +U-V.
      switch (textSector)
      {
        case 0:
          textPosition.TransformBy(new devDept.Geometry.Translation(directionU * textOffset));
          textPosition.TransformBy(new devDept.Geometry.Translation(directionV * textOffset));
          break;

        case 1:
          textPosition.TransformBy(new devDept.Geometry.Translation(-1d * directionU * textOffset));
          textPosition.TransformBy(new devDept.Geometry.Translation(directionV * textOffset));
          break;

        case 2:
          textPosition.TransformBy(new devDept.Geometry.Translation(-1d * directionU * textOffset));
          textPosition.TransformBy(new devDept.Geometry.Translation(-1d * directionV * textOffset));
          break;

        default:
          textPosition.TransformBy(new devDept.Geometry.Translation(directionU * textOffset));
          textPosition.TransformBy(new devDept.Geometry.Translation(-1d * directionV * textOffset));
          break;
      }

      var text = new Text(textPosition, "*", textHeight);

      text.Billboard = true;
      text.Alignment = Text.alignmentType.MiddleCenter;

      yield return text;
    }

    /// <summary>
    /// Only the two wall-to-wall installation types count as vertical joints; every other type
    /// takes the horizontal transform paths.
    /// </summary>
    protected virtual bool IsVerticalJoint()
    {
      return projectPosition.InstallationType == InstallationType.WallToEndOfWall ||
        projectPosition.InstallationType == InstallationType.WallToFaceOfWall;
    }

    protected virtual double GetConcreteElementDepth(ExpansionJointSide jointSide)
    {
      if (this.hpCalc is null)
      {
        return defaultConcretElementDepth;
      }

      // With a calculator the depth comes from its reinforcement value for this side and result
      // type; the height and length below use its demand and capacity in the same way.
      return this.hpCalc.ReinforcementValueOfType(jointSide, reinforcementResultType);
    }

    protected virtual double GetConcreteElementHeight(ExpansionJointSide jointSide)
    {
      if (this.hpCalc is null)
      {
        return defaultConcretElementHeight;
      }

      return this.hpCalc.ReinforcementDemandOfType(jointSide, reinforcementResultType);
    }

    protected virtual double GetConcreteElementLength(ExpansionJointSide jointSide)
    {
      if (this.hpCalc is null)
      {
        return defaultConcretElementLength;
      }

      return this.hpCalc.ReinforcementCapacityOfType(jointSide, reinforcementResultType);
    }

    protected ConcreteElementType GetConcreteElementType(ExpansionJointSide jointSide)
    {
      if (jointSide == ExpansionJointSide.Left)
      {
        return this.projectPosition.ConcreteElementTypeLeft;
      }

      return this.projectPosition.ConcreteElementTypeRight;
    }

    /// <summary>
    /// Maps the side's concrete element type onto the dowel install type; any value outside the
    /// four listed cases also yields Girder.
    /// </summary>
    protected ElemSideInstallType GetElementInstallType(ExpansionJointSide jointSide)
    {
      switch (GetConcreteElementType(jointSide))
      {
        case ConcreteElementType.Slab:

          return ElemSideInstallType.Plate;

        case ConcreteElementType.EndOfWall:

          return ElemSideInstallType.EndOfWall;

        case ConcreteElementType.FaceOfWall:

          return ElemSideInstallType.FaceOfWall;

        case ConcreteElementType.Girder:

          return ElemSideInstallType.Girder;
      }

      return ElemSideInstallType.Girder;
    }

    /// <summary>
    /// Builds the transform for the dowel block, combining a translation to the joint face at half
    /// the section width with quarter-turn rotations.
    /// </summary>
    protected virtual devDept.Geometry.Transformation GetDowelElementBlockTransformation(ExpansionJointSide jointSide)
    {
      var transform = (devDept.Geometry.Transformation)null;

      if (IsVerticalJoint())
      {
        if (jointSide == ExpansionJointSide.Left)
        {
          // On vertical joints the element's Y position becomes the X offset. The left side sits
          // at +Width/2 and the right at -Width/2, each 0.0001 closer to the joint centre; with
          // Width 20 that is 9.9999 and -9.9999.
          transform = new devDept.Geometry.Translation(this.elementPosition.Y, (-0.0001 + this.expansionJointSection.Width / 2d), 0);
          transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);
        }
        else if (this.drawInTopDown)
        {
          // The top-down right side reuses the left side's position but turns the other way about
          // Z, so it mirrors into the left side's place.
          transform = new devDept.Geometry.Translation(this.elementPosition.Y, (-0.0001 + this.expansionJointSection.Width / 2d), 0);
          transform *= new devDept.Geometry.Rotation(Math.PI * 0.5d, Vector3D.AxisZ);
        }
        else
        {
          transform = new devDept.Geometry.Translation(this.elementPosition.Y, (0.0001 - this.expansionJointSection.Width / 2d), 0);
          transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);
        }

        // Vertical joints return here, so the horizontal-load-dowel rotation below applies only to
        // horizontal joints.
        return transform;
      }

      if (jointSide == ExpansionJointSide.Left)
      {
        // On horizontal joints the element's Y position becomes a negative Z offset.
        transform = new devDept.Geometry.Translation(0, (-0.0001 + this.expansionJointSection.Width / 2d), -this.elementPosition.Y);
        transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);
      }
      else if (this.drawInTopDown)
      {
        // Top-down right side: the left side's position and Z turn, plus half turns about Y and X
        // to flip the block over.
        transform = new devDept.Geometry.Translation(0, (-0.0001 + this.expansionJointSection.Width / 2d), -this.elementPosition.Y);
        transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);
        transform *= new devDept.Geometry.Rotation(Math.PI, Vector3D.AxisY);
        transform *= new devDept.Geometry.Rotation(Math.PI, Vector3D.AxisX);
      }
      else
      {
        transform = new devDept.Geometry.Translation(0, (0.0001 - this.expansionJointSection.Width / 2d), -this.elementPosition.Y);
        transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);
      }

      if (this.elementPosition.IsHorizontalLoadDowel)
      {
        // A horizontal load dowel gets an extra quarter turn about X on top of its side transform.
        transform *= new devDept.Geometry.Rotation(Math.PI * 0.5d, Vector3D.AxisX);
      }

      return transform;
    }

    /// <summary>
    /// Places the reinforcement block. Its translation and rotations follow the same side rules as
    /// the dowel, but without the element's Y position, the 0.0001 inset or the
    /// horizontal-load-dowel turn. Labels and dimensions use it too.
    /// </summary>
    protected virtual devDept.Geometry.Transformation GetReinforcementBlockTransformation(ExpansionJointSide jointSide)
    {
      var transform = (devDept.Geometry.Transformation)null;

      if (IsVerticalJoint())
      {
        // In top-down mode both sides sit at +Width/2; the right side adds a half turn about Y to
        // mirror it.
        if (this.drawInTopDown)
        {
          transform = new devDept.Geometry.Translation(0, this.expansionJointSection.Width / 2d, 0);
          transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);

          if (jointSide == ExpansionJointSide.Right)
          {
            transform *= new devDept.Geometry.Rotation(Math.PI, Vector3D.AxisY);
          }

          return transform;
        }

        if (jointSide == ExpansionJointSide.Left)
        {
          transform = new devDept.Geometry.Translation(0, this.expansionJointSection.Width / 2d, 0);
        }
        else
        {
          transform = new devDept.Geometry.Translation(0, -this.expansionJointSection.Width / 2d, 0);
        }

        // Non-top-down vertical joints add a quarter turn about X after the Z turn, which
        // horizontal joints do not.
        transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);
        transform *= new devDept.Geometry.Rotation(Math.PI * 0.5d, Vector3D.AxisX);

        return transform;
      }

      if (jointSide == ExpansionJointSide.Left)
      {
        transform = new devDept.Geometry.Translation(0, this.expansionJointSection.Width / 2d, 0);
        transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);
      }
      else if (this.drawInTopDown)
      {
        // Horizontal top-down right side: the left side's placement plus a half turn about Y,
        // without the extra X flip the dowel block gets.
        transform = new devDept.Geometry.Translation(0, this.expansionJointSection.Width / 2d, 0);
        transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);
        transform *= new devDept.Geometry.Rotation(Math.PI, Vector3D.AxisY);
      }
      else
      {
        transform = new devDept.Geometry.Translation(0, -this.expansionJointSection.Width / 2d, 0);
        transform *= new devDept.Geometry.Rotation(Math.PI * -0.5d, Vector3D.AxisZ);
      }

      return transform;
    }

    #endregion Protected Methods
  }
}
