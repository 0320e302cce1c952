/*
 * Maps a proof to the localized report label for the slot it fills in its proof set, with one
 * method for Aus proof sets and one for Dnd proof sets. Each method first narrows by the proof's
 * runtime type and then compares the proof with what the matching slot getters return for that
 * set. Only the first matching key is turned into text, through LocalizeText with the shared
 * Localizer. A proof that fills no known slot gets "-".
 */
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;

namespace DowelProofReports
{
	internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
	{
		/// <summary>
		/// Returns the localized report label for a proof of the given proof set
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetAusProofReportLabel(AusProofSet proofSet, IProof proof)
		{
			// Fallback label, returned unchanged when proof is null, when its type matches no
			// branch, or when it equals no slot of its type.
			var label = "-";

			// The type test only picks which slot getters to ask. The label depends on Equals
			// against the getter result, so a proof of the right type that belongs to another set
			// still yields "-".
			if (proof is ConcreteEdgeProof)
			{
				// The null check comes first so that Equals is never called on a missing slot.
				// Each getter is called twice, once for the check and once for the comparison.
				if (GetAusConcreteEdge(proofSet) != null && GetAusConcreteEdge(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteEdgeProof").ToString();
			}
			else if (proof is AusConcreteLongReinfProof)
			{
				if (GetAusConcreteLongReinf(proofSet) != null && GetAusConcreteLongReinf(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteLongReinfProof").ToString();
			}
			else if (proof is ConcreteLoopReinfProof)
			{
				if (GetAusConcreteLoopReinf(proofSet) != null && GetAusConcreteLoopReinf(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteLoopReinfProof").ToString();
			}
			else if (proof is AusConcreteWebCrushingProof)
			{
				// A web crushing proof is matched against the GetAusConcreteNoReinf slot, not
				// against a getter with a matching name.
				if (GetAusConcreteNoReinf(proofSet) != null && GetAusConcreteNoReinf(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.AusConcreteWebCrushingProof").ToString();
			}
			else if (proof is AusConcretePunchingProof)
			{
				if (GetAusConcretePunching(proofSet) != null && GetAusConcretePunching(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcretePunchingProof").ToString();
			}
			else if (proof is ConcreteStrutEndOfWallProof)
			{
				// A strut proof can fill the end-of-wall slot or the horizontal slot. Because of
				// else-if, only the first slot that matches gives the label.
				if (GetAusConcreteStrutEndOfWall(proofSet) != null && GetAusConcreteStrutEndOfWall(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteStrutEndOfWallProof").ToString();
				else if (GetAusConcreteStrutHorizontal(proofSet) != null && GetAusConcreteStrutHorizontal(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteStrutHorizontalProof").ToString();
			}
			else if (proof is FaceOfWallProof)
			{
				// The four face-of-wall slots are tried in this order and the first match wins, so
				// reordering them changes the label when one proof fills several slots.
				if (GetAusConcreteStrutFaceOfWall(proofSet) != null && GetAusConcreteStrutFaceOfWall(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteStrutFaceOfWallProof").ToString();
				else if (GetAusHorizontalReinfFaceOfWall(proofSet) != null && GetAusHorizontalReinfFaceOfWall(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.HorizontalReinfFaceOfWallProof").ToString();
				else if (GetAusStructSafetyFaceOfWall(proofSet) != null && GetAusStructSafetyFaceOfWall(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.StructSafetyFaceOfWallProof").ToString();
				else if (GetAusVerticalReinfFaceOfWall(proofSet) != null && GetAusVerticalReinfFaceOfWall(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.VerticalReinfFaceOfWallProof").ToString();
			}
			else if (proof is SteelProof)
			{
				// For example, a SteelProof returned by both GetAusSteelHorizontal and
				// GetAusSteelVertical is labelled with the horizontal key, because that slot is
				// checked first.
				if (GetAusSteelHorizontal(proofSet) != null && GetAusSteelHorizontal(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SteelHorizontalProof").ToString();
				else if (GetAusSteelVertical(proofSet) != null && GetAusSteelVertical(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SteelVerticalProof").ToString();
			}
			else if (proof is SuspReinfSteelProof)
			{
				// Nine slots are tried here: end-of-wall positions 1 to 4, horizontal positions 1
				// to 4, then the girder slot. Only the first match is used.
				if (GetAusSuspReinfEndOfWallPos1(proofSet) != null && GetAusSuspReinfEndOfWallPos1(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos1Proof").ToString();
				else if (GetAusSuspReinfEndOfWallPos2(proofSet) != null && GetAusSuspReinfEndOfWallPos2(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos2Proof").ToString();
				else if (GetAusSuspReinfEndOfWallPos3(proofSet) != null && GetAusSuspReinfEndOfWallPos3(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos3Proof").ToString();
				else if (GetAusSuspReinfEndOfWallPos4(proofSet) != null && GetAusSuspReinfEndOfWallPos4(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SuspReinfEndOfWallPos4Proof").ToString();
				else if (GetAusSuspReinfHorizontalPos1(proofSet) != null && GetAusSuspReinfHorizontalPos1(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos1Proof").ToString();
				else if (GetAusSuspReinfHorizontalPos2(proofSet) != null && GetAusSuspReinfHorizontalPos2(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos2Proof").ToString();
				else if (GetAusSuspReinfHorizontalPos3(proofSet) != null && GetAusSuspReinfHorizontalPos3(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos3Proof").ToString();
				else if (GetAusSuspReinfHorizontalPos4(proofSet) != null && GetAusSuspReinfHorizontalPos4(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SuspReinfHorizontalPos4Proof").ToString();
				else if (GetAusSuspReinfGirder(proofSet) != null && GetAusSuspReinfGirder(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SuspendedGirderProof").ToString();
			}
			else if (proof is LongReinfGirderProof)
			{
				// Like the other branches, this checks one slot and leaves "-" when the proof is
				// not the one in that slot.
				if (GetAusLongReinfGirder(proofSet) != null && GetAusLongReinfGirder(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.LongReinfGirderProof").ToString();
			}

			// The label is either "-" or exactly one localized string.
			return label;
		}

		/// <summary>
		/// Returns the localized report label for a proof of the given proof set
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetDndProofReportLabel(DndProofSet proofSet, IProof proof)
		{
			// Same fallback as the Aus variant: a null proof, an unlisted type or an unmatched
			// proof keeps "-".
			var label = "-";

			// Each Dnd type has a normal slot and a fatigue slot. Unlike the Aus chains, both are
			// tested with separate ifs rather than else-if.
			if (proof is DndConcreteEdgeProof)
			{
				if (GetDndConcreteEdge(proofSet) != null && GetDndConcreteEdge(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteEdgeProof").ToString();
				// This runs even after the normal slot matched. If one proof fills both slots, the
				// fatigue label overwrites the normal one.
				if (GetDndConcreteEdgeFatigue(proofSet) != null && GetDndConcreteEdgeFatigue(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteEdgeFatiqueProof").ToString();
			}
			else if (proof is DndConcretePunchingProof)
			{
				if (GetDndConcretePunching(proofSet) != null && GetDndConcretePunching(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcretePunching").ToString();
				// The second if overrides the first, so a proof stored as both punching and
				// punching fatigue gets the fatigue key.
				if (GetDndConcretePunchingFatigue(proofSet) != null && GetDndConcretePunchingFatigue(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcretePunchingFatique").ToString();
			}
			else if (proof is DndConcreteLongReinfProof)
			{
				if (GetDndConcreteLongReinf(proofSet) != null && GetDndConcreteLongReinf(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteLongReinfProof").ToString();
				// Longitudinal reinforcement follows the same override rule: the fatigue match is
				// tested last and wins.
				if (GetDndConcreteLongReinfFatigue(proofSet) != null && GetDndConcreteLongReinfFatigue(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteLongReinfFatiqueProof").ToString();
			}
			else if (proof is DndConcreteNoReinfProof)
			{
				if (GetDndConcreteNoReinf(proofSet) != null && GetDndConcreteNoReinf(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteNoReinfProof").ToString();
				// With no match in either slot, the label stays "-" even though the type test
				// passed.
				if (GetDndConcreteNoReinfFatigue(proofSet) != null && GetDndConcreteNoReinfFatigue(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.ConcreteNoReinfFatiqueProof").ToString();
			}
			else if (proof is DndSteelProof)
			{
				if (GetDndSteel(proofSet) != null && GetDndSteel(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SteelProof").ToString();
				// The steel fatigue check is also evaluated last and overwrites the steel label
				// when both slots hold this proof.
				if (GetDndSteelFatigue(proofSet) != null && GetDndSteelFatigue(proofSet).Equals(proof))
					label = LocalizeText(Localizer, "Report.SteelFatiqueProof").ToString();
			}

			// Callers get "-" for any proof this method cannot place in a slot, so the result is
			// never null.
			return label;
		}
	}
}
