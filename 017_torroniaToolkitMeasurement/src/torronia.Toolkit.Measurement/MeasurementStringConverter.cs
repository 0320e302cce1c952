using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace torronia.Toolkit.Measurement
{
    /// <summary>
    /// Converts unit values to strings and converts strings to unit values respecting cultures. The actual formatting is done by specific formatters.
    /// </summary>
    public partial class MeasureStringConverter<TTag>
    {
        private ConcurrentDictionary<Type, _registration> _registrations;
        private CultureInfo _culture;
        private Regex _regex;
        private bool _autoRound;
        private string _defaultFormat;

        public bool AutoRoundOnBackConvert
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only back conversion reads this flag; formatting always uses the rule's
                // precision.
                return _autoRound;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _autoRound = value;
            }
        }

        /// <summary>
        /// The culture to the parse string representations of units.
        /// </summary>
        /// <remarks>If changed this method updates the regex for finding numbers in strings to put the correct decimal separator there.</remarks>
        public CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _culture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                // _regex is assigned only in this setter, so extraction depends on a culture
                // having been set here.
                _culture = value;

                // Culture sign strings are escaped because "+" is a regex metacharacter. The group
                // is optional, so "5" and "-5" both match.
                string sign = "(" + Regex.Escape(_culture.NumberFormat.PositiveSign) + "|" + Regex.Escape(_culture.NumberFormat.NegativeSign) + "){0,1}";
                string decSep = Regex.Escape(_culture.NumberFormat.NumberDecimalSeparator);
                // Alternatives are tried left to right at the first position where any can match,
                // so the decimal forms must come before the plain integer. Otherwise "12.5" would
                // yield only "12". With en-US: ".5" matches the first, "12." the second, "12" the
                // third. A sign or separator without any digit never matches, so a successful
                // match always holds at least one digit.
                _regex = new Regex("(" + sign + @"\d{0,}" + decSep + @"\d{1,})|(" + sign + @"\d{1,}" + decSep + @"\d{0,})|(" + sign + @"\d{1,})");
            }
        }

        public string DefaultFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _defaultFormat;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _defaultFormat = value;
            }
        }

        /// <summary>
        /// Converts the given value to the metric. A string is parsed to find a value. Metric must be a valid 
        /// unit type a converter/formatter is registered for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double BackConvert<TUnit>(string text)
            where TUnit : struct, IConvertible
        {
            _registration reg;
            if (_registrations.TryGetValue(typeof(TUnit), out reg))
            {
                // FormatException from extraction propagates when the text holds no number.
                return reg.BackConvert<TUnit>(ExtractNumericValue(text), AutoRoundOnBackConvert);
            }
            else
            {
                throw new InvalidOperationException("Unknown unit type " + typeof(TUnit).ToString());
            }
        }

        /// <summary>
        /// Converts the given value to the metric. A string is parsed to find a value. Metric must be a valid 
        /// unit type a converter/formatter is registered for.
        /// </summary>
        /// <param name="defaultValue">If no value can be extracted from the string this value is returned instead.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double BackConvert<TUnit>(string text, double defaultValue)
            where TUnit : struct, IConvertible
        {
            _registration registration;
            if (_registrations.TryGetValue(typeof(TUnit), out registration))
            {
                double d;
                if(TryExtractNumericValue(text, out d))
                    return registration.BackConvert<TUnit>(d, AutoRoundOnBackConvert);
                else return defaultValue;

            }
            else
            {
                throw new InvalidOperationException("Unknown unit type " + typeof(TUnit).ToString());
            }
        }

        /// <summary>
        /// Converts the given value to the metric. A string is parsed to find a value. Metric must be a valid 
        /// unit type a converter/formatter is registered for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double BackConvert<TUnit>(TTag tag, string text)
            where TUnit : struct, IConvertible
        {
            _registration registration;
            if (_registrations.TryGetValue(typeof(TUnit), out registration))
            {
                return registration.BackConvert<TUnit>(tag, ExtractNumericValue(text), AutoRoundOnBackConvert);
            }
            else
            {
                throw new InvalidOperationException("Unknown unit type " + typeof(TUnit).ToString());
            }
        }

        /// <summary>
        /// Converts the given value to the metric. A string is parsed to find a value. Metric must be a valid 
        /// unit type a converter/formatter is registered for.
        /// </summary>
        /// <param name="defaultValue">If no value can be extracted from the string this value is returned instead.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double BackConvert<TUnit>(TTag tag, string text, double defaultValue)
            where TUnit : struct, IConvertible
        {
            _registration registration;
            if (_registrations.TryGetValue(typeof(TUnit), out registration))
            {
                double d;
                if (TryExtractNumericValue(text, out d))
                    return registration.BackConvert<TUnit>(tag, ExtractNumericValue(text), AutoRoundOnBackConvert);
                else return defaultValue;
            }
            else
            {
                throw new InvalidOperationException("Unknown unit type " + typeof(TUnit).ToString());
            }
        }
        /// <summary>
        /// Converts the given value to the metric. Metric must be a valid 
        /// unit type a converter/formatter is registered for. The returned string respects
        /// <see cref="Culture"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Convert<TUnit>(double value)
            where TUnit : struct, IConvertible
        {
            _registration registration = null;
            if(_registrations.TryGetValue(typeof(TUnit), out registration))
            {
                return registration.Format<TUnit>(value, Culture, DefaultFormat);
            }
            else
            {
                throw new InvalidOperationException("Unknown unit type " + typeof(TUnit).ToString());
            }
        }

        /// <summary>
        /// Converts the given value to the metric. Metric must be a valid 
        /// unit type a converter/formatter is registered for. The returned string respects
        /// <see cref="Culture"/>.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Convert<TUnit>(TTag tag, double value)
            where TUnit : struct, IConvertible
        {
            _registration registration = null;
            if (_registrations.TryGetValue(typeof(TUnit), out registration))
            {
                return registration.Format<TUnit>(tag, value, Culture, DefaultFormat);
            }
            else
            {
                throw new InvalidOperationException("Unknown unit type " + typeof(TUnit).ToString());
            }
        }

        /// <summary>
        /// Set the default conversion rule for this conversion type. The rule states which unit of measurement used in code
        /// should be convert to what other unit of measurement when presented to the user and how that presenting works
        /// (format string and precision if any).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDefaultConversionRule<TUnit>(ConversionRule<TUnit> rule)
            where TUnit : struct, IConvertible
        {
            if (rule == null)
                throw new ArgumentNullException("rule");
            // The indexer throws KeyNotFoundException for an unregistered unit type, unlike the
            // InvalidOperationException thrown by the lookup methods.
            _registrations[typeof(TUnit)].DefaultConversionRule = rule;
        }

        /// <summary>
        /// Add a conversion rule for a specific tag for the given conversion type. The rule states which unit of measurement used in code
        /// should be convert to what other unit of measurement when presented to the user and how that presenting works
        /// (format string and precision if any).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddConversionRule<TUnit>(TTag tag, ConversionRule<TUnit> rule)
            where TUnit : struct, IConvertible
        {
            if (rule == null)
                throw new ArgumentNullException("rule");
            // A rule added again for the same tag replaces the earlier one.
            _registrations[typeof(TUnit)].AddConversionRule(tag, rule);
        }

        /// <summary>
        /// Gets the conversion rule used by default for the given conversion type.
        /// </summary>
        /// <exception cref="InvalidOperationException">If no converter and formatter is registered for the given unit type.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConversionRule<TUnit> GetDefaultConversionRule<TUnit>()
            where TUnit : struct, IConvertible
        {
            if (_registrations.ContainsKey(typeof(TUnit)))
            {
                return _registrations[typeof(TUnit)].GetDefaultConversionRule<TUnit>();
            }
            else
            {
                throw new InvalidOperationException("Unknown unit type " + typeof(TUnit).ToString());
            }
        }

        /// <summary>
        /// Get the default rule for a specific tag for the given conversion type. The rule states which unit of measurement used in code
        /// should be convert to what other unit of measurement when presented to the user and how that presenting works
        /// (format string and precision if any).
        /// </summary>
        /// <exception cref="InvalidOperationException">If no converter and formatter is registered for the given unit type.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConversionRule<TUnit> GetConversionRule<TUnit>(TTag tag)
            where TUnit : struct, IConvertible
        {
            if(_registrations.ContainsKey(typeof(TUnit)))
            {
                return _registrations[typeof(TUnit)].GetConversionRule<TUnit>(tag);
            }
            else
            {
                throw new InvalidOperationException("Unknown unit type " + typeof(TUnit).ToString());
            }
        }

        /// <summary>
        /// Register a converter/formatter for a supported metric type. Metric types are the different units modeled with enumerations.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterConverter<TUnit>(IUnitConverter<TUnit> converter, IUnitStringFormatter<TUnit> formatter)
            where TUnit : struct, IConvertible
        {
            RegisterConverter(typeof(TUnit), converter, formatter);
        }

        /// <summary>
        /// Same as the generic version but we do not know at compile time what type the converter/formatter is for (which is needed for the generic version).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterConverter(Type unitType, object converter, object formatter)
        {
            // Each registration starts with a ConversionRule<TUnit> created from its parameterless
            // constructor, so a registered type always has a non-null default rule.
            // SetDefaultConversionRule rejects null to keep it that way.
            object convunitconv = Activator.CreateInstance(typeof(ConversionRule<>).MakeGenericType(unitType));
            // Registering a unit type again replaces the whole registration, discarding its
            // default rule and any tag rules.
            _registrations[unitType] = new _registration(converter, formatter, convunitconv);
        }

        /// <summary>
        /// Creates a default instance with conversion rules for the types contained in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MeasureStringConverter<TTag> CreateDefaultConverter()
        {
            MeasureStringConverter<TTag> ret = new MeasureStringConverter<TTag>();
            // Only non-abstract types whose direct base type is UnitConverter<T> are picked up;
            // deeper subclasses are not.
            foreach(var type in Assembly.GetExecutingAssembly().GetTypes())
            {
                if(type.BaseType != null 
                    && type.BaseType.IsGenericType
                    && type.BaseType.GetGenericTypeDefinition() == typeof(UnitConverter<>)
                    && !type.IsAbstract)
                {
                    // The formatter needs the UnitInfo<T> with the same T. The first matching type
                    // is used, and converters without one are not registered.
                    Type convunitconv = Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(o =>
                    {
                        return o.BaseType != null 
                            && o.BaseType.IsGenericType
                            && o.BaseType.GetGenericTypeDefinition() == typeof(UnitInfo<>)
                            && !o.IsAbstract
                            && o.BaseType.GetGenericArguments()[0] == type.BaseType.GetGenericArguments()[0];
                    });
                    if(convunitconv != null)
                    {
                        var convunitconvobj = Activator.CreateInstance(convunitconv);
                        // UnitStringFormatter<T> is built with the UnitInfo instance as its
                        // constructor argument.
                        var formatterobj = convunitconvobj == null ? null : Activator.CreateInstance(typeof(UnitStringFormatter<>).MakeGenericType(type.BaseType.GetGenericArguments()[0]), convunitconvobj);
                        var converterobj = Activator.CreateInstance(type);

                        if (converterobj != null && formatterobj != null)
                            ret.RegisterConverter(type.BaseType.GetGenericArguments()[0], converterobj, formatterobj);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Attempts to extract a number from the given string using the current culture (<see cref="Culture"/>) which is used to decide
        /// what the decimal separator and the sign is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double ExtractNumericValue(string text)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                var match = _regex.Match(text);
                if (match.Success)
                    return Double.Parse(match.Value, Culture);
            }

            // Null, whitespace and text without digits all end here.
            throw new FormatException();
        }

        /// <summary>
        /// Same as <see cref="ExtractNumericValue"/> but does not throw if no value is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool TryExtractNumericValue(string text, out double value)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                var match = _regex.Match(text);
                if (match.Success)
                {
                    value = Double.Parse(match.Value, Culture);
                    return true;
                }
            }

            // NaN is only a placeholder; callers must check the return value.
            value = double.NaN;
            return false;
        }

        /// <summary>
        /// Represents one registration of a standard conversion by storing three objects needed for it to work: the unit converter, the string formatter and what is the "default" units. 
        /// </summary>
        private partial class _registration
        {
            /// <summary>
            /// A mapping of tag -> conversion rule of unit as defined by this type. This means that we can have conversion rules more specific than "for this class of types".
            /// </summary>
            private Dictionary<object, object> _tagConversionRules;
            private object _converter;
            private object _formatter;
            /// <summary>
            /// The conversion rule used when no other tailored rule exist for a specific tag (the normal case).
            /// </summary>
            private object _defaultConversionRule;

            public object Converter
            {
                get { return _converter; }
                private set { _converter = value; }
            }

            public object Formatter
            {
                get { return _formatter; }
                private set { _formatter = value; }
            }

            public object DefaultConversionRule
            {
                get { return _defaultConversionRule; }
                set { _defaultConversionRule = value; }
            }

            public double BackConvert<TUnit>(double value, bool autoRound)
                where TUnit : struct, IConvertible
            {
                var rule = GetDefaultConversionRule<TUnit>();
                if(autoRound)
                    return ((IUnitConverter<TUnit>)_converter).Convert(Math.Round(value, rule.Precision), rule.DisplayUnit, rule.BaseUnit);
                else
                    return ((IUnitConverter<TUnit>)_converter).Convert(value, rule.DisplayUnit, rule.BaseUnit);
            }

            public double BackConvert<TUnit>(object tag, double value, bool autoRound)
                where TUnit : struct, IConvertible
            {
                var rule = (ConversionRule<TUnit>)GetConversionRule<TUnit>(tag);
                if(autoRound)
                    return ((IUnitConverter<TUnit>)_converter).Convert(Math.Round(value, rule.Precision), rule.DisplayUnit, rule.BaseUnit);
                else
                    return ((IUnitConverter<TUnit>)_converter).Convert(value, rule.DisplayUnit, rule.BaseUnit);
            }

            public string Format<TUnit>(double value, IFormatProvider provider, string format)
                where TUnit : struct, IConvertible
            {
                var formatter = (IUnitStringFormatter<TUnit>)_formatter;
                var rule = GetDefaultConversionRule<TUnit>();
                // A rule's own format takes priority over the converter-wide DefaultFormat.
                string fstr = string.IsNullOrEmpty(rule.Format) ? format : rule.Format;
                // The precision is appended to the format string. For example, with an empty rule
                // format, DefaultFormat "N" and Precision 3, the result is "N3".
                fstr = fstr + rule.Precision.ToString();
                // Formatting converts from BaseUnit to DisplayUnit, the reverse of BackConvert, so
                // a formatted value read back returns to base units.
                return formatter.Format(fstr, provider, ((IUnitConverter<TUnit>)_converter).Convert(value, rule.BaseUnit, rule.DisplayUnit), rule.DisplayUnit);
            }

            public string Format<TUnit>(object tag, double value, IFormatProvider provider, string format)
                where TUnit : struct, IConvertible
            {
                var formatter = (IUnitStringFormatter<TUnit>)_formatter;
                var rule = GetConversionRule<TUnit>(tag);
                string fstr = string.IsNullOrEmpty(rule.Format) ? format : rule.Format;
                fstr = fstr + rule.Precision.ToString();
                return formatter.Format(fstr, provider, ((IUnitConverter<TUnit>)_converter).Convert(value, rule.BaseUnit, rule.DisplayUnit), rule.DisplayUnit);
            }

            public void AddConversionRule(object tag, object rule)
            {
                _tagConversionRules[tag] = rule;
            }

            public ConversionRule<TUnit> GetConversionRule<TUnit>(object tag)
                where TUnit : struct, IConvertible
            {
                // A tag without its own rule falls back to the default rule for this unit type.
                // Tag rules are kept per registration, so the same tag can map to different rules
                // for different unit types.
                if (_tagConversionRules.ContainsKey(tag))
                {
                    // Rules are stored under typeof(TUnit) only by the generic methods taking
                    // ConversionRule<TUnit>, so this cast matches the registration's unit type.
                    return (ConversionRule<TUnit>)_tagConversionRules[tag];
                }
                else
                {
                    return GetDefaultConversionRule<TUnit>();
                }
            }

            public ConversionRule<TUnit> GetDefaultConversionRule<TUnit>()
                where TUnit : struct, IConvertible
            {
                return (ConversionRule<TUnit>)_defaultConversionRule;
            }
        }
    }
}
