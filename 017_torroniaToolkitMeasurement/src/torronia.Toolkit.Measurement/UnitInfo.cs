using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Serves as the base class for classes implementing unit informtion.
    /// </summary>
    /// <typeparam name="TUnit"></typeparam>
    public abstract class UnitInfo<TUnit> : IUnitInfo<TUnit> where TUnit : struct, IConvertible
    {
        /// <summary>
        /// Holds one entry per unit. Getting a name or abbreviation for an unregistered unit throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly ConcurrentDictionary<TUnit, Entry> entries = new ConcurrentDictionary<TUnit, Entry>();

        #region IUnitInfo<TUnit> Members

        /// <summary>
        /// Gets the abbreviation for the <paramref name="unit"/> value.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public string GetAbbreviation(TUnit unit) { return entries[unit].Abbreviation; }

        /// <summary>
        /// Gets the name for the <paramref name="unit"/> value.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public string GetName(TUnit unit) { return entries[unit].Name; }

        #endregion

        /// <summary>
        /// Registers information about a given unit.
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="name"></param>
        /// <param name="abbreviation"></param>
        protected void RegisterInfo(TUnit unit, string name, string abbreviation)
        {
            // A duplicate unit throws, so the first registered name and abbreviation are kept.
            if (!entries.TryAdd(unit, new Entry(name, abbreviation)))
            {
                throw new ArgumentException("Unit information already registered");
            }
        }

        /// <summary>
        /// Fields are readonly and set only here, so an entry cannot change after it is registered.
        /// </summary>
        private struct Entry
        {
            public readonly string Name;
            public readonly string Abbreviation;

            public Entry(string name, string abbreviation)
            {
                Name = name;
                Abbreviation = abbreviation;
            }
        }
    }
}
