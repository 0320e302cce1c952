using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TelvoZo.Fensanor.Data;
using System.Globalization;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Measurement;
using System.Runtime.CompilerServices;
using System.IO.Compression;
using TelvoZo.Fensanor.Entities;
using System.IO;

namespace TelvoZo.Fensanor.Services
{
    /// <summary>
    /// Stellt eine Implementierung für einen typsicheren Zugriff auf
    /// die Einstellungen des Programms bereit.
    /// </summary>
    public class FensanorAppSettings : WeakObservableObject
    {
        /// <summary>
        /// Der von den von der Klasse abgelegten XML-Daten verwendete Namensraum.
        /// Die Verwendung eines Namensraums soll verhindern, dass im Fall einer
        /// Weiterentwicklung des Programms Namenskonflikte mit von Drittprogrammen
        /// erstellten XML-Datenbeständen auftreten können.
        /// </summary>
        protected readonly XNamespace XmlNamespace = "http://www.settings.example/TelvoZo/Fensanor/Settings";

        private AreaUnit areaDisplayUnit;

        private ICountryRepository countryRepository;

        private LengthUnit deflectionDisplayUnit;

        private CompanyData defaultCompanyData;

        private Country defaultCountry;

        private bool enableDetailedReport;

        private ForceUnit forceDisplayUnit;

        private ForcePerLengthUnit forcePerLengthDisplayUnit;

        private CultureInfo languageReport;

        private CultureInfo languageUi;

        private LengthUnit lengthDisplayUnit;

        private MomentUnit momentDisplayUnit;

        private MomentOfInertiaUnit momentOfInertiaDisplayUnit;

        private List<String> recentlyUsedFiles;

        private LengthUnit shortLengthDisplayUnit;

        private SpecificWeightUnit specificWeightDisplayUnit;

        private StressUnit stressDisplayUnit;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse und belegt die Einstellungen
        /// mit den Standardwerten.
        /// </summary>
        /// <param name="countryRepository">Das Repository, aus dem die Länder abgerufen werden.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FensanorAppSettings(ICountryRepository countryRepository)
        {
            this.countryRepository = countryRepository;
            this.recentlyUsedFiles = new List<String>();
            this.InitDefaultSettings();
        }

        /// <summary>
        /// Ruft das von der Oberfläche verwendete Flächenmaß ab oder legt dieses fest.
        /// </summary>
        public AreaUnit AreaDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.areaDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.areaDisplayUnit != value)
                {
                    this.areaDisplayUnit = value;
                    this.OnPropertyChanged("AreaDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft das von der Oberfäche verwendete Längenmaß für die Darstellung von Durchbiegungen
        /// oder Verformungen ab oder legt dieses fest.
        /// </summary>
        public LengthUnit DeflectionDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.deflectionDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.deflectionDisplayUnit != value)
                {
                    this.deflectionDisplayUnit = value;
                    this.OnPropertyChanged("DeflectionDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft die Firmendaten der Bedenenden (d.h. im Regelfall Ihrer) Firma ab oder legt diese
        /// fest.
        /// </summary>
        public CompanyData DefaultCompanyData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.defaultCompanyData;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.defaultCompanyData != value)
                {
                    this.defaultCompanyData = value;
                    this.OnPropertyChanged("DefaultCompanyData");
                }
            }
        }

        /// <summary>
        /// Ruft das initial beim Start des Programms ausgewählte Land ab oder legt dieses fest.
        /// </summary>
        public Country DefaultCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.defaultCountry;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.defaultCountry != value)
                {
                    this.defaultCountry = value;
                    this.OnPropertyChanged("DefaultCountry");
                }
            }
        }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob ein detaillierter Statik-Berich ausgegeben wird
        /// oder nicht, bzw. legt diesen fest.
        /// </summary>
        public bool EnableDetailedReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.enableDetailedReport;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.enableDetailedReport != value)
                {
                    this.enableDetailedReport = value;
                    this.OnPropertyChanged("EnableDetailedReport");
                }
            }
        }

        /// <summary>
        /// Ruft die von der Oberfläche verwendete Maßeinheit für die Darstellung von
        /// Kräften ab oder legt diese fest.
        /// </summary>
        public ForceUnit ForceDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.forceDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.forceDisplayUnit != value)
                {
                    this.forceDisplayUnit = value;
                    this.OnPropertyChanged("ForceDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft die von der Oberfläche verwendete Maßeinheit für die Darstellung von Linienkräften
        /// ab oder legt diese fest.
        /// </summary>
        public ForcePerLengthUnit ForcePerLengthDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.forcePerLengthDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.forcePerLengthDisplayUnit != value)
                {
                    this.forcePerLengthDisplayUnit = value;
                    this.OnPropertyChanged("ForcePerLengthDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft die für den Report verwendete Sprache ab oder legt diese fest.
        /// </summary>
        public CultureInfo LanguageReport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.languageReport;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.languageReport != value)
                {
                    this.languageReport = value;
                    this.OnPropertyChanged("LanguageReport");
                }
            }
        }

        /// <summary>
        /// Ruft die Sprache ab, die zur Darstellung der
        /// Oberfläche verwendet wird, bzw. legt diese fest.
        /// </summary>
        public CultureInfo LanguageUi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.languageUi;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.languageUi != value)
                {
                    this.languageUi = value;
                    this.OnPropertyChanged("LanguageUi");
                }
            }
        }

        /// <summary>
        /// Ruft das von der Oberfäche verwendete Längenmaß für die Darstellung von Breiten,
        /// Höher, Position und sonstiger Längen ab oder legt dieses fest
        /// </summary>
        public LengthUnit LengthDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lengthDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.lengthDisplayUnit != value)
                {
                    this.lengthDisplayUnit = value;
                    this.OnPropertyChanged("LengthDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft das von der Oberfläche verwendete Momentenmaß ab oder legt dieses fest.
        /// </summary>
        public MomentUnit MomentDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.momentDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.momentDisplayUnit != value)
                {
                    this.momentDisplayUnit = value;
                    this.OnPropertyChanged("MomentDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft das von der Oberfläche verwendete Maß für Flächenträgheitsmomente ab oder legt
        /// dieses fest.
        /// </summary>
        public MomentOfInertiaUnit MomentOfInertiaDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.momentOfInertiaDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.momentOfInertiaDisplayUnit != value)
                {
                    this.momentOfInertiaDisplayUnit = value;
                    this.OnPropertyChanged("MomentOfInertiaDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft die Liste der zuletzt verwendeten Dateien ab.
        /// </summary>
        public IEnumerable<String> RecentlyUsedFiles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.recentlyUsedFiles;
            }
        }

        /// <summary>
        /// Ruft das von der Oberfläche verwendete Längenmaß für kurze Längen ab oder
        /// legt dieses fest.
        /// </summary>
        public LengthUnit ShortLengthDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.shortLengthDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.shortLengthDisplayUnit != value)
                {
                    this.shortLengthDisplayUnit = value;
                    this.OnPropertyChanged("ShortLengthDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft die von der Oberfläche verwendeten Maßeinheit für die Darstellung von
        /// Wichten ab oder legt diese fest.
        /// </summary>
        public SpecificWeightUnit SpecificWeightDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.specificWeightDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.specificWeightDisplayUnit != value)
                {
                    this.specificWeightDisplayUnit = value;
                    this.OnPropertyChanged("SpecificWeightDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft das von der Oberfläche verwendete Spannungsmaß ab oder legt dieses fest.
        /// </summary>
        public StressUnit StressDisplayUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.stressDisplayUnit;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.stressDisplayUnit != value)
                {
                    this.stressDisplayUnit = value;
                    this.OnPropertyChanged("StressDisplayUnit");
                }
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für die angegebene (Flächen-)Einheit
        /// ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(AreaUnit unit)
        {
            switch (unit)
            {
                case AreaUnit.SqCentimetre:
                    return 0;
                case AreaUnit.SqMillimetre:
                    return 1;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für die angegebene Einheit einer
        /// flächenbezogenen Kraft ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(ForcePerLengthUnit unit)
        {
            switch (unit)
            {
                case ForcePerLengthUnit.KilonewtonPerMetre:
                    return 2;
                case ForcePerLengthUnit.KilonewtonPerMillimetre:
                    return 3;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für die angegebene
        /// Krafteinheit ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(ForceUnit unit)
        {
            switch (unit)
            {
                case ForceUnit.KilogramForce:
                    return 1;
                case ForceUnit.Kilonewton:
                    return 1;
                case ForceUnit.Newton:
                    return 3;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für die angegebene Länge
        /// ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.Centimetre:
                    return 1;
                case LengthUnit.Metre:
                    return 3;
                case LengthUnit.Millimetre:
                    return 3;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für
        /// die angegebene, längenbezogene Masse ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(MassPerLengthUnit unit)
        {
            switch (unit)
            {
                case MassPerLengthUnit.KilogramPerMetre:
                    return 2;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für die angegebene
        /// Masseneinheit ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(MassUnit unit)
        {
            switch (unit)
            {
                case MassUnit.Gram:
                    return 0;
                case MassUnit.Kilogram:
                    return 1;
                case MassUnit.Milligram:
                    return 3;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für die angegebene
        /// Flächenträgheitsmomenteneinheit ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(MomentOfInertiaUnit unit)
        {
            switch (unit)
            {
                case MomentOfInertiaUnit.CentimetrePowerFour:
                    return 0;
                case MomentOfInertiaUnit.MetrePowerFour:
                    return 2;
                case MomentOfInertiaUnit.MillimetrePowerFour:
                    return 6;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für die angegebene
        /// Momenteneinheit ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(MomentUnit unit)
        {
            switch (unit)
            {
                case MomentUnit.KilonewtonMetre:
                    return 1;
                case MomentUnit.DekanewtonMetre:
                    return 1;
                case MomentUnit.NewtonMillimetre:
                    return 3;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für die angegebene
        /// Wichteeinheit ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(SpecificWeightUnit unit)
        {
            switch (unit)
            {
                case SpecificWeightUnit.KilonewtonPerCubicMetre:
                    return 0;
                case SpecificWeightUnit.NewtonPerCubicMillimetre:
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Ruft die Anzahl der standardmäßig nach dem Komma anzuzeigenden Nachkommastellen für die angegebene
        /// Spannungseinheit ab.
        /// </summary>
        /// <param name="unit">
        /// Die Einheit, für die die Anzahl der hinter dem Komma anzuzeigenden Nachkommastellen abgerufen
        /// werden soll.
        /// </param>
        /// <returns>
        /// Ein Wert, der die Anzahl der für die angegebene Einheit standardmäßig anzuzeigenden
        /// Nachkommastellen angibt.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 GetDefaultPrecision(StressUnit unit)
        {
            switch (unit)
            {
                case StressUnit.NewtonPerSqMillimetre:
                    return 2;
                case StressUnit.KilonewtonPerSqMetre:
                    return 3;
                case StressUnit.KilonewtonPerSqMillimetre:
                    return 0;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Fügt den angegebenen Datnamen an die Liste der zuletzt verwendeten
        /// Dateien an oder verschiebt diese an den Anfang der Liste.
        /// </summary>
        /// <param name="fileName">Der vollständige Name der Datei.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRecentlyUsedFile(String fileName)
        {
            if (recentlyUsedFiles.Contains(fileName))
            {
                recentlyUsedFiles.Remove(fileName);
            }

            recentlyUsedFiles.Insert(0, fileName);

            if (recentlyUsedFiles.Count > 10)
            {
                recentlyUsedFiles.RemoveAt(recentlyUsedFiles.Count - 1);
            }

            this.OnPropertyChanged("RecentlyUsedFiles");
        }

        /// <summary>
        /// Initialisiert die Einstellungen mit den Standardwerten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitDefaultSettings()
        {
            this.MomentDisplayUnit = MomentUnit.DekanewtonMetre;
            this.LengthDisplayUnit = LengthUnit.Metre;
            this.SpecificWeightDisplayUnit = SpecificWeightUnit.KilonewtonPerCubicMetre;
            this.ShortLengthDisplayUnit = LengthUnit.Centimetre;
            this.StressDisplayUnit = StressUnit.NewtonPerSqMillimetre;
            this.AreaDisplayUnit = AreaUnit.SqCentimetre;
            this.ForcePerLengthDisplayUnit = ForcePerLengthUnit.KilonewtonPerMillimetre;
            this.DeflectionDisplayUnit = LengthUnit.Centimetre;
            this.ForceDisplayUnit = ForceUnit.Kilonewton;
            this.MomentOfInertiaDisplayUnit = MomentOfInertiaUnit.MetrePowerFour;
            this.LanguageReport = CultureInfo.CurrentCulture;
            this.DefaultCountry = this.countryRepository.GetAllCountries().Where(o => o.IsoCountryCode == "DE").First();
            this.LanguageUi = CultureInfo.CurrentCulture;
            this.DefaultCompanyData = new CompanyData();
            this.EnableDetailedReport = false;
        }

        /// <summary>
        /// Lädt die Einstellungen aus der angegebenen Datei.
        /// </summary>
        /// <param name="fileName">Der vollständige Name der Datei.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFromFile(String fileName)
        {
            XNamespace ns = this.XmlNamespace;
            XDocument doc = XDocument.Load(fileName);
            XElement root = doc.Element(ns + "FensanorSettings");

            if (root == null)
            {
                // Der Stamm muss den Namen <FensanorSettings> haben,
                // ansonsten ist dies keine Datei zur Sicherung
                // der Systemeinstellungen.
                throw new InvalidDataException();
            }

            this.AreaDisplayUnit = this.GetXmlEnumValue<AreaUnit>(
                root.Element(ns + "AreaDisplayUnit"), AreaUnit.SqCentimetre);
            Int32 countryId = this.GetXmlIntValue(root.Element(ns + "DefaultCountry"), 0);
            this.DefaultCountry = countryId > 0
                ? this.countryRepository.GetCountry(countryId)
                : this.countryRepository.GetAllCountries().Where(o => o.IsoCountryCode == "DE").First();
            this.DeflectionDisplayUnit = this.GetXmlEnumValue(
                root.Element(ns + "DeflectionDisplayUnit"), LengthUnit.Centimetre);
            this.ForceDisplayUnit = this.GetXmlEnumValue(
                root.Element(ns + "ForceDisplayUnit"), ForceUnit.Kilonewton);
            this.ForcePerLengthDisplayUnit = this.GetXmlEnumValue(
                root.Element(ns + "ForcePerLengthDisplayUnit"), ForcePerLengthUnit.KilonewtonPerMillimetre);
            Int32 lcid = this.GetXmlIntValue(
                root.Element(ns + "LanguageReport"), CultureInfo.CurrentCulture.LCID);
            this.LanguageReport = this.CreateCulture(lcid);
            lcid = this.GetXmlIntValue(
                root.Element(ns + "LanguageUi"), CultureInfo.CurrentCulture.LCID);
            this.LanguageUi = this.CreateCulture(lcid);
            this.LengthDisplayUnit = this.GetXmlEnumValue(
                root.Element(ns + "LengthDisplayUnit"), LengthUnit.Metre);
            this.MomentDisplayUnit = this.GetXmlEnumValue(
                root.Element(ns + "MomentDisplayUnit"), MomentUnit.KilonewtonMetre);
            this.MomentOfInertiaDisplayUnit = this.GetXmlEnumValue(
                root.Element(ns + "MomentOfInertiaDisplayUnit"), MomentOfInertiaUnit.MetrePowerFour);
            this.ShortLengthDisplayUnit = this.GetXmlEnumValue(
                root.Element(ns + "ShortLengthDisplayUnit"), LengthUnit.Centimetre);
            this.SpecificWeightDisplayUnit = this.GetXmlEnumValue(
                root.Element(ns + "SpecificWeightDisplayUnit"), SpecificWeightUnit.KilonewtonPerCubicMetre);
            this.StressDisplayUnit = this.GetXmlEnumValue(
                root.Element(ns + "StressDisplayUnit"), StressUnit.KilonewtonPerSqMetre);
            this.EnableDetailedReport = this.GetXmlBoolValue(
                root.Element(ns + "EnableDetailedReport"), false);

            XElement elemDefaultCompanyData = root.Element(ns + "DefaultCompanyData");
            if (elemDefaultCompanyData != null)
            {
                CompanyData companyData = new CompanyData();
                companyData.Address = this.GetXmlStringValue(
                    elemDefaultCompanyData.Element(ns + "Address"), String.Empty);
                companyData.CompanyName = this.GetXmlStringValue(
                    elemDefaultCompanyData.Element(ns + "CompanyName"), String.Empty);
                companyData.ContactPerson = this.GetXmlStringValue(
                    elemDefaultCompanyData.Element(ns + "ContactPerson"), String.Empty);
                companyData.Email = this.GetXmlStringValue(
                    elemDefaultCompanyData.Element(ns + "Email"), String.Empty);
                companyData.FaxNumber = this.GetXmlStringValue(
                    elemDefaultCompanyData.Element(ns + "FaxNumber"), String.Empty);
                companyData.HomepageUrl = this.GetXmlStringValue(
                    elemDefaultCompanyData.Element(ns + "HomepageUrl"), String.Empty);
                companyData.PhoneNumber = this.GetXmlStringValue(
                    elemDefaultCompanyData.Element(ns + "PhoneNumber"), String.Empty);
                this.DefaultCompanyData = companyData;
            }

            XElement elemMRU = root.Element(ns + "MRUFiles");

            if (elemMRU != null)
            {
                foreach (XElement eFile in elemMRU.Elements(ns + "File"))
                {
                    recentlyUsedFiles.Add(eFile.Value);
                }

                while (recentlyUsedFiles.Count > 10)
                {
                    recentlyUsedFiles.RemoveAt(recentlyUsedFiles.Count - 1);
                }
            }
        }

        /// <summary>
        /// Sichert die Einstellungen in der angegebenen Datei.
        /// </summary>
        /// <param name="fileName">Der vollständige Name der Datei.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveToFile(String fileName)
        {
            XNamespace ns = this.XmlNamespace;
            XDocument doc = new XDocument();
            doc.Declaration = new XDeclaration("1.0", "utf-8", "yes");

            XElement root = new XElement(ns + "FensanorSettings");
            doc.Add(root);

            root.Add(
                new XElement(ns + "AreaDisplayUnit", this.AreaDisplayUnit),
                new XElement(ns + "DefaultCountry", this.DefaultCountry?.Id.ToString()),
                new XElement(ns + "DeflectionDisplayUnit", this.DeflectionDisplayUnit),
                new XElement(ns + "ForceDisplayUnit", this.ForceDisplayUnit),
                new XElement(ns + "ForcePerLengthDisplayUnit", this.ForcePerLengthDisplayUnit),
                new XElement(ns + "LanguageReport", this.LanguageReport?.LCID.ToString()),
                new XElement(ns + "LanguageUi", this.LanguageUi?.LCID.ToString()),
                new XElement(ns + "LengthDisplayUnit", this.LengthDisplayUnit),
                new XElement(ns + "MomentDisplayUnit", this.MomentDisplayUnit),
                new XElement(ns + "MomentOfInertiaDisplayUnit", this.MomentOfInertiaDisplayUnit),
                new XElement(ns + "ShortLengthDisplayUnit", this.ShortLengthDisplayUnit),
                new XElement(ns + "SpecificWeightDisplayUnit", this.SpecificWeightDisplayUnit),
                new XElement(ns + "StressDisplayUnit", this.StressDisplayUnit));

            if (this.EnableDetailedReport)
            {
                root.Add(
                    new XElement(ns + "EnableDetailedReport", this.EnableDetailedReport));
            }

            XElement elemDefaultCompanyData = new XElement(ns + "DefaultCompanyData",
                new XElement(ns + "Address", this.DefaultCompanyData.Address),
                new XElement(ns + "CompanyName", this.DefaultCompanyData.CompanyName),
                new XElement(ns + "ContactPerson", this.DefaultCompanyData.ContactPerson),
                new XElement(ns + "Email", this.DefaultCompanyData.Email),
                new XElement(ns + "FaxNumber", this.DefaultCompanyData.FaxNumber),
                new XElement(ns + "HomepageUrl", this.DefaultCompanyData.HomepageUrl),
                new XElement(ns + "PhoneNumber", this.DefaultCompanyData.PhoneNumber));

            root.Add(elemDefaultCompanyData);

            XElement elemMRU = new XElement(ns + "MRUFiles");

            foreach (String fn in this.recentlyUsedFiles)
            {
                elemMRU.Add(new XElement(ns + "File", fn));
            }

            root.Add(elemMRU);

            doc.Save(fileName);
        }

        /// <summary>
        /// Liest den im angegebenen Element gespeicherten logischen Wert aus.
        /// </summary>
        /// <param name="element">Das XML-Element, aus dem der Wert ausgelesen werden soll.</param>
        /// <param name="defaultValue">Der Standardwert, der verwendet wird, wenn im angegebenen Element kein Wert
        /// gespeichert ist.</param>
        /// <returns>Der im angegebenen Element gespeicherte Wert oder, falls dort kein Wert gespeichert ist,
        /// der angegebene Standardwert.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Boolean GetXmlBoolValue(XElement element, Boolean defaultValue)
        {
            Boolean l;
            if (element != null)
            {
                if (Boolean.TryParse(element.Value, out l))
                {
                    return l;
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Liest den im angegebenen Element gespeicherten Wert aus.
        /// </summary>
        /// <param name="element">Das XML-Element, aus dem der Wert ausgelesen werden soll.</param>
        /// <param name="defaultValue">Der Standardwert, der verwendet wird, wenn im angegebenen Element kein Wert
        /// gespeichert ist.</param>
        /// <returns>Der im angegebenen Element gespeicherte Wert oder, falls dort kein Wert gespeichert ist,
        /// der angegebene Standardwert.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Double GetXmlDoubleValue(XElement element, Double defaultValue)
        {
            Double d;
            if (element != null)
            {
                if (Double.TryParse(element.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    return d;
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Liest den im angegebenen Element gespeicherten Wert aus.
        /// </summary>
        /// <param name="element">Das XML-Element, aus dem der Wert ausgelesen werden soll.</param>
        /// <param name="defaultValue">Der Standardwert, der verwendet wird, wenn im angegebenen Element kein Wert
        /// gespeichert ist.</param>
        /// <returns>Der im angegebenen Element gespeicherte Wert oder, falls dort kein Wert gespeichert ist,
        /// der angegebene Standardwert.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected T GetXmlEnumValue<T>(XElement element, T defaultValue)
            where T : struct, IConvertible
        {
            T l;
            if (element != null)
            {
                if (Enum.TryParse(element.Value, out l))
                {
                    return l;
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Liest den im angegebenen Element gespeicherten ganzzahligen Wert aus.
        /// </summary>
        /// <param name="element">Das XML-Element, aus dem der Wert ausgelesen werden soll.</param>
        /// <param name="defaultValue">Der Standardwert, der verwendet wird, wenn im angegebenen Element kein Wert
        /// gespeichert ist.</param>
        /// <returns>Der im angegebenen Element gespeicherte Wert oder, falls dort kein Wert gespeichert ist,
        /// der angegebene Standardwert.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Int32 GetXmlIntValue(XElement element, Int32 defaultValue)
        {
            Int32 i;
            if (element != null)
            {
                if (Int32.TryParse(element.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                {
                    return i;
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Liest den im angegebenen Element gespeicherten Zeichenkettenwert aus.
        /// </summary>
        /// <param name="element">Das XML-Element, aus dem der Wert ausgelesen werden soll.</param>
        /// <param name="defaultValue">Der Standardwert, der verwendet wird, wenn im angegebenen Element kein Wert
        /// gespeichert ist.</param>
        /// <returns>Der im angegebenen Element gespeicherte Wert oder, falls dort kein Wert gespeichert ist,
        /// der angegebene Standardwert.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected String GetXmlStringValue(XElement element, String defaultValue)
        {
            if (element != null)
            {
                return element.Value;
            }

            return defaultValue;
        }

        /// <summary>
        /// Erstellt die Kultur zum angegebenen Gebietsschemabezeichner. Ist dieser nicht
        /// verwendbar, wird die aktuelle Kultur zurückgegeben.
        /// </summary>
        /// <param name="lcid">Der Gebietsschemabezeichner.</param>
        /// <returns>Die Kultur oder <c>null</c>, wenn der Bezeichner negativ ist.</returns>
        private CultureInfo CreateCulture(Int32 lcid)
        {
            if (lcid < 0)
            {
                return null;
            }

            try
            {
                return new CultureInfo(lcid);
            }
            catch (ArgumentException)
            {
                return CultureInfo.CurrentCulture;
            }
        }
    }
}
