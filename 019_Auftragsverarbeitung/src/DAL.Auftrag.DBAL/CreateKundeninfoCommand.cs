/*
 * Closes the invoice of an order in one transaction. It reads the order header once, then fills
 * journal, customer account, open items, customer info and commissions. Each of these first
 * deletes any rows already booked under the same invoice number and then inserts fresh ones, so
 * running it again for that number replaces the booking instead of doubling it. Every statement
 * goes through Setup, which swaps the table placeholders via Tabellennamen and rebuilds the
 * parameter list on this one reused command. The small readers turn missing columns or DBNull into
 * 0, empty text, Guid.Empty or today, and any failure rolls everything back and rethrows.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Xml;
using DAL.Common;
using DBAL.SQL.Client;

namespace DAL.Auftrag.DBAL
{
	/// <summary>
	/// Schließt die Rechnung eines Auftrags ab: schreibt (in einer Transaktion, eine frühere Buchung derselben
	/// Rechnungsnummer wird ersetzt) den Eintrag im Rechnungsjournal, die Buchung auf dem Kundenkonto, den offenen
	/// Posten, die Kundeninfo (die Artikelpositionen mit Preis und Lieferwert aus dem Positionen-XML) und die
	/// Provisionen der Vertreter.
	/// </summary>
	public class CreateKundeninfoCommand : SqlCommand
	{
		/// <summary>
		/// Needed by Setup to replace the $NAME$ placeholders of every statement before it runs.
		/// </summary>
		private readonly Tabellennamen Tabellennamen;

		public CreateKundeninfoCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen)
		{
			this.Connection = DbConnection;
			// The 300 seconds apply to each statement of the transaction separately, since all of
			// them run on this command.
			this.CommandTimeout = 300;
			this.Tabellennamen = Tabellennamen;
		}

		#region Kundeninfo
		/// <param name="AuftragID">ID der Kopfzeile in $AUFTRÄGE$</param>
		/// <param name="Rechnungsnummer">Nummer der Rechnung</param>
		/// <param name="USTBetrag">Umsatzsteuer der Rechnung</param>
		/// <param name="Bruttowert">Bruttowert der Rechnung</param>
		/// <param name="Lieferdatum">Datum "bezahlt am" des Journals</param>
		/// <param name="Zahlungsdatum">Fälligkeit</param>
		/// <param name="PositionenXml">&lt;Root&gt;&lt;Pos ID Preis Lieferwert/&gt;...&lt;/Root&gt; (Zahlen im Format der Kultur)</param>
		/// <param name="Barzahlung">bar bezahlter Betrag (Barverkauf)</param>
		/// <param name="RechnungsartID">Rechnungsart</param>
		public void CreateKundeninfo(Guid AuftragID, int Rechnungsnummer, double USTBetrag, double Bruttowert, DateTime Lieferdatum,
			DateTime Zahlungsdatum, string PositionenXml, double Barzahlung, Guid RechnungsartID)
		{
			// The transaction is started on the given connection as it is; the constructor does
			// not open it.
			IDbTransaction Transaktion = this.Connection.BeginTransaction();
			try
			{
				// Because Ausführen and Lesen reuse this very command, binding the transaction
				// here puts every later statement inside it.
				this.Transaction = (System.Data.Common.DbTransaction)Transaktion;

				// The left joins keep the order even without a matching customer or order type;
				// Kundennummer is then 0 and the type text empty. If no order has this ID, Rows[0]
				// throws and the catch rolls back.
				DataRow Kopf = Lesen("SELECT a.*, ISNULL(k.Nummer, 0) AS Kundennummer, ISNULL(aa.Bezeichnung, '') AS AuftragsartBezeichnung"
					+ " FROM $AUFTRÄGE$ AS a LEFT JOIN $ADRESSEN$ AS k ON k.ID = a.KundenID LEFT JOIN $KONSTANTEN$ AS aa ON aa.ID = a.Auftragsart"
					+ " WHERE a.ID = @AuftragID", "@AuftragID", AuftragID).Rows[0];

				DateTime Rechnungsdatum = Datum(Kopf, "Rechnungsdatum");
				Guid KundenID = ID(Kopf, "KundenID");
				Guid Auftragsart = ID(Kopf, "Auftragsart");
				Guid Währung = ID(Kopf, "Währung");
				string Währungskurs = Text(Kopf, "Währungskurs");
				// Example: order type text "Rechnung", Zuname "A", Vorname empty gives
				// "Rechnung;A", because Trim drops the space left by the empty first name.
				string Buchungstext = Text(Kopf, "AuftragsartBezeichnung") + ";" + (Text(Kopf, "Zuname") + " " + Text(Kopf, "Vorname")).Trim();
				// Longer texts are cut to their first 50 characters; shorter ones stay as they
				// are.
				if (Buchungstext.Length > 50) Buchungstext = Buchungstext.Substring(0, 50);
				int Kundennummer = Convert.ToInt32(Kopf["Kundennummer"]);

				// Rechnungsjournal
				Ausführen("DELETE FROM $RECHNUNGSJOURNAL$ WHERE Rechnungsnummer = @Rechnungsnummer", "@Rechnungsnummer", Rechnungsnummer);
				// Lieferdatum is written as BezahltAm and the cash amount as Zahlung; Kredit,
				// Gewicht and LKWWert are fixed at 0, LKWCode at "0" and Status at a single space.
				Ausführen("INSERT INTO $RECHNUNGSJOURNAL$ (ID, Status, Rechnungsnummer, Rechnungsdatum, KundenID, USTBetrag, Bruttowert, Währung,"
					+ " Rechnungsart, BezahltAm, Zahlung, Skonto, BarRabatt, Abholrabatt, Zahlungsbetrag_Bar, Zahlungsbetrag_Scheck, Kredit, Bankeinzug,"
					+ " Bearbeiter, Nachname, Retourgeld, Zahlungsbedingung, Fällig, LKWCode, Gewicht, LKWWert)"
					+ " VALUES (@ID, @Status, @Rechnungsnummer, @Rechnungsdatum, @KundenID, @USTBetrag, @Bruttowert, @Währung,"
					+ " @Rechnungsart, @BezahltAm, @Zahlung, @Skonto, @BarRabatt, @Abholrabatt, @Zahlungsbetrag_Bar, @Zahlungsbetrag_Scheck, @Kredit, @Bankeinzug,"
					+ " @Bearbeiter, @Nachname, @Retourgeld, @Zahlungsbedingung, @Fällig, @LKWCode, @Gewicht, @LKWWert)",
					"@ID", Guid.NewGuid(), "@Status", " ", "@Rechnungsnummer", Rechnungsnummer, "@Rechnungsdatum", Rechnungsdatum,
					"@KundenID", KundenID, "@USTBetrag", USTBetrag, "@Bruttowert", Bruttowert, "@Währung", Währung,
					"@Rechnungsart", RechnungsartID, "@BezahltAm", Lieferdatum, "@Zahlung", Barzahlung, "@Skonto", Zahl(Kopf, "Skonto"),
					"@BarRabatt", Zahl(Kopf, "Barrabatt"), "@Abholrabatt", Zahl(Kopf, "Abholrabatt"),
					"@Zahlungsbetrag_Bar", Zahl(Kopf, "Zahlungsbetrag_Bar"), "@Zahlungsbetrag_Scheck", Zahl(Kopf, "Zahlungsbetrag_Scheck"),
					"@Kredit", 0.0, "@Bankeinzug", Zahl(Kopf, "Bankeinzug"), "@Bearbeiter", Text(Kopf, "Bearbeiter"),
					"@Nachname", Zahl(Kopf, "Nachname"), "@Retourgeld", Zahl(Kopf, "Retourgeld"), "@Zahlungsbedingung", ID(Kopf, "Zahlungsbedingung"),
					"@Fällig", Zahlungsdatum, "@LKWCode", "0", "@Gewicht", 0.0, "@LKWWert", 0.0);

				// Kundenkonto: Soll = Bruttowert, Haben = bar bezahlt
				Ausführen("DELETE FROM $KUNDENKONTEN$ WHERE Beleg_Nummer = @Rechnungsnummer", "@Rechnungsnummer", Rechnungsnummer);
				// The account is the customer number, so a missing customer books to account 0;
				// the rate is passed as the header's text value.
				Ausführen("INSERT INTO $KUNDENKONTEN$ (ID, Konto, Beleg_Datum, Beleg_Nummer, AuftragsartID, Text, WährungID, Auftragswert, Kurs, Soll, Haben)"
					+ " VALUES (@ID, @Konto, @Beleg_Datum, @Beleg_Nummer, @AuftragsartID, @Text, @WährungID, @Auftragswert, @Kurs, @Soll, @Haben)",
					"@ID", Guid.NewGuid(), "@Konto", Kundennummer, "@Beleg_Datum", Rechnungsdatum, "@Beleg_Nummer", Rechnungsnummer,
					"@AuftragsartID", Auftragsart, "@Text", Buchungstext, "@WährungID", Währung, "@Auftragswert", Bruttowert,
					"@Kurs", Währungskurs, "@Soll", Bruttowert, "@Haben", Barzahlung);

				// offener Posten
				Ausführen("DELETE FROM $OFFENEPOSTEN$ WHERE Beleg_Nummer = @Rechnungsnummer", "@Rechnungsnummer", Rechnungsnummer);
				// Same values as the account posting, plus Bezahlt set to the invoice date,
				// Mahnzahl 0 and the due date from Zahlungsdatum.
				Ausführen("INSERT INTO $OFFENEPOSTEN$ (ID, Konto, Beleg_Datum, Beleg_Nummer, AuftragsartID, Text, WährungID, Auftragswert, Kurs, Soll, Haben,"
					+ " Bezahlt, Zahlung, Mahnzahl, Fällig)"
					+ " VALUES (@ID, @Konto, @Beleg_Datum, @Beleg_Nummer, @AuftragsartID, @Text, @WährungID, @Auftragswert, @Kurs, @Soll, @Haben,"
					+ " @Bezahlt, @Zahlung, @Mahnzahl, @Fällig)",
					"@ID", Guid.NewGuid(), "@Konto", Kundennummer, "@Beleg_Datum", Rechnungsdatum, "@Beleg_Nummer", Rechnungsnummer,
					"@AuftragsartID", Auftragsart, "@Text", Buchungstext, "@WährungID", Währung, "@Auftragswert", Bruttowert,
					"@Kurs", Währungskurs, "@Soll", Bruttowert, "@Haben", Barzahlung, "@Bezahlt", Rechnungsdatum, "@Zahlung", Barzahlung,
					"@Mahnzahl", 0, "@Fällig", Zahlungsdatum);

				// Kundeninfo: die Artikelpositionen der Rechnung
				Ausführen("DELETE FROM $KUNDENINFO$ WHERE Rechnungsnummer = @Rechnungsnummer", "@Rechnungsnummer", Rechnungsnummer);
				XmlDocument Positionen = new XmlDocument();
				// Malformed XML throws here, which rolls back the journal and account rows already
				// written.
				Positionen.LoadXml(PositionenXml);
				foreach (XmlElement Pos in Positionen.DocumentElement.SelectNodes("Pos"))
				{
					// new Guid throws if a Pos has no ID attribute or a malformed one, again
					// rolling back everything.
					DataTable t = Lesen("SELECT ap.*, ISNULL(a.Artikelnummer, '') AS Artikelnummer FROM $AUFTRAGSPOSITIONEN$ AS ap"
						+ " LEFT JOIN $ARTIKEL$ AS a ON a.ID = ap.ArtikelID WHERE ap.ID = @ID", "@ID", new Guid(Pos.GetAttribute("ID")));
					// Positions that no longer exist or carry no article (text lines) get no
					// customer info row.
					if (t.Rows.Count == 0 || ID(t.Rows[0], "ArtikelID") == Guid.Empty) continue;
					DataRow ap = t.Rows[0];
					// Unit price and position value come from the XML, not from the position row;
					// the quantity is the delivered amount, the currency column gets at most the
					// first three characters of the rate text, and Garantie is always false.
					Ausführen("INSERT INTO $KUNDENINFO$ (ID, KundenID, Rechnungsnummer, Rechnungsdatum, Bezeichnung, Menge, Währung, Einzelpreis, Positionswert,"
						+ " Lieferscheinnummer, Positionsnummer, Artikelnummer, Garantie, Konditionenrabatt, Sonderrabatt, Auftragsart, Rechnungsart)"
						+ " VALUES (@ID, @KundenID, @Rechnungsnummer, @Rechnungsdatum, @Bezeichnung, @Menge, @Währung, @Einzelpreis, @Positionswert,"
						+ " @Lieferscheinnummer, @Positionsnummer, @Artikelnummer, @Garantie, @Konditionenrabatt, @Sonderrabatt, @Auftragsart, @Rechnungsart)",
						"@ID", Guid.NewGuid(), "@KundenID", KundenID, "@Rechnungsnummer", Rechnungsnummer, "@Rechnungsdatum", Rechnungsdatum,
						"@Bezeichnung", Text(ap, "Text"), "@Menge", Zahl(ap, "Liefermenge"), "@Währung", Währungskurs.Length > 3 ? Währungskurs.Substring(0, 3) : Währungskurs,
						"@Einzelpreis", Betrag(Pos, "Preis"), "@Positionswert", Betrag(Pos, "Lieferwert"),
						"@Lieferscheinnummer", Ganzzahl(Kopf, "Lieferscheinnummer"), "@Positionsnummer", Ganzzahl(ap, "Positionsnummer"),
						"@Artikelnummer", Text(ap, "Artikelnummer"), "@Garantie", false, "@Konditionenrabatt", Zahl(ap, "Konditionenrabatt"),
						"@Sonderrabatt", Zahl(ap, "Sonderrabatt"), "@Auftragsart", Auftragsart, "@Rechnungsart", RechnungsartID);
				}

				// Provisionen je Vertreter und Artikel (Provision der Position in Prozent vom Positionswert)
				Ausführen("DELETE FROM $PROVISIONEN$ WHERE Rechnungsnummer = @Rechnungsnummer", "@Rechnungsnummer", Rechnungsnummer);
				// Sorting by representative and article lets the first-seen order of keys below
				// follow that sort.
				DataTable Provisionen = Lesen("SELECT ap.Vertreter1, ap.ArtikelID, ap.Preis, ap.Liefermenge,"
					+ " ap.Verrechnungsmenge, ap.Konditionenrabatt, ap.Sonderrabatt,"
					+ " ap.Biersteuer, ap.Provision"
					+ " FROM $AUFTRAGSPOSITIONEN$ AS ap WHERE ap.Auftrag = @AuftragID AND ap.Vertreter1 IS NOT NULL"
					+ " AND ap.Vertreter1 <> '00000000-0000-0000-0000-000000000000' AND ap.ArtikelID IS NOT NULL"
					+ " AND ap.ArtikelID <> '00000000-0000-0000-0000-000000000000'"
					+ " ORDER BY ap.Vertreter1, ap.ArtikelID", "@AuftragID", AuftragID);
				// Summen maps "representative|article" to a pair of sums (position value,
				// commission); Schlüssel keeps the keys in the order first met so the inserts
				// follow the query order.
				Hashtable Summen = new Hashtable();
				ArrayList Schlüssel = new ArrayList();
				foreach (DataRow p in Provisionen.Rows)
				{
					// The value is computed from price, quantities, discounts and beer tax by
					// Position.Positionswert, not read from the XML.
					double Wert = Position.Positionswert(Zahl(p, "Preis"), Zahl(p, "Liefermenge"), Zahl(p, "Verrechnungsmenge"),
						Zahl(p, "Konditionenrabatt"), Zahl(p, "Sonderrabatt"), Zahl(p, "Biersteuer"));
					string k = ID(p, "Vertreter1").ToString() + "|" + ID(p, "ArtikelID").ToString();
					double[] s = (double[])Summen[k];
					if (s == null)
					{
						s = new double[2];
						Summen[k] = s;
						Schlüssel.Add(k);
					}
					s[0] += Wert;
					// Example: a value of 200 with Provision 5 adds 10 to the commission sum.
					s[1] += Wert * Zahl(p, "Provision") / 100;
				}
				foreach (string k in Schlüssel)
				{
					double[] s = (double[])Summen[k];
					double Positionswert = s[0];
					// Rounding happens only on the summed commission, so per-line rounding
					// differences do not add up; the position value stays unrounded.
					double Provision = DAL.Auftrag.Betrag.Round(s[1]);
					// Only the representative part of the key is stored, so two articles of one
					// representative give two rows with the same VertreterID.
					Ausführen("INSERT INTO $PROVISIONEN$ (ID, VertreterID, KundenID, Rechnungsnummer, Rechnungsdatum, Provision, Positionswert, WährungID)"
						+ " VALUES (@ID, @VertreterID, @KundenID, @Rechnungsnummer, @Rechnungsdatum, @Provision, @Positionswert, @WährungID)",
						"@ID", Guid.NewGuid(), "@VertreterID", new Guid(k.Split('|')[0]), "@KundenID", KundenID, "@Rechnungsnummer", Rechnungsnummer,
						"@Rechnungsdatum", Rechnungsdatum, "@Provision", Provision, "@Positionswert", Positionswert, "@WährungID", Währung);
				}

				Transaktion.Commit();
			}
			catch
			{
				// After the rollback the original exception is rethrown unchanged.
				Transaktion.Rollback();
				throw;
			}
			finally
			{
				// Runs on success and failure, so the reused command is never left bound to a
				// finished transaction.
				this.Transaction = null;
			}
		}
		#endregion

		#region Hilfsfunktionen
		private void Setup(string Sql, object[] Parameter)
		{
			this.CommandText = this.Tabellennamen.ReplaceTablenames(Sql);
			this.Parameters.Clear();
			// Parameter holds alternating name and value; a trailing name without value is ignored
			// because i + 1 must stay below the length.
			for (int i = 0; i + 1 < Parameter.Length; i += 2)
				this.Parameters.Add(new SqlParameter((string)Parameter[i], Parameter[i + 1]));
		}

		private void Ausführen(string Sql, params object[] Parameter)
		{
			Setup(Sql, Parameter);
			this.ExecuteNonQuery();
		}

		private DataTable Lesen(string Sql, params object[] Parameter)
		{
			Setup(Sql, Parameter);
			DataTable t = new DataTable();
			// Load reads all rows, and the using closes the reader before the next statement runs
			// on the same connection.
			using (IDataReader r = this.ExecuteReader())
				t.Load(r);
			return t;
		}

		private static object Wert(DataRow dr, string Spalte)
		{
			// A column missing from the result gives DBNull, so the readers below return defaults
			// instead of throwing.
			return dr.Table.Columns.Contains(Spalte) ? dr[Spalte] : DBNull.Value;
		}

		private static double Zahl(DataRow dr, string Spalte)
		{
			object o = Wert(dr, Spalte);
			return o == DBNull.Value ? 0.0 : Convert.ToDouble(o);
		}

		private static int Ganzzahl(DataRow dr, string Spalte)
		{
			object o = Wert(dr, Spalte);
			return o == DBNull.Value ? 0 : Convert.ToInt32(o);
		}

		private static string Text(DataRow dr, string Spalte)
		{
			// DBNull turns into an empty string here.
			return Wert(dr, Spalte).ToString();
		}

		private static Guid ID(DataRow dr, string Spalte)
		{
			object o = Wert(dr, Spalte);
			// Anything that is not a Guid, including DBNull, becomes Guid.Empty.
			return o is Guid ? (Guid)o : Guid.Empty;
		}

		private static DateTime Datum(DataRow dr, string Spalte)
		{
			object o = Wert(dr, Spalte);
			// A missing or null date falls back to today.
			return o is DateTime ? (DateTime)o : DateTime.Today;
		}

		/// <summary>
		/// Ein Betrag des Positionen-XML: mit ToString() der aktuellen Kultur geschrieben.
		/// </summary>
		private static double Betrag(XmlElement Pos, string Attribut)
		{
			string s = Pos.GetAttribute(Attribut);
			double d;
			// The current culture is tried first, then the invariant one, else 0; under a German
			// culture "1,5" parses here as 1.5, while "1.5" fails here and is read as 1.5 by the
			// invariant try.
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return d;
			if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
			return 0.0;
		}
		#endregion
	}
}
