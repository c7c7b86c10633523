/*
 * Configures the shared inventory list form as an article stock or counting list and turns its
 * filter fields into an Artikelbestand report. The designer setup hides the difference value,
 * valuation, print-devaluation and preliminary/final controls, because this report takes none of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Teslab.Controls.EditControls;
using DAL;
using DAL.Stammdaten.Forms.AuswahlControls;
using DAL.Common.Forms.AuswahlControls;
using DAL.Artikel;
using DAL.Inventur;
using DAL.Stammdaten;
using Shared_Interfaces;
using DAL.Inventur.Reports;
using DAL.Firmendaten;
using Konstanten=DAL.Inventur.Konstanten;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Zusammenfassung für ArtikelbestandlisteControl.
	/// </summary>
	public class ArtikelbestandlisteControl : InventurlisteControlBase
	{
		public ArtikelbestandlisteControl():base(null)
		{
			InitializeComponent();
		}

		public ArtikelbestandlisteControl(FirmenDaten fd):base(fd)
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
			// TextBoxDifferenzwert
			// 
			this.TextBoxDifferenzwert.Visible = false;
			// 
			// label12
			// 
			this.label12.Visible = false;
			// 
			// YesNoAbwertungDrucken
			// 
			this.YesNoAbwertungDrucken.Visible = false;
			// 
			// YesNoDiffernezrechnung
			// 
			this.YesNoDiffernezrechnung.Visible = false;
			// 
			// AuswahlBewertung
			// 
			this.AuswahlBewertung.Visible = false;
			// 
			// AuswahlVorlaeufigEndgueltig
			// 
			this.AuswahlVorlaeufigEndgueltig.Visible = false;
			// 
			// label11
			// 
			this.label11.Visible = false;
			// 
			// label10
			// 
			this.label10.Visible = false;
			// 
			// label9
			// 
			this.label9.Visible = false;
			// 
			// label8
			// 
			this.label8.Visible = false;
			// 
			// ArtikelbestandlisteControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Panel});
			this.HeaderText = "Druck Artikelbestand / Zählliste";
			this.Name = "ArtikelbestandlisteControl";
			this.ProgID = "D410:";
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds a new report on each read from the current field values; both article numbers
		/// first pass through ArtikelnummerConverter.ToDBValue.
		/// </summary>
		protected override DAL.Common.Reports.MLReport Report
		{
			get 
			{
				// Vorher Konvertierung von Artikelnummer.
				string VonArtikelnummer=ArtikelnummerConverter.ToDBValue( TextBoxVonArtikelnummer.Text);
				string BisArtikelnummer=ArtikelnummerConverter.ToDBValue(TextBoxBisArtikelnummer.Text);

				// A stichtag and a sort criterion must be selected: unboxing a null SelectedItem
				// to DateTime throws NullReferenceException, and so does reading SortColumn after
				// a null cast.
				DAL.Common.Reports.MLReport m=new Artikelbestand(_FirmenDaten,
					ComboBoxVonLager.SelectedKonstante,
					ComboBoxBisLager.SelectedKonstante,
					ComboBoxVonWarengruppe.SelectedKonstante,
					ComboBoxBisWarengruppe.SelectedKonstante,
					TextBoxLagerplatzVon.Text,TextBoxLagerplatzBis.Text,
					VonArtikelnummer,BisArtikelnummer,
					(DateTime)ComboBoxInventurstichtag.SelectedItem,
					((Sortierkriterium)(ComboBoxSortierung.SelectedItem)).SortColumn,
					YesNoZählliste.Value);
			
				return m;
			}
		}
	}
}
