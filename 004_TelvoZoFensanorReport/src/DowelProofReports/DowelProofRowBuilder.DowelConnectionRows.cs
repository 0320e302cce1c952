/*
 * Fills the dowel connection detail table of the report. AddDowelConnectionRows walks the
 * project's positions; for each dowel connection result on a position in the given set, it
 * resolves the joint section id from the variable table and writes the reinforcement of one
 * vertical and one horizontal element position. WriteReinforcementRow adds one DataRow per
 * reinforcement definition, converting lengths through MeasureConverter and writing "-" for NaN or
 * zero values. Each row's result name gets a bracketed label from BuildPrimaryLabels or
 * BuildSecondaryLabels: the letter is the definition's rank after sorting by reinforcement type
 * and the digit marks the side, and FindResultName looks the label up by type text.
 * BuildCombinedLabels builds joint labels from a left and a right result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TelvoZo.Fensanor.Entities;

using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        #region Methods

        /// <summary>
        /// Add data to the Dowel Connection table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void AddDowelConnectionRows(DataTable detailInformation, FensanorProject fensanorProject, 
                                                       IEnumerable<ProjectPosition> allProjectPositions, 
                                                       DataTable expansionJointSectionVarTable)
        {
            // Positions is walked by index because the index itself is reported as the position
            // number, which WriteReinforcementRow turns into a 1-based PositionId. Positions
            // outside allProjectPositions write nothing but still use up their index, so numbering
            // does not depend on the filter.
            for (int projectPositionIndex = 0; projectPositionIndex < fensanorProject.Positions.Count(); projectPositionIndex++)
            {
                //Get the current element result.
                var currentResult = fensanorProject.Positions.ElementAt(projectPositionIndex);

                if (allProjectPositions.Contains(currentResult))
                {
                    //Get every dowel connection.
                    for (int i = 0; i < currentResult.DesignResult.DowelConnectionResults.Count(); i++)
                    {
                        // Stays 0 when no row of the variable table holds this connection's joint
                        // section, so such rows are written with JointSectionId 0.
                        int jointSectionID = 0;

                        DowelConnectionResult result     = currentResult.DesignResult.DowelConnectionResults.ElementAt(i);

                        var dowelConnection           = result.DowelConnection.ExpansionJointSection;
                        // Only the selected element result of the connection is reported.
                        IElementResult elementResult  = result.SelectedElementResult;

                        //get the current position id
                        for (int positionVarIndex = 0; positionVarIndex < expansionJointSectionVarTable.Rows.Count; positionVarIndex++)
                        {
                            // Each variable table row pairs a joint section object with its
                            // numeric id; the match below uses Equals of the connection's joint
                            // section against the stored object, and the first matching row wins.
                            object expansionJointObject         = expansionJointSectionVarTable.Rows[positionVarIndex]["JointSectionObject"];
                            int currentPositionVarIndex         = Convert.ToInt32(expansionJointSectionVarTable.Rows[positionVarIndex]["JointSectionId"]);
                            
                            if (result.DowelConnection.ExpansionJointSection.Equals(expansionJointObject))
                            {
                                jointSectionID = currentPositionVarIndex;
                                break;
                            }
                        }

                        // Results that are not an ElementResult make the as cast return null and
                        // produce no rows.
                        ElementResult eResult = elementResult as ElementResult;

                        if (eResult != null)
                        {
                            // These flags make sure only the first non-horizontal position and the
                            // first horizontal position are written, even if eResult holds several
                            // of each.
                            bool isVerticalLoadDowelSet   = false;
                            bool isHorizontalLoadDowelSet = false;

                            foreach (var position in eResult.Positions)
                            {
                                //Add the data for the vertical design of an beam.
                                if (!position.IsHorizontalLoadDowel &&
                                    !isVerticalLoadDowelSet)
                                {
                                    // The connection's selected result type decides which vertical
                                    // reinforcement set is read; for any other type nothing is
                                    // written, but the vertical flag below is still set, so later
                                    // vertical positions are not tried.
                                    if (result.SelectedReinforcementResultType == ReinforcementResultType.Normal)
                                    {
                                        var leftReinforcementResultNormal  = eResult.GetReinforcementResultLeft(position, ReinforcementResultType.Normal);
                                        var rightReinforcementResultNormal = eResult.GetReinforcementResultRight(position, ReinforcementResultType.Normal);

                                        // The right result is written before the left one, each
                                        // only if present. The last argument is false for the
                                        // right result and true for the left one; in
                                        // WriteReinforcementRow this gives the left result the "1"
                                        // labels and LeftSide true.
                                        if (rightReinforcementResultNormal != null)
                                        {
                                            WriteReinforcementRow(result.SelectedReinforcementResultType, rightReinforcementResultNormal, detailInformation, jointSectionID, projectPositionIndex, false, false, false);
                                        }
                                        if (leftReinforcementResultNormal != null)
                                        {
                                            WriteReinforcementRow(result.SelectedReinforcementResultType, leftReinforcementResultNormal, detailInformation, jointSectionID, projectPositionIndex, false, false, true);
                                        }
                                    }
                                    else if (result.SelectedReinforcementResultType == ReinforcementResultType.Shear)
                                    {
                                        var leftReinforcementResultShear = eResult.GetReinforcementResultLeft(position, ReinforcementResultType.Shear);
                                        var rightReinforcementResultShear = eResult.GetReinforcementResultRight(position, ReinforcementResultType.Shear);

                                        if (rightReinforcementResultShear != null)
                                        {
                                            // In the shear branch isExpansionJointJumper is true,
                                            // which ends up in the row's IsShear column.
                                            WriteReinforcementRow(result.SelectedReinforcementResultType, rightReinforcementResultShear, detailInformation, jointSectionID, projectPositionIndex, false, true, false);
                                        }

                                        if (leftReinforcementResultShear != null)
                                        {
                                            WriteReinforcementRow(result.SelectedReinforcementResultType, leftReinforcementResultShear, detailInformation, jointSectionID, projectPositionIndex, false, true , true);
                                        }
                                    }

                                    // Set even when both side results were null, so a missing
                                    // result on the first vertical position is not looked up again
                                    // on later ones.
                                    isVerticalLoadDowelSet = true;
                                }

                                //Add the data for the horizontal desing of an beam.
                                if (position.IsHorizontalLoadDowel && 
                                    !isHorizontalLoadDowelSet)
                                {
                                    // The horizontal set is always read with the Normal type,
                                    // while the row's type flags still come from the connection's
                                    // selected type and IsShear is written false.
                                    var leftReinforcementResultHorizontal  = eResult.GetReinforcementResultLeft(position, ReinforcementResultType.Normal);
                                    var rightReinforcementResultHorizontal = eResult.GetReinforcementResultRight(position, ReinforcementResultType.Normal);

                                    if (rightReinforcementResultHorizontal != null)
                                    {
                                        WriteReinforcementRow(result.SelectedReinforcementResultType, rightReinforcementResultHorizontal, detailInformation, jointSectionID, projectPositionIndex, true, false, false);
                                    }

                                    if (leftReinforcementResultHorizontal != null)
                                    {
                                        WriteReinforcementRow(result.SelectedReinforcementResultType, leftReinforcementResultHorizontal, detailInformation, jointSectionID, projectPositionIndex, true, false, true);
                                    }

                                    isHorizontalLoadDowelSet = true;
                                }

                                //Stop the loop if all reinforcement are over.
                                if (isVerticalLoadDowelSet &&
                                    isHorizontalLoadDowelSet)
                                {
                                    // Once both flags are set, the remaining positions cannot add
                                    // rows, so the loop stops early.
                                    break;
                                }
                            }                            
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Maps each definition's type text to a label " [X1]", where X is the definition's rank
        /// after sorting by ReinforcementType: the first sorted definition gets " [A1]", the second
        /// " [B1]". More than 26 definitions run past the letter array and throw
        /// IndexOutOfRangeException; two definitions with the same text make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Dictionary<string, string> BuildPrimaryLabels(ReinforcementResult reinforcementResult)
        {
            string[] s_Alphabet = new string[] {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"
            };
            string tmplate = " [{0}1]";

            Dictionary<string, string> result = new Dictionary<string, string>();
            Dictionary<int, ReinforcementDefinition> reinforcementDefinitions = new Dictionary<int, ReinforcementDefinition>();
            // OrderBy is a stable sort, so definitions with equal ReinforcementType keep their
            // original relative order and therefore their letters.
            List<ReinforcementDefinition> _sortedList = reinforcementResult.ReinforcementDefinitions.OrderBy(rd => rd.ReinforcementType).ToList();

            if (reinforcementResult != null)
            {
                // The intermediate dictionary is keyed by sorted index, and that index later
                // selects the letter.
                for (int i = 0; (i < _sortedList.Count()); i++)
                {
                    ReinforcementDefinition current = _sortedList.ElementAt(i);
                    reinforcementDefinitions.Add(i, current);
                }

                foreach (var item in reinforcementDefinitions)
                {
                    var value = GetReinforcementTypeText(item.Value);

                    // Example: the definition at sorted index 2 gets s_Alphabet[2] = "C", giving "
                    // [C1]".
                    result.Add(value, String.Format(tmplate, s_Alphabet[item.Key]));
                }
            }

            return result;
        }

        /// <summary>
        /// Works like BuildPrimaryLabels but with the digit 2, e.g. " [A2]"; WriteReinforcementRow
        /// uses it when rightSide is false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Dictionary<string, string> BuildSecondaryLabels(ReinforcementResult reinforcementResult)
        {
            string[] s_Alphabet = new string[] {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"
            };
            string tmplate = " [{0}2]";

            Dictionary<string, string> result = new Dictionary<string, string>();
            Dictionary<int, ReinforcementDefinition> reinforcementDefinitions = new Dictionary<int, ReinforcementDefinition>();
            List<ReinforcementDefinition> _sortedList = reinforcementResult.ReinforcementDefinitions.OrderBy(rd => rd.ReinforcementType).ToList();

            if (reinforcementResult != null)
            {
                for (int i = 0; (i < _sortedList.Count()); i++)
                {
                    ReinforcementDefinition current = _sortedList.ElementAt(i);
                    reinforcementDefinitions.Add(i, current);
                }

                foreach (var item in reinforcementDefinitions)
                {
                    var value = GetReinforcementTypeText(item.Value);

                    result.Add(value, String.Format(tmplate, s_Alphabet[item.Key]));
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one label per distinct type text across a left and a right result. Texts present
        /// on both sides get a joint label, and texts on one side only get that side's digit, 1 for
        /// left and 2 for right. Letters are the sorted index within each side, so the two letters
        /// of a joint label can differ. If both results are null, the dictionary comes back empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Dictionary<string, string> BuildCombinedLabels(ReinforcementResult reinforcementResultRight, ReinforcementResult reinforcementResultLeft)
        {
            string[] s_Alphabet = new string[] {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"
            };
            string tmplate = " [{0}]";
            string tmplateFirst = " [{0}1";
            string tmplateSecond = ", {0}2]";

            string itemRight;
            string itemLeft;

            Dictionary<string, string> result = new Dictionary<string, string>();
            Dictionary<int, ReinforcementDefinition> reinforcementDefinitionsLeft = new Dictionary<int, ReinforcementDefinition>();
            Dictionary<int, ReinforcementDefinition> reinforcementDefinitionsRight = new Dictionary<int, ReinforcementDefinition>();
            // A null side gives a null list; each branch below reads only the lists of sides that
            // are non-null.
            List<ReinforcementDefinition> _sortedListLeft = reinforcementResultLeft != null ? reinforcementResultLeft.ReinforcementDefinitions.OrderBy(rd => rd.ReinforcementType).ToList() : null;
            List<ReinforcementDefinition> _sortedListRight = reinforcementResultRight != null ? reinforcementResultRight.ReinforcementDefinitions.OrderBy(rd => rd.ReinforcementType).ToList() : null;

            if (reinforcementResultLeft != null && reinforcementResultRight != null)
            {
                for (int i = 0; (i < _sortedListLeft.Count()); i++)
                {
                    ReinforcementDefinition current = _sortedListLeft.ElementAt(i);
                    reinforcementDefinitionsLeft.Add(i, current);
                }
                for (int i = 0; (i < _sortedListRight.Count()); i++)
                {
                    ReinforcementDefinition current = _sortedListRight.ElementAt(i);
                    reinforcementDefinitionsRight.Add(i, current);
                }

                // Each left definition is paired with the first right definition whose type text
                // is equal; matching is by text, not by index.
                foreach (var item1 in reinforcementDefinitionsLeft)
                {
                    int currentItem = 0;

                    itemLeft = GetReinforcementTypeText(item1.Value);

                    foreach (var item2 in reinforcementDefinitionsRight)
                    {
                        itemRight = GetReinforcementTypeText(item2.Value);

                        if (itemRight.Equals(itemLeft))
                        {
                            currentItem++;
                            // Example: a left index 0 and a right index 2 with equal text give "
                            // [A1" + ", C2]" = " [A1, C2]".
                            result.Add(itemRight, String.Format(tmplateFirst, s_Alphabet[item1.Key]) + String.Format(tmplateSecond, s_Alphabet[item2.Key]));

                            // Removing the matched right entry keeps it from pairing with a later
                            // left entry and from being reported as right-only below; break stops
                            // at the first match, so each left entry pairs at most once.
                            reinforcementDefinitionsRight.Remove(item2.Key);
                            reinforcementDefinitionsRight.Remove(item2.Key);
                            break;
                        }
                    }

                    // No right entry had the same text, so the left definition gets a single-side
                    // label such as " [A1]".
                    if (currentItem == 0)
                    {
                        result.Add(itemLeft, String.Format(tmplate, s_Alphabet[item1.Key] + "1"));
                    }
                }

                // Right entries still here matched no left entry and get digit 2 with their own
                // sorted letter, e.g. index 1 gives " [B2]". If such an entry's text equals a key
                // already added, for example a second right definition with a paired text, Add
                // throws.
                if (reinforcementDefinitionsRight.Count() != 0)
                {
                    foreach (var item in reinforcementDefinitionsRight)
                    {
                        itemRight = GetReinforcementTypeText(item.Value);
                        result.Add(itemRight, String.Format(tmplate, s_Alphabet[item.Key] + "2"));
                    }
                }
            }
            else if (reinforcementResultLeft != null && reinforcementResultRight == null)
            {
                // Only the left result exists, so labels run " [A1]", " [B1]" and so on by sorted
                // index.
                for (int i = 0; (i < _sortedListLeft.Count()); i++)
                {
                    ReinforcementDefinition current = _sortedListLeft.ElementAt(i);
                    itemLeft = GetReinforcementTypeText(current);

                    result.Add(itemLeft, String.Format(tmplate, s_Alphabet[i] + "1"));

                }
            }
            else if (reinforcementResultLeft == null && reinforcementResultRight != null)
            {
                // Only the right result exists, so labels run " [A2]", " [B2]" and so on.
                for (int i = 0; (i < _sortedListRight.Count()); i++)
                {
                    ReinforcementDefinition current = _sortedListRight.ElementAt(i);
                    itemRight = GetReinforcementTypeText(current);

                    result.Add(itemRight, String.Format(tmplate, s_Alphabet[i] + "2"));

                }
            }

            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string FindResultName(string reinforcementName, Dictionary<string, string> calculationResults)
        {
            // Returns the value of the first entry whose key contains reinforcementName as a
            // substring, or null if none does. A null result appends nothing when concatenated in
            // WriteReinforcementRow. A longer key that contains the name can match instead of the
            // exact key.
            return calculationResults.Where<KeyValuePair<string, string>>(cr => cr.Key.Contains(reinforcementName)).Select<KeyValuePair<string, string>, string>(elem => elem.Value).FirstOrDefault();
        }

        /// <summary>
        /// Add the reinforcement result to the detail information table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void WriteReinforcementRow(ReinforcementResultType resultType, ReinforcementResult reinforcementResult, DataTable detailInformationTable, int currentProjectPositionId, int currentPositionId,
                                                          bool isHorizontalLoadDowel, bool isExpansionJointJumper, bool rightSide)
        {
            // Makes PositionId 1-based: the caller passes the position index, so index 0 is
            // written as 1.
            currentPositionId++;

            var calculationResults = new Dictionary<string, string>();

            // rightSide true selects labels ending in 1, false selects labels ending in 2.
            if (rightSide)
            {
                calculationResults = BuildPrimaryLabels(reinforcementResult);
            }
            else
            {
                calculationResults = BuildSecondaryLabels(reinforcementResult);
            }

            // Rows follow the definitions' original order, while the letters come from the sorted
            // order via the text lookup. If Q sorts before P and the definitions are [P, Q], with
            // rightSide true the rows for P then Q get " [B1]" then " [A1]".
            for (int reinforcementDefinitionIndex = 0; reinforcementDefinitionIndex < reinforcementResult.ReinforcementDefinitions.Count(); reinforcementDefinitionIndex++)
            {
                ReinforcementDefinition reinforcementDefinition = reinforcementResult.ReinforcementDefinitions.ElementAt(reinforcementDefinitionIndex);
                var resultName = GetReinforcementTypeText(reinforcementDefinition);

                // Rows.Add() appends a new row with column defaults before any field is set, so a
                // column not assigned below keeps its default.
                DataRow rowVerticalreinforcement = detailInformationTable.Rows.Add();

                rowVerticalreinforcement["PositionId"] = currentPositionId;
                // The caller passes the resolved joint section id in this parameter, so it fills
                // JointSectionId, while currentPositionId fills PositionId.
                rowVerticalreinforcement["JointSectionId"] = currentProjectPositionId;
                rowVerticalreinforcement["IsHorizontal"] = isHorizontalLoadDowel;
                rowVerticalreinforcement["IsShear"] = isExpansionJointJumper;
                rowVerticalreinforcement["ResultName"] = resultName + FindResultName(resultName, calculationResults);
                // LeftSide takes rightSide as it is and RightSide takes its negation, so exactly
                // one of the two is true.
                rowVerticalreinforcement["LeftSide"] = rightSide;
                rowVerticalreinforcement["RightSide"] = rightSide ? false : true;

                // NaN or zero is shown as "-"; any other value is converted to the display unit by
                // ConvertShortLength2 with MeasureConverter.
                rowVerticalreinforcement["Diameter"] = double.IsNaN(GetDefinitionDiameter(reinforcementDefinition)) || GetDefinitionDiameter(reinforcementDefinition) == 0 ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionDiameter(reinforcementDefinition));
                rowVerticalreinforcement["Height"] = double.IsNaN(GetDefinitionHeight(reinforcementDefinition)) || GetDefinitionHeight(reinforcementDefinition) == 0d ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionHeight(reinforcementDefinition));

                // Shear definitions show no bar count.
                if (GetDefinitionReinforcementType(reinforcementDefinition) == ReinforcementType.Shear)
                {
                    rowVerticalreinforcement["NumberOfBars"] = "-";
                }
                else
                {
                    rowVerticalreinforcement["NumberOfBars"] = GetDefinitionNumberOfBars(reinforcementDefinition);
                }

                // NumberOfLegs is written for every type, without unit conversion.
                rowVerticalreinforcement["NumberOfLegs"] = GetDefinitionNumberOfLegs(reinforcementDefinition);

                // Shear definitions fill SpacingL and SpacingT, and other types fill Spacing0 to
                // Spacing2. The unused set is filled with "-", so every row has all five spacing
                // columns.
                if (GetDefinitionReinforcementType(reinforcementDefinition) == ReinforcementType.Shear)
                {
                    rowVerticalreinforcement["SpacingL"] = double.IsNaN(GetDefinitionSpacingL(reinforcementDefinition)) || GetDefinitionSpacingL(reinforcementDefinition) == 0d ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacingL(reinforcementDefinition));
                    rowVerticalreinforcement["SpacingT"] = double.IsNaN(GetDefinitionSpacingT(reinforcementDefinition)) || GetDefinitionSpacingT(reinforcementDefinition) == 0d ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacingT(reinforcementDefinition));
                    rowVerticalreinforcement["Spacing0"] = "-";
                    rowVerticalreinforcement["Spacing1"] = "-";
                    rowVerticalreinforcement["Spacing2"] = "-";
                }
                else
                {
                    rowVerticalreinforcement["Spacing0"] = double.IsNaN(GetDefinitionSpacing0(reinforcementDefinition)) || GetDefinitionSpacing0(reinforcementDefinition) == 0d ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing0(reinforcementDefinition));
                    rowVerticalreinforcement["Spacing1"] = double.IsNaN(GetDefinitionSpacing1(reinforcementDefinition)) || GetDefinitionSpacing1(reinforcementDefinition) == 0d ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing1(reinforcementDefinition));
                    rowVerticalreinforcement["Spacing2"] = double.IsNaN(GetDefinitionSpacing2(reinforcementDefinition)) || GetDefinitionSpacing2(reinforcementDefinition) == 0d ? "-" : ConvertShortLength2(MeasureConverter, GetDefinitionSpacing2(reinforcementDefinition));
                    rowVerticalreinforcement["SpacingL"] = "-";
                    rowVerticalreinforcement["SpacingT"] = "-";
                }

                // Only Normal and Shear set the two type flags; any other result type leaves both
                // at their column defaults.
                if (resultType == ReinforcementResultType.Normal)
                {
                    rowVerticalreinforcement["isSelectedReinforcementTypeSHEAR"] = false;
                    rowVerticalreinforcement["isSelectedReinforcementTypeNORMAL"] = true;
                }
                else if (resultType == ReinforcementResultType.Shear)
                {
                    rowVerticalreinforcement["isSelectedReinforcementTypeSHEAR"] = true;
                    rowVerticalreinforcement["isSelectedReinforcementTypeNORMAL"] = false;
                }
            }
        }
        #endregion
    }
}
