/*
 * Holds the actual table names of one company's database and fills $NAME$ placeholders in text
 * with them. The constructor derives every name once from a company table prefix plus four table
 * names passed in; the fields are readonly, so they stay fixed afterwards. ReplaceTablenames
 * substitutes each placeholder with its field. The overload taking a Kopfzeilenart first redirects
 * the generic order placeholders to those of the chosen document kind and then runs the same
 * substitution.
 */
using System;

namespace DAL.Common
{
	public class Tabellennamen
	{
		#region Datenbank Kunde
		/// <summary>
		/// Adressen is set verbatim from the address table argument; Ansprechpartner and
		/// Aktivitäten take that name plus a suffix rather than the company prefix.
		/// </summary>
		public readonly string Adressen;
		public readonly string Ansprechpartner;
		public readonly string Aktivitäten;
		public readonly string Rechnungsanschriften;

		/// <summary>
		/// Artikel is set verbatim from the article table argument; the others in this group are
		/// prefix-based. Artikelbatchnummer and ArtikelbatchnummerNEU differ only in the
		/// underscore: prefix + "_Artikel_Batchnummer" versus prefix + "_ArtikelBatchnummer".
		/// </summary>
		public readonly string Artikel;
		public readonly string Artikelzusatzdaten;
		public readonly string Artikelbatchnummer;
		public readonly string ArtikelbatchnummerNEU;
		public readonly string Artikelstaffelpreise;
		public readonly string Artikelfremdsprache;
		public readonly string Stücklängen;
		public readonly string Einkaufspreise;
		public readonly string Preislisten;

		/// <summary>
		/// The suffixes differ from the placeholder names: $KUNDENZUSATZDATEN$ becomes prefix +
		/// "_Kundendaten", and likewise for suppliers and staff.
		/// </summary>
		public readonly string Kundenzusatzdaten;
		public readonly string Lieferantenzusatzdaten;
		public readonly string Mitarbeiterzusatzdaten;

		public readonly string Einkaufskonditionen;
		public readonly string Verkaufskonditionen;
		public readonly string Vertreterprovisionen;

		/// <summary>
		/// Both are taken verbatim from constructor arguments, not built from the prefix.
		/// </summary>
		public readonly string Konstanten;
		public readonly string Textbausteine;

		public readonly string Berechtigungen;

		/// <summary>
		/// These order, quote and material tables, with their archive tables, are the targets that
		/// the Kopfzeilenart overload of ReplaceTablenames switches between.
		/// </summary>
		public readonly string Aufträge;
		public readonly string Auftragspositionen;
		public readonly string ArchivAufträge;
		public readonly string ArchivAuftragspositionen;
		public readonly string Angebote;
		public readonly string Angebotspositionen;
		public readonly string ArchivAngebote;
		public readonly string ArchivAngebotspositionen;
		public readonly string Material;
		public readonly string Materialpositionen;

		public readonly string Bestellvorschlag;
		public readonly string Bestellungen;
		public readonly string Bestellungspositionen;

		public readonly string Kundeninfo;
		
		public readonly string Rechnungsjournal;
		public readonly string Kundenkonten;
		public readonly string OffenePosten;
		public readonly string Provisionen;
		public readonly string Programmeinstellungen;
		
		/// <summary>
		/// There is one header table and one positions table for each document suffix BE, AN, AB,
		/// LI and RE. The position placeholders put the suffix first, so $BELEGE_BE_POSITIONEN$
		/// fills Belege_Positionen_BE.
		/// </summary>
		public readonly string Belege_BE;
		public readonly string Belege_AN;
		public readonly string Belege_AB;
		public readonly string Belege_LI;
		public readonly string Belege_RE;
		
		public readonly string Belege_Positionen_BE;
		public readonly string Belege_Positionen_AN;
		public readonly string Belege_Positionen_AB;
		public readonly string Belege_Positionen_LI;
		public readonly string Belege_Positionen_RE;

		public readonly string Lagermengen;
		public readonly string Lagerbewegungen;
		public readonly string Inventur;

		public readonly string SpeditionKopfDaten;
		#endregion Datenbank Kunde

		/// <summary>
		/// Builds each name once: with prefix "F1", Aufträge becomes "F1_Aufträge", and with
		/// address table "ADR", Ansprechpartner becomes "ADR_Ansprechpartner". A null argument
		/// concatenates as an empty string, so a null prefix gives names such as "_Aufträge", while
		/// null verbatim arguments leave those fields null.
		/// </summary>
		public Tabellennamen
		(
			string FirmenTabellenPräfix,
			string Adresstabelle,
			string Artikeltabelle,
			string Konstantentabelle,
			string Textbausteintabelle
		)
		{
			Adressen						= Adresstabelle;
			Ansprechpartner					= Adresstabelle					+ "_Ansprechpartner";
			Aktivitäten						= Adresstabelle					+ "_Aktivitäten";
			Rechnungsanschriften			= FirmenTabellenPräfix			+ "_Rechnungsanschriften";

			Artikel							= Artikeltabelle;
			Artikelzusatzdaten				= FirmenTabellenPräfix			+ "_Artikel_Zusatzdaten";
			Artikelbatchnummer				= FirmenTabellenPräfix			+ "_Artikel_Batchnummer";
			ArtikelbatchnummerNEU			= FirmenTabellenPräfix			+ "_ArtikelBatchnummer";
			Artikelstaffelpreise			= FirmenTabellenPräfix			+ "_Artikel_Staffelpreise";
			Artikelfremdsprache				= FirmenTabellenPräfix			+ "_Artikel_Fremdsprache";
			Stücklängen						= FirmenTabellenPräfix			+ "_Stücklängen";
			Einkaufspreise					= FirmenTabellenPräfix			+ "_Artikel_Einkaufspreise";
			Preislisten						= FirmenTabellenPräfix			+ "_Artikel_Preislisten";

			Kundenzusatzdaten				= FirmenTabellenPräfix			+ "_Kundendaten";
			Lieferantenzusatzdaten			= FirmenTabellenPräfix			+ "_Lieferantendaten";
			Mitarbeiterzusatzdaten			= FirmenTabellenPräfix			+ "_Mitarbeiterdaten";

			Einkaufskonditionen				= FirmenTabellenPräfix			+ "_Einkaufskonditionen";
			Verkaufskonditionen				= FirmenTabellenPräfix			+ "_Verkaufskonditionen";
			Vertreterprovisionen			= FirmenTabellenPräfix			+ "_Vertreterprovisionen";
			Programmeinstellungen			= FirmenTabellenPräfix			+ "_Programmeinstellungen";
			
			Konstanten						= Konstantentabelle;
			Textbausteine					= Textbausteintabelle;

			Berechtigungen					= FirmenTabellenPräfix			+ "_Berechtigungen";

			Aufträge						= FirmenTabellenPräfix			+ "_Aufträge";
			Auftragspositionen				= FirmenTabellenPräfix			+ "_Auftragspositionen";
			ArchivAufträge					= FirmenTabellenPräfix			+ "_ArchivAufträge";
			ArchivAuftragspositionen		= FirmenTabellenPräfix			+ "_ArchivAuftragspositionen";

			// The material tables carry "_Materialerfassung" in their names, while their
			// placeholders are $MATERIAL$ and $MATERIALPOSITIONEN$.
			Material						= FirmenTabellenPräfix			+ "_Materialerfassung";;
			Materialpositionen				= FirmenTabellenPräfix			+ "_Materialerfassungpositionen";;

			Angebote						= FirmenTabellenPräfix			+ "_Angebote";;
			Angebotspositionen				= FirmenTabellenPräfix			+ "_Angebotspositionen";;
			ArchivAngebote					= FirmenTabellenPräfix			+ "_ArchivAngebote";;
			ArchivAngebotspositionen		= FirmenTabellenPräfix			+ "_ArchivAngebotspositionen";;

			Bestellvorschlag				= FirmenTabellenPräfix			+ "_Bestellvorschlag";
			Bestellungen					= FirmenTabellenPräfix			+ "_Bestellungen";
			Bestellungspositionen			= FirmenTabellenPräfix			+ "_Bestellungspositionen";

			Rechnungsjournal				= FirmenTabellenPräfix			+ "_Rechnungsjournal";
			// The suffix is "_KundenKonten", with a capital K inside.
			Kundenkonten					= FirmenTabellenPräfix			+ "_KundenKonten";
			OffenePosten					= FirmenTabellenPräfix			+ "_OffenePosten";
			Provisionen						= FirmenTabellenPräfix			+ "_Provisionen";
			
			Kundeninfo						= FirmenTabellenPräfix			+ "_Kundeninfo";
			
			Belege_BE						= FirmenTabellenPräfix			+ "_Belege_BE";
			Belege_AN						= FirmenTabellenPräfix			+ "_Belege_AN";
			Belege_AB						= FirmenTabellenPräfix			+ "_Belege_AB";
			Belege_LI						= FirmenTabellenPräfix			+ "_Belege_LI";
			Belege_RE						= FirmenTabellenPräfix			+ "_Belege_RE";

			Belege_Positionen_BE			= FirmenTabellenPräfix			+ "_Belege_Positionen_BE";
			Belege_Positionen_AN			= FirmenTabellenPräfix			+ "_Belege_Positionen_AN";
			Belege_Positionen_AB			= FirmenTabellenPräfix			+ "_Belege_Positionen_AB";
			Belege_Positionen_LI			= FirmenTabellenPräfix			+ "_Belege_Positionen_LI";
			Belege_Positionen_RE			= FirmenTabellenPräfix			+ "_Belege_Positionen_RE";

			Lagermengen						= FirmenTabellenPräfix			+ "_Lagermengen";
			Lagerbewegungen					= FirmenTabellenPräfix			+ "_Lagerbewegungen";
			Inventur						= FirmenTabellenPräfix			+ "_Inventur";

			SpeditionKopfDaten				= FirmenTabellenPräfix			+ "_SpeditionKopfdaten";
		}

		/// <summary>
		/// Lets text written against the order placeholders serve every document kind listed below.
		/// Example: for Kopfzeilenart.Angebot, $AUFTRÄGE$ is first rewritten to $ANGEBOTE$ and then
		/// filled with Angebote, giving "F1_Angebote". Auftrag maps the placeholders onto
		/// themselves, so they end up as the order tables.
		/// </summary>
		public string ReplaceTablenames(string s, Kopfzeilenart Art)
		{
			// These stay empty for an Art without a case below; both order placeholders are then
			// replaced by empty strings and vanish from s.
			string Auftraege = "";
			string AuftragePos = "";
			switch (Art)
			{
				case Kopfzeilenart.Bestellung:
					Auftraege			= "$BESTELLUNGEN$";
					AuftragePos			= "$BESTELLPOSITIONEN$";
					break;
				case Kopfzeilenart.Angebot:
					Auftraege			= "$ANGEBOTE$";
					AuftragePos			= "$ANGEBOTSPOSITIONEN$";
					break;
				case Kopfzeilenart.Archivangebot:
					Auftraege			= "$ARCHIVANGEBOTE$";
					AuftragePos			= "$ARCHIVANGEBOTSPOSITIONEN$";
					break;
				case Kopfzeilenart.Auftrag:
					Auftraege			= "$AUFTRÄGE$";
					AuftragePos			= "$AUFTRAGSPOSITIONEN$";
					break;
				case Kopfzeilenart.Archivauftrag:
					Auftraege			= "$ARCHIVAUFTRÄGE$";
					AuftragePos			= "$ARCHIVAUFTRAGSPOSITIONEN$";
					break;
				case Kopfzeilenart.Material:
					Auftraege			= "$MATERIAL$";
					AuftragePos			= "$MATERIALPOSITIONEN$";
					break;

			}
			// Must run before the general pass, which would otherwise turn $AUFTRÄGE$ into the
			// order table itself.
			s = s.Replace("$AUFTRÄGE$"					,Auftraege);
			s = s.Replace("$AUFTRAGSPOSITIONEN$"		,AuftragePos);
			return ReplaceTablenames(s);
		}

		/// <summary>
		/// Replaces each placeholder with its field, one String.Replace per name. The closing $
		/// keeps names apart, so $ARTIKEL$ does not match inside $ARTIKELZUSATZDATEN$. Placeholders
		/// not listed here stay as they are, and a null s throws NullReferenceException.
		/// </summary>
		public string ReplaceTablenames(string s)
		{
			s = s.Replace("$ADRESSEN$"					,Adressen					);
			s = s.Replace("$ANSPRECHPARTNER$"			,Ansprechpartner			);
			// The placeholder spells AE where the field name has ä, while $STÜCKLÄNGEN$ and
			// $AUFTRÄGE$ keep their umlauts, so the exact spelling must be used.
			s = s.Replace("$AKTIVITAETEN$"				,Aktivitäten				);
			s = s.Replace("$RECHNUNGSANSCHRIFTEN$"		,Rechnungsanschriften		);
			s = s.Replace("$ARTIKEL$"					,Artikel					);
			s = s.Replace("$ARTIKELZUSATZDATEN$"		,Artikelzusatzdaten			);
			s = s.Replace("$ARTIKELBATCHNUMMER$"		,Artikelbatchnummer			);
			s = s.Replace("$ARTIKELBATCHNUMMERNEU$"		,ArtikelbatchnummerNEU			);
			// The placeholder is singular, although the field is Artikelstaffelpreise.
			s = s.Replace("$ARTIKELSTAFFELPREIS$"		,Artikelstaffelpreise		);
			s = s.Replace("$ARTIKELFREMDSPRACHE$"		,Artikelfremdsprache		);
			s = s.Replace("$STÜCKLÄNGEN$"				,Stücklängen				);
			s = s.Replace("$EINKAUFSPREISE$"			,Einkaufspreise				);
			s = s.Replace("$PREISLISTEN$"				,Preislisten				);
			s = s.Replace("$KUNDENZUSATZDATEN$"			,Kundenzusatzdaten			);
			s = s.Replace("$LIEFERANTENZUSATZDATEN$"	,Lieferantenzusatzdaten		);
			s = s.Replace("$MITARBEITERZUSATZDATEN$"	,Mitarbeiterzusatzdaten		);
			s = s.Replace("$EINKAUFSKONDITIONEN$"		,Einkaufskonditionen		);
			s = s.Replace("$VERKAUFSKONDITIONEN$"		,Verkaufskonditionen		);
			s = s.Replace("$VERTRETERPROVISIONEN$"		,Vertreterprovisionen		);
			s = s.Replace("$KONSTANTEN$"				,Konstanten					);
			s = s.Replace("$TEXTBAUSTEINE$"				,Textbausteine				);
			s = s.Replace("$BERECHTIGUNGEN$"			,Berechtigungen				);
			// When reached from the Kopfzeilenart overload, $AUFTRÄGE$ can only be left over for
			// Art Auftrag.
			s = s.Replace("$AUFTRÄGE$"					,Aufträge					);
			s = s.Replace("$AUFTRAGSPOSITIONEN$"		,Auftragspositionen			);
			s = s.Replace("$MATERIAL$"					,Material					);
			s = s.Replace("$MATERIALPOSITIONEN$"		,Materialpositionen			);
			s = s.Replace("$ARCHIVAUFTRÄGE$"			,ArchivAufträge				);
			s = s.Replace("$ARCHIVAUFTRAGSPOSITIONEN$"	,ArchivAuftragspositionen	);
			s = s.Replace("$ANGEBOTE$"					,Angebote					);
			s = s.Replace("$ANGEBOTSPOSITIONEN$"		,Angebotspositionen			);
			s = s.Replace("$ARCHIVANGEBOTE$"			,ArchivAngebote				);
			s = s.Replace("$ARCHIVANGEBOTSPOSITIONEN$"	,ArchivAngebotspositionen	);
			s = s.Replace("$BESTELLVORSCHLAG$"			,Bestellvorschlag			);
			s = s.Replace("$BESTELLUNGEN$"				,Bestellungen				);
			// $BESTELLPOSITIONEN$ fills the Bestellungspositionen table.
			s = s.Replace("$BESTELLPOSITIONEN$"			,Bestellungspositionen		);
			s = s.Replace("$RECHNUNGSJOURNAL$"			,Rechnungsjournal			);
			s = s.Replace("$KUNDENKONTEN$"				,Kundenkonten				);
			s = s.Replace("$OFFENEPOSTEN$"				,OffenePosten				);
			s = s.Replace("$PROVISIONEN$"				,Provisionen				);
			s = s.Replace("$PROGRAMMEINSTELLUNGEN$"		,Programmeinstellungen		);
			s = s.Replace("$KUNDENINFO$"				,Kundeninfo					);
			s = s.Replace("$LAGERMENGEN$"				,Lagermengen				);
			s = s.Replace("$LAGERBEWEGUNGEN$"			,Lagerbewegungen			);
			s = s.Replace("$INVENTUR$"					,Inventur					);
			s = s.Replace("$SPEDITIONKOPFDATEN$"		,SpeditionKopfDaten			);
			s = s.Replace("$BELEGE_BE$"					,Belege_BE					);
			s = s.Replace("$BELEGE_AN$"					,Belege_AN					);
			s = s.Replace("$BELEGE_AB$"					,Belege_AB					);
			s = s.Replace("$BELEGE_LI$"					,Belege_LI					);
			s = s.Replace("$BELEGE_RE$"					,Belege_RE					);
			s = s.Replace("$BELEGE_BE_POSITIONEN$"		,Belege_Positionen_BE		);
			s = s.Replace("$BELEGE_AN_POSITIONEN$"		,Belege_Positionen_AN		);
			s = s.Replace("$BELEGE_AB_POSITIONEN$"		,Belege_Positionen_AB		);
			s = s.Replace("$BELEGE_LI_POSITIONEN$"		,Belege_Positionen_LI		);
			s = s.Replace("$BELEGE_RE_POSITIONEN$"		,Belege_Positionen_RE		);
			
			

			return s;
		}

	}
}
