/*
 * Maps element objects of several kinds to dimension values. GetElementDiameter chooses a diameter
 * by testing the element's runtime type. Each other method reads one property by casting its
 * object argument to a specific element type. Anchor bodies come back untyped from the two anchor
 * body getters and are then read through the AnchorBody getters. Every method is marked
 * NoInlining, so the JIT keeps each one as a separate call.
 */
using static System.Runtime.CompilerServices.MethodImplOptions;
using TelvoZo.Fensanor.Entities;
using System.Runtime.CompilerServices;

namespace ElementDimensions {
    static class ElementDimensions {
        #region Methods

        /// <summary>
        /// The type tests run top to bottom and the first match wins. Three kinds return a fixed
        /// 10.0, and two read CapReinfDiameter. A null element, or a type matched by no test, falls
        /// through and returns 0.0.
        /// </summary>
        [MethodImpl(NoInlining)]
        public static double GetElementDiameter(object element, ElementSide side) {
            if (element is FensanorDndElement) {
                return 10.0;
            }
            if (element is FensanorElement) {
                return GetFensanorCapReinfDiameter(element as FensanorElement);
            }
            if (element is EgcodubelElement) {
                return 10.0;
            }
            if (element is SollabexElement) {
                return GetSollabexCapReinfDiameter(element as SollabexElement);
            }
            if (element is SollabexLightElement) {
                return 10.0;
            }
            return 0.0;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException for any other element type. A null passes
        /// the cast but fails on the property read. When this is called from GetElementDiameter,
        /// the preceding type test means the cast succeeds.
        /// </summary>
        [MethodImpl(NoInlining)]
        internal static double GetFensanorCapReinfDiameter(object element) {
            return ((FensanorElement)element).CapReinfDiameter;
        }

        [MethodImpl(NoInlining)]
        internal static double GetSollabexCapReinfDiameter(object element) {
            return ((SollabexElement)element).CapReinfDiameter;
        }

        /// <summary>
        /// Both flag methods return constants: this one returns true and IsOverrideActive returns
        /// false, whatever the element or program state.
        /// </summary>
        [MethodImpl(NoInlining)]
        internal static bool IsDefaultEnabled() {
            return true;
        }

        [MethodImpl(NoInlining)]
        internal static bool IsOverrideActive() {
            return false;
        }

        /// <summary>
        /// Like every getter below, this requires the argument to be the named type. A mismatch
        /// throws instead of returning a default value such as 0.
        /// </summary>
        [MethodImpl(NoInlining)]
        internal static double GetDndDowelDiameter(object element) {
            return ((FensanorDndElement)element).DowelDiameter;
        }

        [MethodImpl(NoInlining)]
        internal static bool GetFensanorAllowsLateralMovement(object element) {
            return ((FensanorElement)element).AllowsLateralMovement;
        }

        [MethodImpl(NoInlining)]
        internal static double GetFensanorDowelDiameter(object element) {
            return ((FensanorElement)element).DowelDiameter;
        }

        [MethodImpl(NoInlining)]
        internal static double GetEgcodubelDiameter(object element) {
            return ((EgcodubelElement)element).Diameter;
        }

        [MethodImpl(NoInlining)]
        internal static double GetSollabexDowelDiameter(object element) {
            return ((SollabexElement)element).DowelDiameter;
        }

        [MethodImpl(NoInlining)]
        internal static double GetSollabexLightDowelDiameter(object element) {
            return ((SollabexLightElement)element).DowelDiameter;
        }

        [MethodImpl(NoInlining)]
        internal static double GetDndRearMetalSheetLength(object element) {
            return ((FensanorDndElement)element).RearMetalSheetLength;
        }

        /// <summary>
        /// The anchor body is returned as object. Pass it to GetAnchorBodyEmbedmentLength or
        /// GetAnchorBodyBarDiameter, which cast it back to AnchorBody.
        /// </summary>
        [MethodImpl(NoInlining)]
        internal static object GetFensanorAnchorBody(object element) {
            return ((FensanorElement)element).AnchorBody;
        }

        /// <summary>
        /// The argument must be an anchor body, not an element. Passing an element here throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(NoInlining)]
        internal static double GetAnchorBodyEmbedmentLength(object anchorBody) {
            return ((AnchorBody)anchorBody).EmbedmentLength;
        }

        [MethodImpl(NoInlining)]
        internal static double GetEgcodubelLength(object element) {
            return ((EgcodubelElement)element).Length;
        }

        /// <summary>
        /// The result feeds the same AnchorBody getters as the Fensanor anchor body does.
        /// </summary>
        [MethodImpl(NoInlining)]
        internal static object GetSollabexAnchorBody(object element) {
            return ((SollabexElement)element).AnchorBody;
        }

        [MethodImpl(NoInlining)]
        internal static double GetSollabexLightDowelLength(object element) {
            return ((SollabexLightElement)element).DowelLength;
        }

        [MethodImpl(NoInlining)]
        internal static double GetDndRearMetalSheetConnectionHeight(object element) {
            return ((FensanorDndElement)element).RearMetalSheetConnectionHeight;
        }

        [MethodImpl(NoInlining)]
        internal static double GetFensanorAnchorBodyHeight(object element) {
            return ((FensanorElement)element).AnchorBodyHeight;
        }

        [MethodImpl(NoInlining)]
        internal static double GetAnchorBodyBarDiameter(object anchorBody) {
            return ((AnchorBody)anchorBody).BarDiameter;
        }

        [MethodImpl(NoInlining)]
        internal static double GetSollabexAnchorBodyHeight(object element) {
            return ((SollabexElement)element).AnchorBodyHeight;
        }

        /// <summary>
        /// The dowel and sleeve embedment lengths are read separately, so callers can use them
        /// independently.
        /// </summary>
        [MethodImpl(NoInlining)]
        internal static double GetFensanorDowelEmbedmentLength(object element) {
            return ((FensanorElement)element).DowelEmbedmentLength;
        }

        [MethodImpl(NoInlining)]
        internal static double GetFensanorSleeveEmbedmentLength(object element) {
            return ((FensanorElement)element).SleeveEmbedmentLength;
        }

        [MethodImpl(NoInlining)]
        internal static double GetSollabexDowelEmbedmentLength(object element) {
            return ((SollabexElement)element).DowelEmbedmentLength;
        }

        #endregion
    }
}
