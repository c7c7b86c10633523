using System;
using System.Data;
using DAL.Common;
using DAL.Konfiguration.DBAL;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Ein Eintrag der Konfigurationstabelle ($PROGRAMMEINSTELLUNGEN$), bestimmt durch Kennung und Nummer,
	/// zum Lesen, Anlegen und Ändern.
	/// </summary>
	public class Konfiguration : DALItem
	{
		#region Konstruktion
		public Konfiguration(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(new KonfigurationDataAdapter(DbConnection, Tabellennamen))
		{
		}
		#endregion

		#region Refresh, New
		/// <summary>
		/// liest den Eintrag mit Kennung und Nummer (Empty, wenn es ihn nicht gibt)
		/// </summary>
		public void Refresh(KonfigurationKennung Kennung, int Nummer)
		{
			Clear();

			((KonfigurationDataAdapter)da).SetupFetch(Kennung, Nummer);

			if (!Fill()) return;

			Attach(new KonfigurationItem(DefaultTable.Rows[0]));
		}

		/// <summary>
		/// legt einen neuen Eintrag mit Kennung, Bezeichnung und Wert der Vorlage und der Nummer an (gespeichert mit Update)
		/// </summary>
		public void New(KonfigurationItemView Vorlage, int Nummer)
		{
			Clear();
			FillSchema();
			Attach(new KonfigurationItem(DefaultTable.NewRow(), Vorlage, Nummer));
		}
		#endregion

		#region Schnittstellendefinition: from Cast
		public static implicit operator KonfigurationItem(Konfiguration obj)
		{
			return obj == null ? null : (KonfigurationItem)obj._DALItem;
		}
		#endregion
	}
}
