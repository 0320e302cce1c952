/*
 * Builds the left and right dowel spacing results of one element and, separately, spreads dowel
 * positions along a dowel connection. PopulateDowelSpacings reads the install type of side 1 and
 * side 2 from u. For each side it fills ten locals from the geometry arguments and the static
 * helpers ComputeDowelSpacingMinimum, ComputeDowelSideDistance, ComputeDowelEdgeDistance and
 * ComputeCoverDistance. It then stores DowelSpacingsLeft and DowelSpacingsRight on ae, in that
 * order. Both sides share the same locals, so a right-side branch that skips a value keeps the
 * left-side one. DistributeDowelPositions returns null as soon as one section breaks its spacing
 * limits.
 */
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class CalculationService
    {
        /// <summary>
        /// u needs keys 1 and 2, or its indexer throws KeyNotFoundException. w and x go unchanged
        /// into both results, y becomes the side edge distance, z feeds side 1, and aa, ac and ad
        /// feed side 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PopulateDowelSpacings(ProjectPosition a, ExpansionJointSection d, DowelSystemElement o, Dictionary<int, ElemSideInstallType> u, InstallationType v, double w, double x, double y, double z, double aa, double ab, double ac, double ad, ElementResult ae)
        {
            double af = double.NaN;
            double ag = double.NaN;
            double ah = double.NaN;
            double ai = double.NaN;
            double aj = double.NaN;
            double ak = double.NaN;
            double al = double.NaN;
            double am = double.NaN;
            double an = double.NaN;
            double ao = double.NaN;
            // Side 1 rejects FaceOfWall and Girder; a value outside the four cases leaves every
            // local NaN.
            switch (u[1])
            {
                case ElemSideInstallType.Plate:
                    {
                        // Distance from the first dowel to the nearer face of thickness z, e.g. Y
                        // 60 and z 250 give Min(60, 190) = 60.
                        af = Math.Min(ae.Positions.FirstOrDefault().Y, z - ae.Positions.FirstOrDefault().Y);
                        ag = y;
                        aj = ComputeDowelSpacingMinimum(o, false);
                        ak = ComputeDowelSideDistance(o, false);
                        al = 2.0 * ak;
                        ah = d.Length;
                        ai = z;
                        am = 2.0 * ak;
                        an = ComputeDowelEdgeDistance(o, false);
                        ao = double.NaN;                        // Für Wand nicht angebbar
                        break;
                    }

                case ElemSideInstallType.EndOfWall:
                    {
                        // At a wall end the first position is measured from one face and the last
                        // position from the left minimum concrete thickness.
                        af = Math.Min(ae.Positions.FirstOrDefault().Y, d.MinConcreteThicknessLeft - ae.Positions.LastOrDefault().Y);
                        ag = y;
                        aj = ComputeDowelSpacingMinimum(o, false);
                        ak = ComputeDowelSideDistance(o, false);
                        al = ComputeDowelEdgeDistance(o, false);
                        ah = z;
                        ai = d.Length;
                        am = 2.0 * aj;
                        an = 2.0 * ak;
                        ao = 2.0 * aj;
                        break;
                    }
                case ElemSideInstallType.FaceOfWall:
                case ElemSideInstallType.Girder:
                    throw new NotSupportedException();
            }
            ae.DowelSpacingsLeft = new DowelSpacingResult() { EdgeDistance = af, SideEdgeDistance = ag, Spacing = w, MinEdgeDistance = aj, MinSideEdgeDistance = ak, MinSpacing = al, ElementWidth = ah, ElementHeight = ai, MinElementWidth = am, MinElementHeight = an, MinWallThickness = ao, MaxDowelSpacingInJoint = x };
            // -----------------------------------------------------
            // HHZ Kante
            bool ap;
            // Only the two Sollabex types switch the helpers to their acoustic box values, and
            // only on side 2.
            if (o is SollabexElement || o is SollabexLightElement)
                ap = true;
            else
                ap = false;

            switch (u[2])
            {
                case ElemSideInstallType.Plate:
                    {
                        // Side 2 shifts positions by ac before measuring against aa, e.g. Y 60, ac
                        // 20 and aa 300 give Min(80, 220) = 80; First() throws on an empty
                        // Positions list.
                        af = Math.Min(ae.Positions.First().Y + ac, aa - ae.Positions.First().Y - ac);
                        ag = y;
                        aj = ComputeDowelSpacingMinimum(o, ap);
                        ak = ComputeDowelSideDistance(o, ap);
                        al = 2.0 * ak;
                        ah = d.Length;
                        ai = aa;
                        am = 2.0 * ak;
                        an = ComputeDowelEdgeDistance(o, ap);
                        ao = double.NaN;                        // Nur für Wand angebbar
                        break;
                    }

                case ElemSideInstallType.EndOfWall:
                    {
                        af = Math.Min(ae.Positions.FirstOrDefault().Y + ad, d.MinConcreteThicknessRight - ae.Positions.LastOrDefault().Y - ad);
                        ag = y;
                        aj = ComputeDowelSpacingMinimum(o, ap);
                        ak = ComputeDowelSideDistance(o, ap);
                        al = ComputeDowelEdgeDistance(o, ap);
                        ai = d.Length;
                        ah = aa;
                        am = 2.0 * aj;
                        an = 2.0 * ak;
                        ao = 2.0 * aj;
                        break;
                    }
                case ElemSideInstallType.FaceOfWall:
                    {
                        ag = y;
                        aj = ComputeDowelSpacingMinimum(o, ap);
                        ak = ComputeDowelSideDistance(o, ap);
                        // The wall-thickness minimum is the element's length from
                        // ComputeCoverDistance plus the side concrete cover.
                        ao = ComputeCoverDistance(o, d.DowelConnection.ConcreteCoverSide);
                        // For any other position type the remaining locals keep their side-1
                        // values.
                        if (a is SlabToWallPosition)
                        {
                            af = Math.Min(((SlabToWallPosition)a).JointPosition, ((SlabToWallPosition)a).WallHeight - ((SlabToWallPosition)a).JointPosition);
                            ah = d.Length;
                            ai = ((SlabToWallPosition)a).WallHeight;
                            al = 2.0 * ak;
                            am = 2.0 * ak;
                            an = ComputeDowelEdgeDistance(o, ap);
                        }
                        else if (a is WallToFaceOfWallPosition)
                        {
                            af = Math.Min(((WallToFaceOfWallPosition)a).JointPosition, ((WallToFaceOfWallPosition)a).WallLength - ((WallToFaceOfWallPosition)a).JointPosition);
                            ah = ((WallToFaceOfWallPosition)a).WallLength;
                            ai = d.Length;
                            al = ComputeDowelEdgeDistance(o, ap);
                            am = 2.0 * aj;
                            an = 2.0 * ak;
                        }
                        break;
                    }

                case ElemSideInstallType.Girder:
                    {
                        af = Math.Min(ae.Positions.First().Y + ac, aa - ae.Positions.First().Y - ac);
                        ag = y;
                        aj = ComputeDowelSpacingMinimum(o, ap);
                        ak = ComputeDowelSideDistance(o, ap);
                        al = 2.0 * ak;
                        ah = d.Length;
                        ai = aa;
                        am = 2.0 * ak;
                        an = ComputeDowelEdgeDistance(o, ap);
                        ao = double.NaN;                        // Nur für Wand angebbar
                        break;
                    }
            }
            ae.DowelSpacingsRight = new DowelSpacingResult() { EdgeDistance = af, SideEdgeDistance = ag, Spacing = w, MinEdgeDistance = aj, MinSideEdgeDistance = ak, MinSpacing = al, ElementWidth = ah, ElementHeight = ai, MinElementWidth = am, MinElementHeight = an, MinWallThickness = ao, MaxDowelSpacingInJoint = x };
        }

        /// <summary>
        /// Berechnung der Dübelpositionen in einer Dübelanschlussfuge
        /// In der Regel werden die Dübel gleichmässig verteilt
        /// In Einzelfällen (z.B. bei einer Anschlussfuge mit Öffnungen) 
        /// kann es jedoch sein, dass man zwischendurch eine zusätzlich
        /// Dübel setzt
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<double> DistributeDowelPositions(DowelConnection a, int d, double o, double u, double v, double w)
        {
            // Return value can be null
            List<double> x = null;
            // With several sections, a zero total makes the ratio below NaN, and Convert.ToInt32
            // then throws OverflowException.
            double y = 0.0;
            foreach (DowelConnectionSection z in a.Sections)
                y += z.Length;
            int a1 = 0, b1 = 0;
            x = new List<double>();
            foreach (DowelConnectionSection aa in a.Sections)
            {
                int c1 = 0;
                // Each section except the last gets its length share of d, rounded by
                // Convert.ToInt32 with ties going to even; the last section gets the rest, at
                // least one. E.g. d 8 over lengths 3000 and 1000 gives 6, then Max(1, 8 - 6) = 2.
                if (a1 != a.Sections.Count - 1)
                {
                    c1 = Convert.ToInt32(aa.Length / y * Convert.ToDouble(d));
                    b1 += c1;
                }
                else
                    c1 = Math.Max(1, d - b1);
                // A zero share makes d1 infinite, and the loop then raises the count to at least
                // one as long as u is finite.
                double d1 = aa.Length / Convert.ToDouble(c1);
                // E.g. 3000 with 6 dowels and u 400 gives 500, then 428.6, then 375, so 8 dowels,
                // more than the section's share of d.
                while (d1 > u)
                {
                    c1++;
                    d1 = aa.Length / Convert.ToDouble(c1);
                }
                // Half a spacing must exceed v and the spacing must exceed o; one failing section
                // discards the whole list.
                if (0.5 * d1 > v && d1 > o)
                {
                    for (int e1 = 0; e1 < c1; e1++)
                    {
                        // Each dowel sits in the middle of an equal sub-length, e.g. From 0 and
                        // spacing 375 give 187.5, 562.5, 937.5 and so on.
                        double f1 = aa.From + (0.5 + Convert.ToDouble(e1)) * d1;
                        x.Add(f1);
                    }
                }
                else
                    return null;
                a1++;
            }
            // An empty Sections collection gives an empty list, not null.
            return x;
        }
    }
}
