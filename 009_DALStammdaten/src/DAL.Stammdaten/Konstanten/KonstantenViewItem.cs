/*
 * Holds a read-only snapshot of one constant, built from a row, a KonstantenItem, another view, or
 * plain text values. The Bezeichnung and Wert getters, and ToString, choose between the stored
 * bezeichnung and wert based on Kennung, so for many Kennungen the two fields come back swapped. A
 * view with an empty or "Leer" Kennung and Nummer 0 shows as empty everywhere.
 */
using System;
using System.Data;

using DAL.Common;

namespace DAL.Konstanten
{
	/// <summary>
	/// Summary description for KonstantenViewItem.
	/// </summary>
	public class KonstantenItemView : DALItemView
	{
		public readonly String Kennung;
		public readonly int Nummer;
		public readonly string bezeichnung;
		public readonly string wert;

		/// <summary>
		/// Returns a new instance on each call; Kennung stays "" and Nummer 0, so every getter
		/// returns "".
		/// </summary>
		public static KonstantenItemView Leer
		{
			get
			{
				return new KonstantenItemView("Leer", "");
			}
		}

		public KonstantenItemView(String Bezeichnung, String Wert, int Nummer) : base(Guid.Empty)
		{
			Kennung = "";
			this.Nummer = Nummer;
			this.bezeichnung = Bezeichnung;
			this.wert = Wert;
		}
		public KonstantenItemView(String Bezeichnung, String Wert) : this(Bezeichnung, Wert, 0)
		{
		}
		/// <summary>
		/// Nummer is cast straight to int, so the row must hold a non-null int there.
		/// </summary>
		public KonstantenItemView(DataRow drKonstante) : base(drKonstante)
		{
			this.Kennung = drKonstante["Kennung"].ToString();
			this.bezeichnung = drKonstante["Bezeichnung"].ToString();
			this.wert = drKonstante["Wert"].ToString();
			this.Nummer = (int)drKonstante["Nummer"];
		}

		/// <summary>
		/// The derived views use this constructor to copy an existing view; the ID is taken over as
		/// well.
		/// </summary>
		public KonstantenItemView(KonstantenItemView other) : base(other.ID)
		{
			this.Kennung = other.Kennung;
			this.bezeichnung = other.bezeichnung;
			this.wert = other.wert;
			this.Nummer = other.Nummer;
		}

		public KonstantenItemView(KonstantenItem KonstanteItem) : base(KonstanteItem.ID)
		{
			this.Kennung = KonstanteItem.Kennung;
			this.bezeichnung = KonstanteItem.Bezeichnung;
			this.wert = KonstanteItem.Wert;
			this.Nummer = KonstanteItem.Nummer;
		}

		public string Bezeichnung
		{
			get
			{
				// For the listed Kennungen the stored wert is returned. FIBUJAHR, FIBUMANDANT,
				// FIBUPFAD, FIBUVERSION and PFADNAME are not in the Wert list, so for them both
				// getters return wert.
				if ((Kennung == "" || Kennung == "Leer") && Nummer == 0) return("");
				else switch (Kennung)
				{
					case "AKTBESCH" :
					case "AKTSTATUS" :
					case "ANREDE" :
					case "AUFTRAGART" :
					case "BESTART" :
					case "BRANCHE" :
					case "FIBUJAHR" :
					case "FIBUMANDANT" :
                    case "FIBUPFAD":
					case "FIBUVERSION" :
					case "KUNDENGRP" :
					case "LAGERBEW" :
					case "LAGERNR" :
					case "LEITKZ" :
					case "LIEFBED" :
					case "LIEFGRP" :
					case "MENGENEINH" :
					case "PFADNAME" :
					case "PREISCODE" :
					case "VERKGEB" :
					case "VERSART" :
					case "WARENGRP" :
						return(this.wert);
                    case "WAEHRUNG":
                        {
                            // The padding keeps Substring from throwing on short values; for
                            // example, "CHF" becomes "CHF    ", is cut to "CHF " and trimmed to
                            // "CHF".
                            string tmp = this.wert + "    ";
                            return tmp.Substring(0, 4).Trim();
                        }
				}
				return(this.bezeichnung);
			}
		}
		public string Wert
		{
			get
			{
				// These Kennungen are the ones for which Bezeichnung returns wert, so here
				// bezeichnung is returned instead.
				if ((Kennung == "" || Kennung == "Leer") && Nummer == 0) return("");
				else switch (Kennung)
				{
					case "AKTBESCH" :
					case "AKTSTATUS" :
					case "ANREDE" :
					case "AUFTRAGART" :
					case "BESTART" :
					case "BRANCHE" :
					case "KUNDENGRP" :
					case "LAGERBEW" :
					case "LAGERNR" :
					case "LEITKZ" :
					case "LIEFBED" :
					case "LIEFGRP" :
					case "MENGENEINH" :
					case "PREISCODE" :
					case "VERKGEB" :
					case "VERSART" :
					case "WARENGRP" :
						return(this.bezeichnung);
				}
				return(this.wert);
			}
		}

		public override string ToString()
		{
			// For example, Kennung "BRANCHE" with Nummer 12 and wert "X" gives "12 X"; MENGENEINH
			// shows wert without its number.
			if ((Kennung == "" || Kennung == "Leer") && Nummer == 0) return("");
			else switch (Kennung)
			{
				case "MENGENEINH" :
					return(this.wert);
				case "AKTBESCH" :
				case "AKTSTATUS" :
				case "ANREDE" :
				case "AUFTRAGART" :
				case "BESTART" :
				case "BRANCHE" :
				case "KUNDENGRP" :
				case "LAGERBEW" :
				case "LAGERNR" :
				case "LEITKZ" :
				case "LIEFBED" :
				case "LIEFGRP" :
				case "PREISCODE" :
				case "VERKGEB" :
				case "VERSART" :
				case "WARENGRP" :
					return(this.Nummer.ToString() + " " + this.wert);
			}
			return(this.Nummer.ToString() + " " + this.bezeichnung);
		}
	}
}
