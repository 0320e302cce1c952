using BlockReferences;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using DowelBlocks;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;
using System;
using System.Linq;
using Point2d = torronia.Toolkit.Geometry.Point2d;
using Point3d = torronia.Toolkit.Geometry.Point3d;
using Vector2d = torronia.Toolkit.Geometry.Vector2d;
using Vector3d = torronia.Toolkit.Geometry.Vector3d;

namespace TelvoZo.Fensanor.Visualization
{
    /// <summary>
    /// Implements the <see cref="IOverviewSceneBuilder"/> interface
    /// </summary>
    public abstract class OverviewSceneBuilder : SceneBuilder, IOverviewSceneBuilder
    {
        #region Private Fields

        private ProjectPosition _projectPosition;

        private Func<double, string> _convertDimensionToString = (p) => $"{p/1000:F3} m";

        private Func<double, string> _convertForceToString = (p) => $"{p/1000:F3} kN";

        private Country _country;

        #endregion Private Fields

        #region Construction

        protected OverviewSceneBuilder(ProjectPosition projectPosition)
        {
            _projectPosition = projectPosition;
        }

        #endregion Construction

        #region Public Properties

        /// <summary>
        /// Sets the function to convert a dimension value into a "printable" string
        /// </summary>
        public Func<double, string> ConvertDimensionToString { get => _convertDimensionToString; set => _convertDimensionToString = value; }

        /// <summary>
        /// Sets the function to convert a force value (usually in Newtons) into a "printable" string
        /// </summary>
        public Func<double, string> ConvertForceToString { get => _convertForceToString; set => _convertForceToString = value; }

        /// <summary>
        /// Gets or sets the selected <see cref="Country"/>, which is used to determine the country special properties of a <see cref="DowelSystemElement"/>
        /// </summary>
        public Country Country { get => _country; set => _country = value; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Adds the <see cref="Entity"/> of the <see cref="ExpansionJoint"/> to the <see cref="SceneBuilder.Entities"/> based on the <see cref="ProjectPosition"/> provided to
        /// the <see cref="SceneBuilder.CreateScene(ProjectPosition)"/> method
        /// </summary>
        /// <param name="jointSide">The <see cref="ExpansionJointSide"/> of the <see cref="ExpansionJoint"/> to be added</param>
        /// <param name="isTransparent">True for transparent <see cref="Entity"/>, false otherwise</param>
        public abstract void AddConcreteElement(ExpansionJointSide jointSide, bool isTransparent);

        /// <summary>
        /// Adds the <see cref="Entity"/> of the <see cref="ExpansionJoint"/> label to the <see cref="SceneBuilder.Entities"/> based on the <see cref="ProjectPosition"/> provided to
        /// the <see cref="SceneBuilder.CreateScene(ProjectPosition)"/> method
        /// </summary>
        /// <param name="jointSide">The <see cref="ExpansionJointSide"/> of the <see cref="ExpansionJoint"/> to be added</param>
        /// <param name="labelText">The text to be added to the label</param>
        public abstract void AddConcreteElementLabel(ExpansionJointSide jointSide, string labelText);

        /// <summary>
        /// Adds the <see cref="Entity"/> to the <see cref="SceneBuilder.Entities"/> representing the <see cref="ExpansionJoint.Sections"/> based on the <see cref="ProjectPosition"/> provided to
        /// the <see cref="CreateScene(ProjectPosition)"/> method
        /// </summary>
        public abstract void AddExpansionJointSections();

        /// <summary>
        /// Adds the <see cref="Entity"/> to the <see cref="SceneBuilder.Entities"/> representing the <see cref="ExpansionJoint.Path"/> based on the <see cref="ProjectPosition"/>
        /// provided to the <see cref="SceneBuilder.CreateScene(ProjectPosition, bool)"/> method
        /// </summary>
        public virtual void AddExpansionJointPathNodes()
        {
            Transformation transformation = GetExpansionJointPathNodeTransformation();

            foreach (ExpansionJointPathNode expansionJointPathNode in ((ExpansionJoint)_projectPosition.ExpansionJoint).Path)
            {
                Joint joint = new Joint(
                    expansionJointPathNode.Position.X,
                    expansionJointPathNode.Position.Y,
                    0.0,
                    ExpansionJointPathNodeRadius,
                    2);

                joint.Color = ColorPathNode;
                joint.ColorMethod = colorMethodType.byEntity;

                joint.EntityData = expansionJointPathNode;

                if (IsVerticalJoint())
                {
                    joint.Rotate(-Math.PI / 2, Vector3D.AxisY);
                }

                joint.TransformBy(transformation);

                AddEntity(joint);
            }
        }

        /// <summary>
        /// Adds the load labels representing the horizontal loads of the dowel elements to the <see cref="SceneBuilder.Entities"/>
        /// </summary>
        public virtual void AddHorizontalLoadDowelElementLoads()
        {
            string labelString;

            foreach (ExpansionJointSection expansionJointSection in ((ExpansionJoint)_projectPosition.ExpansionJoint).Sections)
            {
                IElementResult elementResult = GetSelectedElementResult(_projectPosition, expansionJointSection);

                if (elementResult == null)
                {
                    continue;
                }

                foreach (ElementPosition elementPosition in elementResult.Positions.Where(p => p.IsHorizontalLoadDowel))
                {
                    Vector2d elementDirection = new Vector2d(
                        x: expansionJointSection.EndNode.Position.X - expansionJointSection.StartNode.Position.X,
                        y: expansionJointSection.EndNode.Position.Y - expansionJointSection.StartNode.Position.Y);
                    var rotationAngle = Math.Acos(elementDirection.X / elementDirection.Length);
                    if (Math.Sign(elementDirection.Y) < 0)
                    {
                        rotationAngle = -1.0 * rotationAngle;
                    }

                    var elementPositionResult = (ElementPositionResult)elementResult.GovLoadCombinationResult.GetElementPositionResult(elementPosition);

                    labelString = $"→ V_Ed: {ConvertForceToString(elementPositionResult.HorizontalLoad)}";

                    var point = (IsVerticalJoint()) ?
                        new Point3D(elementPosition.Y, -0.0001 + expansionJointSection.Width / 2, elementPosition.X) :
                        new Point3D(elementPosition.X, -0.0001 + expansionJointSection.Width / 2, -elementPosition.Y);
                    point.TransformBy(new Rotation(rotationAngle, Vector3D.AxisZ));
                    point.TransformBy(new Translation(expansionJointSection.StartNode.Position.X, expansionJointSection.StartNode.Position.Y, 0));

                    var labelAndText = new LeaderAndText(
                        point,
                        labelString,
                        FontLoadLabel,
                        FontColorLoadLabel,
                        0,
                        20);
                    labelAndText.FillColor = FillColorLoadLabel;
                    AddLabel(labelAndText);
                }
            }
        }

        /// <summary>
        /// Adds the <see cref="Entity"/>s of the horizontal load dowel elements based on the provided <see cref="ProjectPosition"/> to the <see cref="SceneBuilder.Entities"/>
        /// </summary>
        /// <param name="jointSide">The <see cref="ExpansionJointSide"/> of the <see cref="ExpansionJoint"/> to be added</param>
        public virtual void AddHorizontalLoadDowelElements(ExpansionJointSide jointSide)
        {
            if (IsVerticalJoint())
            {
                return;
            }

            ElementSide elementSide;
            if (jointSide == ExpansionJointSide.Left)
            {
                elementSide = ElementSide.Left;
            }
            else
            {
                elementSide = ElementSide.Right;
            }

            var elemSideInstallType = GetElementInstallType(jointSide);

            foreach (ExpansionJointSection expansionJointSection in ((ExpansionJoint)_projectPosition.ExpansionJoint).Sections)
            {
                IElementResult elementResult = GetSelectedElementResult(_projectPosition, expansionJointSection);

                if (elementResult == null)
                {
                    continue;
                }

                DowelBlockProvider dowelBlockProvider = new DowelBlockProvider(
                    (DowelSystemElement)elementResult.DowelSystemElement,
                    elemSideInstallType);

                dowelBlockProvider.Country = Country;

                dowelBlockProvider.BarSpacing = (jointSide == ExpansionJointSide.Left) ?
                    expansionJointSection.MinConcreteThicknessLeft : expansionJointSection.MinConcreteThicknessRight;

                var blockReferenceFactory = dowelBlockProvider.CreateBlockEntry(elementSide, true, false);
                AddBlocks(blockReferenceFactory.GetBlocks());

                foreach (ElementPosition elementPosition in elementResult.Positions.Where(p => p.IsHorizontalLoadDowel))
                {
                    Vector2d elementDirection = new Vector2d(
                        x: expansionJointSection.EndNode.Position.X - expansionJointSection.StartNode.Position.X,
                        y: expansionJointSection.EndNode.Position.Y - expansionJointSection.StartNode.Position.Y);
                    var rotationAngle = Math.Acos(elementDirection.X / elementDirection.Length);
                    if (Math.Sign(elementDirection.Y) < 0)
                    {
                        rotationAngle = -1.0 * rotationAngle;
                    }

                    var translationDirection = new Vector3D(expansionJointSection.StartNode.Position.X, expansionJointSection.StartNode.Position.Y, 0.0);

                    var blockReference = blockReferenceFactory.CreateWithTransform(
                        GetDowelElementBlockTransformation(jointSide, expansionJointSection, elementPosition),
                        ColorDowelSystemElement);

                    blockReference.EntityData = elementPosition;
                    blockReference.Rotate(rotationAngle, Vector3D.AxisZ);
                    blockReference.Translate(translationDirection);
                    AddEntity(blockReference);
                }
            }
        }

        /// <summary>
        /// Adds the loads of the <see cref="ExpansionJointSection"/>s based on the <see cref="ProjectPosition"/> provided to the <see cref="SceneBuilder.CreateScene(ProjectPosition)"/>
        /// method
        /// </summary>
        public virtual void AddLoads()
        {
            bool isVerticalOppositeLoad = (_projectPosition.DowelSystemType == DowelSystemType.FensanorDnd);

            // Vertical offset of the individual loads for stacking
            var loadHeight = LoadArrowBaseLength + LoadArrowHeadLength;

            if (_projectPosition.LoadType == LoadType.Characteristic)
            {
                loadHeight = 2 * loadHeight + LoadArrowStackSpacing;
            }
            else if (isVerticalOppositeLoad)
            {
                loadHeight = loadHeight + LoadArrowBaseLength + 2 * LoadArrowHeadLength + LoadArrowStackSpacing;
            }

            loadHeight += 4 * LoadArrowStackSpacing;

            int index = 1;

            foreach (ExpansionJointSection expansionJointSection in ((ExpansionJoint)_projectPosition.ExpansionJoint).Sections)
            {
                if (expansionJointSection.DowelConnection == null)
                {
                    continue;
                }

                var pointPosition = new Point3D(
                    expansionJointSection.StartNode.Position.X,
                    expansionJointSection.StartNode.Position.Y,
                    0.0);

                var translationDirection = new Vector2d(
                    x: expansionJointSection.EndNode.Position.X - expansionJointSection.StartNode.Position.X,
                    y: expansionJointSection.EndNode.Position.Y - expansionJointSection.StartNode.Position.Y);

                var rotationAngle = Math.Acos(translationDirection.X / translationDirection.Length);

                if (Math.Sign(translationDirection.Y) < 0)
                {
                    rotationAngle = -1.0 * rotationAngle;
                }

                translationDirection = Vector2d.Normalize(translationDirection);

                foreach (Load load in ((DowelConnection)expansionJointSection.DowelConnection).Loads)
                {
                    double distanceFromEndNode = GetLoadStackIndex(
                        load: load,
                        dowelConnection: (DowelConnection)expansionJointSection.DowelConnection)
                        * loadHeight;

                    Block block = null;
                    BlockReference blockReference = null;
                    string labelString = "Load" + index.ToString();

                    if (load is PointLoad pointLoad)
                    {
                        block = CreatePointLoadBlock(labelString, pointLoad, _projectPosition.LoadType, isVerticalOppositeLoad);

                        blockReference = new BlockReference(
                            new Point3D(pointLoad.Position, LoadJointEdgeDistance, 0.0),
                            labelString,
                            0.0);

                        blockReference.Rotate(rotationAngle, Vector3D.AxisZ);
                        blockReference.Translate(pointPosition.X, pointPosition.Y, distanceFromEndNode);
                    }

                    if (load is UniformLineLoad uniformLineLoad)
                    {
                        block = CreateUniformLineLoadBlock(labelString, uniformLineLoad, _projectPosition.LoadType, isVerticalOppositeLoad);

                        blockReference = new BlockReference(
                            new Point3D(uniformLineLoad.StartPosition, LoadJointEdgeDistance, 0.0),
                            labelString,
                            0.0);

                        blockReference.Rotate(rotationAngle, Vector3D.AxisZ);
                        blockReference.Translate(pointPosition.X, pointPosition.Y, distanceFromEndNode);
                    }

                    if (load is LineLoad lineLoad)
                    {
                        block = CreateLineLoadBlock(labelString, lineLoad, _projectPosition.LoadType, isVerticalOppositeLoad);

                        blockReference = new BlockReference(
                            new Point3D(lineLoad.Waypoints.First().Position, LoadJointEdgeDistance, 0.0),
                            labelString,
                            0.0);

                        blockReference.Rotate(rotationAngle, Vector3D.AxisZ);
                        blockReference.Translate(pointPosition.X, pointPosition.Y, distanceFromEndNode);
                    }

                    if (load is HorizontalLoad horizontalLoad)
                    {
                        block = CreateHorizontalLoadBlock(labelString, horizontalLoad, _projectPosition.LoadType);

                        if (IsVerticalJoint())
                        {
                            blockReference = new BlockReference(
                                new Point3D(0.0, 0.0, Math.Max(
                                    expansionJointSection.StartNode.ThicknessConcreteElementLeft,
                                    expansionJointSection.EndNode.ThicknessConcreteElementLeft) / 2),
                                labelString,
                                0.0);

                            blockReference.Rotate(Math.PI, Vector3D.AxisY);
                            blockReference.Translate(expansionJointSection.Length, 0.0, 0.0);
                            blockReference.Rotate(-Math.PI / 2, Vector3D.AxisY);
                        }
                        else
                        {
                            blockReference = new BlockReference(
                                new Point3D(0.0, 0.0, 100.0),
                                labelString,
                                0.0);

                            blockReference.Rotate(rotationAngle, Vector3D.AxisZ);
                            blockReference.Translate(pointPosition.X, pointPosition.Y, 0.0);
                        }
                    }

                    if (block == null)
                    {
                        continue;
                    }

                    if (blockReference == null)
                    {
                        continue;
                    }

                    blockReference.Selectable = true;
                    blockReference.EntityData = load;

                    AddBlock(block);

                    AddEntity(blockReference);

                    index++;
                }
            }
        }

        /// <summary>
        /// Adds the load labels representing the vertical loads of the dowel elements to the <see cref="SceneBuilder.Entities"/>
        /// </summary>
        public virtual void AddVerticalLoadDowelElementLoads()
        {
            bool isVerticalOppositeLoad = (_projectPosition.DowelSystemType == DowelSystemType.FensanorDnd);

            string labelString;

            foreach (ExpansionJointSection expansionJointSection in ((ExpansionJoint)_projectPosition.ExpansionJoint).Sections)
            {
                IElementResult elementResult = GetSelectedElementResult(_projectPosition, expansionJointSection);

                if (elementResult == null)
                {
                    continue;
                }

                foreach (ElementPosition elementPosition in elementResult.Positions.Where(p => !p.IsHorizontalLoadDowel))
                {
                    Vector2d elementDirection = new Vector2d(
                        x: expansionJointSection.EndNode.Position.X - expansionJointSection.StartNode.Position.X,
                        y: expansionJointSection.EndNode.Position.Y - expansionJointSection.StartNode.Position.Y);
                    var rotationAngle = Math.Acos(elementDirection.X / elementDirection.Length);
                    if (Math.Sign(elementDirection.Y) < 0)
                    {
                        rotationAngle = -1.0 * rotationAngle;
                    }

                    var elementPositionResult = (ElementPositionResult)elementResult.GovLoadCombinationResult.GetElementPositionResult(elementPosition);

                    labelString = (isVerticalOppositeLoad) ?
                        $"↓ V_Ed: {ConvertForceToString(elementPositionResult.VerticalLoad)}\n↕ ΔV_Ed: {ConvertForceToString(elementPositionResult.DynamicLoadAmplitude)}" :
                        $"↓ V_Ed: {ConvertForceToString(elementPositionResult.VerticalLoad)}";

                    var point = (IsVerticalJoint()) ?
                        new Point3D(elementPosition.Y, -0.0001 + expansionJointSection.Width / 2, elementPosition.X) :
                        new Point3D(elementPosition.X, -0.0001 + expansionJointSection.Width / 2, -elementPosition.Y);
                    point.TransformBy(new Rotation(rotationAngle, Vector3D.AxisZ));
                    point.TransformBy(new Translation(expansionJointSection.StartNode.Position.X, expansionJointSection.StartNode.Position.Y, 0));

                    var labelAndText = new LeaderAndText(
                        point,
                        labelString,
                        FontLoadLabel,
                        FontColorLoadLabel,
                        0,
                        20);
                    labelAndText.FillColor = FillColorLoadLabel;
                    AddLabel(labelAndText);
                }
            }
        }

        /// <summary>
        /// Adds the <see cref="Entity"/>s of the vertical load dowel elements based on the provided <see cref="ProjectPosition"/> to the <see cref="SceneBuilder.Entities"/>
        /// </summary>
        /// <param name="jointSide">The <see cref="ExpansionJointSide"/> of the <see cref="ExpansionJoint"/> to be added</param>
        public virtual void AddVerticalLoadDowelElements(ExpansionJointSide jointSide)
        {
            ElementSide elementSide;
            if (jointSide == ExpansionJointSide.Left)
            {
                elementSide = ElementSide.Left;
            }
            else
            {
                elementSide = ElementSide.Right;
            }

            var elemSideInstallType = GetElementInstallType(jointSide);

            foreach (ExpansionJointSection expansionJointSection in ((ExpansionJoint)_projectPosition.ExpansionJoint).Sections)
            {
                IElementResult elementResult = GetSelectedElementResult(_projectPosition, expansionJointSection);

                if (elementResult == null)
                {
                    continue;
                }

                var dowelBlockProvider = new DowelBlockProvider(
                    (DowelSystemElement)elementResult.DowelSystemElement,
                    elemSideInstallType);

                dowelBlockProvider.Country = Country;

                dowelBlockProvider.BarSpacing = (jointSide == ExpansionJointSide.Left) ?
                    expansionJointSection.MinConcreteThicknessLeft : expansionJointSection.MinConcreteThicknessRight;

                var blockReferenceFactory = dowelBlockProvider.CreateBlockEntry(elementSide, false, false);
                AddBlocks(blockReferenceFactory.GetBlocks());

                foreach (ElementPosition elementPosition in elementResult.Positions.Where(p => !p.IsHorizontalLoadDowel))
                {
                    Vector2d elementDirection = new Vector2d(
                        x: expansionJointSection.EndNode.Position.X - expansionJointSection.StartNode.Position.X,
                        y: expansionJointSection.EndNode.Position.Y - expansionJointSection.StartNode.Position.Y);
                    var rotationAngle = Math.Acos(elementDirection.X / elementDirection.Length);
                    if (Math.Sign(elementDirection.Y) < 0)
                    {
                        rotationAngle = -1.0 * rotationAngle;
                    }

                    var translationDirection = new Vector3D(expansionJointSection.StartNode.Position.X, expansionJointSection.StartNode.Position.Y, 0.0);

                    var blockReference = blockReferenceFactory.CreateWithTransform(
                        GetDowelElementBlockTransformation(jointSide, expansionJointSection, elementPosition),
                        ColorDowelSystemElement);

                    blockReference.EntityData = elementPosition;
                    blockReference.Rotate(rotationAngle, Vector3D.AxisZ);
                    blockReference.Translate(translationDirection);
                    AddEntity(blockReference);
                }
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Gets the <see cref="Transformation"/> to be used for the <see cref="ExpansionJointPathNode"/> <see cref="Entity"/>s
        /// </summary>
        /// <returns>The <see cref="Transformation"/> to be used for the <see cref="ExpansionJointPathNode"/> <see cref="Entity"/>s</returns>
        protected virtual Transformation GetExpansionJointPathNodeTransformation()
        {
            return new Identity();
        }

        /// <summary>
        /// Gets the <see cref="Transformation"/> to be used for the <see cref="Block"/>s of <see cref="DowelSystemElement"/>s
        /// </summary>
        /// <param name="jointSide">The <see cref="ExpansionJointSide"/> of the <see cref="ExpansionJoint"/> for which the <see cref="Transformation"/> is to be returned</param>
        /// <param name="jointSection">The <see cref="ExpansionJointSection"/> of the <see cref="ExpansionJoint"/> for which the <see cref="Transformation"/> is to be returned</param>
        /// <param name="elementPosition">The <see cref="ElementPosition"/> of the <see cref="ExpansionJointSection"/> for which the <see cref="Transformation"/> is to be returned</param>
        /// <returns>The <see cref="Transformation"/> to be used for the <see cref="Entity"/>s of <see cref="DowelSystemElement"/>s</returns>
        protected virtual Transformation GetDowelElementBlockTransformation(ExpansionJointSide jointSide, ExpansionJointSection jointSection, ElementPosition elementPosition)
        {
            Transformation transformation;

            if (IsVerticalJoint())
            {
                transformation = (jointSide == ExpansionJointSide.Left) ?
                    new Translation(elementPosition.Y, -0.0001 + jointSection.Width / 2, elementPosition.X) :
                    new Translation(elementPosition.Y, 0.0001 - jointSection.Width / 2, elementPosition.X);

                transformation *= new Rotation(-Math.PI / 2, Vector3D.AxisZ);
            }
            else
            {
                transformation = (jointSide == ExpansionJointSide.Left) ?
                    new Translation(elementPosition.X, -0.0001 + jointSection.Width / 2, -elementPosition.Y) :
                    new Translation(elementPosition.X, 0.0001 - jointSection.Width / 2, -elementPosition.Y);

                transformation *= new Rotation(-Math.PI / 2, Vector3D.AxisZ);

                if (elementPosition.IsHorizontalLoadDowel)
                {
                    transformation *= new Rotation(Math.PI / 2, Vector3D.AxisX);
                }
            }

            return transformation;
        }

        /// <summary>
        /// Gets whether the <see cref="ExpansionJoint"/> is a vertical joint
        /// </summary>
        /// <returns>True if it is a vertical joint, false otherwise</returns>
        protected virtual bool IsVerticalJoint()
        {
            return _projectPosition.InstallationType == InstallationType.WallToEndOfWall ||
                _projectPosition.InstallationType == InstallationType.WallToFaceOfWall;
        }

        /// <summary>
        /// Gets the <see cref="ConcreteElementType"/> of the <see cref="ExpansionJointSide"/> of the <see cref="ProjectPosition"/>
        /// </summary>
        /// <param name="jointSide">The <see cref="ExpansionJointSide"/> of the concrete element</param>
        /// <returns>The <see cref="ConcreteElementType"/> of the correct <see cref="ExpansionJointSide"/></returns>
        protected ConcreteElementType GetConcreteElementType(ExpansionJointSide jointSide)
        {
            return (jointSide == ExpansionJointSide.Left) ?
                _projectPosition.ConcreteElementTypeLeft : _projectPosition.ConcreteElementTypeRight;
        }

        /// <summary>
        /// Gets the <see cref="ElemSideInstallType"/> of the <see cref="ConcreteElementType"/>
        /// </summary>
        /// <param name="jointSide">The <see cref="ExpansionJointSide"/> of the concrete element</param>
        /// <returns>The <see cref="ElemSideInstallType"/> of the <paramref name="jointSide"/></returns>
        protected ElemSideInstallType GetElementInstallType(ExpansionJointSide jointSide)
        {
            var type = GetConcreteElementType(jointSide);
            switch (type)
            {
                case ConcreteElementType.Slab:
                    return ElemSideInstallType.Plate;
                case ConcreteElementType.EndOfWall:
                    return ElemSideInstallType.EndOfWall;
                case ConcreteElementType.FaceOfWall:
                    return ElemSideInstallType.FaceOfWall;
                case ConcreteElementType.Girder:
                default:
                    return ElemSideInstallType.Girder;
            }
        }

        #endregion Protected Methods
    }
}
