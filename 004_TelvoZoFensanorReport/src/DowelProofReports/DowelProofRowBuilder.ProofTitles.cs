/*
 * Turns one proof from a SIA proof set into the localized title shown in a report row.
 * DescribeProof first narrows the proof by its runtime type, then compares it with the proof set's
 * slots for that type, which it reads through the Get and Read accessors. IsSameProof does each
 * comparison. The first slot that holds an equal proof picks a resource key, and
 * LocalizeProofTitle turns that key into text through the shared Localizer.
 */
namespace DowelProofReports {
    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method into its callers; the method
        /// returns a localized title, or "-" when the proof fills none of the checked slots.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string DescribeProof(TelvoZo.Fensanor.Entities.SiaProofSet proofSet, TelvoZo.Fensanor.Entities.IProof proof)
        {
            // The "-" placeholder is kept when the type check passes but no slot equals the proof,
            // and also when proof is null, because null fails every is test.
            string x = "-";

            // The type tests run from top to bottom and only the block of the first matching type
            // is tried, so a proof that passes an earlier test never reaches a later block.
            if (proof is TelvoZo.Fensanor.Entities.ConcreteEdgeProof)
            {
                if (IsSameProof(GetSiaConcreteEdge(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.ConcreteEdgeProof");
                }
            }
            else if (proof is TelvoZo.Fensanor.Entities.SiaConcreteLongReinfProof)
            {
                if (IsSameProof(GetSiaConcreteLongReinf(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.ConcreteLongReinfProof");
                }
            }
            else if (proof is TelvoZo.Fensanor.Entities.ConcreteLoopReinfProof)
            {
                if (IsSameProof(GetSiaConcreteLoopReinf(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.ConcreteLoopReinfProof");
                }
            }
            else if (proof is TelvoZo.Fensanor.Entities.ConcreteStrutEndOfWallProof)
            {
                // Two slots share this type; end of wall is compared before horizontal, so if one
                // object sits in both slots the end of wall title is used.
                if (IsSameProof(GetSiaConcreteStrutEndOfWall(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.ConcreteStrutEndOfWallProof");
                }
                else if (IsSameProof(GetSiaConcreteStrutHorizontal(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.ConcreteStrutHorizontalProof");
                }
            }
            else if (proof is TelvoZo.Fensanor.Entities.FaceOfWallProof)
            {
                // Four slots share this type and are compared in the order shown; the first equal
                // slot decides the title.
                if (IsSameProof(GetSiaConcreteStrutFaceOfWall(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.ConcreteStrutFaceOfWallProof");
                }
                else if (IsSameProof(GetSiaHorizontalReinfFaceOfWall(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.HorizontalReinfFaceOfWallProof");
                }
                else if (IsSameProof(GetSiaStructSafetyFaceOfWall(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.StructSafetyFaceOfWallProof");
                }
                else if (IsSameProof(GetSiaVerticalReinfFaceOfWall(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.VerticalReinfFaceOfWallProof");
                }
            }
            else if (proof is TelvoZo.Fensanor.Entities.SteelProof)
            {
                if (IsSameProof(GetSiaSteelHorizontal(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SteelHorizontalProof");
                }
                else if (IsSameProof(GetSiaSteelVertical(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SteelVerticalProof");
                }
            }
            else if (proof is TelvoZo.Fensanor.Entities.SuspReinfSteelProof)
            {
                // Nine slots share this type: four end of wall positions, four horizontal
                // positions and then the suspended girder slot, which is read through
                // ReadSiaSuspReinfGirder and compared last.
                if (IsSameProof(GetSiaSuspReinfEndOfWallPos1(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SuspReinfEndOfWallPos1Proof");
                }
                else if (IsSameProof(GetSiaSuspReinfEndOfWallPos2(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SuspReinfEndOfWallPos2Proof");
                }
                else if (IsSameProof(GetSiaSuspReinfEndOfWallPos3(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SuspReinfEndOfWallPos3Proof");
                }
                else if (IsSameProof(GetSiaSuspReinfEndOfWallPos4(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SuspReinfEndOfWallPos4Proof");
                }
                else if (IsSameProof(GetSiaSuspReinfHorizontalPos1(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SuspReinfHorizontalPos1Proof");
                }
                else if (IsSameProof(GetSiaSuspReinfHorizontalPos2(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SuspReinfHorizontalPos2Proof");
                }
                else if (IsSameProof(GetSiaSuspReinfHorizontalPos3(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SuspReinfHorizontalPos3Proof");
                }
                else if (IsSameProof(GetSiaSuspReinfHorizontalPos4(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SuspReinfHorizontalPos4Proof");
                }
                else if (IsSameProof(ReadSiaSuspReinfGirder(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.SuspendedGirderProof");
                }
            }
            else if (proof is TelvoZo.Fensanor.Entities.LongReinfGirderProof)
            {
                // This is the only slot tried for this type, so a proof of this type that is not
                // in it keeps the "-".
                if (IsSameProof(ReadSiaLongReinfGirder(proofSet), proof))
                {
                    x = LocalizeProofTitle("Report.LongReinfGirderProof");
                }
            }

            return x;
        }

        /// <summary>
        /// An empty (null) slot never matches. Otherwise the slot object's own Equals decides,
        /// which compares references unless the entity type overrides it.
        /// </summary>
        private static bool IsSameProof(object candidate, TelvoZo.Fensanor.Entities.IProof proof)
        {
            return candidate != null && candidate.Equals((object)proof);
        }

        private string LocalizeProofTitle(string key)
        {
            // The text returned depends on the resources behind Localizer; ToString converts
            // whatever LocalizeText returns into the row string.
            return LocalizeText(Localizer, key).ToString();
        }
    }
}
