/*
 * Defines a contract for resolving resource keys to localized values, with a list of available
 * cultures and a current culture that can be set.
 */
namespace torronia.Toolkit.Localization {
	using System.Collections.Generic;
	using System.Globalization;
	
	/// <summary>
	/// Localization provider
	/// </summary>
	public interface ILocalizationProvider
	{
		#region Public interface properties
		IEnumerable<CultureInfo> Cultures {
			get;
		}
		CultureInfo CurrentCulture {
			get;
			set;
		}
		
		#endregion
		
		#region Public interface methods
		/// <summary>
		/// Returns object, so callers must cast the result to the type they expect.
		/// </summary>
		object Localize(string resourceKey);
		
		object Localize(string resourceKey, CultureInfo culture);
		#endregion
	}
}
