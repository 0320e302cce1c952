/*
 * Turns one proof from a proof set into the localized caption for its report row. The method first
 * narrows the proof by its runtime type. It then compares the proof with each slot of the set that
 * can hold that type, and the first slot that equals it picks the resource key. A proof that
 * matches no slot gets a dash instead of a caption.
 */
using DevExpress.XtraReports;
using TelvoZo.Fensanor.Entities;
using System.Runtime.CompilerServices;
using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Services;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Localization;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method into its callers; it has no effect
        /// on the text returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetReportText(EnProofSet e, IProof o)
        {
            // This dash is returned unchanged in three cases: no type test matches, the matching
            // slot getter returns null, or the slot holds a different object. For example, a
            // ConcreteEdgeProof taken from another proof set yields "-".
            string str = "-";
            // Only the first type test that succeeds runs. If an instance's type derives from a
            // type tested earlier, the earlier branch handles it and the later branch is never
            // reached.
            if (o is ConcreteEdgeProof)
            {
                // Each slot getter is called twice. The null check comes first so that Equals is
                // never invoked on a null slot, which would throw. Equals is called on the slot's
                // value with o as the argument, so the slot type's own equality rules decide the
                // match.
                if (GetEnConcreteEdge(e) != null && GetEnConcreteEdge(e).Equals(o))
                {
                    // Each matched slot has its own resource key, and the localized result is
                    // converted to a string with ToString.
                    str = LocalizeText(Localizer, "Report.ConcreteEdgeProof").ToString();
                }
            }
            else if (o is EnConcreteLongReinfProof)
            {
                if (GetEnConcreteLongReinf(e) != null && GetEnConcreteLongReinf(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.ConcreteLongReinfProof").ToString();
                }
            }
            else if (o is ConcreteLoopReinfProof)
            {
                if (GetEnConcreteLoopReinf(e) != null && GetEnConcreteLoopReinf(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.ConcreteLoopReinfProof").ToString();
                }
            }
            else if (o is EnConcreteNoReinfProof)
            {
                if (GetEnConcreteNoReinf(e) != null && GetEnConcreteNoReinf(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.ConcreteNoReinfProof").ToString();
                }
            }
            else if (o is EnConcretePunchingProof)
            {
                if (GetEnConcretePunching(e) != null && GetEnConcretePunching(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.ConcretePunchingProof").ToString();
                }
            }
            else if (o is EnConcreteShearReinfProof)
            {
                if (GetEnConcreteShearReinf(e) != null && GetEnConcreteShearReinf(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.ConcreteShearReinfProof").ToString();
                }
            }
            else if (o is ConcreteStrutEndOfWallProof)
            {
                // This proof type can sit in two slots. The end-of-wall slot is checked before the
                // horizontal one, so if the same object occupies both, the end-of-wall caption is
                // used.
                if (GetEnConcreteStrutEndOfWall(e) != null && GetEnConcreteStrutEndOfWall(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.ConcreteStrutEndOfWallProof").ToString();
                }
                else if (GetEnConcreteStrutHorizontal(e) != null && GetEnConcreteStrutHorizontal(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.ConcreteStrutHorizontalProof").ToString();
                }
            }
            else if (o is FaceOfWallProof)
            {
                // Four slots share this proof type. They are tried in order: strut, horizontal
                // reinforcement, structural safety, then vertical reinforcement. The first equal
                // slot sets the caption.
                if (GetEnConcreteStrutFaceOfWall(e) != null && GetEnConcreteStrutFaceOfWall(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.ConcreteStrutFaceOfWallProof").ToString();
                }
                else if (GetEnHorizontalReinfFaceOfWall(e) != null && GetEnHorizontalReinfFaceOfWall(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.HorizontalReinfFaceOfWallProof").ToString();
                }
                else if (GetEnStructSafetyFaceOfWall(e) != null && GetEnStructSafetyFaceOfWall(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.StructSafetyFaceOfWallProof").ToString();
                }
                else if (GetEnVerticalReinfFaceOfWall(e) != null && GetEnVerticalReinfFaceOfWall(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.VerticalReinfFaceOfWallProof").ToString();
                }
            }
            else if (o is SteelProof)
            {
                // The horizontal slot is checked before the vertical one. A steel proof held in
                // neither slot keeps the dash.
                if (GetEnSteelHorizontal(e) != null && GetEnSteelHorizontal(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SteelHorizontalProof").ToString();
                }
                else if (GetEnSteelVertical(e) != null && GetEnSteelVertical(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SteelVerticalProof").ToString();
                }
            }
            else if (o is SuspReinfSteelProof)
            {
                // Nine slots share this type: end-of-wall positions 1 to 4, then horizontal
                // positions 1 to 4, then the girder slot. The order only matters when one object
                // appears in several slots, because the earliest match wins.
                if (GetEnSuspReinfEndOfWallPos1(e) != null && GetEnSuspReinfEndOfWallPos1(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos1Proof").ToString();
                }
                else if (GetEnSuspReinfEndOfWallPos2(e) != null && GetEnSuspReinfEndOfWallPos2(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos2Proof").ToString();
                }
                else if (GetEnSuspReinfEndOfWallPos3(e) != null && GetEnSuspReinfEndOfWallPos3(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos3Proof").ToString();
                }
                else if (GetEnSuspReinfEndOfWallPos4(e) != null && GetEnSuspReinfEndOfWallPos4(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos4Proof").ToString();
                }
                else if (GetEnSuspReinfHorizontalPos1(e) != null && GetEnSuspReinfHorizontalPos1(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos1Proof").ToString();
                }
                else if (GetEnSuspReinfHorizontalPos2(e) != null && GetEnSuspReinfHorizontalPos2(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos2Proof").ToString();
                }
                else if (GetEnSuspReinfHorizontalPos3(e) != null && GetEnSuspReinfHorizontalPos3(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos3Proof").ToString();
                }
                else if (GetEnSuspReinfHorizontalPos4(e) != null && GetEnSuspReinfHorizontalPos4(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos4Proof").ToString();
                }
                else if (GetEnSuspReinfGirder(e) != null && GetEnSuspReinfGirder(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.SuspendedGirderProof").ToString();
                }
            }
            else if (o is LongReinfGirderProof)
            {
                // This type maps to a single slot, so any other instance of it returns the dash.
                if (GetEnLongReinfGirder(e) != null && GetEnLongReinfGirder(e).Equals(o))
                {
                    str = LocalizeText(Localizer, "Report.LongReinfGirderProof").ToString();
                }
            }
            // The result is either the one localized caption chosen above or the dash. Later
            // matches never overwrite an earlier one, because each else-if chain stops at its
            // first hit.
            return str;
        }
    }
}
