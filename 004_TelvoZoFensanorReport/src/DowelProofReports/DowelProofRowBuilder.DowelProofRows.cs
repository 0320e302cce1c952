/*
 * Turns the left and right proof results of one Australian load combination into rows of a report
 * DataTable, one row per proof label. Left proofs are first indexed by their label. Each right
 * proof is then matched by label: it produces a combined row when a left proof shares that label
 * and a right-only row otherwise. Matched left entries are removed, so whatever remains becomes
 * left-only rows. Every row repeats the same dowel, joint and position data, formats forces and
 * lengths through MeasureConverter, localizes proof states through Localizer, and flags whether
 * the total joint width lies outside the element's standard range.
 */
using ReportingCore;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Data;
using torronia.Toolkit.Collections;

namespace DowelProofReports
{
  internal partial class DowelProofRowBuilder : ProjectReportBase
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void AddDowelProofRows(
      Country country,
      AusLoadCombinationResult loadCombinationResult,
      DowelConnectionResult connectionResult,
      IElementResult elementResult,
      IEnumerable<IProof> rightProofs,
      IEnumerable<IProof> leftProofs,
      int jointSectionId,
      int positionId,
      DataTable table,
      bool isSteel,
      bool isOnlySteel,
      bool unusedOption)
    {
      // positionId is an int passed by value, so the increment only affects the rows written here:
      // a caller passing 3 gets rows with PositionId 4 and keeps its own 3.
      ++positionId;
      // Maps each left proof's report label to the proof. Entries are removed as right proofs
      // claim them, so at the end the dictionary holds only left proofs that have no right
      // counterpart.
      Dictionary<string, IProof> stringIProofDictionary = new Dictionary<string, IProof>();
      if (leftProofs != null)
      {
        // Count and ElementAt re-run against the sequence on every pass, so the sequence must
        // yield the same items in the same order each time it is enumerated.
        for (int index = 0; index < leftProofs.Count<IProof>(); ++index)
        {
          // When the combination has no ProofsLeft, no left proof is recorded, and every right
          // proof later falls into the right-only branch.
          if (loadCombinationResult.ProofsLeft != null)
          {
            IProof element = leftProofs.ElementAt<IProof>(index);
            string proofName = GetAusProofReportLabel(loadCombinationResult.ProofsLeft, element);
            // Dictionary.Add throws ArgumentException if two left proofs produce the same label,
            // so labels must be distinct within the left side.
            stringIProofDictionary.Add(proofName, element);
          }
        }
      }
      if (rightProofs != null)
      {
        for (int index = 0; index < rightProofs.Count<IProof>(); ++index)
        {
          // Likewise a null ProofsRight writes no right rows; all recorded left proofs then come
          // out of the final loop as left-only rows.
          if (loadCombinationResult.ProofsRight != null)
          {
            IProof element = rightProofs.ElementAt<IProof>(index);
            string proofName = GetAusProofReportLabel(loadCombinationResult.ProofsRight, element);
            // Matching is by label text alone, not by proof identity, so a left and right proof
            // with equal labels share one row.
            if (stringIProofDictionary.ContainsKey(proofName))
            {
              // Rows.Add with no values appends a row holding column defaults before its cells are
              // filled; the table must define every column named below, or the indexer throws.
              DataRow row = table.Rows.Add();
              row["PositionId"] = (object) positionId;
              row["JointSectionId"] = (object) jointSectionId;
              row["IsAustraliaLoadCombination"] = (object) true;
              row["ProofName"] = (object) proofName;
              // For combined rows the horizontal flag is taken from the right proof's position
              // only.
              row["IsHorizontal"] = (object) element.Position.IsHorizontalLoadDowel;
              row["IsSteel"] = (object) isSteel;
              row["IsOnlySteel"] = (object) isOnlySteel;
              // The name and the position counts use the elementResult argument together with the
              // connection's TotalJointWidth.
              row["DowelName"] = (object) elementResult.DowelSystemElement.GetElementName(connectionResult.DowelConnection.TotalJointWidth, country);
              // Counts of all, horizontal and vertical positions: six positions of which two are
              // horizontal give 6, 2 and 4.
              row["DowelConnId"] = (object) elementResult.Positions.Count<ElementPosition>();
              row["DowelConnIdHor"] = (object) elementResult.Positions.Where<ElementPosition>((System.Func<ElementPosition, bool>) (position => position.IsHorizontalLoadDowel)).Count<ElementPosition>();
              row["DowelConnIdVert"] = (object) elementResult.Positions.Where<ElementPosition>((System.Func<ElementPosition, bool>) (position => !position.IsHorizontalLoadDowel)).Count<ElementPosition>();
              // A NaN Width shows "-"; otherwise the shown value is Width plus
              // LongitudinalMovement, so 20 and 5 give the converted length of 25.
              row["TotalJointWidth"] = (object) (double.IsNaN(connectionResult.DowelConnection.ExpansionJointSection.Width) ? "-" : this.MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement));
              // A lateral movement of zero shows "-" just like NaN, so a joint without lateral
              // movement prints no number.
              row["LateralDowelMovement"] = (object) (double.IsNaN(connectionResult.DowelConnection.LateralMovement) || connectionResult.DowelConnection.LateralMovement == 0.0 ? "-" : this.MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.LateralMovement));
              // The left columns read the dictionary entry for the same label; a NaN or zero
              // action or resistance prints "-" instead of a converted force.
              row["ActionLeft"] = (object) (double.IsNaN(stringIProofDictionary[proofName].Action) || stringIProofDictionary[proofName].Action == 0.0 ? "-" : ((MeasureConverterBase) this.MeasureConverter).ConvertForce(stringIProofDictionary[proofName].Action, true));
              // Any state other than Ok, NotRelevant included, prints the not-provided text.
              row["ProofStateLeft"] = stringIProofDictionary[proofName].ProofState != ProofState.Ok ? (object) this.Localizer.Localize("Report.ProofNotProvided") : (object) this.Localizer.Localize("Report.ProofProvided");
              // Utilization is held as a percentage number and divided by 100 for the P0 format:
              // 87.6 becomes 0.876 and prints as 88 with a percent sign, spaced by the current
              // culture.
              row["UtilizationLeft"] = (object) string.Format("{0:P0}", (object) (stringIProofDictionary[proofName].Utilization / 100.0));
              row["ResistanceLeft"] = (object) (double.IsNaN(stringIProofDictionary[proofName].Resistance) || stringIProofDictionary[proofName].Resistance == 0.0 ? "-" : ((MeasureConverterBase) this.MeasureConverter).ConvertForce(stringIProofDictionary[proofName].Resistance, true));
              row["ActionRight"] = (object) (double.IsNaN(element.Action) || element.Action == 0.0 ? "-" : ((MeasureConverterBase) this.MeasureConverter).ConvertForce(element.Action, true));
              row["ProofStateRight"] = element.ProofState != ProofState.Ok ? (object) this.Localizer.Localize("Report.ProofNotProvided") : (object) this.Localizer.Localize("Report.ProofProvided");
              row["UtilizationRight"] = (object) string.Format("{0:P0}", (object) (element.Utilization / 100.0));
              row["ResistanceRight"] = (object) (double.IsNaN(element.Resistance) || element.Resistance == 0.0 ? "-" : ((MeasureConverterBase) this.MeasureConverter).ConvertForce(element.Resistance, true));
              // A combined row is marked not relevant only when both sides are NotRelevant; one
              // relevant side keeps the row relevant.
              row["IsProofStateNOTRelevant"] = element.ProofState == ProofState.NotRelevant && stringIProofDictionary[proofName].ProofState == ProofState.NotRelevant ? (object) true : (object) false;
              // The range comes from SelectedElementResult, not from the elementResult argument
              // used for the name and counts.
              Range<double> standardJointWidthRange = connectionResult.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(country);
              // Width plus LongitudinalMovement is compared with each bound only when the range
              // includes that bound: with an upper bound of 40, 30 plus 15 gives 45 and flags the
              // row. A NaN sum fails both comparisons and yields false.
              if (standardJointWidthRange.IncludesUpperBound && connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement > standardJointWidthRange.UpperBound)
                row["IsJointWidthOutOfRange"] = (object) true;
              else if (standardJointWidthRange.IncludesLowerBound && connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement < standardJointWidthRange.LowerBound)
                row["IsJointWidthOutOfRange"] = (object) true;
              else
                row["IsJointWidthOutOfRange"] = (object) false;
              // Removing the matched label keeps this left proof from being written again as a
              // left-only row in the final loop.
              stringIProofDictionary.Remove(proofName);
            }
            else
            {
              // Right-only row: no left proof shares this label, so the left columns carry "-" and
              // the remaining cells are filled as in the combined row.
              DataRow row = table.Rows.Add();
              row["PositionId"] = (object) positionId;
              row["JointSectionId"] = (object) jointSectionId;
              row["IsAustraliaLoadCombination"] = (object) true;
              row["ProofName"] = (object) proofName;
              row["IsHorizontal"] = (object) element.Position.IsHorizontalLoadDowel;
              row["IsSteel"] = (object) isSteel;
              row["IsOnlySteel"] = (object) isOnlySteel;
              row["DowelName"] = (object) elementResult.DowelSystemElement.GetElementName(connectionResult.DowelConnection.TotalJointWidth, country);
              row["DowelConnId"] = (object) elementResult.Positions.Count<ElementPosition>();
              row["DowelConnIdHor"] = (object) elementResult.Positions.Where<ElementPosition>((System.Func<ElementPosition, bool>) (position => position.IsHorizontalLoadDowel)).Count<ElementPosition>();
              row["DowelConnIdVert"] = (object) elementResult.Positions.Where<ElementPosition>((System.Func<ElementPosition, bool>) (position => !position.IsHorizontalLoadDowel)).Count<ElementPosition>();
              row["TotalJointWidth"] = (object) (double.IsNaN(connectionResult.DowelConnection.ExpansionJointSection.Width) ? "-" : this.MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement));
              row["LateralDowelMovement"] = (object) (double.IsNaN(connectionResult.DowelConnection.LateralMovement) || connectionResult.DowelConnection.LateralMovement == 0.0 ? "-" : this.MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.LateralMovement));
              row["ActionLeft"] = (object) "-";
              row["ProofStateLeft"] = (object) "-";
              row["UtilizationLeft"] = (object) "-";
              row["ResistanceLeft"] = (object) "-";
              row["ActionRight"] = (object) (double.IsNaN(element.Action) || element.Action == 0.0 ? "-" : ((MeasureConverterBase) this.MeasureConverter).ConvertForce(element.Action, true));
              row["ProofStateRight"] = element.ProofState != ProofState.Ok ? (object) this.Localizer.Localize("Report.ProofNotProvided") : (object) this.Localizer.Localize("Report.ProofProvided");
              row["UtilizationRight"] = (object) string.Format("{0:P0}", (object) (element.Utilization / 100.0));
              row["ResistanceRight"] = (object) (double.IsNaN(element.Resistance) || element.Resistance == 0.0 ? "-" : ((MeasureConverterBase) this.MeasureConverter).ConvertForce(element.Resistance, true));
              // With only one side present, relevance follows that side's state alone.
              row["IsProofStateNOTRelevant"] = element.ProofState == ProofState.NotRelevant ? (object) true : (object) false;
              Range<double> standardJointWidthRange = connectionResult.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(country);
              if (standardJointWidthRange.IncludesUpperBound && connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement > standardJointWidthRange.UpperBound)
                row["IsJointWidthOutOfRange"] = (object) true;
              else if (standardJointWidthRange.IncludesLowerBound && connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement < standardJointWidthRange.LowerBound)
                row["IsJointWidthOutOfRange"] = (object) true;
              else
                row["IsJointWidthOutOfRange"] = (object) false;
            }
          }
        }
      }
      // Leftover entries are left proofs that no right proof matched by label; with none left
      // there is nothing more to write.
      if (stringIProofDictionary.Count<KeyValuePair<string, IProof>>() == 0)
        return;
      // Left-only rows mirror the right-only ones: the left columns come from the stored proof and
      // the right columns show "-".
      foreach (KeyValuePair<string, IProof> keyValuePair in stringIProofDictionary)
      {
        DataRow row = table.Rows.Add();
        row["PositionId"] = (object) positionId;
        row["JointSectionId"] = (object) jointSectionId;
        row["IsAustraliaLoadCombination"] = (object) true;
        row["ProofName"] = (object) keyValuePair.Key;
        // No right proof exists here, so the horizontal flag comes from the left proof's position.
        row["IsHorizontal"] = (object) keyValuePair.Value.Position.IsHorizontalLoadDowel;
        row["IsSteel"] = (object) isSteel;
        row["IsOnlySteel"] = (object) isOnlySteel;
        row["DowelName"] = (object) elementResult.DowelSystemElement.GetElementName(connectionResult.DowelConnection.TotalJointWidth, country);
        row["DowelConnId"] = (object) elementResult.Positions.Count<ElementPosition>();
        row["DowelConnIdHor"] = (object) elementResult.Positions.Where<ElementPosition>((System.Func<ElementPosition, bool>) (position => position.IsHorizontalLoadDowel)).Count<ElementPosition>();
        row["DowelConnIdVert"] = (object) elementResult.Positions.Where<ElementPosition>((System.Func<ElementPosition, bool>) (position => position.IsHorizontalLoadDowel == false)).Count<ElementPosition>();
        row["TotalJointWidth"] = (object) (double.IsNaN(connectionResult.DowelConnection.ExpansionJointSection.Width) ? "-" : this.MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement));
        row["LateralDowelMovement"] = (object) (double.IsNaN(connectionResult.DowelConnection.LateralMovement) || connectionResult.DowelConnection.LateralMovement == 0.0 ? "-" : this.MeasureConverter.ConvertShortLength(connectionResult.DowelConnection.LateralMovement));
        row["ActionLeft"] = (object) (double.IsNaN(keyValuePair.Value.Action) || keyValuePair.Value.Action == 0.0 ? "-" : ((MeasureConverterBase) this.MeasureConverter).ConvertForce(keyValuePair.Value.Action, true));
        row["ProofStateLeft"] = keyValuePair.Value.ProofState != ProofState.Ok ? (object) this.Localizer.Localize("Report.ProofNotProvided") : (object) this.Localizer.Localize("Report.ProofProvided");
        row["UtilizationLeft"] = (object) string.Format("{0:P0}", (object) (keyValuePair.Value.Utilization / 100.0));
        row["ResistanceLeft"] = (object) (double.IsNaN(keyValuePair.Value.Resistance) || keyValuePair.Value.Resistance == 0.0 ? "-" : ((MeasureConverterBase) this.MeasureConverter).ConvertForce(keyValuePair.Value.Resistance, true));
        row["ActionRight"] = (object) "-";
        row["ProofStateRight"] = (object) "-";
        row["UtilizationRight"] = (object) "-";
        row["ResistanceRight"] = (object) "-";
        // Relevance again follows the single present side, here the left proof's state.
        row["IsProofStateNOTRelevant"] = keyValuePair.Value.ProofState == ProofState.NotRelevant ? (object) true : (object) false;
        Range<double> standardJointWidthRange = connectionResult.SelectedElementResult.DowelSystemElement.GetStandardJointWidthRange(country);
        if (standardJointWidthRange.IncludesUpperBound && connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement > standardJointWidthRange.UpperBound)
          row["IsJointWidthOutOfRange"] = (object) true;
        else if (standardJointWidthRange.IncludesLowerBound && connectionResult.DowelConnection.ExpansionJointSection.Width + connectionResult.DowelConnection.LongitudinalMovement < standardJointWidthRange.LowerBound)
          row["IsJointWidthOutOfRange"] = (object) true;
        else
          row["IsJointWidthOutOfRange"] = (object) false;
      }
    }
  }
}
