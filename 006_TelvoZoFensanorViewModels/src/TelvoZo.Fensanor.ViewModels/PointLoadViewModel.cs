/*
 * Presents one point load as an editable row: force and length values are shown as text through
 * the measure converter, and typed text is converted back, clamped to a range and written straight
 * into the wrapped entity. Each accepted edit broadcasts a "ModelChanged" message naming the
 * entity and property. The same message channel is listened to in reverse, so that changes to the
 * shared project position's load type or dowel system type refresh which load columns may be
 * edited. The connection supplies the section length that bounds the load position.
 */
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Localization;
using TelvoZo.Fensanor.ViewModels.Messages;

namespace TelvoZo.Fensanor.ViewModels
{
    public class PointLoadViewModel : ViewModelBase, IEntityViewModel
    {
        #region Fields

        /// <summary>
        /// Clamp bound for every load value: characteristic and design loads may range from
        /// -MaxValue to MaxValue, while dynamic load and amplitude range from 0 to MaxValue.
        /// </summary>
        private const double MaxValue = 5e6;

        private DowelConnection dowelConnection;
        private int itemIndex;
        private MeasureConverter converter;
        private PointLoad entity;
        private ProjectPosition projectPosition;

        #endregion

        public PointLoadViewModel(PointLoad entity, DowelConnection dowelConnection, ProjectPosition projectPosition, MeasureConverter converter)
        {
            this.entity = entity;
            this.dowelConnection = dowelConnection;
            this.projectPosition = projectPosition;
            this.converter = converter;
            // The edit flags depend on state owned by the project position, so this subscription
            // is what keeps them current after that position changes.
            RegisterMessageHandler<ModelChangedMessage>("ModelChanged", DowelSystemTypeChanged);
        }

        #region Properties Setting and Getting Values

        /// <summary>
        /// LoadType picks characteristic or design, and the dowel system type splits design between
        /// the static and dynamic columns, so at most one of these three flags is true at once.
        /// </summary>
        public bool CanEditCharacteristicLoad => projectPosition.LoadType == LoadType.Characteristic;
        public bool CanEditDesignLoad => projectPosition.LoadType == LoadType.Design && !(projectPosition.DowelSystemType == DowelSystemType.FensanorDnd);
        public bool CanEditDynamicLoad => projectPosition.LoadType == LoadType.Design && projectPosition.DowelSystemType == DowelSystemType.FensanorDnd;

        #endregion

        #region General Entity Properties

        public object Entity => entity;
        public int Index { get { return itemIndex; } set { Set(ref this.itemIndex, value); } }
        public string ItemType => LocalizationService.Instance.Localize("LoadType.PointLoad", "Point load").ToString();
        public PointLoad PointLoad => entity;

        #endregion

        #region View Properties

        public string CharPermanentLoad
        {
            get => converter.ConvertForce(entity.CharPermanentLoad, true);
            set
            {
                // The typed text is converted back to a force, clamped, then stored through the
                // delegate; for example, text converting to 7e6 is stored as 5e6. The message is
                // sent after Set whether or not the value changed.
                Set(v => entity.CharPermanentLoad = v, entity.CharPermanentLoad, LimitValue(converter.BackConvertForce(value, entity.CharPermanentLoad), -MaxValue, MaxValue), nameof(CharPermanentLoad));
                SendMessage("ModelChanged", new ModelChangedMessage(this, entity, nameof(CharPermanentLoad), true));
            }
        }
        public string CharVariableLoad
        {
            get => converter.ConvertForce(entity.CharVariableLoad, true);
            set
            {
                Set(v => entity.CharVariableLoad = v, entity.CharVariableLoad, LimitValue(converter.BackConvertForce(value, entity.CharVariableLoad), -MaxValue, MaxValue), nameof(CharVariableLoad));
                SendMessage("ModelChanged", new ModelChangedMessage(this, entity, nameof(CharVariableLoad), true));
            }
        }
        public string DesignLoad
        {
            get => converter.ConvertForce(entity.DesignLoad, true);
            set
            {
                Set(v => entity.DesignLoad = v, entity.DesignLoad, LimitValue(converter.BackConvertForce(value, entity.DesignLoad), -MaxValue, MaxValue), nameof(DesignLoad));
                SendMessage("ModelChanged", new ModelChangedMessage(this, entity, nameof(DesignLoad), true));
            }
        }
        public string DynamicLoad
        {
            get => converter.ConvertForce(entity.DynamicLoad, true);
            set
            {
                // Dynamic values use 0 as the lower bound, so text converting to a negative force
                // is stored as 0.
                Set(v => entity.DynamicLoad = v, entity.DynamicLoad, LimitValue(converter.BackConvertForce(value, entity.DynamicLoad), 0, MaxValue), nameof(DynamicLoad));
                SendMessage("ModelChanged", new ModelChangedMessage(this, entity, nameof(DynamicLoad), true));
            }
        }
        public string DynamicLoadAmplitude
        {
            get => converter.ConvertForce(entity.DynamicLoadAmplitude, true);
            set
            {
                Set(v => entity.DynamicLoadAmplitude = v, entity.DynamicLoadAmplitude, LimitValue(converter.BackConvertForce(value, entity.DynamicLoadAmplitude), 0, MaxValue), nameof(DynamicLoadAmplitude));
                SendMessage("ModelChanged", new ModelChangedMessage(this, entity, nameof(DynamicLoadAmplitude), true));
            }
        }

        #endregion


        // The double proxy properties for the load values are a workaround to circumvent a bug that causes 
        // the datagrid to deselect the current cell and move on to the next cell at the end of the edit transaction of the previous 
        // cell when the datagrid is bound to the value and not to a string.
        // See https://stackoverflow.com/questions/3147912/datagrid-unselect-cell-on-enter-when-binding-values-of-type-double

        #region Value Properties

        public string Position
        {
            get => converter.ConvertLength(entity.Position, true);
            set
            {
                // The position is clamped to the length of the connection's expansion joint
                // section; with a length of 3 and text converting to 4, the stored position is 3.
                Set(v => entity.Position = v, entity.Position, LimitValue(converter.BackConvertLength(value, entity.Position), 0, dowelConnection.ExpansionJointSection.Length), nameof(Position));
                // Both properties read entity.Position, so the numeric twin must be notified too
                // or a grid bound to it keeps showing the old value.
                OnPropertyChanged(nameof(PositionValue));
                SendMessage("ModelChanged", new ModelChangedMessage(this, entity, nameof(Position), true));
            }
        }
        public double PositionValue
        {
            get => entity.Position;
            set
            {
                Set(v => entity.Position = v, entity.Position, LimitValue(value, 0, dowelConnection.ExpansionJointSection.Length), nameof(PositionValue));
                OnPropertyChanged(nameof(Position));
                // The message reports nameof(Position) from both setters, so listeners see a
                // single property name no matter which binding made the edit.
                SendMessage("ModelChanged", new ModelChangedMessage(this, entity, nameof(Position), true));
            }
        }

        #endregion

        #region Methods

        private void DowelSystemTypeChanged(ModelChangedMessage o)
        {
            // Only messages whose entity is this view model's own project position, by reference,
            // and whose property is LoadType or DowelSystemType pass. The load messages this class
            // sends carry the point load entity instead, so they never match here.
            if (o.ModelEntity == (object)projectPosition && (o.PropertyName == nameof(LoadType) || o.PropertyName == nameof(DowelSystemType)))
            {
                OnPropertyChanged(nameof(CanEditCharacteristicLoad));
                OnPropertyChanged(nameof(CanEditDesignLoad));
                OnPropertyChanged(nameof(CanEditDynamicLoad));
            }
        }

        #endregion
    }
}
