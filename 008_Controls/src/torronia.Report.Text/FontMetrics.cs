/*
 * Holds font metrics in design units and converts each to pixels by multiplying with
 * DeviceResolutionFactor and FontSize and dividing by DesignUnits.
 */
namespace torronia.Report.Text {
    public class FontMetrics {
        public float FontSize;
        public int Ascent;
        public int Descent;
        public int CellHeight;
        public int LineSpacing;
        public int DesignUnits;
        public int UpperSpace;
        public int LowerSpace;
        public int DeviceResolutionFactor=1;

        /// <summary>
        /// For example Ascent 1800, DesignUnits 2048, FontSize 12 and factor 1 give about 10.55;
        /// with DesignUnits zero the float division yields infinity or NaN instead of throwing.
        /// </summary>
        public float AscentPx() {
            return this.DeviceResolutionFactor * this.Ascent * this.FontSize / this.DesignUnits;
        }

        public float DescentPx() {
            return this.DeviceResolutionFactor * this.Descent * this.FontSize / this.DesignUnits;
        }

        public float CellHeightPx() {
            return this.DeviceResolutionFactor * this.CellHeight * this.FontSize / this.DesignUnits;
        }

        public float LineSpacingPx() {
            return this.DeviceResolutionFactor * this.LineSpacing * this.FontSize / this.DesignUnits;
        }

        /// <summary>
        /// The design units cancel out, so this equals DeviceResolutionFactor times FontSize.
        /// </summary>
        public float DesignUnitsPx() {
            return this.DeviceResolutionFactor * this.DesignUnits * this.FontSize / this.DesignUnits;
        }

        public float UpperSpacePx() {
            return this.DeviceResolutionFactor * this.UpperSpace * this.FontSize / this.DesignUnits;
        }


        public float LowerSpacePx() {
            return this.DeviceResolutionFactor * this.LowerSpace * this.FontSize / this.DesignUnits;
        }

    }
}
