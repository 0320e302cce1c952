using TelvoZo.Fensanor.Entities;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        private string GetReportName(Proof proof)
        {
            string proofName = "-";
            SuspReinfSteelProof steelProof;

            if (proof is ConcreteEdgeProof)
            {
                proofName = Globals.ReportResourceManager.GetString("Report.ConcreteEdgeProof").ToString();

            }
            else if (proof is LongReinfGirderProof)
            {
                proofName = Globals.ReportResourceManager.GetString("Report.LongReinfGirderProof").ToString();

            }
            else if (proof is EnConcreteLongReinfProof)
            {
                proofName = Globals.ReportResourceManager.GetString("Report.ConcreteLongReinfProof").ToString();

            }
            else if (proof is  ConcreteLoopReinfProof)
            {
                proofName = Globals.ReportResourceManager.GetString("Report.ConcreteLoopReinfProof").ToString();

            }
            else if(proof is EnConcreteNoReinfProof)
            {
                proofName=Globals.ReportResourceManager.GetString("Report.ConcreteNoReinfProof").ToString();

            }
            else if (proof is EnConcretePunchingProof)
            {
                proofName = Globals.ReportResourceManager.GetString("Report.ConcretePunchingProof").ToString();

            }
            else if (proof is EnConcreteShearReinfProof)
            {
                proofName = Globals.ReportResourceManager.GetString("Report.ConcreteShearReinfProof").ToString();

            }
            else if (proof is  ConcreteStrutEndOfWallProof)
            {
                if (ReadElementHorizontalLoadDowel(ReadProofPosition(proof)))
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcreteStrutHorizontalProof").ToString();
                }
                else
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcreteStrutEndOfWallProof").ToString();
                }

            }
            else if (proof is FaceOfWallProof)
            {
                if(((FaceOfWallProof)proof).ProofType == FaceOfWallProofType.ConcreteStrut)
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcreteStrutFaceOfWallProof").ToString();

                }
                if (((FaceOfWallProof)proof).ProofType == FaceOfWallProofType.HorizontalReinf)
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.HorizontalReinfFaceOfWallProof").ToString();

                }
                if (((FaceOfWallProof)proof).ProofType == FaceOfWallProofType.StructSafety)
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.StructSafetyFaceOfWallProof").ToString();

                }
                if (((FaceOfWallProof)proof).ProofType == FaceOfWallProofType.VerticalReinf)
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.VerticalReinfFaceOfWallProof").ToString();

                }
            }
            else if (proof is SteelProof)
            {
                if (ReadElementHorizontalLoadDowel(ReadProofPosition((SteelProof)proof)))
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.SteelHorizontalProof").ToString();
                }
                else
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.SteelVerticalProof").ToString();
                }

            }
            else if(proof is SuspReinfSteelProof)
            {
                steelProof = (SuspReinfSteelProof)proof;
                if (ReadElementHorizontalLoadDowel(ReadProofPosition(steelProof)))
                {
                    switch (ReadSuspReinfSteelPosition(steelProof))
                    {
                        case SuspReinfEndOfWallPosition.Pos1:
                            proofName = Globals.ReportResourceManager.GetString("Report.SuspReinfHorizontalPos1Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos2:
                            proofName = Globals.ReportResourceManager.GetString("Report.SuspReinfHorizontalPos2Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos3:
                            proofName = Globals.ReportResourceManager.GetString("Report.SuspReinfHorizontalPos3Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos4:
                            proofName = Globals.ReportResourceManager.GetString("Report.SuspReinfHorizontalPos4Proof").ToString();
                            break;
                    }
                }
                else
                {
                    switch (ReadSuspReinfSteelPosition(steelProof))
                    {
                        case SuspReinfEndOfWallPosition.Pos1:
                            proofName = Globals.ReportResourceManager.GetString("Report.SuspReinfEndOfWallPos1Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos2:
                            proofName = Globals.ReportResourceManager.GetString("Report.SuspReinfEndOfWallPos2Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos3:
                            proofName = Globals.ReportResourceManager.GetString("Report.SuspReinfEndOfWallPos3Proof").ToString();
                            break;
                        case SuspReinfEndOfWallPosition.Pos4:
                            proofName = Globals.ReportResourceManager.GetString("Report.SuspReinfEndOfWallPos4Proof").ToString();
                            break;
                        default:
                            proofName = Globals.ReportResourceManager.GetString("Report.SuspendedGirderProof").ToString();
                            break;
                    }
                }
            }
            else if (proof is DndConcreteEdgeProof)
            {
                if (ReadDndEdgeDynamicLoad((DndConcreteEdgeProof)proof))
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcreteEdgeFatiqueProof").ToString();
                }
                else
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcreteEdgeProof").ToString();
                }

            }
            else if (proof is DndConcretePunchingProof)
            {
                if (ReadDndPunchingDynamicLoad((DndConcretePunchingProof)proof))
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcretePunchingFatique").ToString();
                }
                else
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcretePunching").ToString();
                }

            }
            else if (proof is DndConcreteLongReinfProof)
            {
                if (ReadDndLongReinfDynamicLoad((DndConcreteLongReinfProof)proof))
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcreteLongReinfFatiqueProof").ToString();
                }
                else
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcreteLongReinfProof").ToString();
                }

            }
            else if (proof is DndConcreteNoReinfProof)
            {
                if (ReadDndNoReinfDynamicLoad((DndConcreteNoReinfProof)proof))
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcreteNoReinfFatiqueProof").ToString();
                }
                else
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.ConcreteNoReinfProof").ToString();
                }

            }
            else if (proof is DndSteelProof)
            {
                if (ReadDndSteelDynamicLoad((DndSteelProof)proof))
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.SteelFatiqueProof").ToString();
                }
                else
                {
                    proofName = Globals.ReportResourceManager.GetString("Report.SteelProof").ToString();
                }

            }
            else if (proof is AusConcreteLongReinfProof)
            {
                proofName = Globals.ReportResourceManager.GetString("Report.ConcreteLongReinfProof").ToString();

            }
            else if (proof is AusConcreteWebCrushingProof)
            {
                proofName=Globals.ReportResourceManager.GetString("Report.AusConcreteWebCrushingProof").ToString();

            }
            else if (proof is AusConcretePunchingProof)
            {
                proofName = Globals.ReportResourceManager.GetString("Report.ConcretePunchingProof").ToString();

            }
            else if (proof is SiaConcreteLongReinfProof)
            {
                proofName = Globals.ReportResourceManager.GetString("Report.ConcreteLongReinfProof").ToString();

            }

            return proofName;
        }

     }
}
