/*
 * Builds rows for the DataTables of a dowel connection report from a project's positions, keeping
 * only positions found in the caller's selection. Each Fill method walks all positions by index
 * and writes the 1-based position index as PositionId and, where sections are walked, the 1-based
 * section index as JointSectionId, so rows in different tables can be joined on those two keys.
 * The Create methods define the schemas their Fill counterparts write into, so column names must
 * match exactly in both places. FillExpansionJointParameterRows also needs a lookup table that
 * maps section objects to their JointSectionId. Values that are NaN, and for many fields zero, are
 * written as "-".
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Visualization;
using torronia.Toolkit.Collections;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Localization;
using ReportingCore;

namespace DowelProofReports
{
  internal partial class DowelProofRowBuilder : ProjectReportBase
  {
    /// <summary>
    /// Adds one row per dowel-connected section of each selected position. The table passed in must
    /// already have every column written here, or the DataRow indexer throws. Sections without a
    /// dowel connection are skipped but still advance the index, so JointSectionId and the section
    /// letter stay tied to the section's place in the joint.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void FillJointSectionDowelRows(DataTable e, FensanorProject o, ICollection<ProjectPosition> t)
    {
      // The index counts all positions, not just selected ones, so ids can have gaps: with three
      // positions and only the third selected, every row gets PositionId 3.
      for (int u = 0; u < o.Positions.Count(); u++)
      {
        ProjectPosition v = o.Positions.ElementAt(u);
        if (t.Contains(v))
        {
          for (int w = 0; w < v.ExpansionJoint.Sections.Count; w++)
          {
            var q = v.ExpansionJoint.Path;
            ExpansionJointSection x = v.ExpansionJoint.Sections.ElementAt(w);
            // The alphabet array's length is the base that JointSectionLetters uses to name
            // sections.
            string[] y = new[] {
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
              "Z",
            };
            // Only sections with a connection produce a row, so IsDowelConnection below is true on
            // every row written.
            if (x.DowelConnection != null)
            {
              DataRow z = e.Rows.Add();
              z["PositionId"] = u + 1;
              z["JointSectionId"] = w + 1;
              z["JointSectionName"] = JointSectionLetters(y, w);
              z["IsDowelConnection"] = x.DowelConnection != null;
              // A width that is NaN or zero counts as not set and shows "-".
              z["JointWith"] = !double.IsNaN(x.Width) && x.Width != 0 ? this.MeasureConverter.ConvertShortLength(x.Width) : "-";
              // Total width is the section width plus the longitudinal movement; for example, a
              // width of 20 with a movement of 10 is formatted as 30. The guard checks the width
              // only.
              z["TotalJointWidth"] = !double.IsNaN(x.Width) && x.Width != 0 ? this.MeasureConverter.ConvertShortLength(x.Width + x.DowelConnection.LongitudinalMovement) : "-";
              // Movement types other than the two handled here leave MovementType and
              // LateralMovement unset.
              if (x.DowelConnection.MovementType == MovementType.Longitudinal)
              {
                z["MovementType"] = this.Localizer.Localize("Report.ConnectionSubReport.Longitudinal");
                z["LateralMovement"] = "-";
              }
              else if (x.DowelConnection.MovementType == MovementType.LongitudinalAndLateral)
              {
                z["MovementType"] = this.Localizer.Localize("Report.ConnectionSubReport.LongitudinalAnLateral");
                // The "± " prefix marks the lateral movement as a range in both directions.
                z["LateralMovement"] = !double.IsNaN(x.DowelConnection.LateralMovement) ? "± " + this.MeasureConverter.ConvertShortLength(x.DowelConnection.LateralMovement) : "-";
              }
              z["LongitudinalMovement"] = !double.IsNaN(x.DowelConnection.LongitudinalMovement) ? this.MeasureConverter.ConvertShortLength(x.DowelConnection.LongitudinalMovement) : "-";
              // As with the width, a cover of zero is treated as not set and shows "-".
              z["ConcreteCoverBottom"] = !double.IsNaN(x.DowelConnection.ConcreteCoverBottom) && x.DowelConnection.ConcreteCoverBottom != 0 ? this.MeasureConverter.ConvertShortLength(x.DowelConnection.ConcreteCoverBottom) : "-";
              z["ConcreteCoverSide"] = !double.IsNaN(x.DowelConnection.ConcreteCoverSide) && x.DowelConnection.ConcreteCoverSide != 0 ? this.MeasureConverter.ConvertShortLength(x.DowelConnection.ConcreteCoverSide) : "-";
              z["ConcreteCoverTop"] = !double.IsNaN(x.DowelConnection.ConcreteCoverTop) && x.DowelConnection.ConcreteCoverTop != 0 ? this.MeasureConverter.ConvertShortLength(x.DowelConnection.ConcreteCoverTop) : "-";
              z["FireResistance"] = v.WithFireResistance;
              // Sleeve, coating and application columns are filled only for this dowel system and
              // stay unset for all others. Enum values without a case also leave their column
              // unset.
              if (v.DowelSystemType == DowelSystemType.Egcodubel)
              {
                z["Egcodübel"] = true;
                switch (v.SleeveMaterialType)
                {
                  case MaterialType.NormalSteel:
                    z["SleeveMaterialType"] = this.Localizer.Localize("Report.Geometry.NormalSteel");
                    break;
                  case MaterialType.Plastic:
                    z["SleeveMaterialType"] = this.Localizer.Localize("Report.Geometry.Plastic");
                    break;
                  case MaterialType.StainlessSteel:
                    z["SleeveMaterialType"] = this.Localizer.Localize("Report.Geometry.StainlessSteel");
                    break;
                }
                switch (v.CoatingMaterialType)
                {
                  case MaterialType.NormalSteel:
                    z["CoatingMaterialType"] = this.Localizer.Localize("Report.Geometry.NormalSteel");
                    break;
                  case MaterialType.Plastic:
                    z["CoatingMaterialType"] = this.Localizer.Localize("Report.Geometry.Plastic");
                    break;
                  case MaterialType.StainlessSteel:
                    z["CoatingMaterialType"] = this.Localizer.Localize("Report.Geometry.StainlessSteel");
                    break;
                }
                switch (v.SollabexApplicationType)
                {
                  case SollabexApplicationType.InSituConcrete:
                    z["ApplicationType"] = this.Localizer.Localize("Report.Geometry.InSituConcrete");
                    break;
                  case SollabexApplicationType.PreCastElement:
                    z["ApplicationType"] = this.Localizer.Localize("Report.Geometry.PreCastElement");
                    break;
                }
              }
              else
              {
                z["Egcodübel"] = false;
              }
              // The raw enum is written first and is then replaced by localized text in the switch
              // below for the five listed systems. Any other value keeps the enum itself.
              z["Doweltype"] = v.DowelSystemType;
              // GirderToGirder stores the enum value itself, while the other listed types store
              // localized text. Unlisted types leave the column unset.
              switch (v.InstallationType)
              {
                case InstallationType.GirderToGirder:
                  z["Installationtyp"] = v.InstallationType;
                  break;
                case InstallationType.PlateToGirder:
                  z["Installationtyp"] = this.Localizer.Localize("Report.ConnSubReport.PlateToGirder");
                  break;
                case InstallationType.PlateToPlate:
                  z["Installationtyp"] = this.Localizer.Localize("Report.ConnSubReport.PlateToPlate");
                  break;
                case InstallationType.PlateToWall:
                  z["Installationtyp"] = this.Localizer.Localize("Report.ConnSubReport.PlateToWall");
                  break;
                case InstallationType.WallToEndOfWall:
                  z["Installationtyp"] = this.Localizer.Localize("Report.ConnSubReport.WallToWall");
                  break;
                case InstallationType.WallToFaceOfWall:
                  z["Installationtyp"] = this.Localizer.Localize("Report.ConnSubReport.WallToOrthogonalWall");
                  break;
              }
              switch (v.DowelSystemType)
              {
                case DowelSystemType.Fensanor:
                  z["Doweltype"] = this.Localizer.Localize("Report.ConnectionSubReport.FensanorWNWQ");
                  break;
                case DowelSystemType.FensanorDnd:
                  z["Doweltype"] = this.Localizer.Localize("Report.ConnectionSubReport.FensanorDND");
                  break;
                case DowelSystemType.Egcodubel:
                  z["Doweltype"] = this.Localizer.Localize("Report.ConnectionSubReport.Egcoduebel");
                  break;
                case DowelSystemType.Sollabex:
                  z["Doweltype"] = this.Localizer.Localize("Report.ConnectionSubReport.Sollabex");
                  break;
                case DowelSystemType.SollabexLight:
                  z["Doweltype"] = this.Localizer.Localize("Report.ConnectionSubReport.SollabexLight");
                  break;
              }
              // A new exporter is built for each row, with a fixed 1748 by 550 bitmap and an
              // orthographic print view. Its labels use the report's measure converter, and it
              // takes the country from the project.
              var h = new BitmapExporter { BitmapHeight = 550, BitmapWidth = 1748, IsOptimizedForPrint = true, UseOrthographicProjection = true, ConvertDimensionToString = value => MeasureConverter.ConvertLength(value, true), ConvertForceToString = value => MeasureConverter.ConvertForce(value, true), Country = o.Country };
              // The rendered scene of this section's joint geometry is stored in the row for the
              // report to show.
              z["JointGeometryScene"] = h.ExportExpansionJointGeometryScene(v, x);
            }
          }
        }
      }
    }

    /// <summary>
    /// Turns a zero-based index into a spreadsheet-style name using the letters as digits, with no
    /// zero digit. Index 0 gives n=1 and "A". Index 25 gives "Z". Index 26 gives n=27: first 27-1
    /// mod 26 = 0 gives "A", then n=(27-1)/26=1 gives another "A", so the result is "AA". Index 27
    /// gives "AB". A negative index returns an empty string, and an empty letters array throws
    /// DivideByZeroException.
    /// </summary>
    private static string JointSectionLetters(string[] letters, int index)
    {
      string name = "";
      for (int n = index + 1; n > 0; n = (n - 1) / letters.Length)
      {
        name = letters[(n - 1) % letters.Length] + name;
      }
      return name;
    }

    /// <summary>
    /// Defines the schema filled by FillJointSectionRows. Coordinate and length columns are strings
    /// because they hold formatted text with units or "-".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual DataTable CreateJointSectionTable()
    {
      DataTable e = new DataTable("JointSection");
      e.Columns.Add("PositionId", typeof(int));
      e.Columns.Add("JointSectionId", typeof(int));
      e.Columns.Add("WidthUserDefinedSection", typeof(bool));
      e.Columns.Add("TableTitle", typeof(string));
      e.Columns.Add("ConnectionTypeTitle", typeof(string));
      e.Columns.Add("SectionCurrentNumber", typeof(int));
      e.Columns.Add("Typ", typeof(string));
      e.Columns.Add("SectionStartNodeX", typeof(string));
      e.Columns.Add("SectionStartNodeY", typeof(string));
      e.Columns.Add("SectionEndNodeX", typeof(string));
      e.Columns.Add("SectionEndNodeY", typeof(string));
      e.Columns.Add("length", typeof(string));
      return e;
    }

    /// <summary>
    /// For each dowel-connected section of a selected position, writes either one row per
    /// user-defined subsection or a single row spanning the whole section. PositionId and
    /// JointSectionId are numbered the same way as in FillJointSectionDowelRows, so these rows link
    /// to the dowel rows.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void FillJointSectionRows(DataTable e, FensanorProject o, IEnumerable<ProjectPosition> t)
    {
      for (int u = 0; u < o.Positions.Count(); u++)
      {
        ProjectPosition v = o.Positions.ElementAt(u);
        if (t.Contains(v))
        {
          for (var w = 0; w < v.ExpansionJoint.Sections.Count; w++)
          {
            var ac = v.ExpansionJoint.Sections;
            ExpansionJointSection x = v.ExpansionJoint.Sections.ElementAt(w);
            if (ac.Contains(x) && x.DowelConnection != null)
            {
              // User-defined subsections give one row each, numbered 1..n in SectionCurrentNumber.
              // Each row holds From, To and Length along the joint, and the Y columns stay unset.
              if (x.DowelConnection.WithUserDefinedSections)
              {
                var Position0orig = v.ExpansionJoint.Path.First().Position.X;
                for (int z = 0; z < x.DowelConnection.Sections.Count; z++)
                {
                  DataRow ad = e.Rows.Add();
                  ad["PositionId"] = u + 1;
                  ad["JointSectionId"] = w + 1;
                  // Both branches write false here. The two layouts are told apart by the
                  // TableTitle and ConnectionTypeTitle texts.
                  ad["WidthUserDefinedSection"] = false;
                  ad["TableTitle"] = this.Localizer.Localize("Report.ConnectionArrangeInSection");
                  ad["ConnectionTypeTitle"] = this.Localizer.Localize("Report.ConnectionInSection");
                  ad["SectionCurrentNumber"] = z + 1;
                  ad["Typ"] = v.InstallationType;
                  ad["SectionStartNodeX"] = (!double.IsNaN(x.DowelConnection.Sections.ElementAt(z).From)) ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(x.DowelConnection.Sections.ElementAt(z).From, true) : "-";
                  ad["SectionEndNodeX"] = (!double.IsNaN(x.DowelConnection.Sections.ElementAt(z).To)) ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(x.DowelConnection.Sections.ElementAt(z).To, true) : "-";
                  ad["length"] = (!double.IsNaN(x.DowelConnection.Sections.ElementAt(z).Length)) ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(x.DowelConnection.Sections.ElementAt(z).Length, true) : "-";
                }
              }
              else
              {
                // A continuous section becomes one row, numbered 1, with the start and end node
                // coordinates in X and Y and the section length.
                ExpansionJointPathNode aa = x.StartNode;
                ExpansionJointPathNode ab = x.EndNode;
                DataRow am = e.Rows.Add();
                am["PositionId"] = u + 1;
                am["JointSectionId"] = w + 1;
                am["WidthUserDefinedSection"] = false;
                am["TableTitle"] = this.Localizer.Localize("Report.ConnectionArrangeInContiniuos");
                am["ConnectionTypeTitle"] = this.Localizer.Localize("Report.ConnectionContiniuos");
                am["SectionCurrentNumber"] = 1;
                am["Typ"] = v.InstallationType;
                am["SectionStartNodeX"] = !double.IsNaN(aa.Position.X) ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(aa.Position.X, true) : "-";
                am["SectionStartNodeY"] = !double.IsNaN(aa.Position.Y) ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(aa.Position.Y, true) : "-";
                am["SectionEndNodeX"] = !double.IsNaN(ab.Position.X) ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(ab.Position.X, true) : "-";
                am["SectionEndNodeY"] = !double.IsNaN(ab.Position.Y) ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(ab.Position.Y, true) : "-";
                am["length"] = !double.IsNaN(x.Length) ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(x.Length, true) : "-";
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Defines the schema filled by FillExpansionJointParameterRows. The paired boolean flags let
    /// the report layout show or hide parts for variable or constant spacing and for wall or plate
    /// joints.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual DataTable CreateExpansionJointParameterTable()
    {
      DataTable e = new DataTable("ExpansionJointParameter");
      e.Columns.Add("PositionId", typeof(int));
      e.Columns.Add("JointSectionId", typeof(int));
      e.Columns.Add("IsDowelElementSpacingVariable", typeof(bool));
      e.Columns.Add("IsDowelElementSpacingKonstant", typeof(bool));
      e.Columns.Add("MaxDowelElementSpacingLeft", typeof(string));
      e.Columns.Add("MaxDowelElementSpacingRight", typeof(string));
      e.Columns.Add("DowelElementHeightOffset", typeof(string));
      e.Columns.Add("CustomDowelElementSpacingType", typeof(string));
      e.Columns.Add("CustomDowelElementSpacing", typeof(string));
      e.Columns.Add("ReinforcementDiameterX", typeof(string));
      e.Columns.Add("ReinforcementDiameterY", typeof(string));
      e.Columns.Add("IsUseCustomReinforcementDiameter", typeof(bool));
      e.Columns.Add("IsOptionalLoopReinforcement", typeof(bool));
      e.Columns.Add("IsSollabexLight", typeof(bool));
      e.Columns.Add("HasSavedOriginalPositions", typeof(bool));
      e.Columns.Add("HasSavedOriginalPositionsText", typeof(string));
      e.Columns.Add("DowelElementRow", typeof(string));
      e.Columns.Add("WallExpansionJointParameter", typeof(bool));
      e.Columns.Add("PlateExpansionJointParameter", typeof(bool));
      return e;
    }

    /// <summary>
    /// Writes one row per design result of each selected position, not per section. The table u
    /// must have JointSectionObject and JointSectionId columns; it is searched for the row whose
    /// section object equals the result's section, and the first match wins. If nothing matches,
    /// JointSectionId stays 0 and the row links to no section.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void FillExpansionJointParameterRows(DataTable e, FensanorProject o, IEnumerable<ProjectPosition> t, DataTable u)
    {
      for (int v = 0; v < o.Positions.Count(); v++)
      {
        ProjectPosition w = o.Positions.ElementAt(v);
        if (t.Contains(w))
        {
          for (int x = 0; x < w.DesignResult.DowelConnectionResults.Count(); x++)
          {
            DowelConnectionResult y = w.DesignResult.DowelConnectionResults.ElementAt(x);
            // The "as" cast gives null when the selected result is not an ElementResult. In that
            // case the spacing columns show "-" and HasSavedOriginalPositions is false.
            ElementResult z = y.SelectedElementResult as ElementResult;
            int aa = 0;
            for (int ac = 0; ac < u.Rows.Count; ac++)
            {
              object ad = u.Rows[ac]["JointSectionObject"];
              int ae = Convert.ToInt32(u.Rows[ac]["JointSectionId"]);
              if (y.DowelConnection.ExpansionJointSection.Equals(ad))
              {
                aa = ae;
                break;
              }
            }
            DataRow af = e.Rows.Add();
            af["PositionId"] = v + 1;
            af["JointSectionId"] = aa;
            af["IsDowelElementSpacingVariable"] = y.DowelConnection.IsDowelElementSpacingVariable;
            // This is always the negation of the variable flag, so exactly one of the two is true
            // on each row.
            af["IsDowelElementSpacingKonstant"] = !y.DowelConnection.IsDowelElementSpacingVariable;
            af["MaxDowelElementSpacingLeft"] = z != null ? this.MeasureConverter.ConvertShortLength(z.DowelSpacingsLeft.MaxDowelSpacingInJoint) : "-";
            af["MaxDowelElementSpacingRight"] = z != null ? this.MeasureConverter.ConvertShortLength(z.DowelSpacingsRight.MaxDowelSpacingInJoint) : "-";
            af["DowelElementHeightOffset"] = y.DowelConnection != null ? this.MeasureConverter.ConvertShortLength(y.DowelConnection.DowelJointCenterlineOffset) : "-";
            af["IsSollabexLight"] = w.DowelSystemType == DowelSystemType.SollabexLight;
            // Both wall installation types set the wall flag and fill DowelElementRow. Every other
            // installation type is treated as a plate joint and leaves DowelElementRow unset.
            if ((w.InstallationType == InstallationType.WallToEndOfWall) || (w.InstallationType == InstallationType.WallToFaceOfWall))
            {
              af["WallExpansionJointParameter"] = true;
              af["PlateExpansionJointParameter"] = false;
              af["DowelElementRow"] = y.DowelConnection != null ? this.MeasureConverter.ConvertNumber(y.DowelConnection.DowelElementRows, 0) : "-";
            }
            else
            {
              af["WallExpansionJointParameter"] = false;
              af["PlateExpansionJointParameter"] = true;
            }
            af["IsOptionalLoopReinforcement"] = y.DowelConnection.HasOptionalLoopReinforcement;
            // Types that carry no value get a single space in CustomDowelElementSpacing. Only the
            // two custom types format the stored spacing, and unlisted types leave both columns
            // unset.
            switch (y.DowelConnection.ConstantDowelElementSpacingType)
            {
              case ConstantDowelElementSpacingType.SlabThicknessDependent:
                af["CustomDowelElementSpacingType"] = this.Localizer.Localize("Report.MaxDowelElementSpacingType.SlapThicknessDependent");
                af["CustomDowelElementSpacing"] = " ";
                break;
              case ConstantDowelElementSpacingType.Unlimited:
                af["CustomDowelElementSpacingType"] = this.Localizer.Localize("Report.MaxDowelElementSpacingType.Unlimited");
                af["CustomDowelElementSpacing"] = " ";
                break;
              case ConstantDowelElementSpacingType.CustomMaximumValue:
                af["CustomDowelElementSpacingType"] = this.Localizer.Localize("Report.MaxDowelElementSpacingType.UserDefined");
                af["CustomDowelElementSpacing"] = y.DowelConnection != null ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(y.DowelConnection.CustomDowelElementSpacing, true) : " ";
                break;
              case ConstantDowelElementSpacingType.CustomFixedValue:
                af["CustomDowelElementSpacingType"] = this.Localizer.Localize("Report.MaxDowelElementSpacingType.FixedValue");
                af["CustomDowelElementSpacing"] = y.DowelConnection != null ? ((MeasureConverterBase)this.MeasureConverter).ConvertLength(y.DowelConnection.CustomDowelElementSpacing, true) : " ";
                break;
            }
            af["IsUseCustomReinforcementDiameter"] = y.DowelConnection.UseCustomReinforcementDiameter;
            // Diameters that are NaN or zero show "-" whether or not
            // UseCustomReinforcementDiameter is set.
            af["ReinforcementDiameterX"] = !double.IsNaN(y.DowelConnection.CustomReinforcementDiameterX) && y.DowelConnection.CustomReinforcementDiameterX != 0 ? this.MeasureConverter.ConvertShortLength(y.DowelConnection.CustomReinforcementDiameterX) : "-";
            af["ReinforcementDiameterY"] = !double.IsNaN(y.DowelConnection.CustomReinforcementDiameterY) && y.DowelConnection.CustomReinforcementDiameterY != 0 ? this.MeasureConverter.ConvertShortLength(y.DowelConnection.CustomReinforcementDiameterY) : "-";

            // The short-circuit check keeps HasSavedOriginalPositions from being called on a null
            // result.
            af["HasSavedOriginalPositions"] = z != null && z.HasSavedOriginalPositions();
            // The note text is written on every row, whatever the value of the flag above.
            af["HasSavedOriginalPositionsText"] = this.Localizer.Localize("Report.ExpansionJointSubReport.DowelSpacingNoteText");
          }
        }
      }
    }
  }
}
