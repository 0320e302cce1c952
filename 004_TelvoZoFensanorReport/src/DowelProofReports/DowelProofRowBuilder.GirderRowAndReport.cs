/*
 * Turns a project's positions into a DataSet of report tables for dowel proofs. BuildReportData
 * passes the request on to BuildReport with the extended flag off. BuildReport first builds a
 * working table of joint-section comparison data, then takes the base class's DataSet and appends
 * a fixed series of tables, each created and filled in turn and several of them fed the working
 * table. With the flag on, it also adds a further set of proof tables and fills them through two
 * calls that receive the whole DataSet. AddGirderProofRow writes one two-sided row of girder proof
 * values, and a few static helpers cast objects to string to upper-case or compare them.
 */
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
        /// <summary>
        /// Adds one row to r for a girder proof at a joint section. Proof fb fills every "_Left"
        /// column and proof fa fills every "_Right" column. Each value follows the same pattern: it
        /// shows "-" when that side's proof is null or the value is NaN, and otherwise it is
        /// converted through MeasureConverter into a display string in force, area, stress, length
        /// or plain-number form. The dowelSystemType parameter is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddGirderProofRow(DataTable r, int id, int jointSectionId, LongReinfGirderProof fa, LongReinfGirderProof fb, string proofName, DowelSystemType dowelSystemType)
        {
            // Rows.Add with no values creates a row holding the column defaults and appends it at
            // once, so the assignments below write into a row that is already part of the table.
            DataRow r2 = r.Rows.Add();

            r2["PositionId"] = id;
            r2["JointSectionId"] = jointSectionId;
            // The horizontal flag comes from the left proof's position when there is one and falls
            // back to the right proof otherwise, so one side is enough to set it.
            r2["IsHorizontal"] = (fb != null ? ReadElementHorizontalLoadDowel(ReadProofPosition(fb)) : ReadElementHorizontalLoadDowel(ReadProofPosition(fa)));
            r2["ProofName"] = proofName;

            // isVisible is written only when at least one side exists; with both proofs null, the
            // column keeps the default the table gives it.
            if (fa != null || fb != null)
            {
                r2["isVisible"] = true;
            }

            // Start of the left-side block. Action and resistance are read through ReadProofAction
            // and ReadProofResistance, while the remaining values are read straight from fields of
            // the proof.
            r2["Action_Left"] = (fb != null ? (IsNotANumber(ReadProofAction(fb)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(fb), true)) : "-"); // Action_Left

            // A missing proof reports "not provided" rather than "-", so this column always holds
            // localized text; only ProofState.Ok counts as provided.
            r2["ProofState_Left"] = (fb != null && ReadProofState(fb) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided")); // ProofState_Left
            // The stored utilization counts in percent, so it is divided by 100 before the P0
            // percentage format multiplies it by 100 again. For example, 85 becomes 0.85 and
            // prints as 85 percent with no decimals.
            r2["Utilization_Left"] = (fb != null ? FormatText("{0:P0}", (ReadProofUtilization(fb) / 100.0)) : "-"); // Utilization_Left
            r2["Resistance_Left"] = (fb != null ? (IsNotANumber(ReadProofResistance(fb)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(fb), true)) : "-"); // Resistance_Left

            r2["Alpha_Left"] = (fb != null ? (IsNotANumber(fb.Alpha) ? "-" : ConvertNumberScaled(MeasureConverter, fb.Alpha, 0)) : "-"); //  Alpha_Left

            r2["A_sw_tot_Left"] = (fb != null ? (IsNotANumber(fb.A_sw_tot) ? "-" : ConvertAreaValue(MeasureConverter, fb.A_sw_tot, true)) : "-"); //  A_sw_tot_Left

            r2["D_Left"] = (fb != null ? (IsNotANumber(fb.D) ? "-" : ConvertShortLength2(MeasureConverter, fb.D)) : "-"); //  D_Left
            r2["Gamma_Left"] = (fb != null ? (IsNotANumber(fb.Gamma_s) ? "-" : ConvertNumberScaled(MeasureConverter, fb.Gamma_s, 0)) : "-"); //  Gamma_Left
            r2["F_yk_Left"] = (fb != null ? (IsNotANumber(fb.F_yk) ? "-" : ConvertStressValue(MeasureConverter, fb.F_yk, true)) : "-"); //  F_yk_Left
            r2["F_yd_Left"] = (fb != null ? (IsNotANumber(fb.F_yd) ? "-" : ConvertStressValue(MeasureConverter, fb.F_yd, true)) : "-"); // F_yd_Left

            r2["V_Ed_Left"] = (fb != null ? (IsNotANumber(fb.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, fb.V_Ed, true)) : "-");
            r2["Z_Ed_hor_Left"] = (fb != null ? (IsNotANumber(fb.Z_Ed_hor) ? "-" : ConvertForceValue(MeasureConverter, fb.Z_Ed_hor, true)) : "-");
            r2["Z_Rd_hor_Left"] = (fb != null ? (IsNotANumber(fb.Z_Rd_hor) ? "-" : ConvertForceValue(MeasureConverter, fb.Z_Rd_hor, true)) : "-");
            r2["D_ab_Left"] = (fb != null ? (IsNotANumber(fb.D_ab) ? "-" : ConvertShortLength2(MeasureConverter, fb.D_ab)) : "-");
            r2["L_c_Left"] = (fb != null ? (IsNotANumber(fb.L_c) ? "-" : ConvertShortLength2(MeasureConverter, fb.L_c)) : "-");
            r2["H_D_Left"] = (fb != null ? (IsNotANumber(fb.H_D) ? "-" : ConvertShortLength2(MeasureConverter, fb.H_D)) : "-");
            r2["C_nom_Left"] = (fb != null ? (IsNotANumber(fb.C_nom) ? "-" : ConvertShortLength2(MeasureConverter, fb.C_nom)) : "-");
            r2["C_1_Left"] = (fb != null ? (IsNotANumber(fb.C_1) ? "-" : ConvertShortLength2(MeasureConverter, fb.C_1)) : "-");
            r2["X_Left"] = (fb != null ? (IsNotANumber(fb.X) ? "-" : ConvertShortLength2(MeasureConverter, fb.X)) : "-");
            r2["Y_Left"] = (fb != null ? (IsNotANumber(fb.Y) ? "-" : ConvertShortLength2(MeasureConverter, fb.Y)) : "-");
            r2["A_sw_req_Left"] = (fb != null ? (IsNotANumber(fb.A_sw_req) ? "-" : ConvertAreaValue(MeasureConverter, fb.A_sw_req, true)) : "-");
            r2["D_susp_Left"] = (fb != null ? (IsNotANumber(fb.D_susp) ? "-" : ConvertShortLength2(MeasureConverter, fb.D_susp)) : "-");
            r2["N_susp_Left"] = (fb != null ? (IsNotANumber(fb.N_susp) ? "-" : ConvertNumberScaled(MeasureConverter, fb.N_susp, 0)) : "-");
            r2["S_susp_Left"] = (fb != null ? (IsNotANumber(fb.S_susp) ? "-" : ConvertShortLength2(MeasureConverter, fb.S_susp)) : "-");

            // Start of the right-side block, built from fa with the same column pattern as the
            // left side.
            r2["Action_Right"] = (fa != null ? (IsNotANumber(ReadProofAction(fa)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofAction(fa), true)) : "-"); // Action_Right

            r2["ProofState_Right"] = (fa != null && ReadProofState(fa) == ProofState.Ok ? LocalizeText(Localizer, "Report.ProofProvided") : LocalizeText(Localizer, "Report.ProofNotProvided")); // ProofState_Right
            r2["Utilization_Right"] = (fa != null ? FormatText("{0:P0}", (ReadProofUtilization(fa) / 100.0)) : "-"); // Utilization_Right
            r2["Resistance_Right"] = (fa != null ? (IsNotANumber(ReadProofResistance(fa)) ? "-" : ConvertForceValue(MeasureConverter, ReadProofResistance(fa), true)) : "-"); // Resistance_Right

            r2["Alpha_Right"] = (fa != null ? (IsNotANumber(fa.Alpha) ? "-" : ConvertNumberValue(MeasureConverter, fa.Alpha)) : "-"); //  Alpha_Right

            r2["A_sw_tot_Right"] = (fa != null ? (IsNotANumber(fa.A_sw_tot) ? "-" : ConvertAreaValue(MeasureConverter, fa.A_sw_tot, true)) : "-"); //  A_sw_tot_Right

            r2["D_Right"] = (fa != null ? (IsNotANumber(fa.D) ? "-" : ConvertShortLength2(MeasureConverter, fa.D)) : "-"); //  D_Right
            r2["Gamma_Right"] = (fa != null ? (IsNotANumber(fa.Gamma_s) ? "-" : ConvertNumberValue(MeasureConverter, fa.Gamma_s)) : "-"); //  Gamma_Right
            r2["F_yk_Right"] = (fa != null ? (IsNotANumber(fa.F_yk) ? "-" : ConvertStressValue(MeasureConverter, fa.F_yk, true)) : "-"); //  F_yk_Right
            r2["F_yd_Right"] = (fa != null ? (IsNotANumber(fa.F_yd) ? "-" : ConvertStressValue(MeasureConverter, fa.F_yd, true)) : "-"); // F_yd_Right

            r2["V_Ed_Right"] = (fa != null ? (IsNotANumber(fa.V_Ed) ? "-" : ConvertForceValue(MeasureConverter, fa.V_Ed, true)) : "-");
            r2["Z_Ed_hor_Right"] = (fa != null ? (IsNotANumber(fa.Z_Ed_hor) ? "-" : ConvertForceValue(MeasureConverter, fa.Z_Ed_hor, true)) : "-");
            r2["Z_Rd_hor_Right"] = (fa != null ? (IsNotANumber(fa.Z_Rd_hor) ? "-" : ConvertForceValue(MeasureConverter, fa.Z_Rd_hor, true)) : "-");
            r2["D_ab_Right"] = (fa != null ? (IsNotANumber(fa.D_ab) ? "-" : ConvertShortLength2(MeasureConverter, fa.D_ab)) : "-");
            r2["L_c_Right"] = (fa != null ? (IsNotANumber(fa.L_c) ? "-" : ConvertShortLength2(MeasureConverter, fa.L_c)) : "-");
            r2["H_D_Right"] = (fa != null ? (IsNotANumber(fa.H_D) ? "-" : ConvertShortLength2(MeasureConverter, fa.H_D)) : "-");
            r2["C_nom_Right"] = (fa != null ? (IsNotANumber(fa.C_nom) ? "-" : ConvertShortLength2(MeasureConverter, fa.C_nom)) : "-");
            r2["C_1_Right"] = (fa != null ? (IsNotANumber(fa.C_1) ? "-" : ConvertShortLength2(MeasureConverter, fa.C_1)) : "-");
            r2["X_Right"] = (fa != null ? (IsNotANumber(fa.X) ? "-" : ConvertShortLength2(MeasureConverter, fa.X)) : "-");
            r2["Y_Right"] = (fa != null ? (IsNotANumber(fa.Y) ? "-" : ConvertShortLength2(MeasureConverter, fa.Y)) : "-");
            r2["A_sw_req_Right"] = (fa != null ? (IsNotANumber(fa.A_sw_req) ? "-" : ConvertAreaValue(MeasureConverter, fa.A_sw_req, true)) : "-");
            r2["D_susp_Right"] = (fa != null ? (IsNotANumber(fa.D_susp) ? "-" : ConvertShortLength2(MeasureConverter, fa.D_susp)) : "-");
            r2["N_susp_Right"] = (fa != null ? (IsNotANumber(fa.N_susp) ? "-" : ConvertNumberScaled(MeasureConverter, fa.N_susp, 0)) : "-");
            r2["S_susp_Right"] = (fa != null ? (IsNotANumber(fa.S_susp) ? "-" : ConvertShortLength2(MeasureConverter, fa.S_susp)) : "-");
        }

        /// <summary>
        /// Overrides the base entry point and always asks for the standard report. The extended
        /// proof tables are produced only when BuildReport is called directly with isExtended true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataSet BuildReportData(FensanorProject @this, ICollection<ProjectPosition> positions)
        {
            return BuildReport(@this, positions, false);
        }

        /// <summary>
        /// Builds the full report DataSet for the given positions. Order matters in two ways:
        /// tables appear in result.Tables in the order they are added, and a DataSet rejects a
        /// second table with the same name, so every Create call below must yield a distinct table
        /// name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet BuildReport(FensanorProject @this, ICollection<ProjectPosition> positions, bool isExtended)
        {
            // compareSectionTable is a working table only. It is filled here, passed to many fill
            // methods below and never added to result, so it must be built before any of them run.
            DataTable compareSectionTable = new DataTable("CompareSection");

            CreateJointSectionTable(compareSectionTable, @this, positions);

            // The base class supplies the starting DataSet; everything below is appended to it, so
            // the base class's own tables come first in result.Tables.
            var result = base.BuildReportData(@this, positions);
            DataTable table;

            // Each group creates a table, fills its rows and then adds it to the DataSet. The load
            // tables use Add...Rows and the rest use Fill...Rows, all with the same project and
            // position collection.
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
            // From here on, most fill methods also receive compareSectionTable, which was built at
            // the start.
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
            // Each of the five warning tables is filled by a separate FillWarningRows call with
            // identical project and position arguments; only the table instance differs between
            // the calls.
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
            // FillLoadCombinationRows takes compareSectionTable before positions, unlike the other
            // fill methods, so the argument order here must be kept.
            FillLoadCombinationRows(table, @this, compareSectionTable, positions);
            result.Tables.Add(table);

            // Extended reports append a further set of proof tables after the standard ones.
            if(isExtended == true)
            {
                // These tables are added without rows. They must be in result before the two calls
                // at the end of this block, which take the whole DataSet rather than a single
                // table.
                table = CreateConcreteNoReinfProofTable();
                result.Tables.Add(table);
                table = CreateConcreteLoopReinfProofTable();
                result.Tables.Add(table);
                table = CreateConcreteLongReinfProofTable();
                result.Tables.Add(table);
                table = CreateEdgeProofTable();
                result.Tables.Add(table);
                table = CreateSuspReinfEndOfWallProofTable();
                result.Tables.Add(table);
                table = CreateTable();
                result.Tables.Add(table);
                table = CreateSchema();
                result.Tables.Add(table);
                table = CreateFaceOfWallStructSafetyProofTable();
                result.Tables.Add(table);
                table = BuildFaceOfWallVerticalProofTable();
                result.Tables.Add(table);
                table = BuildConcretePunchingProofTable();
                result.Tables.Add(table);
                table = BuildEnConcreteShearReinfProofTable();
                result.Tables.Add(table);
                table = BuildConcreteStrutEndOfWallProofTable();
                result.Tables.Add(table);
                table = CreateSteelProofTable();
                result.Tables.Add(table);
                table = BuildDndConcreteEdgeProofTable();
                result.Tables.Add(table);
                table = CreateDndConcretePunchingProofTable();
                result.Tables.Add(table);
                table = CreateDndSteelDynamicProofTable();
                result.Tables.Add(table);
                table = CreateProofTable();
                result.Tables.Add(table);
                table = CreateSiaConcreteLongReinfProofTable();
                result.Tables.Add(table);
                table = CreateAusConcreteLongReinfProofTable();
                result.Tables.Add(table);
                table = CreateAusConcreteWebCrushingProofTable();
                result.Tables.Add(table);
                table = CreateAusConcretePunchingProofTable();
                result.Tables.Add(table);
                table = BuildProofTable();
                result.Tables.Add(table);
                table = CreateDndConcreteLongReinfProofTable();
                result.Tables.Add(table);
                table = CreateDndConcreteNoReinfProofTable();
                result.Tables.Add(table);

                // Both calls receive the DataSet and compareSectionTable and run only after every
                // extended table is present; FillProofTables2 runs first.
                FillProofTables2(@this, positions, compareSectionTable, result);
                FillProofTables(@this, positions, compareSectionTable, result);
            }

            return result;
        }

        /// <summary>
        /// The builder takes no arguments, and this body sets nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DowelProofRowBuilder()
        {
        }

        /// <summary>
        /// Casts value to string and upper-cases it with invariant-culture rules, so the result
        /// does not depend on the current culture. A null value throws NullReferenceException and a
        /// non-string throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object value)
        {
            return ((string)value).ToUpperInvariant();
        }

        /// <summary>
        /// Casts both arguments to string and compares them with the string == operator, which
        /// compares contents ordinally and case-sensitively. Two nulls compare equal, a null
        /// against any text gives false, and a non-string argument throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreEqualStrings(object left, object right)
        {
            return (string)left == (string)right;
        }

        /// <summary>
        /// Returns true unconditionally and has no side effects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }
    }
}
