namespace torronia.Nelin.Intf
{
    using System;

    /// <summary>
    /// Holds the results of a node. It contains the FEA results for the associated node
    /// </summary>
    [Serializable]
    public class NodeResult
    {
        /// <summary>
        /// The node is required and cannot be replaced after construction. Only the reference is
        /// stored, so later edits to the node's coordinates or loads show through this result.
        /// </summary>
        private Node node;
        private double fx;
        private double fy;
        private double fz;
        private double mx;
        private double my;
        private double mz;
        private double rx;
        private double ry;
        private double rz;
        private double tx;
        private double ty;
        private double tz;

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeResult"/> class.
        /// </summary>
        /// <param name="node">Node that this result belongs to</param>
        /// <exception cref="ArgumentNullException">When node is null</exception>
        public NodeResult(Node node)
        {
            // A result without a node is rejected at once. The exception carries no parameter
            // name.
            if (node == null)
            {
                throw new ArgumentNullException();
            }

            this.node = node;
            // Every component starts as NaN so that a value never assigned can be told apart from
            // a real zero. NaN compares unequal to everything, itself included, so test with
            // double.IsNaN rather than ==. Any sum or product that involves an unset component
            // also comes out NaN.
            this.ForceX = double.NaN;
            this.ForceY = double.NaN;
            this.ForceZ = double.NaN;
            this.MomentX = double.NaN;
            this.MomentY = double.NaN;
            this.MomentZ = double.NaN;
            this.RotationX = double.NaN;
            this.RotationY = double.NaN;
            this.RotationZ = double.NaN;
            this.TranslationX = double.NaN;
            this.TranslationY = double.NaN;
            this.TranslationZ = double.NaN;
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
        /// Gets a reference to the Node class whose results are generated
        /// </summary>
        /// <value>The node.</value>
        public Node Node
        {
            get
            {
                return this.node;
            }
        }

        /// <summary>
        /// Gets the rotation component about the x axis
        /// </summary>
        public double RotationX
        {
            // Rotation components are about the axes and translation components are along them.
            // Both read NaN until they are assigned.
            get
            {
                return this.rx;
            }

            set
            {
                this.rx = value;
            }
        }

        /// <summary>
        /// Gets the rotation component about the y axis
        /// </summary>
        public double RotationY
        {
            get
            {
                return this.ry;
            }

            set
            {
                this.ry = value;
            }
        }

        /// <summary>
        /// Gets the rotation component about the z axis
        /// </summary>
        public double RotationZ
        {
            get
            {
                return this.rz;
            }

            set
            {
                this.rz = value;
            }
        }

        /// <summary>
        /// Gets the translation component along the x axis
        /// </summary>
        public double TranslationX
        {
            get
            {
                return this.tx;
            }

            set
            {
                this.tx = value;
            }
        }

        /// <summary>
        /// Gets the translation component along the y axis
        /// </summary>
        public double TranslationY
        {
            get
            {
                return this.ty;
            }

            set
            {
                this.ty = value;
            }
        }

        /// <summary>
        /// Gets the translation component along the z axis
        /// </summary>
        public double TranslationZ
        {
            get
            {
                return this.tz;
            }

            set
            {
                this.tz = value;
            }
        }
    }
}
