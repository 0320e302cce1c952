/*
 * Presents a Support entity for binding, showing its Position as text made by the injected
 * MeasureConverter. A write converts the text back to a number, passes it through LimitValue with
 * 0 and 60000, and hands it to Set with SetSupportPosition; when Set returns true, a ModelChanged
 * message is sent.
 */
using torronia.Toolkit.Measurement;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.ViewModels.Messages;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// Support Support.
    /// </summary>
    public class SupportViewModel : ViewModelBase
    {
        private MeasureConverter _distanceConverter;

        public SupportViewModel(Support support, MeasureConverter distanceConverter)
        {
            _support = support;
            _distanceConverter = distanceConverter;
        }

        public string Position
        {
            get
            {
                // The stored number is converted again on each read; no text is cached.
                return _distanceConverter.ConvertLength(Support.Position, true);
            }
            set
            {
                if (Set<double>(SetSupportPosition, Support.Position, LimitValue(_distanceConverter.BackConvertLength(value, Support.Position), 0d, 60000d), "Position"))
                    SendMessage("ModelChanged", new ModelChangedMessage(this, Support, "Position", true));
            }
        }

        private Support _support;

        public Support Support
        {
            get { return _support; }
        }

        /// <summary>
        /// Handed to Set as the step that writes Position onto the wrapped entity.
        /// </summary>
        private void SetSupportPosition(double position)
        {
            _support.Position = position;
        }

    }


}
