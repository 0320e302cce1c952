using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DevExpress.XtraReports.UI;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Report;
using TelvoZo.Fensanor.Services;
using torronia.Toolkit.Localization;
using torronia.Toolkit.Measurement;
using Xunit;

namespace Fensanor.Tests
{
	// The reports as the view-models ask FensanorReportManager for them: a calculated project, the positions to list,
	// the display units and the localization of the program.
	public class ReportTests : IDisposable
	{
		private static readonly FensanorRepository repository = new FensanorRepository(
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensanor.mdb"), null);

		private readonly string directory = Path.Combine(Path.GetTempPath(), "Fensanor-" + Guid.NewGuid().ToString("N"));
		private readonly ILocalizationProvider localization = ReportDataTests.Localization;

		public ReportTests()
		{
			Directory.CreateDirectory(directory);
		}

		public void Dispose()
		{
			Directory.Delete(directory, true);
		}

		// the manager's localization of a report's <<key>> texts
		private sealed class Manager : FensanorReportManager
		{
			internal static void Localize(XtraReport report) => LocalizeReport(report, ReportDataTests.Localization);
		}

		private static MeasureConverter Units() => new MeasureConverter
		{
			DecimalSeparator = ".",
			LengthBaseUnit = LengthUnit.Millimetre,
			LengthDisplayUnit = LengthUnit.Metre,
			ForceBaseUnit = ForceUnit.Newton,
			ForceDisplayUnit = ForceUnit.Kilonewton
		};

		// two slab to slab positions under a uniform load (characteristic, or design for DND), the second built three times, calculated as the program does
		private static FensanorProject CalculatedProject(string isoCode, DowelSystemType dowelSystem)
		{
			var country = repository.GetAllCountries().Single(o => o.IsoCountryCode == isoCode);
			var project = new FensanorProjectFactory(repository).CreateProject(country, new CompanyData { CompanyName = "Plan & Bau", ContactPerson = "A. Engineer" }, "Car park", "P-17", null);
			foreach (var (description, length, width, identical) in new[] { ("Ramp", 3000d, 20d, 1u), ("Deck", 6000d, 30d, 3u) })
			{
				var position = new SlabToSlabPositionFactory(repository, country) { DefaultDowelSystemType = dowelSystem, DefaultExpansionJointLength = length, DefaultExpansionJointWidth = width, DefaultSlabThickness = 300 }.CreateProjectPosition();
				position.Description = description;
				position.IdenticalPositionsCount = identical;
				position.ConcreteClassElementLeft = position.ConcreteClassElementRight = country.GetAvailableConcreteClasses().Skip(2).First();
				// DND elements are designed for design loads with their dynamic part
				if (dowelSystem == DowelSystemType.FensanorDnd)
					position.LoadType = LoadType.Design;
				position.ExpansionJoint.Sections[0].DowelConnection.AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = length, CharPermanentLoad = 5, CharVariableLoad = 3, DesignLoad = 5, DynamicLoad = 5, DynamicLoadAmplitude = 1.25 });
				project.AddPosition(position);
			}
			var service = new CalculationService(repository) { Country = country, ReductionFactorConcreteMaterial = country.ReductionFactorConcreteMaterial };
			foreach (var position in project.Positions)
				position.DesignResult = service.Calculate(position);
			return project;
		}

		// the lines the stand-in's PDF shows (Flate-compressed content streams of Tj strings) or the XLSX sheet's rows, cells joined by " | "
		private static List<string> Lines(string file)
		{
			var bytes = File.ReadAllBytes(file);
			if (file.EndsWith(".xlsx"))
			{
				using (var zip = new ZipArchive(new MemoryStream(bytes)))
				using (var sheet = zip.GetEntry("xl/worksheets/sheet1.xml").Open())
				{
					XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
					return XDocument.Load(sheet).Descendants(ns + "row").Select(row => String.Join(" | ", row.Descendants(ns + "t").Select(t => t.Value))).ToList();
				}
			}
			var latin1 = Encoding.GetEncoding(28591);
			var lines = new List<string>();
			foreach (Match stream in Regex.Matches(latin1.GetString(bytes), "stream\n(.*?)\nendstream", RegexOptions.Singleline))
			{
				var content = latin1.GetBytes(stream.Groups[1].Value);
				using (var reader = new StreamReader(new DeflateStream(new MemoryStream(content, 2, content.Length - 2), CompressionMode.Decompress), latin1))
					foreach (Match text in Regex.Matches(reader.ReadToEnd(), @"\((.*)\) Tj"))
						lines.Add(Regex.Replace(text.Groups[1].Value, @"\\([0-7]{3}|.)", m => m.Value.Length == 4 ? ((char)Convert.ToInt32(m.Groups[1].Value, 8)).ToString() : m.Groups[1].Value));
			}
			return lines;
		}

		[Theory]
		[InlineData("pdf")]
		[InlineData("xlsx")]
		public void OrderListListsEachPositionWithItsSelectedElementsAndCounts(string format)
		{
			var project = CalculatedProject("DE", DowelSystemType.Fensanor);
			var file = Path.Combine(directory, "OrderList." + format);

			if (format == "pdf")
				FensanorReportManager.CreatePdfOrderListReport(file, project, project.Positions.ToList(), Units(), localization, new Version(2, 1, 0));
			else
				FensanorReportManager.CreateXlsOrderListReport(file, project, project.Positions.ToList(), Units(), localization, new Version(2, 1, 0));

			var lines = Lines(file);
			Assert.Contains("Order list", lines);
			Assert.DoesNotContain(lines, o => o.Contains("<<"));
			var index = 0;
			foreach (var position in project.Positions)
			{
				var connection = position.DesignResult.DowelConnectionResults.Single();
				var element = connection.SelectedElementResult;
				var name = element.DowelSystemElement.GetElementName(connection.DowelConnection.TotalJointWidth, project.Country);
				var count = element.Positions.Count();
				Assert.True(count > 0);
				// position, description, joint section, element, count in one position, identical positions, count in all of them
				var row = String.Format("Position {0} | {1} | A | {2} | {3} | {4} | {5}", ++index, position.Description, name, count, position.IdenticalPositionsCount, count * position.IdenticalPositionsCount);
				Assert.Contains(lines, o => o.StartsWith(row));
			}
		}

		// On Mono the short, long and detail reports stop where their data reaches the scene bitmaps: BitmapExporter's viewport
		// needs WPF. The reports and their sub-reports are built by then and the positions' data is being filled.
		[Theory]
		[InlineData("DE", DowelSystemType.Fensanor)]
		[InlineData("CH", DowelSystemType.Fensanor)]
		[InlineData("AS", DowelSystemType.Fensanor)]
		[InlineData("DE", DowelSystemType.FensanorDnd)]
		public void ReportsOfEachNormRunDownToTheSceneBitmaps(string isoCode, DowelSystemType dowelSystem)
		{
			var project = CalculatedProject(isoCode, dowelSystem);
			var positions = project.Positions.ToList();
			var file = Path.Combine(directory, "Report.pdf");
			var jobs = new Action[]
			{
				() => FensanorReportManager.CreatePdfShortReport(file, project, positions, Units(), localization, new Version(2, 1, 0), true),
				() => FensanorReportManager.CreatePdfLongReport(file, project, positions, Units(), localization, new Version(2, 1, 0), true),
				() => FensanorReportManager.CreatePdfDetailReport(file, project, positions, Units(), localization, new Version(2, 1, 0), false),
			};
			foreach (var job in jobs)
			{
				var error = Record.Exception(job);
				Assert.IsType<TypeLoadException>(error);
				Assert.Contains("PresentationCore", error.Message);
				Assert.Contains("BitmapExporter", error.StackTrace);
				Assert.False(File.Exists(file));
			}
		}

		// the layout of the short and the long report (FensanorReport and its sub-reports), localized as the manager does, on the
		// report data of a calculated project: each position's chapter, its joint section's connection and result, and in the
		// long report each proof in detail.
		// The bitmap fills stop at the viewport on their first export, so the first position's joint section is the one with geometry.
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ReportShowsEachPositionAndItsJointSectionDownToTheProofs(bool shortReport)
		{
			var project = CalculatedProject("DE", DowelSystemType.Fensanor);
			var builder = new ReportDataTests.ReportData { Localizer = new LocalizationService { LocalizationProvider = localization }, MeasureConverter = Units() };
			var data = builder.BuildReport(project, project.Positions.ToList(), !shortReport);
			var report = new FensanorReport { DataSource = data };
			report.ShortReport.Value = shortReport;
			report.ExportOptions.Pdf.Compressed = true;
			var file = Path.Combine(directory, "Report.pdf");
			Manager.Localize(report);
			report.CreateDocument();
			report.ExportToPdf(file);

			var lines = Lines(file);
			Assert.DoesNotContain(lines, o => o.Contains("<<"));
			Assert.Contains("1 Position 1: Ramp", lines);
			Assert.Contains("2 Position 2: Deck", lines);
			Assert.Contains("1.1.1 Dowel connection", lines);
			var connection = project.Positions.First().DesignResult.DowelConnectionResults.Single();
			var element = connection.SelectedElementResult.DowelSystemElement.GetElementName(connection.DowelConnection.TotalJointWidth, project.Country);
			Assert.Contains("Dowel element | " + element, lines);
			var proofs = data.Tables.Cast<DataTable>().Where(o => o.TableName.EndsWith("Proof") && o.Columns.Contains("Utilization_Left"))
				.SelectMany(o => o.Rows.Cast<DataRow>()).Where(o => Convert.ToInt32(o["PositionId"]) == 1).ToList();
			Assert.Equal(shortReport, !lines.Contains("1.1.6 Proofs in detail"));
			Assert.Equal(shortReport, proofs.Count == 0);
			foreach (var proof in proofs)
				Assert.Contains("Utilization | " + proof["Utilization_Left"], lines);
		}

		// the edge proof of the DND elements holds some of its values once per dowel (a list of texts): the long report shows
		// each of them on a line of its own
		[Fact]
		public void LongReportShowsTheEdgeProofsValuesPerDowel()
		{
			var project = CalculatedProject("DE", DowelSystemType.FensanorDnd);
			var builder = new ReportDataTests.ReportData { Localizer = new LocalizationService { LocalizationProvider = localization }, MeasureConverter = Units() };
			var data = builder.BuildReport(project, project.Positions.ToList(), true);
			var report = new FensanorReport { DataSource = data };
			report.ShortReport.Value = false;
			report.ExportOptions.Pdf.Compressed = true;
			var file = Path.Combine(directory, "Report.pdf");
			Manager.Localize(report);
			report.CreateDocument();
			report.ExportToPdf(file);

			var values = data.Tables.Cast<DataTable>().Where(o => o.Columns.Contains("L_1i_Left")).SelectMany(o => o.Rows.Cast<DataRow>())
				.Select(o => o["L_1i_Left"]).OfType<List<string>>().First(o => o.Count > 1);
			var lines = Lines(file);
			var at = lines.IndexOf("L_1i | " + values[0]);
			Assert.True(at >= 0);
			Assert.Equal(values.Skip(1), lines.Skip(at + 1).Take(values.Count - 1));
		}
	}
}
