using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace torronia.Toolkit.Localization.Wpf
    {
    /// <summary>
    /// Defines methods that may be used when processing binding XAML extensions.
    /// </summary>
    [MarkupExtensionReturnType(typeof(Binding))]
    public class LocalizeExtension :
        MarkupExtension
        {
        #region Private members
        
        /// <summary>
        /// default value
        /// </summary>
        private object defaultValue;

        /// <summary>
        /// localization key for this item
        /// </summary>
        private string lookupKey;    
    
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The key is the positional XAML argument. DefaultValue starts null, so Value uses the
        /// Localize overload that takes no fallback.
        /// </summary>
        public LocalizeExtension(string key)
            {
            this.lookupKey = key;
            this.defaultValue = null;
            }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the default (unlocalized) value.
        /// </summary>
        public object DefaultValue
            {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
            }

        /// <summary>
        /// Gets or sets the localization key.
        /// </summary>
        [ConstructorArgument("key")]
        public string Key
            {
            get { return this.lookupKey; }
            set { this.lookupKey = value; }
            }

        #endregion

        #region MarkupExtension overridden methods

        public override object ProvideValue(IServiceProvider serviceProvider)
            {
            // We only use bindings to deliver notifications to viewmodel properties
            Binding binding = new Binding("Value");
            // Every use of the extension creates its own item, and that item registers with the
            // service. The binding's Source is what holds it.
            binding.Source = new LocalizationItem(this.lookupKey, this.defaultValue);
            // OneWay is required because Value has no setter.
            binding.Mode = BindingMode.OneWay;
            // Resolving against the target returns the expression for that property rather than
            // the Binding object itself.
            return binding.ProvideValue(serviceProvider);
            }

        #endregion
        }
    }
