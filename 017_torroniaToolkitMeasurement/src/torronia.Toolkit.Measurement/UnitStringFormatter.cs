using System;
using System.Globalization;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Provides a string formatting functionality for measurement of type 
    /// <typeparamref name="TUnit"/>.
    /// </summary>
    /// <typeparam name="TUnit"></typeparam>
    public class UnitStringFormatter<TUnit> : IUnitStringFormatter<TUnit>
        where TUnit : struct, IConvertible
    {
        private readonly IUnitInfo<TUnit> unitInfo;

        /// <summary>
        /// Creates an instance of the string formatter class.
        /// </summary>
        /// <param name="unitInfo"></param>
        public UnitStringFormatter(IUnitInfo<TUnit> unitInfo)
        {
            this.unitInfo = unitInfo;
        }

        #region IUnitStringFormatter<TUnit> Members

        /// <summary>
        /// Formats the <paramref name="value"/> using the given <paramref name="unit"/> in the default format.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public string Format(double value, TUnit unit)
        {
            return Format("G", CultureInfo.CurrentCulture, value, unit);
        }

        /// <summary>
        /// Formats <paramref name="value"/> using the given <paramref name="unit"/> using <paramref name="format"/>.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public string Format(string format, double value, TUnit unit)
        {
            return Format(format, CultureInfo.CurrentCulture, value, unit);
        }

        /// <summary>
        /// Formats <paramref name="value"/> using the given <paramref name="unit"/> using <paramref name="format"/>.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="formatProvider"></param>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public string Format(string format, IFormatProvider formatProvider, double value, TUnit unit)
        {
            // A null or empty format falls back to "G", and a null provider to the current
            // culture, so format[0] below always has a character to read.
            if (string.IsNullOrEmpty(format)) { format = "G"; }
            if (formatProvider == null) { formatProvider = CultureInfo.CurrentCulture; }

            // The first letter picks the layout. Standard numeric letters keep the whole string
            // and add a space before the abbreviation. S drops itself and adds the abbreviation
            // with no space. V drops itself and shows no unit.
            switch (format[0])
            {
                case 'E':
                case 'F':
                case 'G':
                case 'N':
                case 'e':
                case 'f':
                case 'g':
                case 'n':
                    // For example, "F2" with 1.5 seconds gives "1.50 s", with the decimal
                    // separator taken from formatProvider.
                    return value.ToString(format, formatProvider) + " " + unitInfo.GetAbbreviation(unit);

                case 'S':
                case 's':
                    // Only the text after S is used as the numeric format. "SF1" with 1.5 seconds
                    // gives "1.5s", and a bare "S" uses "G".
                    if (format.Length > 1)
                    {
                        return value.ToString(format.Substring(1), formatProvider) +
                            unitInfo.GetAbbreviation(unit);
                    }

                    return value.ToString("G", formatProvider) + unitInfo.GetAbbreviation(unit);

                case 'V':
                case 'v':
                    // Only the value is shown here and unitInfo is never consulted, so an
                    // unregistered unit does not throw.
                    if (format.Length > 1)
                    {
                        return value.ToString(format.Substring(1), formatProvider);
                    }

                    return value.ToString("G", formatProvider);


                default:
                    // Any other leading letter, such as D, X, C, P or R, is rejected.
                    throw new FormatException(string.Format("The format string {0} is not supported.",
                        format));
            }
        }

        #endregion
    }
}
