/*
 * Implements a single-point viewport action that attaches a dowel connection to the expansion
 * joint section nearest the cursor. Each cursor change re-announces CanFinishAction and
 * HotJointSection, and both re-run the nearest-section search against CurrentActionPoint.
 * FinishAction repeats that search and gives the section a connection. The connection is copied
 * from the closest earlier section that has one, else from the first later one, else newly built
 * by the factory. A ModelChanged message is then sent, and sections that already have a connection
 * are neither highlighted nor changed.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Localization;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;

namespace TelvoZo.Fensanor.ViewModels
{
    #region Class AddConnectionActionViewModel

    public class AddConnectionActionViewModel : Viewport3DActionViewModel
    {
        #region Constructors and Destructors

        public AddConnectionActionViewModel()
        {
        }

        /// <summary>
        /// Stores the project position that the section search reads and the converter used by
        /// ConvertLengthToString.
        /// </summary>
        public AddConnectionActionViewModel(ProjectPosition projectPosition, MeasureConverter measureConverter)
        {
            this.projectPosition = projectPosition;
            this.measureConverter = measureConverter;
        }

        #endregion Constructors and Destructors

        #region Definitions

        #region Public Properties

        public override bool CanAddIntermediateActionPoint => false;

        public override bool CanFinishAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With no defined action point there is nothing to search near, so finishing is
                // refused before the search runs.
                if (CurrentActionPoint.IsUndefined()) return false;
                var jointSection = GetNearestExpansionJointSection(CurrentActionPoint);

                if (jointSection == null) return false;
                // A section that already holds a dowel connection cannot receive another through
                // this action.
                if (jointSection.DowelConnection != null) return false;
                return true;
            }
        }

        public override string CursorHintText => null;

        public override Point3d CursorPosition
        {
            get => base.CursorPosition;
            set
            {
                // Notifications fire only on a real change, and both dependent properties are
                // recomputed from CurrentActionPoint on each read.
                if (base.CursorPosition != value)
                {
                    base.CursorPosition = value;
                    OnPropertyChanged("CanFinishAction");
                    OnPropertyChanged("HotJointSection");
                }
            }
        }

        public ExpansionJointSection HotJointSection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                ExpansionJointSection highlightedSection = GetNearestExpansionJointSection(CurrentActionPoint);

                // Returns null both when no section is in range and when the nearest section is
                // already connected, so only eligible sections are highlighted.
                if (highlightedSection?.DowelConnection != null) return null;

                return highlightedSection;
            }
        }

        public override bool IsMultiPointAction => false;

        public ProjectPosition ProjectPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => projectPosition;
        }
        #endregion Public Properties

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CancelAction()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ConvertLengthToString(double value) => measureConverter.ConvertLength(value, true);
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FinishAction()
        {
            // Re-checking here makes a call without an eligible section do nothing and send no
            // message.
            if (CanFinishAction)
            {
                var jointSection = GetNearestExpansionJointSection(CurrentActionPoint);

                SetDefaultDowelConnection(jointSection);
                SendMessage("ModelChanged",
                    new ModelChangedMessage(this, jointSection, "DowelConnection", true));
            }
        }

        #endregion Public Methods

        #region Protected Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ExpansionJointSection GetNearestExpansionJointSection(Point2d actionPoint)
        {
            ExpansionJointSection nearestSection = null;
            // Only sections whose distance is below 300.0 can match. Because the test is strict
            // less-than, a tie keeps the earlier section: with distances 250, 120, 120 the second
            // section wins.
            var minDistance = 300.0;

            foreach (var section in ((ExpansionJoint) ProjectPosition.ExpansionJoint).Sections)
            {
                var distance = section.ToLine2d().DistanceToPoint(actionPoint);

                if (!(distance < minDistance))
                    continue;

                nearestSection = section;
                minDistance = distance;
            }

            return nearestSection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetDefaultDowelConnection(ExpansionJointSection jointSection)
        {
            DowelConnection baseDowelConnection = null;

            {
                // TakeWhile yields the sections before jointSection in list order, and
                // LastOrDefault picks the closest preceding connection. For sections A(connected),
                // B(connected), C(target), D, the choice is B's connection.
                var enumerable2 =
                    ((ExpansionJoint) ProjectPosition.ExpansionJoint)
                    .Sections.TakeWhile(o=>o!=jointSection).Select(o => o.DowelConnection).LastOrDefault(o=>o!=null);

                if (enumerable2 != null)
                {
                    // The clone has its loads cleared and its connection sections reset before it
                    // is reused for the new section.
                    baseDowelConnection = (DowelConnection) enumerable2.Clone();
                    baseDowelConnection.ClearLoads();
                    baseDowelConnection.ResetConnectionSections();
                }
                else
                {
                    // SkipWhile starts at jointSection itself. When this is reached from
                    // FinishAction, that section has no connection, so the first match is a
                    // following section.
                    var enumerable1 =
                        ((ExpansionJoint) ProjectPosition.ExpansionJoint).Sections.SkipWhile(o=>o!=jointSection)
                        .Select(o => o.DowelConnection).FirstOrDefault(o => o != null);
                    
                    if (enumerable1 != null)
                    {
                        baseDowelConnection = (DowelConnection) enumerable1.Clone();
                        baseDowelConnection.ClearLoads();
                        baseDowelConnection.ResetConnectionSections();
                    }
                }
            }

            if (baseDowelConnection == null)
            {
                // Reached only when no section of the joint has a dowel connection to copy.
                baseDowelConnection = new DowelConnectionFactory().CreateDowelConnection();
            }

            // Links connection and section in both directions, so each can reach the other.
            baseDowelConnection.ExpansionJointSection = jointSection;
            jointSection.DowelConnection = baseDowelConnection;
        }

        #endregion Protected Methods
        #endregion Definitions

        private MeasureConverter measureConverter;
        private ProjectPosition projectPosition;
	}
    #endregion Class AddConnectionActionViewModel
}
