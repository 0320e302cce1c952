/*
 * Wraps one line-load waypoint entity for editing. Each load and the position appear as
 * unit-formatted strings through the shared converter. On assignment the text is converted back to
 * a number, bounded by LimitValue, written to the entity through a private callback passed to the
 * base Set, and announced with a ModelChanged message. Position is also exposed as a raw double,
 * and each of the two setters raises a change for the other so bound views stay in step.
 */
using System;
using System.Runtime.CompilerServices;

using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Localization;
using torronia.Toolkit.Measurement;

using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;


namespace TelvoZo.Fensanor.ViewModels {
    public class LineLoadWaypointViewModel : ViewModelBase, IEntityViewModel {
      //-- Private Fields -----------------------------------------
      
      private const double loLP = -1000.0;
      
      private const double hiLP = 1000.0;
      
      private 
        DowelConnection _Parent;
        
      private 
        int _Index;
        
      private 
        LineLoadWaypoint _LineLoadWaypoint;
        
      private 
        MeasureConverter _Converter;

        private 
            ProjectPosition _ProjectPosition;



      

      /// <summary>
      /// _Index is not set here and stays 0 until assigned. Converter and parent are dereferenced
      /// by the getters and setters without checks.
      /// </summary>
      public LineLoadWaypointViewModel(LineLoadWaypoint lineLoadWaypoint, DowelConnection parent, ProjectPosition projectPosition, MeasureConverter converter) {
        _LineLoadWaypoint = lineLoadWaypoint;
        _Parent = parent;
        _ProjectPosition = projectPosition;
        _Converter = converter;
      }

      //-- Public Properties --------------------------------------

      public string CharPermanentLoad {
        get { return _Converter.ConvertForcePerLength(LineLoadWaypoint.CharPermanentLoad,true); }
        // The current entity value is passed both to the back-conversion and to Set, and the
        // clamped result is written by CharPermanentLoadChanged.
        set { Set(CharPermanentLoadChanged,
                  LineLoadWaypoint.CharPermanentLoad,
                  LimitValue(_Converter.BackConvertForcePerLength(value,LineLoadWaypoint.CharPermanentLoad),loLP,hiLP), "CharPermanentLoad");
              // Sent after Set on every assignment, with the waypoint entity and the property name
              // for listeners.
              SendMessage("ModelChanged", new ModelChangedMessage(this, LineLoadWaypoint, "CharPermanentLoad", true));
        }
      }

      public string CharVariableLoad {
        get { return _Converter.ConvertForcePerLength(LineLoadWaypoint.CharVariableLoad,true); }
        set { Set(CharVariableLoadChanged,
                  LineLoadWaypoint.CharVariableLoad,
                  LimitValue(_Converter.BackConvertForcePerLength(value,LineLoadWaypoint.CharVariableLoad),loLP,hiLP), "CharVariableLoad");
                SendMessage("ModelChanged", new ModelChangedMessage(this, LineLoadWaypoint, "CharVariableLoad", true));
        }
      }

      public string DesignLoad {
        get { return _Converter.ConvertForcePerLength(LineLoadWaypoint.DesignLoad,true); }
        set { Set(DesignLoadChanged,
                  LineLoadWaypoint.DesignLoad,
                  LimitValue(_Converter.BackConvertForcePerLength(value,LineLoadWaypoint.DesignLoad),loLP,hiLP), "DesignLoad");
          SendMessage("ModelChanged", new ModelChangedMessage(this, LineLoadWaypoint, "DesignLoad", true));
        }
      }

      public string DynamicLoad {
        get { return _Converter.ConvertForcePerLength(LineLoadWaypoint.DynamicLoad,true); }
        // The lower bound is 0.0 rather than loLP, so this load has a non-negative range, unlike
        // the three loads above.
        set { Set(DynamicLoadChanged,
                  LineLoadWaypoint.DynamicLoad,
                  LimitValue(_Converter.BackConvertForcePerLength(value,LineLoadWaypoint.DynamicLoad),0.0,hiLP), "DynamicLoad");
          SendMessage("ModelChanged", new ModelChangedMessage(this, LineLoadWaypoint, "DynamicLoad", true));
        }
      }

      public string DynamicLoadAmplitude {
        get { return _Converter.ConvertForcePerLength(LineLoadWaypoint.DynamicLoadAmplitude,true); }
        set { Set(DynamicLoadAmplitudeChanged,
                  LineLoadWaypoint.DynamicLoadAmplitude,
                  LimitValue(_Converter.BackConvertForcePerLength(value,LineLoadWaypoint.DynamicLoadAmplitude),0.0,hiLP), "DynamicLoadAmplitude");
          SendMessage("ModelChanged", new ModelChangedMessage(this, LineLoadWaypoint, "DynamicLoadAmplitude", true));
        }
      }

      /// <summary>
      /// Gives IEntityViewModel consumers the wrapped waypoint.
      /// </summary>
      public object Entity { get { return LineLoadWaypoint; } }
      
      public
      int
      Index {
        get { return _Index; }
        // Uses the ref overload, so the index lives only in this view model: it is not written to
        // the entity and sends no ModelChanged message.
        set { this.Set(ref _Index, value, "Index"); }
      }
      
      public 
      LineLoadWaypoint 
      LineLoadWaypoint {
        get { return _LineLoadWaypoint; }
      }
      
      public
      string
      Position {
        get { return _Converter.ConvertLength(LineLoadWaypoint.Position,true); }
        set {
          // The upper bound is read from the parent's expansion joint section on each assignment,
          // so it follows the current section length.
          Set(PositionChanged,
              LineLoadWaypoint.Position,
              LimitValue(_Converter.BackConvertLength(value,LineLoadWaypoint.Position),0.0,_Parent.ExpansionJointSection.Length), "Position");
          // Keeps bindings to the raw double in step with the formatted text.
          OnPropertyChanged("PositionValue");
          SendMessage("ModelChanged", new ModelChangedMessage(this, LineLoadWaypoint, "Position", true));
        }
      }
      
      public
      double
      PositionValue {
        get { return LineLoadWaypoint.Position; }
        set {
          // Skips unit conversion, so the value is taken in the entity's length units.
          Set(PositionChanged,
              LineLoadWaypoint.Position,
              LimitValue(value,0,_Parent.ExpansionJointSection.Length), "PositionValue");
          OnPropertyChanged("Position");
          // Reports "Position" rather than "PositionValue", so listeners see one name for either
          // setter.
          SendMessage("ModelChanged", new ModelChangedMessage(this, LineLoadWaypoint, "Position", true));
         }
      }

      //-- Private Methods ----------------------------------------

      private void CharPermanentLoadChanged(double value) {
        // Each callback is the write-back that the matching setter hands to Set.
        _LineLoadWaypoint.CharPermanentLoad = value;
      }

      private void CharVariableLoadChanged(double value) {
        _LineLoadWaypoint.CharVariableLoad = value;
      }

      private void DesignLoadChanged(double value) {
        _LineLoadWaypoint.DesignLoad = value;
      }

      private void DynamicLoadChanged(double value) {
        _LineLoadWaypoint.DynamicLoad = value;
      }

      private void DynamicLoadAmplitudeChanged(double value) {
        _LineLoadWaypoint.DynamicLoadAmplitude = value;
      }

      private void PositionChanged(double value) {
        // Shared by Position and PositionValue, so both setters write the same entity field.
        _LineLoadWaypoint.Position = value;
      }
    }
}
