using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using torronia.Toolkit.Measurement;

namespace TelvoZo.Fensanor.Services
{
    #region MeasureConverter

    /// <summary>
    /// Provides convenience methods to convert values between application-internal (base) and user (display) representations and units.
    /// </summary>
    public class MeasureConverter : MeasureConverterBase
    {

        #region Fields, Constants

        /// <summary>
        /// Unanchored, so the first signed run of digits anywhere in the text is taken and the rest
        /// is ignored. "abc-12mm" gives -12, "3.7" gives 3 with no rounding, and "1,234" gives 1. A
        /// sign counts only when it directly precedes the digits. Without RegexOptions.ECMAScript,
        /// \d also matches non-ASCII Unicode digits.
        /// </summary>
        private static readonly Regex PatternInteger = new Regex(@"(\+|-){0,1}\d{1,}");

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the default number of fraction digits for numeric (i.e. unitless) values. Default is 3.
        /// </summary>
        public int NumberPrecision { get; set; } = 3;

        /// <summary>
        /// Gets or sets the default number of fraction digits for safety factors. Default is 2.
        /// </summary>
        public int SafetyFactorPrecision { get; set; } = 2;

        /// <summary>
        /// Gets or sets the base unit for short length values. Default is 'millimeter' ('mm').
        /// </summary>
        public LengthUnit ShortLengthBaseUnit { get; set; } = LengthUnit.Millimetre;

        /// <summary>
        /// Gets or sets the display unit for short length values. Default is 'millimeter' ('mm').
        /// </summary>
        public LengthUnit ShortLengthDisplayUnit { get; set; } = LengthUnit.Millimetre;

        /// <summary>
        /// Gets or sets the default number of fraction digits for short lengths. Default is 1.
        /// </summary>
        public int ShortLengthPrecision { get; set; } = 1;
        

        /// <summary>
        /// Gets or sets the base unit for deflection values. Default is 'millimeter' ('mm').
        /// </summary>
        public LengthUnit DeflectionBaseUnit { get; set; } = LengthUnit.Millimetre;

        /// <summary>
        /// Gets or sets the display unit for deflection values. Default is 'millimeter' ('mm').
        /// </summary>
        public LengthUnit DeflectionDisplayUnit { get; set; } = LengthUnit.Millimetre;

        /// <summary>
        /// Gets or sets the default number of fraction digits for deflections. Default is 2.
        /// </summary>
        public int DeflectionPrecision { get; set; } = 2;
        
        #endregion

        #region Methods      

        #region Back-conversion

        /// <summary>
        /// Returns the base value of a display value as an integer. When the display value is <see langword="null" /> or conversion is not possible, a <see cref="FormatException" /> is thrown.
        /// </summary>
        /// <param name="displayValue">The display value.</param>
        /// <returns>The base value.</returns>
        public int BackConvertInteger(string displayValue) => ExtractIntegerValue(displayValue);

        /// <summary>
        /// Returns the base value of a display value as an integer. When the display value is <see langword="null" /> or conversion is not possible, the specified default value is returned.
        /// </summary>
        /// <param name="displayValue">The display value.</param>
        /// <returns>The base value.</returns>
        public int BackConvertInteger(string displayValue, int defaultValue) => this.TryExtractIntegerValue(displayValue, out int value) ? value : defaultValue;

        /// <summary>
        /// Returns the base value of a display value as a double-precision floating point number. When the display value is <see langword="null" /> or conversion is not possible, a <see cref="FormatException" /> is thrown.
        /// </summary>
        /// <param name="displayValue">The display value.</param>
        /// <returns>The base value.</returns>
        public double BackConvertNumber(string displayValue) => AutoRoundOnBackConvert ? Math.Round(ExtractNumericValue(displayValue), NumberPrecision) : ExtractNumericValue(displayValue);

        /// <summary>
        /// Returns the base value of a display value as a double-precision floating point number. When the display value is <see langword="null" /> or conversion is not possible, the specified default value is returned.
        /// </summary>
        /// <param name="displayValue">The display value.</param>
        /// <returns>The base value.</returns>
        public double BackConvertNumber(string displayValue, double defaultValue) => this.TryExtractNumericValue(displayValue, out double value) ? (AutoRoundOnBackConvert ? Math.Round(value, NumberPrecision) : value) : defaultValue;

        /// <summary>
        /// Returns the base value of a display value as a safety factor. When the display value is <see langword="null" /> or conversion is not possible, the specified default value is returned.
        /// </summary>
        /// <param name="displayValue">The display value.</param>
        /// <returns>The base value.</returns>
        public double BackConvertSafetyFactor(string displayValue, double defaultValue) => this.BackConvertNumber(displayValue, defaultValue);

        /// <summary>
        /// Returns the base value of a display value as a short length. When the display value is <see langword="null" /> or conversion is not possible, a <see cref="FormatException" /> is thrown.
        /// </summary>
        /// <param name="displayValue">The display value.</param>
        /// <returns>The base value.</returns>
        public double BackConvertShortLength(string displayValue) => Measure.Convert(AutoRoundOnBackConvert ? Math.Round(ExtractNumericValue(displayValue), ShortLengthPrecision) : ExtractNumericValue(displayValue), ShortLengthDisplayUnit, ShortLengthBaseUnit);

        /// <summary>
        /// Returns the base value of a display value as a short length. When the display value is <see langword="null" /> or conversion is not possible, the specified default value is returned.
        /// </summary>
        /// <param name="displayValue">The display value.</param>
        /// <returns>The base value.</returns>
        public double BackConvertShortLength(string displayValue, double defaultValue) => this.TryExtractNumericValue(displayValue, out double value) ? (AutoRoundOnBackConvert ? Measure.Convert(Math.Round(value, ShortLengthPrecision), ShortLengthDisplayUnit, ShortLengthBaseUnit) : Measure.Convert(value, ShortLengthDisplayUnit, ShortLengthBaseUnit)) : defaultValue;

        #endregion

        #region Conversion

        /// <summary>
        /// Converts a deflection from base to display representation.
        /// </summary>
        /// <param name="baseValue">The base value of the measure.</param>
        /// <returns>The formatted string representation.</returns>
        public string ConvertDeflection(double baseValue) =>
            Measure.ConvertAndFormat(baseValue, DeflectionBaseUnit, DeflectionDisplayUnit, GetFormat(DeflectionPrecision, true));

        /// <summary>
        /// Converts a number from base to display representation.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <returns>The formatted display representation.</returns>
        public string ConvertNumber(double value) => ConvertNumber(value, NumberPrecision);

        /// <summary>
        /// Converts a number from base to display representation using the specified number of fraction digits.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <param name="precision">The number of fraction digits.</param>
        /// <returns>The formatted display representation.</returns>
        public string ConvertNumber(double value, int precision) => string.Format(string.Format("{{0:F{0}}}", precision), value);

        /// <summary>
        /// Converts a safety factor from base to display representation.
        /// </summary>
        /// <param name="value">The base value.</param>
        /// <returns>The formatted display representation.</returns>
        public string ConvertSafetyFactor(double value) => ConvertNumber(value, SafetyFactorPrecision);

        /// <summary>
        /// Converts a short length to display representation.
        /// </summary>
        /// <param name="baseValue">The base value of the measure.</param>
        /// <returns>The formatted string representation.</returns>
        public string ConvertShortLength(double baseValue) =>
            Measure.ConvertAndFormat(baseValue, ShortLengthBaseUnit, ShortLengthDisplayUnit, GetFormat(ShortLengthPrecision, true));

        #endregion

        #region Utility methods

        /// <summary>
        /// Gets an integer from a string.
        /// </summary>
        /// <param name="valueStr">The string value</param>
        /// <returns>The contained integer</returns>
        protected int ExtractIntegerValue(string valueStr)
        {
            // Only the first match is used. A second number in the same string, as in "5 of 8", is
            // never read.
            Match match = PatternInteger.Match(valueStr);
            // A successful match holds at least one digit, but the digits may still not parse. A
            // run beyond the int range, such as "99999999999", makes int.Parse throw
            // OverflowException. Non-ASCII digits accepted by the pattern make it throw
            // FormatException.
            if (match.Success)
                return int.Parse(match.Value, CultureInfo.InvariantCulture);
            else
                throw new FormatException();
        }

        /// <summary>
        /// Attempts to get an integer from a string.
        /// </summary>
        /// <param name="valueStr">The string value</param>
        /// <param name="value">The extracted value</param>
        /// <returns>A Boolean value indicating whether the extraction succeeded</returns>
        protected bool TryExtractIntegerValue(string valueStr, out int value)
        {
            // Regex.Match throws on a null input, so null is rejected here to keep the Try
            // contract of returning false instead of throwing.
            if (valueStr == null)
            {
                value = 0;
                return false;
            }

            Match match = PatternInteger.Match(valueStr);
            // TryParse turns the overflow and non-ASCII digit cases into a false result. That
            // gives it the same failure handling as a string without digits, so callers fall back
            // to their default value.
            if (match.Success && int.TryParse(match.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return true;
            }

            // When the match fails, the && short-circuits and TryParse never assigns the out
            // parameter. This assignment is needed for definite assignment and guarantees 0 on
            // every failure path.
            value = 0;
            return false;
        }

        #endregion
        #endregion
    }

    #endregion

}
