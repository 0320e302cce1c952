using System;
using System.Linq;

namespace torronia.Toolkit.Localization.Wpf
    {
    /// <summary>
    /// Represents a weak event manager for the LocalizationService's CultureChanged event.
    /// </summary>
    public class CultureChangedEventManager : System.Windows.WeakEventManager
        {
        #region Instance property

        /// <summary>
        /// Global instance of the WeakEventManager.
        /// </summary>
        private static CultureChangedEventManager Instance
            {
            get
                {
                Type managerType = typeof(CultureChangedEventManager);
                // GetCurrentManager finds the instance already registered for this manager type on
                // the calling thread. Creating one only when it is missing means every caller
                // reuses the same manager.
                CultureChangedEventManager manager = (CultureChangedEventManager)GetCurrentManager(managerType);
                if (manager == null)
                    {
                    manager = new CultureChangedEventManager();
                    // Registering the new instance makes later AddListener and RemoveListener
                    // calls reach this same object. StartListening and StopListening therefore
                    // pair up on one subscription.
                    SetCurrentManager(managerType, manager);
                    }
                return manager;
                }
            }

        #endregion

        #region Overridden properties

        /// <summary>
        /// Register for the CultureChanged event.
        /// </summary>
        /// <param name="source">Source object for the event.</param>
        protected override void StartListening(object source)
            {
            // AddListener accepts only a LocalizationService, so any source passed in here can be
            // cast to one.
            LocalizationService service = (LocalizationService)source;
            // The service keeps a strong reference only to this manager. DeliverEvent forwards the
            // event to each listener that is still alive.
            service.CultureChanged += new System.EventHandler(this.DeliverEvent);
            }

        /// <summary>
        /// Stop listening for the CultureChanged event.
        /// </summary>
        /// <param name="source">Source object for the event.</param>
        protected override void StopListening(object source)
            {
            LocalizationService service = (LocalizationService)source;
            // A new delegate removes the earlier one because delegate equality compares the target
            // and the method.
            service.CultureChanged -= new System.EventHandler(this.DeliverEvent);
            }

        #endregion

        #region Public methods

        /// <summary>
        /// Add a listener to the list of listeners which will receive the CultureChanged event.
        /// </summary>
        /// <param name="source">The LocalizationService to get events from.</param>
        /// <param name="listener">Listener to be added to the list.</param>
        public static void AddListener(LocalizationService source, System.Windows.IWeakEventListener listener)
            {
            CultureChangedEventManager.Instance.ProtectedAddListener(source, listener);
            }

        /// <summary>
        /// Remove a listener that was previously added with AddListener.
        /// </summary>
        /// <param name="source">The LocalizationService the listener was receiving events from.</param>
        /// <param name="listener">Listener to be removed from the list.</param>
        public static void RemoveListener(LocalizationService source, System.Windows.IWeakEventListener listener)
            {
            CultureChangedEventManager.Instance.ProtectedRemoveListener(source, listener);
            }

        #endregion
        }
    }
