/*
 * Answers size questions about a connector element by testing its runtime type against five
 * element kinds and handing the element to the matching helper on the aliased ElementDimensions
 * class, or to a property on the element itself. Within each method the first matching type test
 * wins. A type that matches none, including null, yields 0 from the first three methods.
 * GetEndOffset and GetCoverDistance instead fall back to DiameterSleeve and LengthSleeve, and
 * GetSpacing always returns LengthSleeve. Nothing is stored between calls.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using TelvoZo.Fensanor.Entities;
using Dimensions = ElementDimensions.ElementDimensions;

namespace ElementDimensions
{
    internal static class ElementDimensionReader
    {
        /// <summary>
        /// Returns the cap reinforcement diameter read from FensanorElement and SollabexElement, a
        /// fixed 10 for the other three kinds, and 0 for anything else; side never changes the
        /// result.
        /// </summary>
        public static double GetElementDiameter(object element,
            TelvoZo.Fensanor.Entities.ElementSide side)
        {
            if (element is TelvoZo.Fensanor.Entities.FensanorDndElement)
            {
                return 10d;
            }
            else if (element is TelvoZo.Fensanor.Entities.FensanorElement)
            {
                return ((TelvoZo.Fensanor.Entities.FensanorElement)element).CapReinfDiameter;
            }
            else if (element is TelvoZo.Fensanor.Entities.EgcodubelElement)
            {
                return 10d;
            }
            else if (element is TelvoZo.Fensanor.Entities.SollabexElement)
            {
                return ((TelvoZo.Fensanor.Entities.SollabexElement)element)
                     .CapReinfDiameter;
            }
            else if (element is TelvoZo.Fensanor.Entities.SollabexLightElement)
            {
                return 10d;
            }
            // An `is` test is false for null, so a null element also lands here.
            return 0;
        }

        /// <summary>Diameter of the dowel element's bar; the stand-in shape of an element without a model is drawn with it.</summary>
        public static double DiameterSleeve(object element, ElementSide side)
        {
            if (element is FensanorDndElement)
                return Dimensions.GetDndDowelDiameter(element);
            if (element is FensanorElement)
                return Dimensions.GetFensanorDowelDiameter(element);
            if (element is EgcodubelElement)
                return Dimensions.GetEgcodubelDiameter(element);
            if (element is SollabexElement)
                return Dimensions.GetSollabexDowelDiameter(element);
            if (element is SollabexLightElement)
                return Dimensions.GetSollabexLightDowelDiameter(element);
            return 0;
        }

        /// <summary>Length of the dowel element in the concrete of the side: the dowel on the left, the sleeve on the right.</summary>
        public static double LengthSleeve(object element, ElementSide side)
        {
            // The Dnd element gives the same rear metal sheet length for both sides.
            if (element is FensanorDndElement)
                return Dimensions.GetDndRearMetalSheetLength(element);
            // Any side other than Left, not only Right, takes the sleeve embedment branch.
            if (element is FensanorElement)
                return side == ElementSide.Left
                    ? Dimensions.GetFensanorDowelEmbedmentLength(element)
                    : Dimensions.GetFensanorSleeveEmbedmentLength(element);
            // For the right side the length comes straight from the element's SleeveLength
            // property, not from a Dimensions helper.
            if (element is EgcodubelElement)
                return side == ElementSide.Left
                    ? Dimensions.GetEgcodubelLength(element)
                    : ((EgcodubelElement)element).SleeveLength;
            if (element is SollabexElement)
                return Dimensions.GetSollabexDowelEmbedmentLength(element);
            if (element is SollabexLightElement)
                return Dimensions.GetSollabexLightDowelLength(element);
            return 0;
        }

        /// <summary>Distance of the cap stirrup's legs: the height of the anchor body it holds.</summary>
        public static double GetEndOffset(object element, ElementSide side)
        {
            if (element is FensanorDndElement)
                return Dimensions.GetDndRearMetalSheetConnectionHeight(element);
            if (element is FensanorElement)
                return Dimensions.GetFensanorAnchorBodyHeight(element);
            if (element is SollabexElement)
                return Dimensions.GetSollabexAnchorBodyHeight(element);
            // Egcodubel, Sollabex light and unknown elements use the dowel diameter instead, so an
            // unknown element gives 0.
            return DiameterSleeve(element, side);
        }

        /// <summary>Length of the cap stirrup's legs: the embedment of the anchor body.</summary>
        public static double GetCoverDistance(object element, ElementSide side)
        {
            object anchorBody = null;
            // Only Fensanor and Sollabex elements have an anchor body looked up; every other kind
            // keeps null and uses the sleeve length.
            if (element is FensanorElement)
                anchorBody = Dimensions.GetFensanorAnchorBody(element);
            else if (element is SollabexElement)
                anchorBody = Dimensions.GetSollabexAnchorBody(element);
            // A lookup that returns null falls through to LengthSleeve, just as an element without
            // an anchor body does.
            if (anchorBody != null)
                return Dimensions.GetAnchorBodyEmbedmentLength(anchorBody);
            return LengthSleeve(element, side);
        }

        /// <summary>Position of the cap stirrup along the dowel: the dowel element's length in the side.</summary>
        public static double GetSpacing(object element, ElementSide side)
        {
            return LengthSleeve(element, side);
        }
    }
}
