namespace torronia.Nelin.Intf
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Holds the structure (nodes, elements, cross sections, materials) handed to the Nelin calculation
    /// </summary>
    [Serializable]
    public class NelinModel
    {
        private List<CrossSection> crossSections;
        private List<Element> elements;
        private List<Material> materials;
        private List<Node> nodes;

        /// <summary>
        /// Initializes a new instance of the <see cref="NelinModel"/> class.
        /// </summary>
        public NelinModel()
        {
            this.crossSections = new List<CrossSection>();
            this.elements = new List<Element>();
            this.materials = new List<Material>();
            this.nodes = new List<Node>();
        }

        /// <summary>
        /// Gets the number of elements
        /// </summary>
        public int ElementCount
        {
            get
            {
                return this.elements.Count;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of iteration steps
        /// </summary>
        public int MaxIterationSteps { get; set; }

        /// <summary>
        /// Gets the number of nodes
        /// </summary>
        public int NodeCount
        {
            get
            {
                return this.nodes.Count;
            }
        }

        /// <summary>
        /// Gets or sets the tolerance of the iterations
        /// </summary>
        public double Tolerance { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the constructing history is taken into account
        /// </summary>
        public bool WithConstructingHistory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the calculation is geometrically nonlinear
        /// </summary>
        public bool WithGeometricNonlinearity { get; set; }

        /// <summary>
        /// Adds a cross section
        /// </summary>
        /// <param name="crossSection">Cross section to add</param>
        public void AddCrossSection(CrossSection crossSection)
        {
            this.crossSections.Add(crossSection);
        }

        /// <summary>
        /// Adds an element
        /// </summary>
        /// <param name="element">Element to add</param>
        public void AddElement(Element element)
        {
            this.elements.Add(element);
        }

        /// <summary>
        /// Adds a material
        /// </summary>
        /// <param name="material">Material to add</param>
        public void AddMaterial(Material material)
        {
            this.materials.Add(material);
        }

        /// <summary>
        /// Adds a node
        /// </summary>
        /// <param name="node">Node to add</param>
        public void AddNode(Node node)
        {
            this.nodes.Add(node);
        }

        /// <summary>
        /// Gets the cross section at the index
        /// </summary>
        /// <param name="index">Index of the cross section</param>
        /// <returns>The cross section</returns>
        public CrossSection GetCrossSection(int index)
        {
            return this.crossSections[index];
        }

        /// <summary>
        /// Gets the element at the index
        /// </summary>
        /// <param name="index">Index of the element</param>
        /// <returns>The element</returns>
        public Element GetElement(int index)
        {
            return this.elements[index];
        }

        /// <summary>
        /// Gets the material at the index
        /// </summary>
        /// <param name="index">Index of the material</param>
        /// <returns>The material</returns>
        public Material GetMaterial(int index)
        {
            return this.materials[index];
        }

        /// <summary>
        /// Gets the node at the index
        /// </summary>
        /// <param name="index">Index of the node</param>
        /// <returns>The node</returns>
        public Node GetNode(int index)
        {
            return this.nodes[index];
        }
    }
}
