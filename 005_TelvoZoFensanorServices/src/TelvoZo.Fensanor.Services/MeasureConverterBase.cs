/*
 * Converts numbers for many physical quantities between a stored base unit and a chosen display
 * unit, in both directions. For each quantity an instance holds a base unit, a display unit and a
 * decimal precision, all set by callers through plain properties. ConvertX methods take a
 * base-unit double and pass it to Measure.ConvertAndFormat with a format string from GetFormat,
 * yielding display text. BackConvertX methods pull the first number out of display text with a
 * regex built from the decimal separator, optionally round it to the display precision, and then
 * call Measure.Convert from the display unit to the base unit. The constructor has to run first,
 * because it sets the separator and the regex from the current thread's culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using torronia.Toolkit.Measurement;

namespace TelvoZo.Fensanor.Services
{
    /// <summary>
    /// Every member is an instance member, so each converter object carries its own unit choices,
    /// precisions and separator, and settings on one instance never affect another. The Obsolete
    /// attribute has only a message, so each use of the class gives a compiler warning, not an
    /// error.
    /// </summary>
    [Obsolete("This class is deprecated. Use class torronia.Toolkit.Measurement.MeasureStringConverter instead.")]
    public class MeasureConverterBase
    {
        #region Backing fields
        /// <summary>
        /// Holds the decimal separator text. Only the DecimalSeparator setter writes it, and that
        /// setter also rebuilds _valueRegEx, so the field and the regex describe the same
        /// separator. Both extraction methods read it back through the property to swap it for a
        /// dot before parsing.
        /// </summary>
        private string _decimalSeparator;

        /// <summary>
        /// Read only by GetFormat, and only when a unit is to be appended. It is false until a
        /// caller sets it, so by default unit-appending formats get the SF prefix.
        /// </summary>
        private bool _appendUnitWithSpace;
        /// <summary>
        /// Compiled from the separator in the DecimalSeparator setter and used by both extraction
        /// methods. It stays null until that setter first runs, which the constructor does.
        /// </summary>
        private Regex _valueRegEx;
        /// <summary>
        /// When true, each BackConvertX rounds the parsed display number to that quantity's
        /// precision before converting. It is false by default, so parsed digits pass through
        /// unrounded.
        /// </summary>
        private bool _autoRoundOnBackConvert;

        // Acceleration
        private AccelerationUnit _accelerationBaseUnit;
        /// <summary>
        /// Each quantity in this region keeps the same trio: a base unit for stored doubles, a
        /// display unit for text, and a precision that counts decimals. This class never assigns
        /// any of them itself, so each keeps its type's default until a caller sets it, and each
        /// precision starts at 0.
        /// </summary>
        private AccelerationUnit _accelerationDisplayUnit;
        /// <summary>
        /// Used twice: in the format string that GetFormat builds for ConvertAcceleration, and in
        /// Math.Round during back conversion. Shown text and re-read values therefore share one
        /// decimal count.
        /// </summary>
        private int _accelerationPrecision;

        // Length
        private LengthUnit _lengthBaseUnit;
        private LengthUnit _lengthDisplayUnit;
        /// <summary>
        /// Feeds both ConvertLength, through GetFormat, and the rounding in both BackConvertLength
        /// overloads.
        /// </summary>
        private int _lengthPrecision;

        // Area
        private AreaUnit _areaBaseUnit;
        private AreaUnit _areaDisplayUnit;
        /// <summary>
        /// At its default of 0, ConvertArea asks for whole numbers, and rounding on back conversion
        /// drops every decimal.
        /// </summary>
        private int _areaPrecision;

        // Force
        private ForceUnit _forceBaseUnit;
        private ForceUnit _forceDisplayUnit;
        /// <summary>
        /// Same double role as the other precisions: the decimals shown by ConvertForce and the
        /// rounding digits in BackConvertForce.
        /// </summary>
        private int _forcePrecision;

        // Force per Length
        private ForcePerLengthUnit _forcePerLengthBaseUnit;
        private ForcePerLengthUnit _forcePerLengthDisplayUnit;
        private int _forcePerLengthPrecision;

        // Moment
        private MomentUnit _momentBaseUnit;
        private MomentUnit _momentDisplayUnit;
        /// <summary>
        /// Read at call time by ConvertMoment and BackConvertMoment. Nothing caches it.
        /// </summary>
        private int _momentPrecision;

        // Angle
        private AngleUnit _angleBaseUnit;
        private AngleUnit _angleDisplayUnit;
        private int _anglePrecision;

        // Stress
        private StressUnit _stressBaseUnit;
        private StressUnit _stressDisplayUnit;
        /// <summary>
        /// Also used as the digits argument to Math.Round, so it has to stay between 0 and 15
        /// whenever AutoRoundOnBackConvert is on.
        /// </summary>
        private int _stressPrecision;

        // Temperature
        private TemperatureUnit _temperatureBaseUnit;
        private TemperatureUnit _temperatureDisplayUnit;
        private int _temperaturePrecision;

        // Moment of Inertia
        private MomentOfInertiaUnit _momentOfInertiaBaseUnit;
        private MomentOfInertiaUnit _momentOfInertiaDisplayUnit;
        /// <summary>
        /// Counts decimals in MomentOfInertiaDisplayUnit, not in the base unit.
        /// </summary>
        private int _momentOfInertiaPrecision;

        // Moment per Length
        private MomentPerLengthUnit _momentPerLengthBaseUnit;
        private MomentPerLengthUnit _momentPerLengthDisplayUnit;
        private int _momentPerLengthPrecision;

        // Moment of Inertia per Length
        private MomentOfInertiaPerLengthUnit _momentOfInertiaPerLengthBaseUnit;
        private MomentOfInertiaPerLengthUnit _momentOfInertiaPerLengthDisplayUnit;
        private int _momentOfInertiaPerLengthPrecision;

        // Length per Force
        private LengthPerForceUnit _lengthPerForceBaseUnit;
        private LengthPerForceUnit _lengthPerForceDisplayUnit;
        private int _lengthPerForcePrecision;

        // Mass per Unit Area
        private MassPerUnitAreaUnit _massPerUnitAreaBaseUnit;
        private MassPerUnitAreaUnit _massPerUnitAreaDisplayUnit;
        /// <summary>
        /// Shared by ConvertMassPerUnitArea and both BackConvertMassPerUnitArea overloads.
        /// </summary>
        private int _massPerUnitAreaPrecision;

        // Volume
        private VolumeUnit _volumeBaseUnit;
        private VolumeUnit _volumeDisplayUnit;
        private int _volumePrecision;

        // Thermal Conductance
        private ThermalConductanceUnit _thermalConductanceBaseUnit;
        private ThermalConductanceUnit _thermalConductanceDisplayUnit;
        private int _thermalConductancePrecision;

        // Thermal Conductivity
        private ThermalConductivityUnit _thermalConductivityBaseUnit;
        private ThermalConductivityUnit _thermalConductivityDisplayUnit;
        private int _thermalConductivityPrecision;

        // Heat Loss Coeff.
        private HeatLossCoefficientUnit _heatLossCoefficientBaseUnit;
        private HeatLossCoefficientUnit _heatLossCoefficientDisplayUnit;
        /// <summary>
        /// Heat loss coefficient precision, read in both directions like the others.
        /// </summary>
        private int _heatLossCoefficientPrecision;

        // Point Stiffness
        private PointStiffnessUnit _pointStiffnessBaseUnit;
        private PointStiffnessUnit _pointStiffnessDisplayUnit;
        private int _pointStiffnessPrecision;

        // Line Stiffness
        private LineStiffnessUnit _lineStiffnessBaseUnit;
        private LineStiffnessUnit _lineStiffnessDisplayUnit;
        private int _lineStiffnessPrecision;

        // Rotational Line Stiffness
        private RotationalLineStiffnessUnit _rotationalLineStiffnessBaseUnit;
        private RotationalLineStiffnessUnit _rotationalLineStiffnessDisplayUnit;
        private int _rotationalLineStiffnessPrecision;

        // Specific Weight
        private SpecificWeightUnit _specificWeightBaseUnit;
        private SpecificWeightUnit _specificWeightDisplayUnit;
        /// <summary>
        /// Applies to specific weight text in display units only.
        /// </summary>
        private int _specificWeightPrecision;

        // Time
        private TimeUnit _timeBaseUnit;
        private TimeUnit _timeDisplayUnit;
        private int _timePrecision;

        // Mass
        private MassUnit _massBaseUnit;
        private MassUnit _massDisplayUnit;
        private int _massPrecision;

        // Mass Per Length
        private MassPerLengthUnit _massPerLengthBaseUnit;
        private MassPerLengthUnit _massPerLengthDisplayUnit;
        private int _massPerLengthPrecision;

        // Warping Constant
        private WarpingConstantUnit _warpingConstantBaseUnit;
        private WarpingConstantUnit _warpingConstantDisplayUnit;
        /// <summary>
        /// Warping constant precision. The rounding in BackConvertWarpingConstant and the format in
        /// ConvertWarpingConstant both read it.
        /// </summary>
        private int _warpingConstantPrecision;
        #endregion

        #region Constructor & destructor
        /// <summary>
        /// Reads the separator from the calling thread's current culture once, and sets it through
        /// the DecimalSeparator setter so the regex gets built too. Later culture changes on that
        /// thread do not reach this instance unless DecimalSeparator is assigned again. For
        /// example, under a culture whose separator is a comma, "2,5" parses as 2.5, but "2.5"
        /// reads back as 2, because the match stops at the dot.
        /// </summary>
        public MeasureConverterBase()
        {
            // Get the locale decimal separator
            DecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }
        #endregion

        #region Miscellaneous public properties
        /// <summary>
        /// Chooses between the two unit-appending prefixes in GetFormat: true gives a plain F
        /// prefix and false gives SF. It has no effect when a ConvertX call passes
        /// appendAbbreviation as false, since that path uses VF.
        /// </summary>
        public bool AppendUnitWithSpace
        {
            get
            {
                return _appendUnitWithSpace;
            }
            set
            {
                _appendUnitWithSpace = value;
            }
        }

        /// <summary>
        /// Switches every BackConvertX overload between rounding first and converting the raw
        /// parsed number. It is read on each call, so changing it affects the next call at once.
        /// </summary>
        public bool AutoRoundOnBackConvert
        {
            get
            {
                return _autoRoundOnBackConvert;
            }

            set
            {
                _autoRoundOnBackConvert = value;
            }
        }
        #endregion

        #region Unit properties
        /// <summary>
        /// Unit in which acceleration values are stored and passed around as doubles.
        /// ConvertAcceleration converts from it, and both BackConvertAcceleration overloads convert
        /// into it.
        /// </summary>
        public AccelerationUnit AccelerationBaseUnit
        {
            get
            {
                return _accelerationBaseUnit;
            }
            set
            {
                _accelerationBaseUnit = value;
            }
        }

        /// <summary>
        /// ConvertAcceleration converts into this unit. BackConvertAcceleration assumes the parsed
        /// number is already in it, whatever unit text the string carries.
        /// </summary>
        public AccelerationUnit AccelerationDisplayUnit
        {
            get
            {
                return _accelerationDisplayUnit;
            }
            set
            {
                _accelerationDisplayUnit = value;
            }
        }

        /// <summary>
        /// No range check is done. The value goes straight into the format string and, when
        /// rounding is on, into Math.Round, which throws ArgumentOutOfRangeException for digits
        /// outside 0 to 15.
        /// </summary>
        public int AccelerationPrecision
        {
            get
            {
                return _accelerationPrecision;
            }

            set
            {
                _accelerationPrecision = value;
            }
        }

        /// <summary>
        /// The setter only stores the value. Changing the base unit does not rescale numbers held
        /// elsewhere; it only changes how later ConvertLength and BackConvertLength calls read and
        /// produce doubles.
        /// </summary>
        public LengthUnit LengthBaseUnit
        {
            get
            {
                return _lengthBaseUnit;
            }
            set
            {
                _lengthBaseUnit = value;
            }
        }

        /// <summary>
        /// Swapping the display unit between a ConvertLength call and the matching
        /// BackConvertLength call changes the result, because the text is then read back as if it
        /// were in the new display unit.
        /// </summary>
        public LengthUnit LengthDisplayUnit
        {
            get
            {
                return _lengthDisplayUnit;
            }
            set
            {
                _lengthDisplayUnit = value;
            }
        }

        /// <summary>
        /// With LengthPrecision 3, GetFormat yields F3, SF3 or VF3 for ConvertLength. With rounding
        /// on, BackConvertLength turns a typed 1.23456 into 1.235 before converting.
        /// </summary>
        public int LengthPrecision
        {
            get
            {
                return _lengthPrecision;
            }

            set
            {
                _lengthPrecision = value;
            }
        }

        /// <summary>
        /// Area base unit: the unit of the doubles that ConvertArea takes and BackConvertArea
        /// returns.
        /// </summary>
        public AreaUnit AreaBaseUnit
        {
            get
            {
                return _areaBaseUnit;
            }
            set
            {
                _areaBaseUnit = value;
            }
        }

        public AreaUnit AreaDisplayUnit
        {
            get
            {
                return _areaDisplayUnit;
            }
            set
            {
                _areaDisplayUnit = value;
            }
        }

        /// <summary>
        /// Example with precision 0 and rounding on: Math.Round's default half-to-even rule turns a
        /// typed "12.5" into 12 and "13.5" into 14 before the area conversion.
        /// </summary>
        public int AreaPrecision
        {
            get
            {
                return _areaPrecision;
            }

            set
            {
                _areaPrecision = value;
            }
        }

        /// <summary>
        /// Force base unit. Values that callers store should be in this unit, because ConvertForce
        /// treats baseValue as such.
        /// </summary>
        public ForceUnit ForceBaseUnit
        {
            get
            {
                return _forceBaseUnit;
            }
            set
            {
                _forceBaseUnit = value;
            }
        }

        /// <summary>
        /// Typed force text is read in this unit. The regex skips any unit suffix, so "5 N" and "5
        /// kN" both yield 5 in ForceDisplayUnit.
        /// </summary>
        public ForceUnit ForceDisplayUnit
        {
            get
            {
                return _forceDisplayUnit;
            }
            set
            {
                _forceDisplayUnit = value;
            }
        }

        public int ForcePrecision
        {
            get
            {
                return _forcePrecision;
            }

            set
            {
                _forcePrecision = value;
            }
        }

        /// <summary>
        /// Base unit for force per length, used as the source in ConvertForcePerLength and the
        /// target in BackConvertForcePerLength.
        /// </summary>
        public ForcePerLengthUnit ForcePerLengthBaseUnit
        {
            get
            {
                return _forcePerLengthBaseUnit;
            }
            set
            {
                _forcePerLengthBaseUnit = value;
            }
        }

        public ForcePerLengthUnit ForcePerLengthDisplayUnit
        {
            get
            {
                return _forcePerLengthDisplayUnit;
            }
            set
            {
                _forcePerLengthDisplayUnit = value;
            }
        }

        /// <summary>
        /// At 0, the default, ConvertForcePerLength shows whole numbers, and with rounding on the
        /// back conversion drops all decimals.
        /// </summary>
        public int ForcePerLengthPrecision
        {
            get
            {
                return _forcePerLengthPrecision;
            }

            set
            {
                _forcePerLengthPrecision = value;
            }
        }

        /// <summary>
        /// Moment base unit. It is independent of the force and length units, and nothing here
        /// keeps them consistent with one another.
        /// </summary>
        public MomentUnit MomentBaseUnit
        {
            get
            {
                return _momentBaseUnit;
            }
            set
            {
                _momentBaseUnit = value;
            }
        }

        /// <summary>
        /// Moment display unit. The two directions use it in opposite roles: target in
        /// ConvertMoment and source in BackConvertMoment.
        /// </summary>
        public MomentUnit MomentDisplayUnit
        {
            get
            {
                return _momentDisplayUnit;
            }
            set
            {
                _momentDisplayUnit = value;
            }
        }

        public int MomentPrecision
        {
            get
            {
                return _momentPrecision;
            }

            set
            {
                _momentPrecision = value;
            }
        }

        /// <summary>
        /// Angle base unit. Stored angles are in this unit, whatever unit the user sees.
        /// </summary>
        public AngleUnit AngleBaseUnit
        {
            get
            {
                return _angleBaseUnit;
            }

            set
            {
                _angleBaseUnit = value;
            }
        }

        public AngleUnit AngleDisplayUnit
        {
            get
            {
                return _angleDisplayUnit;
            }

            set
            {
                _angleDisplayUnit = value;
            }
        }

        /// <summary>
        /// Angle decimals are counted in the display unit, so the same precision gives a different
        /// absolute resolution for each display unit chosen.
        /// </summary>
        public int AnglePrecision
        {
            get
            {
                return _anglePrecision;
            }

            set
            {
                _anglePrecision = value;
            }
        }

        /// <summary>
        /// Stress base unit, the unit of doubles going into ConvertStress and coming out of
        /// BackConvertStress.
        /// </summary>
        public StressUnit StressBaseUnit
        {
            get
            {
                return _stressBaseUnit;
            }

            set
            {
                _stressBaseUnit = value;
            }
        }

        /// <summary>
        /// Stress display unit. Typed stress text is read in this unit, regardless of any suffix in
        /// the text.
        /// </summary>
        public StressUnit StressDisplayUnit
        {
            get
            {
                return _stressDisplayUnit;
            }

            set
            {
                _stressDisplayUnit = value;
            }
        }

        public int StressPrecision
        {
            get
            {
                return _stressPrecision;
            }

            set
            {
                _stressPrecision = value;
            }
        }

        /// <summary>
        /// Temperature base unit. Stored temperatures, and defaultValue in the defaulting
        /// BackConvertTemperature overload, must be in this unit.
        /// </summary>
        public TemperatureUnit TemperatureBaseUnit
        {
            get
            {
                return _temperatureBaseUnit;
            }

            set
            {
                _temperatureBaseUnit = value;
            }
        }


        /// <summary>
        /// Temperature display unit. Whatever relation Measure.Convert applies between the two
        /// temperature units is applied to the already rounded display number.
        /// </summary>
        public TemperatureUnit TemperatureDisplayUnit
        {
            get
            {
                return _temperatureDisplayUnit;
            }

            set
            {
                _temperatureDisplayUnit = value;
            }
        }

        public int TemperaturePrecision
        {
            get
            {
                return _temperaturePrecision;
            }

            set
            {
                _temperaturePrecision = value;
            }
        }

        /// <summary>
        /// Moment of inertia base unit, set independently of the length units.
        /// </summary>
        public MomentOfInertiaUnit MomentOfInertiaBaseUnit
        {
            get
            {
                return _momentOfInertiaBaseUnit;
            }

            set
            {
                _momentOfInertiaBaseUnit = value;
            }
        }

        public MomentOfInertiaUnit MomentOfInertiaDisplayUnit
        {
            get
            {
                return _momentOfInertiaDisplayUnit;
            }

            set
            {
                _momentOfInertiaDisplayUnit = value;
            }
        }

        /// <summary>
        /// Decimals for moment of inertia display text and for the back-conversion rounding.
        /// </summary>
        public int MomentOfInertiaPrecision
        {
            get
            {
                return _momentOfInertiaPrecision;
            }

            set
            {
                _momentOfInertiaPrecision = value;
            }
        }

        /// <summary>
        /// Moment per length base unit, the source unit in ConvertMomentPerLength.
        /// </summary>
        public MomentPerLengthUnit MomentPerLengthBaseUnit
        {
            get
            {
                return _momentPerLengthBaseUnit;
            }

            set
            {
                _momentPerLengthBaseUnit = value;
            }
        }

        public MomentPerLengthUnit MomentPerLengthDisplayUnit
        {
            get
            {
                return _momentPerLengthDisplayUnit;
            }

            set
            {
                _momentPerLengthDisplayUnit = value;
            }
        }

        /// <summary>
        /// Read on each call by ConvertMomentPerLength and both BackConvertMomentPerLength
        /// overloads.
        /// </summary>
        public int MomentPerLengthPrecision
        {
            get
            {
                return _momentPerLengthPrecision;
            }

            set
            {
                _momentPerLengthPrecision = value;
            }
        }

        /// <summary>
        /// Base unit for moment of inertia per length, the target unit of its back conversions.
        /// </summary>
        public MomentOfInertiaPerLengthUnit MomentOfInertiaPerLengthBaseUnit
        {
            get
            {
                return _momentOfInertiaPerLengthBaseUnit;
            }

            set
            {
                _momentOfInertiaPerLengthBaseUnit = value;
            }
        }

        /// <summary>
        /// Display unit for moment of inertia per length, the unit assumed for typed text.
        /// </summary>
        public MomentOfInertiaPerLengthUnit MomentOfInertiaPerLengthDisplayUnit
        {
            get
            {
                return _momentOfInertiaPerLengthDisplayUnit;
            }

            set
            {
                _momentOfInertiaPerLengthDisplayUnit = value;
            }
        }

        public int MomentOfInertiaPerLengthPrecision
        {
            get
            {
                return _momentOfInertiaPerLengthPrecision;
            }

            set
            {
                _momentOfInertiaPerLengthPrecision = value;
            }
        }

        /// <summary>
        /// Length per force base unit, set separately from the length and force units.
        /// </summary>
        public LengthPerForceUnit LengthPerForceBaseUnit
        {
            get
            {
                return _lengthPerForceBaseUnit;
            }

            set
            {
                _lengthPerForceBaseUnit = value;
            }
        }

        public LengthPerForceUnit LengthPerForceDisplayUnit
        {
            get
            {
                return _lengthPerForceDisplayUnit;
            }

            set
            {
                _lengthPerForceDisplayUnit = value;
            }
        }

        /// <summary>
        /// Precision for length per force display and rounding.
        /// </summary>
        public int LengthPerForcePrecision
        {
            get
            {
                return _lengthPerForcePrecision;
            }

            set
            {
                _lengthPerForcePrecision = value;
            }
        }

        /// <summary>
        /// Mass per unit area base unit.
        /// </summary>
        public MassPerUnitAreaUnit MassPerUnitAreaBaseUnit
        {
            get
            {
                return _massPerUnitAreaBaseUnit;
            }

            set
            {
                _massPerUnitAreaBaseUnit = value;
            }
        }

        /// <summary>
        /// Display unit in which BackConvertMassPerUnitArea reads its parsed number.
        /// </summary>
        public MassPerUnitAreaUnit MassPerUnitAreaDisplayUnit
        {
            get
            {
                return _massPerUnitAreaDisplayUnit;
            }

            set
            {
                _massPerUnitAreaDisplayUnit = value;
            }
        }

        public int MassPerUnitAreaPrecision
        {
            get
            {
                return _massPerUnitAreaPrecision;
            }

            set
            {
                _massPerUnitAreaPrecision = value;
            }
        }

        /// <summary>
        /// Volume base unit.
        /// </summary>
        public VolumeUnit VolumeBaseUnit
        {
            get
            {
                return _volumeBaseUnit;
            }

            set
            {
                _volumeBaseUnit = value;
            }
        }

        public VolumeUnit VolumeDisplayUnit
        {
            get
            {
                return _volumeDisplayUnit;
            }

            set
            {
                _volumeDisplayUnit = value;
            }
        }

        /// <summary>
        /// Volume decimals, shared by the formatting and rounding directions.
        /// </summary>
        public int VolumePrecision
        {
            get
            {
                return _volumePrecision;
            }

            set
            {
                _volumePrecision = value;
            }
        }

        /// <summary>
        /// Thermal conductance base unit.
        /// </summary>
        public ThermalConductanceUnit ThermalConductanceBaseUnit
        {
            get
            {
                return _thermalConductanceBaseUnit;
            }

            set
            {
                _thermalConductanceBaseUnit = value;
            }
        }

        public ThermalConductanceUnit ThermalConductanceDisplayUnit
        {
            get
            {
                return _thermalConductanceDisplayUnit;
            }

            set
            {
                _thermalConductanceDisplayUnit = value;
            }
        }

        /// <summary>
        /// Thermal conductance precision, used by ConvertThermalConductance and both
        /// BackConvertThermalConductance overloads.
        /// </summary>
        public int ThermalConductancePrecision
        {
            get
            {
                return _thermalConductancePrecision;
            }

            set
            {
                _thermalConductancePrecision = value;
            }
        }

        /// <summary>
        /// Thermal conductivity base unit.
        /// </summary>
        public ThermalConductivityUnit ThermalConductivityBaseUnit
        {
            get
            {
                return _thermalConductivityBaseUnit;
            }

            set
            {
                _thermalConductivityBaseUnit = value;
            }
        }

        public ThermalConductivityUnit ThermalConductivityDisplayUnit
        {
            get
            {
                return _thermalConductivityDisplayUnit;
            }

            set
            {
                _thermalConductivityDisplayUnit = value;
            }
        }

        /// <summary>
        /// Thermal conductivity precision. It must stay within Math.Round's 0 to 15 range when
        /// rounding is on.
        /// </summary>
        public int ThermalConductivityPrecision
        {
            get
            {
                return _thermalConductivityPrecision;
            }

            set
            {
                _thermalConductivityPrecision = value;
            }
        }

        /// <summary>
        /// Heat loss coefficient base unit.
        /// </summary>
        public HeatLossCoefficientUnit HeatLossCoefficientBaseUnit
        {
            get
            {
                return _heatLossCoefficientBaseUnit;
            }

            set
            {
                _heatLossCoefficientBaseUnit = value;
            }
        }

        /// <summary>
        /// Heat loss coefficient display unit, the source unit for both back conversions.
        /// </summary>
        public HeatLossCoefficientUnit HeatLossCoefficientDisplayUnit
        {
            get
            {
                return _heatLossCoefficientDisplayUnit;
            }

            set
            {
                _heatLossCoefficientDisplayUnit = value;
            }
        }

        public int HeatLossCoefficientPrecision
        {
            get
            {
                return _heatLossCoefficientPrecision;
            }

            set
            {
                _heatLossCoefficientPrecision = value;
            }
        }

        /// <summary>
        /// Point stiffness base unit.
        /// </summary>
        public PointStiffnessUnit PointStiffnessBaseUnit
        {
            get
            {
                return _pointStiffnessBaseUnit;
            }

            set
            {
                _pointStiffnessBaseUnit = value;
            }
        }

        public PointStiffnessUnit PointStiffnessDisplayUnit
        {
            get
            {
                return _pointStiffnessDisplayUnit;
            }

            set
            {
                _pointStiffnessDisplayUnit = value;
            }
        } 

        /// <summary>
        /// Point stiffness precision, read by its converter and both back conversions.
        /// </summary>
        public int PointStiffnessPrecision
        {
            get
            {
                return _pointStiffnessPrecision;
            }

            set
            {
                _pointStiffnessPrecision = value;
            }
        }

        /// <summary>
        /// Line stiffness base unit.
        /// </summary>
        public LineStiffnessUnit LineStiffnessBaseUnit
        {
            get
            {
                return _lineStiffnessBaseUnit;
            }

            set
            {
                _lineStiffnessBaseUnit = value;
            }
        }

        public LineStiffnessUnit LineStiffnessDisplayUnit
        {
            get
            {
                return _lineStiffnessDisplayUnit;
            }

            set
            {
                _lineStiffnessDisplayUnit = value;
            }
        }

        /// <summary>
        /// Line stiffness decimals for display and back-conversion rounding.
        /// </summary>
        public int LineStiffnessPrecision
        {
            get
            {
                return _lineStiffnessPrecision;
            }

            set
            {
                _lineStiffnessPrecision = value;
            }
        }

        /// <summary>
        /// Rotational line stiffness base unit, shared by ConvertRotationalLineStiffness and both
        /// back conversions.
        /// </summary>
        public RotationalLineStiffnessUnit RotationalLineStiffnessBaseUnit
        {
            get
            {
                return _rotationalLineStiffnessBaseUnit;
            }

            set
            {
                _rotationalLineStiffnessBaseUnit = value;
            }
        }

        public RotationalLineStiffnessUnit RotationalLineStiffnessDisplayUnit
        {
            get
            {
                return _rotationalLineStiffnessDisplayUnit;
            }

            set
            {
                _rotationalLineStiffnessDisplayUnit = value;
            }
        }

        /// <summary>
        /// The same precision serves BackConvertRotationlLineStiffness,
        /// BackConvertRotationalLineStiffness and ConvertRotationalLineStiffness.
        /// </summary>
        public int RotationalLineStiffnessPrecision
        {
            get
            {
                return _rotationalLineStiffnessPrecision;
            }

            set
            {
                _rotationalLineStiffnessPrecision = value;
            }
        }

        /// <summary>
        /// Specific weight base unit.
        /// </summary>
        public SpecificWeightUnit SpecificWeightBaseUnit
        {
            get
            {
                return _specificWeightBaseUnit;
            }

            set
            {
                _specificWeightBaseUnit = value;
            }
        }

        public SpecificWeightUnit SpecificWeightDisplayUnit
        {
            get
            {
                return _specificWeightDisplayUnit;
            }

            set
            {
                _specificWeightDisplayUnit = value;
            }
        }

        /// <summary>
        /// Specific weight decimals for display and rounding.
        /// </summary>
        public int SpecificWeightPrecision
        {
            get
            {
                return _specificWeightPrecision;
            }

            set
            {
                _specificWeightPrecision = value;
            }
        }

        /// <summary>
        /// Time base unit.
        /// </summary>
        public TimeUnit TimeBaseUnit
        {
            get
            {
                return _timeBaseUnit;
            }

            set
            {
                _timeBaseUnit = value;
            }
        }

        public TimeUnit TimeDisplayUnit
        {
            get
            {
                return _timeDisplayUnit;
            }

            set
            {
                _timeDisplayUnit = value;
            }
        }

        /// <summary>
        /// Time precision. At 0 with rounding on, fractional times typed by users are rounded to
        /// whole display units.
        /// </summary>
        public int TimePrecision
        {
            get
            {
                return _timePrecision;
            }

            set
            {
                _timePrecision = value;
            }
        }

        /// <summary>
        /// Mass base unit.
        /// </summary>
        public MassUnit MassBaseUnit
        {
            get
            {
                return _massBaseUnit;
            }

            set
            {
                _massBaseUnit = value;
            }
        }

        public MassUnit MassDisplayUnit
        {
            get
            {
                return _massDisplayUnit;
            }

            set
            {
                _massDisplayUnit = value;
            }
        }

        /// <summary>
        /// Mass precision for both directions.
        /// </summary>
        public int MassPrecision
        {
            get
            {
                return _massPrecision;
            }

            set
            {
                _massPrecision = value;
            }
        }

        /// <summary>
        /// Mass per length base unit.
        /// </summary>
        public MassPerLengthUnit MassPerLengthBaseUnit
        {
            get
            {
                return _massPerLengthBaseUnit;
            }

            set
            {
                _massPerLengthBaseUnit = value;
            }
        }

        public MassPerLengthUnit MassPerLengthDisplayUnit
        {
            get
            {
                return _massPerLengthDisplayUnit;
            }

            set
            {
                _massPerLengthDisplayUnit = value;
            }
        }

        /// <summary>
        /// Mass per length precision, read by ConvertMassPerLength and both back conversions.
        /// </summary>
        public int MassPerLengthPrecision
        {
            get
            {
                return _massPerLengthPrecision;
            }

            set
            {
                _massPerLengthPrecision = value;
            }
        }

        /// <summary>
        /// Warping constant base unit, the target of BackConvertWarpingConstant and the source of
        /// ConvertWarpingConstant.
        /// </summary>
        public WarpingConstantUnit WarpingConstantBaseUnit
        {
            get
            {
                return _warpingConstantBaseUnit;
            }

            set
            {
                _warpingConstantBaseUnit = value;
            }
        }

        public WarpingConstantUnit WarpingConstantDisplayUnit
        {
            get
            {
                return _warpingConstantDisplayUnit;
            }

            set
            {
                _warpingConstantDisplayUnit = value;
            }
        }

        /// <summary>
        /// Warping constant precision. It is read only by ConvertWarpingConstant and the defaulting
        /// BackConvertWarpingConstant.
        /// </summary>
        public int WarpingConstantPrecision
        {
            get
            {
                return _warpingConstantPrecision;
            }

            set
            {
                _warpingConstantPrecision = value;
            }
        }
        #endregion

        #region Value manipulation
        /// <summary>
        /// Setting this property rebuilds the parsing regex, so it is the only way to change which
        /// separator the BackConvertX methods accept. It affects parsing only: this class never
        /// passes it to Measure.ConvertAndFormat, so the separator in ConvertX output is not set
        /// from here.
        /// </summary>
        public string DecimalSeparator
        {
            get
            {
                return _decimalSeparator;
            }
            set
            {
                // The value must be non-null, because a null makes Regex.Escape throw
                // ArgumentNullException.
                _decimalSeparator = value;
                // The pattern has three alternatives, each with an optional leading sign: optional
                // digits, the separator, then at least one digit (".5"); at least one digit, the
                // separator, then optional digits ("7."); or digits alone ("42"). Regex.Escape
                // makes a separator such as "." match literally rather than any character. Every
                // alternative needs a digit. Match returns the leftmost hit, so with "." the text
                // "x -12.50 m" yields "-12.50".
                _valueRegEx = new Regex(@"((\+|-){0,1}\d{0,}" + Regex.Escape(_decimalSeparator) + @"\d{1,})|((\+|-){0,1}\d{1,}" + Regex.Escape(_decimalSeparator) + @"\d{0,})|((\+|-){0,1}\d{1,})");
            }
        }

        /// <summary>
        /// Gives the format to be used by the torronia.Toolkit.Measurement conversion methods
        /// </summary>
        /// <param name="precision">The value precision.</param>
        /// <param name="appendUnit">A boolean value indicating whether the unit should appended to the value.</param>
        protected string GetFormat(int precision, bool appendUnit)
        {
 	        // Builds one of three format strings from a prefix and the precision. With precision 2
 	        // it gives "F2" when a unit is appended and AppendUnitWithSpace is true, "SF2" when
 	        // that property is false, and "VF2" when no unit is appended. Measure.ConvertAndFormat
 	        // interprets them.
 	        if(appendUnit)
            {
                if (AppendUnitWithSpace)
                {
                    return "F" + precision.ToString();
                }
                else
                {
                    return "SF" + precision.ToString();
                }
            }
            else
            {
                // The value-only prefix ignores AppendUnitWithSpace entirely.
                return "VF" + precision.ToString();
            }
        }

        /// <summary>
        /// Extract a numeric value from a string
        /// </summary>
        protected Double ExtractNumericValue(string valueStr)
        {
            // Null, empty or whitespace-only text fails at once with a parameterless
            // FormatException, before the regex runs.
            if (string.IsNullOrWhiteSpace(valueStr))
            {
                throw new FormatException();
            }

            // Only the first number in the text is used. With separator "." the text "3.5 x 2"
            // gives 3.5, "1e3" gives 1 because the pattern has no exponent part, and "1,250.5"
            // gives 1 because group separators are not part of the pattern.
            Match match = _valueRegEx.Match(valueStr);
            if (match.Success)
            {
                // Swapping the culture separator for a dot and parsing with the invariant culture
                // makes the result independent of the thread culture at call time. With separator
                // ",", the match "-2,75" becomes "-2.75" and parses to -2.75.
                return Double.Parse(match.Value.Replace(DecimalSeparator, "."), CultureInfo.InvariantCulture);
            }
            else
            {
                // Text that contains no digit at all, such as "n/a", ends here.
                throw new FormatException();
            }
        }

        /// <summary>
        /// Tries the extract the numeric value form the given value string.
        /// </summary>
        protected bool TryExtractNumericValue(string valueStr, out double value)
        {
            // Works like ExtractNumericValue, but reports failure through the return value and
            // sets the out value to NaN on both failure paths instead of throwing.
            if (string.IsNullOrWhiteSpace(valueStr))
            {
                value = Double.NaN;
                return false;
            }

            // Same pattern as in ExtractNumericValue, so leading and trailing non-numeric text is
            // skipped here too.
            Match match = _valueRegEx.Match(valueStr);
            if (match.Success)
            {
                // Same separator swap and invariant parse as ExtractNumericValue. A match contains
                // at least one digit, so the string reaching Double.Parse is a signed decimal
                // number.
                value = Double.Parse(match.Value.Replace(DecimalSeparator, "."), CultureInfo.InvariantCulture);
                return true;
            }
            else
            {
                // Digit-free text lands here. NaN marks the value as unusable, and the false
                // return tells the caller not to use it.
                value = Double.NaN;
                return false;
            }
        }
        #endregion

        #region Convert a value of the specified unit to the active unit
        /// <summary>
        /// Back convert an acceleration to its base unit design unit.
        /// </summary>
        public double BackConvertAcceleration(string displayValue)
        {
            // Parses displayValue with ExtractNumericValue, so null, blank or digit-free text
            // throws FormatException whichever branch runs. With rounding on, the parsed number is
            // rounded in display units before Measure.Convert turns it from
            // AccelerationDisplayUnit into AccelerationBaseUnit.
            if (AutoRoundOnBackConvert)
            {
                // Rounding comes before conversion, while the number is still in display units, so
                // the cut uses the same decimal count that ConvertAcceleration shows.
                return Measure.Convert<AccelerationUnit>(Math.Round(ExtractNumericValue(displayValue), AccelerationPrecision), AccelerationDisplayUnit, AccelerationBaseUnit);
            }
            else
            {
                return Measure.Convert<AccelerationUnit>(ExtractNumericValue(displayValue), AccelerationDisplayUnit, AccelerationBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a length to its base unit design unit.
        /// </summary>
        public double BackConvertLength(string displayValue)
        {
            // Example with LengthPrecision 2 and rounding on: "0.004" rounds to 0, so a small
            // nonzero entry reaches Measure.Convert as zero.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<LengthUnit>(Math.Round(ExtractNumericValue(displayValue), LengthPrecision), LengthDisplayUnit, LengthBaseUnit);
            }
            else
            {
                // Without rounding, all parsed digits go through, so "1.23456" converts as 1.23456
                // even when ConvertLength would show only two decimals.
                return Measure.Convert<LengthUnit>(ExtractNumericValue(displayValue), LengthDisplayUnit, LengthBaseUnit);
            }
        }
        /// <summary>
        /// Back convert an area to its base unit design unit.
        /// </summary>
        public double BackConvertArea(string displayValue)
        {
            // The flag is checked first, but both branches call ExtractNumericValue, so bad text
            // throws however the flag is set.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<AreaUnit>(Math.Round(ExtractNumericValue(displayValue), AreaPrecision), AreaDisplayUnit, AreaBaseUnit);
            }
            else
            {
                return Measure.Convert<AreaUnit>(ExtractNumericValue(displayValue), AreaDisplayUnit, AreaBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a force to its base unit design unit.
        /// </summary>
        public double BackConvertForce(string displayValue)
        {
            // Math.Round rounds half to even, so with ForcePrecision 1 a typed 0.25 becomes 0.2,
            // not 0.3.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<ForceUnit>(Math.Round(ExtractNumericValue(displayValue), ForcePrecision), ForceDisplayUnit, ForceBaseUnit);
            }
            else
            {
                return Measure.Convert<ForceUnit>(ExtractNumericValue(displayValue), ForceDisplayUnit, ForceBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a force per length to its base unit design unit.
        /// </summary>
        public double BackConvertForcePerLength(string displayValue)
        {
            // With precision 0 and rounding on, "-2.5" becomes -2 under half-to-even rounding
            // before the conversion.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<ForcePerLengthUnit>(Math.Round(ExtractNumericValue(displayValue), ForcePerLengthPrecision), ForcePerLengthDisplayUnit, ForcePerLengthBaseUnit);
            }
            else
            {
                return Measure.Convert<ForcePerLengthUnit>(ExtractNumericValue(displayValue), ForcePerLengthDisplayUnit, ForcePerLengthBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a moment to its base unit design unit.
        /// </summary>
        public double BackConvertMoment(string displayValue)
        {
            // A sign is kept only when it touches the digits: "-4.2" gives -4.2, but "- 4.2" gives
            // 4.2, because the regex cannot attach the sign across the space.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<MomentUnit>(Math.Round(ExtractNumericValue(displayValue), MomentPrecision), MomentDisplayUnit, MomentBaseUnit);
            }
            else
            {
                return Measure.Convert<MomentUnit>(ExtractNumericValue(displayValue), MomentDisplayUnit, MomentBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a angle to its base unit design unit.
        /// </summary>
        public double BackConvertAngle(string displayValue)
        {
            // The rounding digits count decimals of AngleDisplayUnit, and the result is then
            // converted to AngleBaseUnit.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<AngleUnit>(Math.Round(ExtractNumericValue(displayValue), AnglePrecision), AngleDisplayUnit, AngleBaseUnit);
            }
            else
            {
                return Measure.Convert<AngleUnit>(ExtractNumericValue(displayValue), AngleDisplayUnit, AngleBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a stress to its base unit design unit.
        /// </summary>
        public double BackConvertStress(string displayValue)
        {
            // If StressPrecision is above 15 or negative and rounding is on, Math.Round throws
            // ArgumentOutOfRangeException here.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<StressUnit>(Math.Round(ExtractNumericValue(displayValue), StressPrecision), StressDisplayUnit, StressBaseUnit);
            }
            else
            {
                return Measure.Convert<StressUnit>(ExtractNumericValue(displayValue), StressDisplayUnit, StressBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a temperature to its base unit design unit.
        /// </summary>
        public double BackConvertTemperature(string displayValue)
        {
            // Whatever relation Measure.Convert applies between the temperature units, it receives
            // the already rounded display number.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<TemperatureUnit>(Math.Round(ExtractNumericValue(displayValue), TemperaturePrecision), TemperatureDisplayUnit, TemperatureBaseUnit);
            }
            else
            {
                return Measure.Convert<TemperatureUnit>(ExtractNumericValue(displayValue), TemperatureDisplayUnit, TemperatureBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a moment of inertia to its base unit design unit.
        /// </summary>
        public double BackConvertMomentOfInertia(string displayValue)
        {
            // A leading plus is accepted: "+120" matches the digits-only alternative and parses to
            // 120.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<MomentOfInertiaUnit>(Math.Round(ExtractNumericValue(displayValue), MomentOfInertiaPrecision), MomentOfInertiaDisplayUnit, MomentOfInertiaBaseUnit);
            }
            else
            {
                return Measure.Convert<MomentOfInertiaUnit>(ExtractNumericValue(displayValue), MomentOfInertiaDisplayUnit, MomentOfInertiaBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a moment per length to its base unit design unit.
        /// </summary>
        public double BackConvertMomentPerLength(string displayValue)
        {
            // "5." parses as 5: the second alternative accepts a separator with no digits after
            // it, and the invariant parse accepts the trailing dot.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<MomentPerLengthUnit>(Math.Round(ExtractNumericValue(displayValue), MomentPerLengthPrecision), MomentPerLengthDisplayUnit, MomentPerLengthBaseUnit);
            }
            else
            {
                return Measure.Convert<MomentPerLengthUnit>(ExtractNumericValue(displayValue), MomentPerLengthDisplayUnit, MomentPerLengthBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a moment of inertia per length to its base unit design unit.
        /// </summary>
        public double BackConvertMomentOfInertiaPerLength(string displayValue)
        {
            // ".75" parses as 0.75 through the first alternative, which allows no digits before
            // the separator.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<MomentOfInertiaPerLengthUnit>(Math.Round(ExtractNumericValue(displayValue), MomentOfInertiaPerLengthPrecision), MomentOfInertiaPerLengthDisplayUnit, MomentOfInertiaPerLengthBaseUnit);
            }
            else
            {
                return Measure.Convert<MomentOfInertiaPerLengthUnit>(ExtractNumericValue(displayValue), MomentOfInertiaPerLengthDisplayUnit, MomentOfInertiaPerLengthBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a length per force to its base unit design unit.
        /// </summary>
        public double BackConvertLengthPerForce(string displayValue)
        {
            // Group separators are not understood: with separator "." the text "1,250.5" yields
            // only 1 before conversion.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<LengthPerForceUnit>(Math.Round(ExtractNumericValue(displayValue), LengthPerForcePrecision), LengthPerForceDisplayUnit, LengthPerForceBaseUnit);
            }
            else
            {
                return Measure.Convert<LengthPerForceUnit>(ExtractNumericValue(displayValue), LengthPerForceDisplayUnit, LengthPerForceBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a mass per unit area to its base unit design unit.
        /// </summary>
        public double BackConvertMassPerUnitArea(string displayValue)
        {
            // Leading text is skipped: "approx 7.8" yields 7.8, since the regex searches the
            // string and is not anchored at its start.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<MassPerUnitAreaUnit>(Math.Round(ExtractNumericValue(displayValue), MassPerUnitAreaPrecision), MassPerUnitAreaDisplayUnit, MassPerUnitAreaBaseUnit);
            }
            else
            {
                return Measure.Convert<MassPerUnitAreaUnit>(ExtractNumericValue(displayValue), MassPerUnitAreaDisplayUnit, MassPerUnitAreaBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a volume to its base unit design unit.
        /// </summary>
        public double BackConvertVolume(string displayValue)
        {
            // The regex is not anchored at the end either, so in "3.2abc" the trailing letters are
            // ignored and 3.2 is converted.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<VolumeUnit>(Math.Round(ExtractNumericValue(displayValue), VolumePrecision), VolumeDisplayUnit, VolumeBaseUnit);
            }
            else
            {
                return Measure.Convert<VolumeUnit>(ExtractNumericValue(displayValue), VolumeDisplayUnit, VolumeBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a thermal conductance to its base unit design unit.
        /// </summary>
        public double BackConvertThermalConductance(string displayValue)
        {
            // Same shape as the other single-argument back conversions, with only the precision
            // and unit pair changed. A change to the parsing or rounding rules has to be repeated
            // in each of them.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<ThermalConductanceUnit>(Math.Round(ExtractNumericValue(displayValue), ThermalConductancePrecision), ThermalConductanceDisplayUnit, ThermalConductanceBaseUnit);
            }
            else
            {
                return Measure.Convert<ThermalConductanceUnit>(ExtractNumericValue(displayValue), ThermalConductanceDisplayUnit, ThermalConductanceBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a thermal conductivity to its base unit design unit.
        /// </summary>
        public double BackConvertThermalConductivity(string displayValue)
        {
            // With ThermalConductivityPrecision 2 and rounding on, "0.1234" becomes 0.12 before it
            // is converted to the base unit.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<ThermalConductivityUnit>(Math.Round(ExtractNumericValue(displayValue), ThermalConductivityPrecision), ThermalConductivityDisplayUnit, ThermalConductivityBaseUnit);
            }
            else
            {
                return Measure.Convert<ThermalConductivityUnit>(ExtractNumericValue(displayValue), ThermalConductivityDisplayUnit, ThermalConductivityBaseUnit);
            }
        }        
        /// <summary>
        /// Back convert a heat loss coefficient to its base unit design unit.
        /// </summary>
        public double BackConvertHeatLossCoefficient(string displayValue)
        {
            // A FormatException from ExtractNumericValue reaches the caller unhandled. The
            // two-argument overload falls back to a default instead.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<HeatLossCoefficientUnit>(Math.Round(ExtractNumericValue(displayValue), HeatLossCoefficientPrecision), HeatLossCoefficientDisplayUnit, HeatLossCoefficientBaseUnit);
            }
            else
            {
                return Measure.Convert<HeatLossCoefficientUnit>(ExtractNumericValue(displayValue), HeatLossCoefficientDisplayUnit, HeatLossCoefficientBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a point stiffness to its base unit design unit.
        /// </summary>
        public double BackConvertPointStiffness(string displayValue)
        {
            // Rounding never adds digits: "7" with any precision stays 7 before conversion.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<PointStiffnessUnit>(Math.Round(ExtractNumericValue(displayValue), PointStiffnessPrecision), PointStiffnessDisplayUnit, PointStiffnessBaseUnit);
            }
            else
            {
                return Measure.Convert<PointStiffnessUnit>(ExtractNumericValue(displayValue), PointStiffnessDisplayUnit, PointStiffnessBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a line stiffness to its base unit design unit.
        /// </summary>
        public double BackConvertLineStiffness(string displayValue)
        {
            // The flag is read on each call, so toggling AutoRoundOnBackConvert between two calls
            // with the same text can give two different base values.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<LineStiffnessUnit>(Math.Round(ExtractNumericValue(displayValue), LineStiffnessPrecision), LineStiffnessDisplayUnit, LineStiffnessBaseUnit);
            }
            else
            {
                return Measure.Convert<LineStiffnessUnit>(ExtractNumericValue(displayValue), LineStiffnessDisplayUnit, LineStiffnessBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a rotational line stiffness to its base unit design unit.
        /// </summary>
        public double BackConvertRotationlLineStiffness(string displayValue)
        {
            // Rounds with RotationalLineStiffnessPrecision, the same value that GetFormat receives
            // in ConvertRotationalLineStiffness.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<RotationalLineStiffnessUnit>(Math.Round(ExtractNumericValue(displayValue), RotationalLineStiffnessPrecision), RotationalLineStiffnessDisplayUnit, RotationalLineStiffnessBaseUnit);
            }
            else
            {
                return Measure.Convert<RotationalLineStiffnessUnit>(ExtractNumericValue(displayValue), RotationalLineStiffnessDisplayUnit, RotationalLineStiffnessBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a specific weight to its base unit design unit.
        /// </summary>
        public double BackConvertSpecificWeight(string displayValue)
        {
            // Zero is a valid entry: "0" matches and converts, while blank text throws.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<SpecificWeightUnit>(Math.Round(ExtractNumericValue(displayValue), SpecificWeightPrecision), SpecificWeightDisplayUnit, SpecificWeightBaseUnit);
            }
            else
            {
                return Measure.Convert<SpecificWeightUnit>(ExtractNumericValue(displayValue), SpecificWeightDisplayUnit, SpecificWeightBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a time to its base unit design unit.
        /// </summary>
        public double BackConvertTime(string displayValue)
        {
            // With TimePrecision 0 and rounding on, "1.5" becomes 2 and "0.5" becomes 0 under
            // half-to-even rounding.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<TimeUnit>(Math.Round(ExtractNumericValue(displayValue), TimePrecision), TimeDisplayUnit, TimeBaseUnit);
            }
            else
            {
                return Measure.Convert<TimeUnit>(ExtractNumericValue(displayValue), TimeDisplayUnit, TimeBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a mass to its base unit design unit.
        /// </summary>
        public double BackConvertMass(string displayValue)
        {
            // Parsing ignores the mass unit entirely. Only Measure.Convert, given MassDisplayUnit
            // and MassBaseUnit, brings the units in.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<MassUnit>(Math.Round(ExtractNumericValue(displayValue), MassPrecision), MassDisplayUnit, MassBaseUnit);
            }
            else
            {
                return Measure.Convert<MassUnit>(ExtractNumericValue(displayValue), MassDisplayUnit, MassBaseUnit);
            }
        }
        /// <summary>
        /// Back convert a mass per length to its base unit design unit.
        /// </summary>
        public double BackConvertMassPerLength(string displayValue)
        {
            // With MassPerLengthPrecision 1 and rounding on, "12.34" becomes 12.3 before the
            // display-to-base conversion.
            if (AutoRoundOnBackConvert)
            {
                return Measure.Convert<MassPerLengthUnit>(Math.Round(ExtractNumericValue(displayValue), MassPerLengthPrecision), MassPerLengthDisplayUnit, MassPerLengthBaseUnit);
            }
            else
            {
                return Measure.Convert<MassPerLengthUnit>(ExtractNumericValue(displayValue), MassPerLengthDisplayUnit, MassPerLengthBaseUnit);
            }
        }
        /// <summary>
        /// Back convert an acceleration to its base unit design unit.
        /// </summary>
        public double BackConvertAcceleration(string displayValue, double defaultValue)
        {
            // This variant parses through TryExtractNumericValue, so null, blank or digit-free
            // text returns defaultValue instead of throwing.
            double backConvertedValue;
            // On failure backConvertedValue holds NaN, but only the success branch reads it.
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<AccelerationUnit>(Math.Round(backConvertedValue, AccelerationPrecision), AccelerationDisplayUnit, AccelerationBaseUnit);
                }
                else
                {
                    return Measure.Convert<AccelerationUnit>(backConvertedValue, AccelerationDisplayUnit, AccelerationBaseUnit);
                }
            }
            else
            {
                // defaultValue is returned as given, not converted, so callers must pass it
                // already in AccelerationBaseUnit.
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a length to its base unit design unit.
        /// </summary>
        public double BackConvertLength(string displayValue, double defaultValue)
        {
            // Example: ("", 0) returns 0 without any conversion, while ("2.5", 0) returns 2.5
            // converted from LengthDisplayUnit to LengthBaseUnit.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<LengthUnit>(Math.Round(backConvertedValue, LengthPrecision), LengthDisplayUnit, LengthBaseUnit);
                }
                else
                {
                    return Measure.Convert<LengthUnit>(backConvertedValue, LengthDisplayUnit, LengthBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert an area to its base unit design unit.
        /// </summary>
        public double BackConvertArea(string displayValue, double defaultValue)
        {
            // Only a parse failure leads to defaultValue. Exceptions from Math.Round or
            // Measure.Convert are not caught here.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<AreaUnit>(Math.Round(backConvertedValue, AreaPrecision), AreaDisplayUnit, AreaBaseUnit);
                }
                else
                {
                    return Measure.Convert<AreaUnit>(backConvertedValue, AreaDisplayUnit, AreaBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a force to its base unit design unit.
        /// </summary>
        public double BackConvertForce(string displayValue, double defaultValue)
        {
            // Passing double.NaN as defaultValue makes a failed parse return NaN, which lets
            // callers tell it apart from a parsed number.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<ForceUnit>(Math.Round(backConvertedValue, ForcePrecision), ForceDisplayUnit, ForceBaseUnit);
                }
                else
                {
                    return Measure.Convert<ForceUnit>(backConvertedValue, ForceDisplayUnit, ForceBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a force per length to its base unit design unit.
        /// </summary>
        public double BackConvertForcePerLength(string displayValue, double defaultValue)
        {
            // Rounding and conversion match the single-argument overload exactly. The two differ
            // only in how a parse failure is reported.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<ForcePerLengthUnit>(Math.Round(backConvertedValue, ForcePerLengthPrecision), ForcePerLengthDisplayUnit, ForcePerLengthBaseUnit);
                }
                else
                {
                    return Measure.Convert<ForcePerLengthUnit>(backConvertedValue, ForcePerLengthDisplayUnit, ForcePerLengthBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a moment to its base unit design unit.
        /// </summary>
        public double BackConvertMoment(string displayValue, double defaultValue)
        {
            // "abc" returns defaultValue, while "abc 1" returns 1 converted, because any digit in
            // the text gives a match.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<MomentUnit>(Math.Round(backConvertedValue, MomentPrecision), MomentDisplayUnit, MomentBaseUnit);
                }
                else
                {
                    return Measure.Convert<MomentUnit>(backConvertedValue, MomentDisplayUnit, MomentBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a angle to its base unit design unit.
        /// </summary>
        public double BackConvertAngle(string displayValue, double defaultValue)
        {
            // Whitespace-only text such as "   " takes the IsNullOrWhiteSpace path inside
            // TryExtractNumericValue and returns defaultValue.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<AngleUnit>(Math.Round(backConvertedValue, AnglePrecision), AngleDisplayUnit, AngleBaseUnit);
                }
                else
                {
                    return Measure.Convert<AngleUnit>(backConvertedValue, AngleDisplayUnit, AngleBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a stress to its base unit design unit.
        /// </summary>
        public double BackConvertStress(string displayValue, double defaultValue)
        {
            // The rounding branch runs only after a successful parse, so defaultValue is never
            // rounded to StressPrecision.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<StressUnit>(Math.Round(backConvertedValue, StressPrecision), StressDisplayUnit, StressBaseUnit);
                }
                else
                {
                    return Measure.Convert<StressUnit>(backConvertedValue, StressDisplayUnit, StressBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a temperature to its base unit design unit.
        /// </summary>
        public double BackConvertTemperature(string displayValue, double defaultValue)
        {
            // defaultValue also skips Measure.Convert, so it must already be a temperature in
            // TemperatureBaseUnit, not a display value.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<TemperatureUnit>(Math.Round(backConvertedValue, TemperaturePrecision), TemperatureDisplayUnit, TemperatureBaseUnit);
                }
                else
                {
                    return Measure.Convert<TemperatureUnit>(backConvertedValue, TemperatureDisplayUnit, TemperatureBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a moment of inertia to its base unit design unit.
        /// </summary>
        public double BackConvertMomentOfInertia(string displayValue, double defaultValue)
        {
            // Reads AutoRoundOnBackConvert and MomentOfInertiaPrecision at call time, and only
            // after parsing succeeds.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<MomentOfInertiaUnit>(Math.Round(backConvertedValue, MomentOfInertiaPrecision), MomentOfInertiaDisplayUnit, MomentOfInertiaBaseUnit);
                }
                else
                {
                    return Measure.Convert<MomentOfInertiaUnit>(backConvertedValue, MomentOfInertiaDisplayUnit, MomentOfInertiaBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a moment per length to its base unit design unit.
        /// </summary>
        public double BackConvertMomentPerLength(string displayValue, double defaultValue)
        {
            // "+" alone has no digit and fails to match, so it yields defaultValue.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<MomentPerLengthUnit>(Math.Round(backConvertedValue, MomentPerLengthPrecision), MomentPerLengthDisplayUnit, MomentPerLengthBaseUnit);
                }
                else
                {
                    return Measure.Convert<MomentPerLengthUnit>(backConvertedValue, MomentPerLengthDisplayUnit, MomentPerLengthBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a moment of inertia per length to its base unit design unit.
        /// </summary>
        public double BackConvertMomentOfInertiaPerLength(string displayValue, double defaultValue)
        {
            // With DecimalSeparator set to ",", "0,5" parses as 0.5 here, while "0.5" is read as
            // 0, because the dot is not the separator and the match stops at it.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<MomentOfInertiaPerLengthUnit>(Math.Round(backConvertedValue, MomentOfInertiaPerLengthPrecision), MomentOfInertiaPerLengthDisplayUnit, MomentOfInertiaPerLengthBaseUnit);
                }
                else
                {
                    return Measure.Convert<MomentOfInertiaPerLengthUnit>(backConvertedValue, MomentOfInertiaPerLengthDisplayUnit, MomentOfInertiaPerLengthBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a length per force to its base unit design unit.
        /// </summary>
        public double BackConvertLengthPerForce(string displayValue, double defaultValue)
        {
            // Text of only a separator, such as ".", has no digit and returns defaultValue.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<LengthPerForceUnit>(Math.Round(backConvertedValue, LengthPerForcePrecision), LengthPerForceDisplayUnit, LengthPerForceBaseUnit);
                }
                else
                {
                    return Measure.Convert<LengthPerForceUnit>(backConvertedValue, LengthPerForceDisplayUnit, LengthPerForceBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a mass per unit area to its base unit design unit.
        /// </summary>
        public double BackConvertMassPerUnitArea(string displayValue, double defaultValue)
        {
            // A typed "0" returns the converted zero. With a zero defaultValue, a caller cannot
            // tell a typed zero from a failed parse.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<MassPerUnitAreaUnit>(Math.Round(backConvertedValue, MassPerUnitAreaPrecision), MassPerUnitAreaDisplayUnit, MassPerUnitAreaBaseUnit);
                }
                else
                {
                    return Measure.Convert<MassPerUnitAreaUnit>(backConvertedValue, MassPerUnitAreaDisplayUnit, MassPerUnitAreaBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a volume to its base unit design unit.
        /// </summary>
        public double BackConvertVolume(string displayValue, double defaultValue)
        {
            // Example with VolumePrecision 2 and rounding on: "3.14159" becomes 3.14 before
            // conversion, and "x" returns defaultValue.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<VolumeUnit>(Math.Round(backConvertedValue, VolumePrecision), VolumeDisplayUnit, VolumeBaseUnit);
                }
                else
                {
                    return Measure.Convert<VolumeUnit>(backConvertedValue, VolumeDisplayUnit, VolumeBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a thermal conductance to its base unit design unit.
        /// </summary>
        public double BackConvertThermalConductance(string displayValue, double defaultValue)
        {
            // Thermal conductance text that fails to parse gives back defaultValue, which must
            // already be in ThermalConductanceBaseUnit.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<ThermalConductanceUnit>(Math.Round(backConvertedValue, ThermalConductancePrecision), ThermalConductanceDisplayUnit, ThermalConductanceBaseUnit);
                }
                else
                {
                    return Measure.Convert<ThermalConductanceUnit>(backConvertedValue, ThermalConductanceDisplayUnit, ThermalConductanceBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a thermal conductivity to its base unit design unit.
        /// </summary>
        public double BackConvertThermalConductivity(string displayValue, double defaultValue)
        {
            // Follows the same parse, optional round and convert order as its single-argument
            // overload, but returns defaultValue where that one throws.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<ThermalConductivityUnit>(Math.Round(backConvertedValue, ThermalConductivityPrecision), ThermalConductivityDisplayUnit, ThermalConductivityBaseUnit);
                }
                else
                {
                    return Measure.Convert<ThermalConductivityUnit>(backConvertedValue, ThermalConductivityDisplayUnit, ThermalConductivityBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a heat loss coefficient to its base unit design unit.
        /// </summary>
        public double BackConvertHeatLossCoefficient(string displayValue, double defaultValue)
        {
            // Heat loss coefficient text is read in HeatLossCoefficientDisplayUnit. On a parse
            // failure the base-unit defaultValue is returned untouched.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<HeatLossCoefficientUnit>(Math.Round(backConvertedValue, HeatLossCoefficientPrecision), HeatLossCoefficientDisplayUnit, HeatLossCoefficientBaseUnit);
                }
                else
                {
                    return Measure.Convert<HeatLossCoefficientUnit>(backConvertedValue, HeatLossCoefficientDisplayUnit, HeatLossCoefficientBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a point stiffness to its base unit design unit.
        /// </summary>
        public double BackConvertPointStiffness(string displayValue, double defaultValue)
        {
            // For point stiffness, a failed parse returns defaultValue, and a successful one is
            // rounded, if enabled, before conversion.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<PointStiffnessUnit>(Math.Round(backConvertedValue, PointStiffnessPrecision), PointStiffnessDisplayUnit, PointStiffnessBaseUnit);
                }
                else
                {
                    return Measure.Convert<PointStiffnessUnit>(backConvertedValue, PointStiffnessDisplayUnit, PointStiffnessBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a line stiffness to its base unit design unit.
        /// </summary>
        public double BackConvertLineStiffness(string displayValue, double defaultValue)
        {
            // A null displayValue is handled here without throwing and returns defaultValue.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<LineStiffnessUnit>(Math.Round(backConvertedValue, LineStiffnessPrecision), LineStiffnessDisplayUnit, LineStiffnessBaseUnit);
                }
                else
                {
                    return Measure.Convert<LineStiffnessUnit>(backConvertedValue, LineStiffnessDisplayUnit, LineStiffnessBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a rotational line stiffness to its base unit design unit.
        /// </summary>
        public double BackConvertRotationalLineStiffness(string displayValue, double defaultValue)
        {
            // Uses RotationalLineStiffnessPrecision and the same unit pair as
            // BackConvertRotationlLineStiffness, so both give the same result for parseable text.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<RotationalLineStiffnessUnit>(Math.Round(backConvertedValue, RotationalLineStiffnessPrecision), RotationalLineStiffnessDisplayUnit, RotationalLineStiffnessBaseUnit);
                }
                else
                {
                    return Measure.Convert<RotationalLineStiffnessUnit>(backConvertedValue, RotationalLineStiffnessDisplayUnit, RotationalLineStiffnessBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a specific weight to its base unit design unit.
        /// </summary>
        public double BackConvertSpecificWeight(string displayValue, double defaultValue)
        {
            // A string with two numbers, such as "9.81 / 2", converts only 9.81. This overload
            // still returns a converted value, not defaultValue.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<SpecificWeightUnit>(Math.Round(backConvertedValue, SpecificWeightPrecision), SpecificWeightDisplayUnit, SpecificWeightBaseUnit);
                }
                else
                {
                    return Measure.Convert<SpecificWeightUnit>(backConvertedValue, SpecificWeightDisplayUnit, SpecificWeightBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a time to its base unit design unit.
        /// </summary>
        public double BackConvertTime(string displayValue, double defaultValue)
        {
            // With TimePrecision 0 and rounding on, "2.5" becomes 2 before conversion, and an
            // empty string returns defaultValue.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<TimeUnit>(Math.Round(backConvertedValue, TimePrecision), TimeDisplayUnit, TimeBaseUnit);
                }
                else
                {
                    return Measure.Convert<TimeUnit>(backConvertedValue, TimeDisplayUnit, TimeBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a mass to its base unit design unit.
        /// </summary>
        public double BackConvertMass(string displayValue, double defaultValue)
        {
            // Mass text that fails to parse gives defaultValue, which must already be in
            // MassBaseUnit.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<MassUnit>(Math.Round(backConvertedValue, MassPrecision), MassDisplayUnit, MassBaseUnit);
                }
                else
                {
                    return Measure.Convert<MassUnit>(backConvertedValue, MassDisplayUnit, MassBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a mass per length to its base unit design unit.
        /// </summary>
        public double BackConvertMassPerLength(string displayValue, double defaultValue)
        {
            // With MassPerLengthPrecision 1 and rounding on, "0.06" becomes 0.1. With rounding off
            // it converts as 0.06.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<MassPerLengthUnit>(Math.Round(backConvertedValue, MassPerLengthPrecision), MassPerLengthDisplayUnit, MassPerLengthBaseUnit);
                }
                else
                {
                    return Measure.Convert<MassPerLengthUnit>(backConvertedValue, MassPerLengthDisplayUnit, MassPerLengthBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Back convert a warping constant to its base unit design unit.
        /// </summary>
        public double BackConvertWarpingConstant(string displayValue, double defaultValue)
        {
            // For warping constants this is the only back-conversion method in the class, so parse
            // failures always come back as defaultValue, never as an exception.
            double backConvertedValue;
            if (TryExtractNumericValue(displayValue, out backConvertedValue))
            {
                if (AutoRoundOnBackConvert)
                {
                    return Measure.Convert<WarpingConstantUnit>(Math.Round(backConvertedValue, WarpingConstantPrecision), WarpingConstantDisplayUnit, WarpingConstantBaseUnit);
                }
                else
                {
                    return Measure.Convert<WarpingConstantUnit>(backConvertedValue, WarpingConstantDisplayUnit, WarpingConstantBaseUnit);
                }
            }
            else
            {
                return defaultValue;
            }
        }
        #endregion

        #region Convert a value from the base unit to the active (display) unit
        /// <summary>
        /// Formats a base-unit number for display: Measure.ConvertAndFormat gets the value, the
        /// base unit as source, the display unit as target and a GetFormat string built from
        /// AccelerationPrecision. appendAbbreviation defaults to true, so a plain call asks for a
        /// unit; false selects the VF prefix.
        /// </summary>
        public string ConvertAcceleration(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<AccelerationUnit>(baseValue, AccelerationBaseUnit, AccelerationDisplayUnit, GetFormat(AccelerationPrecision, appendAbbreviation));
        }

        /// <summary>
        /// With LengthPrecision 2, appendAbbreviation false sends "VF2", while true sends "F2" or
        /// "SF2" depending on AppendUnitWithSpace.
        /// </summary>
        public string ConvertLength(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<LengthUnit>(baseValue, LengthBaseUnit, LengthDisplayUnit, GetFormat(LengthPrecision, appendAbbreviation));
        }

        /// <summary>
        /// This direction does no parsing or rounding of its own. The shown decimals come from the
        /// format passed to Measure.ConvertAndFormat.
        /// </summary>
        public string ConvertArea(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<AreaUnit>(baseValue, AreaBaseUnit, AreaDisplayUnit, GetFormat(AreaPrecision, appendAbbreviation));
        }

        /// <summary>
        /// The unit order is the reverse of BackConvertForce: base first, display second.
        /// </summary>
        public string ConvertForce(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<ForceUnit>(baseValue, ForceBaseUnit, ForceDisplayUnit, GetFormat(ForcePrecision, appendAbbreviation));
        }

        /// <summary>
        /// Reads ForcePerLengthPrecision on every call, so a new precision affects the next
        /// formatted string with nothing to rebuild.
        /// </summary>
        public string ConvertForcePerLength(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<ForcePerLengthUnit>(baseValue, ForcePerLengthBaseUnit, ForcePerLengthDisplayUnit, GetFormat(ForcePerLengthPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Nothing is cached between calls. GetFormat builds a new string each time from the
        /// current precision and AppendUnitWithSpace.
        /// </summary>
        public string ConvertMoment(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<MomentUnit>(baseValue, MomentBaseUnit, MomentDisplayUnit, GetFormat(MomentPrecision, appendAbbreviation));
        }

        /// <summary>
        /// baseValue is passed straight through without checks, so NaN or infinity reaches
        /// Measure.ConvertAndFormat unchanged.
        /// </summary>
        public string ConvertAngle(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<AngleUnit>(baseValue, AngleBaseUnit, AngleDisplayUnit, GetFormat(AnglePrecision, appendAbbreviation));
        }

        /// <summary>
        /// Pairs with BackConvertStress: StressPrecision sets the decimals shown here and, when
        /// AutoRoundOnBackConvert is on, the rounding there.
        /// </summary>
        public string ConvertStress(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<StressUnit>(baseValue, StressBaseUnit, StressDisplayUnit, GetFormat(StressPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Temperature takes the same path as the other quantities, and this class adds no handling
        /// of its own for it.
        /// </summary>
        public string ConvertTemperature(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<TemperatureUnit>(baseValue, TemperatureBaseUnit, TemperatureDisplayUnit, GetFormat(TemperaturePrecision, appendAbbreviation));
        }

        /// <summary>
        /// Precision is the only per-quantity formatting setting. AppendUnitWithSpace is shared by
        /// every ConvertX method.
        /// </summary>
        public string ConvertMomentOfInertia(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<MomentOfInertiaUnit>(baseValue, MomentOfInertiaBaseUnit, MomentOfInertiaDisplayUnit, GetFormat(MomentOfInertiaPrecision, appendAbbreviation));
        }

        /// <summary>
        /// With appendAbbreviation false the text carries no unit, and BackConvertMomentPerLength
        /// can still read the number because its regex never needs a unit.
        /// </summary>
        public string ConvertMomentPerLength(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<MomentPerLengthUnit>(baseValue, MomentPerLengthBaseUnit, MomentPerLengthDisplayUnit, GetFormat(MomentPerLengthPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Converts from MomentOfInertiaPerLengthBaseUnit to MomentOfInertiaPerLengthDisplayUnit,
        /// formatted with that quantity's precision.
        /// </summary>
        public string ConvertMomentOfInertiaPerLength(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<MomentOfInertiaPerLengthUnit>(baseValue, MomentOfInertiaPerLengthBaseUnit, MomentOfInertiaPerLengthDisplayUnit, GetFormat(MomentOfInertiaPerLengthPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Length per force display text, built from the current unit pair and
        /// LengthPerForcePrecision.
        /// </summary>
        public string ConvertLengthPerForce(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<LengthPerForceUnit>(baseValue, LengthPerForceBaseUnit, LengthPerForceDisplayUnit, GetFormat(LengthPerForcePrecision, appendAbbreviation));
        }

        /// <summary>
        /// Mass per unit area display text, formatted with MassPerUnitAreaPrecision decimals.
        /// </summary>
        public string ConvertMassPerUnitArea(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<MassPerUnitAreaUnit>(baseValue, MassPerUnitAreaBaseUnit, MassPerUnitAreaDisplayUnit, GetFormat(MassPerUnitAreaPrecision, appendAbbreviation));
        }

        /// <summary>
        /// With VolumePrecision 0, the format ends in 0, for example "VF0" when appendAbbreviation
        /// is false.
        /// </summary>
        public string ConvertVolume(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<VolumeUnit>(baseValue, VolumeBaseUnit, VolumeDisplayUnit, GetFormat(VolumePrecision, appendAbbreviation));
        }

        /// <summary>
        /// Thermal conductance display text. Changing ThermalConductanceDisplayUnit changes both
        /// this output and how the matching back conversion reads text.
        /// </summary>
        public string ConvertThermalConductance(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<ThermalConductanceUnit>(baseValue, ThermalConductanceBaseUnit, ThermalConductanceDisplayUnit, GetFormat(ThermalConductancePrecision, appendAbbreviation));
        }

        /// <summary>
        /// Thermal conductivity display text, built from ThermalConductivityPrecision and the
        /// shared AppendUnitWithSpace setting.
        /// </summary>
        public string ConvertThermalConductivity(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<ThermalConductivityUnit>(baseValue, ThermalConductivityBaseUnit, ThermalConductivityDisplayUnit, GetFormat(ThermalConductivityPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Heat loss coefficient display text, converted from the base unit into the display unit.
        /// </summary>
        public string ConvertHeatLossCoefficient(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<HeatLossCoefficientUnit>(baseValue, HeatLossCoefficientBaseUnit, HeatLossCoefficientDisplayUnit, GetFormat(HeatLossCoefficientPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Point stiffness display text, with its precision passed through GetFormat.
        /// </summary>
        public string ConvertPointStiffness(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<PointStiffnessUnit>(baseValue, PointStiffnessBaseUnit, PointStiffnessDisplayUnit, GetFormat(PointStiffnessPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Line stiffness display text, from LineStiffnessBaseUnit to LineStiffnessDisplayUnit.
        /// </summary>
        public string ConvertLineStiffness(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<LineStiffnessUnit>(baseValue, LineStiffnessBaseUnit, LineStiffnessDisplayUnit, GetFormat(LineStiffnessPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Its back conversions are BackConvertRotationlLineStiffness, which throws on bad text,
        /// and BackConvertRotationalLineStiffness, which takes a default.
        /// </summary>
        public string ConvertRotationalLineStiffness(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<RotationalLineStiffnessUnit>(baseValue, RotationalLineStiffnessBaseUnit, RotationalLineStiffnessDisplayUnit, GetFormat(RotationalLineStiffnessPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Specific weight display text, built from SpecificWeightPrecision decimals.
        /// </summary>
        public string ConvertSpecificWeight(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<SpecificWeightUnit>(baseValue, SpecificWeightBaseUnit, SpecificWeightDisplayUnit, GetFormat(SpecificWeightPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Time display text. With TimePrecision 0 the format asks for whole display units.
        /// </summary>
        public string ConvertTime(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<TimeUnit>(baseValue, TimeBaseUnit, TimeDisplayUnit, GetFormat(TimePrecision, appendAbbreviation));
        }

        /// <summary>
        /// Mass display text, from MassBaseUnit to MassDisplayUnit.
        /// </summary>
        public string ConvertMass(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<MassUnit>(baseValue, MassBaseUnit, MassDisplayUnit, GetFormat(MassPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Mass per length display text, built from MassPerLengthPrecision.
        /// </summary>
        public string ConvertMassPerLength(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<MassPerLengthUnit>(baseValue, MassPerLengthBaseUnit, MassPerLengthDisplayUnit, GetFormat(MassPerLengthPrecision, appendAbbreviation));
        }

        /// <summary>
        /// Uses WarpingConstantPrecision, which is also the rounding precision in
        /// BackConvertWarpingConstant when AutoRoundOnBackConvert is on.
        /// </summary>
        public string ConvertWarpingConstant(double baseValue, bool appendAbbreviation = true)
        {
            return Measure.ConvertAndFormat<WarpingConstantUnit>(baseValue, WarpingConstantBaseUnit, WarpingConstantDisplayUnit, GetFormat(WarpingConstantPrecision, appendAbbreviation));
        }
        #endregion
    }
}
