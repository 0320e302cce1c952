namespace TelvoZo.Fensanor.ViewModels
{
    using System;
    using System.Runtime.CompilerServices;
    using torronia.Toolkit.Geometry;
    using torronia.Toolkit.Infrastructure;
    using TelvoZo.Fensanor.Entities;
    using TelvoZo.Fensanor.Services;
    using TelvoZo.Fensanor.ViewModels.Messages;

    /// <summary>
    /// This class contains logic to add load to dowel connection.
    /// </summary>
    public class AddPointLoadActionViewModel : AddLoadActionViewModel
    {
        /// <summary>
        /// Private member to keep the measurement converter.
        /// </summary>
        private MeasureConverter wsmConverter;

        /// <summary>
        /// Private member to keep the project position.
        /// </summary>
        private ProjectPosition projectPosition;

        /// <summary>
        /// Private member to keep the load prototype we are going to place.
        /// </summary>
        private PointLoad loadPrototype;

        public AddPointLoadActionViewModel(ProjectPosition projectPosition, MeasureConverter measureConverter)
            : base(projectPosition)
        {
            this.projectPosition = projectPosition;
            this.wsmConverter = measureConverter;
        }

        /// <summary>
        /// Gets a value indicating whether the action requires more than two action points  for a perfect finish. 
        /// </summary>
        /// <value><c>true</c> if multi action points action; otherwise, <c>false</c>.</value>      
        public override bool IsMultiPointAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the viewport is in the
        /// mode where another intermediate action point can be added.
        /// If true an additional action point gets added when the user clicks on the viewport.
        /// </summary>
        /// <value> intermediate action point</value>       
        public override bool CanAddIntermediateActionPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this action can finish.
        /// </summary>
        /// <value>true if can finish action; otherwise, false.</value>
        public override bool CanFinishAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var expansionJointSection = this.SelectedJointSection;

                Point2d actionPoint = this.GetProjectedActionPoint(expansionJointSection, this.CurrentActionPoint);

                if (!actionPoint.IsUndefined())
                {
                    if (expansionJointSection.DowelConnection != null)
                    {
                        return ((DowelConnection)expansionJointSection.DowelConnection).Loads.Count < 150;
                    }

                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the text the cursorhint shows at the cursors current position.
        /// </summary>        
        public override string CursorHintText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var section = this.SelectedJointSection;

                Point2d actionPoint = this.GetProjectedActionPoint(section, this.CurrentActionPoint);

                if (!actionPoint.IsUndefined())
                {
                    if (section == null)
                    {
                        return null;
                    }

                    if (section.DowelConnection != null)
                    {
                        string text = string.Format("X: {0}  Y: {1}", this.wsmConverter.ConvertLength(actionPoint.X, true), this.wsmConverter.ConvertLength(actionPoint.Y, true));

                        return text;
                    }

                    return null;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the cursor position.
        /// </summary>
        /// <value>The cursor position.</value>
        public override Point3d CursorPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.CursorPosition;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (base.CursorPosition != value)
                {
                    base.CursorPosition = value;
                    this.OnPropertyChanged("CanFinishAction");
                    this.OnPropertyChanged("CursorHintText");
                    this.LoadPrototype = this.CreatePointLoad();
                }
            }
        }

        /// <summary>
        /// Gets the expansion joint section nearest to the current action point.
        /// </summary>
        /// <value>The selected joint section.</value>
        public override ExpansionJointSection SelectedJointSection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.GetNearestExpansionJointSection(this.CurrentActionPoint); }
        }

        /// <summary>
        /// Gets the load prototype. This load is supposed to be visualized.
        /// </summary>
        /// <value>
        /// The load prototype.
        /// </value>
        public PointLoad LoadPrototype
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.loadPrototype;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.Set(ref this.loadPrototype, value, "LoadPrototype");
            }
        }

        /// <summary>
        /// Cancels the action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CancelAction()
        {
        }

        /// <summary>
        /// Converts the length to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>the string value</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ConvertLengthToString(double value)
        {
            return this.wsmConverter.ConvertLength(value, true);
        }

        /// <summary>
        /// Finishes the action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FinishAction()
        {
            while (true)
            {
                if (this.CanFinishAction)
                {
                    var pointLoad = this.CreatePointLoad();
                    var connection = (DowelConnection)this.SelectedJointSection.DowelConnection;

                    if (pointLoad != null)
                    {
                        connection.AddLoad(pointLoad);

                        this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, connection, "Loads", true));
                    }

                    break;
                }

                break;
            }
        }

        /// <summary>
        /// Creates the load.
        /// </summary>
        /// <returns>PointLoad.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PointLoad CreatePointLoad()
        {
            double distance;

            Point2d actionPoint = this.GetProjectedActionPoint(this.SelectedJointSection, this.CurrentActionPoint);

            if (actionPoint.IsUndefined())
            {
                return null;
            }

            var section = this.SelectedJointSection;

            distance = Point2d.Distance(section.StartNode.Position, actionPoint);

            if (section.DowelConnection == null)
            {
                return null;
            }

            var result = new PointLoad();

            result.Position = distance;

            var loadType = this.projectPosition.LoadType;

            if (loadType == LoadType.Characteristic)
            {
                result.CharPermanentLoad = 1000;
                result.CharVariableLoad = 1000;
            }
            else if (loadType == LoadType.Design)
            {
                result.DesignLoad = 1000;
            }

            return result;
        }
    }
}
