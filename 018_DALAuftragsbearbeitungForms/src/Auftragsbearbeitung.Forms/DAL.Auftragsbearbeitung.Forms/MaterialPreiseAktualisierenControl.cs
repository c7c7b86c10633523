/*
 * Lets the user pick inclusive ranges of administration numbers and customer numbers, then, via
 * the F6 menu item, reworks the positions of every matching material header. InitViewLists
 * connects the four range boxes to the customer list and the material header list.
 * PreiseAktualisieren parses the ranges and filters the headers. For each header it loads the
 * positions into one reused MaterialerfassungKopfzeile and copies net price and Warengruppe from
 * later article lines onto earlier lines of the same article. It then writes the header back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Kontakte.Forms;
using Teslab.AutoScalePanel;


namespace DAL.Auftrag.Forms
{

    public class MaterialPreiseAktualisierenControl : ControlBaseFirmenDaten
	{
		private AutoScalePanel Panel;
		private Label LabelVonAuftragsnummer;
		private Label LabelVonKundennummer;
		private Label LabelBisAuftragsnummer;
		private Label LabelBisKundennummer;
		private TextBoxKontakt TextBoxVonKundennummer;
		private TextBoxKontakt TextBoxBisKundennummer;
		private TextBoxKopfzeile TextBoxVonVerwaltungsnummer;
		private Label LabelProgress;
		private TextBoxKopfzeile TextBoxBisVerwaltungsnummer;

		public MaterialPreiseAktualisierenControl() : base((FirmenDaten)null)
		{
			InitializeComponent();
		}

		public MaterialPreiseAktualisierenControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();

			TextBoxVonVerwaltungsnummer.AllowNewNumber = true;
			TextBoxBisVerwaltungsnummer.AllowNewNumber = true;

			AddMenuItem("Preise aktualisieren", PreiseAktualisieren, Shortcut.F6);
		}

		public override void InitViewLists()
		{
			if (DesignMode) return;

			TextBoxVonKundennummer.AllowNewKontaktnummer = true;
			TextBoxBisKundennummer.AllowNewKontaktnummer = true;

			// The cast throws InvalidCastException if _FirmenDaten is not a FirmenStammdaten.
			TextBoxVonKundennummer.AdressenViewList = ((FirmenStammdaten)_FirmenDaten).KundenViewList;
			TextBoxBisKundennummer.AdressenViewList = ((FirmenStammdaten)_FirmenDaten).KundenViewList;

			Kontakte.KontakteItemView view = DAL.Kontakte.KontakteItemView.AlleAdressen;
			TextBoxVonVerwaltungsnummer.KopfzeileViewList = _FirmenDaten.MaterialViewList(view);
			TextBoxBisVerwaltungsnummer.KopfzeileViewList = _FirmenDaten.MaterialViewList(view);
		}

		#region Initialisierung
        #region Vom Windows Form Designer generierter Code
        private void InitializeComponent()
		{
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.LabelVonAuftragsnummer = new System.Windows.Forms.Label();
            this.LabelVonKundennummer = new System.Windows.Forms.Label();
            this.LabelBisAuftragsnummer = new System.Windows.Forms.Label();
            this.LabelBisKundennummer = new System.Windows.Forms.Label();
            this.TextBoxVonKundennummer = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisKundennummer = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonVerwaltungsnummer = new TextBoxKopfzeile();
            this.TextBoxBisVerwaltungsnummer = new TextBoxKopfzeile();
            this.LabelProgress = new System.Windows.Forms.Label();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.LabelProgress);
            this.Panel.Controls.Add(this.LabelVonAuftragsnummer);
            this.Panel.Controls.Add(this.LabelVonKundennummer);
            this.Panel.Controls.Add(this.LabelBisAuftragsnummer);
            this.Panel.Controls.Add(this.LabelBisKundennummer);
            this.Panel.Controls.Add(this.TextBoxVonKundennummer);
            this.Panel.Controls.Add(this.TextBoxBisKundennummer);
            this.Panel.Controls.Add(this.TextBoxVonVerwaltungsnummer);
            this.Panel.Controls.Add(this.TextBoxBisVerwaltungsnummer);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(616, 120);
            this.Panel.TabIndex = 0;
            // 
            // LabelVonAuftragsnummer
            // 
            this.LabelVonAuftragsnummer.Location = new System.Drawing.Point(8, 16);
            this.LabelVonAuftragsnummer.Name = "LabelVonAuftragsnummer";
            this.LabelVonAuftragsnummer.Size = new System.Drawing.Size(168, 23);
            this.LabelVonAuftragsnummer.TabIndex = 0;
            this.LabelVonAuftragsnummer.Text = "Von Auftragsnummer";
            // 
            // LabelVonKundennummer
            // 
            this.LabelVonKundennummer.Location = new System.Drawing.Point(8, 40);
            this.LabelVonKundennummer.Name = "LabelVonKundennummer";
            this.LabelVonKundennummer.Size = new System.Drawing.Size(168, 23);
            this.LabelVonKundennummer.TabIndex = 0;
            this.LabelVonKundennummer.Text = "Von Kundenummer";
            // 
            // LabelBisAuftragsnummer
            // 
            this.LabelBisAuftragsnummer.Location = new System.Drawing.Point(376, 16);
            this.LabelBisAuftragsnummer.Name = "LabelBisAuftragsnummer";
            this.LabelBisAuftragsnummer.Size = new System.Drawing.Size(48, 23);
            this.LabelBisAuftragsnummer.TabIndex = 0;
            this.LabelBisAuftragsnummer.Text = "bis";
            // 
            // LabelBisKundennummer
            // 
            this.LabelBisKundennummer.Location = new System.Drawing.Point(376, 40);
            this.LabelBisKundennummer.Name = "LabelBisKundennummer";
            this.LabelBisKundennummer.Size = new System.Drawing.Size(48, 23);
            this.LabelBisKundennummer.TabIndex = 0;
            this.LabelBisKundennummer.Text = "bis";
            // 
            // TextBoxVonKundennummer
            // 
            this.TextBoxVonKundennummer.DefaultValue = null;
            this.TextBoxVonKundennummer.KontaktView = null;
            this.TextBoxVonKundennummer.Location = new System.Drawing.Point(192, 40);
            this.TextBoxVonKundennummer.MaxLength = 6;
            this.TextBoxVonKundennummer.Name = "TextBoxVonKundennummer";
            this.TextBoxVonKundennummer.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KundenNr;
            this.TextBoxVonKundennummer.TabIndex = 30;
            this.TextBoxVonKundennummer.Text = "0";
            this.TextBoxVonKundennummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxBisKundennummer
            // 
            this.TextBoxBisKundennummer.DefaultValue = null;
            this.TextBoxBisKundennummer.KontaktView = null;
            this.TextBoxBisKundennummer.Location = new System.Drawing.Point(432, 40);
            this.TextBoxBisKundennummer.MaxLength = 6;
            this.TextBoxBisKundennummer.Name = "TextBoxBisKundennummer";
            this.TextBoxBisKundennummer.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KundenNr;
            this.TextBoxBisKundennummer.TabIndex = 40;
            this.TextBoxBisKundennummer.Text = "999999";
            this.TextBoxBisKundennummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxVonVerwaltungsnummer
            // 
            this.TextBoxVonVerwaltungsnummer.DefaultValue = null;
            this.TextBoxVonVerwaltungsnummer.KopfzeileItemView = null;
            this.TextBoxVonVerwaltungsnummer.Location = new System.Drawing.Point(192, 16);
            this.TextBoxVonVerwaltungsnummer.MaxLength = 8;
            this.TextBoxVonVerwaltungsnummer.Name = "TextBoxVonVerwaltungsnummer";
            this.TextBoxVonVerwaltungsnummer.TabIndex = 10;
            this.TextBoxVonVerwaltungsnummer.Text = "0";
            this.TextBoxVonVerwaltungsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxVonVerwaltungsnummer.Verwaltungsnummer = 0;
            // 
            // TextBoxBisVerwaltungsnummer
            // 
            this.TextBoxBisVerwaltungsnummer.DefaultValue = null;
            this.TextBoxBisVerwaltungsnummer.KopfzeileItemView = null;
            this.TextBoxBisVerwaltungsnummer.Location = new System.Drawing.Point(432, 16);
            this.TextBoxBisVerwaltungsnummer.MaxLength = 8;
            this.TextBoxBisVerwaltungsnummer.Name = "TextBoxBisVerwaltungsnummer";
            this.TextBoxBisVerwaltungsnummer.TabIndex = 20;
            this.TextBoxBisVerwaltungsnummer.Text = "99999999";
            this.TextBoxBisVerwaltungsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBisVerwaltungsnummer.Verwaltungsnummer = 99999999;
            // 
            // LabelProgress
            // 
            this.LabelProgress.Location = new System.Drawing.Point(8, 80);
            this.LabelProgress.Name = "LabelProgress";
            this.LabelProgress.Size = new System.Drawing.Size(520, 23);
            this.LabelProgress.TabIndex = 41;
            // 
            // MaterialPreiseAktualisierenControl
            // 
            this.Controls.Add(this.Panel);
            this.HeaderText = "Preise aktualisieren";
            this.Name = "MaterialPreiseAktualisierenControl";
            this.ProgID = "P620:";
            this.Size = new System.Drawing.Size(616, 120);
            this.Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
		#endregion 

		private void PreiseAktualisieren(object sender, EventArgs e)
		{
			KopfzeileViewList kopfzeilen = _FirmenDaten.MaterialViewList(Kontakte.KontakteItemView.AlleAdressen);
			int von_va, bis_va, von_ka, bis_ka;
			// All four boxes must parse as int; if any fails, a message is shown and nothing is
			// loaded or changed.
			if (!int.TryParse(TextBoxVonVerwaltungsnummer.Text, out von_va)
				|| !int.TryParse(TextBoxBisVerwaltungsnummer.Text, out bis_va)
				|| !int.TryParse(TextBoxVonKundennummer.Text, out von_ka)
				|| !int.TryParse(TextBoxBisKundennummer.Text, out bis_ka))
			{
				MessageBox.Show("Bitte gültige Zahlen in alle Bereichsfelder eingeben.");
				return;
			}

			ArrayList kz_list = new ArrayList();

			foreach (KopfzeileItemView kz in kopfzeilen)
			{
				// Bounds are inclusive. If a "von" value is larger than its "bis" value, the list
				// stays empty and nothing is updated.
				if (kz.Verwaltungsnummer >= von_va
					&& kz.Verwaltungsnummer <= bis_va
					&& kz.Kundennummer >= von_ka
					&& kz.Kundennummer <= bis_ka)
					kz_list.Add(kz);
			}
			
			// The same instance serves every header, because Refresh reloads it for each header.
			MaterialerfassungKopfzeile kopfzeile = new MaterialerfassungKopfzeile((FirmenStammdaten)_FirmenDaten);
			Cursor = Cursors.WaitCursor;
			Refresh();

			// The finally block restores the cursor even if Refresh or Update throws.
			// LabelProgress keeps the last message.
			try
			{
				int currentKz = 1;
				foreach (KopfzeileItemView kz in kz_list)
				{
					LabelProgress.Text = "Auftrag " + kz.Verwaltungsnummer + " wird verarbeitet (" + currentKz + " von " + kz_list.Count + ")";
					LabelProgress.Refresh();
					kopfzeile.Refresh(kz, ((FirmenStammdaten)_FirmenDaten).Konstanten);

					for (int f_pz = kopfzeile.PositionszeileList.Count - 1; f_pz >= 0; f_pz--)
					{
						PositionszeileItem f_pzlist = (PositionszeileItem)kopfzeile.PositionszeileList[f_pz];
						if (f_pzlist.Typ != PositionszeilenTyp.Artikel) continue;
						if (f_pzlist.ItemState == DAL.Common.DALItemState.New) continue;

						// Earlier lines are overwritten even if they are New or their values
						// already match the source line.
						for (int l_pz = 0; l_pz < f_pz; l_pz++)
						{
							PositionszeileItem l_pzlist = (PositionszeileItem)kopfzeile.PositionszeileList[l_pz];
							if (l_pzlist.Artikel.ID != f_pzlist.Artikel.ID) continue;
							if (f_pzlist.Nettopreis != l_pzlist.Nettopreis || f_pzlist.Warengruppe != l_pzlist.Warengruppe)
							{
								l_pzlist.Nettopreis = f_pzlist.Nettopreis;
								l_pzlist.Warengruppe = f_pzlist.Warengruppe;
							}
						}

					}
					// Each header is saved whether or not any line changed.
					kopfzeile.Update();
					currentKz++;
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
	}
}
