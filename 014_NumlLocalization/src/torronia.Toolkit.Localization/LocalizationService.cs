using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System;

namespace torronia.Toolkit.Localization
{
    /// <summary>
    /// Wraps the ILocalizationProvider assigned to LocalizationProvider. Until one is assigned,
    /// lookups return null or the default value, and setting CurrentCulture does nothing.
    /// </summary>
    public class LocalizationService
    {
        private static LocalizationService _instance;
        private CultureInfo _fallbackCulture;
        private EventHandler _cultureChanged;
        ILocalizationProvider _localizationProvider;

        public event EventHandler CultureChanged
        {
            add { _cultureChanged += value; }
            remove { _cultureChanged -= value; }
        }

        /// <summary>
        /// The collection of cultures for which some strings are defined.
        /// Notice that some cultures might not be included into this collection because some strings defined for them
        /// are complete duplcation of some string defined for another culture, e.g. for cultures en-US and en-GB.
        /// </summary>
        public IEnumerable<CultureInfo> Cultures
        {
            get
            {
                // Returns an empty sequence rather than null when no provider is assigned.
                if (LocalizationProvider != null)
                {
                    return LocalizationProvider.Cultures;
                }
                return Enumerable.Empty<CultureInfo>();
            }
        }

        /// <summary>
        /// The current culture of the localization provider.
        /// This value might or might not be equal to standard .NET current thread culture CultureInfo.CurrentCulture.
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get
            {
                if (LocalizationProvider != null)
                {
                    return LocalizationProvider.CurrentCulture;
                }
                return null;
            }
            set
            {
                // CultureInfo does not overload !=, so this compares references: a different
                // instance for the same culture still counts as a change and raises
                // CultureChanged. Null is passed on to the provider like any other value.
                if (LocalizationProvider != null && value != LocalizationProvider.CurrentCulture)
                {
                    LocalizationProvider.CurrentCulture = value;
                    OnCultureChanged();
                }
            }
        }

        /// <summary>
        /// Fallback culture which is used if specified culture does not provide necessary resource.
        /// By default the value is null which means that no fallback is used.
        /// </summary>
        public CultureInfo FallbackCulture
        {
            get { return _fallbackCulture; }
            set
            {
                // A new fallback changes the results of later lookups, so listeners are notified
                // even though the current culture stays the same. This also happens when no
                // provider is assigned.
                if (value != _fallbackCulture)
                {
                    _fallbackCulture = value;
                    OnCultureChanged();
                }
            }
        }

        /// <summary>
        /// Singleton instance of the LocalizationService.
        /// </summary>
        public static LocalizationService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LocalizationService();
                }
                return _instance;
            }
        }

        public ILocalizationProvider LocalizationProvider { get => _localizationProvider; set => _localizationProvider = value; }

        /// <summary>
        /// Localize specified string.
        /// </summary>
        /// <param name="resourceKey">The key of the resource to be localized.</param>
        /// <returns>Requested localized string.</returns>
        public object Localize(string resourceKey)
        {
            object ret;
            if (LocalizationProvider != null)
            {
                ret = this.LocalizationProvider.Localize(resourceKey);
                // The fallback culture is tried only when the current culture yields null and a
                // fallback is set. A null from the fallback is returned as is.
                if (ret != null || _fallbackCulture == null)
                {
                    return ret;
                }
                return this.LocalizationProvider.Localize(resourceKey, _fallbackCulture);
            }
            return null;
        }

        /// <summary>
        /// Localize specified resource.
        /// </summary>
        /// <param name="resourceKey">The key of the resource to be localized.</param>
        /// <param name="defaultValue">The value to be returned if resource is not defined.</param>
        /// <returns>Requested localized string or default value if the resource is not defined.</returns>
        public object Localize(string resourceKey, object defaultValue)
        {
            // A null from the provider counts as missing, so a resource whose value is null also
            // yields defaultValue.
            object ret = Localize(resourceKey);
            if (ret != null)
            {
                return ret;
            }
            if (_fallbackCulture == null || LocalizationProvider == null)
            {
                return defaultValue;
            }
            ret = LocalizationProvider.Localize(resourceKey, _fallbackCulture);
            if (ret == null)
            {
                return defaultValue;
            }
            return ret;
        }

        protected void OnCultureChanged()
        {
            if (_cultureChanged != null)
            {
                _cultureChanged(this, EventArgs.Empty);
            }
        }
    }
}
