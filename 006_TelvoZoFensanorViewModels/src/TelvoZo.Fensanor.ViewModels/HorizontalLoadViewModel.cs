/*
 * Wraps a horizontal load entity for editing in a view, showing its force values as strings from
 * the measure converter and writing parsed, bounded values back. Each setter stores the value
 * through Set and then broadcasts a ModelChanged message naming the entity and property. The view
 * model also listens for ModelChanged messages about its project position and, when LoadType
 * changes there, re-raises the three edit flags so bindings re-check which load fields are
 * editable. The position's installation type decides whether the item is labelled as a vertical or
 * horizontal load.
 */
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.ViewModels
{
    public class HorizontalLoadViewModel : ViewModelBase, IEntityViewModel
    {
        DowelConnection _dowelConnection;
        int _index;
        MeasureConverter _mc;
        HorizontalLoad _entity;
        /// <summary>
        /// Shared project position whose LoadType, DowelSystemType and InstallationType drive the
        /// edit flags and the item label.
        /// </summary>
        ProjectPosition _position;

        public HorizontalLoadViewModel(HorizontalLoad entity, DowelConnection dowelConnection, ProjectPosition position, MeasureConverter mc)
        {
            _entity = entity;
            _dowelConnection = dowelConnection;
            _position = position;
            _mc = mc;
            RegisterMessageHandler<ModelChangedMessage>("ModelChanged", OnModelChanged);
        }

        #region Property binding methods
        private void OnModelChanged(ModelChangedMessage o)
        {
            // Only changes to the owning position matter here; messages about any other entity
            // return at once.
            if (o.ModelEntity != _position)
                return;

            if (o.PropertyName == "LoadType")
            {
                // All three flags depend on LoadType, so each is re-raised; a change to
                // DowelSystemType alone does not reach this branch.
                OnPropertyChanged("CanEditCharacteristicLoad");
                OnPropertyChanged("CanEditDesignLoad");
                OnPropertyChanged("CanEditDynamicLoad");
            }
        }

        #endregion


        // PUBLIC interface
        #region Public properties
        public bool CanEditCharacteristicLoad { get { return _position.LoadType == LoadType.Characteristic; } }

        /// <summary>
        /// With a Design load type, FensanorDnd systems edit the dynamic load and all other systems
        /// edit the design load; with Characteristic, only the characteristic fields are editable.
        /// </summary>
        public bool CanEditDesignLoad { get { return _position.LoadType == LoadType.Design && _position.DowelSystemType != DowelSystemType.FensanorDnd; } }

        public bool CanEditDynamicLoad { get { return _position.LoadType == LoadType.Design && _position.DowelSystemType == DowelSystemType.FensanorDnd; } }

        public string CharPermanentLoad
        {
            get
            {
                return (string)_mc.ConvertForce(_entity.CharPermanentLoad, true);
            }
            set
            {
                // The text is back-converted using the current value as the second argument, then
                // passed through LimitValue with bounds of minus and plus ten million before Set
                // stores it.
                Set<double>((o) => _entity.CharPermanentLoad = o,
                    _entity.CharPermanentLoad,
                    LimitValue(_mc.BackConvertForce((string)value, _entity.CharPermanentLoad), -10000000, 10000000),
                    "CharPermanentLoad");

                // The message is sent on every assignment, after Set, whether or not the stored
                // value changed.
                SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, _entity, "CharPermanentLoad", true));
            }
        }

        public string CharVariableLoad
        {
            get
            {
                return (string)_mc.ConvertForce(_entity.CharVariableLoad, true);
            }
            set
            {
                Set<double>((o) => _entity.CharVariableLoad = o,
                    _entity.CharVariableLoad,
                    LimitValue(_mc.BackConvertForce((string)value, _entity.CharVariableLoad), -10000000, 10000000),
                    "CharVariableLoad");

                SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, _entity, "CharVariableLoad", true));
            }
        }

        public string DesignLoad
        {
            get
            {
                return (string)_mc.ConvertForce(_entity.DesignLoad, true);
            }
            set
            {
                Set<double>((o) => _entity.DesignLoad = o,
                    _entity.DesignLoad,
                    LimitValue(_mc.BackConvertForce((string)value, _entity.DesignLoad), -10000000, 10000000),
                    "DesignLoad");

                SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, _entity, "DesignLoad", true));
            }
        }

        public string DynamicLoad
        {
            get
            {
                return (string)_mc.ConvertForce(_entity.DynamicLoad, true);
            }
            set
            {
                Set<double>((o) => _entity.DynamicLoad = o,
                    _entity.DynamicLoad,
                    LimitValue(_mc.BackConvertForce((string)value, _entity.DynamicLoad), 0, 10000000),
                    "DynamicLoad");

                SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, _entity, "DynamicLoad", true));
            }
        }

        public string DynamicLoadAmplitude
        {
            get
            {
                return (string)_mc.ConvertForce(_entity.DynamicLoadAmplitude, true);
            }
            set
            {
                Set<double>((o) => _entity.DynamicLoadAmplitude = o,
                    _entity.DynamicLoadAmplitude,
                    LimitValue(_mc.BackConvertForce((string)value, _entity.DynamicLoadAmplitude), 0, 10000000),
                    "DynamicLoadAmplitude");

                SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, _entity, "DynamicLoadAmplitude", true));
            }
        }

        /// <summary>
        /// Returns the same object as HorizontalLoad, untyped for callers that go through
        /// IEntityViewModel.
        /// </summary>
        public object Entity { get { return _entity; } }

        public HorizontalLoad HorizontalLoad { get { return _entity; } }

        /// <summary>
        /// Not set by the constructor, so it reads zero until assigned; Set raises the Index change
        /// notification.
        /// </summary>
        public int Index { get { return _index; } set { Set<int>(ref _index, value, "Index"); } }

        public string ItemType
        {
            get
            {
                // Both wall installation types are labelled as a vertical load, and every other
                // type as horizontal. No change notification is raised here when InstallationType
                // changes, because OnModelChanged reacts only to LoadType.
                if (_position.InstallationType == InstallationType.WallToEndOfWall
                    || _position.InstallationType == InstallationType.WallToFaceOfWall)

                    return LocalizationService.Instance.Localize("LoadType.VerticalLoad", "Vertical load").ToString();
                else
                    return LocalizationService.Instance.Localize("LoadType.HorizontalLoad", "Horizontal load").ToString();
            }
        }


        #endregion

    }
}
