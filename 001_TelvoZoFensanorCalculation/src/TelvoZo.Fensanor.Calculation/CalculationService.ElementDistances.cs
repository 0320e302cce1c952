/*
 * Maps a dowel element object to dimension values by testing its runtime type against
 * FensanorElement, SollabexElement, SollabexLightElement, EgcodubelElement and FensanorDndElement
 * and then calling type-specific getters. For the two Sollabex types only, the bool d picks the
 * acoustic box values instead of the element's own minimum slab thickness. PopulateDowelSpacings
 * passes true for those types on its second side. An object of none of these types yields 0.0 from
 * the three switch-based helpers. ComputeElementCapacity reuses ComputeDowelSpacingMinimum for
 * every type except FensanorElement.
 */
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
        /// <summary>
        /// Berechnung der Umrechnungsfaktoren von Linienlasten für Balken / Stützen ab Geschossdicke 200 mm wieder 100 mm abziehen
        /// </summary>
        /// <param name="a">Dübelelement</param>
        /// <param name="d">Geschossdecke</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeDowelShearForce(object a, uint d, double o)
        {
            // The method starts from MaxOf of d and 20. Every element type except
            // FensanorDndElement gets this value, and o is not read for them.
            double u = MaxOf(System.Convert.ToDouble(d), 20.0);
            if (a is FensanorDndElement) // Berechnung des Dz auf Basis des Stahldübelcodorns
            {
                // The 0.001 tolerance lets an o of exactly 300 count: 300.001 > 300 takes the
                // branch, while 299.998 becomes 299.999 and does not.
                if (o + 0.001 > 300.0)
                {
                    // The subtraction is done in double, so 50 - d is negative for d above 50
                    // rather than wrapping as a uint.
                    u = MaxOf(50.0 - System.Convert.ToDouble(d), System.Convert.ToDouble(d));
                }
            }

            return u;
        }

        /// <summary>
        /// betrachten Mm und Fv am Übergang von der Dübelfläche in den Vollbetonquerschnitt (für SLS)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeSplitLoad(object a, uint d, double o)
        {
            // Returns the same expression as the FensanorDndElement branch of
            // ComputeDowelShearForce for any a and o; neither argument is read.
            return MaxOf(50.0 - System.Convert.ToDouble(d), System.Convert.ToDouble(d));
        }

        /// <summary>
        /// Hebelarm des inneren Kräftepaars
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeElementCapacity(object a, bool d)
        {
            // Fensanor elements take their minimum wall thickness directly. Every other object
            // gets twice ComputeDowelSpacingMinimum with the same d, which is 0.0 for an unlisted
            // type.
            if (a is FensanorElement)
            {
                return GetFensanorMinWallThickness((FensanorElement)a);
            }

            return 2.0 * ComputeDowelSpacingMinimum(a, d);
        }

        /// <summary>
        /// Ermittlung Abzug Linienlasten
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeDowelEdgeDistance(object a, bool d)
        {
            double o = 0.0;
            // switch (true) compares true with each type test in turn, so the first case whose
            // is-check holds runs; a null a matches none, and o stays 0.0.
            switch (true)
            {
                case var @case when @case == a is FensanorElement:
                    {
                        // Fensanor elements ignore d here and in the two helpers below.
                        o = GetFensanorMinSlabThickness((FensanorElement)a);
                        break;
                    }

                case var case1 when case1 == a is SollabexElement:
                    {
                        if (d == false) // Anschlüsse
                        {
                            o = GetSollabexMinSlabThickness((SollabexElement)a);
                        }
                        else
                        {
                            // With d true the acoustic box decides: a box that allows uplift gives
                            // its minimum slab thickness, otherwise the eccentric variant is used.
                            if (GetAcousticBoxAllowsUplift(GetSollabexAcousticBox((SollabexElement)a)))
                            {
                                o = GetAcousticBoxMinSlabThickness(GetSollabexAcousticBox((SollabexElement)a));
                            }
                            else
                            {
                                o = GetAcousticBoxMinSlabThicknessExcentric(GetSollabexAcousticBox((SollabexElement)a));
                            }
                        }

                        break;
                    }

                case var case2 when case2 == a is SollabexLightElement:
                    {
                        if (d == false) // Anschlüsse
                        {
                            o = GetSollabexLightMinSlabThickness((SollabexLightElement)a);
                        }
                        else
                        {
                            // Same choice as for SollabexElement, read from the light element's
                            // acoustic box.
                            if (GetAcousticBoxAllowsUplift(GetLightElementAcousticBox((SollabexLightElement)a)))
                            {
                                o = GetAcousticBoxMinSlabThickness(GetLightElementAcousticBox((SollabexLightElement)a));
                            }
                            else
                            {
                                o = GetAcousticBoxMinSlabThicknessExcentric(GetLightElementAcousticBox((SollabexLightElement)a));
                            }
                        }

                        break;
                    }

                case var case3 when case3 == a is EgcodubelElement:
                    {
                        o = GetEgcodubelMinSlabThickness((EgcodubelElement)a);
                        break;
                    }

                case var case4 when case4 == a is FensanorDndElement:
                    {
                        o = GetFensanorDndMinSlabThickness((FensanorDndElement)a);
                        break;
                    }
            }

            return o;
        }

        /// <summary>
        /// Abstand von der Anschluss-/Übergangsfuge bis zur Mitte des Dübelbolzens
        /// für Spannungsnachweise im Beton
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeDowelSpacingMinimum(object a, bool d)
        {
            double o = 0.0, u;
            // Same first-match type switch as ComputeDowelEdgeDistance. Four of the five types get
            // half a minimum slab thickness, while Fensanor elements use their own minimum edge
            // distance.
            switch (true)
            {
                case var @case when @case == a is FensanorElement:
                    {
                        o = GetFensanorMinEdgeDistance((FensanorElement)a);
                        break;
                    }

                case var case1 when case1 == a is SollabexElement:
                    {
                        if (d == false) // Anschlüsse
                        {
                            // With d false the element's own minimum slab thickness is halved,
                            // e.g. 250 gives 125.
                            o = 0.5 * GetSollabexMinSlabThickness((SollabexElement)a);
                        }
                        else
                        {
                            // u is the box thickness T left after subtracting the edge distance E
                            // at both sides, e.g. T 200 and E 40 give u 120.
                            u = GetAcousticBoxMinSlabThickness(GetSollabexAcousticBox((SollabexElement)a)) - 2.0 * GetAcousticBoxMinEdgeDistance(GetSollabexAcousticBox((SollabexElement)a));
                            if (GetAcousticBoxAllowsUplift(GetSollabexAcousticBox((SollabexElement)a)))
                            {
                                o = GetAcousticBoxMinSlabThickness(GetSollabexAcousticBox((SollabexElement)a)) / 2.0;
                            }
                            else
                            {
                                // Without uplift the value is E + u/2, e.g. 40 + 60 = 100 for the
                                // numbers above.
                                o = GetAcousticBoxMinEdgeDistance(GetSollabexAcousticBox((SollabexElement)a)) + 0.5 * u;
                            }
                        }

                        break;
                    }

                case var case2 when case2 == a is SollabexLightElement:
                    {
                        if (d == false)
                        {
                            o = 0.5 * GetSollabexLightMinSlabThickness((SollabexLightElement)a);
                        }
                        else
                        {
                            u = GetAcousticBoxMinSlabThickness(GetLightElementAcousticBox((SollabexLightElement)a)) - 2.0 * GetAcousticBoxMinEdgeDistance(GetLightElementAcousticBox((SollabexLightElement)a));
                            if (GetAcousticBoxAllowsUplift(GetLightElementAcousticBox((SollabexLightElement)a)))
                            {
                                o = GetAcousticBoxMinSlabThickness(GetLightElementAcousticBox((SollabexLightElement)a)) / 2.0;
                            }
                            else
                            {
                                o = GetAcousticBoxMinEdgeDistance(GetLightElementAcousticBox((SollabexLightElement)a)) + 0.5 * u;
                            }
                        }

                        break;
                    }

                case var case3 when case3 == a is EgcodubelElement:
                    {
                        // Egcodubel and FensanorDnd ignore d and use half their minimum slab
                        // thickness, e.g. 240 gives 120.
                        o = 0.5 * GetEgcodubelMinSlabThickness((EgcodubelElement)a);
                        break;
                    }

                case var case4 when case4 == a is FensanorDndElement:
                    {
                        o = 0.5 * GetFensanorDndMinSlabThickness((FensanorDndElement)a);
                        break;
                    }
            }

            return o;
        }

        /// <summary>
        /// Ermittlung Abstand Dübelbolzenmitte vom freien Betonrand auf Auflagerseite der Konstruktion für Randbedingungennachweis und Herstellen der Betonierbarkeit (Einbringen / Verdichten)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ComputeDowelSideDistance(object a, bool d)
        {
            double o = 0.0, u;
            switch (true)
            {
                case var @case when @case == a is FensanorElement:
                    {
                        o = GetFensanorMinEdgeDistanceOrthogonal((FensanorElement)a);
                        break;
                    }

                case var case1 when case1 == a is SollabexElement:
                    {
                        // Sollabex types use three quarters of a thickness, e.g. 200 gives 150:
                        // the element's own thickness for d false, the acoustic box's for d true.
                        u = 0.75 * GetAcousticBoxMinSlabThickness(GetSollabexAcousticBox((SollabexElement)a));
                        if (d == false) // Anschlüsse
                        {
                            o = 0.75 * GetSollabexMinSlabThickness((SollabexElement)a);
                        }
                        else
                        {
                            o = u;
                        }

                        break;
                    }

                case var case2 when case2 == a is SollabexLightElement:
                    {
                        u = 0.75 * GetAcousticBoxMinSlabThickness(GetLightElementAcousticBox((SollabexLightElement)a));
                        if (d == false) // Anschlüsse
                        {
                            o = 0.75 * GetSollabexLightMinSlabThickness((SollabexLightElement)a);
                        }
                        else
                        {
                            o = u;
                        }

                        break;
                    }

                case var case3 when case3 == a is EgcodubelElement:
                    {
                        // Egcodubel and FensanorDnd ignore d and always use three quarters of
                        // their minimum slab thickness.
                        o = 0.75 * GetEgcodubelMinSlabThickness((EgcodubelElement)a);
                        break;
                    }

                case var case4 when case4 == a is FensanorDndElement:
                    {
                        o = 0.75 * GetFensanorDndMinSlabThickness((FensanorDndElement)a);
                        break;
                    }
            }

            // Fensanor elements use their orthogonal minimum edge distance; an unlisted type
            // returns 0.0.
            return o;
        }
    }
}
