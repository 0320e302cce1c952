using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Data;
using torronia.Toolkit.Collections;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// Base view-model for all views that have to do with project geometry, which is basically all main views,
    /// as all of them have to handle expansion joint data.
    /// </summary>
    public abstract class GeometryViewModelBase : ViewModelBase
    {
        #region Data

        private List<string> availableJointWidths;

        /// <summary>
        /// Holds a reference to the measure converter.
        /// </summary>
        private MeasureConverter measureConverter;

        /// <summary>
        /// Holds a refernce to the project.
        /// </summary>
        private FensanorProject project;

        /// <summary>
        /// Holds a reference to this project's project position.
        /// </summary>
        private ProjectPosition projectPosition;

        /// <summary>
        /// Holds a reference to the repository that holds all dowel system elements,
        /// which is basically a database of all possible elements.
        /// </summary>
        private IDowelSystemElementRepository dowelSystemRepository;

        #endregion

        #region Ctor

        protected GeometryViewModelBase(ProjectPosition projectPosition, FensanorProject project, IDowelSystemElementRepository dowelSystemRepository, MeasureConverter measureConverter)
        {
            this.projectPosition = projectPosition;
            this.project = project;
            this.dowelSystemRepository = dowelSystemRepository;
            this.measureConverter = measureConverter;
            RegisterMessageHandler<ModelChangedMessage>("ModelChanged", HandleModelChangedMessage);
        }

        #endregion

        #region Props

        /// <summary>
        /// Gets the available allowed joint width.
        /// </summary>
        public IEnumerable<string> AvailableJointWidths
        {
            get
            {
                if (availableJointWidths == null)
                {
                    availableJointWidths = GetAvailableJointWidths();
                }
                return availableJointWidths;
            }
        }

        /// <summary>
        /// Gets or sets the currently used joint width, limited to the range 1 to 120.
        /// </summary>
        public string JointWidth
        {
            get
            {
                var joint = projectPosition.ExpansionJoint.Sections.First();
                return measureConverter.ConvertShortLength(joint.Width);
            }
            set
            {
                double width;

                var updatedJoint = this.projectPosition.ExpansionJoint.Sections.First();
                width = LimitValue(this.measureConverter.BackConvertShortLength(value, updatedJoint.Width), 1.0, 120.0);

                if (Set(newWidth => updatedJoint.Width = newWidth, updatedJoint.Width, width, "JointWidth"))
                {
                    foreach (var nextSection in this.projectPosition.ExpansionJoint.Sections.Skip(1))
                    {
                        nextSection.Width = width;
                    }

                    // send "dirty" message to project ...
                    SendMessage("ModelChanged",
                         new ModelChangedMessage(this, updatedJoint, "Width", true));
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns a range of possible widths for the currently active dowel system.
        /// </summary>
        /// <returns></returns>
        protected Range<double> GetAllowedJointWidthRange()
        {
            IEnumerable<DowelSystemElement> DowelList=null;
            switch (projectPosition.DowelSystemType)
            {
              case   DowelSystemType.Fensanor:
                    DowelList = dowelSystemRepository.GetAllFensanorElements();
                    break;
                case DowelSystemType.FensanorDnd:
                    DowelList = dowelSystemRepository.GetAllFensanorDndElements();
                    break;
                case DowelSystemType.Egcodubel:
                    DowelList = dowelSystemRepository.GetAllEgcodubelElements();
                    break;
                case DowelSystemType.Sollabex:
                    DowelList = dowelSystemRepository.GetAllSollabexElements();
                    break;
                case DowelSystemType.SollabexLight:
                    DowelList = dowelSystemRepository.GetAllSollabexLightElements();
                    break;
            }
            double min = DowelList.Min(o=>o.GetJointWidthRange(project.Country).LowerBound);
            double max = DowelList.Max(o => o.GetJointWidthRange(project.Country).UpperBound);
            
                
            return new Range<double>(min, max);
        }

        /// <summary>
        /// Returns a list.
        /// </summary>
        /// <returns></returns>
        private List<string> GetAvailableJointWidths()
        {
            var range = GetAllowedJointWidthRange();
            var result = new List<string>();
            for (double width = Math.Max(10.0, range.LowerBound); width <= range.UpperBound; width += 10.0)
            {
                result.Add(measureConverter.ConvertShortLength(width));
            }
            return result;
        }

        /// <summary>
        /// Handles the <see cref="ModelChangedMessage"/>.
        /// </summary>
        /// <param name="msg">The message.</param>
        protected virtual void HandleModelChangedMessage(ModelChangedMessage msg)
        {
            // if in project model any basic data changed, available joint widths are outdated
            if (msg.Sender != this &&
                ((msg.ModelEntity == projectPosition && msg.PropertyName == "DowelSystemType") ||
                (msg.ModelEntity == project && msg.PropertyName == "Country")))
            {
                availableJointWidths = GetAvailableJointWidths();

                OnPropertyChanged("AvailableJointWidths");
            }
        }

        #endregion
    }
}
