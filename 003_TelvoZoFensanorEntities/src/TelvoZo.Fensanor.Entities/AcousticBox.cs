/*
 * Holds one acoustic box record as plain mutable state: eleven private fields, each exposed
 * through a property whose getter and setter read and write it directly with no checks or
 * conversion. Construction is the only step with behaviour: the constructor hands the new instance
 * to the static partial ApplyDefaults hook, so any implementation of that hook can assign starting
 * values.
 */
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Entities
{
    public partial class AcousticBox
{
        /// <summary>
        /// Until ApplyDefaults assigns them, the numeric fields start at zero, the flag at false
        /// and _name at null, and no setter rejects negative or null values afterwards.
        /// </summary>
        private              bool    _allowsUpliftForces;
        private              double  _bearingCapacityElastomer;
        private              int     _id;
        private              double  _length;
        private              double  _minDistance;
        private              double  _minEdgeDistance;
        private              double  _minSlabThickness;
        private              double  _minSlabThicknessExcentric;
        private              string  _name;
        private              double  _supportLength;
        private              double  _suspendedReinforcementDistance;

        public bool AllowsUpliftForces
        {
            
            get => _allowsUpliftForces;
            
            set => _allowsUpliftForces = value;
        }

        public double BearingCapacityElastomer
        {
            
            get => _bearingCapacityElastomer;
            
            set => _bearingCapacityElastomer = value;
        }
        
        public int Id
        {
            
            get => _id;
            
            set => _id = value;
        }

        public double Length
        {
            
            get => _length;
            
            set => _length = value;
        }

        public double MinDistance
        {
            
            get => _minDistance;
            
            set => _minDistance = value;
        }

        public double MinEdgeDistance
        {
            
            get => _minEdgeDistance;
            
            set => _minEdgeDistance = value;
        }

        public double MinSlabThickness
        {
            
            get => _minSlabThickness;
            
            set => _minSlabThickness = value;
        }

        public double MinSlabThicknessExcentric
        {
            
            get => _minSlabThicknessExcentric;
            
            set => _minSlabThicknessExcentric = value;
        }

        public string Name
        {
            
            get => _name;
            
            set => _name = value;
        }

        public double SupportLength
        {
            
            get => _supportLength;
            
            set => _supportLength = value;
        }

        public double SuspendedReinforcementDistance
        {
            
            get => _suspendedReinforcementDistance;
            
            set => _suspendedReinforcementDistance = value;
        }
        
        public AcousticBox()
        {
            // Runs during construction, so every AcousticBox built through this constructor has
            // passed through the hook before the caller can read any property.
            AcousticBox.ApplyDefaults(this);
        }

        /// <summary>
        /// Declared without a body; under C# partial method rules, if no implementation exists,
        /// both this declaration and the call in the constructor are removed, leaving all fields at
        /// their type defaults.
        /// </summary>
        static partial void ApplyDefaults(AcousticBox acousticBox);
    }
}
