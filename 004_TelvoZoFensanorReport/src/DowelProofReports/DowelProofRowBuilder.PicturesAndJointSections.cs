/*
 * Builds the image data for a dowel proof report. CreateJointSectionTable must run first: it
 * numbers the expansion joint sections of each visible position and stores each section object in
 * its row. FillPictureRows and FindJointSectionId then match a section against those stored
 * objects with Equals to recover its number. FillPictureRows adds one row per dowel connection
 * result of each visible position to a table shaped by CreatePictureTable. Each row gets flags for
 * installation type, selected reinforcement type and dowel orientation, plus images rendered by
 * bitmap exporters whose sizes depend on the installation type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ReportingCore;
using Fensanor = TelvoZo.Fensanor;
using ProjectPosition = TelvoZo.Fensanor.Entities.ProjectPosition;

namespace DowelProofReports
{
    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Creates an empty "Picture" table whose column names are the keys FillPictureRows writes
        /// to, so a column renamed here must be renamed there too. Boolean columns act as display
        /// flags for the report, and byte array columns receive the images returned by the bitmap
        /// exporters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual System.Data.DataTable CreatePictureTable()
        {
            var pictureTable = new System.Data.DataTable("Picture");
            pictureTable.Columns.Add("PositionId", typeof(int));
            pictureTable.Columns.Add("JointSectionId", typeof(int));
            pictureTable.Columns.Add("IsPictureWall", typeof(bool));
            pictureTable.Columns.Add("IsPicturePlate", typeof(bool));
            pictureTable.Columns.Add("IsPictureWallForJointLoadDrawing", typeof(bool));
            pictureTable.Columns.Add("IsPicturePlateForJointLoadDrawing", typeof(bool));
            pictureTable.Columns.Add("IsPlateToGirder", typeof(bool));
            pictureTable.Columns.Add("IsPlateToWall", typeof(bool));
            pictureTable.Columns.Add("IsWallToEndOfWall", typeof(bool));
            pictureTable.Columns.Add("IsWallToFaceOfWall", typeof(bool));
            pictureTable.Columns.Add("IsPlateToPlate", typeof(bool));
            // From here on, every image column is typed byte[] because each one stores an exporter
            // result directly.
            pictureTable.Columns.Add("JointLoadDrawing", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneLeftFront", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneLeftSide", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneRightFront", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneRightSide", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneFront", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneSide", typeof(byte[]));
            pictureTable.Columns.Add("DowelElementPositionSceneLeft", typeof(byte[]));
            pictureTable.Columns.Add("DowelElementPositionSceneRight", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneShearLeftFront", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneShearLeftSide", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneShearRightFront", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneShearRightSide", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneShearFront", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneShearSide", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneHorizontalLeftFront", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneHorizontalLeftSide", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneHorizontalRightFront", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneHorizontalRightSide", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneHorizontalFront", typeof(byte[]));
            pictureTable.Columns.Add("DowelReinforcementSceneHorizontalSide", typeof(byte[]));
            pictureTable.Columns.Add("DowelElementPositionScene", typeof(byte[]));
            // These two flags are set together by FillPictureRows from the selected reinforcement
            // result type of a dowel connection.
            pictureTable.Columns.Add("isSelectedReinforcementTypeSHEAR", typeof(bool));
            pictureTable.Columns.Add("isSelectedReinforcementTypeNORMAL", typeof(bool));
            pictureTable.Columns.Add("IsHorizontalDowel", typeof(bool));
            pictureTable.Columns.Add("IsVerticalDowel", typeof(bool));
            return pictureTable;
        }
        /// <summary>
        /// The source table must have the columns from CreatePictureTable, and jointSections must
        /// be the table built by CreateJointSectionTable so that its JointSectionObject and
        /// JointSectionId columns exist. Positions are walked by index over all of
        /// project.Positions, matching the numbering used in CreateJointSectionTable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void FillPictureRows(System.Data.DataTable source, Fensanor.Entities.FensanorProject project, IEnumerable<ProjectPosition> visiblePositions, System.Data.DataTable jointSections)
        {
            //
            // Für alle Projektpositionen
            //
            for (var pos = 0; pos < Enumerable.Count(project.Positions); ++pos)
            {
                // The index counts hidden positions too, so PositionId keeps gaps: with three
                // positions and the second hidden, the rows carry ids 1 and 3.
                var projectPosition = Enumerable.ElementAt(project.Positions, pos);

                // Hidden positions produce no rows; membership is tested with the default equality
                // of the enumerable's elements.
                if (!Enumerable.Contains(visiblePositions, projectPosition)) continue;
                
                //
                // Für alle Bemessungsergebnisse der Dübelverbindung
                //
                for (var result = 0; result < Enumerable.Count(projectPosition.DesignResult.DowelConnectionResults); ++result)
                {
                    // Stays 0 when no joint section row matches, and that 0 is then written to
                    // JointSectionId; real ids start at 1.
                    var jointSectionId = 0.0;
                    var dowelConnectionResult = Enumerable.ElementAt(projectPosition.DesignResult.DowelConnectionResults, result);

                    // The selected element result supplies the dowel positions used below, both
                    // for finding the first dowels and for the shear result check.
                    var elementResult = dowelConnectionResult.SelectedElementResult;

                    //
                    // Ermitteln der Fugenkorb Id für aktuellen Fugenkorb
                    //
                    var jointSection = (Fensanor.Entities.ExpansionJointSection) null;

                    // Linear search that matches the way FindJointSectionId looks up a section;
                    // the first row whose stored object equals the connection's section wins.
                    for (var source_entry = 0; source_entry < jointSections.Rows.Count; ++source_entry)
                    {
                        Object jointSectionObject = jointSections.Rows[source_entry]["JointSectionObject"];
                        int jointSectionIdentifier = Convert.ToInt32(jointSections.Rows[source_entry]["JointSectionId"]);
                        // Equals is called on the connection's section, so that section must not
                        // be null. If no row matches, jointSection remains null and the
                        // section-dependent image below is skipped.
                        if (dowelConnectionResult.DowelConnection.ExpansionJointSection.Equals(jointSectionObject))
                        {
                            jointSectionId = jointSectionIdentifier;
                            jointSection = dowelConnectionResult.DowelConnection.ExpansionJointSection;
                            break;
                        }
                    }

                    //
                    // Erzeugen einer neuen Datenreihe
                    //
                    var row = source.Rows.Add();

                    //
                    // Bilderexporter
                    //
                    var exporter = new Fensanor.Visualization.BitmapExporter()
                    {
                        BitmapHeight = 1700,
                        BitmapWidth = 850,
                        IsOptimizedForPrint = true,
                        UseOrthographicProjection = true,
                        ConvertDimensionToString = value => MeasureConverter.ConvertLength(value, true),
                        ConvertForceToString = value => MeasureConverter.ConvertForce(value, true),
                        Country = project.Country
                    };

                    // Exporter for the joint load drawing, 550 high by 1750 wide; for both
                    // wall-to-wall installation types it is replaced by the first exporter, 1700
                    // high by 850 wide.
                    var exporter_2 = new Fensanor.Visualization.BitmapExporter()
                    {
                        BitmapHeight = 550,
                        BitmapWidth = 1750,
                        IsOptimizedForPrint = true,
                        UseOrthographicProjection = true,
                        ConvertDimensionToString = value => MeasureConverter.ConvertLength(value, true),
                        ConvertForceToString = value => MeasureConverter.ConvertForce(value, true),
                        Country = project.Country
                    };

                    // Used for every reinforcement scene, whatever the installation type.
                    var exporter_3 = new Fensanor.Visualization.BitmapExporter()
                    {
                        BitmapHeight = 850,
                        BitmapWidth = 1744,
                        IsOptimizedForPrint = true,
                        UseOrthographicProjection = true,
                        ConvertDimensionToString = value => MeasureConverter.ConvertLength(value, true),
                        ConvertForceToString = value => MeasureConverter.ConvertForce(value, true),
                        Country = project.Country
                    };

                    // Exporter for the element position scene; PlateToWall and both wall-to-wall
                    // types swap it for the square 1700 by 1700 exporter below.
                    var exporter_4 = new Fensanor.Visualization.BitmapExporter()
                    {
                        BitmapHeight = 850,
                        BitmapWidth = 1700,
                        IsOptimizedForPrint = true,
                        UseOrthographicProjection = true,
                        ConvertDimensionToString = value => MeasureConverter.ConvertLength(value, true),
                        ConvertForceToString = value => MeasureConverter.ConvertForce(value, true),
                        Country = project.Country
                    };

                    // Only reached through the reassignment of exporter_4 in the installation type
                    // switch.
                    var exporter_5 = new Fensanor.Visualization.BitmapExporter()
                    {
                        BitmapHeight = 1700,
                        BitmapWidth = 1700,
                        IsOptimizedForPrint = true,
                        UseOrthographicProjection = true,
                        ConvertDimensionToString = value => MeasureConverter.ConvertLength(value, true),
                        ConvertForceToString = value => MeasureConverter.ConvertForce(value, true),
                        Country = project.Country
                    };

                    // Only the first dowel of each kind is rendered: the first position that is
                    // not a horizontal load dowel counts as vertical, and the first that is one
                    // counts as horizontal. Either can be null.
                    var firstDowel = elementResult.Positions.FirstOrDefault(PredicateCache.Instance.IsNotHorizontalLoadDowel);
                    var firstLongiDowel = elementResult.Positions.FirstOrDefault(PredicateCache.Instance.IsHorizontalLoadDowel);

                    //
                    // Wenn das Bemessungsergebnis Normalkraft-Bemessung ausgewählt ist, dann wird es angezeigt
                    //
                    if (dowelConnectionResult.SelectedReinforcementResultType == Fensanor.Entities.ReinforcementResultType.Normal)
                    {
                        // When the selected type is neither Normal nor Shear, both flags are left
                        // unset in the row.
                        row["isSelectedReinforcementTypeNORMAL"] = true;
                        row["isSelectedReinforcementTypeSHEAR"] = false;
                    }
                    else if (dowelConnectionResult.SelectedReinforcementResultType == Fensanor.Entities.ReinforcementResultType.Shear)
                    {
                        row["isSelectedReinforcementTypeSHEAR"] = true;
                        row["isSelectedReinforcementTypeNORMAL"] = false;
                    }

                    //
                    // Gibt es einen existierenden Schubergebnissatz für das ausgewählte Ergebnis
                    //
                    var exist_shear_result = false;
                    // The loop does not stop early; the flag ends true if any position has both a
                    // left and a right shear result.
                    foreach (var elementPosition in elementResult.Positions)
                    {
                        if (elementResult.GetReinforcementResultLeft(elementPosition, Fensanor.Entities.ReinforcementResultType.Shear) != null
                         && elementResult.GetReinforcementResultRight(elementPosition, Fensanor.Entities.ReinforcementResultType.Shear) != null) exist_shear_result = true;
                    }

                    // All five installation flags start false so that at most one ends true;
                    // installation types not listed in the switch leave all five false.
                    row["IsPlateToGirder"] = false;
                    row["IsPlateToWall"] = false;
                    row["IsWallToEndOfWall"] = false;
                    row["IsWallToFaceOfWall"] = false;
                    row["IsPlateToPlate"] = false;

                    //
                    // Je nach Einbausituation wird das korrespondierende Bild generiert
                    //
                    switch (projectPosition.InstallationType)
                    {
                        // GirderToGirder shares the PlateToGirder flag and keeps the default
                        // exporters.
                        case Fensanor.Entities.InstallationType.PlateToGirder:
                        case Fensanor.Entities.InstallationType.GirderToGirder:
                            row["IsPlateToGirder"] = true;
                            break;
                        case Fensanor.Entities.InstallationType.PlateToPlate:
                            row["IsPlateToPlate"] = true;
                            break;
                        case Fensanor.Entities.InstallationType.PlateToWall:
                            row["IsPlateToWall"] = true;
                            // Only the local variable is redirected, so the element position scene
                            // below is rendered with the square exporter.
                            exporter_4 = exporter_5;
                            break;
                        case Fensanor.Entities.InstallationType.WallToEndOfWall:
                            // Wall-to-wall cases also redirect the joint load drawing to the tall
                            // 850 wide exporter.
                            exporter_4 = exporter_5;
                            exporter_2 = exporter;
                            row["IsWallToEndOfWall"] = true;
                            break;
                        case Fensanor.Entities.InstallationType.WallToFaceOfWall:
                            row["IsWallToFaceOfWall"] = true;
                            exporter_4 = exporter_5;
                            exporter_2 = exporter;
                            break;
                    }

                    // PositionId is 1-based, like the numbering written by
                    // CreateJointSectionTable.
                    row["PositionId"] = pos + 1;
                    row["JointSectionId"] = jointSectionId;

                    // The joint load drawing groups PlateToWall with the plates, whereas
                    // IsPictureWall below groups it with the walls. GirderToGirder sets none of
                    // these four flags.
                    row["IsPictureWallForJointLoadDrawing"] = projectPosition.InstallationType == Fensanor.Entities.InstallationType.WallToEndOfWall
                                                           || projectPosition.InstallationType == Fensanor.Entities.InstallationType.WallToFaceOfWall;

                    row["IsPicturePlateForJointLoadDrawing"] = projectPosition.InstallationType == Fensanor.Entities.InstallationType.PlateToWall
                                                            || projectPosition.InstallationType == Fensanor.Entities.InstallationType.PlateToGirder
                                                            || projectPosition.InstallationType == Fensanor.Entities.InstallationType.PlateToPlate;

                    // IsPictureWall and IsPicturePlate partition the same installation types
                    // differently from the joint load drawing flags above.
                    row["IsPictureWall"] = projectPosition.InstallationType == Fensanor.Entities.InstallationType.PlateToWall
                                        || projectPosition.InstallationType == Fensanor.Entities.InstallationType.WallToEndOfWall
                                        || projectPosition.InstallationType == Fensanor.Entities.InstallationType.WallToFaceOfWall;
                                        
                    row["IsPicturePlate"] = projectPosition.InstallationType == Fensanor.Entities.InstallationType.PlateToGirder
                                         || projectPosition.InstallationType == Fensanor.Entities.InstallationType.PlateToPlate;

                    // Rendered for every row, even when jointSection is null because no matching
                    // section row was found.
                    row["JointLoadDrawing"] = exporter_2.ExportExpansionJointLoadsScene(projectPosition, jointSection);

                    // The last argument selects the view: false renders the front scene and true
                    // renders the side scene.
                    if (firstDowel != null)
                    {
                        row["IsVerticalDowel"] = true;
                        row["DowelReinforcementSceneFront"] = exporter_3.ExportDowelReinforcementScene(projectPosition, jointSection, dowelConnectionResult.SelectedElementResult, firstDowel, false);
                        row["DowelReinforcementSceneSide"] = exporter_3.ExportDowelReinforcementScene(projectPosition, jointSection, dowelConnectionResult.SelectedElementResult, firstDowel, true);

                        //
                        // Wenn ein Schubergebnis existiert, dann sollen Bilder für Schubbemessung erstellt werden
                        //
                        if (exist_shear_result)
                        {
                            // Shear images are produced only when a vertical dowel exists and some
                            // position has shear results on both sides; horizontal dowels get no
                            // shear scene here.
                            row["DowelReinforcementSceneShearFront"] = exporter_3.ExportDowelShearReinforcementScene(projectPosition, jointSection, dowelConnectionResult.SelectedElementResult, firstDowel, false);
                            row["DowelReinforcementSceneShearSide"] = exporter_3.ExportDowelShearReinforcementScene(projectPosition, jointSection, dowelConnectionResult.SelectedElementResult, firstDowel, true);
                        }
                    }
                    else
                    {
                        row["IsVerticalDowel"] = false;
                    }

                    // Horizontal dowels reuse the normal reinforcement export with the same front
                    // and side switch.
                    if (firstLongiDowel != null)
                    {
                        row["IsHorizontalDowel"] = true;
                        row["DowelReinforcementSceneHorizontalFront"] = exporter_3.ExportDowelReinforcementScene(projectPosition, jointSection, dowelConnectionResult.SelectedElementResult, firstLongiDowel, false);
                        row["DowelReinforcementSceneHorizontalSide"] = exporter_3.ExportDowelReinforcementScene(projectPosition, jointSection, dowelConnectionResult.SelectedElementResult, firstLongiDowel, true);
                    }
                    else
                    {
                        row["IsHorizontalDowel"] = false;
                    }

                    // The element position scene needs the matched section, so its image column
                    // stays unset when no section row matched.
                    if (jointSection != null)
                    {
                        row["DowelElementPositionScene"] = exporter_4.ExportDowelElementPositionsScene(projectPosition, jointSection, dowelConnectionResult.SelectedElementResult);
                    }
                }
            }
        }
        /// <summary>
        /// Adds three columns to the given table, so the table must not already contain columns
        /// with these names, and returns that same instance. It writes one row per section of each
        /// visible position. JointSectionId restarts at 1 for each position, so it is unique only
        /// together with PositionId. For example, two visible positions with 2 and 3 sections give
        /// the pairs (1,1), (1,2), (2,1), (2,2) and (2,3).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual System.Data.DataTable CreateJointSectionTable(System.Data.DataTable jointSectionPositions, Fensanor.Entities.FensanorProject project, ICollection<ProjectPosition> visiblePositions)
        {
            jointSectionPositions.Columns.Add("PositionId", typeof(int));
            jointSectionPositions.Columns.Add("JointSectionId", typeof(int));
            // Stores the section instance itself so that later lookups can compare sections by
            // Equals instead of by id.
            jointSectionPositions.Columns.Add("JointSectionObject", typeof(Object));

            //
            // Für alle Projektpositionen
            //
            for (var pos = 0; pos < Enumerable.Count(project.Positions); ++pos)
            {
                var projectPosition = Enumerable.ElementAt(project.Positions, pos);

                // Skipped positions still advance pos, keeping PositionId equal to the position's
                // index in project.Positions plus 1.
                if (!visiblePositions.Contains(projectPosition)) continue;

                //
                // Für alle Fugenkorbe
                //
                for (var sec = 0; sec < projectPosition.ExpansionJoint.Sections.Count; ++sec)
                {
                    // The section's index within its position, plus 1, becomes its JointSectionId.
                    var section = Enumerable.ElementAt(projectPosition.ExpansionJoint.Sections, sec);
                    var row = jointSectionPositions.Rows.Add();

                    row["PositionId"] = pos + 1;
                    row["JointSectionObject"] = section;
                    row["JointSectionId"] = sec + 1;
                }
            }

            return jointSectionPositions;
        }
        /// <summary>
        /// Returns the 1-based JointSectionId of the first row whose stored section equals the
        /// given one, as a double, or 0 when no row matches. Equals is called on jointSection, so
        /// it must not be null, and the table must come from CreateJointSectionTable. Because ids
        /// restart for each position, the result identifies a section only within its position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual double FindJointSectionId (Fensanor.Entities.ExpansionJointSection jointSection, DataTable jointSectionPositions)
        {
            var position = 0.0;

            for (var jointSectionPosition = 0; jointSectionPosition < jointSectionPositions.Rows.Count; ++jointSectionPosition)
            {
                //
                // Referenz auf Fugenkorbposition ist gleich dem Object
                //
                object jointSectionObject = jointSectionPositions.Rows[jointSectionPosition]["JointSectionObject"];

                if (jointSection.Equals(jointSectionObject))
                {
                    // Convert.ToInt32 reads the id, which was boxed as an int column value.
                    int jointSectionIndex = Convert.ToInt32(jointSectionPositions.Rows[jointSectionPosition]["JointSectionId"]);

                    position = jointSectionIndex;
                    break;
                }
            }

            // Both branches give 0 when nothing matched, since a found id is always at least 1.
            if (position != 0)
            return position;
            else return 0;
        }
    }
}
