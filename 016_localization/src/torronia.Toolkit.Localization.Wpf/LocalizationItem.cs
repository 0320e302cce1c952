using System;
using System.ComponentModel;
using System.Windows;
using System.Linq;

namespace torronia.Toolkit.Localization.Wpf
    {
    /// <summary>
    /// Defines methods that may be used when processing binding XAML extensions.
    /// </summary>
    public class LocalizationItem:
        IWeakEventListener, 
        INotifyPropertyChanged, 
        System.IDisposable
        {
        #region Private members

        /// <summary>
        /// Localization key for this item.
        /// </summary>
        private string key;

        /// <summary>
        /// Default value to use if there is no localization.
        /// </summary>
        private object defaultValue;

        /// <summary>
        /// True when Dispose() has been called for this object.
        /// </summary>
        private bool disposed = false;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the LocalizationItem class.
        /// </summary>
        public LocalizationItem(string key): this(key, null)
            {
            // ... all complete from chained constructors
            }

        /// <summary>
        /// Initializes a new instance of the LocalizationItem class.
        /// </summary>
        /// <param name="key">Key for this localized item.</param>
        /// <param name="defaultValue">Default value to return if no localization exists.</param>
        public LocalizationItem(string key, object defaultValue)
            {
            // Both fields must be set before this item is registered, since Value reads them once
            // a culture change arrives.
            this.key = key;
            this.defaultValue = defaultValue;

            // listen for culture change events from the service
            CultureChangedEventManager.AddListener(LocalizationService.Instance, this);
            }

        #endregion

        #region INotifyPropertyChanged members

        /// <summary>
        /// Occurs when the value of the object property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets the default value of this object.
        /// </summary>
        public object DefaultValue
            {
            get { return this.defaultValue; }
            }

        /// <summary>
        /// Gets the current value for this localized resource.
        /// </summary>
        public object Value
            {
            get
                {
                // A null default selects the one-argument Localize overload, so null never works
                // as an explicit fallback.
                if (this.defaultValue == null)
                    {
                    return LocalizationService.Instance.Localize(this.key);
                    }
                else
                    {
                    return LocalizationService.Instance.Localize(this.key, this.defaultValue);
                    }
                }
            }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Called on object destruction, and via Dispose.
        /// </summary>
        /// <param name="disposeManaged">True to dispose managed resources.</param>
        protected virtual void Dispose(bool disposeManaged)
            {
            // Repeated Dispose calls do nothing after the first one.
            if (!this.disposed)
                {
                // This class declares no finalizer, so only a derived class can pass false here.
                // In that case it skips unsubscribing, because other objects may already be
                // finalized.
                if (disposeManaged)
                    {
                    // stop getting weak events about changes to the current culture
                    CultureChangedEventManager.RemoveListener(LocalizationService.Instance, this);
                    }

                // The flag is set on both paths, so the managed cleanup cannot run later after a
                // false call.
                this.disposed = true;
                }
            }

        #endregion

        #region Protected methods

        /// <summary>
        /// Called when the Culture is changed.
        /// </summary>
        protected void OnCultureChanged()
            {
            // With no subscriber there is nobody to notify.
            if (this.PropertyChanged != null)
                {
                // Bindings on "Value" read it again, and the Localize call then runs against the
                // new culture.
                this.PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                }
            }

        #endregion
    
        /// <summary>
        /// Called on object destruction.
        /// </summary>
        public void Dispose()
            {
            this.Dispose(true);
            // No finalizer is declared here, but a derived class that adds one is skipped after an
            // explicit Dispose.
            System.GC.SuppressFinalize(this);
            }

        #region IWeakEventListener Members

        /// <summary>
        /// Receives event notification.
        /// </summary>
        /// <param name="managerType">Type of object that raised the event.</param>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        /// <returns>True if the event was handled.</returns>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
            {
            // Only events routed by CultureChangedEventManager are handled here. Any other manager
            // type gets false.
            if (managerType == typeof(CultureChangedEventManager))
                {
                this.OnCultureChanged();
                return true;
                }

            return false;
            }

        #endregion
        }
    }
