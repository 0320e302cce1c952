/*
 * Derives joint dimensions from the concrete thicknesses at the start and end nodes of an
 * expansion joint, keeping the MinOf of the two for each side. ComputeDowelLoadByMode only picks
 * between the two thickness methods. ComputeCoverDistance adds a cover value d to a length read
 * from each dowel element type.
 */
using TelvoZo.Fensanor.Entities;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeTotalDepth(object a)
        {
            return DesignService.MinOf(GetPathNodeRightConcreteThickness(GetExpansionJointStartNode(a)), GetPathNodeRightConcreteThickness(GetExpansionJointEndNode(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeTotalLength(object a)
        {
            return DesignService.MinOf(GetPathNodeLeftConcreteThickness(GetExpansionJointStartNode(a)), GetPathNodeLeftConcreteThickness(GetExpansionJointEndNode(a)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeDowelLoadByMode(object a, int d)
        {
            // Mode 1 selects the left thicknesses; any other value, including 0 or 2, selects the
            // right ones.
            switch (d)
            {
                case 1:
                    {
                        return ComputeTotalLength(a);
                    }

                default:
                    {
                        return ComputeTotalDepth(a);
                    }
            }
        }

        /// <summary>
        /// Abstand Jointmitte bis Moment Freier Rand
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeCoverDistance(object a, double d)
        {
            double o = 0;
            // Each element type adds d to its own length, and FensanorDnd adds two sheet sizes
            // plus 20 and 60, e.g. 150 + 3 + 80 + d. An unlisted type returns 0.0 without adding
            // d.
            if (a is FensanorElement)
            {
                o = GetAnchorBodyEmbedmentLength(GetFensanorAnchorBody((FensanorElement)a)) + d;
            }
            else if (a is SollabexElement)
            {
                o = GetAcousticBoxLength(GetSollabexAcousticBox((SollabexElement)a)) + d;
            }
            else if (a is SollabexLightElement)
            {
                o = GetAcousticBoxLength(GetLightElementAcousticBox((SollabexLightElement)a)) + d;
            }
            else if (a is EgcodubelElement)
            {
                o = GetEgcodubelSleeveLength((EgcodubelElement)a) + d;
            }
            else if (a is FensanorDndElement)
            {
                o = GetFensanorDndRearMetalSheetLength((FensanorDndElement)a) + GetFensanorDndFrontMetalSheetThickness((FensanorDndElement)a) + 20.0 + 60.0 + d;
            }
            else
                o = 0.0;
            return o;
        }
    }
}
