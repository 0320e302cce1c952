/*
 * Turns the selected positions of a project into report rows: one geometry row per expansion-joint
 * section, and one support row per support for each section. Positions are walked in project order
 * and kept only if they are in the selection, so PositionId reflects a position's place in the
 * whole project rather than in the selection. FillSupportRows writes into the table built by
 * CreateSupportGeometryTable. FillGeometryRows writes into a table from its caller, which must
 * already hold every column it names, because DataRow's string indexer throws ArgumentException
 * for an unknown column. Most numeric values that are NaN or zero become "-", and each section's
 * drawing is rendered by BitmapExporter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Visualization;
using torronia.Toolkit.Localization;
using ReportingCore;


namespace DowelProofReports
{
#pragma warning disable CS1591

    internal partial class DowelProofRowBuilder : ProjectReportBase
    {
        /// <summary>
        /// Adds one row per section of each selected position's expansion joint, so two selected
        /// positions with three and two sections yield five rows. Type-specific fields are written
        /// first, then the fields shared by every type. Fields that belong to other position types
        /// are never assigned and keep the column default. The measurement rule: a value of NaN or
        /// 0 gives "-", and any other value goes through MeasureConverter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
        ]
        protected virtual void FillGeometryRows(DataTable table, FensanorProject project, IEnumerable <ProjectPosition> selectedPositions)
		{
			// Set by the WallToEndOfWall and SlabToSlab branches so that a later block fills the
			// four node thicknesses from the nodes. Both are reset for every section before the
			// type checks, so a value never carries over from the previous row.
			bool      isWallToEndOfWall = false;
			bool      isSlabToSlab = false;

            // positionIndex counts over all project positions, so unselected positions still use
            // up an index; if the second of three positions is the only one selected, its rows get
            // PositionId 2.
            for (int positionIndex = 0; positionIndex < project.Positions.Count(); positionIndex++)
			{
                ProjectPosition position = project.Positions.ElementAt(positionIndex);
                // The selection test calls Contains on the supplied sequence, which for a plain
                // IEnumerable compares elements by their default equality.
                if (selectedPositions.Contains(position))
                {
                    for (int sectionIndex = 0; sectionIndex < position.ExpansionJoint.Sections.Count; sectionIndex++)
                    {
                        ExpansionJointSection section  = position.ExpansionJoint.Sections.ElementAt(sectionIndex);
                        ExpansionJointPathNode startNode = section.StartNode;
                        ExpansionJointPathNode endNode = section.EndNode;

                        // The section index maps straight to a letter: index 0 is "A", index 2 is
                        // "C", and the array ends at "Z" for index 25.
                        string[]                    sectionNames = new string[]
                        {
                            "A",
                            "B",
                            "C",
                            "D",
                            "E",
                            "F",
                            "G",
                            "H",
                            "I",
                            "J",
                            "K",
                            "L",
                            "M",
                            "N",
                            "O",
                            "P",
                            "Q",
                            "R",
                            "S",
                            "T",
                            "U",
                            "V",
                            "W",
                            "X",
                            "Y",
                            "Z"
                        };
                        DataRow                     row          = table.Rows.Add();

                        row["PositionId"]                     = positionIndex + 1;
                        row["JointSectionId"]                 = sectionIndex + 1;
                        row["JointSectionName"]                 = sectionNames[sectionIndex];

                        // All five type flags start false, so the report sees exactly one true
                        // flag for the matching type, or none for a type outside these five
                        // branches.
                        row["isWallToFaceOfWall"]             = false;
                        row["isWallToEndOfWall"]              = false;
                        row["isSlabToWall"]                   = false;
                        row["isSlabToGirder"]                 = false;
                        row["isSlabToSlab"]                   = false;

                        isWallToEndOfWall = false;
                        isSlabToSlab = false;

                        // Wall to face of wall: the left thickness comes from each node, but the
                        // right thickness at both ends is the position's single WallThickness.
                        if (position is WallToFaceOfWallPosition)
                        {
                            WallToFaceOfWallPosition wallToFaceOfWall = position as WallToFaceOfWallPosition;

                            row["isWallToFaceOfWall"] = true;

                        row["StartNodeThicknessConcreteElementLeft"]      = double.IsNaN(startNode.ThicknessConcreteElementLeft) || startNode.ThicknessConcreteElementLeft == 0 ? "-" : MeasureConverter.ConvertShortLength(startNode.ThicknessConcreteElementLeft);
                        row["StartNodeThicknessConcreteElementRight"]     = double.IsNaN(wallToFaceOfWall.WallThickness) || wallToFaceOfWall.WallThickness == 0 ? "-" : MeasureConverter.ConvertShortLength(wallToFaceOfWall.WallThickness);
                        row["EndNodeThicknessConcreteElementLeft"]        = double.IsNaN(endNode.ThicknessConcreteElementLeft) || endNode.ThicknessConcreteElementLeft == 0 ? "-" : MeasureConverter.ConvertShortLength(endNode.ThicknessConcreteElementLeft);
                        row["EndNodeThicknessConcreteElementRight"]       = double.IsNaN(wallToFaceOfWall.WallThickness) || wallToFaceOfWall.WallThickness == 0 ? "-" : MeasureConverter.ConvertShortLength(wallToFaceOfWall.WallThickness);

                        // Here section.Length fills WallHeight, whereas the SlabToWall and
                        // SlabToGirder branches put the section length into WallLength.
                        row["WallHeight"]                                 = double.IsNaN(section.Length) || section.Length == 0 ? "-" : MeasureConverter.ConvertLength(section.Length, true);
                            row["WallLength"]                             = double.IsNaN(wallToFaceOfWall.WallLength) || wallToFaceOfWall.WallLength == 0 ? "-" : MeasureConverter.ConvertLength(wallToFaceOfWall.WallLength, true);
                            row["JointPosition"]                          = double.IsNaN(wallToFaceOfWall.JointPosition) || wallToFaceOfWall.JointPosition == 0 ? "-" : MeasureConverter.ConvertLength(wallToFaceOfWall.JointPosition, true);
                        }

                        else if (position is SlabToWallPosition)
                        {
                            // Slab to wall uses the same thickness rule as the previous branch,
                            // but the wall height comes from the position and the section length
                            // becomes WallLength.
                            SlabToWallPosition slabToWall = position as SlabToWallPosition;

                            row["isSlabToWall"] = true;
							
                        row["StartNodeThicknessConcreteElementLeft"]      = double.IsNaN(startNode.ThicknessConcreteElementLeft) || startNode.ThicknessConcreteElementLeft == 0 ? "-" : MeasureConverter.ConvertShortLength(startNode.ThicknessConcreteElementLeft);
                        row["StartNodeThicknessConcreteElementRight"]     = double.IsNaN(slabToWall.WallThickness) || slabToWall.WallThickness == 0 ? "-" : MeasureConverter.ConvertShortLength(slabToWall.WallThickness);
                        row["EndNodeThicknessConcreteElementLeft"]        = double.IsNaN(endNode.ThicknessConcreteElementLeft) || endNode.ThicknessConcreteElementLeft == 0 ? "-" : MeasureConverter.ConvertShortLength(endNode.ThicknessConcreteElementLeft);
                        row["EndNodeThicknessConcreteElementRight"]       = double.IsNaN(slabToWall.WallThickness) || slabToWall.WallThickness == 0 ? "-" : MeasureConverter.ConvertShortLength(slabToWall.WallThickness);

		        			row["WallHeight"]                             = double.IsNaN(slabToWall.WallHeight) || slabToWall.WallHeight == 0 ? "-" : MeasureConverter.ConvertLength(slabToWall.WallHeight, true);
		        			row["WallLength"]                             = double.IsNaN(section.Length) || section.Length == 0 ? "-" : MeasureConverter.ConvertLength(section.Length, true);
		        			row["JointPosition"]                          = double.IsNaN(slabToWall.JointPosition) || slabToWall.JointPosition == 0 ? "-" : MeasureConverter.ConvertLength(slabToWall.JointPosition, true);
                            // The TelvoZoApproach value gives its own localized string; every
                            // other design method gives the approval string.
                            row["DesignMethod"]                           = slabToWall.DesignMethod == SlabToWallDesignMethodType.TelvoZoApproach
                                                                               ? Localizer.Localize("Report.Geometry.TelvoZoApproach")
                                                                               : Localizer.Localize("Report.Geometry.Approval");
                        }

                        else if (position is SlabToGirderPosition)
                        {
                            // Slab to girder takes all four thicknesses from the section's nodes
                            // and adds the height offset and girder width. The column key is
                            // spelled HeigthOffset and must match the table exactly as written.
                            SlabToGirderPosition slabToGirder = position as SlabToGirderPosition;

                            row["isSlabToGirder"] = true;

                        row["StartNodeThicknessConcreteElementLeft"]      = double.IsNaN(startNode.ThicknessConcreteElementLeft) || startNode.ThicknessConcreteElementLeft == 0 ? "-" : MeasureConverter.ConvertShortLength(startNode.ThicknessConcreteElementLeft);
                        row["StartNodeThicknessConcreteElementRight"]     = double.IsNaN(startNode.ThicknessConcreteElementRight) || startNode.ThicknessConcreteElementRight == 0 ? "-" : MeasureConverter.ConvertShortLength(startNode.ThicknessConcreteElementRight);
                        row["EndNodeThicknessConcreteElementLeft"]        = double.IsNaN(endNode.ThicknessConcreteElementLeft) || endNode.ThicknessConcreteElementLeft == 0 ? "-" : MeasureConverter.ConvertShortLength(endNode.ThicknessConcreteElementLeft);
                        row["EndNodeThicknessConcreteElementRight"]       = double.IsNaN(endNode.ThicknessConcreteElementRight) || endNode.ThicknessConcreteElementRight == 0 ? "-" : MeasureConverter.ConvertShortLength(endNode.ThicknessConcreteElementRight);

		        			row["HeigthOffset"]                           = double.IsNaN(slabToGirder.HeightOffset) || slabToGirder.HeightOffset == 0 ? "-" : MeasureConverter.ConvertLength(slabToGirder.HeightOffset, true);
		        			row["GirderWidth"]                            = double.IsNaN(slabToGirder.GirderWidth) || slabToGirder.GirderWidth == 0 ? "-" : MeasureConverter.ConvertLength(slabToGirder.GirderWidth, true);
		        			row["WallLength"]                             = double.IsNaN(section.Length) || section.Length == 0 ? "-" : MeasureConverter.ConvertLength(section.Length, true);
                        }

                        else if (position is WallToEndOfWallPosition)
                        {
                            // Apart from the flag and the fields below, nothing else is set here;
                            // the four node thicknesses are filled after the common fields by the
                            // block guarded by this flag.
                            isWallToEndOfWall = true;
                            WallToEndOfWallPosition wallToEndOfWall = position as WallToEndOfWallPosition;

                            row["isWallToEndOfWall"] = true;

				row["HorizontalOffset"]                           = double.IsNaN(wallToEndOfWall.HorizontalOffset) || wallToEndOfWall.HorizontalOffset == 0 ? "-" : MeasureConverter.ConvertShortLength(wallToEndOfWall.HorizontalOffset);

                                                        // WallHeight is read from the X coordinate of the
                                                        // end node of the position's first section, not of
                                                        // the current section, so every row of this position
                                                        // shows the same value. First() is only reached
                                                        // inside the section loop, so the joint has at least
                                                        // one section here.
                                                        row["WallHeight"] = double.IsNaN (wallToEndOfWall.ExpansionJoint.Sections.First ().EndNode.Position.X) || wallToEndOfWall.ExpansionJoint.Sections.First ().EndNode.Position.X == 0 ? "-" : MeasureConverter.ConvertLength (wallToEndOfWall.ExpansionJoint.Sections.First ().EndNode.Position.X, true);
                        }

                        else if (position is SlabToSlabPosition)
                        {
                            // As in the WallToEndOfWall branch, the thicknesses are filled later
                            // by the shared block guarded by this flag.
                            isSlabToSlab = true;
                            SlabToSlabPosition slabToSlab = position as SlabToSlabPosition;

                        row["isSlabToSlab"]                  = true;
                        row["HeigthOffset"]                  = double.IsNaN(slabToSlab.HeightOffset) || slabToSlab.HeightOffset == 0 ? "-" : MeasureConverter.ConvertLength(slabToSlab.HeightOffset, true);
                        }

                        // The picture flags group installation types by the kind of drawing: a
                        // wall group and a plate group. GirderToGirder belongs to neither, so both
                        // flags are false for it.
                        row["IsPictureWall"]                 = position.InstallationType == InstallationType.PlateToWall || position.InstallationType == InstallationType.WallToEndOfWall || position.InstallationType == InstallationType.WallToFaceOfWall;
                        row["IsPicturePlate"]                = position.InstallationType == InstallationType.PlateToPlate || position.InstallationType == InstallationType.PlateToGirder;

                        // True whenever the section has a dowel connection object; the same test
                        // is also written to IsDowelConnection further down.
                        row["DowelConn"]                     = section.DowelConnection != null;

                        row["Installationtyp"]               = position.InstallationType;
                        // Stored as a boolean: true only for LoadType.Characteristic and false for
                        // every other load type.
                        row["LoadTypeCharac"]                = position.LoadType == LoadType.Characteristic;
                        row["Doweltype"]                     = position.DowelSystemType;

                        row["FireResistance"]                = position.WithFireResistance;

                        // Unlike the other measurements, coordinates turn into "-" only on NaN; a
                        // coordinate of 0 is formatted as a length, so a node at the origin still
                        // shows its value.
                        row["SectionStartNodeX"]             = double.IsNaN(startNode.Position.X) ? "-" : MeasureConverter.ConvertLength(startNode.Position.X, true);
                        row["SectionStartNodeY"]             = double.IsNaN(startNode.Position.Y) ? "-" : MeasureConverter.ConvertLength(startNode.Position.Y, true);
                        row["SectionEndNodeX"]               = double.IsNaN(endNode.Position.X) ? "-" : MeasureConverter.ConvertLength(endNode.Position.X, true);
                        row["SectionEndNodeY"]               = double.IsNaN(endNode.Position.Y) ? "-" : MeasureConverter.ConvertLength(endNode.Position.Y, true);

                        // The non-short-circuit | on two local bools gives the same result as ||.
                        // The node-based thicknesses written here follow the same rule as in the
                        // SlabToGirder branch.
                        if (isWallToEndOfWall | isSlabToSlab)
                        {
                        row["StartNodeThicknessConcreteElementLeft"]      = double.IsNaN(startNode.ThicknessConcreteElementLeft) || startNode.ThicknessConcreteElementLeft == 0 ? "-" : MeasureConverter.ConvertShortLength(startNode.ThicknessConcreteElementLeft);
                        row["StartNodeThicknessConcreteElementRight"]     = double.IsNaN(startNode.ThicknessConcreteElementRight) || startNode.ThicknessConcreteElementRight == 0 ? "-" : MeasureConverter.ConvertShortLength(startNode.ThicknessConcreteElementRight);
                        row["EndNodeThicknessConcreteElementLeft"]        = double.IsNaN(endNode.ThicknessConcreteElementLeft) || endNode.ThicknessConcreteElementLeft == 0 ? "-" : MeasureConverter.ConvertShortLength(endNode.ThicknessConcreteElementLeft);
                        row["EndNodeThicknessConcreteElementRight"]       = double.IsNaN(endNode.ThicknessConcreteElementRight) || endNode.ThicknessConcreteElementRight == 0 ? "-" : MeasureConverter.ConvertShortLength(endNode.ThicknessConcreteElementRight);
                        }

                        row["IsDowelConnection"] = section.DowelConnection != null;
                        // Sollabex positions get the flag set to true and three localized texts. A
                        // material or application value outside the listed cases leaves that
                        // column unset. Other dowel systems get only the flag, set to false below.
                        if (position.DowelSystemType == DowelSystemType.Sollabex)
                        {
                            row["Egcodübel"] = true;
                            // Sleeve and coating use the same three-way mapping from MaterialType
                            // to a localized name.
                            switch (position.SleeveMaterialType)
                            {
                                case MaterialType.NormalSteel:
                                    row["SleeveMaterialType"] = Localizer.Localize("Report.Geometry.NormalSteel");
                                    break;

                                case MaterialType.Plastic:
                                    row["SleeveMaterialType"] = Localizer.Localize("Report.Geometry.Plastic");
                                    break;

                                case MaterialType.StainlessSteel:
                                    row["SleeveMaterialType"] = Localizer.Localize("Report.Geometry.StainlessSteel");
                                    break;
                            }

                            switch (position.CoatingMaterialType)
                            {
                                case MaterialType.NormalSteel:
                                    row["CoatingMaterialType"] = Localizer.Localize("Report.Geometry.NormalSteel");
                                    break;

                                case MaterialType.Plastic:
                                    row["CoatingMaterialType"] = Localizer.Localize("Report.Geometry.Plastic");
                                    break;

                                case MaterialType.StainlessSteel:
                                    row["CoatingMaterialType"] = Localizer.Localize("Report.Geometry.StainlessSteel");
                                    break;
                            }

                            switch (position.SollabexApplicationType)
                            {
                                case SollabexApplicationType.InSituConcrete:
                                    row["ApplicationType"] = Localizer.Localize("Report.Geometry.InSituConcrete");
                                    break;

                                case SollabexApplicationType.PreCastElement:
                                    row["ApplicationType"] = Localizer.Localize("Report.Geometry.PreCastElement");
                                    break;
                            }
                        }

                        if (position.DowelSystemType != DowelSystemType.Sollabex)
                        {
                            row["Egcodübel"] = false;
                        }

                        // Two exporters are built for every section and share their formatting and
                        // country, but differ in size: 1700 by 1700 for wall layouts, and 1700
                        // wide by 850 high for plate layouts. Both are created even when the
                        // switch below uses neither.
                        BitmapExporter BitmapDrawingWall  = new BitmapExporter { BitmapHeight = 1700, BitmapWidth = 1700, IsOptimizedForPrint = true, UseOrthographicProjection = true, ConvertDimensionToString = value => MeasureConverter.ConvertLength(value, true), ConvertForceToString = value => MeasureConverter.ConvertForce(value, true), Country = project.Country };
                        BitmapExporter BitmapDrawingPlate = new BitmapExporter { BitmapHeight = 850, BitmapWidth = 1700, IsOptimizedForPrint = true, UseOrthographicProjection = true, ConvertDimensionToString = value => MeasureConverter.ConvertLength(value, true), ConvertForceToString = value => MeasureConverter.ConvertForce(value, true), Country = project.Country };

                        row["IsPictureWall"]  = position.InstallationType == InstallationType.PlateToWall || position.InstallationType == InstallationType.WallToEndOfWall || position.InstallationType == InstallationType.WallToFaceOfWall;
                        row["IsPicturePlate"] = position.InstallationType == InstallationType.PlateToPlate || position.InstallationType == InstallationType.PlateToGirder;

                        // Each drawing is the concrete-dimensions scene for this position and
                        // section. GirderToGirder, and any type not listed, leaves GeometryDrawing
                        // unset.
                        switch (position.InstallationType)
                        {
                            case InstallationType.GirderToGirder:
                                break;
                            case InstallationType.PlateToPlate:
                                row["GeometryDrawing"] = BitmapDrawingPlate.ExportConcreteDimensionsScene(position, section);
                                break;
                            case InstallationType.PlateToGirder:
                                row["GeometryDrawing"] = BitmapDrawingPlate.ExportConcreteDimensionsScene(position, section);
                                break;
                            case InstallationType.PlateToWall:
                                row["GeometryDrawing"] = BitmapDrawingWall.ExportConcreteDimensionsScene(position, section);
                                break;
                            case InstallationType.WallToEndOfWall:
                                row["GeometryDrawing"] = BitmapDrawingWall.ExportConcreteDimensionsScene(position, section);
                                break;
                            case InstallationType.WallToFaceOfWall:
                                row["GeometryDrawing"] = BitmapDrawingWall.ExportConcreteDimensionsScene(position, section);
                                break;
                        }
                    }
				}
            }
		}
		
        /// <summary>
        /// Builds the empty SupportGeometry table whose columns match what FillSupportRows writes:
        /// the one-based ids, three type flags and the support position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
        ]
        protected virtual DataTable CreateSupportGeometryTable()
		{
            DataTable table = new DataTable ("SupportGeometry");
			table.Columns.Add ("PositionId", typeof (int));
			table.Columns.Add ("JointSectionId", typeof (int));
			table.Columns.Add ("isWallToFaceOfWall", typeof (bool));
			table.Columns.Add ("isSlabToFaceOfWall", typeof (bool));
			table.Columns.Add ("isSlabToFaceOfGirder", typeof (bool));

			table.Columns.Add ("Supports", typeof (string));

			return table;
		}

		/// <summary>
		/// Writes one row per support for every section of each selected WallToFaceOfWall or
		/// SlabToWall position; other position types add no rows. The support list belongs to the
		/// position, not the section, so a position with two sections and three supports produces
		/// six rows: the same three supports once under JointSectionId 1 and again under
		/// JointSectionId 2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
		]
		protected virtual void FillSupportRows(DataTable table, FensanorProject project, IEnumerable <ProjectPosition> selectedPositions)
		{
			// Uses the same one-based indexing as FillGeometryRows, so PositionId and
			// JointSectionId here line up with the geometry rows.
			for (int positionIndex = 0; positionIndex < project.Positions.Count(); positionIndex++)
			{
				ProjectPosition position = project.Positions.ElementAt(positionIndex);
				if (selectedPositions.Contains(position))
				{
					for (int sectionIndex = 0; sectionIndex < position.ExpansionJoint.Sections.Count; sectionIndex++)
                    {
                        if (position is WallToFaceOfWallPosition)
                        {
                            WallToFaceOfWallPosition wallToFaceOfWall  = position as WallToFaceOfWallPosition;
                            for (int supportIndex = 0; supportIndex < wallToFaceOfWall.Supports.Count(); supportIndex++)
                            {
                                DataRow        row = table.Rows.Add();

                                row["PositionId"]                = positionIndex + 1;
                                row["JointSectionId"]            = sectionIndex + 1;
                                row["Supports"]                  = wallToFaceOfWall.Supports[supportIndex].Position;
                                row["isWallToFaceOfWall"]        = true;
                                row["isSlabToFaceOfWall"]        = false;
                                row["isSlabToFaceOfGirder"]      = false;
                            }
                        }

                        // A separate if rather than an else-if; a position that matches only one
                        // of the two types adds only that branch's rows.
                        if (position is SlabToWallPosition)
                        {
                            SlabToWallPosition slabToWall = position as SlabToWallPosition;

                            for (int supportIndex = 0; supportIndex < slabToWall.Supports.Count(); supportIndex++)
                            {
                                DataRow         row         = table.Rows.Add();

                                row["isWallToFaceOfWall"]   = false;
                                row["isSlabToFaceOfWall"]   = true;
                                // isSlabToFaceOfGirder is written false in both branches.
                                row["isSlabToFaceOfGirder"] = false;

                                row["PositionId"]           = positionIndex + 1;
                                row["JointSectionId"]       = sectionIndex + 1;
                                row["Supports"]             = slabToWall.Supports[supportIndex].Position;
                            }
                        }
					}
				}
			}
		}

		/// <summary>
		/// Builds the empty JointProperty table. Every column except the ids, the flags and the
		/// byte-array scene holds text, so measurements must be formatted before they are stored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)
        ]
        protected virtual DataTable CreateJointPropertyTable()
		{
            DataTable table = new DataTable ("JointProperty");
			table.Columns.Add ("PositionId", typeof (int));
			table.Columns.Add ("JointSectionId", typeof (int));
			table.Columns.Add ("JointSectionName", typeof (string));
			table.Columns.Add ("IsDowelConnection", typeof (bool));
			table.Columns.Add ("JointWith", typeof (string));
			table.Columns.Add ("MovementType", typeof (string));
			table.Columns.Add ("LongitudinalMovement", typeof (string));
			table.Columns.Add ("LateralMovement", typeof (string));
			table.Columns.Add ("ConcreteCoverBottom", typeof (string));
			table.Columns.Add ("ConcreteCoverSide", typeof (string));
			table.Columns.Add ("ConcreteCoverTop", typeof (string));
			// The only byte-array column; it holds the rendered joint image.
			table.Columns.Add ("JointGeometryScene", typeof (byte []));
			table.Columns.Add ("TotalJointWidth", typeof (string));
			table.Columns.Add ("FireResistance", typeof (bool));
			table.Columns.Add ("SleeveMaterialType", typeof (string));
			table.Columns.Add ("CoatingMaterialType", typeof (string));
			table.Columns.Add ("ApplicationType", typeof (string));
			// The column name contains a non-ASCII character and must be spelled identically
			// wherever rows are filled, as FillGeometryRows does.
			table.Columns.Add ("Egcodübel", typeof (bool));
			table.Columns.Add ("Installationtyp", typeof (string));
			table.Columns.Add ("Doweltype", typeof (string));


            return table;
		}
	}

#pragma warning restore CS1591
}
