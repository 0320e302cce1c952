using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;

namespace torronia.Toolkit.Measurement
{
    public partial class MeasureStringConverter<TTag>
    {
        /// <summary>
        /// Creates a converter without registrations that parses and formats in the current culture,
        /// with a fixed-point format unless a conversion rule names another.
        /// </summary>
        public MeasureStringConverter()
        {
            _registrations = new ConcurrentDictionary<Type, _registration>();
            Culture = CultureInfo.CurrentCulture;
            DefaultFormat = "F";
        }

        private partial class _registration
        {
            public _registration(object converter, object formatter, object defaultConversionRule)
            {
                _tagConversionRules = new Dictionary<object, object>();
                Converter = converter;
                Formatter = formatter;
                DefaultConversionRule = defaultConversionRule;
            }
        }
    }
}
