using System;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Stammdaten;
using DAL.Textbausteine.DBAL;

namespace DAL.Textbausteine
{
	/// <summary>
	/// Ein Textbaustein zum Anlegen, Lesen, Ändern (Update) und Löschen (Delete).
	/// </summary>
	public class Textbausteine : DALItem
	{
		private FirmenStammdaten FirmenStammdaten;

		#region Konstruktoren
		public Textbausteine(FirmenStammdaten FirmenStammdaten)
			: base(new TextbausteineDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen))
		{
			this.FirmenStammdaten = FirmenStammdaten;
		}
		#endregion

		#region New
		/// <summary>
		/// ein neuer Textbaustein der Kennung mit der nächsten freien Nummer
		/// </summary>
		public void New(string Kennung)
		{
			int Nummer = ((TextbausteineDataAdapter)this.da).GetMaxNummer(Kennung) + 1;
			base.Clear();
			base.FillSchema();
			base.Attach(new TextbausteineItem(base.DefaultTable.NewRow(), Kennung, Nummer));
			base.RaiseEventStateChanged();
		}
		#endregion

		#region Refresh
		/// <summary>
		/// liest den Textbaustein mit der ID; Empty, wenn es ihn nicht gibt
		/// </summary>
		public void Refresh(Guid ID)
		{
			base.Clear();
			((TextbausteineDataAdapter)this.da).SetupFetch(ID);
			if (base.Fill())
				base.Attach(new TextbausteineItem(base.DefaultTable.Rows[0], this.FirmenStammdaten.Konstanten));
			base.RaiseEventStateChanged();
		}
		#endregion

		#region Conversion
		public static implicit operator TextbausteineItem(Textbausteine obj)
		{
			return (TextbausteineItem)obj._DALItem;
		}
		#endregion
	}
}
