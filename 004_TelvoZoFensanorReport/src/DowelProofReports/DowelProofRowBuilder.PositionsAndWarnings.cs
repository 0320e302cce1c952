/*
 * Builds the ADO.NET tables behind a dowel proof report: one row per selected project position,
 * fixed localized warning texts in five message tables, and one load combination row per dowel
 * connection result. Each Create method only defines a table's name and columns, and the matching
 * Fill method then adds rows by those same column names, so a renamed column must change in both.
 * The position and load combination fills both walk the project's positions in project order and
 * skip those not in the given collection. Their PositionId is the 1-based index in the whole
 * project, which lets rows of the two tables be joined. The load combination fill also reads a
 * dowel connection table that must already hold rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using ReportingCore;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Maps a country code to the design standard name shown on the report, comparing
        /// case-insensitively through ToUpper, so "ch" and "CH" both give "SIA 262". Only "CH" and
        /// "AS" have their own entries, and any other code, such as "DE", falls to "EN-1992-1-1". A
        /// null code throws at ToUpper before any case is checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetDesignStandard(string isoCountryCode)
        {
            switch (isoCountryCode.ToUpper())
            {
                case "CH":
                    return "SIA 262";
                case "AS":
                    return "AS 3600";
                default:
                    return "EN-1992-1-1";
            }
        }

        /// <summary>
        /// Defines the schema of the "ProjectPosition" table that FillProjectPositionRows fills.
        /// The dowel system flags and the load combination flags are separate bool columns, so the
        /// report can test each one on its own instead of reading a type name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateProjectPositionTable()
        {
            DataTable dtProjectPosition = new DataTable("ProjectPosition");

            dtProjectPosition.Columns.Add("Position", typeof(string));
            dtProjectPosition.Columns.Add("NumberOfChapter", typeof(int));
            dtProjectPosition.Columns.Add("PositionId", typeof(int));
            dtProjectPosition.Columns.Add("PositionName", typeof(string));
            dtProjectPosition.Columns.Add("JointSectionId", typeof(int));
            dtProjectPosition.Columns.Add("Country", typeof(string));
            dtProjectPosition.Columns.Add("Standard", typeof(string));
            dtProjectPosition.Columns.Add("Note", typeof(string));
            dtProjectPosition.Columns.Add("IdenticalPositions", typeof(string));
            dtProjectPosition.Columns.Add("ConcreteClassLeft", typeof(string));
            dtProjectPosition.Columns.Add("Description", typeof(string));
            dtProjectPosition.Columns.Add("ConcreteClassRight", typeof(string));
            dtProjectPosition.Columns.Add("LoadTypeCharacteristic", (typeof(bool)));
            dtProjectPosition.Columns.Add("SafetyFactorPermLoad", typeof(string));
            dtProjectPosition.Columns.Add("SafetyFactorVarLoad", typeof(string));
            dtProjectPosition.Columns.Add("MaterialConcrete", typeof(string));
            dtProjectPosition.Columns.Add("MaterialReinforcement", typeof(string));
            dtProjectPosition.Columns.Add("ReductionFactorPermLoad", typeof(string));
            dtProjectPosition.Columns.Add("ReductionFactorVarLoad", typeof(string));
            dtProjectPosition.Columns.Add("InstallationType", typeof(string));
            dtProjectPosition.Columns.Add("IsDowelConnection", typeof(bool));
            dtProjectPosition.Columns.Add("DowelSystemType", typeof(string));
            dtProjectPosition.Columns.Add("FensanorDND", typeof(bool));
            dtProjectPosition.Columns.Add("Fensanor", typeof(bool));
            dtProjectPosition.Columns.Add("Sollabex", typeof(bool));
            dtProjectPosition.Columns.Add("Egcodübel", typeof(bool));
            dtProjectPosition.Columns.Add("SollabexLight", typeof(bool));
            dtProjectPosition.Columns.Add("CharacteristicLoadType", typeof(bool));
            dtProjectPosition.Columns.Add("DesignLoadType", typeof(bool));
            dtProjectPosition.Columns.Add("IsSteelOnly", typeof(bool));
            dtProjectPosition.Columns.Add("IsENLoadCombination", typeof(bool));
            dtProjectPosition.Columns.Add("IsAUSLoadCombination", typeof(bool));
            dtProjectPosition.Columns.Add("IsSIALoadCombination", typeof(bool));
            dtProjectPosition.Columns.Add("IsDNDLoadCombination", typeof(bool));
            return dtProjectPosition;
        }

        /// <summary>
        /// Adds one row per position that is both in the project and in positions, in project
        /// order. NumberOfChapter counts only the included positions, while PositionId keeps the
        /// position's place in the full project. For project positions A, B and C with positions
        /// holding A and C, A gets chapter 1 and id 1, and C gets chapter 2 and id 3. Row flags
        /// come from the position and from the first dowel connection result of its design result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void FillProjectPositionRows(DataTable dtProjectPosition, FensanorProject fensanorProject,
            ICollection<ProjectPosition> positions)
        {
            // Counts only the rows added, so chapter numbers stay gapless even when positions are
            // skipped.
            int numberOfChapter = 0;
            for (int i = 0; i < fensanorProject.Positions.Count(); i++)
            {
                ProjectPosition projectPosition = fensanorProject.Positions.ElementAt(i);
                if (positions.Contains(projectPosition))
                {
                    // Only the first dowel connection result is used here, and its selected
                    // element result decides the load combination flags below.
                    DowelConnectionResult dowelConnectionResult = projectPosition.DesignResult.DowelConnectionResults
                        .FirstOrDefault();
                    numberOfChapter++;

                    DataRow dataRow = dtProjectPosition.Rows.Add();
                    dataRow["Position"] = (ProjectPosition)projectPosition;
                    dataRow["NumberOfChapter"] = numberOfChapter;
                    // 1-based index in the full project position list, not in the filtered
                    // collection. FillLoadCombinationRows computes it the same way, so both tables
                    // agree on it.
                    dataRow["PositionId"] = i + 1;
                    dataRow["PositionName"] = projectPosition.Description;
                    // All four load combination flags start false so that a governing result of
                    // another type leaves the row with no flag set rather than DBNull.
                    dataRow["IsENLoadCombination"] = false;
                    dataRow["IsAUSLoadCombination"] = false;
                    dataRow["IsSIALoadCombination"] = false;
                    dataRow["IsDNDLoadCombination"] = false;
                    // Country holds the raw code and Standard the name mapped from that code, so
                    // both columns always describe the same country.
                    dataRow["Country"] = fensanorProject.Country.IsoCountryCode;
                    dataRow["Standard"] = GetDesignStandard(fensanorProject.Country.IsoCountryCode);
                    dataRow["Note"] = projectPosition.Notes;
                    dataRow["Description"] = projectPosition.Description;
                    dataRow["IdenticalPositions"] = projectPosition.IdenticalPositionsCount;
                    dataRow["ConcreteClassLeft"] = projectPosition.ConcreteClassElementLeft.Name;
                    dataRow["ConcreteClassRight"] = projectPosition.ConcreteClassElementRight.Name;
                    // True only for the Characteristic load type. This is the same test as
                    // CharacteristicLoadType below, but this column is written as true or false on
                    // every row.
                    dataRow["LoadTypeCharacteristic"] =
                        (projectPosition.LoadType == LoadType.Characteristic) ? true : false;
                    // Marks a position as steel-only when it was designed without concrete proofs.
                    dataRow["IsSteelOnly"] = (projectPosition.DesignWithConcreteProofs == false) ? true : false;
                    // Safety, reduction and material factors go through
                    // MeasureConverter.ConvertNumber with a second argument of 2 and are stored in
                    // string columns.
                    dataRow["SafetyFactorPermLoad"] = MeasureConverter.ConvertNumber(projectPosition.SafetyFactorPermLoad, 2);
                    dataRow["SafetyFactorVarLoad"] = MeasureConverter.ConvertNumber(projectPosition.SafetyFactorVarLoad, 2);
                    dataRow["ReductionFactorPermLoad"] =
                        MeasureConverter.ConvertNumber(projectPosition.ReductionFactorPermLoad, 2);
                    dataRow["ReductionFactorVarLoad"] =
                        MeasureConverter.ConvertNumber(projectPosition.ReductionFactorVarLoad, 2);
                    dataRow["MaterialConcrete"] = MeasureConverter.ConvertNumber(projectPosition.MaterialSafetyFactorConcrete, 2);
                    dataRow["MaterialReinforcement"] =
                        MeasureConverter.ConvertNumber(projectPosition.MaterialSafetyFactorReinforcement, 2);

                    dataRow["InstallationType"] = projectPosition.InstallationType;
                    dataRow["DowelSystemType"] = projectPosition.DowelSystemType;
                    // Every dowel system flag is reset to false before the switch below sets at
                    // most one, so a system type without a case leaves all five false.
                    dataRow["Fensanor"] = false;
                    dataRow["FensanorDND"] = false;
                    dataRow["Egcodübel"] = false;
                    dataRow["Sollabex"] = false;
                    dataRow["SollabexLight"] = false;
                    // Kennzeichnung des Lastfallkombination (Null / 1 / 2) des gemeinsamen/maßgebenden dowelConnectionResults
                    if (dowelConnectionResult.SelectedElementResult.GovLoadCombinationResult is EnLoadCombinationResult)
                    {
                        dataRow["IsENLoadCombination"] = true;
                    }
                    else if (dowelConnectionResult.SelectedElementResult.GovLoadCombinationResult is
                        AusLoadCombinationResult)
                    {
                        dataRow["IsAUSLoadCombination"] = true;
                    }
                    else if (dowelConnectionResult.SelectedElementResult.GovLoadCombinationResult is
                        SiaLoadCombinationResult)
                    {
                        dataRow["IsSIALoadCombination"] = true;
                    }
                    else if (dowelConnectionResult.SelectedElementResult.GovLoadCombinationResult is
                        DndLoadCombinationResult)
                    {
                        dataRow["IsDNDLoadCombination"] = true;
                    }

                    // Sets the single flag column matching the position's dowel system, and the
                    // flag names must match the column names defined in
                    // CreateProjectPositionTable.
                    switch (projectPosition.DowelSystemType)
                    {
                        case DowelSystemType.Fensanor:
                            dataRow["Fensanor"] = true;
                            break;
                        case DowelSystemType.FensanorDnd:
                            dataRow["FensanorDND"] = true;
                            break;
                        case DowelSystemType.Egcodubel:
                            dataRow["Egcodübel"] = true;
                            break;
                        case DowelSystemType.Sollabex:
                            dataRow["Sollabex"] = true;
                            break;
                        case DowelSystemType.SollabexLight:
                            dataRow["SollabexLight"] = true;
                            break;
                    }

                    // Only the column for the current load type is written, so the other of
                    // CharacteristicLoadType and DesignLoadType keeps its default DBNull on that
                    // row.
                    switch (projectPosition.LoadType)
                    {
                        case LoadType.Characteristic:
                            dataRow["CharacteristicLoadType"] = true;
                            break;

                        case LoadType.Design:
                            dataRow["DesignLoadType"] = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Defines the schema of the general "Warning" table, with position and joint section keys,
        /// dowel system flags, and paired message and text columns for each warning group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateWarningTable()
        {
            DataTable dtWarning = new DataTable("Warning");
            dtWarning.Columns.Add("PositionId", typeof(int));
            dtWarning.Columns.Add("JointSectionId", typeof(int));
            dtWarning.Columns.Add("corrosionProtection", typeof(string));
            dtWarning.Columns.Add("InstallationType", typeof(string));
            dtWarning.Columns.Add("FensanorDND", typeof(bool));
            dtWarning.Columns.Add("Fensanor", typeof(bool));
            dtWarning.Columns.Add("Sollabex", typeof(bool));
            dtWarning.Columns.Add("Egcodübel", typeof(bool));
            dtWarning.Columns.Add("SollabexLight", typeof(bool));
            dtWarning.Columns.Add("WarningMsgReinforcement", typeof(string));
            dtWarning.Columns.Add("WarningMsgConstructionReinforcement", typeof(string));
            dtWarning.Columns.Add("WarningMsgDXFexport", typeof(string));
            dtWarning.Columns.Add("WarningMsgCorrisionProtection", typeof(string));
            dtWarning.Columns.Add("WarningMsgAuthorization", typeof(string));
            dtWarning.Columns.Add("WarningMsgGeneralInformation", typeof(string));
            dtWarning.Columns.Add("Warning1", typeof(string));
            dtWarning.Columns.Add("Warning2", typeof(string));
            dtWarning.Columns.Add("Reinforcement", typeof(string));
            dtWarning.Columns.Add("ConstructionReinforcement", typeof(string));
            dtWarning.Columns.Add("DXFexport", typeof(string));
            dtWarning.Columns.Add("CorrosionProtection", typeof(string));
            dtWarning.Columns.Add("Authorization", typeof(string));
            dtWarning.Columns.Add("GeneralInformation", typeof(string));
            return dtWarning;
        }

        /// <summary>
        /// The five Warnings tables share the same two columns, WarningMsg and WarningMsgHeader.
        /// Their table names are what FillWarningRows compares against, so a name must match that
        /// method's literals exactly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateWarningsCalculationTable()
        {
            DataTable dtWarningsCalculation = new DataTable("WarningsCalculation");
            dtWarningsCalculation.Columns.Add("WarningMsg", typeof(string));
            dtWarningsCalculation.Columns.Add("WarningMsgHeader", typeof(string));
            return dtWarningsCalculation;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateWarningsReinforcementTable()
        {
            DataTable dtWarningsReinforcement = new DataTable("WarningsReinforcement");
            dtWarningsReinforcement.Columns.Add("WarningMsg", typeof(string));
            dtWarningsReinforcement.Columns.Add("WarningMsgHeader", typeof(string));
            return dtWarningsReinforcement;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateWarningsApprovalsTable()
        {
            DataTable dtWarningsApprovals = new DataTable("WarningsApprovals");
            dtWarningsApprovals.Columns.Add("WarningMsg", typeof(string));
            dtWarningsApprovals.Columns.Add("WarningMsgHeader", typeof(string));
            return dtWarningsApprovals;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateWarningsCorrosionProtectionTable()
        {
            DataTable dtWarningsCorrosionProtection = new DataTable("WarningsCorrosionProtection");
            dtWarningsCorrosionProtection.Columns.Add("WarningMsg", typeof(string));
            dtWarningsCorrosionProtection.Columns.Add("WarningMsgHeader", typeof(string));
            return dtWarningsCorrosionProtection;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateWarningsGeneralInformationTable()
        {
            DataTable dtWarningsGeneralInformation = new DataTable("WarningsGeneralInformation");
            dtWarningsGeneralInformation.Columns.Add("WarningMsg", typeof(string));
            dtWarningsGeneralInformation.Columns.Add("WarningMsgHeader", typeof(string));
            return dtWarningsGeneralInformation;
        }

        /// <summary>
        /// Returns the localized value for a key as a string. Because of the as cast, a value that
        /// is not a string comes back as null instead of throwing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string GetLocalizedText(string key)
        {
            return Localizer.Localize(key) as string;
        }

        /// <summary>
        /// Chooses texts by the table's name and adds one row per text in the order they were
        /// listed, writing only WarningMsg and leaving WarningMsgHeader unset. The approvals table
        /// gets four rows: the information line followed by three approval lines. Each other known
        /// table gets one row. A table with any other name gets no rows, because neither chain of
        /// name checks matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void FillWarningRows(DataTable dtWarnings, FensanorProject fensanorProject,
            ICollection<ProjectPosition> positions)
        {
            // Collects the localized texts first, so the second name check below only has to turn
            // the list into rows.
            List<string> linestringList = new List<string>();
            // Sichtprüfung der Bewehrungszeichnung
            if (dtWarnings.TableName == "WarningsReinforcement" )
            {
                 linestringList.Add(GetLocalizedText("Report.WarningReinforcement1"));
            }
            // Bauwerksstatische Berechnung
            else if (dtWarnings.TableName == "WarningsCalculation")
            {
                linestringList.Add(GetLocalizedText("Report.WarningCalculation1"));
            }
            // In Berechnung / Bauausführung verwendetern Elemente sind zugelassen nach aktuellen Vorschriften
            else if (dtWarnings.TableName == "WarningsApprovals")
            {
                linestringList.Add(GetLocalizedText("Report.WarningApprovalInformation"));
                linestringList.Add(GetLocalizedText("Report.WarningApproval1"));
                linestringList.Add(GetLocalizedText("Report.WarningApproval2"));
                linestringList.Add(GetLocalizedText("Report.WarningApproval3"));
            }
            // Korrosionsschutzanforderungen
            else if (dtWarnings.TableName == "WarningsCorrosionProtection")
            {
                linestringList.Add(GetLocalizedText("Report.WarningCorrosion1"));
            }
            //Allgemeine Informationen
            else if (dtWarnings.TableName == "WarningsGeneralInformation")
            {
                linestringList.Add(GetLocalizedText("Report.WarningInformation1"));
            }

            // Repeats the name check from above and needs a non-empty list, so nothing is added
            // for an unknown table name.
            if (dtWarnings.TableName == "WarningsReinforcement" && linestringList.Count > 0) // Sichtprüfung der Bewehrungszeichnung
            {
                foreach (string warningMsg in linestringList)
                {
                    DataRow dataRow = dtWarnings.Rows.Add();
                    dataRow["WarningMsg"] = warningMsg;
                }
            }
            else if (dtWarnings.TableName == "WarningsCalculation" && linestringList.Count > 0) // Bauwerksstatische Berechnung
            {
                foreach (string warningMsg in linestringList)
                {
                    DataRow dataRow = dtWarnings.Rows.Add();
                    dataRow["WarningMsg"] = warningMsg;
                }
            }
            else if (dtWarnings.TableName == "WarningsApprovals" && linestringList.Count > 0) // In Berechnung / Bauausführung verwendetern Elemente sind zugelassen nach aktuellen Vorschriften
            {
                foreach (string warningMsg in linestringList)
                {
                    DataRow dataRow = dtWarnings.Rows.Add();
                    dataRow["WarningMsg"] = warningMsg;
                }
            }
            else if (dtWarnings.TableName == "WarningsCorrosionProtection" && linestringList.Count > 0) // Korrosionsschutzanforderungen
            {
                foreach (string warningMsg in linestringList)
                {
                    DataRow dataRow = dtWarnings.Rows.Add();
                    dataRow["WarningMsg"] = warningMsg;
                }
            }
            else if (dtWarnings.TableName == "WarningsGeneralInformation" && linestringList.Count > 0) // Allgemeine Informationen
            {
                foreach (string warningMsg in linestringList)
                {
                    DataRow dataRow = dtWarnings.Rows.Add();
                    dataRow["WarningMsg"] = warningMsg;
                }
            }

        }

        /// <summary>
        /// Defines the schema of the "LoadCombination" table. PositionId and JointSectionId link
        /// each row to a position and a joint section, and the three load description columns hold
        /// localized labels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual DataTable CreateLoadCombinationTable()
        {
            DataTable dtLoadCombination = new DataTable("LoadCombination");
            dtLoadCombination.Columns.Add("PositionId", typeof(int));
            dtLoadCombination.Columns.Add("JointSectionId", typeof(int));
            dtLoadCombination.Columns.Add("LoadCombinationType", typeof(string));
            dtLoadCombination.Columns.Add("LoadCombinationId", typeof(int));
            dtLoadCombination.Columns.Add("IsCharacteristicLoadType", typeof(bool));
            dtLoadCombination.Columns.Add("PermLoadUnfavourable", typeof(string));
            dtLoadCombination.Columns.Add("VarLoadUnfavourable", typeof(string));
            dtLoadCombination.Columns.Add("PermLoadFavourable", typeof(string));
            return dtLoadCombination;
        }

        /// <summary>
        /// Adds one row per dowel connection result of every included position, in project order
        /// and then in result order. Before it runs, dtDowelConnection must already contain
        /// JointSectionObject and JointSectionId columns, because each result's joint section id is
        /// looked up there. PositionId uses the same 1-based project index as the position table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void FillLoadCombinationRows(DataTable dtLoadCombination, FensanorProject fensanorProject,
            DataTable dtDowelConnection, ICollection<ProjectPosition> positions)
        {

            for (int i = 0; i < fensanorProject.Positions.Count(); i++)
            {
                ProjectPosition projectPosition = fensanorProject.Positions.ElementAt(i);
                if (positions.Contains(projectPosition))
                {
                    for (int idc = 0; idc < projectPosition.DesignResult.DowelConnectionResults.Count(); idc++)
                    {
                        // Stays 0 when no dowel connection row matches the result's expansion
                        // joint section.
                        int jointSectionId = 0;
                        DowelConnectionResult dowelConnectionResult =
                    projectPosition.DesignResult.DowelConnectionResults.ElementAt(idc);
                        IElementResult elementResult = dowelConnectionResult.SelectedElementResult;
                        // Linear search that takes the first row whose JointSectionObject equals
                        // the result's ExpansionJointSection, compared with Equals. Later rows
                        // holding the same section are never reached.
                        for (int d = 0; d < dtDowelConnection.Rows.Count; d++)
                        {
                            //Wenn dowelJointSection gleich dtJointSection.ExpansionJointSection
                            object dowelJointSection = dtDowelConnection.Rows[d]["JointSectionObject"];
                            // Read before the match test, so each row visited must hold a value
                            // that Convert.ToInt32 accepts.
                            int jointSectionId1 = Convert.ToInt32(dtDowelConnection.Rows[d]["JointSectionId"]);
                            if (dowelConnectionResult.DowelConnection.ExpansionJointSection.Equals(dowelJointSection))
                            {
                                jointSectionId = jointSectionId1;
                                break;
                            }
                        }

                        // Uses the governing combination for the result's selected reinforcement
                        // result type, not the element's overall governing combination that
                        // FillProjectPositionRows checks.
                        int lcId = elementResult.GetGovLoadCombinationResult(
                            dowelConnectionResult.SelectedReinforcementResultType).LoadCombinationId;
                        // Load combination ids are 1-based and the enum values 0-based, so id 1
                        // maps to enum value 0 and id 2 to enum value 1. An id without a named
                        // member still converts, and ToString then gives the number, so id 6 with
                        // no member at value 5 yields "LC_5".
                        LoadCombinationType lct = (LoadCombinationType)(lcId - 1);

                        DataRow dataRow = dtLoadCombination.Rows.Add();
                        dataRow["PositionId"] = i + 1;
                        dataRow["JointSectionId"] = jointSectionId;
                        dataRow["LoadCombinationType"] = "LC_" + lct.ToString();
                        dataRow["LoadCombinationId"] = lcId;
                        // The same three localized labels are written on every row, so the report
                        // can print them next to each combination.
                        dataRow["PermLoadUnfavourable"] =
                            Localizer
                                .Localize(
                                    "Report.LoadCombinationSection.PermLoadUnfavourable");
                        dataRow["VarLoadUnfavourable"] =
                            Localizer.Localize(
                                "Report.LoadCombinationSection.VarLoadUnfavourable");
                        dataRow["PermLoadFavourable"] =
                            Localizer
                                .Localize(
                                    "Report.LoadCombinationSection.PermLoadFavourable");

                        // Every load type other than Characteristic, including Design, stores
                        // false.
                        if (projectPosition.LoadType == LoadType.Characteristic)
                        {
                            dataRow["IsCharacteristicLoadType"] = true;
                        }
                        else
                        {
                            dataRow["IsCharacteristicLoadType"] = false;
                        }
                    }
                }
            }
        }
    }
}
