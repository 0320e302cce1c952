/*
 * Binds one settings object to a settings screen: company contact fields read and write the
 * settings' default company data directly, while each display unit and both languages appear as a
 * list of texts plus an integer position. The constructor copies every enum value of each unit
 * type, the localization service's cultures and the repository's countries into lists that are
 * never rebuilt. The Available properties turn those lists into labels, and the Index properties
 * map a position to and from the value stored in the settings. Every setter passes an assignment,
 * the old value, the new value and a change name to the base class Set.
 */
using TelvoZo.Fensanor.Services;
using torronia.Toolkit.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using TelvoZo.Fensanor.Data;
using System;
using torronia.Toolkit.Geometry;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Measurement;
using System.Runtime.CompilerServices;

using System.Globalization;
using torronia.Toolkit.Collections;
using torronia.Toolkit.Localization;


namespace TelvoZo.Fensanor.ViewModels
{
	/// <summary>
	/// Modell für die aktuellen Daten der Eigenschaften.
	/// </summary>
	public class AppSettingsViewModel : ViewModelBase
	{
        /// <summary>
        /// Target of every pass-through property; all reads and writes go through this object.
        /// </summary>
        private FensanorAppSettings _AppSettings;
        /// <summary>
        /// Wrappers are built once, so DefaultCountry can only return an entry from this list.
        /// </summary>
        private ICollection<NamedEntityViewModel<Country>> _AvailableCountries;
        private List<AreaUnit> _AreaUnits;
        private List<ForcePerLengthUnit> _ForcePerLengthUnits;
        private List<ForceUnit> _ForceUnits;
        private List<CultureInfo> _Languages;
        private ICountryRepository _CountryRepository;

        private List<LengthUnit> _LengthUnits;
        private List<MomentUnit> _MomentUnits;
        private List<SpecificWeightUnit> _SpecificWeightUnits;
        private List<StressUnit> _StressUnits;

        public AppSettingsViewModel(FensanorAppSettings appSettings, ICountryRepository countryRepository)
        {
            _AppSettings = appSettings;
            _CountryRepository = countryRepository;
            // The country query runs once here, ordered by name, with each country labelled by its
            // name; countries added to the repository later do not appear.
            _AvailableCountries = countryRepository.GetAllCountries().OrderBy(o => o.Name).Select(o => new NamedEntityViewModel<Country>(o, o.Name)).ToList();
            // Enum.GetValues gives the values in the order of their numeric values; that list
            // position is what AreaUnitIndex reads and writes and what AvailableAreaUnits lists,
            // so all three stay aligned.
            _AreaUnits = Enum.GetValues(typeof(AreaUnit)).Cast<AreaUnit>().ToList();
            _ForcePerLengthUnits = Enum.GetValues(typeof(ForcePerLengthUnit)).Cast<ForcePerLengthUnit>().ToList();
            _ForceUnits = Enum.GetValues(typeof(ForceUnit)).Cast<ForceUnit>().ToList();
            // Both language indexes use this one list of cultures.
            _Languages = LocalizationService.Instance.Cultures.ToList();
            _LengthUnits = Enum.GetValues(typeof(LengthUnit)).Cast<LengthUnit>().ToList();
            _MomentUnits = Enum.GetValues(typeof(MomentUnit)).Cast<MomentUnit>().ToList();
            _SpecificWeightUnits = Enum.GetValues(typeof(SpecificWeightUnit)).Cast<SpecificWeightUnit>().ToList();
            _StressUnits = Enum.GetValues(typeof(StressUnit)).Cast<StressUnit>().ToList();
        }
        /// <summary>
        /// Reading any contact field throws NullReferenceException if DefaultCompanyData is null.
        /// </summary>
        public string Address
        {
            get { return _AppSettings.DefaultCompanyData.Address; }
            set { Set(v => _AppSettings.DefaultCompanyData.Address = v, _AppSettings.DefaultCompanyData.Address, value, "Address"); }
        }

        /// <summary>
        /// Replacing the settings object leaves the cached unit, language and country lists as they
        /// are; later reads and writes go to the new object.
        /// </summary>
        public FensanorAppSettings AppSettings
        {
            get { return _AppSettings; }
            set { Set(ref _AppSettings, value); }
        }

        /// <summary>
        /// The abbreviations come out in the same order as _AreaUnits, so the position of an item
        /// here equals AreaUnitIndex; the query runs again on each read.
        /// </summary>
        public IEnumerable<string> AvailableAreaUnits
        {
            get { return _AreaUnits.Select(u => Measure.GetAbbreviation(u)).AsEnumerable(); }
        }

        public ICollection<NamedEntityViewModel<Country>> AvailableCountries
        {
            get { return _AvailableCountries; }
        }

        public IEnumerable<string> AvailableForcePerLengthUnits
        {
            get { return _ForcePerLengthUnits.Select(u => Measure.GetAbbreviation(u)).AsEnumerable(); }
        }

        public IEnumerable<string> AvailableForceUnits
        {
            get { return _ForceUnits.Select(u => Measure.GetAbbreviation(u)).AsEnumerable(); }
        }

        /// <summary>
        /// The display names follow the order of _Languages, which both LanguageReportIndex and
        /// LanguageUiIndex index into.
        /// </summary>
        public IEnumerable<string> AvailableLanguages
        {
            get { return _Languages.Select(u => u.DisplayName).AsEnumerable(); }
        }

        public IEnumerable<string> AvailableLengthUnits
        {
            get { return _LengthUnits.Select(u => Measure.GetAbbreviation(u)).AsEnumerable(); }
        }

        public IEnumerable<string> AvailableMomentUnits
        {
            get { return _MomentUnits.Select(u => Measure.GetAbbreviation(u)).AsEnumerable(); }
        }

        public IEnumerable<string> AvailableSpecificWeightUnits
        {
            get { return _SpecificWeightUnits.Select(u => Measure.GetAbbreviation(u)).AsEnumerable(); }
        }

        public IEnumerable<string> AvailableStressUnits
        {
            get { return _StressUnits.Select(u => Measure.GetAbbreviation(u)).AsEnumerable(); }
        }
        /// <summary>
        /// Translates between a list position and the stored area unit.
        /// </summary>
        public int AreaUnitIndex
        {
            // IndexOf returns -1 when the stored unit is not in the list, for example a value cast
            // from a number that has no enum member.
            get { return _AreaUnits.IndexOf(_AppSettings.AreaDisplayUnit); }
            set
            {
                // Positions outside the list, such as -1 from a list with no selection, are
                // ignored and the stored unit stays the same; with four units, 4 is ignored and 1
                // stores _AreaUnits[1].
                if (value >= 0 && value < _AreaUnits.Count)
                    Set(v => _AppSettings.AreaDisplayUnit = v, _AppSettings.AreaDisplayUnit, _AreaUnits[value], "AreaUnitIndex");
            }
        }
        public string CompanyName
        {
            get { return _AppSettings.DefaultCompanyData.CompanyName; }
            set { Set(v => _AppSettings.DefaultCompanyData.CompanyName = v, _AppSettings.DefaultCompanyData.CompanyName, value, "CompanyName"); }
        }

        public string ContactPerson
        {
            get { return _AppSettings.DefaultCompanyData.ContactPerson; }
            set { Set(v => _AppSettings.DefaultCompanyData.ContactPerson = v, _AppSettings.DefaultCompanyData.ContactPerson, value, "ContactPerson"); }
        }
        /// <summary>
        /// Exposes the settings' default country as the matching wrapper from AvailableCountries.
        /// </summary>
        public NamedEntityViewModel<Country> DefaultCountry
        {
            // This returns null when no wrapper's entity compares equal with == to the stored
            // country, for example when no default is set.
            get { return _AvailableCountries.FirstOrDefault(o => o.Entity == AppSettings.DefaultCountry); }
            // A null selection clears the stored default country instead of throwing.
            set { Set(v => _AppSettings.DefaultCountry = v, _AppSettings.DefaultCountry, value == null ? null : value.Entity, "DefaultCountry"); }
        }

        public string Email
        {
            get { return _AppSettings.DefaultCompanyData.Email; }
            set { Set(v => _AppSettings.DefaultCompanyData.Email = v, _AppSettings.DefaultCompanyData.Email, value, "Email"); }
        }

        public string FaxNumber
        {
            get { return _AppSettings.DefaultCompanyData.FaxNumber; }
            set { Set(v => _AppSettings.DefaultCompanyData.FaxNumber = v, _AppSettings.DefaultCompanyData.FaxNumber, value, "FaxNumber"); }
        }
        /// <summary>
        /// Works like AreaUnitIndex, but for the force-per-length display unit.
        /// </summary>
        public int ForcePerLengthUnitIndex
        {
            get { return _ForcePerLengthUnits.IndexOf(_AppSettings.ForcePerLengthDisplayUnit); }
            set
            {
                if (value >= 0 && value < _ForcePerLengthUnits.Count)
                    Set(v => _AppSettings.ForcePerLengthDisplayUnit = v, _AppSettings.ForcePerLengthDisplayUnit, _ForcePerLengthUnits[value], "ForcePerLengthUnitIndex");
            }
        }

        /// <summary>
        /// Works like AreaUnitIndex, but for the force display unit.
        /// </summary>
        public int ForceUnitIndex
        {
            get { return _ForceUnits.IndexOf(_AppSettings.ForceDisplayUnit); }
            set
            {
                if (value >= 0 && value < _ForceUnits.Count)
                    Set(v => _AppSettings.ForceDisplayUnit = v, _AppSettings.ForceDisplayUnit, _ForceUnits[value], "ForceUnitIndex");
            }
        }
        public string HomepageUrl
        {
            get { return _AppSettings.DefaultCompanyData.HomepageUrl; }
            set { Set(v => _AppSettings.DefaultCompanyData.HomepageUrl = v, _AppSettings.DefaultCompanyData.HomepageUrl, value, "HomepageUrl"); }
        }

        /// <summary>
        /// The getter returns -1 when the report language is null or not one of the localization
        /// cultures; positions outside the list are ignored.
        /// </summary>
        public int LanguageReportIndex
        {
            get { return _Languages.IndexOf(_AppSettings.LanguageReport); }
            set
            {
                if (value >= 0 && value < _Languages.Count)
                    Set(v => _AppSettings.LanguageReport = v, _AppSettings.LanguageReport, _Languages[value], "LanguageReportIndex");
            }
        }

        /// <summary>
        /// This uses the same culture list as LanguageReportIndex, so the same position stands for
        /// the same culture in both.
        /// </summary>
        public int LanguageUiIndex
        {
            get { return _Languages.IndexOf(_AppSettings.LanguageUi); }
            set
            {
                if (value >= 0 && value < _Languages.Count)
                    Set(v => _AppSettings.LanguageUi = v, _AppSettings.LanguageUi, _Languages[value], "LanguageUiIndex");
            }
        }


        /// <summary>
        /// Works like AreaUnitIndex, but for the length display unit.
        /// </summary>
        public int LengthUnitIndex
        {
            get { return _LengthUnits.IndexOf(_AppSettings.LengthDisplayUnit); }
            set
            {
                if (value >= 0 && value < _LengthUnits.Count)
                    Set(v => _AppSettings.LengthDisplayUnit = v, _AppSettings.LengthDisplayUnit, _LengthUnits[value], "LengthUnitIndex");
            }
        }
        /// <summary>
        /// Works like AreaUnitIndex, but for the moment display unit.
        /// </summary>
        public int MomentUnitIndex
        {
            get { return _MomentUnits.IndexOf(_AppSettings.MomentDisplayUnit); }
            set
            {
                if (value >= 0 && value < _MomentUnits.Count)
                    Set(v => _AppSettings.MomentDisplayUnit = v, _AppSettings.MomentDisplayUnit, _MomentUnits[value], "MomentUnitIndex");
            }
        }

        public string PhoneNumber
        {
            get { return _AppSettings.DefaultCompanyData.PhoneNumber; }
            set { Set(v => _AppSettings.DefaultCompanyData.PhoneNumber = v, _AppSettings.DefaultCompanyData.PhoneNumber, value, "PhoneNumber"); }
        }
        /// <summary>
        /// Works like AreaUnitIndex, but for the specific-weight display unit.
        /// </summary>
        public int SpecificWeightUnitIndex
        {
            get { return _SpecificWeightUnits.IndexOf(_AppSettings.SpecificWeightDisplayUnit); }
            set
            {
                if (value >= 0 && value < _SpecificWeightUnits.Count)
                    Set(v => _AppSettings.SpecificWeightDisplayUnit = v, _AppSettings.SpecificWeightDisplayUnit, _SpecificWeightUnits[value], "SpecificWeightUnitIndex");
            }
        }
        /// <summary>
        /// Works like AreaUnitIndex, but for the stress display unit; the change name passed to Set
        /// is the index property's name, not the settings field.
        /// </summary>
        public int StressUnitIndex
        {
            get { return _StressUnits.IndexOf(_AppSettings.StressDisplayUnit); }
            set
            {
                if (value >= 0 && value < _StressUnits.Count)
                    Set(v => _AppSettings.StressDisplayUnit = v, _AppSettings.StressDisplayUnit, _StressUnits[value], "StressUnitIndex");
            }
        }
    }
}
