/*
 * Describes a sleeve that is registered for countries and may have a different name in each.
 * AddCountry stores a per-country name, GetCountrySpecificName reads it and falls back to Name,
 * and RemoveCountry drops both the country and its name.
 */
using System.Collections.Generic;

namespace TelvoZo.Fensanor.Entities
{

    public class EgcodubelSleeve
    {
        private HashSet<Country> Codes;
        private Dictionary<Country, string> CountrySpecificNames;
        public EgcodubelSleeve()
        {
            Codes = new HashSet<Country>();
            CountrySpecificNames = new Dictionary<Country, string>();
        }
        public bool AllowsLateralMovement { get; set; }
        public int Id { get; set; }
        public Material Material { get; set; }
        public string Name { get; set; }
        public void AddCountry(Country country, string countrySpecificName)
        {
            Codes.Add(country);
            // A blank name is not stored, so lookups fall back to Name, and re-adding with a blank
            // name keeps any earlier name.
            if (string.IsNullOrWhiteSpace(countrySpecificName) == false)
            {
                // The indexer overwrites the name when the same country is added twice.
                CountrySpecificNames[country] = countrySpecificName;
            }
        }
        public virtual string GetCountrySpecificName(Country country)
        {
            // Countries with no stored name, including unregistered ones, get Name.
            if (CountrySpecificNames.ContainsKey(country)) return CountrySpecificNames[country];
            return Name;
        }
        public void RemoveCountry(Country country)
        {
            Codes.Remove(country);
            if (CountrySpecificNames.ContainsKey(country))
            {
                CountrySpecificNames.Remove(country);
            }
        }
    }
}
