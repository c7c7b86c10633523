/*
 * Runs a day-end closing over order headers when its menu command fires. A first pass reads every
 * header from the firm data and keeps only those whose status is the invoice-journal constant,
 * whose invoice date is on or before the chosen day, and whose invoice number is not zero. A
 * second pass archives each kept order, posts its stock movements and reduces back-order
 * quantities by delivered quantities. It then removes finished lines and either deletes the order
 * or resets it as a freshly captured order. The progress bar and count label track both passes,
 * and the first exception ends the run with a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using DAL.Common;
using DAL.Common.Forms;
using Teslab.AutoScalePanel;
using DAL.Lagerbuchhaltung;
using DAL.Konstanten;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Kontakte;
using Teslab.BlinkLabel;

namespace DAL.Auftrag.Forms
{
	public class TagesabschlussControl : ControlBaseFirmenDaten
	{
		private System.Windows.Forms.CheckBox CheckBoxFIBU;
		private System.Windows.Forms.DateTimePicker DateTimePickerBisDatum;
		private System.Windows.Forms.Label LabelBisDatum;
		private System.Windows.Forms.CheckBox CheckBoxLAger;
		private System.Windows.Forms.CheckBox CheckBoxStatistik;
		protected BlinkLabel LabelWarn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LabelVerarbeiteteAufträge;
		private System.Windows.Forms.ProgressBar ProgressBar;
		private System.Windows.Forms.Label Label2;
		private AutoScalePanel Panel;
		/// <summary>
		/// Passes null firm data and adds no menu item, so only the other constructor registers the
		/// Tagesabschluss command.
		/// </summary>
		public TagesabschlussControl() : base(null)
		{
			this.InitializeComponent();
		}

		public TagesabschlussControl(FirmenDaten fd) : base(fd)
		{
			this.InitializeComponent();
			this.AddMenuItem("Tagesabschluss", new EventHandler(this.Tagesabschluss), Shortcut.F6);
		}
		

		/// <summary>
		/// Defaults the cut-off date to today, except in the designer.
		/// </summary>
		public override void InitViewLists()
		{
			if (this.DesignMode)
				return;
		
			this.DateTimePickerBisDatum.Value = DateTime.Today;
		}

		#region Windows Form-Designer generated code
		private void InitializeComponent()
		{
			this.Panel = new AutoScalePanel();
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.LabelWarn = new BlinkLabel();
			this.CheckBoxFIBU = new System.Windows.Forms.CheckBox();
			this.DateTimePickerBisDatum = new System.Windows.Forms.DateTimePicker();
			this.LabelBisDatum = new System.Windows.Forms.Label();
			this.CheckBoxLAger = new System.Windows.Forms.CheckBox();
			this.CheckBoxStatistik = new System.Windows.Forms.CheckBox();
			this.LabelVerarbeiteteAufträge = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.ProgressBar);
			this.Panel.Controls.Add(this.label1);
			this.Panel.Controls.Add(this.LabelWarn);
			this.Panel.Controls.Add(this.CheckBoxFIBU);
			this.Panel.Controls.Add(this.DateTimePickerBisDatum);
			this.Panel.Controls.Add(this.LabelBisDatum);
			this.Panel.Controls.Add(this.CheckBoxLAger);
			this.Panel.Controls.Add(this.CheckBoxStatistik);
			this.Panel.Controls.Add(this.LabelVerarbeiteteAufträge);
			this.Panel.Controls.Add(this.Label2);
			this.Panel.Dock = DockStyle.Fill;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(488, 344);
			this.Panel.TabIndex = 0;
			// 
			// ProgressBar
			// 
			this.ProgressBar.Location = new System.Drawing.Point(192, 152);
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(296, 23);
			this.ProgressBar.TabIndex = 110;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 248);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(456, 88);
			this.label1.TabIndex = 109;
			this.label1.Text = "Aufträge werden archiviert und bei vorhandenen Rückstandsmengen zurückgestellt.";
			// 
			// LabelWarn
			// 
			this.LabelWarn.Blinken = true;
			this.LabelWarn.BlinkFarbe = System.Drawing.Color.Red;
			this.LabelWarn.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelWarn.ForeColor = System.Drawing.Color.Red;
			this.LabelWarn.Location = new System.Drawing.Point(16, 224);
			this.LabelWarn.Name = "LabelWarn";
			this.LabelWarn.Size = new System.Drawing.Size(144, 24);
			this.LabelWarn.TabIndex = 108;
			this.LabelWarn.Text = "Achtung:";
			// 
			// CheckBoxFIBU
			// 
			this.CheckBoxFIBU.Enabled = false;
			this.CheckBoxFIBU.Location = new System.Drawing.Point(192, 56);
			this.CheckBoxFIBU.Name = "CheckBoxFIBU";
			this.CheckBoxFIBU.Size = new System.Drawing.Size(208, 24);
			this.CheckBoxFIBU.TabIndex = 10;
			this.CheckBoxFIBU.Text = "Schnittstelle FIBU";
			// 
			// DateTimePickerBisDatum
			// 
			this.DateTimePickerBisDatum.Location = new System.Drawing.Point(192, 16);
			this.DateTimePickerBisDatum.Name = "DateTimePickerBisDatum";
			this.DateTimePickerBisDatum.Size = new System.Drawing.Size(184, 20);
			this.DateTimePickerBisDatum.TabIndex = 8;
			// 
			// LabelBisDatum
			// 
			this.LabelBisDatum.Location = new System.Drawing.Point(8, 16);
			this.LabelBisDatum.Name = "LabelBisDatum";
			this.LabelBisDatum.Size = new System.Drawing.Size(184, 23);
			this.LabelBisDatum.TabIndex = 0;
			this.LabelBisDatum.Text = "Tagesabschluss bis";
			// 
			// CheckBoxLAger
			// 
			this.CheckBoxLAger.Enabled = false;
			this.CheckBoxLAger.Location = new System.Drawing.Point(192, 80);
			this.CheckBoxLAger.Name = "CheckBoxLAger";
			this.CheckBoxLAger.Size = new System.Drawing.Size(208, 24);
			this.CheckBoxLAger.TabIndex = 11;
			this.CheckBoxLAger.Text = "Schnittstelle Lager";
			// 
			// CheckBoxStatistik
			// 
			this.CheckBoxStatistik.Enabled = false;
			this.CheckBoxStatistik.Location = new System.Drawing.Point(192, 104);
			this.CheckBoxStatistik.Name = "CheckBoxStatistik";
			this.CheckBoxStatistik.Size = new System.Drawing.Size(208, 24);
			this.CheckBoxStatistik.TabIndex = 12;
			this.CheckBoxStatistik.Text = "Schnittstelle Statistik";
			// 
			// LabelVerarbeiteteAufträge
			// 
			this.LabelVerarbeiteteAufträge.Location = new System.Drawing.Point(192, 184);
			this.LabelVerarbeiteteAufträge.Name = "LabelVerarbeiteteAufträge";
			this.LabelVerarbeiteteAufträge.Size = new System.Drawing.Size(296, 23);
			this.LabelVerarbeiteteAufträge.TabIndex = 0;
			this.LabelVerarbeiteteAufträge.Text = "0";
			// 
			// Label2
			// 
			this.Label2.Location = new System.Drawing.Point(8, 152);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(184, 23);
			this.Label2.TabIndex = 0;
			this.Label2.Text = "Eingelesene Aufträge:";
			// 
			// TagesabschlussControl
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Tagesabschluss";
			this.Name = "TagesabschlussControl";
			this.ProgID = "P280:";
			this.Size = new System.Drawing.Size(488, 344);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Selection and processing are split into two loops over two lists, and each loop resets
		/// the progress bar to its own count.
		/// </summary>
		public void Tagesabschluss(object sender, EventArgs e)
		{
			try
			{
				ArrayList ToSave = new ArrayList();
				KonstantenItemView status = ((FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.RechnungsJournalsatz_erstellt;
				KopfzeileViewList KopfzeilenListe = _FirmenDaten.AuftragViewList(KontakteItemView.AlleAdressen, false);
				LagerbewegungVerbuchen LV = new LagerbewegungVerbuchen((FirmenStammdaten)_FirmenDaten);
				Label2.Text = "Eingelesene Aufträge:";
				ProgressBar.Minimum = 0;
				ProgressBar.Value = 0;
				ProgressBar.Maximum = KopfzeilenListe.Count;
				DateTime Stichtag = this.DateTimePickerBisDatum.Value.Date;
				// Stretches the cut-off to 23:59:59 of the chosen day. For example, choosing the
				// 5th gives 5th 23:59:59, so an invoice dated 5th 14:00 (compared by its date, 5th
				// 00:00) is kept.
				Stichtag = new DateTime(Stichtag.Year, Stichtag.Month, Stichtag.Day, 23, 59, 59);
				foreach (KopfzeileItemView KopfzeileView in KopfzeilenListe)
				{
					// The bar advances before filtering, so it counts every header read, not only
					// the selected ones.
					this.ProgressBar.Value++;
					this.ProgressBar.Refresh();
					AuftragKopfzeile LS = new AuftragKopfzeile((FirmenStammdaten)_FirmenDaten, false);
					LS.Refresh(KopfzeileView, ((FirmenStammdaten)_FirmenDaten).Konstanten);
					KopfzeileItem LSItem = (KopfzeileItem)LS;

					if(KopfzeileView.Status !=status.Bezeichnung)
						continue;
					DateTime datum = KopfzeileView.Rechnungsdatum;
					if(datum.Date > Stichtag)
						continue;
					// Shows the number of each header that passed status and date, even one then
					// skipped for having invoice number 0.
					LabelVerarbeiteteAufträge.Text = KopfzeileView.Verwaltungsnummer.ToString();
					if(KopfzeileView.Rechnungsnummer == 0)
						continue;
					ToSave.Add(KopfzeileView);
				}
				// The three configuration flags are read once and apply to every order in the
				// second pass.
				Boolean LV_Verbuchen = ((FirmenStammdaten)_FirmenDaten).Konfigurationen.LagerabbuchungBeiLSDruck.Value;
				Boolean AuftragBestätigt = ((FirmenStammdaten)_FirmenDaten).Konfigurationen.ResetRückstandsmengen.Value;
				Boolean DeleteIndividualtexte = ((FirmenStammdaten)_FirmenDaten).Konfigurationen.DeleteIndividualtexte.Value;
				Label2.Text = "Verarbeitete Aufträge:";
				ProgressBar.Minimum = 0;
				ProgressBar.Value = 0;
				ProgressBar.Maximum = ToSave.Count;
				int aufträfe = 0;
				int zurückgestellt = 0;
				//Verarbeiten
				foreach (KopfzeileItemView KopfzeileView in ToSave)
				{
					this.ProgressBar.Value++;
					this.ProgressBar.Refresh();
					Kopfzeile.Archivieren(
						((FirmenStammdaten)_FirmenDaten).Database.ServerConnection,
						((FirmenStammdaten)_FirmenDaten).Tabellennamen,
						KopfzeileView,
						Kopfzeilenart.Auftrag);
					AuftragKopfzeile LS = new AuftragKopfzeile((FirmenStammdaten)_FirmenDaten, false);
					LS.Refresh(KopfzeileView, ((FirmenStammdaten)_FirmenDaten).Konstanten);
					KopfzeileItem LSItem = (KopfzeileItem)LS;
					LV.AuftragVerbuchen(LS, LV_Verbuchen);
					ArrayList PosToDelete = new ArrayList();
					foreach (PositionszeileItem Pos in ((AuftragKopfzeile)LS).PositionszeileList)
					{
						// Remaining back-order is the old back-order minus delivered, rounded to
						// the line's decimals. For example, 5 - 3 = 2, and then the delivery is
						// set to 0 or to that remaining 2, depending on the flag.
						Pos.Rückstandsmenge =  Math.Round(Pos.Rückstandsmenge - Pos.Liefermenge, Pos.Nachkommastellen);
						if (AuftragBestätigt)
							Pos.Liefermenge = 0;
						else
							Pos.Liefermenge = Pos.Rückstandsmenge;
						// Lines are only collected here and removed in the next loop, so the list
						// is not changed while it is being enumerated. An individual line cannot
						// be added twice because it is never an article type.
						if (Pos.Rückstandsmenge == 0 && (Pos.Typ == PositionszeilenTyp.Artikel || Pos.Typ == PositionszeilenTyp.Typenartikel))
							PosToDelete.Add (Pos);
						if (DeleteIndividualtexte && Pos.Typ == PositionszeilenTyp.Individual)
							PosToDelete.Add(Pos);
					}
					foreach (PositionszeileItem Pos in PosToDelete)
						((AuftragKopfzeile)LS).PositionszeileList.Remove(Pos);
					
					// Starts true, so an order with no lines left also counts as individual-only.
					// For example, one article line plus one text line makes it false.
					Boolean IndividualOnly = true;
					foreach (PositionszeileItem Pos in ((AuftragKopfzeile)LS).PositionszeileList)
						IndividualOnly &= (Pos.Typ == PositionszeilenTyp.Individual);
					Boolean nichtAnzeigen = (((AuftragKopfzeile)LS).PositionszeileList.Count == 0 |  IndividualOnly);
					if (nichtAnzeigen)
					{
						LS.Delete();  
					}
					else
					{
						// Kept orders get captured status, cleared delivery-note and invoice
						// numbers, a new VerwaltungsID and fresh entry dates, so they can go
						// through delivery and invoicing again.
						LSItem.Status = ((FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Auftrag_erfasst;
						LSItem.AB_Drucken = false;
						LSItem.LS_Drucken = true;
						LSItem.RE_Drucken = true;
						LSItem.Lieferscheinnummer = 0;
						LSItem.Rechnungsnummer = 0;
						LSItem.VerwaltungsID = Guid.NewGuid();
						foreach (PositionszeileItem Pos in ((AuftragKopfzeile)LS).PositionszeileList)
							Pos.Erfassungsdatum = DateTime.Now;
						LS.Update();
						zurückgestellt++;
					}
					aufträfe++;
					LabelVerarbeiteteAufträge.Text = aufträfe.ToString() + " verarbeitet (" + zurückgestellt.ToString() + " zurückgestellt)";
					LabelVerarbeiteteAufträge.Refresh();
				}
			}
			catch (Exception ex)
			{ 
				// Orders archived or updated before the failing one stay processed, and the
				// remaining ones are not touched.
				LabelVerarbeiteteAufträge.Text = "FEHLER beim Tagesabschluss";
				MessageBox.Show(ex.Message, "FEHLER beim Tagesabschluss", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}

		}
	}
}
