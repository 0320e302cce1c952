/*
 * Holds one anchor body record as mutable state: five fields behind pass-through properties, one
 * of them a Material reference, with the constructor calling the static partial ApplyDefaults hook
 * to set starting values.
 */
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Entities
{
    public partial class AnchorBody
    {
        private double _barDiameter;
        private double _embedmentLength;
        private int _id;
        /// <summary>
        /// A reference that stays null unless ApplyDefaults or a caller sets it, so code reading
        /// Material has to handle null.
        /// </summary>
        private Material _material;
        private double _supportWidth;
        
        public double BarDiameter
        {
            
            get => _barDiameter;
            
            set => _barDiameter = value;
        }

        public double EmbedmentLength
        {
            
            get => _embedmentLength;
            
            set => _embedmentLength = value;
        }

        public int Id
        {
            
            get => _id;
            
            set => _id = value;
        }

        public Material Material
        {
            
            get => _material;
            
            set => _material = value;
        }

        public double SupportWidth
        {
            
            get => _supportWidth;
            
            set => _supportWidth = value;
        }
        
        public AnchorBody()
        {
            AnchorBody.ApplyDefaults(this);
        }

        static partial void ApplyDefaults(AnchorBody anchorBody);
    }
}
