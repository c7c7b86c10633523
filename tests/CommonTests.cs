/*
 * Tests three shared helpers: the UID check on VAT numbers, the replacement of $…$ placeholders by
 * a company's table names, and the encrypted configuration file. The configuration test points the
 * static ConfigurationSettings at a temporary file and sets its key and root. It then writes app,
 * local and page settings and reads them back after the file is loaded again. Finally it checks
 * that a different key reads nothing.
 */
using System;
using System.IO;
using DAL.Common;
using DAL.Common.Reports;
using Xunit;

namespace MLSoft.Tests
{
	public class CommonTests
	{
		/// <summary>
		/// The ATU pair differs only in its last digit and flips from valid to invalid, so the
		/// final digit decides the result; a number as short as "DE1234" is rejected.
		/// </summary>
		[Theory]
		[InlineData("DE136695976", true)]
		[InlineData("DE 136 695 977", false)]
		[InlineData("ATU13585627", true)]
		[InlineData("ATU13585626", false)]
		[InlineData("ESQ2818015F", true)]
		[InlineData("DE1234", false)]
		public void UIDCheckValidatesTheCheckDigit(string uid, bool valid)
		{
			Assert.Equal(valid, UID.Check(uid));
		}

		[Fact]
		public void ReplaceTablenamesUsesTheCompanyTables()
		{
			// Arguments are the company prefix, then the address, article, constants and
			// text-block tables. Company tables become prefix + "_" + name, $ANSPRECHPARTNER$ is
			// built on the address table, and $KONSTANTEN$ becomes the constants table unchanged.
			var tn = new Tabellennamen("Firma3", "Adressen", "Artikel", "Konstanten", "Artikel_Textbausteine");
			Assert.Equal("SELECT * FROM Firma3_Rechnungsjournal JOIN Adressen_Ansprechpartner ON 1=1 WHERE Kennung IN (SELECT x FROM Konstanten)",
				tn.ReplaceTablenames("SELECT * FROM $RECHNUNGSJOURNAL$ JOIN $ANSPRECHPARTNER$ ON 1=1 WHERE Kennung IN (SELECT x FROM $KONSTANTEN$)"));
			// The Kopfzeilenart redirects the order placeholders: Angebot maps them to the offer
			// tables, LieferscheinVomArchiv to the archived order tables.
			Assert.Equal("Firma3_Angebote/Firma3_Angebotspositionen", tn.ReplaceTablenames("$AUFTRÄGE$/$AUFTRAGSPOSITIONEN$", Kopfzeilenart.Angebot));
			Assert.Equal("Firma3_ArchivAufträge/Firma3_ArchivAuftragspositionen", tn.ReplaceTablenames("$AUFTRÄGE$/$AUFTRAGSPOSITIONEN$", Kopfzeilenart.LieferscheinVomArchiv));
		}

		[Fact]
		public void ConfigurationSettingsKeepValuesInTheEncryptedFile()
		{
			// A new GUID in the name keeps each run on its own file.
			string file = Path.Combine(Path.GetTempPath(), "mlsoft-test-" + Guid.NewGuid() + ".config");
			ConfigurationSettings.ConfigFileName = file;
			ConfigurationSettings.CryptoKey = "Schlüssel";
			ConfigurationSettings.AppSettings.XmlRoot = "configuration/appSettings";
			ConfigurationSettings.AppSettings["Servername"] = "localhost";
			new DAL.Common.Localsettings.LocalSettings("Muster GmbH").Lagernummer = 4;
			StorablePageSettings.SetAbstandVorÜberschrift("Muster GmbH", 22.5);
			StorablePageSettings.SetFensterkuvertMargin("Muster GmbH", new System.Drawing.Point(30, 95));

			// The server name must not appear in plain text, because the stored file is encrypted
			// with CryptoKey.
			Assert.DoesNotContain("localhost", File.ReadAllText(file));
			ConfigurationSettings.ConfigFileName = file;  // reads the file anew
			Assert.Equal("localhost", ConfigurationSettings.AppSettings["Servername"]);
			Assert.Null(ConfigurationSettings.AppSettings["Benutzername"]);
			Assert.Equal(4, new DAL.Common.Localsettings.LocalSettings("Muster GmbH").Lagernummer);
			// A company with nothing stored reads -1 as its Lagernummer.
			Assert.Equal(-1, new DAL.Common.Localsettings.LocalSettings("Andere").Lagernummer);
			Assert.Equal(22.5, StorablePageSettings.GetAbstandVorÜberschrift("Muster GmbH"));
			Assert.Equal(new System.Drawing.Point(30, 95), StorablePageSettings.GetFensterkuvertMargin("Muster GmbH"));

			// With another key the stored values can no longer be read, so the lookup returns
			// null.
			ConfigurationSettings.CryptoKey = "anderer Schlüssel";
			Assert.Null(ConfigurationSettings.AppSettings["Servername"]);
			File.Delete(file);
		}
	}
}
