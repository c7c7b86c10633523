/*
 * Builds a SQL command that creates a collective document from an embedded script. The constructor
 * loads the script, rewrites its placeholders for the Belegart, looks up localized headings in the
 * company's form texts, lets Tabellennamen rewrite the table tokens, and then binds all values as
 * named parameters. Only Belegart.RE changes placeholders and fills headings. Nothing is executed
 * here.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Common;
using DBAL.SQL.Client;
using DAL.Konfiguration;
using DAL.Konstanten;
using DAL.Stammdaten;

namespace DAL.Auftrag.DBAL 
{
	public class CreateSammelBelegCommand: SqlCommand
	{
		public CreateSammelBelegCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen, KonstantenItemView Auftragsart, Belegart _Belegart, int Auftragsnummer, int Belegnummer, DateTime Belegdatum, string Adresse, string Anschrift, string Zusatztext, string Zusatzinformation, double AbstandVorÜberschrift, int LeerzeilenZwischenPositionen, double FensterkuvertPosX, double FensterkuvertPosY, bool MitPreis, string Werbetext, double Auftragslieferwert, double Auftragsrabatt, double USTBetrag, string Währung, string USTBefreiungstext, string USTPositionen, string BruttoAuftragswerte, string PositionenXml, string UID_Nr, string Einleitungstext, FirmenStammdaten fd, int Sprache, bool BN_Preis, int _Auftragsart, int Rechnungsart, string Lieferscheine, bool MitSumme)
		{
			base.Connection = DbConnection;
			
			// If the resource name does not match an embedded file, GetManifestResourceStream
			// returns null and the StreamReader constructor throws.
			base.CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Auftragsbearbeitung.SqlScripts.Auftrag.CreateSammelBeleg.sql"),Encoding.Default).ReadToEnd();

            // These stay empty unless the RE branch fills them, and they are bound as parameters
            // either way.
            string Überschrift = "";
            string Adressbezeichnung = "";
            string Rabattbezeichnung = "";
            string Betragbezeichnung = "";

			switch (_Belegart)
			{
				case Belegart.RE:
					// Maps the generic header, position and positions tokens to their RE
					// counterparts. For any other Belegart the script keeps its placeholders.
					base.CommandText = base.CommandText.Replace("$BELEG_KOPFZEILEN$","$BELEGE_RE$");
					base.CommandText = base.CommandText.Replace("$BELEG_POSITIONEN$","$BELEGE_RE_POSITIONEN$");
                    base.CommandText = base.CommandText.Replace("$POSITIONEN$", "$AUFTRAGSPOSITIONEN$");
					
					switch (Auftragsart.Nummer)
					{
                        case 11:
                             Überschrift = fd.Konfigurationen.Formulartext(115, Sprache).Wert.Trim();
                            Betragbezeichnung = fd.Konfigurationen.Formulartext(149, Sprache).Wert.Trim();
							break;
						
						case 21:
							Überschrift = fd.Konfigurationen.Formulartext(113, Sprache).Wert.Trim();
                            Betragbezeichnung = fd.Konfigurationen.Formulartext(149, Sprache).Wert.Trim();
							break;
                            
                        case 22:
							Überschrift = fd.Konfigurationen.Formulartext(113, Sprache).Wert.Trim();
                            Betragbezeichnung = fd.Konfigurationen.Formulartext(149, Sprache).Wert.Trim();
                            break;

                        default:
                            // Any other Auftragsart chooses by the sign of Auftragslieferwert. A
                            // value of -50 yields texts 113 and 149, the same as cases 21 and 22.
                            // A value of 0 or 120 yields texts 114 and 150.
                            Überschrift= Auftragslieferwert < 0 ? fd.Konfigurationen.Formulartext(113, Sprache).Wert.Trim() : fd.Konfigurationen.Formulartext(114, Sprache).Wert.Trim();
                            Betragbezeichnung = Auftragslieferwert < 0 ? fd.Konfigurationen.Formulartext(149, Sprache).Wert.Trim() : fd.Konfigurationen.Formulartext(150, Sprache).Wert.Trim();
							break;
					}
					
					// Appends form text 100 and the document number, so with Belegnummer 4711 the
					// heading ends in "<text 100> 4711". The texts are trimmed, so these single
					// spaces are the only separators.
					Überschrift += " " + fd.Konfigurationen.Formulartext(100,Sprache).Wert.Trim() + " " + Belegnummer.ToString();
					Adressbezeichnung = fd.Konfigurationen.Formulartext(119,Sprache).Wert.Trim();
					Rabattbezeichnung = fd.Konfigurationen.Formulartext(151,Sprache).Wert.Trim();
					break;
			}
			
			// This runs after the Belegart switch, so the tokens the switch inserted are already
			// in the text it receives.
			base.CommandText = Tabellennamen.ReplaceTablenames(base.CommandText);
			
			base.Parameters.Add(new SqlParameter("@Auftragsnummer", Auftragsnummer));
            base.Parameters.Add(new SqlParameter("@Belegnummer", Belegnummer));
			base.Parameters.Add(new SqlParameter("@Belegdatum", Belegdatum));
			base.Parameters.Add(new SqlParameter("@Adresse", Adresse));
			base.Parameters.Add(new SqlParameter("@Anschrift", Anschrift));
			base.Parameters.Add(new SqlParameter("@Zusatztext", Zusatztext));
			base.Parameters.Add(new SqlParameter("@Zusatzinformation", Zusatzinformation));
			base.Parameters.Add(new SqlParameter("@Überschrift", Überschrift));
			
			base.Parameters.Add(new SqlParameter("@LeerzeilenZwischenPositionen", LeerzeilenZwischenPositionen));
			base.Parameters.Add(new SqlParameter("@FensterkuvertPosX", FensterkuvertPosX));
			base.Parameters.Add(new SqlParameter("@FensterkuvertPosY", FensterkuvertPosY));
			base.Parameters.Add(new SqlParameter("@MitPreis", MitPreis));
			base.Parameters.Add(new SqlParameter("@Werbetext", Werbetext));
			base.Parameters.Add(new SqlParameter("@Auftragsrabatt", Auftragsrabatt));
			base.Parameters.Add(new SqlParameter("@USTBetrag", USTBetrag));
			base.Parameters.Add(new SqlParameter("@Währung", Währung));
			base.Parameters.Add(new SqlParameter("@USTBefreiungstext", USTBefreiungstext));
			base.Parameters.Add(new SqlParameter("@USTPositionen", USTPositionen));
			base.Parameters.Add(new SqlParameter("@BruttoAuftragswerte", BruttoAuftragswerte));
            base.Parameters.Add(new SqlParameter("@AbstandVorÜberschrift", AbstandVorÜberschrift));

            base.Parameters.Add(new SqlParameter("@Adressbezeichnung", Adressbezeichnung));
            base.Parameters.Add(new SqlParameter("@Betragbezeichnung", Betragbezeichnung));
            base.Parameters.Add(new SqlParameter("@Rabattbezeichnung", Rabattbezeichnung));
            
            base.Parameters.Add(new SqlParameter("@UID_NR", UID_Nr));
            base.Parameters.Add(new SqlParameter("@Einleitungstext", Einleitungstext));

            base.Parameters.Add(new SqlParameter("@BN_Preis", BN_Preis));

            base.Parameters.Add(new SqlParameter("@Auftragsart", _Auftragsart));
            base.Parameters.Add(new SqlParameter("@Rechnungsart",Rechnungsart));
            
            base.Parameters.Add(new SqlParameter("@Sprache", Sprache));

            base.Parameters.Add(new SqlParameter("@Lieferscheine", Lieferscheine));
            base.Parameters.Add(new SqlParameter("@MitSumme", MitSumme));

			// The positions XML is bound with an explicit NText type, unlike the parameters above,
			// which pass only a name and a value.
			SqlParameter Param = new SqlParameter("@Positionen", SqlDbType.NText);
			
            Param.Value = PositionenXml;
			
			base.Parameters.Add(Param);
		}
	}
}
