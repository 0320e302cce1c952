/*
 * Presents a dowel connection section to the view, showing its From, To and Length values as text
 * produced by the shared MeasureConverter. Edits to From or To are converted back, passed through
 * LimitValue with bounds 0 and 100000, and stored directly on the wrapped entity. When Set reports
 * true, the setter refreshes Length and sends a "ModelChanged" message naming the edited property.
 */
namespace TelvoZo.Fensanor.ViewModels
{
    using TelvoZo.Fensanor.Entities;
    using TelvoZo.Fensanor.Services;
    using TelvoZo.Fensanor.ViewModels.Messages;
    using torronia.Toolkit.Infrastructure;
    using System;

    public class DowelConnectionSectionViewModel : ViewModelBase, IEntityViewModel
    {
        #region Data Members

        private DowelConnectionSection dowelConnectionSection;
        private MeasureConverter measureConverter;

        #endregion

        public DowelConnectionSectionViewModel(DowelConnectionSection dowelConnectionSection, MeasureConverter measureConverter)
        {
            this.dowelConnectionSection = dowelConnectionSection;
            this.measureConverter = measureConverter;
        }

        public DowelConnectionSection DowelConnectionSection
        {
            get
            {
                return this.dowelConnectionSection;
            }
        }

        /// <summary>
        /// Returns the same entity as DowelConnectionSection, untyped, for code that works through
        /// IEntityViewModel.
        /// </summary>
        public Object Entity
        {
            get
            {
                return dowelConnectionSection;
            }
        }

        #region Public Properties

        public string From
        {
            get
            {
                return (string)measureConverter.ConvertLength(this.dowelConnectionSection.From, true);
            }
            set
            {
                // The current From value is also passed to BackConvertLength; the lambda writes
                // the limited result onto the entity itself, not a copy.
                if (this.Set(a => this.dowelConnectionSection.From = a, this.dowelConnectionSection.From, 
                    LimitValue(this.measureConverter.BackConvertLength(value, this.dowelConnectionSection.From), 0, 100000), "From"))
                {
                    // Length depends on the section ends, so bindings to it are refreshed here
                    // because it has no setter of its own.
                    this.OnPropertyChanged("Length");
                    SendMessage("ModelChanged", new ModelChangedMessage(this, this.dowelConnectionSection, "From", true));
                }
            }
        }

        /// <summary>
        /// Read-only; it only updates in the view through the From and To setters.
        /// </summary>
        public string Length
        {
            get
            {
                return (string)measureConverter.ConvertLength(this.dowelConnectionSection.Length, true);
            }
        }

        public string To
        {
            get
            {
                return (string)measureConverter.ConvertLength(this.dowelConnectionSection.To, true);
            }
            set
            {
                // Mirrors the From setter, with the same 0 to 100000 limit.
                if (this.Set(a => this.dowelConnectionSection.To = a, this.dowelConnectionSection.To,
                    LimitValue(this.measureConverter.BackConvertLength(value, this.dowelConnectionSection.To), 0, 100000), "To"))
                {
                    this.OnPropertyChanged("Length");
                    SendMessage("ModelChanged", new ModelChangedMessage(this, this.dowelConnectionSection, "To", true));
                }
            }
        }

        #endregion
    }
}
