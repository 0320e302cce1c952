/*
 * Converts, formats and abbreviates values of any unit enum through a static registry keyed by the
 * enum's type. The static constructor fills the registry once by reflection over the executing
 * assembly. It pairs each non-abstract direct subclass of UnitConverter<T> with the first matching
 * UnitInfo<T> subclass and wraps that info in a UnitStringFormatter<T>. Register can add or
 * replace entries later. Each lookup casts the stored object back to the interface for its unit
 * type and throws ArgumentException when the type has no entry.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace torronia.Toolkit.Measurement
{
	public sealed class Measure
	{
		/// <summary>
		/// ConcurrentDictionary lets Register replace entries while other threads read them.
		/// </summary>
		private static readonly ConcurrentDictionary<Type, MeasurementInfoCollection>
			measurementInfos;

		public static double Convert<TUnit>(double value, TUnit fromUnit, TUnit toUnit)
			where TUnit : struct, IConvertible
		{
			MeasurementInfoCollection collection;
			// For a struct TUnit, fromUnit.GetType() equals typeof(TUnit), the key Register uses;
			// e.g. MassUnit.Gram looks up typeof(MassUnit).
			if (measurementInfos.TryGetValue(fromUnit.GetType(), out collection))
				return ((IUnitConverter<TUnit>) collection.Converter).Convert(value, fromUnit, toUnit);
			throw new ArgumentException("No conversion defined for the type " + fromUnit.GetType());
		}

		public static string Format<TUnit>(string format, double value, TUnit unit)
			where TUnit : struct, IConvertible
		{
			return Format(format, null, value, unit);
		}

		public static string Format<TUnit>(string format, IFormatProvider formatProvider, double value, TUnit unit)
			where TUnit : struct, IConvertible
		{
			MeasurementInfoCollection collection;
			if (measurementInfos.TryGetValue(unit.GetType(), out collection))
				return ((UnitStringFormatter<TUnit>) collection.Formatter).Format(format, formatProvider, value, unit);
			throw new ArgumentException("No formatter defined for the type " + unit.GetType());
		}

		public static string ConvertAndFormat<TUnit>(double value, TUnit fromUnit, TUnit toUnit, string format)
			where TUnit : struct, IConvertible
		{
			// The converted value is formatted in toUnit, the unit it is now expressed in.
			return Format(format, null, Convert(value, fromUnit, toUnit), toUnit);
		}

		public static string ConvertAndFormat<TUnit>(double value, TUnit fromUnit, TUnit toUnit, string format,
			IFormatProvider formatProvider)
			where TUnit : struct, IConvertible
		{
			return Format(format, formatProvider, Convert(value, fromUnit, toUnit), toUnit);
		}

		public static string GetAbbreviation<TUnit>(TUnit unit)
			where TUnit : struct, IConvertible
		{
			MeasurementInfoCollection collection;
			if (measurementInfos.TryGetValue(unit.GetType(), out collection))
				return ((IUnitInfo<TUnit>) collection.Info).GetAbbreviation(unit);
			throw new ArgumentException("No unit information defined for the type " + unit.GetType());
		}

		public static void Register<TUnit>(IUnitConverter<TUnit> converter, IUnitInfo<TUnit> unitInfo)
			where TUnit : struct, IConvertible
		{
			if (converter == null)
				throw new ArgumentNullException("converter");
			if (unitInfo == null)
				throw new ArgumentNullException("unitInfo");

			// The indexer overwrites any existing entry for TUnit, including one found by the
			// static scan, and the formatter is always built from the given unitInfo.
			measurementInfos[typeof (TUnit)] = new MeasurementInfoCollection(converter,
				new UnitStringFormatter<TUnit>(unitInfo), unitInfo);
		}

		static Measure()
		{
			measurementInfos = new ConcurrentDictionary<Type, MeasurementInfoCollection>();

			Type[] derivedTypes = Assembly.GetExecutingAssembly().GetTypes();
			for (int i = 0; i < derivedTypes.Length; i++)
			{
				Type type = derivedTypes[i];
				// Only classes whose immediate base is UnitConverter<> match, so a class deriving
				// from another converter subclass is skipped.
				if (type.BaseType != null && type.BaseType.IsGenericType &&
				    type.BaseType.GetGenericTypeDefinition() == typeof (UnitConverter<>) && !type.IsAbstract)
				{
					Type mainType = type.BaseType.GetGenericArguments()[0];
					// All types are rescanned for each converter; FirstOrDefault takes the first
					// matching info class, and a converter without one gets no entry.
					Type derivedInfo = Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(x => x.BaseType != null &&
					                                                                                  x.BaseType.IsGenericType &&
					                                                                                  x.BaseType.GetGenericTypeDefinition() ==
					                                                                                  typeof (UnitInfo<>) &&
					                                                                                  !x.IsAbstract &&
					                                                                                  x.BaseType.GetGenericArguments()[0] ==
					                                                                                  mainType);
					if (derivedInfo == null)
						continue;

					object info = Activator.CreateInstance(derivedInfo);
					// The info object is the single argument passed to the UnitStringFormatter<T>
					// constructor.
					object formatter = (info != null)
						? Activator.CreateInstance(typeof (UnitStringFormatter<>).MakeGenericType(mainType), info)
						: null;
					object convertor = Activator.CreateInstance(type);

					if (convertor == null || formatter == null)
						continue;

					// If two converters share a unit type, the one later in GetTypes order
					// replaces the earlier entry.
					measurementInfos[mainType] = new MeasurementInfoCollection(convertor, formatter, info);
				}
			}
		}

		/// <summary>
		/// Holds the three objects untyped because one dictionary serves every unit type; each
		/// entry is built for a single T, the same type the lookups cast to.
		/// </summary>
		private struct MeasurementInfoCollection
		{
			private readonly object converter;
			private readonly object formatter;
			private readonly object info;

			public MeasurementInfoCollection(object converter, object formatter, object info)
			{
				this.converter = converter;
				this.formatter = formatter;
				this.info = info;
			}

			public object Converter
			{
				get { return converter; }
			}

			public object Formatter
			{
				get { return formatter; }
			}

			public object Info
			{
				get { return info; }
			}
		}
	}
}
