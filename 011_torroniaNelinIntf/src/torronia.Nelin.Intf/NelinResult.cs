namespace torronia.Nelin.Intf
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Holds the results of a Nelin calculation: one result per node and per element of the model, and the status
    /// </summary>
    [Serializable]
    public class NelinResult
    {
        private List<ElementResult> elementResults;
        private List<NodeResult> nodeResults;

        /// <summary>
        /// Initializes a new instance of the <see cref="NelinResult"/> class.
        /// </summary>
        /// <param name="model">Model whose results are held</param>
        /// <exception cref="ArgumentNullException">When model is null</exception>
        public NelinResult(NelinModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException();
            }

            this.nodeResults = new List<NodeResult>(model.NodeCount);
            for (int i = 0; i < model.NodeCount; i++)
            {
                this.nodeResults.Add(new NodeResult(model.GetNode(i)));
            }

            this.elementResults = new List<ElementResult>(model.ElementCount);
            for (int i = 0; i < model.ElementCount; i++)
            {
                this.elementResults.Add(new ElementResult(model.GetElement(i)));
            }
        }

        /// <summary>
        /// Gets or sets the status of the calculation
        /// </summary>
        public NelinResultStatus Status { get; set; }

        /// <summary>
        /// Gets the result of the element at the index (same index as in the model)
        /// </summary>
        /// <param name="index">Index of the element</param>
        /// <returns>The element result</returns>
        public ElementResult GetElementResult(int index)
        {
            return this.elementResults[index];
        }

        /// <summary>
        /// Gets the result of the node at the index (same index as in the model)
        /// </summary>
        /// <param name="index">Index of the node</param>
        /// <returns>The node result</returns>
        public NodeResult GetNodeResult(int index)
        {
            return this.nodeResults[index];
        }
    }
}
