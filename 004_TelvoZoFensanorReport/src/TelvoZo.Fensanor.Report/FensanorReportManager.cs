/*
 * Builds order-list, short, long and detail reports for a project's selected positions and writes
 * them to PDF or XLSX files. Each public method loads the logo, builds the report data through a
 * row builder that has its own localization service (en-GB fallback), sets parameters and export
 * options, puts the logo in place, replaces <<key>> tokens throughout the report tree, renders and
 * exports. Localization must run before CreateDocument, because rendering uses the text the
 * controls hold at that moment. The PDF methods for the short, long and detail reports can also
 * render a separate title page and insert its first page in front.
 */
using torronia.Toolkit.Localization;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using DevExpress.XtraReports.UI;

using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;

using DowelProofReports;
using ExpansionJointReports;
using ReportingCore;

namespace TelvoZo.Fensanor.Report {
	public partial class FensanorReportManager {

		/// <summary>
		/// Matches "&lt;&lt;", one or more non-whitespace characters and "&gt;&gt;", and captures
		/// the key in group 1. Because \S+ is greedy, "&lt;&lt;a&gt;&gt;&lt;&lt;b&gt;&gt;" with no
		/// whitespace between the tokens is one match with the key "a&gt;&gt;&lt;&lt;b".
		/// </summary>
		private static readonly Regex s_regexLocalize;

		static FensanorReportManager() {
			s_regexLocalize = new Regex(@"\<\<(\S+)\>\>");
		}

		/// <summary>
		/// Create an PDF report.
		/// </summary>
		public static void CreatePdfOrderListReport(string fileName, FensanorProject project, ICollection<ProjectPosition> includedPositions, MeasureConverter measureConverter, ILocalizationProvider localizationProvider, Version version) {
			
			// The logo bitmap is disposed when the using block ends, so the report has to be
			// rendered and exported inside the block while the image is still valid.
			using (var imgLogo = LoadResourceImage("ImgFrankLogo")) {
				
				// The report and its data source each get their own LocalizationService, both
				// built with the same provider, culture and en-GB fallback.
				var report = new OrderListReport(new LocalizationService {
					LocalizationProvider = localizationProvider,
					FallbackCulture = new CultureInfo("en-GB"),
					CurrentCulture = localizationProvider.CurrentCulture
				});
				
				// data source
				ProjectReportBase reportDataSource = new ExpansionJointOrderListReport {
					Localizer = new LocalizationService {
						LocalizationProvider = localizationProvider,
						FallbackCulture = new CultureInfo("en-GB"),
						CurrentCulture = localizationProvider.CurrentCulture
					}
				};
				
				// The converter is assigned before BuildReportData runs, so it is in place while
				// the rows are built.
				reportDataSource.MeasureConverter = measureConverter;
				
				// generieren
				report.DataSource = reportDataSource.BuildReportData(project, includedPositions);
				
				// Parameter
				report.ParamAppVersion.Value = version.ToString(3);
				// The development flag is set to false in every export method that sets it.
				report.ParamIsDevVersion.Value = false;
				
				// document properties
				report.ExportOptions.Pdf.DocumentOptions.Application = String.Format("Fabrikam Fensanor {0}", version.ToString(3));
				report.ExportOptions.Pdf.DocumentOptions.Author = project.CompanyData.ContactPerson;
				report.ExportOptions.Pdf.DocumentOptions.Subject = project.ProjectName;
				report.ExportOptions.Pdf.DocumentOptions.Title = project.ProjectName;
				
				// properties
				report.ExportOptions.Pdf.Compressed = true;
				// Images are re-encoded as low-quality JPEG to make the PDF smaller; the short
				// report leaves this setting alone.
				report.ExportOptions.Pdf.ConvertImagesToJpeg = true;
				report.ExportOptions.Pdf.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Low;
				
				// logo setzen
				var logo = report.FindControl("xrPictureBoxLogo", false) as XRPictureBox;
				// If the layout has no control of that name, or the control is not an
				// XRPictureBox, the report is produced without a logo.
				if (logo != null)
					logo.Image = imgLogo;
				
				// localize
				LocalizeReport(report, localizationProvider);
				
				// export pdf
				report.CreateDocument();
				// CreateDocument renders the pages from the localized layout and data; the export
				// writes those rendered pages.
				report.ExportToPdf(fileName);
			}
		}
		
		/// <summary>
		/// Create an XLS report.
		/// </summary>
		public static void CreateXlsOrderListReport(string fileName, FensanorProject project, ICollection<ProjectPosition> includedPositions, MeasureConverter measureConverter, ILocalizationProvider localizationProvider, Version version) {
			
			// Uses the same pipeline as the PDF order list, but sets no document properties and
			// writes an XLSX file through the Xlsx options.
			using (var imgLogo = LoadResourceImage("ImgFrankLogo")) {
				
				var report = new OrderListReport(new LocalizationService {
					LocalizationProvider = localizationProvider,
					FallbackCulture = new CultureInfo("en-GB"),
					CurrentCulture = localizationProvider.CurrentCulture
				});
				
				// data source
				ProjectReportBase reportDataSource = new ExpansionJointOrderListReport {
					Localizer = new LocalizationService {
						LocalizationProvider = localizationProvider,
						FallbackCulture = new CultureInfo("en-GB"),
						CurrentCulture = localizationProvider.CurrentCulture
					}
				};
				
				reportDataSource.MeasureConverter = measureConverter;
				
				// generieren
				report.DataSource = reportDataSource.BuildReportData(project, includedPositions);
				
				// Parameter
				report.ParamAppVersion.Value = version.ToString(3);
				report.ParamIsDevVersion.Value = false;
				
				// properties
				report.ExportOptions.Xlsx.ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFile;
				// SingleFile mode puts the whole document into one workbook instead of one file
				// per page.
				report.ExportOptions.Xlsx.ShowGridLines = false;
				
				// logo setzen
				var logo = report.FindControl("xrPictureBoxLogo", false) as XRPictureBox;
				if (logo != null)
					logo.Image = imgLogo;
				
				
				// localize
				LocalizeReport(report, localizationProvider);
				
				// export xlsx
				report.CreateDocument();
				// Writes XLSX format whatever extension fileName has.
				report.ExportToXlsx(fileName);
			}
		}

		/// <summary>
		/// Create an PDF Single Report
		/// </summary>
		public static void CreatePdfShortReport(string fileName, FensanorProject project, ICollection<ProjectPosition> includedPositions, MeasureConverter measureConverter, ILocalizationProvider localizationProvider, Version version, bool includeTitlePage) {

			// Short report: a FensanorReport fed by DowelProofRowBuilder with false as the third
			// BuildReport argument and the ShortReport parameter set to true.
			using (var imgLogo = LoadResourceImage("ImgFrankLogo")) {

				var report = new FensanorReport();

				var reportDataSource = new DowelProofRowBuilder {
					Localizer = new LocalizationService {
						LocalizationProvider = localizationProvider,
						FallbackCulture = new CultureInfo("en-GB"),
						CurrentCulture = localizationProvider.CurrentCulture
					}
				};

				reportDataSource.MeasureConverter = measureConverter;

				// generieren
				var dataSet = reportDataSource.BuildReport(project, includedPositions, false);
				// The long and detail reports pass true here.
				report.DataSource = dataSet;

				// Parameter
				report.ShortReport.Value = true;
				report.ParamAppVersion.Value = version.ToString(3);
				report.ParamIsDevVersion.Value = false;

				// document properties
				report.ExportOptions.Pdf.DocumentOptions.Application = String.Format("Fabrikam Fensanor {0}", version.ToString(3));
				report.ExportOptions.Pdf.DocumentOptions.Author = project.CompanyData.ContactPerson;
				report.ExportOptions.Pdf.DocumentOptions.Subject = project.ProjectName;
				report.ExportOptions.Pdf.DocumentOptions.Title = project.ProjectName;

				// properties
				report.ExportOptions.Pdf.Compressed = true;

				// logo setzen
				var logo = report.FindControl("xrPictureBoxLogo", false) as XRPictureBox;
				if (logo != null)
					logo.Image = imgLogo;

				// localize
				LocalizeReport(report, localizationProvider);

				// export pdf
				report.CreateDocument();

				// The title page is rendered only after the main document exists. It binds to the
				// same data source, is localized on its own, and only its first page is kept; any
				// further pages it renders are dropped.
				if (includeTitlePage) {
					var titlePage = new TitlePageReport {
						DataSource = report.DataSource
					};

					logo = titlePage.FindControl("xrPictureBoxLogo", false) as XRPictureBox;
					if (logo != null)
						logo.Image = imgLogo;

					// localize
					LocalizeReport(titlePage, localizationProvider);

					// dummy für seite
					titlePage.CreateDocument();

					// Inserting at index 0 puts the title page in front of the already rendered
					// report pages before export.
					report.Pages.Insert(0, titlePage.Pages[0]);
				}

				// Export comes after the page insertion, so the title page is part of the file.
				report.ExportToPdf(fileName);
			}
		}
		
		/// <summary>
		/// Create an PDF Report.
		/// </summary>
		public static void CreatePdfLongReport(string fileName, FensanorProject project, ICollection<ProjectPosition> includedPositions, MeasureConverter measureConverter, ILocalizationProvider localizationProvider, Version version, bool includeTitlePage) {
			
			// Same as the short report, except BuildReport gets true, ShortReport is false and
			// images are converted to JPEG.
			using (var imgLogo = LoadResourceImage("ImgFrankLogo")) {
				
				var report = new FensanorReport();
				
				var reportDataSource = new DowelProofRowBuilder {
					Localizer = new LocalizationService {
						LocalizationProvider = localizationProvider,
						FallbackCulture = new CultureInfo("en-GB"),
						CurrentCulture = localizationProvider.CurrentCulture
					}
				};
				
				reportDataSource.MeasureConverter = measureConverter;
				
				// generieren
				var dataSet = reportDataSource.BuildReport(project, includedPositions, true);
				report.DataSource = dataSet;
				
				// Parameter
				report.ShortReport.Value = false;
				report.ParamAppVersion.Value = version.ToString(3);
				report.ParamIsDevVersion.Value = false;
				
				// document properties
				report.ExportOptions.Pdf.DocumentOptions.Application = String.Format("Fabrikam Fensanor {0}", version.ToString(3));
				report.ExportOptions.Pdf.DocumentOptions.Author = project.CompanyData.ContactPerson;
				report.ExportOptions.Pdf.DocumentOptions.Subject = project.ProjectName;
				report.ExportOptions.Pdf.DocumentOptions.Title = project.ProjectName;
				
				// properties
				report.ExportOptions.Pdf.Compressed = true;
				report.ExportOptions.Pdf.ConvertImagesToJpeg = true;
				report.ExportOptions.Pdf.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Low;

				// logo setzen
				var logo = report.FindControl("xrPictureBoxLogo", false) as XRPictureBox;
				if (logo != null)
					logo.Image = imgLogo;

				// localize
				LocalizeReport(report, localizationProvider);
				
				// export pdf
				report.CreateDocument();
				
				if (includeTitlePage) {
					var titlePage = new TitlePageReport {
						DataSource = report.DataSource
					};

					logo = titlePage.FindControl("xrPictureBoxLogo", false) as XRPictureBox;
					if (logo != null)
						logo.Image = imgLogo;
					
					// localize
					LocalizeReport(titlePage, localizationProvider);
					
					// dummy für seite
					titlePage.CreateDocument();
					
					report.Pages.Insert(0, titlePage.Pages[0]);
				}

				report.ExportToPdf(fileName);
			}
		}
		
		/// <summary>
		/// Create an PDF Report.
		/// </summary>
		public static void CreatePdfDetailReport(string fileName, FensanorProject project, ICollection<ProjectPosition> includedPositions, MeasureConverter measureConverter, ILocalizationProvider localizationProvider, Version version, bool includeTitlePage) {
			
			// Same as the long report, but ParamAppVersion and ParamIsDevVersion are not set, so
			// they keep the values the report layout defines.
			using (var imgLogo = LoadResourceImage("ImgFrankLogo")) {
				
				var report = new FensanorReport();
				
				var reportDataSource = new DowelProofRowBuilder {
					Localizer = new LocalizationService {
						LocalizationProvider = localizationProvider,
						FallbackCulture = new CultureInfo("en-GB"),
						CurrentCulture = localizationProvider.CurrentCulture
					}
				};
				
				reportDataSource.MeasureConverter = measureConverter;
				
				// generieren
				var dataSet = reportDataSource.BuildReport(project, includedPositions, true);
				report.DataSource = dataSet;
				
				// Parameter
				report.ShortReport.Value = false;
				
				// document properties
				report.ExportOptions.Pdf.DocumentOptions.Application = String.Format("Fabrikam Fensanor {0}", version.ToString(3));
				report.ExportOptions.Pdf.DocumentOptions.Author = project.CompanyData.ContactPerson;
				report.ExportOptions.Pdf.DocumentOptions.Subject = project.ProjectName;
				report.ExportOptions.Pdf.DocumentOptions.Title = project.ProjectName;
				
				// properties
				report.ExportOptions.Pdf.Compressed = true;
				report.ExportOptions.Pdf.ConvertImagesToJpeg = true;
				report.ExportOptions.Pdf.ImageQuality = DevExpress.XtraPrinting.PdfJpegImageQuality.Low;

				// logo setzen
				var logo = report.FindControl("xrPictureBoxLogo", false) as XRPictureBox;
				if (logo != null)
					logo.Image = imgLogo;

				// localize
				LocalizeReport(report, localizationProvider);
				
				// export pdf
				report.CreateDocument();
				
				if (includeTitlePage) {
					var titlePage = new TitlePageReport {
						DataSource = report.DataSource
					};

					logo = titlePage.FindControl("xrPictureBoxLogo", false) as XRPictureBox;
					if (logo != null)
						logo.Image = imgLogo;
					
					// localize
					LocalizeReport(titlePage, localizationProvider);
					
					// dummy für seite
					titlePage.CreateDocument();
					
					report.Pages.Insert(0, titlePage.Pages[0]);
				}

				report.ExportToPdf(fileName);
			}
		}

		/// <summary>
		/// Lädt ein Bild aus den Ressourcen.
		/// </summary>
		private static Image LoadResourceImage(string resourceName) {
			// GetObject returns null for an unknown resource name, and the MemoryStream
			// constructor then throws ArgumentNullException. A resource that is not a byte array
			// throws InvalidCastException at the cast.
			using (var stream = new MemoryStream((byte[])Properties.Resources.ResourceManager.GetObject(resourceName)))
			using (var image = Image.FromStream(stream)) {
				// Image.FromStream needs its stream open for the image's lifetime, so a Bitmap
				// copy is returned. That lets the stream and the decoded image be disposed here,
				// and the caller owns and disposes the copy.
				return new Bitmap(image);
			}
		}
		
		/// <summary>
		/// Localize the given report.
		/// </summary>
		protected static void LocalizeReport(XtraReport report, ILocalizationProvider localizationProvider) {
			// The report bookmark is localized first, then each band. Subreports re-enter this
			// method, so nested reports are handled the same way.
			report.Bookmark = LocalizeString(report.Bookmark, localizationProvider);

			foreach (Band band in report.Bands)
				LocalizeBand(band, localizationProvider);
		}

		/// <summary>
		/// Localize the given band.
		/// </summary>
		private static void LocalizeBand(Band band, ILocalizationProvider localizationProvider) {
			// The exact type check means only DetailReportBand itself is walked into, not its
			// subclasses. The band's own controls are still processed afterwards.
			if (band.GetType() == typeof(DetailReportBand)) {
				foreach (Band subBand in (band as DetailReportBand).Bands)
					LocalizeBand(subBand, localizationProvider);
			}

			foreach (XRControl control in band) {
				// A subreport is localized as a whole report through its ReportSource, not as a
				// plain control.
				if (control.GetType() == typeof(XRSubreport))
					LocalizeReport((control as XRSubreport).ReportSource, localizationProvider);
				else
					LocalizeControl(control, localizationProvider);
			}
		}

		/// <summary>
		/// Localize the given control: its text and bookmark, then its child controls (rows, cells, sub-reports).
		/// </summary>
		private static void LocalizeControl(XRControl control, ILocalizationProvider localizationProvider) {
			// Text and Bookmark go through the same token replacement; other control properties
			// are left unchanged.
			control.Text = LocalizeString(control.Text, localizationProvider);
			control.Bookmark = LocalizeString(control.Bookmark, localizationProvider);

			// Walks the whole control tree, so in a table the text of table, row and cell is each
			// localized.
			foreach (XRControl child in control.Controls) {
				if (child.GetType() == typeof(XRSubreport))
					LocalizeReport((child as XRSubreport).ReportSource, localizationProvider);
				else
					LocalizeControl(child, localizationProvider);
			}
		}

		/// <summary>
		/// Eigentliche Lokalisierungsmethode (<<xxx.yyy>> werden ersetzt).
		/// </summary>
		private static string LocalizeString(string text, ILocalizationProvider localizationProvider) {
			// A new service is built for every string, using the same settings as the ones built
			// for the data sources.
			var localizationService = new LocalizationService {
				LocalizationProvider = localizationProvider,
				FallbackCulture = new CultureInfo("en-GB"),
				CurrentCulture = localizationProvider.CurrentCulture
			};

			var result = text;

			// Null or empty text is returned unchanged, so controls without text skip the regex.
			if (String.IsNullOrEmpty(text))
				return result;

			// For "<<Report.Title>> - <<Report.Date>>" the keys "Report.Title" and "Report.Date"
			// are looked up in turn. A key whose lookup gives null or an empty string leaves its
			// token visible in the output.
			foreach (Match match in s_regexLocalize.Matches(text)) {
				// The lookup result is cast to string, so a non-string value throws
				// InvalidCastException.
				var localized = (string)localizationService.Localize(match.Groups[1].Value);

				if (String.IsNullOrEmpty(localized))
					continue;

				// Replace changes every occurrence of the token, so a key that appears twice is
				// replaced on its first match, and the second match finds nothing left to replace.
				result = result.Replace(match.Value, localized);
			}

			return result;
		}
		
		/// <summary>
		/// Maskiert einen Text für die Verwendung in RTF.
		/// </summary>
		private static string EscapeRtfText(string text) {
			// Builds RTF-escaped text character by character; null text throws
			// NullReferenceException at text.Length.
			var v = new StringBuilder();

			for (int w = 0; w < text.Length; w++) {
				var x = text[w];

				// Backslash and braces are control characters in RTF, so each one gets a leading
				// backslash, for example "{" becomes "\{".
				if (x == '\\' || x == '{' || x == '}') {
					v.Append(String.Concat(@"\", x.ToString()));
				} else if (x > 127) {
					v.Append(String.Concat(@"\u", Convert.ToUInt32(x).ToString(), "?"));
				} else {
					v.Append(x);
				}
			}

			return v.ToString();
		}
	}
}
