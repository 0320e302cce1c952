using System;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using TelvoZo.Fensanor.Visualization.Geometry.Utils;
using GeometryMath;

namespace BentBarDrawing
{
    /// <summary>
    /// Erzeugt Kurve und Mesh eines gebogenen Stabes.
    /// </summary>
    internal class BentBarBuilder : GeometryMathBase
    {
        public BentBarBuilder()
        {

        }

        /// <summary>
        /// Liefert das Drahtgerüst des gebogenen Stabes.
        /// </summary>
        /// <param name="d">Stabdurchmesser</param>
        /// <param name="l">Länge der äußeren Schenkel</param>
        /// <param name="h">Länge des mittleren Abschnitts</param>
        /// <param name="ef1">Elementseite</param>
        /// <param name="ef2">Auswahl zwischen 10- und 9-fachem Durchmesser für den Mittelbogen</param>
        /// <returns></returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompositeCurve BuildBentBarCurve(double d, double l, double h, ElementSide ef1, bool ef2)
        {
            CompositeCurve out_cc = null;

            // Anfertigung der Umrandung des Körpers
            BentBarCurve geo = new BentBarCurve();

            // Hinzufügen des Patterns in das BentBarCurve Pattern
            geo.AddPattern(this.CreatePattern(d, l, h, ef2));

            out_cc = geo.GenerateObject();

            out_cc.Rotate(Math.PI, Vector3D.AxisX);
            if ( ef1 == ElementSide.Left )
            {
                if ( ef2 )
                {
                    //In die Ebenenmitte translieren
                    out_cc.Translate(0, -(10*d) / 2, -h / 2);
                }
                else
                {
                    out_cc.Translate(-20, -(9 * d) / 2, -h / 2);
                }
            }
            else
            {
                if ( ef2 )
                {
                    //In die Ebenenmitte translieren
                    out_cc.Translate(0, 0, -h / 2);
                }
                else
                {
                    out_cc.Translate(20, d, -h / 2);
                }
            }

            out_cc.ColorMethod = colorMethodType.byParent;

            return out_cc;
        }


        /// <summary>
        /// Erstellen des Meshes für weitere Berechnungen
        /// </summary>
        /// <param name="d"></param>
        /// <param name="l"></param>
        /// <param name="h"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Mesh BuildBentBarMesh(double d, double l, double h)
        {
            // Anfertigung der Umrandung des Querschnitts
            BentBarMesh mesh = new BentBarMesh(d);

            // Länge zwischen den beiden Biegungen
            double bendRadius = ScaleByThreshold(d);
            double innerLength = l - 2.0 * bendRadius;

            // Einfügen des Musters in das Mesh
            mesh.AddPattern(this.CreatePattern(d, l, h, true));

            var output = mesh.GenerateObject();

            output.Rotate(Math.PI / 2, Vector3D.AxisZ);
            output.Translate(0, -innerLength / 2, h / 2);

            output.ColorMethod = colorMethodType.byParent;

            return output;
        }

        #region Bend Pattern

        /// <summary>
        /// Erstellen des Umriss-aufnehmenden Patterns
        /// </summary>
        /// <param name="d">Stabdurchmesser</param>
        /// <param name="l">Länge der äußeren Schenkel</param>
        /// <param name="h">Länge des mittleren Abschnitts</param>
        /// <param name="f2">Auswahl zwischen 10- und 9-fachem Durchmesser für den Mittelbogen</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarPattern CreatePattern(double d, double l, double h, bool f2)
        {
            BarPattern pat = new BarPattern();
            double gliRLen = 0.0;

            // Biegeradius in Abhängigkeit des Stabdurchmessers
            double gliRohrLen = ScaleByThreshold(d);

            if ( f2 )
            {
                // 10x Stabdurchmesser
                gliRLen = (10.0 * d);
            }
            else
            {
                // 9x Stabdurchmesser
                gliRLen = (9.0 * d);
            }

            double l1 = h - gliRLen / 2.0 - gliRohrLen;

            double l2 = l - gliRohrLen;

            // Add straight section. The method takes as parameter the section length
            pat.AddStraight(l2);

            // Add arc section
            pat.AddTurn(Math.PI / 2.0, gliRohrLen);

            // Add twist
            pat.AddTwist(3 * Math.PI / 2);

            // Add straight section
            pat.AddStraight(l1);

            // Add arc
            pat.AddTurn(Math.PI / 2, gliRLen / 2);

            // Add an other arc, for the smooth transition to the second bend
            pat.AddTurn(Math.PI/2, gliRLen/2);

            // Add straight section
            pat.AddStraight(l1);

            // Add twist
            pat.AddTwist(Math.PI / 2);

            // Add arc
            pat.AddTurn(Math.PI / 2, gliRohrLen);

            // Add straight section
            pat.AddStraight(l2);

            return pat;
        }

        #endregion
    }
}
