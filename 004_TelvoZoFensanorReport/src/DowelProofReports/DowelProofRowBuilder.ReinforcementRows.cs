/*
 * Turns a right and a left reinforcement result into rows of a comparison table, one row per
 * reinforcement type text. Left definitions are first indexed by that text, then the right
 * definitions drive the pass: a right definition whose text is in the index shares a row with its
 * left partner, which is then removed from the index. Left definitions still in the index
 * afterwards get rows of their own, with the right side dashed. When there is no right result,
 * each left definition yields a left-only row. Every row carries the same position, section,
 * orientation and shear stamps, plus two selection flags taken from the result type.
 */
namespace DowelProofReports
{
    using TelvoZo.Fensanor.Entities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;

    internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
    {
        /// <summary>
        /// Writes into the caller's table and returns nothing; if both results are null it adds no
        /// rows. Measurements that are NaN or exactly zero are written as "-", and any other value
        /// goes through ConvertShortLength2 with MeasureConverter. Bar and leg counts are written
        /// as returned, with no dash substitution. Rows come out in right-definition order, then
        /// leftover left definitions; a left-only call follows the left result's own order. For
        /// example, right {A, B} and left {B, C} give rows A (left dashed), B (both sides), then C
        /// (right dashed).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillReinforcementRows(ReinforcementResultType resultType, ReinforcementResult rightResult, ReinforcementResult leftResult, DataTable table, int jointSectionId, int positionId, bool isHorizontal, bool isShear)
        {
            // positionId is a value parameter, so this increment changes only the id stamped on
            // this call's rows and never the caller's variable. A caller passing 4 gets rows
            // stamped 5.
            positionId++;
            // Built once from both results so every row, matched or one-sided, looks up its
            // display suffix in the same label map.
            Dictionary<string, string> labels = BuildCombinedLabels(rightResult, leftResult);
            // Acts both as a lookup for right definitions and as the set of left definitions not
            // yet written. Entries are removed as rows are produced, so whatever is left
            // afterwards needs its own rows.
            Dictionary<string, ReinforcementDefinition> leftDefinitions = new Dictionary<string, ReinforcementDefinition>();
            // Dictionary.Add throws ArgumentException if two left definitions produce the same
            // type text, so left type texts must be distinct for this method to finish.
            if (leftResult != null)
            {
                // Count() and ElementAt() work on the enumerable by index; the collection has to
                // keep a stable order while this loop runs so that each index reaches a different
                // definition.
                for (int leftIndex = 0; leftIndex < leftResult.ReinforcementDefinitions.Count(); leftIndex++)
                {
                    ReinforcementDefinition definition = leftResult.ReinforcementDefinitions.ElementAt(leftIndex);
                    string definitionName = GetReinforcementTypeText(definition);
                    leftDefinitions.Add(definitionName, definition);
                }
            }
            // From here the right result drives the pass. The else-if branch further down handles
            // a missing right result with a present left one.
            if (rightResult != null)
            {
                for (int rightIndex = 0; rightIndex < rightResult.ReinforcementDefinitions.Count(); rightIndex++)
                {
                    ReinforcementDefinition right = rightResult.ReinforcementDefinitions.ElementAt(rightIndex);
                    string name = GetReinforcementTypeText(right);
                    // Matching is by the display text from GetReinforcementTypeText, not by object
                    // identity. Two definitions with equal text are treated as the same
                    // reinforcement type.
                    if (leftDefinitions.ContainsKey(name))
                    {
                        ReinforcementDefinition left = leftDefinitions[name];
                        // A fresh row with no initial values is taken from the table's row
                        // collection and then filled column by column. Every column named below
                        // must exist in the table, or setting it fails.
                        DataRow row = (DataRow)AddDataRow(GetDataTableRows(table), Array.Empty<object>());
                        SetDataRowValue(row, "PositionId", positionId);
                        SetDataRowValue(row, "JointSectionId", jointSectionId);
                        SetDataRowValue(row, "IsHorizontal", isHorizontal);
                        SetDataRowValue(row, "IsShear", isShear);
                        // The shown name is the type text followed by whatever FindResultName
                        // returns for it from the combined label map.
                        SetDataRowValue(row, "ResultName", ConcatStrings(name, FindResultName(name, labels)));
                        // The same guard is used for every length in this method. NaN or 0 becomes
                        // "-", so a diameter of 0 shows a dash rather than a converted zero. Any
                        // other value is converted for display through MeasureConverter.
                        SetDataRowValue(row, "DiameterLeft", IsNotANumber(GetDefinitionDiameter(left)) || GetDefinitionDiameter(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionDiameter(left)));
                        SetDataRowValue(row, "HeightLeft", IsNotANumber(GetDefinitionHeight(left)) || GetDefinitionHeight(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionHeight(left)));
                        // Counts skip the NaN/zero check, so a count of 0 is written as 0, not as
                        // "-".
                        SetDataRowValue(row, "NumberOfBarsLeft", GetDefinitionNumberOfBars(left));
                        SetDataRowValue(row, "NumberOfLegsLeft", GetDefinitionNumberOfLegs(left));
                        SetDataRowValue(row, "Spacing0Left", IsNotANumber(GetDefinitionSpacing0(left)) || GetDefinitionSpacing0(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing0(left)));
                        SetDataRowValue(row, "Spacing1Left", IsNotANumber(GetDefinitionSpacing1(left)) || GetDefinitionSpacing1(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing1(left)));
                        SetDataRowValue(row, "Spacing2Left", IsNotANumber(GetDefinitionSpacing2(left)) || GetDefinitionSpacing2(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing2(left)));
                        SetDataRowValue(row, "DiameterRight", IsNotANumber(GetDefinitionDiameter(right)) || GetDefinitionDiameter(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionDiameter(right)));
                        SetDataRowValue(row, "HeightRight", IsNotANumber(GetDefinitionHeight(right)) || GetDefinitionHeight(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionHeight(right)));
                        SetDataRowValue(row, "NumberOfBarsRight", GetDefinitionNumberOfBars(right));
                        SetDataRowValue(row, "NumberOfLegsRight", GetDefinitionNumberOfLegs(right));
                        SetDataRowValue(row, "Spacing0Right", IsNotANumber(GetDefinitionSpacing0(right)) || GetDefinitionSpacing0(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing0(right)));
                        SetDataRowValue(row, "Spacing1Right", IsNotANumber(GetDefinitionSpacing1(right)) || GetDefinitionSpacing1(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing1(right)));
                        SetDataRowValue(row, "Spacing2Right", IsNotANumber(GetDefinitionSpacing2(right)) || GetDefinitionSpacing2(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing2(right)));
                        // Consuming the matched left entry keeps it out of the leftover loop
                        // below, so it is not written twice. A later right definition with the
                        // same text then lands in the unmatched branch with a dashed left side.
                        leftDefinitions.Remove(name);
                        // Only Normal and Shear set the selection flags. Any other result type
                        // leaves both columns at whatever value a new row holds.
                        if (resultType == ReinforcementResultType.Normal)
                        {
                            SetDataRowValue(row, "isSelectedReinforcementTypeSHEAR", false);
                            SetDataRowValue(row, "isSelectedReinforcementTypeNORMAL", true);
                        }
                        else if (resultType == ReinforcementResultType.Shear)
                        {
                            SetDataRowValue(row, "isSelectedReinforcementTypeSHEAR", true);
                            SetDataRowValue(row, "isSelectedReinforcementTypeNORMAL", false);
                        }
                    }
                    else
                    {
                        // Same stamps as a matched row, but the left side is all dashes, counts
                        // included, because no left definition shares this type text.
                        DataRow row = (DataRow)AddDataRow(GetDataTableRows(table), Array.Empty<object>());
                        SetDataRowValue(row, "PositionId", positionId);
                        SetDataRowValue(row, "JointSectionId", jointSectionId);
                        SetDataRowValue(row, "IsHorizontal", isHorizontal);
                        SetDataRowValue(row, "IsShear", isShear);
                        SetDataRowValue(row, "ResultName", ConcatStrings(name, FindResultName(name, labels)));
                        SetDataRowValue(row, "DiameterLeft", "-");
                        SetDataRowValue(row, "HeightLeft", "-");
                        SetDataRowValue(row, "NumberOfBarsLeft", "-");
                        SetDataRowValue(row, "NumberOfLegsLeft", "-");
                        SetDataRowValue(row, "Spacing0Left", "-");
                        SetDataRowValue(row, "Spacing1Left", "-");
                        SetDataRowValue(row, "Spacing2Left", "-");
                        SetDataRowValue(row, "DiameterRight", IsNotANumber(GetDefinitionDiameter(right)) || GetDefinitionDiameter(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionDiameter(right)));
                        SetDataRowValue(row, "HeightRight", IsNotANumber(GetDefinitionHeight(right)) || GetDefinitionHeight(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionHeight(right)));
                        SetDataRowValue(row, "NumberOfBarsRight", GetDefinitionNumberOfBars(right));
                        SetDataRowValue(row, "NumberOfLegsRight", GetDefinitionNumberOfLegs(right));
                        SetDataRowValue(row, "Spacing0Right", IsNotANumber(GetDefinitionSpacing0(right)) || GetDefinitionSpacing0(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing0(right)));
                        SetDataRowValue(row, "Spacing1Right", IsNotANumber(GetDefinitionSpacing1(right)) || GetDefinitionSpacing1(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing1(right)));
                        SetDataRowValue(row, "Spacing2Right", IsNotANumber(GetDefinitionSpacing2(right)) || GetDefinitionSpacing2(right) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing2(right)));
                        if (resultType == ReinforcementResultType.Normal)
                        {
                            SetDataRowValue(row, "isSelectedReinforcementTypeSHEAR", false);
                            SetDataRowValue(row, "isSelectedReinforcementTypeNORMAL", true);
                        }
                        else if (resultType == ReinforcementResultType.Shear)
                        {
                            SetDataRowValue(row, "isSelectedReinforcementTypeSHEAR", true);
                            SetDataRowValue(row, "isSelectedReinforcementTypeNORMAL", false);
                        }
                    }
                }
                // Whatever the right pass did not consume is written here with a dashed right
                // side. Order follows dictionary enumeration, which is not guaranteed to match the
                // left result's order.
                foreach (KeyValuePair<string, ReinforcementDefinition> kvp in leftDefinitions)
                {
                    DataRow row = (DataRow)AddDataRow(GetDataTableRows(table), Array.Empty<object>());
                    SetDataRowValue(row, "PositionId", positionId);
                    SetDataRowValue(row, "JointSectionId", jointSectionId);
                    SetDataRowValue(row, "IsHorizontal", isHorizontal);
                    SetDataRowValue(row, "IsShear", isShear);
                    SetDataRowValue(row, "ResultName", ConcatStrings(kvp.Key, FindResultName(kvp.Key, labels)));
                    // kvp.Key is the type text computed when the index was built, so the name
                    // matches what GetReinforcementTypeText gave for this definition.
                    SetDataRowValue(row, "DiameterLeft", IsNotANumber(GetDefinitionDiameter(kvp.Value)) || GetDefinitionDiameter(kvp.Value) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionDiameter(kvp.Value)));
                    SetDataRowValue(row, "HeightLeft", IsNotANumber(GetDefinitionHeight(kvp.Value)) || GetDefinitionHeight(kvp.Value) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionHeight(kvp.Value)));
                    SetDataRowValue(row, "NumberOfBarsLeft", GetDefinitionNumberOfBars(kvp.Value));
                    SetDataRowValue(row, "NumberOfLegsLeft", GetDefinitionNumberOfLegs(kvp.Value));
                    SetDataRowValue(row, "Spacing0Left", IsNotANumber(GetDefinitionSpacing0(kvp.Value)) || GetDefinitionSpacing0(kvp.Value) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing0(kvp.Value)));
                    SetDataRowValue(row, "Spacing1Left", IsNotANumber(GetDefinitionSpacing1(kvp.Value)) || GetDefinitionSpacing1(kvp.Value) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing1(kvp.Value)));
                    SetDataRowValue(row, "Spacing2Left", IsNotANumber(GetDefinitionSpacing2(kvp.Value)) || GetDefinitionSpacing2(kvp.Value) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing2(kvp.Value)));
                    // The right side is dashed in full, counts included, because no right
                    // definition matched this left type text.
                    SetDataRowValue(row, "DiameterRight", "-");
                    SetDataRowValue(row, "HeightRight", "-");
                    SetDataRowValue(row, "NumberOfBarsRight", "-");
                    SetDataRowValue(row, "NumberOfLegsRight", "-");
                    SetDataRowValue(row, "Spacing0Right", "-");
                    SetDataRowValue(row, "Spacing1Right", "-");
                    SetDataRowValue(row, "Spacing2Right", "-");
                    // The selection flags follow the same Normal/Shear rule as the rows above, so
                    // every row from one call carries the same flag pair.
                    if (resultType == ReinforcementResultType.Normal)
                    {
                        SetDataRowValue(row, "isSelectedReinforcementTypeSHEAR", false);
                        SetDataRowValue(row, "isSelectedReinforcementTypeNORMAL", true);
                    }
                    else if (resultType == ReinforcementResultType.Shear)
                    {
                        SetDataRowValue(row, "isSelectedReinforcementTypeSHEAR", true);
                        SetDataRowValue(row, "isSelectedReinforcementTypeNORMAL", false);
                    }
                }
            }
            else if (leftResult != null)
            {
                // Reached only when rightResult is null and leftResult is not. Walking the left
                // result directly keeps its own order rather than the dictionary's.
                for (int leftIndex = 0; leftIndex < leftResult.ReinforcementDefinitions.Count(); leftIndex++)
                {
                    ReinforcementDefinition definition = leftResult.ReinforcementDefinitions.ElementAt(leftIndex);
                    string name = GetReinforcementTypeText(definition);
                    // A name is skipped once it has been removed from the index. This keeps a type
                    // text from producing a second row within this pass.
                    if (!leftDefinitions.ContainsKey(name))
                    {
                        continue;
                    }
                    // The row uses the definition stored in the index for this name, not the loop
                    // variable. Both come from the same position in the left result.
                    ReinforcementDefinition left = leftDefinitions[name];
                    DataRow row = (DataRow)AddDataRow(GetDataTableRows(table), Array.Empty<object>());
                    SetDataRowValue(row, "PositionId", positionId);
                    SetDataRowValue(row, "JointSectionId", jointSectionId);
                    SetDataRowValue(row, "IsHorizontal", isHorizontal);
                    SetDataRowValue(row, "IsShear", isShear);
                    SetDataRowValue(row, "ResultName", ConcatStrings(name, FindResultName(name, labels)));
                    SetDataRowValue(row, "DiameterLeft", IsNotANumber(GetDefinitionDiameter(left)) || GetDefinitionDiameter(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionDiameter(left)));
                    SetDataRowValue(row, "HeightLeft", IsNotANumber(GetDefinitionHeight(left)) || GetDefinitionHeight(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionHeight(left)));
                    SetDataRowValue(row, "NumberOfBarsLeft", GetDefinitionNumberOfBars(left));
                    SetDataRowValue(row, "NumberOfLegsLeft", GetDefinitionNumberOfLegs(left));
                    SetDataRowValue(row, "Spacing0Left", IsNotANumber(GetDefinitionSpacing0(left)) || GetDefinitionSpacing0(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing0(left)));
                    SetDataRowValue(row, "Spacing1Left", IsNotANumber(GetDefinitionSpacing1(left)) || GetDefinitionSpacing1(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing1(left)));
                    SetDataRowValue(row, "Spacing2Left", IsNotANumber(GetDefinitionSpacing2(left)) || GetDefinitionSpacing2(left) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing2(left)));
                    SetDataRowValue(row, "DiameterRight", "-");
                    SetDataRowValue(row, "HeightRight", "-");
                    SetDataRowValue(row, "NumberOfBarsRight", "-");
                    SetDataRowValue(row, "NumberOfLegsRight", "-");
                    SetDataRowValue(row, "Spacing0Right", "-");
                    SetDataRowValue(row, "Spacing1Right", "-");
                    SetDataRowValue(row, "Spacing2Right", "-");
                    // Removing the entry is what makes the check above skip a repeated type text
                    // on a later iteration.
                    leftDefinitions.Remove(name);
                    // As in the other branches, only Normal and Shear set the two selection
                    // columns, and the pair is always opposite.
                    if (resultType == ReinforcementResultType.Normal)
                    {
                        SetDataRowValue(row, "isSelectedReinforcementTypeSHEAR", false);
                        SetDataRowValue(row, "isSelectedReinforcementTypeNORMAL", true);
                    }
                    else if (resultType == ReinforcementResultType.Shear)
                    {
                        SetDataRowValue(row, "isSelectedReinforcementTypeSHEAR", true);
                        SetDataRowValue(row, "isSelectedReinforcementTypeNORMAL", false);
                    }
                }
            }
        }
    }
}
