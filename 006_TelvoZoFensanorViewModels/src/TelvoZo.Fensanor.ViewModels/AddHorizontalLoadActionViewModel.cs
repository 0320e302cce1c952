/*
 * A view model for an interactive action that adds one horizontal load to the dowel connection of
 * the expansion joint section nearest the current action point. The joint section is looked up
 * again on each read of SelectedJointSection. CanFinishAction, CursorHintText and
 * CreateLoadPrototype all use the same test: the section must have a dowel connection that holds
 * no HorizontalLoad yet. Moving the cursor raises change notifications and rebuilds the preview
 * load. FinishAction builds a fresh load, adds it to the connection and then broadcasts a
 * ModelChanged message.
 */
using torronia.Toolkit.Geometry;
using System.Linq;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.ViewModels.Messages;
using TelvoZo.Fensanor.Services;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.ViewModels
{
    public class AddHorizontalLoadActionViewModel : AddLoadActionViewModel
    {
        #region private fields

        MeasureConverter _measureConverter;
        /// <summary>
        /// Kept here as well as in the base so that CreateLoadPrototype can read the project's
        /// LoadType.
        /// </summary>
        ProjectPosition _position;
        /// <summary>
        /// Backing field for the preview load; it is null whenever no suitable section is near.
        /// </summary>
        HorizontalLoad _loadPrototype;

        #endregion

        public AddHorizontalLoadActionViewModel(ProjectPosition position, MeasureConverter measureConverter)
            : base(position)
        {
            _position = position;
            _measureConverter = measureConverter;
        }

        #region public properties

        public override bool CanAddIntermediateActionPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        public override bool CanFinishAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The section is read once into a local because each read of SelectedJointSection
                // runs a new nearest-section search.
                ExpansionJointSection jointSection = SelectedJointSection;
                if (jointSection == null || jointSection.DowelConnection == null)
                {
                    return false;
                }

                // A connection takes at most one horizontal load through this action, so finishing
                // is blocked once one exists.
                return !jointSection.DowelConnection.Loads.Any(o => o is HorizontalLoad);
            }
        }

        public override string CursorHintText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                ExpansionJointSection jointSection = SelectedJointSection;
                if (jointSection == null || jointSection.DowelConnection == null) { return null; }
                if (!jointSection.DowelConnection.Loads.Any(o => o is HorizontalLoad))
                {
                    // The hint gives the selected section's start node X and Y, not the cursor's
                    // own coordinates.
                    return string.Format("X: {0}  Y: {1}", _measureConverter.ConvertLength(jointSection.StartNode.Position.X, true), _measureConverter.ConvertLength(jointSection.StartNode.Position.Y, true));
                }
                return null;

            }
        }

        public override torronia.Toolkit.Geometry.Point3d CursorPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.CursorPosition; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Notifications and the prototype rebuild only happen on a real change, which
                // avoids redundant updates when the same point is set again.
                if (CursorPosition != value)
                {
                    base.CursorPosition = value;
                    OnPropertyChanged("CanFinishAction");
                    OnPropertyChanged("CursorHintText");
                    // Rebuilt after the base value is stored, so the prototype uses the updated
                    // cursor state.
                    LoadPrototype = CreateLoadPrototype();
                }
            }
        }

        public override bool IsMultiPointAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        public HorizontalLoad LoadPrototype
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _loadPrototype; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                Set(ref _loadPrototype, value, "LoadPrototype");
            }
        }

        public override TelvoZo.Fensanor.Entities.ExpansionJointSection SelectedJointSection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetNearestExpansionJointSection(CurrentActionPoint);
            }
        }

        #endregion

        #region public methods
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CancelAction()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ConvertLengthToString(double value)
        {
            return _measureConverter.ConvertLength(value, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FinishAction()
        {
            if (CanFinishAction)
            {
                // A new instance is created instead of adding LoadPrototype, so the displayed
                // preview object never goes into the model.
                HorizontalLoad cursorLoad = CreateLoadPrototype();
                DowelConnection dowelConnection = SelectedJointSection.DowelConnection;
                if (cursorLoad != null)
                {
                    dowelConnection.AddLoad(cursorLoad);
                    // Other view models learn of the change through this message, which names the
                    // connection and its Loads property.
                    SendMessage("ModelChanged", new ModelChangedMessage(this, dowelConnection, "Loads", true));
                }
            }
        }


        #endregion

        #region private helpers

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HorizontalLoad CreateLoadPrototype()
        {
            ExpansionJointSection jointSection = SelectedJointSection;

            if (jointSection == null || jointSection.DowelConnection == null) { return null; }

            HorizontalLoad load = new HorizontalLoad();

            // The 1000 defaults depend on the project's load type. Any other LoadType falls
            // through and the load keeps the values set by its constructor.
            switch (_position.LoadType)
            {
                case LoadType.Characteristic:
                    load.CharPermanentLoad = 1000;
                    load.CharVariableLoad = 1000;
                    break;
                case LoadType.Design:
                    load.DesignLoad = 1000;
                    break;
            }

            return load;
        }

        #endregion
    }
}
