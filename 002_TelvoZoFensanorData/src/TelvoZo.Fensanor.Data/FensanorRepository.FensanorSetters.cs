/*
 * Static accessors that write one property at a time onto Fensanor, Egcodubel, Sollabex and
 * SollabexLight elements, Egcodubel sleeves and materials, plus one getter for the Egcodubel
 * DubelId and two string helpers. Each setter receives the target as object and converts it with
 * `as` to the one type it writes. A target of any other type, or null, becomes null and the
 * property access throws NullReferenceException. Numeric, bool and enum values arrive already
 * typed. Reference values arrive as object and are cast explicitly, so a wrongly typed value
 * throws InvalidCastException while a null value is stored as null.
 */
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Collections;

namespace TelvoZo.Fensanor.Data
{
    public partial class FensanorRepository : ICountryRepository, IMaterialRepository, IDowelSystemElementRepository
    {
        #region Internal Static Methods

        /// <summary>
        /// The Fensanor group accepts only FensanorElement targets. Every value in it is a double
        /// except the reinforcement count further down, which is written exactly as passed, with no
        /// range or unit check.
        /// </summary>
        internal static void SetFensanorLoopMaxOuterSpacing(object o, double s) { (o as FensanorElement).LoopMaxOuterSpacing = s; }
        internal static void SetFensanorMaxSlabThickness(object o, double s) { (o as FensanorElement).MaxSlabThickness = s; }
        internal static void SetFensanorMinEdgeDistance(object o, double s) { (o as FensanorElement).MinEdgeDistance = s; }
        internal static void SetFensanorMinEdgeDistanceOrthogonal(object o, double s) { (o as FensanorElement).MinEdgeDistanceOrthogonal = s; }
        internal static void SetFensanorMinSlabThickness(object o, double s) { (o as FensanorElement).MinSlabThickness = s; }
        internal static void SetFensanorMinSlabThicknessOmitCapReinf(object o, double s) { (o as FensanorElement).MinSlabThicknessOmitCapReinf = s; }
        internal static void SetFensanorMinWallThickness(object o, double s) { (o as FensanorElement).MinWallThickness = s; }
        internal static void SetFensanorSleeveEmbedmentLength(object o, double s) { (o as FensanorElement).SleeveEmbedmentLength = s; }
        internal static void SetFensanorSuspendedReinforcementMaxDistance(object o, double s) { (o as FensanorElement).SuspendedReinforcementMaxDistance = s; }
        /// <summary>
        /// The count is typed uint, so a caller passing an int-typed delegate or value must convert
        /// first. A negative count cannot reach the property.
        /// </summary>
        internal static void SetFensanorSuspendedReinforcementMinCount(object o, uint s) { (o as FensanorElement).SuspendedReinforcementMinCount = s; }
        internal static void SetFensanorSuspendedReinforcementMinDiameter(object o, double s) { (o as FensanorElement).SuspendedReinforcementMinDiameter = s; }
        /// <summary>
        /// The Egcodubel group writes the identifier into the DubelId property, not into a property
        /// named Id. Sleeves and materials use Id instead.
        /// </summary>
        internal static void SetEgcodubelId(object o, int s) { (o as EgcodubelElement).DubelId = s; }
        /// <summary>
        /// The coating and core material setters cast the value to Material. A null value clears
        /// the reference, and any non-Material object throws before the property is written.
        /// </summary>
        internal static void SetEgcodubelCoatingMaterial(object o, object s) { (o as EgcodubelElement).CoatingMaterial = (Material)s; }
        internal static void SetEgcodubelCoreMaterial(object o, object s) { (o as EgcodubelElement).CoreMaterial = (Material)s; }
        internal static void SetEgcodubelCoreDiameter(object o, double s) { (o as EgcodubelElement).CoreDiameter = s; }
        internal static void SetEgcodubelDiameter(object o, double s) { (o as EgcodubelElement).Diameter = s; }
        internal static void SetEgcodubelLength(object o, double s) { (o as EgcodubelElement).Length = s; }
        internal static void SetEgcodubelMinDowelDistance(object o, double s) { (o as EgcodubelElement).MinDowelDistance = s; }
        internal static void SetEgcodubelMinSlabThickness(object o, double s) { (o as EgcodubelElement).MinSlabThickness = s; }
        /// <summary>
        /// The sleeve is stored as a whole EgcodubelSleeve reference through a cast, so the element
        /// and whatever else holds that sleeve share one instance.
        /// </summary>
        internal static void SetEgcodubelSleeve(object o, object s) { (o as EgcodubelElement).Sleeve = (EgcodubelSleeve)s; }
        internal static void SetEgcodubelSleeveLength(object o, double s) { (o as EgcodubelElement).SleeveLength = s; }
        internal static void SetEgcodubelSpallingFactor(object o, double s) { (o as EgcodubelElement).SpallingFactor = s; }
        internal static void SetEgcodubelSuspendedReinforcementDistance(object o, double s) { (o as EgcodubelElement).SuspendedReinforcementDistance = s; }
        /// <summary>
        /// This is the only reader in the group. It returns DubelId and throws
        /// NullReferenceException when the object is not an EgcodubelElement.
        /// </summary>
        internal static int GetEgcodubelId(object o) { return (o as EgcodubelElement).DubelId; }
        internal static void SetEgcodubelSleeveId(object o, int s) { (o as EgcodubelSleeve).Id = s; }
        /// <summary>
        /// The sleeve name is a direct string cast. Null is kept as null, and a non-string object
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetEgcodubelSleeveName(object o, object s) { (o as EgcodubelSleeve).Name = (string)s; }
        internal static void SetEgcodubelSleeveAllowsLateralMovement(object o, bool s) { (o as EgcodubelSleeve).AllowsLateralMovement = s; }
        internal static void SetEgcodubelSleeveMaterial(object o, object s) { (o as EgcodubelSleeve).Material = (Material)s; }
        /// <summary>
        /// Takes a key and value pair instead of a single value. The key is cast to Country, the
        /// value to string, and both go to the sleeve's AddCountry. What happens on a repeated
        /// country depends on AddCountry.
        /// </summary>
        internal static void AddEgcodubelSleeveCountry(object o, object k, object v) { (o as EgcodubelSleeve).AddCountry((Country)k, (string)v); }
        /// <summary>
        /// Acoustic box and anchor body are reference values cast from object in the same way as
        /// the materials above, so null detaches them.
        /// </summary>
        internal static void SetSollabexAcousticBox(object o, object s) { (o as SollabexElement).AcousticBox = (AcousticBox)s; }
        internal static void SetSollabexAnchorBody(object o, object s) { (o as SollabexElement).AnchorBody = (AnchorBody)s; }
        internal static void SetSollabexAnchorBodyHeight(object o, double s) { (o as SollabexElement).AnchorBodyHeight = s; }
        internal static void SetSollabexAnchorLoopCorrectionValue(object o, double s) { (o as SollabexElement).AnchorLoopCorrectionValue = s; }
        /// <summary>
        /// Casts both sides to string and compares them with the static string.Equals, which is
        /// ordinal and case-sensitive. Two nulls compare equal, and one null against a non-null
        /// string is false. Non-string arguments throw InvalidCastException.
        /// </summary>
        internal static bool AreStringsEqual(object o, object s) { return string.Equals((string)o, (string)s); }
        /// <summary>
        /// Enum-typed values such as SollabexApplicationType are assigned without checking that
        /// they are a defined member.
        /// </summary>
        internal static void SetSollabexApplicationType(object o, SollabexApplicationType s) { (o as SollabexElement).ApplicationType = s; }
        /// <summary>
        /// Uses o as the format string and s as the single argument, because s is typed object and
        /// so the one-argument overload is chosen. For example, "{0} mm" with 12 yields "12 mm". A
        /// null format throws ArgumentNullException, and a placeholder such as "{1}" throws
        /// FormatException.
        /// </summary>
        internal static object FormatString(object o, object s) { return string.Format((string)o, s); }
        internal static void SetSollabexCapReinfDiameter(object o, double s) { (o as SollabexElement).CapReinfDiameter = s; }
        internal static void SetSollabexCoatingMaterial(object o, object s) { (o as SollabexElement).CoatingMaterial = (Material)s; }
        internal static void SetSollabexCoreMaterial(object o, object s) { (o as SollabexElement).CoreMaterial = (Material)s; }
        internal static void SetSollabexDowelCoreDiameter(object o, double s) { (o as SollabexElement).DowelCoreDiameter = s; }
        internal static void SetSollabexDowelDiameter(object o, double s) { (o as SollabexElement).DowelDiameter = s; }
        internal static void SetSollabexDowelEmbedmentLength(object o, double s) { (o as SollabexElement).DowelEmbedmentLength = s; }
        internal static void SetSollabexLoopMaxOuterSpacing(object o, double s) { (o as SollabexElement).LoopMaxOuterSpacing = s; }
        internal static void SetSollabexMaxSlabThickness(object o, double s) { (o as SollabexElement).MaxSlabThickness = s; }
        internal static void SetSollabexMinDistance(object o, double s) { (o as SollabexElement).MinDistance = s; }
        internal static void SetSollabexMinSlabThickness(object o, double s) { (o as SollabexElement).MinSlabThickness = s; }
        /// <summary>
        /// The SollabexLight setters cast to SollabexLightElement and write its own properties. A
        /// target that does not convert to SollabexLightElement throws NullReferenceException.
        /// </summary>
        internal static void SetSollabexLightAcousticBox(object o, object s) { (o as SollabexLightElement).AcousticBox = (AcousticBox)s; }
        internal static void SetSollabexLightApplicationType(object o, SollabexApplicationType s) { (o as SollabexLightElement).ApplicationType = s; }
        internal static void SetSollabexLightCoatingMaterial(object o, object s) { (o as SollabexLightElement).CoatingMaterial = (Material)s; }
        internal static void SetSollabexLightCoreMaterial(object o, object s) { (o as SollabexLightElement).CoreMaterial = (Material)s; }
        internal static void SetSollabexLightDowelCoreDiameter(object o, double s) { (o as SollabexLightElement).DowelCoreDiameter = s; }
        internal static void SetSollabexLightDowelDiameter(object o, double s) { (o as SollabexLightElement).DowelDiameter = s; }
        internal static void SetSollabexLightDowelLength(object o, double s) { (o as SollabexLightElement).DowelLength = s; }
        internal static void SetSollabexLightMinDistance(object o, double s) { (o as SollabexLightElement).MinDistance = s; }
        internal static void SetSollabexLightMinSlabThickness(object o, double s) { (o as SollabexLightElement).MinSlabThickness = s; }
        internal static void SetSollabexLightMinSlabThicknessFire(object o, double s) { (o as SollabexLightElement).MinSlabThicknessFire = s; }
        internal static void SetSollabexLightSuspendedReinforcementDistance(object o, double s) { (o as SollabexLightElement).SuspendedReinforcementDistance = s; }
        /// <summary>
        /// Material setters cover identity, name, type and three strength or stiffness values, all
        /// stored as given with no unit conversion.
        /// </summary>
        internal static void SetMaterialId(object o, int s) { (o as Material).Id = s; }
        internal static void SetMaterialName(object o, object s) { (o as Material).Name = (string)s; }
        internal static void SetMaterialType(object o, MaterialType s) { (o as Material).MaterialType = s; }
        internal static void SetMaterialModulusOfElasticity(object o, double s) { (o as Material).ModulusOfElasticity = s; }
        internal static void SetMaterialUltimateTensileStrength(object o, double s) { (o as Material).UltimateTensileStrength = s; }
        /// <summary>
        /// Yield strength is written independently of ultimate tensile strength. No ordering
        /// between the two is enforced here.
        /// </summary>
        internal static void SetMaterialYieldStrength(object o, double s) { (o as Material).YieldStrength = s; }

        #endregion Internal Static Methods
    }
}
