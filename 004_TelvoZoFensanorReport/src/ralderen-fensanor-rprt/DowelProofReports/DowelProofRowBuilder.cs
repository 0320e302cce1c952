using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddGirderProofRow(DataTable r, int id, int jointSectionId, LongReinfGirderProof fa, LongReinfGirderProof fb, string proofName, DowelSystemType dowelSystemType)
        {
            DataRow r2 = r.Rows.Add();

            r2["PositionId"] = id;
            r2["JointSectionId"] = jointSectionId;
            r2["IsHorizontal"] = (fb != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(fb)) : ReadElementHorizontalLoadDowel(ReadProofPosition(fa)));
            r2["ProofName"] = proofName;

            if (fa != null || fb != null)
            {
                r2["isVisible"] = true;
            }

            r2["Action_Left"] = (fb != null ? (IsNotANumber(ReadProofAction(fb)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(fb), true)) : "-"); // Action_Left

            r2["ProofState_Left"] = (fb != null && ReadProofState(fb) == ProofState.Fulfilled ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided")); // ProofState_Left
            r2["Utilization_Left"] = (fb != null ? FormatText("{0:P0}", (ReadProofUtilization(fb) / 100.0)) : "-"); // Utilization_Left
            r2["Resistance_Left"] = (fb != null ? (IsNotANumber(ReadProofResistance(fb)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(fb), true)) : "-"); // Resistance_Left

            r2["Alpha_Left"] = (fb != null ? (IsNotANumber(GirderAlpha(fb)) ? "-" : ConvertNumberScaled(MeasureConverter, GirderAlpha(fb), 0)) : "-"); //  Alpha_Left

            r2["A_sw_tot_Left"] = (fb != null ? (IsNotANumber(GirderASwTot(fb)) ? "-" : ConvertAreaValue(MeasureConverter, GirderASwTot(fb), true)) : "-"); //  A_sw_tot_Left

            r2["D_Left"] = (fb != null ? (IsNotANumber(GirderD(fb)) ? "-" : ConvertShortLength2(MeasureConverter, GirderD(fb))) : "-"); //  D_Left
            r2["Gamma_Left"] = (fb != null ? (IsNotANumber(GirderGammaS(fb)) ? "-" : ConvertNumberScaled(MeasureConverter, GirderGammaS(fb), 0)) : "-"); //  Gamma_Left
            r2["F_yk_Left"] = (fb != null ? (IsNotANumber(GirderFyk(fb)) ? "-" : ConvertStressValue(MeasureConverter, GirderFyk(fb), true)) : "-"); //  F_yk_Left
            r2["F_yd_Left"] = (fb != null ? (IsNotANumber(GirderFyd(fb)) ? "-" : ConvertStressValue(MeasureConverter, GirderFyd(fb), true)) : "-"); // F_yd_Left

            r2["V_Ed_Left"] = (fb != null ? (IsNotANumber(GirderVEd(fb)) ? "-" : ConvertForceValue(MeasureConverter, GirderVEd(fb), true)) : "-");
            r2["Z_Ed_hor_Left"] = (fb != null ? (IsNotANumber(GirderZEdHor(fb)) ? "-" : ConvertForceValue(MeasureConverter, GirderZEdHor(fb), true)) : "-");
            r2["Z_Rd_hor_Left"] = (fb != null ? (IsNotANumber(GirderZRdHor(fb)) ? "-" : ConvertForceValue(MeasureConverter, GirderZRdHor(fb), true)) : "-");
            r2["D_ab_Left"] = (fb != null ? (IsNotANumber(GirderDAb(fb)) ? "-" : ConvertShortLength2(MeasureConverter, GirderDAb(fb))) : "-");
            r2["L_c_Left"] = (fb != null ? (IsNotANumber(GirderLc(fb)) ? "-" : ConvertShortLength2(MeasureConverter, GirderLc(fb))) : "-");
            r2["H_D_Left"] = (fb != null ? (IsNotANumber(GirderHD(fb)) ? "-" : ConvertShortLength2(MeasureConverter, GirderHD(fb))) : "-");
            r2["C_nom_Left"] = (fb != null ? (IsNotANumber(GirderCNom(fb)) ? "-" : ConvertShortLength2(MeasureConverter, GirderCNom(fb))) : "-");
            r2["C_1_Left"] = (fb != null ? (IsNotANumber(GirderC1(fb)) ? "-" : ConvertShortLength2(MeasureConverter, GirderC1(fb))) : "-");
            r2["X_Left"] = (fb != null ? (IsNotANumber(GirderX(fb)) ? "-" : ConvertShortLength2(MeasureConverter, GirderX(fb))) : "-");
            r2["Y_Left"] = (fb != null ? (IsNotANumber(GirderY(fb)) ? "-" : ConvertShortLength2(MeasureConverter, GirderY(fb))) : "-");
            r2["A_sw_req_Left"] = (fb != null ? (IsNotANumber(GirderASwReq(fb)) ? "-" : ConvertAreaValue(MeasureConverter, GirderASwReq(fb), true)) : "-");
            r2["D_susp_Left"] = (fb != null ? (IsNotANumber(GirderDSusp(fb)) ? "-" : ConvertAreaValue(MeasureConverter, GirderDSusp(fb), true)) : "-");
            r2["N_susp_Left"] = (fb != null ? (IsNotANumber(GirderNSusp(fb)) ? "-" : ConvertAreaValue(MeasureConverter, GirderNSusp(fb), true)) : "-");
            r2["S_susp_Left"] = (fb != null ? (IsNotANumber(GirderSSusp(fb)) ? "-" : ConvertAreaValue(MeasureConverter, GirderSSusp(fb), true)) : "-");

            r2["Action_Right"] = (fa != null ? (IsNotANumber(ReadProofAction(fa)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(fa), true)) : "-"); // Action_Right

            r2["ProofState_Right"] = (fa != null && ReadProofState(fa) == ProofState.Fulfilled ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided")); // ProofState_Right
            r2["Utilization_Right"] = (fa != null ? FormatText("{0:P0}", (ReadProofUtilization(fa) / 100.0)) : "-"); // Utilization_Right
            r2["Resistance_Right"] = (fa != null ? (IsNotANumber(ReadProofResistance(fa)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(fa), true)) : "-"); // Resistance_Right

            r2["Alpha_Right"] = (fa != null ? (IsNotANumber(GirderAlpha(fa)) ? "-" : ConvertNumberValue(MeasureConverter, GirderAlpha(fa))) : "-"); //  Alpha_Right

            r2["A_sw_tot_Right"] = (fa != null ? (IsNotANumber(GirderASwTot(fa)) ? "-" : ConvertAreaValue(MeasureConverter, GirderASwTot(fa), true)) : "-"); //  A_sw_tot_Right

            r2["D_Right"] = (fa != null ? (IsNotANumber(GirderD(fa)) ? "-" : ConvertShortLength2(MeasureConverter, GirderD(fa))) : "-"); //  D_Right
            r2["Gamma_Right"] = (fa != null ? (IsNotANumber(GirderGammaS(fa)) ? "-" : ConvertNumberValue(MeasureConverter, GirderGammaS(fa))) : "-"); //  Gamma_Right
            r2["F_yk_Right"] = (fa != null ? (IsNotANumber(GirderFyk(fa)) ? "-" : ConvertStressValue(MeasureConverter, GirderFyk(fa), true)) : "-"); //  F_yk_Right
            r2["F_yd_Right"] = (fa != null ? (IsNotANumber(GirderFyd(fa)) ? "-" : ConvertStressValue(MeasureConverter, GirderFyd(fa), true)) : "-"); // F_yd_Right

            r2["V_Ed_Right"] = (fa != null ? (IsNotANumber(GirderVEd(fa)) ? "-" : ConvertForceValue(MeasureConverter, GirderVEd(fa), true)) : "-");
            r2["Z_Ed_hor_Right"] = (fa != null ? (IsNotANumber(GirderZEdHor(fa)) ? "-" : ConvertForceValue(MeasureConverter, GirderZEdHor(fa), true)) : "-");
            r2["Z_Rd_hor_Right"] = (fa != null ? (IsNotANumber(GirderZRdHor(fa)) ? "-" : ConvertForceValue(MeasureConverter, GirderZRdHor(fa), true)) : "-");
            r2["D_ab_Right"] = (fa != null ? (IsNotANumber(GirderDAb(fa)) ? "-" : ConvertShortLength2(MeasureConverter, GirderDAb(fa))) : "-");
            r2["L_c_Right"] = (fa != null ? (IsNotANumber(GirderLc(fa)) ? "-" : ConvertShortLength2(MeasureConverter, GirderLc(fa))) : "-");
            r2["H_D_Right"] = (fa != null ? (IsNotANumber(GirderHD(fa)) ? "-" : ConvertShortLength2(MeasureConverter, GirderHD(fa))) : "-");
            r2["C_nom_Right"] = (fa != null ? (IsNotANumber(GirderCNom(fa)) ? "-" : ConvertShortLength2(MeasureConverter, GirderCNom(fa))) : "-");
            r2["C_1_Right"] = (fa != null ? (IsNotANumber(GirderC1(fa)) ? "-" : ConvertShortLength2(MeasureConverter, GirderC1(fa))) : "-");
            r2["X_Right"] = (fa != null ? (IsNotANumber(GirderX(fa)) ? "-" : ConvertShortLength2(MeasureConverter, GirderX(fa))) : "-");
            r2["Y_Right"] = (fa != null ? (IsNotANumber(GirderY(fa)) ? "-" : ConvertShortLength2(MeasureConverter, GirderY(fa))) : "-");
            r2["A_sw_req_Right"] = (fa != null ? (IsNotANumber(GirderASwReq(fa)) ? "-" : ConvertAreaValue(MeasureConverter, GirderASwReq(fa), true)) : "-");
            r2["D_susp_Right"] = (fa != null ? (IsNotANumber(GirderDSusp(fa)) ? "-" : ConvertAreaValue(MeasureConverter, GirderDSusp(fa), true)) : "-");
            r2["N_susp_Right"] = (fa != null ? (IsNotANumber(GirderNSusp(fa)) ? "-" : ConvertAreaValue(MeasureConverter, GirderNSusp(fa), true)) : "-");
            r2["S_susp_Right"] = (fa != null ? (IsNotANumber(GirderSSusp(fa)) ? "-" : ConvertAreaValue(MeasureConverter, GirderSSusp(fa), true)) : "-");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataSet BuildReportData(FensanorProject @this, ICollection<ProjectPosition> positions)
        {
            return BuildReport(@this, positions, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet BuildReport(FensanorProject @this, ICollection<ProjectPosition> positions, bool isExtended)
        {
            DataTable compareSectionTable = new DataTable("CompareSection");

            CreateJointSectionTable(compareSectionTable, @this, positions);

            var result = base.BuildReportData(@this, positions);
            DataTable table;

            table = CreateProjectPositionTable();
            FillProjectPositionRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateJointGeometryTable();
            FillGeometryRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateJointPropertyTable();
            FillJointSectionDowelRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateJointSectionTable();
            FillJointSectionRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateExpansionJointParameterTable();
            FillExpansionJointParameterRows(table, @this, positions, compareSectionTable);
            result.Tables.Add(table);
            table = CreatePointLoadTable();
            AddPointLoadRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateUniformLineLoadTable();
            AddUniformLineLoadRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateLineLoadTable();
            AddLineLoadRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateSupportGeometryTable();
            FillSupportRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateHorizontalLoadTable();
            FillHorizontalLoadRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateProofTable3();
            FillProofRows(table, @this, positions, compareSectionTable, isExtended);
            result.Tables.Add(table);
            table = CreateDowelConnectionTable();
            FillDowelConnectionRows(table, @this, positions, compareSectionTable);
            result.Tables.Add(table);
            table = CreateDowelSpacingProofTable();
            FillDowelSpacingRows(table, @this, positions, compareSectionTable);
            result.Tables.Add(table);
            table = CreateSideReinforcementResultTable();
            AddDowelConnectionRows(table, @this, positions, compareSectionTable);
            result.Tables.Add(table);
            table = CreatePictureTable();
            FillPictureRows(table, @this, positions, compareSectionTable);
            result.Tables.Add(table);
            table = CreateSegmentTable();
            FillSegmentRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateWarningsCorrosionProtectionTable();
            FillWarningRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateWarningsReinforcementTable();
            FillWarningRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateWarningsGeneralInformationTable();
            FillWarningRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateWarningsCalculationTable();
            FillWarningRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateWarningsApprovalsTable();
            FillWarningRows(table, @this, positions);
            result.Tables.Add(table);
            table = CreateLoadCombinationTable();
            FillLoadCombinationRows(table, @this, compareSectionTable, positions);
            result.Tables.Add(table);

            if(isExtended == true)
            {
                table = CreateConcreteNoReinfProofTable();
                result.Tables.Add(table);
                table = CreateProofTable5();
                result.Tables.Add(table);
                table = CreateProofTable14();
                result.Tables.Add(table);
                table = CreateEdgeProofTable();
                result.Tables.Add(table);
                table = CreateProofTable9();
                result.Tables.Add(table);
                table = CreateTable();
                result.Tables.Add(table);
                table = CreateSchema();
                result.Tables.Add(table);
                table = CreateProofTable13();
                result.Tables.Add(table);
                table = BuildProofTable3();
                result.Tables.Add(table);
                table = BuildProofTable5();
                result.Tables.Add(table);
                table = BuildProofTable2();
                result.Tables.Add(table);
                table = BuildProofTable6();
                result.Tables.Add(table);
                table = CreateProofTable11();
                result.Tables.Add(table);
                table = BuildProofTable4();
                result.Tables.Add(table);
                table = CreateProofTable8();
                result.Tables.Add(table);
                table = CreateProofTable12();
                result.Tables.Add(table);
                table = CreateProofTable();
                result.Tables.Add(table);
                table = CreateProofTable7();
                result.Tables.Add(table);
                table = CreateProofTable2();
                result.Tables.Add(table);
                table = CreateProofTable15();
                result.Tables.Add(table);
                table = CreateProofTable4();
                result.Tables.Add(table);
                table = BuildProofTable();
                result.Tables.Add(table);
                table = CreateProofTable10();
                result.Tables.Add(table);
                table = CreateProofTable6();
                result.Tables.Add(table);

                FillProofTables2(@this, positions, compareSectionTable, result);
                FillProofTables(@this, positions, compareSectionTable, result);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DowelProofRowBuilder()
        {
            InitializeProofCatalog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object value)
        {
            return ((string)value).ToUpperInvariant();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreEqualStrings(object left, object right)
        {
            return (string)left == (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }
    }
}
