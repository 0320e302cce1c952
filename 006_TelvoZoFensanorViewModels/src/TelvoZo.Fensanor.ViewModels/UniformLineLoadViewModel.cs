/*
 * Wraps a UniformLineLoad entity so a view can edit it. Each string property formats the stored
 * number through the MeasureConverter for display. On input it converts the text back, passes the
 * result through LimitValue with fixed bounds, writes it with Set, and then broadcasts a
 * ModelChangedMessage naming the load entity. Start and end positions each have a string form and
 * a raw double form, and each form raises the other's change notification. The CanEdit flags are
 * derived from the project position and are refreshed when a ModelChanged message reports that
 * this position's LoadType changed.
 */
namespace TelvoZo.Fensanor.ViewModels
{
    using System;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using Entities;
	using TelvoZo.Fensanor.Calculation;
	using TelvoZo.Fensanor.Data;
	using TelvoZo.Fensanor.Entities;
	using TelvoZo.Fensanor.Report;
	using TelvoZo.Fensanor.Services;
	using TelvoZo.Fensanor.Visualization;
    using TelvoZo.Fensanor.ViewModels.Messages;
    using torronia.Toolkit.Collections;
	using torronia.Toolkit.Geometry;
	using torronia.Toolkit.Localization;
	using torronia.Toolkit.Measurement;

	public class UniformLineLoadViewModel : ViewModelBase, IEntityViewModel
    {
		/// <summary>
		/// Read only to get the expansion joint section's Length, which is the upper bound for both
		/// positions.
		/// </summary>
		private DowelConnection m_DowelConnection;
		/// <summary>
		/// Not derived from the entity; it is only stored and reported through Index.
		/// </summary>
		private int m_index;
		/// <summary>
		/// Used in both directions: stored value to display text in getters, and text back to a
		/// stored value in setters.
		/// </summary>
		private MeasureConverter m_mc;
		private UniformLineLoad m_UniformLineLoad;
		/// <summary>
		/// Supplies LoadType and DowelSystemType for the CanEdit flags, and is the instance
		/// OnModelChanged compares messages against.
		/// </summary>
		private  ProjectPosition m_Projectposition;

		public UniformLineLoadViewModel(UniformLineLoad uniformLineLoad, DowelConnection dowelConnection, ProjectPosition projectPosition, MeasureConverter measureConverter)
		{
			this.m_UniformLineLoad = uniformLineLoad;
			this.m_DowelConnection = dowelConnection;
			this.m_Projectposition = projectPosition;
			this.m_mc = measureConverter;
			// Registered in the constructor so flag changes are picked up from the moment the view
			// model exists.
			this.RegisterMessageHandler<ModelChangedMessage>("ModelChanged", this.OnModelChanged);
		}



		/// <summary>
		/// Characteristic load type enables only this flag; the design and dynamic flags both
		/// require LoadType.Design.
		/// </summary>
		public bool CanEditCharacteristicLoad
		{
			get
			{
				return ((ProjectPosition)this.m_Projectposition).LoadType == LoadType.Characteristic;
			}
		}

		/// <summary>
		/// With LoadType.Design exactly one of this and CanEditDynamicLoad is true, chosen by
		/// whether the dowel system is FensanorDnd; any other load type leaves both false.
		/// </summary>
		public bool CanEditDesignLoad
		{
			get
			{
				return ((ProjectPosition)this.m_Projectposition).LoadType == LoadType.Design && ((ProjectPosition)this.m_Projectposition).DowelSystemType != DowelSystemType.FensanorDnd;
			}
		}

		public bool CanEditDynamicLoad
		{
			get
			{
				return ((ProjectPosition)this.m_Projectposition).LoadType == LoadType.Design && ((ProjectPosition)this.m_Projectposition).DowelSystemType == DowelSystemType.FensanorDnd;
			}
		}

		public string CharPermanentLoad
		{
			get
			{
				return ((MeasureConverterBase)this.m_mc).ConvertForcePerLength(((UniformLineLoad)this.m_UniformLineLoad).CharPermanentLoad, true);
			}
			set
			{
				// The parsed input is back-converted with the current stored value passed along,
				// then given to LimitValue with bounds -1000 and 1000. Set receives the assignment
				// delegate, the old value and the new value.
				this.Set<double>(delegate(double o)
				{
					((UniformLineLoad)this.m_UniformLineLoad).CharPermanentLoad = o;
				}, ((UniformLineLoad)this.m_UniformLineLoad).CharPermanentLoad, LimitValue(((MeasureConverterBase)this.m_mc).BackConvertForcePerLength(value, ((UniformLineLoad)this.m_UniformLineLoad).CharPermanentLoad), -1000.0, 1000.0), "CharPermanentLoad");
				// Sent after Set, whether or not Set changed anything, so listeners see every edit
				// attempt.
				this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, (object)this.m_UniformLineLoad, "CharPermanentLoad", true));
			}
		}

		public string CharVariableLoad
		{
			get
			{
				return ((MeasureConverterBase)this.m_mc).ConvertForcePerLength(((UniformLineLoad)this.m_UniformLineLoad).CharVariableLoad, true);
			}
			set
			{
				// Same path as CharPermanentLoad, with the same bounds of -1000 and 1000.
				this.Set<double>(delegate(double o)
				{
					((UniformLineLoad)this.m_UniformLineLoad).CharVariableLoad = o;
				}, ((UniformLineLoad)this.m_UniformLineLoad).CharVariableLoad, LimitValue(((MeasureConverterBase)this.m_mc).BackConvertForcePerLength(value, ((UniformLineLoad)this.m_UniformLineLoad).CharVariableLoad), -1000.0, 1000.0), "CharVariableLoad");
				this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, (object)this.m_UniformLineLoad, "CharVariableLoad", true));
			}
		}

		public string DesignLoad
		{
			get
			{
				return ((MeasureConverterBase)this.m_mc).ConvertForcePerLength(((UniformLineLoad)this.m_UniformLineLoad).DesignLoad, true);
			}
			set
			{
				// Same bounds as the characteristic loads; negative values are within range.
				this.Set<double>(delegate(double o)
				{
					((UniformLineLoad)this.m_UniformLineLoad).DesignLoad = o;
				}, ((UniformLineLoad)this.m_UniformLineLoad).DesignLoad, LimitValue(((MeasureConverterBase)this.m_mc).BackConvertForcePerLength(value, ((UniformLineLoad)this.m_UniformLineLoad).DesignLoad), -1000.0, 1000.0), "DesignLoad");
				this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, (object)this.m_UniformLineLoad, "DesignLoad", true));
			}
		}

		public string DynamicLoad
		{
			get
			{
				return ((MeasureConverterBase)this.m_mc).ConvertForcePerLength(((UniformLineLoad)this.m_UniformLineLoad).DynamicLoad, true);
			}
			set
			{
				// Unlike the other loads, the lower bound here is 0.0, so negative input is not
				// within range.
				this.Set<double>(delegate(double o)
				{
					((UniformLineLoad)this.m_UniformLineLoad).DynamicLoad = o;
				}, ((UniformLineLoad)this.m_UniformLineLoad).DynamicLoad, LimitValue(((MeasureConverterBase)this.m_mc).BackConvertForcePerLength(value, ((UniformLineLoad)this.m_UniformLineLoad).DynamicLoad), 0.0, 1000.0), "DynamicLoad");
				this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, (object)this.m_UniformLineLoad, "DynamicLoad", true));
			}
		}

		public string DynamicLoadAmplitude
		{
			get
			{
				return ((MeasureConverterBase)this.m_mc).ConvertForcePerLength(((UniformLineLoad)this.m_UniformLineLoad).DynamicLoadAmplitude, true);
			}
			set
			{
				// Also bounded from 0.0 to 1000.0, like DynamicLoad.
				this.Set<double>(delegate(double o)
				{
					((UniformLineLoad)this.m_UniformLineLoad).DynamicLoadAmplitude = o;
				}, ((UniformLineLoad)this.m_UniformLineLoad).DynamicLoadAmplitude, LimitValue(((MeasureConverterBase)this.m_mc).BackConvertForcePerLength(value, ((UniformLineLoad)this.m_UniformLineLoad).DynamicLoadAmplitude), 0.0, 1000.0), "DynamicLoadAmplitude");
				this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, (object)this.m_UniformLineLoad, "DynamicLoadAmplitude", true));
			}
		}

		public string EndPosition
		{
			get
			{
				return (string)((MeasureConverterBase)this.m_mc).ConvertLength(((UniformLineLoad)this.m_UniformLineLoad).EndPosition, true);
			}
			set
			{
				// Uses length conversion rather than force per length. The bounds are 0 and the
				// current section Length, read on every set, so a changed section length affects
				// later edits only.
				this.Set<double>(delegate(double o)
				{
					((UniformLineLoad)this.m_UniformLineLoad).EndPosition = o;
				}, ((UniformLineLoad)this.m_UniformLineLoad).EndPosition, LimitValue(((MeasureConverterBase)this.m_mc).BackConvertLength(value, ((UniformLineLoad)this.m_UniformLineLoad).EndPosition), 0.0, ((ExpansionJointSection)this.m_DowelConnection.ExpansionJointSection).Length), "EndPosition");
				// Refreshes the raw double form, which reads the same entity field.
				this.OnPropertyChanged("EndPositionValue");
				this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, (object)this.m_UniformLineLoad, "EndPosition", true));
			}
		}

		public double EndPositionValue
		{
			get
			{
				return ((UniformLineLoad)this.m_UniformLineLoad).EndPosition;
			}
			set
			{
				// Takes a raw double with no unit conversion, for controls bound to a number
				// rather than text; the section-length bounds still apply.
				this.Set<double>(delegate(double o)
				{
					((UniformLineLoad)this.m_UniformLineLoad).EndPosition = o;
				}, ((UniformLineLoad)this.m_UniformLineLoad).EndPosition, LimitValue(value, 0.0, ((ExpansionJointSection)this.m_DowelConnection.ExpansionJointSection).Length), "EndPositionValue");
				this.OnPropertyChanged("EndPosition");
				// The message uses "EndPosition" for both forms, so receivers only ever see one
				// name for this field.
				this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, (object)this.m_UniformLineLoad, "EndPosition", true));
			}
		}

		public object Entity
		{
			get
			{
				return (object)this.m_UniformLineLoad;
			}
		}

		public int Index
		{
			get
			{
				return this.m_index;
			}
			set
			{
				// Set on the field by reference raises "Index" for bound views.
				this.Set<int>(ref this.m_index, value, "Index");
			}
		}

		public string ItemType
		{
			get
			{
				// Falls back to the English text if the key has no translation.
				return (string)LocalizationService.Instance.Localize("LoadType.UniformLineLoad", (object)"Uniform line load").ToString();
			}
		}

		public string StartPosition
		{
			get
			{
				return (string)((MeasureConverterBase)this.m_mc).ConvertLength(((UniformLineLoad)this.m_UniformLineLoad).StartPosition, true);
			}
			set
			{
				// Mirrors EndPosition, with the same bounds of 0 and the section Length.
				this.Set<double>(delegate(double o)
				{
					((UniformLineLoad)this.m_UniformLineLoad).StartPosition = o;
				}, ((UniformLineLoad)this.m_UniformLineLoad).StartPosition, LimitValue(((MeasureConverterBase)this.m_mc).BackConvertLength(value, ((UniformLineLoad)this.m_UniformLineLoad).StartPosition), 0.0, ((ExpansionJointSection)this.m_DowelConnection.ExpansionJointSection).Length), "StartPosition");
				// Refreshes the raw double form of the same field.
				this.OnPropertyChanged("StartPositionValue");
				this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, (object)this.m_UniformLineLoad, "StartPosition", true));
			}
		}

		public double StartPositionValue
		{
			get
			{
				return ((UniformLineLoad)this.m_UniformLineLoad).StartPosition;
			}
			set
			{
				// Raw-value counterpart of StartPosition; the message below reports the name
				// "StartPosition".
				this.Set<double>(delegate(double o)
				{
					((UniformLineLoad)this.m_UniformLineLoad).StartPosition = o;
				}, ((UniformLineLoad)this.m_UniformLineLoad).StartPosition, LimitValue(value, 0.0, ((ExpansionJointSection)this.m_DowelConnection.ExpansionJointSection).Length), "StartPositionValue");
				this.OnPropertyChanged("StartPosition");
				this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, (object)this.m_UniformLineLoad, "StartPosition", true));
			}
		}

		public UniformLineLoad UniformLineLoad
		{
			get
			{
				return this.m_UniformLineLoad;
			}
		}


		/// <summary>
		/// Only messages whose entity is this exact ProjectPosition instance matter here. The
		/// setters in this class send the load entity, so their own messages fall through.
		/// </summary>
		private void OnModelChanged(ModelChangedMessage obj)
		{
			if (object.ReferenceEquals(obj.ModelEntity, (object)this.m_Projectposition))
			{
				// Any other property name on the position is ignored. A LoadType change re-raises
				// all three flags because each one depends on it.
				if (obj.PropertyName == "LoadType")
				{
					this.OnPropertyChanged("CanEditCharacteristicLoad");
					this.OnPropertyChanged("CanEditDesignLoad");
					this.OnPropertyChanged("CanEditDynamicLoad");
				}
            }
		}
	}



}
