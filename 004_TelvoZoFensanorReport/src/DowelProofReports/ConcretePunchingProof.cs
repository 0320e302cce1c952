/*
 * Fills one report row per call with the inputs and results of a concrete punching proof for both
 * sides of a joint. Each side's numeric values pass through MeasureConverter for unit formatting,
 * with "-" standing for a missing proof or a NaN value, and the pass/fail text comes from
 * Localizer. The proof norm of whichever proof is present then picks which set of formula markup
 * strings and which norm label go into the same row. The method writes only into the table it is
 * given.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Localization;
using ReportingCore;

namespace DowelProofReports
{
	internal partial class DowelProofRowBuilder : ProjectReportBase
	{
		#region method(s)

        /// <summary>
        /// Adds exactly one row to table and returns nothing. The table must already define every
        /// column named below, because DataRow's string indexer throws ArgumentException for an
        /// unknown column name. Either proof may be null: a null side gets "-" in its value columns
        /// and the not-provided text in its state column. If both are null, the row still gets its
        /// ids, its name and the EC2 formula set. NoInlining keeps the JIT from inlining this
        /// method, and being virtual lets a derived builder replace it. The dst parameter is not
        /// read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AddPunchingProofRows(DataTable table, int positionId, int jointSectionId, DndConcretePunchingProof proofLeft, DndConcretePunchingProof proofRight, string proofName, DowelSystemType dst)
		{
			// The norm is read from proofRight first and from proofLeft only when proofRight is
			// null, so proofLeft's norm has no effect whenever proofRight exists. With both proofs
			// null the flag stays false and the EC2 branch below is taken.
			var isDin10451 = false;
			if (null != proofRight)
			{
				isDin10451 = FensanorDndPunchingProofNorm.Din1045_1 == proofRight.ProofNorm;
			} else if (null != proofLeft)
			{
				isDin10451 = FensanorDndPunchingProofNorm.Din1045_1 == proofLeft.ProofNorm;
			}

			// Rows.Add() with no values creates a row holding column defaults and appends it to
			// the table at once, so the row is already in the table while its fields are being
			// set. Columns not assigned below keep those defaults.
			var row = table.Rows.Add();

			row["PositionId"] = positionId;
			row["JointSectionId"] = jointSectionId;

			if (null != proofRight || null != proofLeft)
			{
				// The horizontal-load flag comes from proofRight's position when present, else
				// from proofLeft's. The enclosing check guarantees one of them exists, so the
				// fallback never dereferences null.
				row["IsHorizontal"] = null != proofRight ? proofRight.Position.IsHorizontalLoadDowel : proofLeft.Position.IsHorizontalLoadDowel;
			}
			row["ProofName"] = proofName;

			if (null != proofRight || null != proofLeft)
			{
				// The visibility flag is written only when at least one proof exists; with none,
				// the column keeps its default instead of being set to false.
				row["isVisible"] = true;
			}

			// Columns suffixed _Left are filled from proofRight, and the _Right columns further
			// down are filled from proofLeft, so edits must keep both blocks in step with this
			// crossing. Every value follows one pattern: "-" for a null proof, "-" for NaN,
			// otherwise the converter for the quantity's kind (force, area, short length, stress
			// or plain number).
			row["Action_Left"] = null != proofRight ? double.IsNaN(proofRight.Action) ? "-" : MeasureConverter.ConvertForce(proofRight.Action, true) : "-";
			// Unlike the value columns, a null proof does not yield "-" here. Any state other than
			// Ok, including a missing proof, gives the localized not-provided text.
			row["ProofState_Left"] = (null != proofRight && proofRight.ProofState == ProofState.Ok) ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
			// Utilization is held as a percent number and is divided by 100 because the P0 format
			// multiplies by 100. For example, 85.3 becomes 0.853 and prints as 85 %, with spacing
			// and symbol following the current culture. This column has no NaN check.
			row["Utilization_Left"] = null != proofRight ? string.Format("{0:P0}", proofRight.Utilization / 100) : "-";
			row["Resistance_Left"] = null != proofRight ? double.IsNaN(proofRight.Resistance) ? "-" : MeasureConverter.ConvertForce(proofRight.Resistance, true) : "-";
			row["A_cx_Left"] = null != proofRight ? double.IsNaN(proofRight.A_cx) ? "-" : MeasureConverter.ConvertArea(proofRight.A_cx, true) : "-";
			row["A_cy_Left"] = null != proofRight ? double.IsNaN(proofRight.A_cy) ? "-" : MeasureConverter.ConvertArea(proofRight.A_cy, true) : "-";
			row["A_slx_Left"] = null != proofRight ? double.IsNaN(proofRight.A_slx) ? "-" : MeasureConverter.ConvertArea(proofRight.A_slx, true) : "-";
			row["A_sly_Left"] = null != proofRight ? double.IsNaN(proofRight.A_sly) ? "-" : MeasureConverter.ConvertArea(proofRight.A_sly, true) : "-";
			row["Alpha_cc_Left"] = null != proofRight ? (double.IsNaN(proofRight.Alpha_cc) ? "-" : MeasureConverter.ConvertNumber(proofRight.Alpha_cc)) : "-";
			row["B_x_Left"] = null != proofRight ? (double.IsNaN(proofRight.B_x) ? "-" : MeasureConverter.ConvertShortLength(proofRight.B_x)) : "-";
			row["B_y_Left"] = null != proofRight ? (double.IsNaN(proofRight.B_y) ? "-" : MeasureConverter.ConvertShortLength(proofRight.B_y)) : "-";
			row["Beta_Left"] = null != proofRight ? (double.IsNaN(proofRight.Beta) ? "-" : MeasureConverter.ConvertNumber(proofRight.Beta)) : "-";
			row["C_Rdc_Left"] = null != proofRight ? (double.IsNaN(proofRight.C_Rdc) ? "-" : MeasureConverter.ConvertNumber(proofRight.C_Rdc)) : "-";
			row["C_Rkc_Left"] = null != proofRight ? (double.IsNaN(proofRight.C_Rkc) ? "-" : MeasureConverter.ConvertNumber(proofRight.C_Rkc)) : "-";
			row["C_nom_Left"] = null != proofRight ? (double.IsNaN(proofRight.C_nom) ? "-" : MeasureConverter.ConvertShortLength(proofRight.C_nom)) : "-";
			row["C_nom_side_Left"] = null != proofRight ? (double.IsNaN(proofRight.C_nom_side) ? "-" : MeasureConverter.ConvertShortLength(proofRight.C_nom_side)) : "-";
			row["D_Left"] = null != proofRight ? (double.IsNaN(proofRight.D) ? "-" : MeasureConverter.ConvertShortLength(proofRight.D)) : "-";
			// Report column names do not always match property names: D_1 reads D_l, and K_0
			// further down reads Prefactor_Nu_Min.
			row["D_1_Left"] = null != proofRight ? (double.IsNaN(proofRight.D_l) ? "-" : MeasureConverter.ConvertShortLength(proofRight.D_l)) : "-";
			row["D_q_Left"] = null != proofRight ? (double.IsNaN(proofRight.D_q) ? "-" : MeasureConverter.ConvertShortLength(proofRight.D_q)) : "-";
			row["Delta_V_Ed_Left"] = null != proofRight ? (double.IsNaN(proofRight.Delta_V_Ed) ? "-" : MeasureConverter.ConvertForce(proofRight.Delta_V_Ed, true)) : "-";
			row["Delta_V_Rd_c_Left"] = null != proofRight ? (double.IsNaN(proofRight.Delta_V_Rd_c) ? "-" : MeasureConverter.ConvertForce(proofRight.Delta_V_Rd_c, true)) : "-";
			row["E_R_Left"] = null != proofRight ? (double.IsNaN(proofRight.E_l) ? "-" : MeasureConverter.ConvertShortLength(proofRight.E_l)) : "-";
			row["E_L_Left"] = null != proofRight ? (double.IsNaN(proofRight.E_r) ? "-" : MeasureConverter.ConvertShortLength(proofRight.E_r)) : "-";
			row["F_cd_Left"] = null != proofRight ? (double.IsNaN(proofRight.F_cd) ? "-" : MeasureConverter.ConvertStress(proofRight.F_cd, true)) : "-";
			row["F_ck_Left"] = null != proofRight ? (double.IsNaN(proofRight.F_ck) ? "-" : MeasureConverter.ConvertStress(proofRight.F_ck, true)) : "-";
			row["F_yd_Left"] = null != proofRight ? (double.IsNaN(proofRight.F_yd) ? "-" : MeasureConverter.ConvertStress(proofRight.F_yd, true)) : "-";
			row["F_yk_Left"] = null != proofRight ? (double.IsNaN(proofRight.F_yk) ? "-" : MeasureConverter.ConvertStress(proofRight.F_yk, true)) : "-";
			row["Gamma_c_Left"] = null != proofRight ? (double.IsNaN(proofRight.Gamma_c) ? "-" : MeasureConverter.ConvertNumber(proofRight.Gamma_c)) : "-";
			row["Gamma_s_Left"] = null != proofRight ? (double.IsNaN(proofRight.Gamma_s) ? "-" : MeasureConverter.ConvertNumber(proofRight.Gamma_s)) : "-";
			row["H_Left"] = null != proofRight ? (double.IsNaN(proofRight.H) ? "-" : MeasureConverter.ConvertShortLength(proofRight.H)) : "-";
			row["K_Left"] = null != proofRight ? (double.IsNaN(proofRight.K) ? "-" : MeasureConverter.ConvertNumber(proofRight.K)) : "-";
			// The second ConvertNumber argument is 4 here and for the rho ratios, and 0 for the N
			// counts. Other plain numbers use the converter's default form.
			row["K_0_Left"] = null != proofRight ? (double.IsNaN(proofRight.Prefactor_Nu_Min) ? "-" : MeasureConverter.ConvertNumber(proofRight.Prefactor_Nu_Min, 4)) : "-";
			row["L_c_Left"] = null != proofRight ? (double.IsNaN(proofRight.L_c) ? "-" : MeasureConverter.ConvertShortLength(proofRight.L_c)) : "-";
			row["N_l_Left"] = null != proofRight ? (double.IsNaN(proofRight.N_l) ? "-" : MeasureConverter.ConvertNumber(proofRight.N_l, 0)) : "-";
			row["N_q_Left"] = null != proofRight ? (double.IsNaN(proofRight.N_q) ? "-" : MeasureConverter.ConvertNumber(proofRight.N_q, 0)) : "-";
			row["Nu_min_Left"] = null != proofRight ? (double.IsNaN(proofRight.Nu_min) ? "-" : MeasureConverter.ConvertStress(proofRight.Nu_min, true))  : "-";
			row["Rho_l_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_l) ? "-" : MeasureConverter.ConvertNumber(proofRight.Rho_l, 4)) : "-";
			row["Rho_l1_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_l1) ? "-" : MeasureConverter.ConvertNumber(proofRight.Rho_l1, 4)) : "-";
			row["Rho_l2_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_l2) ? "-" : MeasureConverter.ConvertNumber(proofRight.Rho_l2, 4)) : "-";
			row["Rho_lx_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_lx) ? "-" : MeasureConverter.ConvertNumber(proofRight.Rho_lx, 4)) : "-";
			row["Rho_ly_Left"] = null != proofRight ? (double.IsNaN(proofRight.Rho_ly) ? "-" : MeasureConverter.ConvertNumber(proofRight.Rho_ly, 4)) : "-";
			row["U_Left"] = null != proofRight ? (double.IsNaN(proofRight.U) ? "-" : MeasureConverter.ConvertShortLength(proofRight.U)) : "-";
			row["V_Ed_Left"] = null != proofRight ? (double.IsNaN(proofRight.V_Ed) ? "-" : MeasureConverter.ConvertForce(proofRight.V_Ed, true)) : "-";
			row["V_Rd_c_Left"] = null != proofRight ? (double.IsNaN(proofRight.V_Rd_c) ? "-" : MeasureConverter.ConvertForce(proofRight.V_Rd_c, true)) : "-";

			// IsDynamicA_Left is written only for an existing proofRight; with no proof, the
			// column keeps its default.
			if (null != proofRight)
			{
				row["IsDynamicA_Left"] = proofRight.IsDynamicLoadAmplitude;
			}

			// This block mirrors the one above: proofLeft fills every _Right column with the same
			// null and NaN rules and the same converters.
			row["Action_Right"] = null != proofLeft ? double.IsNaN(proofLeft.Action) ? "-" : MeasureConverter.ConvertForce(proofLeft.Action, true) : "-";
			row["ProofState_Right"] = (null != proofLeft && proofLeft.ProofState == ProofState.Ok) ? Localizer.Localize("Report.ProofProvided") : Localizer.Localize("Report.ProofNotProvided");
			row["Utilization_Right"] = null != proofLeft ? string.Format("{0:P0}", proofLeft.Utilization / 100) : "-";
			row["Resistance_Right"] = null != proofLeft ? double.IsNaN(proofLeft.Resistance) ? "-" : MeasureConverter.ConvertForce(proofLeft.Resistance, true) : "-";
			row["A_cx_Right"] = null != proofLeft ? double.IsNaN(proofLeft.A_cx) ? "-" : MeasureConverter.ConvertArea(proofLeft.A_cx, true) : "-";
			row["A_cy_Right"] = null != proofLeft ? double.IsNaN(proofLeft.A_cy) ? "-" : MeasureConverter.ConvertArea(proofLeft.A_cy, true) : "-";
			row["A_slx_Right"] = null != proofLeft ? double.IsNaN(proofLeft.A_slx) ? "-" : MeasureConverter.ConvertArea(proofLeft.A_slx, true) : "-";
			row["A_sly_Right"] = null != proofLeft ? double.IsNaN(proofLeft.A_sly) ? "-" : MeasureConverter.ConvertArea(proofLeft.A_sly, true) : "-";
			row["Alpha_cc_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Alpha_cc) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Alpha_cc)) : "-";
			row["B_x_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.B_x) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.B_x)) : "-";
			row["B_y_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.B_y) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.B_y)) : "-";
			row["Beta_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Beta) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Beta)) : "-";
			row["C_Rdc_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.C_Rdc) ? "-" : MeasureConverter.ConvertNumber(proofLeft.C_Rdc)) : "-";
			row["C_Rkc_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.C_Rkc) ? "-" : MeasureConverter.ConvertNumber(proofLeft.C_Rkc)) : "-";
			row["C_nom_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.C_nom) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.C_nom)) : "-";
			row["C_nom_side_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.C_nom_side) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.C_nom_side)) : "-";
			row["D_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.D) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.D)) : "-";
			row["D_1_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.D_l) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.D_l)) : "-";
			row["D_q_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.D_q) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.D_q)) : "-";
			row["Delta_V_Ed_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Delta_V_Ed) ? "-" : MeasureConverter.ConvertForce(proofLeft.Delta_V_Ed, true)) : "-";
			row["Delta_V_Rd_c_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Delta_V_Rd_c) ? "-" : MeasureConverter.ConvertForce(proofLeft.Delta_V_Rd_c, true)) : "-";
			row["E_L_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.E_l) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.E_l)) : "-";
			row["E_R_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.E_r) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.E_r)) : "-";
			row["F_cd_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.F_cd) ? "-" : MeasureConverter.ConvertStress(proofLeft.F_cd, true)) : "-";
			row["F_ck_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.F_ck) ? "-" : MeasureConverter.ConvertStress(proofLeft.F_ck, true)) : "-";
			row["F_yd_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.F_yd) ? "-" : MeasureConverter.ConvertStress(proofLeft.F_yd, true)) : "-";
			row["F_yk_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.F_yk) ? "-" : MeasureConverter.ConvertStress(proofLeft.F_yk, true)) : "-";
			row["Gamma_c_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Gamma_c) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Gamma_c)) : "-";
			row["Gamma_s_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Gamma_s) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Gamma_s)) : "-";
			row["H_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.H) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.H)) : "-";
			row["K_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.K) ? "-" : MeasureConverter.ConvertNumber(proofLeft.K)) : "-";
			row["K_0_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Prefactor_Nu_Min) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Prefactor_Nu_Min, 4)) : "-";
			row["L_c_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.L_c) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.L_c)) : "-";
			row["N_l_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.N_l) ? "-" : MeasureConverter.ConvertNumber(proofLeft.N_l, 0)) : "-";
			row["N_q_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.N_q) ? "-" : MeasureConverter.ConvertNumber(proofLeft.N_q, 0)) : "-";
			row["Nu_min_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Nu_min) ? "-" : MeasureConverter.ConvertStress(proofLeft.Nu_min, true))  : "-";
			row["Rho_l_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_l) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Rho_l, 4)) : "-";
			row["Rho_l1_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_l1) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Rho_l1, 4)) : "-";
			row["Rho_l2_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_l2) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Rho_l2, 4)) : "-";
			row["Rho_lx_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_lx) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Rho_lx, 4)) : "-";
			row["Rho_ly_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.Rho_ly) ? "-" : MeasureConverter.ConvertNumber(proofLeft.Rho_ly, 4)) : "-";
			row["U_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.U) ? "-" : MeasureConverter.ConvertShortLength(proofLeft.U)) : "-";
			row["V_Ed_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.V_Ed) ? "-" : MeasureConverter.ConvertForce(proofLeft.V_Ed, true)) : "-";
			row["V_Rd_c_Right"] = null != proofLeft ? (double.IsNaN(proofLeft.V_Rd_c) ? "-" : MeasureConverter.ConvertForce(proofLeft.V_Rd_c, true)) : "-";

			if (null != proofLeft)
			{
				row["IsDynamicA_Right"] = proofLeft.IsDynamicLoadAmplitude;
			}

			// Only one norm's formula set is written per row. The formula strings are markup with
			// commands such as \fract and \bracket and are stored verbatim. The doubled
			// backslashes are C# escapes, so each stored string holds single backslashes.
			if (isDin10451)
			{
				row["NormName"] = Localizer.Localize("Report.DetailProof.DIN10451");
				row["Formula_V_Rd_c/ct"] = "V_{Rd,ct} = 0.14 \\cdot{} k \\cdot{} (100 \\cdot{} \\rho{}_{l} \\cdot{} f_{ck})^{ \\fract{1}{3}} \\cdot{} u \\cdot{} \\fract{d}{\\beta{}}";
				// The DIN 1045-1 set has no separate C_Rdc or nu_min formula, so those two columns
				// get empty strings rather than being left at their defaults. The resistance name
				// here uses the ct subscript, while the EC2 branch uses c.
				row["Formula_C_Rdc"] = String.Empty;
				row["Formula_bx"] = "bx = 3 \\cdot{} d_{eff} + l_{c}";
				row["Formula_by"] = "by = 1.5 \\cdot{} d_{eff} + c_{nom\\_side}";
				row["Formula_u"] = "u = \\pi{} \\cdot{} 1.5 \\cdot{} d_{eff} + 2 \\cdot{} c_{nom\\_side} + l_{c}";
				row["Formula_rho_l"] = "\\rho{}_{l} = min\\bracket{round}{()}{0.002, \\fract{0.4 \\cdot{} f_{cd}}{f_{yd} \\cdot{} \\alpha{}_{ cc} }, \\rho{}_{l1}}   with f_{ cd} = \\fract{f_{ ck} \\alpha{}_{ cc}}{\\gamma{}_{c}} and f_{ yd} = \\fract{f_{ yk}}{\\gamma{}_{s}}";
				row["Formula_Vmin"] = String.Empty;
				row["Formula_Delta_V_Ed_V_Rd,c/ct"] = "\\Delta{} V_{Ed} \\lte{} \\Delta{} V_{Rd,ct}";
				row["Formula_V_Ed_V_Rd_c/ct"] = "V_{Ed} \\lte{} V_{Rd,ct}";
				row["Formula_Delta_Rd_c/ct"] = "\\Delta{} V_{Rd,ct} = 0.5 \\cdot{} V_{Rd,ct}";
				row["Name_Delta_V_Rd_c/ct"] = "\\Delta{} V_{Rd,ct}";
				row["Name_V_Rd_c/ct"] = "V_{Rd,ct}";
				// isEC2 is set explicitly in both branches, so it is never left at its default.
				row["isEC2"] = false;
			}
			else
			{
				// Every case that is not DIN 1045-1, including both proofs being null, lands here.
				// The bx, by and u formulas are the same text as in the DIN branch, so both copies
				// hold identical strings.
				row["isEC2"] = true;
				row["NormName"] = Localizer.Localize("Report.DetailProof.EC2");
				row["Formula_C_Rdc"] = "C_{Rdc} = \\fract{0.18}{\\gamma{}_{c}}";
				// The EC2 resistance formula takes the larger of nu_min and the C_Rdc term before
				// multiplying by u and d over beta. The DIN variant has no such max and uses a
				// fixed 0.14 factor instead of C_Rdc.
				row["Formula_V_Rd_c/ct"] = "V_{Rd,c} = max \\bracket{rect}{()}{\\nu{}_{min}, C_{Rdc} \\cdot{} k \\cdot{} \\bracket{round}{()}{100 \\cdot{} \\rho{}_{ l} \\cdot{} f_{ck}}^{1/3}} \\cdot{} u \\cdot{} \\fract{d}{ß}";
				row["Formula_bx"] = "bx = 3 \\cdot{} d_{eff} + l_{c}";
				row["Formula_by"] = "by = 1.5 \\cdot{} d_{eff} + c_{nom\\_side}";
				row["Formula_u"] = "u = \\pi{} \\cdot{} 1.5 \\cdot{} d_{eff} + 2 \\cdot{} c_{nom\\_side} + l_{c}";
				// The EC2 reinforcement-ratio formula uses 0.5 times f_cd over f_yd, while the DIN
				// branch uses 0.4 and also divides by alpha_cc. Both cap the result at 0.002 and
				// rho_l1.
				row["Formula_rho_l"] = "\\rho{}_{l} = min\\bracket{round}{()}{0.002, \\fract{0.5 \\cdot{} f_{cd}}{f_{yd}}, \\rho{}_{l1}}   with f_{ cd} = \\fract{f_{ ck} \\alpha{}_{ cc}}{\\gamma{}_{c}} and f_{ yd} = \\fract{f_{ yk}}{\\gamma{}_{s}}";
				// The nu_min and C_Rdc formulas are only filled in this branch. The numeric Nu_min
				// and K_0 columns above are written regardless of norm, whenever a proof supplies
				// a non-NaN value.
				row["Formula_Vmin"] = "\\nu{}_{min} = \\fract{k_{0}}{\\gamma{}_{c}} \\cdot{} min(k, 2)^{\\fract{3}{2}} \\cdot{} \\sqrt2{f_{ck}}";
				row["Formula_Delta_V_Ed_V_Rd,c/ct"] = "\\Delta{} V_{Ed} \\lte{} \\Delta{} V_{Rd,c}";
				row["Formula_V_Ed_V_Rd_c/ct"] = "V_{Ed} \\lte{} V_{Rd,c}";
				row["Formula_Delta_Rd_c/ct"] = "\\Delta{} V_{Rd,c} = 0.5 \\cdot{} V_{Rd,c}";
				row["Name_Delta_V_Rd_c/ct"] = "\\Delta{} V_{Rd,c}";
				row["Name_V_Rd_c/ct"] = "V_{Rd,c}";
			}
		}
		#endregion
	}
}
