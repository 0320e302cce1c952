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
    public class LocalizeResNameExtension :
        MarkupExtension
        {
        /// <summary>
        /// localization resource name
        /// </summary>
        private string resKey;

        /// <summary>
        /// localization availableLanguages
        /// </summary>
        private string availableLanguages;

        #region Constructors and Destructors

        /// <summary>
        /// The parameterless form lets ResName be set as a named property in XAML.
        /// </summary>
        public LocalizeResNameExtension()
            {
            this.availableLanguages = null;
            this.resKey = null;
            }

        /// <summary>
        /// The positional argument maps to ResName through ConstructorArgument. AvailableLanguages
        /// stays null unless it is set as a named property.
        /// </summary>
        public LocalizeResNameExtension(string resName)
            {
            this.availableLanguages = null;
            this.resKey = resName;
            }


        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the AvailableLanguages (unlocalized) value.
        /// </summary>
        public string AvailableLanguages
            {
            get { return this.availableLanguages; }
            set { this.availableLanguages = value; }
            }

        /// <summary>
        /// Gets or sets the localization resource name 'prefix'.
        /// And also, the resource base name 
        /// </summary>
        [ConstructorArgument("resName")]
        public string ResName
            {
            get { return this.resKey; }
            set { this.resKey = value; }
            }

        #endregion

        #region MarkupExtension overridden methods
       
        /// <summary>
        /// This runs once for each place the extension appears, so every target gets its own source
        /// item.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
            {
            // We only use bindings to deliver notifications to viewmodel properties
            Binding binding = new Binding("Value");
            // Each use gets a fresh item, so targets never share one source object.
            binding.Source = new LocalizeResNameItem(this.resKey, this.availableLanguages);
            // OneWay matches the read-only Value used by LocalizationItem.
            binding.Mode = BindingMode.OneWay;

            // once the binding is set, check the type of the target
            // if it's a setter in style we need ProvideValue to return this      
            // http://stackoverflow.com/questions/175617/wpf-lightweight-style
            // if setter, return the binding.
            var target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            // A Setter inside a Style has no element to bind to yet. Returning the Binding lets
            // the Setter store it and apply it to each styled element.
            if(target.TargetObject is System.Windows.Setter)
                {
                return binding;
                }
            else
                {
                // Any other target is a real property, so the binding is resolved against it now.
                return binding.ProvideValue(serviceProvider);
                }
            }

        #endregion
        }
    }
