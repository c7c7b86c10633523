/*
 * Configures the shared inventory list form as an inventory list, hiding only the counting-list
 * switch, and turns its filters into an Inventurliste report. The Report getter also sets the
 * heading prefix and the difference and devaluation flags. For a final run it writes the inventory
 * through EndgültigeInventurSQLCommand with the same filters, so reading Report changes the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Teslab.Controls.EditControls;
using DAL;
using DAL.Stammdaten.Forms.AuswahlControls;
using Teslab.WinForms.DataBinding;
using System.ComponentModel;
using DAL.Artikel;
using DAL.Inventur;
using DAL.Stammdaten;
using Shared_Interfaces;
using DAL.Inventur.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten.DBAL;
using DAL.Common.Forms.AuswahlControls;
using DAL.Auftragsbearbeitung;
using Konstanten=DAL.Inventur.Konstanten;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Zusammenfassung für InventurlisteControl.
	/// </summary>
	public class InventurlisteControl : InventurlisteControlBase
	{
		public InventurlisteControl():base(null)
		{
			InitializeComponent();
		}

		public InventurlisteControl(FirmenDaten fd):base(fd)
		{
			InitializeComponent();
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ComboBoxVonWarengruppe
			// 
			this.ComboBoxVonWarengruppe.ItemHeight = 16;
			this.ComboBoxVonWarengruppe.Size = new System.Drawing.Size(184, 24);
			// 
			// ComboBoxBisWarengruppe
			// 
			this.ComboBoxBisWarengruppe.ItemHeight = 16;
			this.ComboBoxBisWarengruppe.Size = new System.Drawing.Size(184, 24);
			// 
			// ComboBoxBisLager
			// 
			this.ComboBoxBisLager.ItemHeight = 16;
			this.ComboBoxBisLager.Size = new System.Drawing.Size(184, 24);
			// 
			// ComboBoxVonLager
			// 
			this.ComboBoxVonLager.ItemHeight = 16;
			this.ComboBoxVonLager.Size = new System.Drawing.Size(184, 24);
			// 
			// ComboBoxInventurstichtag
			// 
			this.ComboBoxInventurstichtag.ItemHeight = 16;
			this.ComboBoxInventurstichtag.Size = new System.Drawing.Size(184, 24);
			// 
			// ComboBoxSortierung
			// 
			this.ComboBoxSortierung.ItemHeight = 16;
			this.ComboBoxSortierung.Size = new System.Drawing.Size(280, 24);
			// 
			// label13
			// 
			this.label13.Visible = false;
			// 
			// YesNoZählliste
			// 
			this.YesNoZählliste.Visible = false;
			// 
			// InventurlisteControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Panel});
			this.HeaderText = "Druck Inventurliste";
			this.Name = "InventurlisteControl";
			this.ProgID = "D420:";
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The article numbers are converted once and reused for both the report and the final
		/// save, so both cover the same range.
		/// </summary>
		protected override DAL.Common.Reports.MLReport Report
		{
			get 
			{
				// Vorher Konvertierung von Artikelnummer.
				string VonArtikelnummer=ArtikelnummerConverter.ToDBValue( TextBoxVonArtikelnummer.Text);
				string BisArtikelnummer=ArtikelnummerConverter.ToDBValue(TextBoxBisArtikelnummer.Text);

				DAL.Common.Reports.MLReport m=new Inventurliste(_FirmenDaten,
					ComboBoxVonLager.SelectedKonstante,
					ComboBoxBisLager.SelectedKonstante,
					ComboBoxVonWarengruppe.SelectedKonstante,
					ComboBoxBisWarengruppe.SelectedKonstante,
					TextBoxLagerplatzVon.Text,TextBoxLagerplatzBis.Text,
					VonArtikelnummer,BisArtikelnummer,
					(DateTime)ComboBoxInventurstichtag.SelectedItem,TextBoxDifferenzwert.Value,
					((Sortierkriterium)(ComboBoxSortierung.SelectedItem)).SortColumn);
			
				// With AuswahlVorlaeufigEndgueltig true the existing heading gets "Vorläufige " in
				// front, with false "Endgültige "; the casts below hold because m was just created
				// as an Inventurliste.
				m.Überschrift=((AuswahlVorlaeufigEndgueltig.Value)?"Vorläufige ":"Endgültige ")+m.Überschrift;
				((Inventurliste)m).Differenzrechnung=YesNoDiffernezrechnung.Value;
				((Inventurliste)m).AbwertungDrucken=YesNoAbwertungDrucken.Value;

				if (!AuswahlVorlaeufigEndgueltig.Value)
				{   // Wenn Endgültig, dann Inventur speichern!
					// The command receives the warehouse and article group Nummer values rather
					// than the selections, plus the same place, article, date and difference-value
					// filters as the report.
					global::DBAL.SQL.Client.SqlCommand c=new DAL.Inventur.DBAL.EndgültigeInventurSQLCommand(
						_FirmenDaten.Database.ServerConnection,
						_FirmenDaten.Tabellennamen,
                        ComboBoxVonLager.SelectedKonstante.Nummer,
                        ComboBoxBisLager.SelectedKonstante.Nummer,
                        ComboBoxVonWarengruppe.SelectedKonstante.Nummer,
                        ComboBoxBisWarengruppe.SelectedKonstante.Nummer,
                        TextBoxLagerplatzVon.Text,TextBoxLagerplatzBis.Text,
						VonArtikelnummer,
						BisArtikelnummer,
						(DateTime)ComboBoxInventurstichtag.SelectedItem,
						TextBoxDifferenzwert.Value);

					// Runs before the report is returned, so if it throws, no report comes back;
					// every read of Report in final mode repeats the save.
					c.ExecuteNonQuery();
				}

				return m;
			}
		}
	}
}
