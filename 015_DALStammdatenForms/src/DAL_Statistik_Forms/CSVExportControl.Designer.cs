using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using DAL.Common;
using DAL.Stammdaten;
using System.IO;

namespace DAL.Statistik.Forms
{
	public class CSVExportControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		public CSVExportControl() : base ((DAL.Firmendaten.FirmenDaten)null)
		{
			//
			// Erforderlich für die Designerunterstützung
			//
			InitializeComponent();
		}

		public CSVExportControl( DAL.Firmendaten.FirmenDaten fd) : base (fd)
		{
			//
			// Erforderlich für die Designerunterstützung
			//
			InitializeComponent();
		}

		#region Private

		private bool bCancel = false;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.SaveFileDialog sfdlgExport;
		private System.Windows.Forms.Label LabelKontaktNrBis;
		private System.Windows.Forms.Label LabelKontaktNrVon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxKontaktNummerVon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxKontaktNummerBis;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar ProgressBar;
		private System.Windows.Forms.ProgressBar progressBarPos;
		private System.Windows.Forms.Label lblPosition;
		private System.Windows.Forms.Button btnCancel;
		private bool mitKopf = true;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;

		#endregion

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Initializes the View lists.
		/// </summary>
		public override void InitViewLists()
		{
			if (DesignMode) return;
			TextBoxKontaktNummerVon.AllowNewKontaktnummer = true;
			TextBoxKontaktNummerBis.AllowNewKontaktnummer = true;
			TextBoxKontaktNummerVon.Text = "0";
			TextBoxKontaktNummerBis.Text = "999999";
			TextBoxKontaktNummerVon.AdressenViewList = ((FirmenStammdaten)this._FirmenDaten).AdressenViewList;
			TextBoxKontaktNummerBis.AdressenViewList = ((FirmenStammdaten)this._FirmenDaten).AdressenViewList;

		}

		private void InitializeComponent() {
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.btnExport = new System.Windows.Forms.Button();
			this.sfdlgExport = new System.Windows.Forms.SaveFileDialog();
			this.LabelKontaktNrBis = new System.Windows.Forms.Label();
			this.LabelKontaktNrVon = new System.Windows.Forms.Label();
			this.TextBoxKontaktNummerVon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxKontaktNummerBis = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.lblPosition = new System.Windows.Forms.Label();
			this.progressBarPos = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.btnCancel);
			this.Panel.Controls.Add(this.progressBarPos);
			this.Panel.Controls.Add(this.lblPosition);
			this.Panel.Controls.Add(this.label1);
			this.Panel.Controls.Add(this.ProgressBar);
			this.Panel.Controls.Add(this.TextBoxKontaktNummerBis);
			this.Panel.Controls.Add(this.TextBoxKontaktNummerVon);
			this.Panel.Controls.Add(this.LabelKontaktNrBis);
			this.Panel.Controls.Add(this.LabelKontaktNrVon);
			this.Panel.Controls.Add(this.btnExport);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(624, 192);
			this.Panel.TabIndex = 0;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(8, 160);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(160, 24);
			this.btnExport.TabIndex = 3;
			this.btnExport.Text = "Statistik Export starten";
			this.btnExport.Click += new System.EventHandler(this.DatenbankPruefenStarten_Click);
			// 
			// sfdlgExport
			// 
			this.sfdlgExport.DefaultExt = "csv";
			this.sfdlgExport.Filter = "CSV-Dateien|*.csv";
			this.sfdlgExport.Title = "Exportdatei speichern unter...";
			// 
			// LabelKontaktNrBis
			// 
			this.LabelKontaktNrBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelKontaktNrBis.Location = new System.Drawing.Point(312, 8);
			this.LabelKontaktNrBis.Name = "LabelKontaktNrBis";
			this.LabelKontaktNrBis.Size = new System.Drawing.Size(48, 23);
			this.LabelKontaktNrBis.TabIndex = 208;
			this.LabelKontaktNrBis.Text = "bis";
			// 
			// LabelKontaktNrVon
			// 
			this.LabelKontaktNrVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelKontaktNrVon.Location = new System.Drawing.Point(8, 8);
			this.LabelKontaktNrVon.Name = "LabelKontaktNrVon";
			this.LabelKontaktNrVon.Size = new System.Drawing.Size(200, 23);
			this.LabelKontaktNrVon.TabIndex = 207;
			this.LabelKontaktNrVon.Text = "Kundennummer von";
			// 
			// TextBoxKontaktNummerVon
			// 
			this.TextBoxKontaktNummerVon.DefaultValue = null;
			this.TextBoxKontaktNummerVon.KontaktView = null;
			this.TextBoxKontaktNummerVon.Location = new System.Drawing.Point(200, 8);
			this.TextBoxKontaktNummerVon.MaxLength = 6;
			this.TextBoxKontaktNummerVon.Name = "TextBoxKontaktNummerVon";
			this.TextBoxKontaktNummerVon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Nummer;
			this.TextBoxKontaktNummerVon.TabIndex = 1;
			this.TextBoxKontaktNummerVon.Text = "0";
			this.TextBoxKontaktNummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TextBoxKontaktNummerBis
			// 
			this.TextBoxKontaktNummerBis.DefaultValue = null;
			this.TextBoxKontaktNummerBis.KontaktView = null;
			this.TextBoxKontaktNummerBis.Location = new System.Drawing.Point(360, 8);
			this.TextBoxKontaktNummerBis.MaxLength = 6;
			this.TextBoxKontaktNummerBis.Name = "TextBoxKontaktNummerBis";
			this.TextBoxKontaktNummerBis.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Nummer;
			this.TextBoxKontaktNummerBis.TabIndex = 2;
			this.TextBoxKontaktNummerBis.Text = "999999";
			this.TextBoxKontaktNummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ProgressBar
			// 
			this.ProgressBar.Location = new System.Drawing.Point(8, 59);
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(448, 8);
			this.ProgressBar.TabIndex = 209;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 23);
			this.label1.TabIndex = 210;
			this.label1.Text = "Beleg";
			// 
			// lblPosition
			// 
			this.lblPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPosition.Location = new System.Drawing.Point(8, 88);
			this.lblPosition.Name = "lblPosition";
			this.lblPosition.Size = new System.Drawing.Size(200, 23);
			this.lblPosition.TabIndex = 211;
			this.lblPosition.Text = "Position";
			// 
			// progressBarPos
			// 
			this.progressBarPos.Location = new System.Drawing.Point(8, 72);
			this.progressBarPos.Name = "progressBarPos";
			this.progressBarPos.Size = new System.Drawing.Size(448, 8);
			this.progressBarPos.TabIndex = 212;
			// 
			// btnCancel
			// 
			this.btnCancel.Enabled = false;
			this.btnCancel.Location = new System.Drawing.Point(176, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(112, 24);
			this.btnCancel.TabIndex = 213;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Visible = false;
			// 
			// CSVExportControl
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Statistikdaten exportieren";
			this.Name = "CSVExportControl";
			this.ProgID = "P740:";
			this.Size = new System.Drawing.Size(624, 512);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	#endregion

		#region Eventbehandler

		private void DatenbankPruefenStarten_Click(object sender, System.EventArgs e)
		{
			btnExport.Enabled = false;
			btnCancel.Enabled = true;
			int kundVon = 0;
			int kundBis = 999999;
			try
			{
				kundVon = Convert.ToInt32(this.TextBoxKontaktNummerVon.Text);
				kundBis = Convert.ToInt32(this.TextBoxKontaktNummerBis.Text);
			}
			catch
			{

			}
			string Dateiname = "";
			DialogResult dialogErgebnis = sfdlgExport.ShowDialog();
			if (dialogErgebnis == DialogResult.OK && sfdlgExport.FileName != "")
			{
				Dateiname = sfdlgExport.FileName;
				System.IO.StreamWriter sw = new System.IO.StreamWriter(Dateiname, false, Encoding.Unicode);

				if (mitKopf)
					sw.WriteLine(DAL.Statistik.Statistik.Kopf());

				ArrayList auftragsKopfzeilen = GetExportData(kundVon, kundBis);
				
				DAL.Auftrag.Kopfzeile auftragsKopfzeile_ = new DAL.Auftrag.AuftragKopfzeile((FirmenStammdaten)this._FirmenDaten, false);
				DAL.Artikel.Artikel artikel = new DAL.Artikel.Artikel((FirmenStammdaten)this._FirmenDaten);

				DAL.Kontakte.Kontakt kontakt = new DAL.Kontakte.Kontakt((FirmenStammdaten)this._FirmenDaten);

				ProgressBar.Minimum = 0;
				ProgressBar.Value = 0;
				ProgressBar.Maximum = auftragsKopfzeilen.Count;

				foreach (DAL.Auftrag.KopfzeileItemView auftragsKopfzeileIV in auftragsKopfzeilen)
				{
					if (bCancel) { break; }
					this.ProgressBar.Value++;
					label1.Text = "Beleg " + ProgressBar.Value.ToString() + " von " + auftragsKopfzeilen.Count.ToString();
					this.Refresh();
					auftragsKopfzeile_.Refresh(auftragsKopfzeileIV, ((FirmenStammdaten)this._FirmenDaten).Konstanten);
					DAL.Auftrag.KopfzeileItem auftragsKopfzeile = (DAL.Auftrag.KopfzeileItem)auftragsKopfzeile_;
					kontakt.Refresh(auftragsKopfzeileIV.Kundennummer, DAL.Common.DBAL.FetchDirection.ftNone);
					DAL.Kontakte.KontakteItem kontaktKunde = (DAL.Kontakte.KontakteItem)kontakt;
					progressBarPos.Minimum = 0;
					progressBarPos.Maximum = auftragsKopfzeile_.PositionszeileList.Count;
					progressBarPos.Value = 0;
					foreach (DAL.Auftrag.PositionszeileItem auftragsPositionszeile in auftragsKopfzeile_.PositionszeileList)
					{
						if (bCancel) { break; }
						progressBarPos.Value++;
						lblPosition.Text = "Daten werden verarbeitet";
						this.Refresh();
						artikel.Refresh(auftragsPositionszeile.Artikel);
						DAL.Artikel.ArtikelItem artikelItem = (DAL.Artikel.ArtikelItem)artikel;
						DAL.Statistik.Statistik stat = new DAL.Statistik.Statistik();
						stat.LKZ = auftragsPositionszeile.LKZ.Nummer.ToString();
						string Mandantencode = ((FirmenStammdaten)this._FirmenDaten).Tabellennamen.Konstanten.Replace("Konstanten", "");
						stat.Firma = Mandantencode;
						stat.RA_Code = auftragsKopfzeileIV.Auftragsart;
						stat.Verwaltungsnummer = auftragsKopfzeile.Verwaltungsnummer;
						stat.Positionsnummer = auftragsPositionszeile.Positionsnummer;
						stat.Textart = auftragsPositionszeile.Textbaustein.Kennung;
						stat.Textnummer = auftragsPositionszeile.Textbaustein.Nummer;

						stat.Artikelnummer = auftragsPositionszeile.Artikel.ArtikelnummerView;
						if(artikelItem != null && artikelItem.Lagerartikel)
							stat.Lagerartikel = "J";
						else
							stat.Lagerartikel = "N";
						stat.Bestellmenge = auftragsPositionszeile.Bestellmenge;
						stat.Menge = auftragsPositionszeile.Liefermenge;
						stat.RueckstandsMenge = auftragsPositionszeile.Rückstandsmenge;
						stat.Preis = auftragsPositionszeile.Preis; ;
						stat.Verrechnungsmenge = auftragsPositionszeile.Verrechnungsmenge;
						stat.Preiscode = auftragsPositionszeile.Preiscode.Nummer;
						stat.Konditionenrabatt = auftragsPositionszeile.Konditionenrabatt;
						stat.Sonderrabatt = auftragsPositionszeile.Sonderrabatt;
						stat.Vertreter1 = auftragsPositionszeile.Vertreter1.Nummer;
						stat.Vertreter2 = auftragsPositionszeile.Vertreter2.Nummer;
						stat.Provision = auftragsPositionszeile.Provision;
						stat.VerrechnungsmengeEinheit = auftragsPositionszeile.VerrechnungsmengeEinheit.Bezeichnung;
						stat.UstKennzeichen = auftragsPositionszeile.Umsatzsteuer;
						stat.Erloeskonto = auftragsPositionszeile.Erlöskonto;
						stat.Warengruppe = auftragsPositionszeile.Warengruppe.Nummer;
						stat.Positionswert = auftragsPositionszeile.Positionswert(DAL.Auftrag.Berechnungsgrundlage.Keine);
						stat.MwstBetrag = auftragsPositionszeile.MWST_BETR;
						stat.Artikelbezeichnung = auftragsPositionszeile.Text;
						if (auftragsPositionszeile.Rabattfähig)
							stat.RabattKennzeichen = "J";
						else
							stat.RabattKennzeichen = "N";
						stat.Nachkommastellen = auftragsPositionszeile.Nachkommastellen;
						if (auftragsPositionszeile.RÜCK_ST)
							stat.Rueckstand = "J";
						else
							stat.Rueckstand = "N";
						stat.Adressart = auftragsKopfzeile.Kunde.Adressart;
						stat.Adressnummer  = auftragsKopfzeile.Kunde.Nummer;
						stat.Landcode = auftragsKopfzeile.Land;
						stat.Kundengruppe = auftragsKopfzeile.Kundengruppe.Nummer;
						stat.Verkaufsgebiet = auftragsKopfzeile.Verkaufsgebiet.Nummer;
						if(artikelItem != null)
							stat.Einstandspreis = artikelItem.Einstandspreis;
						stat.Rechnungsnummer = auftragsKopfzeile.Rechnungsnummer;
						stat.Rechnungsdatum = auftragsKopfzeile.Rechnungsdatum;
						stat.WKZ = auftragsPositionszeile.Warengruppe.Nummer;
						stat.Waehrungskurs = auftragsKopfzeileIV.Waehrungskurs;
						stat.Auftragswert = auftragsKopfzeile.Auftragswert;
						stat.Auftragsrabatt = auftragsKopfzeile.Auftragsrabatt;
						stat.Rechnungsart = auftragsKopfzeileIV.Auftragsart;
						stat.Lieferantnummer = auftragsPositionszeile.Lieferant.Nummer;
						stat.Bearbeiter = auftragsKopfzeile.Bearbeiter;

						sw.WriteLine(stat.ToString());
					}
				}
				sw.Close();
			}
			btnExport.Enabled = true;
			btnCancel.Enabled = false;
			label1.Text = "";
			lblPosition.Text = "";
			progressBarPos.Value = 0;
			ProgressBar.Value = 0;
			bCancel = false;
		}

		#endregion
		#region Hilfsmethoden

		private ArrayList GetExportData(int VonKundenNr, int BisKundenNr)
		{
			ArrayList ret = new ArrayList();
			DAL.Auftrag.KopfzeileViewList list = this._FirmenDaten.AuftragViewList(false);
			foreach (DAL.Auftrag.KopfzeileItemView item in list)
			{
				if (item.Kundennummer >= VonKundenNr & item.Kundennummer <= BisKundenNr)
					ret.Add(item);
			}
			return ret;
		}

		#endregion
	}
}
