/*
 * Builds report rows that compare the left and right proofs of one dowel connection under one load
 * combination, one row per proof name. Each left proof is keyed by its description from
 * DescribeProof, and each right proof is then matched to a left proof by that same key. A matched
 * pair fills both sides of one row. A right proof with no partner, and any left proof left over at
 * the end, fills only its own side, with "-" on the other. Every row also repeats the
 * connection-wide columns: dowel name, position counts, joint width, lateral movement and the
 * out-of-range flag.
 */
namespace DowelProofReports
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Data;
	using TelvoZo.Fensanor.Entities;
	using torronia.Toolkit.Collections;
	using System;
	using TelvoZo.Fensanor.Services;

	internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
	{
		/// <summary>
		/// Appends rows to z, which must already define every column written below. The right-hand
		/// pass removes matched keys from the dictionary, so whatever remains afterwards is exactly
		/// the set of unmatched left proofs. This removal ties the three passes together, and they
		/// must run in this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void AddProofRows(Country e, SiaLoadCombinationResult o, DowelConnectionResult t, IElementResult u, IEnumerable<IProof> v, IEnumerable<IProof> w, int x, int y, DataTable z, bool aa, bool ab, bool ac)
		{
			// y is passed by value, so this increment stays local: every row written here gets the
			// caller's value plus one as PositionId.
			y++;
			// Maps each left proof's description to that proof. The right-hand pass looks keys up
			// here and removes them once matched.
			Dictionary<string, IProof> dictionary = new Dictionary<string, IProof>();
			if (w != null)
			{
				// If o.ProofsLeft is null, no left proofs are keyed at all. Every right proof then
				// takes the unmatched branch, and the final pass writes nothing.
				for (int i = 0; i < w.Count(); i++)
				{
					if (o.ProofsLeft != null)
					{
						IProof proof = w.ElementAt(i);
						string key = DescribeProof(o.ProofsLeft, proof);
						// Dictionary.Add throws ArgumentException if two left proofs produce the
						// same description, so descriptions must be unique within w.
						dictionary.Add(key, proof);
					}
				}
			}

			if (v != null)
			{
				// Right proofs are described against o.ProofsRight and written in the order of v.
				// Matched rows therefore follow the right-hand order.
				for (int j = 0; j < v.Count(); j++)
				{
					if (o.ProofsRight != null)
					{
						IProof proof2 = v.ElementAt(j);
						string text = DescribeProof(o.ProofsRight, proof2);
						// A shared key means both sides checked the same proof name, so both sides
						// go into a single row.
						if (dictionary.ContainsKey(text))
						{
							DataRow dataRow = z.Rows.Add();
							dataRow["PositionId"] = y;
							dataRow["JointSectionId"] = x;
							dataRow["IsAustraliaLoadCombination"] = false;
							dataRow["ProofName"] = text;
							dataRow["IsHorizontal"] = proof2.Position.IsHorizontalLoadDowel;
							dataRow["IsSteel"] = aa;
							dataRow["IsOnlySteel"] = ab;
							dataRow["DowelName"] = u.DowelSystemElement.GetElementName(t.DowelConnection.TotalJointWidth, e);
							// DowelConnId holds the total number of positions of u. DowelConnIdHor
							// and DowelConnIdVert split that count by IsHorizontalLoadDowel, so
							// the two always add up to DowelConnId.
							dataRow["DowelConnId"] = u.Positions.Count();
							dataRow["DowelConnIdHor"] = u.Positions.Where((ElementPosition obj) => obj.IsHorizontalLoadDowel).Count();
							dataRow["DowelConnIdVert"] = u.Positions.Where((ElementPosition obj) => !obj.IsHorizontalLoadDowel).Count();
							// The shown width is the section width plus the longitudinal movement.
							// Only the section width is tested for NaN before the sum is
							// converted.
							dataRow["TotalJointWidth"] = (double.IsNaN(t.DowelConnection.ExpansionJointSection.Width) ? "-" : MeasureConverter.ConvertShortLength(t.DowelConnection.ExpansionJointSection.Width + t.DowelConnection.LongitudinalMovement));
							// NaN and exactly zero are both shown as "-", so a connection with no
							// lateral movement shows no number.
							dataRow["LateralDowelMovement"] = (double.IsNaN(t.DowelConnection.LateralMovement) || t.DowelConnection.LateralMovement == 0.0 ? "-" : MeasureConverter.ConvertShortLength(t.DowelConnection.LateralMovement));
							// Left-side values come from the dictionary entry, and right-side
							// values come from proof2. A NaN or zero force is shown as "-" rather
							// than converted.
							dataRow["ActionLeft"] = (double.IsNaN(dictionary[text].Action) || dictionary[text].Action == 0.0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(dictionary[text].Action, true));
							dataRow["ActionRight"] = (double.IsNaN(proof2.Action) || proof2.Action == 0.0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof2.Action, true));
							dataRow["ResistanceLeft"] = (double.IsNaN(dictionary[text].Resistance) || dictionary[text].Resistance == 0.0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(dictionary[text].Resistance, true));
							dataRow["ResistanceRight"] = (double.IsNaN(proof2.Resistance) || proof2.Resistance == 0.0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof2.Resistance, true));
							dataRow["ProofStateLeft"] = ((dictionary[text].ProofState != ProofState.Ok) ? Localizer.Localize("Report.ProofNotProvided") : Localizer.Localize("Report.ProofProvided"));
							// Utilization is held as a percentage number and divided by 100 before
							// formatting with P0. For example, 85 becomes 0.85 and is shown as 85
							// with a percent sign in the current culture's format.
							dataRow["UtilizationLeft"] = $"{dictionary[text].Utilization / 100.0:P0}";
							dataRow["ProofStateRight"] = ((proof2.ProofState != ProofState.Ok) ? Localizer.Localize("Report.ProofNotProvided") : Localizer.Localize("Report.ProofProvided"));
							dataRow["UtilizationRight"] = $"{proof2.Utilization / 100.0:P0}";
							// A paired row counts as not relevant only when both sides are
							// NotRelevant. If only one side is, the flag stays false.
							if (proof2.ProofState == ProofState.NotRelevant && dictionary[text].ProofState == ProofState.NotRelevant)
							{
								dataRow["IsProofStateNOTRelevant"] = true;
							}
							else
							{
								dataRow["IsProofStateNOTRelevant"] = false;
							}

							// The standard range comes from the selected element result of t, not
							// from u. The width tested is the same section width plus longitudinal
							// movement shown in TotalJointWidth.
							Range<double> standardJointWidthRange = t.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(e);
							// Each bound is checked only when the range includes it. For example,
							// with an upper bound of 60, a width of 40 plus a movement of 25 gives
							// 65, and the row is flagged.
							if (standardJointWidthRange.IncludesUpperBound && t.DowelConnection.ExpansionJointSection.Width + t.DowelConnection.LongitudinalMovement > standardJointWidthRange.UpperBound)
							{
								dataRow["IsJointWidthOutOfRange"] = true;
							}
							else if (standardJointWidthRange.IncludesLowerBound && t.DowelConnection.ExpansionJointSection.Width + t.DowelConnection.LongitudinalMovement < standardJointWidthRange.LowerBound)
							{
								dataRow["IsJointWidthOutOfRange"] = true;
							}
							else
							{
								dataRow["IsJointWidthOutOfRange"] = false;
							}

							// Removing the matched key keeps it out of the leftover pass, so a
							// pair never produces a second, left-only row.
							dictionary.Remove(text);
						}
						else
						{
							// This right-only row has no left partner, so every left column below
							// is filled with "-".
							DataRow dataRow2 = z.Rows.Add();
							dataRow2["PositionId"] = y;
							dataRow2["JointSectionId"] = x;
							dataRow2["IsAustraliaLoadCombination"] = false;
							dataRow2["ProofName"] = text;
							dataRow2["IsHorizontal"] = proof2.Position.IsHorizontalLoadDowel;
							dataRow2["IsSteel"] = aa;
							dataRow2["IsOnlySteel"] = ab;
							dataRow2["DowelName"] = u.DowelSystemElement.GetElementName(t.DowelConnection.TotalJointWidth, e);
							dataRow2["DowelConnId"] = u.Positions.Count();
							dataRow2["DowelConnIdHor"] = u.Positions.Where((ElementPosition obj) => obj.IsHorizontalLoadDowel).Count();
							dataRow2["DowelConnIdVert"] = u.Positions.Where((ElementPosition obj) => !obj.IsHorizontalLoadDowel).Count();
							dataRow2["TotalJointWidth"] = (double.IsNaN(t.DowelConnection.ExpansionJointSection.Width) ? "-" : MeasureConverter.ConvertShortLength(t.DowelConnection.ExpansionJointSection.Width + t.DowelConnection.LongitudinalMovement));
							dataRow2["LateralDowelMovement"] = (double.IsNaN(t.DowelConnection.LateralMovement) || t.DowelConnection.LateralMovement == 0.0 ? "-" : MeasureConverter.ConvertShortLength(t.DowelConnection.LateralMovement));
							dataRow2["ActionLeft"] = "-";
							dataRow2["ProofStateLeft"] = "-";
							dataRow2["UtilizationLeft"] = "-";
							dataRow2["ResistanceLeft"] = "-";
							dataRow2["ActionRight"] = (double.IsNaN(proof2.Action) || proof2.Action == 0.0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof2.Action, true));
							dataRow2["ResistanceRight"] = (double.IsNaN(proof2.Resistance) || proof2.Resistance == 0.0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(proof2.Resistance, true));
							dataRow2["ProofStateRight"] = ((proof2.ProofState != ProofState.Ok) ? Localizer.Localize("Report.ProofNotProvided") : Localizer.Localize("Report.ProofProvided"));
							dataRow2["UtilizationRight"] = $"{proof2.Utilization / 100.0:P0}";
							// With no left side, only the right proof's state decides the
							// not-relevant flag.
							if (proof2.ProofState == ProofState.NotRelevant)
							{
								dataRow2["IsProofStateNOTRelevant"] = true;
							}
							else
							{
								dataRow2["IsProofStateNOTRelevant"] = false;
							}

							Range<double> standardJointWidthRange2 = t.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(e);
							if (standardJointWidthRange2.IncludesUpperBound && t.DowelConnection.ExpansionJointSection.Width + t.DowelConnection.LongitudinalMovement > standardJointWidthRange2.UpperBound)
							{
								dataRow2["IsJointWidthOutOfRange"] = true;
							}
							else if (standardJointWidthRange2.IncludesLowerBound && t.DowelConnection.ExpansionJointSection.Width + t.DowelConnection.LongitudinalMovement < standardJointWidthRange2.LowerBound)
							{
								dataRow2["IsJointWidthOutOfRange"] = true;
							}
							else
							{
								dataRow2["IsJointWidthOutOfRange"] = false;
							}
						}
					}
				}
			}

			// Whatever is still in the dictionary had no right proof with the same description.
			if (dictionary.Count() != 0)
			{
				foreach (KeyValuePair<string, IProof> item in dictionary)
				{
					DataRow dataRow3 = z.Rows.Add();
					dataRow3["PositionId"] = y;
					dataRow3["JointSectionId"] = x;
					dataRow3["IsAustraliaLoadCombination"] = false;
					dataRow3["ProofName"] = item.Key;
					dataRow3["IsHorizontal"] = item.Value.Position.IsHorizontalLoadDowel;
					dataRow3["IsSteel"] = aa;
					dataRow3["IsOnlySteel"] = ab;
					dataRow3["DowelName"] = u.DowelSystemElement.GetElementName(t.DowelConnection.TotalJointWidth, e);
					dataRow3["DowelConnId"] = u.Positions.Count();
					dataRow3["DowelConnIdHor"] = u.Positions.Where((ElementPosition obj) => obj.IsHorizontalLoadDowel).Count();
					dataRow3["DowelConnIdVert"] = u.Positions.Where((ElementPosition obj) => !obj.IsHorizontalLoadDowel).Count();
					dataRow3["TotalJointWidth"] = (double.IsNaN(t.DowelConnection.ExpansionJointSection.Width) ? "-" : MeasureConverter.ConvertShortLength(t.DowelConnection.ExpansionJointSection.Width + t.DowelConnection.LongitudinalMovement));
					dataRow3["LateralDowelMovement"] = (double.IsNaN(t.DowelConnection.LateralMovement) || t.DowelConnection.LateralMovement == 0.0 ? "-" : MeasureConverter.ConvertShortLength(t.DowelConnection.LateralMovement));
					dataRow3["ActionLeft"] = (double.IsNaN(item.Value.Action) || item.Value.Action == 0.0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(item.Value.Action, true));
					dataRow3["ResistanceLeft"] = (double.IsNaN(item.Value.Resistance) || item.Value.Resistance == 0.0 ? "-" : ((MeasureConverterBase)MeasureConverter).ConvertForce(item.Value.Resistance, true));
					dataRow3["ProofStateLeft"] = ((item.Value.ProofState != ProofState.Ok) ? Localizer.Localize("Report.ProofNotProvided") : Localizer.Localize("Report.ProofProvided"));
					dataRow3["UtilizationLeft"] = $"{item.Value.Utilization / 100.0:P0}";
					// This is the mirror image of the right-only row: the right columns are "-"
					// and the left proof alone supplies the values.
					dataRow3["ActionRight"] = "-";
					dataRow3["ProofStateRight"] = "-";
					dataRow3["UtilizationRight"] = "-";
					dataRow3["ResistanceRight"] = "-";
					if (item.Value.ProofState == ProofState.NotRelevant)
					{
						dataRow3["IsProofStateNOTRelevant"] = true;
					}
					else
					{
						dataRow3["IsProofStateNOTRelevant"] = false;
					}

					// The range check repeats per row because every row for this connection
					// carries its own IsJointWidthOutOfRange value.
					Range<double> standardJointWidthRange3 = t.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(e);
					if (standardJointWidthRange3.IncludesUpperBound && t.DowelConnection.ExpansionJointSection.Width + t.DowelConnection.LongitudinalMovement > standardJointWidthRange3.UpperBound)
					{
						dataRow3["IsJointWidthOutOfRange"] = true;
					}
					else if (standardJointWidthRange3.IncludesLowerBound && t.DowelConnection.ExpansionJointSection.Width + t.DowelConnection.LongitudinalMovement < standardJointWidthRange3.LowerBound)
					{
						dataRow3["IsJointWidthOutOfRange"] = true;
					}
					else
					{
						dataRow3["IsJointWidthOutOfRange"] = false;
					}
				}
			}
		}
	}
}
