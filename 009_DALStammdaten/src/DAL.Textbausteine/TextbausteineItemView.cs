using System;
using System.Data;
using DAL.Common;

namespace DAL.Textbausteine
{
	/// <summary>
	/// Die Sicht auf einen Textbaustein: Kennung (Gruppe, z.B. AUFB, ANGE, LIEF, RECH, BEST), Nummer, Bezeichnung und Text.
	/// </summary>
	public class TextbausteineItemView : DALItemView
	{
		#region Datenfelder
		public readonly string Kennung;
		public readonly int Nummer;
		public readonly string Bezeichnung;
		public readonly string Text;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// ein Pseudo-Textbaustein (z.B. 'kein Text') ohne Eintrag in der Datenbank
		/// </summary>
		public TextbausteineItemView(string Bezeichnung) : base(Guid.Empty)
		{
			this.Kennung = "";
			this.Nummer = 0;
			this.Bezeichnung = Bezeichnung;
			this.Text = "";
		}

		public TextbausteineItemView(DataRow drTextbaustein) : base(drTextbaustein)
		{
			this.Kennung = drTextbaustein["Kennung"].ToString();
			this.Nummer = (drTextbaustein["Nummer"] == DBNull.Value) ? 0 : Convert.ToInt32(drTextbaustein["Nummer"]);
			this.Bezeichnung = drTextbaustein["Bezeichnung"].ToString();
			this.Text = drTextbaustein["Text"].ToString();
		}

		public TextbausteineItemView(TextbausteineItem Textbaustein) : base(Textbaustein.ID)
		{
			this.Kennung = Textbaustein.Kennung;
			this.Nummer = Textbaustein.Nummer;
			this.Bezeichnung = Textbaustein.Bezeichnung;
			this.Text = Textbaustein.Text;
		}
		#endregion

		public override string ToString()
		{
			if (this.Kennung == "" && this.Nummer == 0) return this.Bezeichnung;
			return this.Kennung + " " + this.Nummer.ToString() + " " + this.Bezeichnung;
		}
	}
}
