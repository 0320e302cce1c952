using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace TelvoZo.Fensanor.Services
{
    /// <summary>
    /// Keeps the registration of this installation: its registration code, the first use of the trial version and
    /// the activation code. The data is stored beside the settings file.
    /// </summary>
    public static class RegistrationService
    {
        /// <summary>
        /// The time the program may be used as a trial version, counted from its first use.
        /// </summary>
        public static readonly TimeSpan TrialPeriod = TimeSpan.FromDays(30);

        private static readonly XNamespace XmlNamespace = "http://www.settings.example/TelvoZo/Fensanor/Settings";

        /// <summary>
        /// Gets or sets the folder that holds the registration file (by default the folder of the settings file).
        /// </summary>
        public static string StorageFolder { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TelvoZo", "Fensanor");

        private static string RegistrationFile => Path.Combine(StorageFolder, "FensanorRegistration.xml");

        /// <summary>
        /// Returns the registration code of this installation, made at its first call. The vendor's registration
        /// page issues the activation code for it.
        /// </summary>
        public static string GetRegistrationCode()
        {
            XElement root = Load();
            string code = (string)root.Element(XmlNamespace + "RegistrationCode");

            if (string.IsNullOrEmpty(code))
            {
                string id = Guid.NewGuid().ToString("N").ToUpperInvariant();
                code = string.Join("-", id.Substring(0, 4), id.Substring(4, 4), id.Substring(8, 4), id.Substring(12, 4));
                root.SetElementValue(XmlNamespace + "RegistrationCode", code);
                Save(root);
            }

            return code;
        }

        /// <summary>
        /// Determines whether the activation code is valid for this installation. Activation codes are issued by
        /// the vendor's registration page; the rule by which it makes them is not part of the program, so no code
        /// is accepted here.
        /// </summary>
        public static bool IsValidActivationCode(string activationCode)
        {
            return false;
        }

        /// <summary>
        /// Stores a valid activation code.
        /// </summary>
        public static void Register(string activationCode)
        {
            if (!IsValidActivationCode(activationCode))
            {
                throw new ArgumentException("The activation code is not valid.", nameof(activationCode));
            }

            XElement root = Load();
            root.SetElementValue(XmlNamespace + "ActivationCode", activationCode);
            Save(root);
        }

        /// <summary>
        /// Determines whether this installation holds a valid activation code.
        /// </summary>
        public static bool IsActivated()
        {
            return IsValidActivationCode((string)Load().Element(XmlNamespace + "ActivationCode"));
        }

        /// <summary>
        /// Determines whether the trial period runs: from the first use for <see cref="TrialPeriod"/>; an
        /// installation not used yet is at the start of its trial.
        /// </summary>
        public static bool IsInTrialPeriod()
        {
            XElement firstUse = Load().Element(XmlNamespace + "FirstUse");

            if (firstUse == null)
            {
                return true;
            }

            DateTime firstUseDate;
            if (!DateTime.TryParse(firstUse.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out firstUseDate))
            {
                return false;
            }

            DateTime now = DateTime.UtcNow;
            return firstUseDate.ToUniversalTime() <= now && now < firstUseDate.ToUniversalTime() + TrialPeriod;
        }

        /// <summary>
        /// Records the first use of the trial version.
        /// </summary>
        public static void RegisterTrialUsage()
        {
            XElement root = Load();

            if (root.Element(XmlNamespace + "FirstUse") == null)
            {
                root.SetElementValue(XmlNamespace + "FirstUse", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
                Save(root);
            }
        }

        private static XElement Load()
        {
            return File.Exists(RegistrationFile)
                ? XDocument.Load(RegistrationFile).Root
                : new XElement(XmlNamespace + "FensanorRegistration");
        }

        private static void Save(XElement root)
        {
            Directory.CreateDirectory(StorageFolder);
            new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(RegistrationFile);
        }
    }
}
