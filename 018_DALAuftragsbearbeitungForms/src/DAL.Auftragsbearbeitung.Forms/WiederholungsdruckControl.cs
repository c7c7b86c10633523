/*
 * Lets the user reprint or preview stored documents of one chosen Belegart, filtered by a
 * Verwaltungsnummer range and a Belegnummer range. Choosing a type in the combo box gives the four
 * range boxes new lookup lists, resets them to 0–99999999 and reads the company-logo default from
 * the matching configuration. Print (F8) and PrintPreview (F9) both run Print_Preview. It loads
 * the filtered list sorted by document number, picks a printer for the type and resolves each
 * document's header. It then builds the report and prints or previews it, updating a progress bar
 * after each document.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Teslab.Database;
using DAL.Konstanten;
using DAL.Konfiguration;
using DAL.Auftrag;
using DAL.Auftrag.Reports;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Stammdaten;
using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	public enum AuftragMaske
	{
		Maske1,
		Maske2,
		Maske3,
		Übersicht,
		Speditionkopfdaten
	}

	// EnterPressedEventHandler: DAL.Common.Forms.EnterPressedEventHandler

	public class WiederholungsdruckEventArg:EventArgs
	{
		public Belegart _Belegart;
		public WiederholungsdruckEventArg(Belegart _Belegart)
		{
			this._Belegart=_Belegart;
		}
	}
	public class WiederholungsdruckControl : ControlBaseFirmenDaten,ControlPrint
	{
		Teslab.AutoScalePanel.AutoScalePanel Panel;
		System.Windows.Forms.Label LabelBisAuftragsnummer;
		/// <summary>
		/// All four range boxes have MaxLength 8, so the default upper bound 99999999 is the
		/// largest entry they accept and still fits in an int.
		/// </summary>
		TextBoxBeleg TextBoxVonVerwaltungsnummer;
		TextBoxBeleg TextBoxBisVerwaltungsnummer;
		System.Windows.Forms.Label LabelVerwaltungsnummer;
		System.Windows.Forms.Label LabelBelegnummer;
		TextBoxBeleg TextBoxVonBelegnummer;
		TextBoxBeleg TextBoxBisBelegnummer;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.Label LabelBelegart;
		System.Windows.Forms.Label LabelAktuelleBelegnummer1;
		System.Windows.Forms.Label LabelAktuelleBelegnummer;
		System.Windows.Forms.Label LabelBelegcount1;
		/// <summary>
		/// Progress area, enabled only while Print_Preview runs.
		/// </summary>
		System.Windows.Forms.Panel PanelDruck;
		System.Windows.Forms.Label LabelBelegcount;
		System.Windows.Forms.ProgressBar ProgressBarBelege;
		ComboBox ComboBoxBelegart;
		private Label Labelfirmenlogodrucken;
		private Teslab.YesNoControl.YesNoControl YesNoFirmenlogodrucken;
		/// <summary>
		/// Passes a null FirmenDaten and leaves the combo box empty, so the selection handler never
		/// runs; the other constructor is the one that loads data.
		/// </summary>
		public WiederholungsdruckControl():
			base((FirmenDaten)null)
		{
			InitializeComponent();
		}

		public WiederholungsdruckControl(FirmenDaten fd):
			base(fd)
		{
			InitializeComponent();
			ComboBoxBelegart.Items.Add(Belegart.Rechnung);
			ComboBoxBelegart.Items.Add(Belegart.Gutschrift);
			ComboBoxBelegart.Items.Add(Belegart.Lieferschein);
			ComboBoxBelegart.Items.Add(Belegart.Abrechnungsliste);
			ComboBoxBelegart.Items.Add(Belegart.Rechnungsliste);
			// Set after the items are added; this fires ComboBoxBelegart_SelectedIndexChanged,
			// which needs _FirmenDaten to load the lookup lists and the logo setting.
			ComboBoxBelegart.SelectedItem=Belegart.Rechnungsliste;
			this.AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			this.AddMenuItem("Druckvorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}
		public override void HandleMenuItemClick(EventArgs e)
		{
			// Throws InvalidCastException unless e is a WiederholungsdruckEventArg; a changed
			// selection resets all four ranges through the selection handler.
			WiederholungsdruckEventArg arg=(WiederholungsdruckEventArg)e;
			ComboBoxBelegart.SelectedItem=arg._Belegart;
			
		}
		public override void InitViewLists()
		{
			if(DesignMode)
				return;
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.PanelDruck = new System.Windows.Forms.Panel();
			this.LabelBelegcount1 = new System.Windows.Forms.Label();
			this.LabelAktuelleBelegnummer = new System.Windows.Forms.Label();
			this.LabelAktuelleBelegnummer1 = new System.Windows.Forms.Label();
			this.ProgressBarBelege = new System.Windows.Forms.ProgressBar();
			this.LabelBelegcount = new System.Windows.Forms.Label();
			this.ComboBoxBelegart = new System.Windows.Forms.ComboBox();
			this.LabelVerwaltungsnummer = new System.Windows.Forms.Label();
			this.LabelBisAuftragsnummer = new System.Windows.Forms.Label();
			this.TextBoxVonVerwaltungsnummer = new DAL.Auftrag.Forms.TextBoxBeleg();
			this.TextBoxBisVerwaltungsnummer = new DAL.Auftrag.Forms.TextBoxBeleg();
			this.LabelBelegnummer = new System.Windows.Forms.Label();
			this.TextBoxVonBelegnummer = new DAL.Auftrag.Forms.TextBoxBeleg();
			this.TextBoxBisBelegnummer = new DAL.Auftrag.Forms.TextBoxBeleg();
			this.label2 = new System.Windows.Forms.Label();
			this.LabelBelegart = new System.Windows.Forms.Label();
			this.YesNoFirmenlogodrucken = new Teslab.YesNoControl.YesNoControl();
			this.Labelfirmenlogodrucken = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.PanelDruck.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.Labelfirmenlogodrucken);
			this.Panel.Controls.Add(this.YesNoFirmenlogodrucken);
			this.Panel.Controls.Add(this.PanelDruck);
			this.Panel.Controls.Add(this.ComboBoxBelegart);
			this.Panel.Controls.Add(this.LabelVerwaltungsnummer);
			this.Panel.Controls.Add(this.LabelBisAuftragsnummer);
			this.Panel.Controls.Add(this.TextBoxVonVerwaltungsnummer);
			this.Panel.Controls.Add(this.TextBoxBisVerwaltungsnummer);
			this.Panel.Controls.Add(this.LabelBelegnummer);
			this.Panel.Controls.Add(this.TextBoxVonBelegnummer);
			this.Panel.Controls.Add(this.TextBoxBisBelegnummer);
			this.Panel.Controls.Add(this.label2);
			this.Panel.Controls.Add(this.LabelBelegart);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(520, 233);
			this.Panel.TabIndex = 0;
			// 
			// PanelDruck
			// 
			this.PanelDruck.Controls.Add(this.LabelBelegcount1);
			this.PanelDruck.Controls.Add(this.LabelAktuelleBelegnummer);
			this.PanelDruck.Controls.Add(this.LabelAktuelleBelegnummer1);
			this.PanelDruck.Controls.Add(this.ProgressBarBelege);
			this.PanelDruck.Controls.Add(this.LabelBelegcount);
			this.PanelDruck.Enabled = false;
			this.PanelDruck.Location = new System.Drawing.Point(0, 144);
			this.PanelDruck.Name = "PanelDruck";
			this.PanelDruck.Size = new System.Drawing.Size(520, 88);
			this.PanelDruck.TabIndex = 23;
			// 
			// LabelBelegcount1
			// 
			this.LabelBelegcount1.Location = new System.Drawing.Point(8, 32);
			this.LabelBelegcount1.Name = "LabelBelegcount1";
			this.LabelBelegcount1.Size = new System.Drawing.Size(120, 23);
			this.LabelBelegcount1.TabIndex = 0;
			this.LabelBelegcount1.Text = "Beleg";
			// 
			// LabelAktuelleBelegnummer
			// 
			this.LabelAktuelleBelegnummer.Location = new System.Drawing.Point(128, 56);
			this.LabelAktuelleBelegnummer.Name = "LabelAktuelleBelegnummer";
			this.LabelAktuelleBelegnummer.Size = new System.Drawing.Size(120, 23);
			this.LabelAktuelleBelegnummer.TabIndex = 0;
			this.LabelAktuelleBelegnummer.Text = "0";
			// 
			// LabelAktuelleBelegnummer1
			// 
			this.LabelAktuelleBelegnummer1.Location = new System.Drawing.Point(8, 56);
			this.LabelAktuelleBelegnummer1.Name = "LabelAktuelleBelegnummer1";
			this.LabelAktuelleBelegnummer1.Size = new System.Drawing.Size(120, 23);
			this.LabelAktuelleBelegnummer1.TabIndex = 0;
			this.LabelAktuelleBelegnummer1.Text = "Belegnummer";
			// 
			// ProgressBarBelege
			// 
			this.ProgressBarBelege.Location = new System.Drawing.Point(8, 8);
			this.ProgressBarBelege.Name = "ProgressBarBelege";
			this.ProgressBarBelege.Size = new System.Drawing.Size(504, 23);
			this.ProgressBarBelege.TabIndex = 22;
			this.ProgressBarBelege.Visible = false;
			// 
			// LabelBelegcount
			// 
			this.LabelBelegcount.Location = new System.Drawing.Point(128, 32);
			this.LabelBelegcount.Name = "LabelBelegcount";
			this.LabelBelegcount.Size = new System.Drawing.Size(120, 23);
			this.LabelBelegcount.TabIndex = 0;
			this.LabelBelegcount.Text = "0 von 0";
			// 
			// ComboBoxBelegart
			// 
			this.ComboBoxBelegart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBelegart.Location = new System.Drawing.Point(208, 8);
			this.ComboBoxBelegart.Name = "ComboBoxBelegart";
			this.ComboBoxBelegart.Size = new System.Drawing.Size(208, 21);
			this.ComboBoxBelegart.TabIndex = 1;
			this.ComboBoxBelegart.SelectedIndexChanged += new System.EventHandler(this.ComboBoxBelegart_SelectedIndexChanged);
			// 
			// LabelVerwaltungsnummer
			// 
			this.LabelVerwaltungsnummer.Location = new System.Drawing.Point(8, 48);
			this.LabelVerwaltungsnummer.Name = "LabelVerwaltungsnummer";
			this.LabelVerwaltungsnummer.Size = new System.Drawing.Size(200, 23);
			this.LabelVerwaltungsnummer.TabIndex = 0;
			this.LabelVerwaltungsnummer.Text = "Von Verwaltungsnummer";
			// 
			// LabelBisAuftragsnummer
			// 
			this.LabelBisAuftragsnummer.Location = new System.Drawing.Point(360, 48);
			this.LabelBisAuftragsnummer.Name = "LabelBisAuftragsnummer";
			this.LabelBisAuftragsnummer.Size = new System.Drawing.Size(48, 23);
			this.LabelBisAuftragsnummer.TabIndex = 0;
			this.LabelBisAuftragsnummer.Text = "bis";
			// 
			// TextBoxVonVerwaltungsnummer
			// 
			this.TextBoxVonVerwaltungsnummer.BelegView = null;
			this.TextBoxVonVerwaltungsnummer.Location = new System.Drawing.Point(208, 48);
			this.TextBoxVonVerwaltungsnummer.MaxLength = 8;
			this.TextBoxVonVerwaltungsnummer.Name = "TextBoxVonVerwaltungsnummer";
			this.TextBoxVonVerwaltungsnummer.SearchColumn = DAL.Konstanten.BelegViewListSortColumns.Verwaltungsnummer;
			this.TextBoxVonVerwaltungsnummer.Size = new System.Drawing.Size(128, 20);
			this.TextBoxVonVerwaltungsnummer.TabIndex = 2;
			this.TextBoxVonVerwaltungsnummer.Text = "0";
			this.TextBoxVonVerwaltungsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TextBoxBisVerwaltungsnummer
			// 
			this.TextBoxBisVerwaltungsnummer.BelegView = null;
			this.TextBoxBisVerwaltungsnummer.Location = new System.Drawing.Point(416, 48);
			this.TextBoxBisVerwaltungsnummer.MaxLength = 8;
			this.TextBoxBisVerwaltungsnummer.Name = "TextBoxBisVerwaltungsnummer";
			this.TextBoxBisVerwaltungsnummer.SearchColumn = DAL.Konstanten.BelegViewListSortColumns.Verwaltungsnummer;
			this.TextBoxBisVerwaltungsnummer.Size = new System.Drawing.Size(96, 20);
			this.TextBoxBisVerwaltungsnummer.TabIndex = 3;
			this.TextBoxBisVerwaltungsnummer.Text = "99999999";
			this.TextBoxBisVerwaltungsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelBelegnummer
			// 
			this.LabelBelegnummer.Location = new System.Drawing.Point(8, 80);
			this.LabelBelegnummer.Name = "LabelBelegnummer";
			this.LabelBelegnummer.Size = new System.Drawing.Size(200, 23);
			this.LabelBelegnummer.TabIndex = 0;
			this.LabelBelegnummer.Text = "Von Belegnummer";
			// 
			// TextBoxVonBelegnummer
			// 
			this.TextBoxVonBelegnummer.BelegView = null;
			this.TextBoxVonBelegnummer.Location = new System.Drawing.Point(208, 80);
			this.TextBoxVonBelegnummer.MaxLength = 8;
			this.TextBoxVonBelegnummer.Name = "TextBoxVonBelegnummer";
			this.TextBoxVonBelegnummer.SearchColumn = DAL.Konstanten.BelegViewListSortColumns.BelegNr;
			this.TextBoxVonBelegnummer.Size = new System.Drawing.Size(128, 20);
			this.TextBoxVonBelegnummer.TabIndex = 4;
			this.TextBoxVonBelegnummer.Text = "0";
			this.TextBoxVonBelegnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TextBoxBisBelegnummer
			// 
			this.TextBoxBisBelegnummer.BelegView = null;
			this.TextBoxBisBelegnummer.Location = new System.Drawing.Point(416, 80);
			this.TextBoxBisBelegnummer.MaxLength = 8;
			this.TextBoxBisBelegnummer.Name = "TextBoxBisBelegnummer";
			this.TextBoxBisBelegnummer.SearchColumn = DAL.Konstanten.BelegViewListSortColumns.BelegNr;
			this.TextBoxBisBelegnummer.Size = new System.Drawing.Size(96, 20);
			this.TextBoxBisBelegnummer.TabIndex = 5;
			this.TextBoxBisBelegnummer.Text = "99999999";
			this.TextBoxBisBelegnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(360, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "bis";
			// 
			// LabelBelegart
			// 
			this.LabelBelegart.Location = new System.Drawing.Point(8, 8);
			this.LabelBelegart.Name = "LabelBelegart";
			this.LabelBelegart.Size = new System.Drawing.Size(200, 23);
			this.LabelBelegart.TabIndex = 0;
			this.LabelBelegart.Text = "Belegart";
			// 
			// YesNoFirmenlogodrucken
			// 
			this.YesNoFirmenlogodrucken.Auswahl1 = "&Ja";
			this.YesNoFirmenlogodrucken.Auswahl2 = "&Nein";
			this.YesNoFirmenlogodrucken.Location = new System.Drawing.Point(208, 112);
			this.YesNoFirmenlogodrucken.Name = "YesNoFirmenlogodrucken";
			this.YesNoFirmenlogodrucken.Size = new System.Drawing.Size(127, 22);
			this.YesNoFirmenlogodrucken.TabIndex = 24;
			this.YesNoFirmenlogodrucken.Value = true;
			// 
			// Labelfirmenlogodrucken
			// 
			this.Labelfirmenlogodrucken.Location = new System.Drawing.Point(8, 112);
			this.Labelfirmenlogodrucken.Name = "Labelfirmenlogodrucken";
			this.Labelfirmenlogodrucken.Size = new System.Drawing.Size(200, 23);
			this.Labelfirmenlogodrucken.TabIndex = 25;
			this.Labelfirmenlogodrucken.Text = "Firmenlogo drucken";
			// 
			// WiederholungsdruckControl
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Wiederholungsdruck";
			this.Name = "WiederholungsdruckControl";
			this.ProgID = "Dx30:";
			this.Size = new System.Drawing.Size(520, 233);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.PanelDruck.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public void Print_Preview(bool bPrint)
		{

			Belegart Belegart=(Belegart)ComboBoxBelegart.SelectedItem;
			PanelDruck.Visible=true;
            PanelDruck.Enabled=true;
			try
			{
				// An empty or non-numeric box makes int.Parse throw, and the catch below reports
				// it before anything is printed.
				int Verwaltungsnummer_von=int.Parse(TextBoxVonVerwaltungsnummer.Text);
				int Verwaltungsnummer_bis=int.Parse(TextBoxBisVerwaltungsnummer.Text);
				int Belegnummern_von=int.Parse(TextBoxVonBelegnummer.Text);
				int Belegnummern_bis=int.Parse(TextBoxBisBelegnummer.Text);
				BelegViewList BelegViewList1=_FirmenDaten.BelegViewList(Belegart,Verwaltungsnummer_von,Verwaltungsnummer_bis,Belegnummern_von,Belegnummern_bis);
				// Documents are processed in ascending document-number order.
				BelegViewList1.SortColumn=BelegViewListSortColumns.BelegNr;

				ProgressBarBelege.Minimum = 0;
				ProgressBarBelege.Value = 0;
				ProgressBarBelege.Maximum=BelegViewList1.Count;
				LabelAktuelleBelegnummer.Text="0";
                // Example: 5 matching documents give Maximum 5, so the label reads "0 von 5"
                // before the loop and "3 von 5" after the third document.
                LabelBelegcount.Text=ProgressBarBelege.Value.ToString()+" von "+ProgressBarBelege.Maximum.ToString();
				
				// A Belegart missing from the switch keeps this zero value.
				Drucker Drucker=0;
				switch(Belegart)
				{
					case Belegart.Lieferschein:
                        Drucker=Drucker.LI;
						break;
					case Belegart.Rechnung:
						Drucker=Drucker.RE;
						break;
					case Belegart.Gutschrift:
						Drucker=Drucker.GU;
						break;
					case Belegart.Abrechnungsliste:
						Drucker=Drucker.AB;
						break;
					case Belegart.Rechnungsliste:
						Drucker=Drucker.SA;
						break;
				}
				// Both header objects are created once and refreshed for each document's
				// Verwaltungsnummer.
				AuftragKopfzeile KopfzeileNormal=new AuftragKopfzeile(_FirmenDaten,false);
				AuftragKopfzeile KopfzeileSped=new AuftragKopfzeile(_FirmenDaten,true);
				foreach(BelegItemView belegItemView in BelegViewList1)
				{
					KopfzeileItem kopfzeileItem=null;
					KopfzeileNormal.Refresh(belegItemView.Verwaltungsnummer,_FirmenDaten.Konstanten);
					// If no normal header exists for this Verwaltungsnummer, the Spedition header
					// is used instead.
					if(KopfzeileNormal.KopfzeileItem==null)
					{
						KopfzeileSped.Refresh(belegItemView.Verwaltungsnummer,_FirmenDaten.Konstanten);
						kopfzeileItem=(KopfzeileItem)KopfzeileSped;
					}
					else
					{
						kopfzeileItem=(KopfzeileItem)KopfzeileNormal;
					}
					int Sammelrechnung=kopfzeileItem.Rechnungsart.Nummer;
					// One copy by default, otherwise the header's Anzahl_Rechnungen.
					int Anzahl_Ausdrucke=1;
					if(kopfzeileItem!=null)
					{
						Anzahl_Ausdrucke=kopfzeileItem.Anzahl_Rechnungen;
					}
					ProgressBarBelege.Value++;;
					LabelAktuelleBelegnummer.Text=belegItemView.Belegnummer.ToString();
                    LabelBelegcount.Text=ProgressBarBelege.Value.ToString()+" von "+ProgressBarBelege.Maximum.ToString();
					DataSet DataSet=new DataSet();
					// Only a Rechnungsliste whose Rechnungsart number is 1 is loaded as a
					// collective document; every other case loads the single document by its ID.
					if(Sammelrechnung==1 && Belegart==Belegart.Rechnungsliste)
					{
						DataSet=Kopfzeile.SammelBeleg(_FirmenDaten.Database.ServerConnection,_FirmenDaten.Tabellennamen,belegItemView.ID,Belegart);
					}
					else
						DataSet=Kopfzeile.Beleg(_FirmenDaten.Database.ServerConnection,_FirmenDaten.Tabellennamen,belegItemView.ID,Belegart);

					MLReport MLReport1=DAL.Auftrag.Reports.ABRELI.Create(_FirmenDaten,DataSet,Belegart,Drucker,_FirmenDaten.Projektschalter(ProjektschalterID.BelegReportEinstellungen),YesNoFirmenlogodrucken.Value);
					// true sends the report to the printer with the copy count; false opens a
					// separate preview for each document.
					if(bPrint)
						MLReport1.PrintToPrinter(Anzahl_Ausdrucke);
					else
						MLReportPreview.Show(MLReport1);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Es ist ein Fehler aufgetreten: \n"+ex.Message);
			}
            // Runs after both success and a caught failure; the panel stays visible but disabled.
            PanelDruck.Enabled=false;
		}
		
		public void Print(object sender, EventArgs e)
		{
			Print_Preview(true);
		}

		public void PrintPreview(object sender, EventArgs e)
		{
			Print_Preview(false);
		}

		private void ComboBoxBelegart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Belegart Belegart=(Belegart)ComboBoxBelegart.SelectedItem;
			// Each range box gets its own lookup list for the new Belegart, and then the ranges
			// reset to the full span.
			TextBoxVonVerwaltungsnummer.BelegViewList=_FirmenDaten.BelegViewList(Belegart);
			TextBoxVonBelegnummer.BelegViewList=_FirmenDaten.BelegViewList(Belegart);
			TextBoxBisVerwaltungsnummer.BelegViewList=_FirmenDaten.BelegViewList(Belegart);
			TextBoxBisBelegnummer.BelegViewList=_FirmenDaten.BelegViewList(Belegart);
			TextBoxVonVerwaltungsnummer.Text="0";
			TextBoxBisVerwaltungsnummer.Text="99999999";
			TextBoxVonBelegnummer.Text="0";
			TextBoxBisBelegnummer.Text="99999999";
			if(ComboBoxBelegart.SelectedIndex==-1)
				return;
			DAL.Konfiguration.Konfiguration konfiguration=new DAL.Konfiguration.Konfiguration(_FirmenDaten.Database.ServerConnection,_FirmenDaten.Tabellennamen);
			// Rechnungsliste and Abrechnungsliste read their own configuration; Lieferschein,
			// Rechnung and Gutschrift read the Beleg configuration.
			if(Belegart==Belegart.Rechnungsliste)
				konfiguration.Refresh(KonfigurationKennung.Rechnungsliste,0);
			else if(Belegart==Belegart.Lieferschein)
				konfiguration.Refresh(KonfigurationKennung.Beleg,0);
			else if(Belegart==Belegart.Abrechnungsliste)
				konfiguration.Refresh(KonfigurationKennung.Abrechnungsliste,0);
			else
				konfiguration.Refresh(KonfigurationKennung.Beleg,0);
			// If the logo setting cannot be read, printing with the logo is the default.
			try
			{
				BelegKonfigurationItem belegKonfigurationItem=new BelegKonfigurationItem((KonfigurationItem)konfiguration);
				YesNoFirmenlogodrucken.Value=belegKonfigurationItem[BelegKonfigId.Firmenlogo];
			}
			catch
			{
				YesNoFirmenlogodrucken.Value=true;
			}
		}
 	}
}
