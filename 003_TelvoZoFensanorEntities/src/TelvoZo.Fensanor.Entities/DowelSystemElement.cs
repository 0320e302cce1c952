using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using torronia.Toolkit.Collections;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Provides base functionality and data storage for a Dowel System Element.
    /// </summary>
    [DataContract]
    public abstract class DowelSystemElement
    {
        #region Data

        /// <summary>
        /// The list of Countries where the current dowel system element is offered. If the list is empty,
        /// default configuration applies to all countries.
        /// </summary>
        private readonly HashSet<Country> countries;

        /// <summary>
        /// A collection of country-specific names assigned to the dowel system element.
        /// </summary>
        private readonly Dictionary<Country, string> countrySpecificNames;

        /// <summary>
        /// The collection of country-specific joint width ranges.
        /// </summary>
        private readonly Dictionary<Country, Range<double>> jointWidthRanges;

        /// <summary>
        /// The collection of country-specific standard joint width ranges.
        /// </summary>
        private readonly Dictionary<Country, Range<double>> standardJointWidthRanges;

        /// <summary>
        /// The default range of joint widths where the dowel system element is used for joining timber.
        /// </summary>
        private Range<double> jointWidthRange;

        /// <summary>
        /// The default range of joint widths where the standard lag length can be applied.
        /// </summary>
        private Range<double> standardJointWidthRange;

        /// <summary>
        /// The ID.
        /// </summary>
        private int id;

        /// <summary>
        /// The name.
        /// </summary>
        private string name;

        /// <summary>
        /// The price.
        /// </summary>
        private decimal price;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DowelSystemElement"/> class.
        /// </summary>
        [ContractVerification(false)]
        protected DowelSystemElement()
        {
            // All four collections are created here and are readonly, so the methods use them
            // without null checks. The two default ranges, by contrast, stay null until their
            // setters are called.
            countries = new HashSet<Country>();
            countrySpecificNames = new Dictionary<Country, string>();
            jointWidthRanges = new Dictionary<Country, Range<double>>();
            standardJointWidthRanges = new Dictionary<Country, Range<double>>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a read-only list of Countries where current dowel system element is being sold. If the list
        /// is empty, the global configuration of the dowel spacing calculator applies.
        /// </summary>
        public IReadOnlyCollection<Country> Countries
        {
            get
            {
                // Returns the live set, not a copy, so the view reflects later AddCountry and
                // RemoveCountry calls.
                return this.countries;
            }
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        [DataMember(Name = "Id", Order = 1)]
        public int Id
        {
            // Id is the only DataMember. Countries, names, price and ranges are not part of the
            // serialized contract.
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets the dowel screw's unit price.
        /// </summary>
        public decimal UnitPrice
        {
            get
            {
                return this.price;
            }

            set
            {
                this.price = value;
            }
        }

        /// <summary>
        /// Gets the standard name of the dowel system element.
        /// </summary>
        public abstract string SystemName { get; }

        #endregion

        /// <summary>
        /// Makes the current instance available for the specified country.
        /// </summary>
        /// <param name="country">The country where the product will be offered.</param>
        /// <param name="countrySpecificName">The custom name of the instance, when it's sold in the given country.</param>
        public void AddCountry(Country country, string countrySpecificName)
        {
            // Adding a country twice is harmless because the set ignores duplicates.
            this.countries.Add(country);

            // A blank or whitespace name does not clear an earlier custom name for the country.
            // That name stays until RemoveCountry is called.
            if (!string.IsNullOrWhiteSpace(countrySpecificName))
            {
                this.countrySpecificNames[country] = countrySpecificName;
            }
        }

        /// <summary>
        /// Returns the country-specific name of the product, when it's sold in the given country. If
        /// a custom country-specific name doesn't exist, the default name will be returned.
        /// </summary>
        /// <param name="country">The country where product will be offered.</param>
        /// <returns>The custom country-specific name of product, when it's sold in the given country.</returns>
        public virtual string GetCountrySpecificName(Country country)
        {
            // Falls back to Name, which is null if it was never set. A null country throws from
            // ContainsKey.
            return this.countrySpecificNames.ContainsKey(country) ?
                        this.countrySpecificNames[country] :
                        this.Name;
        }

        /// <summary>
        /// Returns the localized name of the element including the specified joint width.
        /// </summary>
        /// <param name="jointWidth">The width of the joint in millimeters.</param>
        /// <param name="country">The country to determine the name for.</param>
        /// <returns>The name of the element including the specified joint width.</returns>
        public virtual string GetElementName(double jointWidth, Country country)
        {
            // Only the standard range decides the suffix; the allowed range is not checked here.
            // With SystemName S and country name N, a width inside the standard range gives "S N"
            // and any other width gives "S N Special".
            return this.IsStandardJointWidth(jointWidth, country) ?
                        string.Format("{0} {1}", this.SystemName, this.GetCountrySpecificName(country)) :
                        string.Format("{0} {1} Special", this.SystemName, this.GetCountrySpecificName(country));
        }

        /// <summary>
        /// Returns the range of allowed joint widths.
        /// </summary>
        /// <param name="country">The country to get joint widths for.</param>
        /// <returns>The range of allowed joint widths.</returns>
        public Range<double> GetJointWidthRange(Country country)
        {
            // Returns null when the country has no range of its own and SetJointWidthRange(Range)
            // has not been called.
            return this.jointWidthRanges.ContainsKey(country) ? this.jointWidthRanges[country] : this.jointWidthRange;
        }

        /// <summary>
        /// Returns the range of allowed joint widths.
        /// </summary>
        /// <param name="country">The country to get joint widths for.</param>
        /// <returns>
        /// The range of allowed joint widths.
        /// </returns>
        public Range<double> GetStandardJointWidthRange(Country country)
        {
            return this.standardJointWidthRanges.ContainsKey(country) ? this.standardJointWidthRanges[country] : this.standardJointWidthRange;
        }

        /// <summary>
        /// Determines whether the given joint width is allowed for the given dowel system element.
        /// </summary>
        /// <param name="jointWidth">Width of the joint in millimeters.</param>
        /// <param name="country">The country to determines joint widths for.</param>
        /// <returns>
        ///   <c>true</c> if the joint width is allowed; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAllowedForJointWidth(double jointWidth, Country country)
        {
            // The 0.001 tolerance matches IsStandardJointWidth, so both checks treat a width at a
            // range bound the same way.
            return this.GetJointWidthRange(country).AlmostContains(jointWidth, 0.001);
        }

        /// <summary>
        /// Determines whether this product is available for sale in the specified country.
        /// </summary>
        /// <param name="country">The country to determine the availability for.</param>
        /// <returns><c>True</c> if the product is available for sale in the specified country, <c>false</c> otherwise.</returns>
        public bool IsAvailableInCountry(Country country)
        {
            // While the set is empty this returns false for every country. Falling back to a
            // global configuration is left to the caller.
            return this.countries.Contains(country);
        }

        /// <summary>
        /// Determines whether the given joint width is within the standard widths range for
        /// the given dowel system element.
        /// </summary>
        /// <param name="jointWidth">Width of the joint in millimeters.</param>
        /// <param name="country">The country to determines joint widths for.</param>
        /// <returns>
        ///   <c>true</c> if the joint width is within standard joint widths range; otherwise, <c>false</c>.
        /// </returns>
        public bool IsStandardJointWidth(double jointWidth, Country country)
        {
            // Checked here so that the exception names country instead of coming from the
            // dictionary lookup.
            if (country == null)
            {
                throw new ArgumentNullException("country");
            }

            return this.GetStandardJointWidthRange(country).AlmostContains(jointWidth, 0.001);
        }

        /// <summary>
        /// Removes the availability of the current instance from the specified country.
        /// </summary>
        /// <param name="country">The country where the product will be unavailable.</param>
        public void RemoveCountry(Country country)
        {
            // Joint width ranges set for this country are kept, so adding the country again brings
            // back its country-specific ranges.
            if (this.countries.Contains(country))
            {
                this.countries.Remove(country);
            }

            if (this.countrySpecificNames.ContainsKey(country))
            {
                this.countrySpecificNames.Remove(country);
            }
        }

        /// <summary>
        /// Sets the joint width range for joining timber.
        /// </summary>
        /// <param name="jointWidthRange">The range of allowed joint widths.</param>
        public void SetJointWidthRange(Range<double> jointWidthRange)
        {
            if (jointWidthRange == null)
            {
                throw new ArgumentNullException("jointWidthRange");
            }

            this.jointWidthRange = jointWidthRange;
        }

        /// <summary>
        /// Sets the joint width range for joining timber.
        /// </summary>
        /// <param name="country">The country to set joint widths for.</param>
        /// <param name="jointWidthRange">The range of allowed joint widths.</param>
        public void SetJointWidthRange(Country country, Range<double> jointWidthRange)
        {
            if (country == null)
            {
                throw new ArgumentNullException("country");
            }

            if (jointWidthRange == null)
            {
                throw new ArgumentNullException("jointWidthRange");
            }

            // Overwrites any earlier range for this country. The default range stays in use for
            // all other countries.
            this.jointWidthRanges[country] = jointWidthRange;
        }

        /// <summary>
        /// Sets the joint width range where the standard lag length is applicable.
        /// </summary>
        /// <param name="jointWidthRange">The range of allowed joint widths.</param>
        /// <remarks>
        /// <para>
        /// Lag lengths are specified when joining timber.
        /// </para>
        /// </remarks>
        public void SetStandardJointWidthRange(Range<double> jointWidthRange)
        {
            if (jointWidthRange == null)
            {
                throw new ArgumentNullException("jointWidthRange");
            }

            // Replaces the default for every country that has no standard range of its own.
            this.standardJointWidthRange = jointWidthRange;
        }

        /// <summary>
        /// Sets the joint width range where the standard lag length is applicable.
        /// </summary>
        /// <param name="country">The country to set joint widths for.</param>
        /// <param name="jointWidthRange">The range of allowed joint widths.</param>
        public void SetStandardJointWidthRange(Country country, Range<double> jointWidthRange)
        {
            if (country == null)
            {
                throw new ArgumentNullException("country");
            }

            if (jointWidthRange == null)
            {
                throw new ArgumentNullException("jointWidthRange");
            }

            // Overwrites any earlier standard range for this country. GetElementName uses it to
            // choose between the plain name and the Special name.
            this.standardJointWidthRanges[country] = jointWidthRange;
        }
    }
}
