/*
 * Turns a project into report data: BuildReportData creates a DataSet named "FensanorReportData",
 * gets the "Project" schema from the virtual BuildProjectTable and has FillProjectRow add a single
 * row drawn from the project. Subclasses can override either step, but every column name
 * FillProjectRow writes must exist in the table BuildProjectTable returns, so the two change
 * together. The one-argument BuildReportData routes through the two-argument overload, so
 * overriding that overload covers both entry points.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using torronia.Toolkit.Localization;

namespace ReportingCore
{
    internal abstract class ProjectReportBase
    {
        public LocalizationService Localizer { get; set; }

        public MeasureConverter MeasureConverter { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual DataTable BuildProjectTable()
        {
            var dataTable = new DataTable("Project");
            
            // PositionCount is the only non-string column; every other value, the date included,
            // is stored as text.
            dataTable.Columns.Add("Country", typeof(string));
            dataTable.Columns.Add("ProjectName", typeof(string));
            dataTable.Columns.Add("ProjectNumber", typeof(string));
            dataTable.Columns.Add("PositionCount", typeof(int));
            dataTable.Columns.Add("Specifier", typeof(string));
            dataTable.Columns.Add("Date", typeof(string));
            dataTable.Columns.Add("CompanyName", typeof(string));
            dataTable.Columns.Add("CompanyAddress", typeof(string));
            dataTable.Columns.Add("CompanyPhoneNumber", typeof(string));
            dataTable.Columns.Add("CompanyFaxNumber", typeof(string));
            dataTable.Columns.Add("CompanyEmail", typeof(string));
            dataTable.Columns.Add("ClientName", typeof(string));
            dataTable.Columns.Add("ClientAddress", typeof(string));
            dataTable.Columns.Add("StructuralEngineerName", typeof(string));
            dataTable.Columns.Add("StructuralEngineerAddress", typeof(string));
            dataTable.Columns.Add("TestEngineerName", typeof(string));
            dataTable.Columns.Add("TestEngineerAddress", typeof(string));
            
            return dataTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void FillProjectRow(DataTable p_dataTable, FensanorProject p_project)
        {
            // Rows.Add() with no arguments appends a row of default values at once, so the row is
            // already in the table while its columns are set; an exception on a later line leaves
            // a partly filled row behind.
            var row = p_dataTable.Rows.Add();
            // Country, CompanyData, Client, StructuralEngineer and TestEngineer are dereferenced
            // without a check, so a null one throws.
            row["Country"] = p_project.Country.IsoCountryCode;
            row["ProjectName"] = p_project.ProjectName;
            row["ProjectNumber"] = p_project.ProjectNumber;
            // Count() enumerates the positions; a project with three positions stores 3.
            row["PositionCount"] = p_project.Positions.Count();
            row["Specifier"] = p_project.CompanyData.ContactPerson;
            // The date is taken when the row is filled, formatted as a short date in the current
            // culture.
            row["Date"] = DateTime.Now.ToShortDateString();
            row["CompanyName"] = p_project.CompanyData.CompanyName;
            row["CompanyAddress"] = p_project.CompanyData.Address;
            row["CompanyPhoneNumber"] = p_project.CompanyData.PhoneNumber;
            row["CompanyFaxNumber"] = p_project.CompanyData.FaxNumber;
            row["CompanyEmail"] = p_project.CompanyData.Email;
            row["ClientName"] = p_project.Client.Name;
            row["ClientAddress"] = p_project.Client.Address;
            row["StructuralEngineerName"] = p_project.StructuralEngineer.Name;
            row["StructuralEngineerAddress"] = p_project.StructuralEngineer.Address;
            row["TestEngineerName"] = p_project.TestEngineer.Name;
            row["TestEngineerAddress"] = p_project.TestEngineer.Address;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet BuildReportData(FensanorProject p_project)
        {
            // The new list copies the positions, so later changes to p_project.Positions do not
            // reach the collection passed on.
            return BuildReportData(p_project, new List<ProjectPosition>(p_project.Positions));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual DataSet BuildReportData(FensanorProject p_project, ICollection<ProjectPosition> p_positionFilter)
        {
            var dataSet = new DataSet("FensanorReportData");

            // The table is built before it is filled because FillProjectRow writes by column name.
            var projectTable = this.BuildProjectTable();
            this.FillProjectRow(projectTable, p_project);
            dataSet.Tables.Add(projectTable);
            
            return dataSet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ProjectReportBase()
        {
        }

    }
}
