using System;
using System.Windows.Forms;

using DAL.Firmendaten;

namespace DAL.ImportExport.Forms
{
	/// <summary>
	/// Export der Stammdaten: die angekreuzten Datenarten in ihre Dateien im Verzeichnis, im Format des Imports.
	/// </summary>
	public class ExportControl : ImportExportControl
	{
		#region private Felder
		private Export _Export = null;
		#endregion

		#region Konstruktoren
		public ExportControl() : base()
		{
		}

		public ExportControl(FirmenDaten fd) : base(fd)
		{
			HeaderText = "Export Stammdaten";
			this.LinkLabel.Text = "Export starten";
			// Mono zeichnet einen LinkLabel mit rechtsbündigem Text nicht
			this.LinkLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._Export = new Export(this.TextBoxPath.Text, fd);
			this.SetImportExport(this._Export);
		}
		#endregion

		#region Export
		protected override void ImportExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				base.ImportExport_Click(sender, e);
				foreach (ImportExportItemTyp ItemTyp in this._ImportExportReihenfolge)
				{
					if (((ImportExportInfo)this._ImportExportInfoControls[ItemTyp]).Checked)
						this._Export.ExportItems(ItemTyp);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler beim Datenexport", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion
	}
}
