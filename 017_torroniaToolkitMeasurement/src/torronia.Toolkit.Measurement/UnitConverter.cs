using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Serves as the base class for classes implementing unit converters.
    /// </summary>
    /// <typeparam name="TUnit"></typeparam>
    public abstract class UnitConverter<TUnit> : IUnitConverter<TUnit>
        where TUnit : struct, IConvertible
    {
        /// <summary>
        /// Both are keyed by unit. conversionFrom turns a value in that unit into the base unit,
        /// and conversionTo turns a base-unit value into that unit.
        /// </summary>
        private readonly ConcurrentDictionary<TUnit, Func<double, double>> conversionTo;
        private readonly ConcurrentDictionary<TUnit, Func<double, double>> conversionFrom;

        /// <summary>
        /// Creates an instance of the unit converter class.
        /// </summary>
        /// <param name="baseUnit"></param>
        protected UnitConverter(TUnit baseUnit)
        {
            conversionFrom = new ConcurrentDictionary<TUnit, Func<double, double>>();
            conversionTo = new ConcurrentDictionary<TUnit, Func<double, double>>();

            BaseUnit = baseUnit;
        }

        /// <summary>
        /// The base unit.
        /// </summary>
        protected TUnit BaseUnit { get; private set; }

        /// <summary>
        /// Converts <paramref name="value"/> from <paramref name="fromUnit"/> to
        /// <paramref name="toUnit"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="fromUnit"></param>
        /// <param name="toUnit"></param>
        /// <returns></returns>
        public double Convert(double value, TUnit fromUnit, TUnit toUnit)
        {
            // A same-unit request returns the value unchanged, even for a unit with no registered
            // conversion.
            if (fromUnit.Equals(toUnit)) { return value; }

            // Every conversion passes through the base unit. The base unit itself is skipped since
            // it has no entries; any other unregistered unit throws KeyNotFoundException from the
            // indexer.
            var converted = fromUnit.Equals(BaseUnit)
                ? value
                : conversionFrom[fromUnit](value);

            return toUnit.Equals(BaseUnit)
                ? converted
                : conversionTo[toUnit](converted);
        }

        /// <summary>
        /// Registers a unit conversion.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="conversionFrom"></param>
        /// <param name="conversionTo"></param>
        protected void RegisterConversion(TUnit unit, Func<double, double> conversionFrom,
            Func<double, double> conversionTo)
        {
            // Registering a unit twice throws instead of overwriting the earlier conversion.
            if (!this.conversionFrom.TryAdd(unit, conversionFrom))
            {
                throw new ArgumentException("Conversion already registered");
            }

            if (!this.conversionTo.TryAdd(unit, conversionTo))
            {
                throw new ArgumentException("Conversion already registered");
            }
        }
    }
}
