using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

using DAL.Firmendaten;

namespace DAL.ImportExport.Forms
{
	/// <summary>
	/// Import der Stammdaten: die angekreuzten Datenarten aus ihren Dateien im Verzeichnis, eine nach der anderen.
	/// Hat eine Datenart fehlgeschlagene Zeilen, zeigt ImportLinesDialog sie zum Berichtigen und erneuten Import.
	/// </summary>
	public class ImportControl : ImportExportControl
	{
		#region private Felder
		private Import _Import = null;
		#endregion

		#region Konstruktoren
		public ImportControl() : base()
		{
		}

		public ImportControl(FirmenDaten fd) : base(fd)
		{
			HeaderText = "Import Stammdaten";
			this.LinkLabel.Text = "Import starten";
			// Mono zeichnet einen LinkLabel mit rechtsbündigem Text nicht
			this.LinkLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._Import = new Import(this.TextBoxPath.Text, fd);
			this.SetImportExport(this._Import);
		}
		#endregion

		#region Import
		protected override void ImportExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				base.ImportExport_Click(sender, e);
				foreach (ImportExportItemTyp ItemTyp in this._ImportExportReihenfolge)
				{
					if (!((ImportExportInfo)this._ImportExportInfoControls[ItemTyp]).Checked)
						continue;
					Thread t = this._Import.ImportItems(ItemTyp);
					while (t.IsAlive)
						Application.DoEvents();
					if (((ArrayList)this._Import.ImportExceptions[ItemTyp]).Count > 0)
						new ImportLinesDialog(this._Import, ItemTyp).ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler beim Datenimport", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion
	}
}
