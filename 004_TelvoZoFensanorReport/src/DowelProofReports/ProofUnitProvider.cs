/*
 * Turns a proof object into the localized name shown for it in a report row. GetReportName tests
 * the proof's runtime type against an ordered chain of type checks and uses the first one that
 * matches. For some types it narrows the choice further using the element's horizontal-load flag,
 * the suspension reinforcement position, a dynamic-load flag or the face-of-wall proof type. Each
 * chosen resource key goes through LocalizeText with the shared Localizer and is converted with
 * ToString, and any unmatched case yields "-".
 */
using TelvoZo.Fensanor.Entities;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Picks exactly one resource key per call. Because the branches are tested top to bottom,
        /// a proof matching more than one listed type gets the name of the earliest branch, so
        /// reordering the checks can change the output. A null proof fails every `is` test and
        /// returns "-".
        /// </summary>
        private string GetReportName(Proof proof)
        {
            // Placeholder kept when no type matches, when a FaceOfWallProof has none of the four
            // handled proof types, or when a horizontal suspension proof has a position other than
            // Pos1 to Pos4.
            string proofName = "-";
            // Only assigned inside the SuspReinfSteelProof branch, so the cast is done once and
            // both position reads use it.
            SuspReinfSteelProof steelProof;

            if (proof is ConcreteEdgeProof)
            {
                proofName = LocalizeText(Localizer, "Report.ConcreteEdgeProof").ToString();

            }
            else if (proof is LongReinfGirderProof)
            {
                proofName = LocalizeText(Localizer, "Report.LongReinfGirderProof").ToString();

            }
            else if (proof is EnConcreteLongReinfProof)
            {
                // Several proof types share this key: EnConcreteLongReinfProof,
                // AusConcreteLongReinfProof, SiaConcreteLongReinfProof and a
                // DndConcreteLongReinfProof without dynamic load.
                proofName = LocalizeText(Localizer, "Report.ConcreteLongReinfProof").ToString();

            }
            else if (proof is  ConcreteLoopReinfProof)
            {
                proofName = LocalizeText(Localizer, "Report.ConcreteLoopReinfProof").ToString();

            }
            else if(proof is EnConcreteNoReinfProof)
            {
                proofName=LocalizeText(Localizer, "Report.ConcreteNoReinfProof").ToString();

            }
            else if (proof is EnConcretePunchingProof)
            {
                proofName = LocalizeText(Localizer, "Report.ConcretePunchingProof").ToString();

            }
            else if (proof is EnConcreteShearReinfProof)
            {
                proofName = LocalizeText(Localizer, "Report.ConcreteShearReinfProof").ToString();

            }
            else if (proof is  ConcreteStrutEndOfWallProof)
            {
                // The horizontal-load flag of the element at the proof's position decides the
                // name: true gives the horizontal strut key, false the end-of-wall strut key.
                if (ReadElementHorizontalLoadDowel(ReadProofPosition(proof)))
                {
                    proofName = LocalizeText(Localizer, "Report.ConcreteStrutHorizontalProof").ToString();
                }
                else
                {
                    proofName = LocalizeText(Localizer, "Report.ConcreteStrutEndOfWallProof").ToString();
                }

            }
            else if (proof is FaceOfWallProof)
            {
                // These are four separate if statements, not an else-if chain, and each one reads
                // ProofType again. Since at most one of them can match a single value, an unlisted
                // ProofType leaves the "-" placeholder.
                if(((FaceOfWallProof)proof).ProofType == FaceOfWallProofType.ConcreteStrut)
                {
                    proofName = LocalizeText(Localizer, "Report.ConcreteStrutFaceOfWallProof").ToString();

                }
                if (((FaceOfWallProof)proof).ProofType == FaceOfWallProofType.HorizontalReinf)
                {
                    proofName = LocalizeText(Localizer, "Report.HorizontalReinfFaceOfWallProof").ToString();

                }
                if (((FaceOfWallProof)proof).ProofType == FaceOfWallProofType.StructSafety)
                {
                    proofName = LocalizeText(Localizer, "Report.StructSafetyFaceOfWallProof").ToString();

                }
                if (((FaceOfWallProof)proof).ProofType == FaceOfWallProofType.VerticalReinf)
                {
                    proofName = LocalizeText(Localizer, "Report.VerticalReinfFaceOfWallProof").ToString();

                }
            }
            else if (proof is SteelProof)
            {
                // Uses the same horizontal-load test as the strut branch, so for a given position
                // a steel proof and a strut proof are named consistently as horizontal or
                // vertical.
                if (ReadElementHorizontalLoadDowel(ReadProofPosition((SteelProof)proof)))
                {
                    proofName = LocalizeText(Localizer, "Report.SteelHorizontalProof").ToString();
                }
                else
                {
                    proofName = LocalizeText(Localizer, "Report.SteelVerticalProof").ToString();
                }

            }
            else if(proof is SuspReinfSteelProof)
            {
                steelProof = (SuspReinfSteelProof)proof;
                // The two switches below treat unknown positions differently. When the load is
                // horizontal there is no default, so for example a position outside Pos1 to Pos4
                // stays "-". When it is not horizontal, the same position falls back to the
                // suspended girder key.
                if (ReadElementHorizontalLoadDowel(ReadProofPosition(steelProof)))
                {
                    // The position is read from the proof itself, apart from the horizontal flag,
                    // and selects one of four numbered keys.
                    switch (ReadSuspReinfSteelPosition(steelProof))
                    {
                        case SuspReinfEndOfWallPosition.Pos1:
                            proofName = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos1Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos2:
                            proofName = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos2Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos3:
                            proofName = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos3Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos4:
                            proofName = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos4Proof").ToString();
                            break;
                    }
                }
                else
                {
                    // Same four positions as the horizontal switch, but mapped to end-of-wall
                    // keys, plus a default case.
                    switch (ReadSuspReinfSteelPosition(steelProof))
                    {
                        case SuspReinfEndOfWallPosition.Pos1:
                            proofName = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos1Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos2:
                            proofName = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos2Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos3:
                            proofName = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos3Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos4:
                            proofName = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos4Proof").ToString();
                            break;
                        default:
                            proofName = LocalizeText(Localizer, "Report.SuspendedGirderProof").ToString();
                            break;
                    }
                }
            }
            else if (proof is DndConcreteEdgeProof)
            {
                // For each Dnd proof type below, the dynamic-load flag selects the fatigue key and
                // otherwise the static key. Each type reads its flag through its own method.
                if (ReadDndEdgeDynamicLoad((DndConcreteEdgeProof)proof))
                {
                    proofName = LocalizeText(Localizer, "Report.ConcreteEdgeFatiqueProof").ToString();
                }
                else
                {
                    // With no dynamic load this branch gives the same key as the plain
                    // ConcreteEdgeProof branch, so both types show the same name.
                    proofName = LocalizeText(Localizer, "Report.ConcreteEdgeProof").ToString();
                }

            }
            else if (proof is DndConcretePunchingProof)
            {
                if (ReadDndPunchingDynamicLoad((DndConcretePunchingProof)proof))
                {
                    // The Dnd punching keys have no "Proof" suffix. They are separate resource
                    // entries from "Report.ConcretePunchingProof", which the En and Aus punching
                    // branches use.
                    proofName = LocalizeText(Localizer, "Report.ConcretePunchingFatique").ToString();
                }
                else
                {
                    proofName = LocalizeText(Localizer, "Report.ConcretePunching").ToString();
                }

            }
            else if (proof is DndConcreteLongReinfProof)
            {
                if (ReadDndLongReinfDynamicLoad((DndConcreteLongReinfProof)proof))
                {
                    proofName = LocalizeText(Localizer, "Report.ConcreteLongReinfFatiqueProof").ToString();
                }
                else
                {
                    proofName = LocalizeText(Localizer, "Report.ConcreteLongReinfProof").ToString();
                }

            }
            else if (proof is DndConcreteNoReinfProof)
            {
                if (ReadDndNoReinfDynamicLoad((DndConcreteNoReinfProof)proof))
                {
                    proofName = LocalizeText(Localizer, "Report.ConcreteNoReinfFatiqueProof").ToString();
                }
                else
                {
                    proofName = LocalizeText(Localizer, "Report.ConcreteNoReinfProof").ToString();
                }

            }
            else if (proof is DndSteelProof)
            {
                if (ReadDndSteelDynamicLoad((DndSteelProof)proof))
                {
                    proofName = LocalizeText(Localizer, "Report.SteelFatiqueProof").ToString();
                }
                else
                {
                    // The static Dnd steel key is separate from the horizontal and vertical steel
                    // keys used for SteelProof, so it does not depend on any horizontal-load flag.
                    proofName = LocalizeText(Localizer, "Report.SteelProof").ToString();
                }

            }
            else if (proof is AusConcreteLongReinfProof)
            {
                proofName = LocalizeText(Localizer, "Report.ConcreteLongReinfProof").ToString();

            }
            else if (proof is AusConcreteWebCrushingProof)
            {
                // The only Aus-specific key. The other Aus branches reuse the shared
                // long-reinforcement and punching keys.
                proofName=LocalizeText(Localizer, "Report.AusConcreteWebCrushingProof").ToString();

            }
            else if (proof is AusConcretePunchingProof)
            {
                proofName = LocalizeText(Localizer, "Report.ConcretePunchingProof").ToString();

            }
            else if (proof is SiaConcreteLongReinfProof)
            {
                proofName = LocalizeText(Localizer, "Report.ConcreteLongReinfProof").ToString();

            }

            // Returns either the localized text or the "-" placeholder. It is never null unless
            // LocalizeText(...).ToString() itself produces null.
            return proofName;
        }

     }
}
