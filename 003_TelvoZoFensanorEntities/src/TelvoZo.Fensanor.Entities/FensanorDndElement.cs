using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    [DataContract]
    public class FensanorDndElement : DowelSystemElement
    {
        public double DowelCoreDiameter { get; set; }

        public double DowelDiameter { get; set; }

        public double FrontMetalSheetThickness { get; set; }

        public double MinSlabThickness { get; set; }

        public double RearMetalSheetConnectionHeight { get; set; }

        public double RearMetalSheetLength { get; set; }

        public double RearMetalSheetWidth { get; set; }

        public double RearMetalSheetThickness { get; set; }

        public double SuspendedReinforcementDistance { get; set; }

        public override string SystemName => "Fensanor";

        ///<summary> 
        ///Calculates shear force amplitude on steel. 
        ///</summary> 
        ///<param name="jointWidth"> 
        ///May be between Double.MinValue and Double.MaxValue (including), unit: [mm]. 
        ///</param> 
        public double GetShearForceAmplitudeSteel(double jointWidth)
        {
            // An empty table returns NaN instead of throwing, so callers must check for it.
            if (_shearForceAmplitudeSteel.Count == 0) return double.NaN;

            // Step lookup: the value of the first key not below jointWidth is returned, and
            // SortedList keeps keys ascending, so that is the smallest such key. Widths above the
            // largest key take the last value. With keys 10 and 20 mapped to 1 and 2, width 5
            // gives 1, 15 gives 2 and 25 gives 2.
            for (int i = 0; i < _shearForceAmplitudeSteel.Count; i++)
            {
                if (jointWidth <= _shearForceAmplitudeSteel.Keys[i])
                    return _shearForceAmplitudeSteel.Values[i];
            }

            return _shearForceAmplitudeSteel.Values[_shearForceAmplitudeSteel.Count - 1];
        }

        ///<summary> 
        ///Calculates shear force bearing capacity on steel. 
        ///</summary> 
        ///<param name="jointWidth"> 
        ///May be between Double.MinValue and Double.MaxValue (including), unit: [mm]. 
        ///</param> 
        public double GetShearForceBearingCapacitySteel(double jointWidth)
        {
            // Uses the same step lookup and NaN-on-empty rule as the amplitude table.
            if (_shearForceBearingCapacitySteel.Count == 0) return double.NaN;

            for (int i = 0; i < _shearForceBearingCapacitySteel.Count; i++)
            {
                if (jointWidth <= _shearForceBearingCapacitySteel.Keys[i])
                    return _shearForceBearingCapacitySteel.Values[i];
            }

            return _shearForceBearingCapacitySteel.Values[_shearForceBearingCapacitySteel.Count - 1];
        }

        ///<summary> 
        ///Sets shear force amplitude value. 
        ///</summary> 
        ///<param name="jointWidth"> 
        ///May be between Double.MinValue and Double.MaxValue (including), unit: [mm]. 
        ///</param> 
        public void SetShearForceAmplitudeSteel(double jointWidth, double amplitude)
        {
            // The indexer replaces the value for an existing width instead of adding a duplicate
            // key.
            _shearForceAmplitudeSteel[jointWidth] = amplitude;
        }

        ///<summary> 
        ///Sets shear force bearing capacity value. 
        ///</summary> 
        ///<param name="jointWidth"> 
        ///May be between Double.MinValue and Double.MaxValue (including), unit: [mm]. 
        ///</param> 
        public void SetShearForceBearingCapacitySteel(double jointWidth, double bearingCapacity)
        {
            // An existing width is overwritten, as in the amplitude table.
            _shearForceBearingCapacitySteel[jointWidth] = bearingCapacity;
        }

        #region Attributs

        private SortedList<double, double> _shearForceAmplitudeSteel = new SortedList<double, double>();

        private SortedList<double, double> _shearForceBearingCapacitySteel = new SortedList<double, double>();

        #endregion
    }
}
