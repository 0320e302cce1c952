//--------------------------------------------------------------------------------
/// <summary>
/// The LocalizeResNameItem class is used by the LocalizeResNameExtension which
/// then returns the invocation of the localized string.  Once the language
/// management system changes the culture, the LocalizeResNameItem forces an 
/// update binding on all elements which are bound to the localized string.
/// </summary>
//--------------------------------------------------------------------------------
using System;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;

namespace torronia.Toolkit.Localization.Wpf {
	/// <summary>
	/// The LocalizeResNameItem class is used by the LocalizeResNameExtension which
	/// then returns the invocation of the localized string.  Once the language
	/// management system changes the culture, the LocalizeResNameItem is forced to 
	/// update binding on all elements which are bound to the localized string.
	/// </summary>
	public class LocalizeResNameItem : IWeakEventListener, INotifyPropertyChanged, IDisposable {
		#region Instance Variable Declarations
		/// <summary>
		/// Holds the comma delimited string of languages available for localization
		/// </summary>
		private string availLanguages;
		
		/// <summary>
		/// Flag to track if instance has been disposed
		/// </summary>
		private bool isDisposed;
		
		/// <summary>
		/// Holds the list of available languages - this list of languages is iterated when a culture change
		/// event is broadcast.
		/// </summary>
		private List<string> listAvailableLanguages;
		
		/// <summary>
		/// Fully qualified key name in the format of FileName;ComponentName
		/// </summary>
		private string resourceName;
		#endregion Instance Variable Declarations
		
		/// <summary>
		/// The property changed event is fired when the culture changes
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The language management system holds the available languages in a comma delimited string - 
		/// this method obtains that comma delimited string for more advanced manipulation.
		/// </summary>
		public string AvailableLanguages {
			get {
				return availLanguages;
			}
		}
		
		/// <summary>
		/// Returns the resource name with the "*" replaced by the language of the CurrentCulture of the
		/// LocalizationService if it is in the available list, otherwise by the first available language.
		/// </summary>
		public object Value {
			get {
				if (listAvailableLanguages.Count > 0) {
					// The culture's language is upper-cased because the constructor stored every
					// list entry in upper case, so a culture of "fr" is looked up as "FR".
					if (listAvailableLanguages.Contains(LocalizationService.Instance.CurrentCulture.TwoLetterISOLanguageName.ToUpperInvariant())) {
						return resourceName.Replace("*", LocalizationService.Instance.CurrentCulture.TwoLetterISOLanguageName.ToUpperInvariant());
					}
					else {
						// When the current language is not listed, the first listed one is used;
						// with "EN, DE" and a French culture, "*" becomes "EN".
						return resourceName.Replace("*", listAvailableLanguages[0]);
					}
				}
				else {
					// An empty list puts no restriction on languages, so the current culture's
					// language always fills the "*".
					return resourceName.Replace("*", LocalizationService.Instance.CurrentCulture.TwoLetterISOLanguageName.ToUpperInvariant());
				}
			}
		}
		
		/// <summary>
		/// Constructor - initializes the LocalizeResNameItem with the key name and calls
		/// the other constructor for prcoessing of available languages
		/// </summary>
		/// <param name="resName">resource key name of the resource</param>
		public LocalizeResNameItem(string resName) : this(resName, null) {
		}
		
		/// <summary>
		/// Constructor - initializes the LocalizeResNameItem with the availableLanguages key and
		/// the resource name
		/// </summary>
		/// <param name="availableLanguages">a comma delimited list of available languages</param>
		/// <param name="resName">resource key name of the resource</param>
		public LocalizeResNameItem(string resName, string availableLanguages) {
			// Lets add the resource name to the private instance variable
			resourceName = resName;
			availLanguages = availableLanguages;
			// A null list of languages is kept as an empty list, so Value never has to test for
			// null.
			listAvailableLanguages = availLanguages == null ? new List<string>() : new List<string>(availLanguages.Split(new char[1]{','}));
			for (int i = 0; i < listAvailableLanguages.Count; i ++) {
				// Entries are trimmed and upper-cased so that " de" in the comma-delimited list
				// matches "DE" taken from the culture.
				listAvailableLanguages[i] = listAvailableLanguages[i].Trim().ToUpperInvariant();
			}
			// Registration goes through the weak event manager, so the service's event alone does
			// not keep this item alive; Dispose removes the listener.
			CultureChangedEventManager.AddListener(LocalizationService.Instance, this);
		}
				
		/// <summary>
		/// Helper method for Dispose() to implement the IDisposable interface.  Will use the local instance variable
		/// "isDisposed" to determine if the Dispose() method has already been called.  If not and the "disposeManaged"
		/// flag is true, it will release the managed resources.
		/// </summary>
		protected virtual void Dispose(bool disposeManaged) {
			// The listener is removed at most once, even if Dispose is called repeatedly.
			if(!isDisposed) {
				if (disposeManaged) {
					CultureChangedEventManager.RemoveListener(LocalizationService.Instance, this);
				}
			}
			// done release resources and those required for Dispose() (if disposeManaged = true)
			isDisposed = true;
		}
		
		/// <summary>
		/// Helper method exectubed on culture change
		/// </summary>
		protected void OnCultureChanged() {
			if (PropertyChanged != null) {
				// The name "Value" must match the property name, or bindings on Value will not
				// refresh when the culture changes.
				PropertyChanged(this, new PropertyChangedEventArgs("Value"));
			}
		}
		
		#region IDispoable Implementation
		/// <summary>
		/// Public method which releases all managed and unmanaged code by calling the Dispose(bool) method
		/// passing in the "true" flag to release all managed code.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion IDispoable Implementation

		#region IWeakEventListener Implementation
		/// <summary>
		/// This method handles the event fired when the event manager is notifiy that the CultureChanged
		/// event has been raised.  Will call the OnCultureChanged() method
		/// </summary>
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e) {
			// Ok, since any object may use the CultureChanged event manager we need to make sure this message
			// is supposed to be handled by this instance of the LocalizeResNameItem class
			if(managerType == typeof(CultureChangedEventManager)) {
				// Its mine, call the OnCultureChanged to process this message
			    OnCultureChanged();
				// True tells the manager that this listener handled the event; events from any
				// other manager type return false.
				return true;
			} //-- EndIf
			// Not mine, return false
			return false;
		}
	}
	#endregion IWeakEventListener Implementation
}
