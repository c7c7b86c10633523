using System;
using DAL.Common;
using DAL.Auftrag.DBAL;
using DAL.Stammdaten;

namespace DAL.Auftrag
{
	/// <summary>
	/// Die Speditionsdaten eines Auftrags (Tabelle $SPEDITIONKOPFDATEN$, Projektschalter SPEDITION):
	/// je Verwaltungsnummer ein Satz, der beim ersten Speichern angelegt wird.
	/// </summary>
	public class SpeditionKopfDaten : DALItem
	{
		#region Konstruktion
		public SpeditionKopfDaten(FirmenStammdaten FirmenStammdaten)
			: base(new SpeditionKopfDatenDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen))
		{
		}
		#endregion

		#region Refresh
		/// <summary>
		/// liest die Speditionsdaten des Auftrags; gibt es noch keine, wird ein neuer Satz vorbereitet
		/// </summary>
		public void Refresh(int Verwaltungsnummer)
		{
			Clear();

			((SpeditionKopfDatenDataAdapter)da).SetupFetch(Verwaltungsnummer);

			if (Fill())
			{
				Attach(new SpeditionKopfDatenItem(DefaultTable.Rows[0]));
			}
			else
			{
				SpeditionKopfDatenItem Item = new SpeditionKopfDatenItem(DefaultTable.NewRow());
				Item.VerwaltungsNummer = Verwaltungsnummer;
				Item.Lieferscheinnummer = 0;
				Item.Empfaenger = "";
				Attach(Item);
			}
		}
		#endregion

		#region Schnittstellendefinition: from Cast
		public static explicit operator SpeditionKopfDatenItem(SpeditionKopfDaten obj)
		{
			return obj == null ? null : (SpeditionKopfDatenItem)obj._DALItem;
		}
		#endregion
	}
}
