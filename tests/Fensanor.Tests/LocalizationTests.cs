using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using torronia.Toolkit.Localization;
using Xunit;

namespace Fensanor.Tests
{
	public class LocalizationTests : IDisposable
	{
		private readonly string databaseFile = Path.Combine(Path.GetTempPath(), "Fensanor-" + Guid.NewGuid().ToString("N") + ".nlc");

		public LocalizationTests()
		{
			// the NLC schema: locales by LCID, keys with their resource type, strings per key and locale
			using (var connection = new SQLiteConnection("Data Source=" + databaseFile))
			{
				connection.Open();
				using (var command = connection.CreateCommand())
				{
					command.CommandText =
						"CREATE TABLE Locale (ID INTEGER PRIMARY KEY, LCID INTEGER);" +
						"CREATE TABLE ResourceKey (ID INTEGER PRIMARY KEY, Key TEXT, ResourceType TEXT);" +
						"CREATE TABLE StringResource (ResourceKeyID INTEGER, LocaleID INTEGER, Value TEXT);" +
						"CREATE TABLE BlobResource (ResourceKeyID INTEGER, LocaleID INTEGER, Value BLOB);" +
						"INSERT INTO Locale VALUES (1, 2057), (2, 1031);" +
						"INSERT INTO ResourceKey VALUES (1, 'Report.Title', 'S'), (2, 'Report.Footer', 'S');" +
						"INSERT INTO StringResource VALUES (1, 1, 'Calculation report'), (1, 2, 'Berechnungsbericht'), (2, 1, 'Page');";
					command.ExecuteNonQuery();
				}
			}
		}

		public void Dispose()
		{
			File.Delete(databaseFile);
		}

		[Fact]
		public void ReadsStringsOfTheCurrentCultureAndFallsBack()
		{
			var service = new LocalizationService
			{
				LocalizationProvider = new NlcLocalizationProvider(databaseFile),
				FallbackCulture = new CultureInfo("en-GB")
			};
			Assert.Equal(new[] { new CultureInfo("en-GB"), new CultureInfo("de-DE") }, service.Cultures);

			service.CurrentCulture = new CultureInfo("de-DE");

			Assert.Equal("Berechnungsbericht", service.Localize("Report.Title", "Report"));
			Assert.Equal("Page", service.Localize("Report.Footer", "Seite"));            // missing in German: fallback culture
			Assert.Equal("Default text", service.Localize("Report.Missing", "Default text"));
			Assert.Null(service.Localize("Report.Missing"));
		}
	}
}
