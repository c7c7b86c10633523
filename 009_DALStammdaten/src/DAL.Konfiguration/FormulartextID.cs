using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die Nummern der Formulartexte (Kennung Formulartext, Nummer Sprache * 1000 + Textnummer), die die Belege
	/// mit Namen ansprechen: Konfigurationen.Formulartext(FormulartextID.b165_Bearbeiter, Sprache).
	/// </summary>
	public sealed class FormulartextID
	{
		private FormulartextID()
		{
		}

		public const int b101_Auftragsnummer = 101;
		public const int b102_Lieferdatum = 102;
		public const int b106_Datum = 106;
		public const int b111_ErsatzAuftragsdatum = 111;
		public const int b160_IhrAnsprechpartner = 160;
		public const int b161_Telefon = 161;
		public const int b162_Fax = 162;
		public const int b165_Bearbeiter = 165;
		public const int b179_IhrAnsprechpartner = 179;
		public const int b180_KW = 180;
	}
}
