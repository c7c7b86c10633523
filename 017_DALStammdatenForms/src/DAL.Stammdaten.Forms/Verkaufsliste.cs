/*
 * Builds the filter form for a customer list report. Each Von and Bis pair of fields bounds one
 * address column, and four pairs of constant pick lists bound price list, branch, customer group
 * and sales area. After construction with company data, InitViewLists binds the text boxes to the
 * customer or representative view lists, fills the pick lists and preselects their first and last
 * entries. The print and preview menu handlers both call PrepareRestrictions, which turns the
 * current field contents into a KundenlisteReportRestrictions object, and pass that to a new
 * Kundenliste report. InitViewLists has to run before PrepareRestrictions, because the pick lists'
 * selected constants are read there.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DAL.Stammdaten;
using DAL.Konstanten.Forms;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Firmendaten;

namespace DAL.Adressen.Forms
{
	public partial class Kundenliste : ControlBaseFirmenDaten
	{
		/// <summary>
		/// Each Von label and box is followed by its Bis counterpart. The boxes are TextBoxKontakt
		/// or ComboBoxKonstante, so InitViewLists can attach lookup data to them.
		/// </summary>
		private System.Windows.Forms.Label LabelVonAdresse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonKontakt;
		private System.Windows.Forms.Label LabelBisAdresse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisKontakt;
		private System.Windows.Forms.Label LabelVonAdressgruppe;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonAdressgruppe;
		private System.Windows.Forms.Label LabelBisAdressgruppe;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisAdressgruppe;
		private System.Windows.Forms.Label LabelVonMatchcode;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonMatchcode;
		private System.Windows.Forms.Label LabelBisMatchcode;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisMatchcode;
		private System.Windows.Forms.Label LabelVonZuname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonZuname;
		private System.Windows.Forms.Label LabelBisZuname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisZuname;
		private System.Windows.Forms.Label LabelVonVorname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonVorname;
		private System.Windows.Forms.Label LabelBisVorname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisVorname;
		private System.Windows.Forms.Label LabelVonStrasse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonStrasse;
		private System.Windows.Forms.Label LabelBisStrasse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisStrasse;
		private System.Windows.Forms.Label LabelVonLand;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonLand;
		private System.Windows.Forms.Label LabelBisLand;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisLand;
		private System.Windows.Forms.Label LabelVonPLZ;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonPLZ;
		private System.Windows.Forms.Label LabelBisPLZ;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisPLZ;
		private System.Windows.Forms.Label LabelVonOrt;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonOrt;
		private System.Windows.Forms.Label LabelBisOrt;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisOrt;
		private System.Windows.Forms.Label LabelVonTelefon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonTelefon;
		private System.Windows.Forms.Label LabelBisTelefon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisTelefon;
		private System.Windows.Forms.Label LabelVonMobiltelefon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonMobiltelefon;
		private System.Windows.Forms.Label LabelBisMobiltelefon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisMobiltelefon;
		private System.Windows.Forms.Label LabelVonEmail;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonEmail;
		private System.Windows.Forms.Label LabelBisEmail;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisEmail;
		private System.Windows.Forms.Label LabelVonPreisliste;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonPreisliste;
		private System.Windows.Forms.Label LabelBisPreisliste;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisPreisliste;
		private System.Windows.Forms.Label LabelVonBranche;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonBranche;
		private System.Windows.Forms.Label LabelBisBranche;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisBranche;
		private System.Windows.Forms.Label LabelVonKundengruppe;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonKundengruppe;
		private System.Windows.Forms.Label LabelBisKundengruppe;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisKundengruppe;
		private System.Windows.Forms.Label LabelVonVerkaufsgebiet;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonVerkaufsgebiet;
		private System.Windows.Forms.Label LabelBisVerkaufsgebiet;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisVerkaufsgebiet;
		private System.Windows.Forms.Label LabelVonVertreter;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonVertreter;
		private System.Windows.Forms.Label LabelBisVertreter;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisVertreter;
		private System.Windows.Forms.Label LabelSortierung;
		private System.Windows.Forms.ComboBox ComboBoxSortierung;
		/// <summary>
		/// AutoScalePanel that holds every label, box and combo of the form, docked to the top of
		/// the control.
		/// </summary>
		private Teslab.AutoScalePanel.AutoScalePanel Panel;

		/// <summary>
		/// Passes null company data to the base class and registers no print menu entries.
		/// </summary>
		public Kundenliste() : base(null)
		{
			// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();
		}

		/// <summary>
		/// Registers the two menu entries after InitializeComponent. F8 prints directly and F9
		/// opens the preview, and both go through PrepareRestrictions.
		/// </summary>
		public Kundenliste(FirmenDaten fd) : base(fd)
		{
			// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();
			base.AddMenuItem("Drucken", new System.EventHandler (Print), System.Windows.Forms.Shortcut.F8);
			base.AddMenuItem("Druckvorschau", new System.EventHandler (PrintPreview), System.Windows.Forms.Shortcut.F9);
		}

		/// <summary>
		/// Binds lookup data to the controls. It casts _FirmenDaten to FirmenStammdaten, so the
		/// company data given to the constructor must be of that type or the cast throws
		/// InvalidCastException.
		/// </summary>
		public override void InitViewLists()
		{
			// In design mode there is no company data to read, so nothing is bound.
			if(this.DesignMode) return;

			// Every customer field pair gets the same flag and the customer view list. The list is
			// read again for each pair from the same property.
			TextBoxVonKontakt.AllowNewKontaktnummer = true;
			TextBoxBisKontakt.AllowNewKontaktnummer = true;
			AdressenViewList adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonKontakt.AdressenViewList = adrViewList;
			TextBoxBisKontakt.AdressenViewList = adrViewList;

			TextBoxVonAdressgruppe.AllowNewKontaktnummer = true;
			TextBoxBisAdressgruppe.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonAdressgruppe.AdressenViewList = adrViewList;
			TextBoxBisAdressgruppe.AdressenViewList = adrViewList;

			TextBoxVonMatchcode.AllowNewKontaktnummer = true;
			TextBoxBisMatchcode.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonMatchcode.AdressenViewList = adrViewList;
			TextBoxBisMatchcode.AdressenViewList = adrViewList;

			TextBoxVonZuname.AllowNewKontaktnummer = true;
			TextBoxBisZuname.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonZuname.AdressenViewList = adrViewList;
			TextBoxBisZuname.AdressenViewList = adrViewList;

			TextBoxVonVorname.AllowNewKontaktnummer = true;
			TextBoxBisVorname.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonVorname.AdressenViewList = adrViewList;
			TextBoxBisVorname.AdressenViewList = adrViewList;

			TextBoxVonStrasse.AllowNewKontaktnummer = true;
			TextBoxBisStrasse.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonStrasse.AdressenViewList = adrViewList;
			TextBoxBisStrasse.AdressenViewList = adrViewList;

			TextBoxVonLand.AllowNewKontaktnummer = true;
			TextBoxBisLand.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonLand.AdressenViewList = adrViewList;
			TextBoxBisLand.AdressenViewList = adrViewList;

			TextBoxVonPLZ.AllowNewKontaktnummer = true;
			TextBoxBisPLZ.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonPLZ.AdressenViewList = adrViewList;
			TextBoxBisPLZ.AdressenViewList = adrViewList;

			TextBoxVonOrt.AllowNewKontaktnummer = true;
			TextBoxBisOrt.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonOrt.AdressenViewList = adrViewList;
			TextBoxBisOrt.AdressenViewList = adrViewList;

			TextBoxVonTelefon.AllowNewKontaktnummer = true;
			TextBoxBisTelefon.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonTelefon.AdressenViewList = adrViewList;
			TextBoxBisTelefon.AdressenViewList = adrViewList;

			TextBoxVonMobiltelefon.AllowNewKontaktnummer = true;
			TextBoxBisMobiltelefon.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonMobiltelefon.AdressenViewList = adrViewList;
			TextBoxBisMobiltelefon.AdressenViewList = adrViewList;

			TextBoxVonEmail.AllowNewKontaktnummer = true;
			TextBoxBisEmail.AllowNewKontaktnummer = true;
			adrViewList = ((FirmenStammdaten) _FirmenDaten).KundenViewList;
			TextBoxVonEmail.AdressenViewList = adrViewList;
			TextBoxBisEmail.AdressenViewList = adrViewList;

			TextBoxVonVertreter.AllowNewKontaktnummer = true;
			TextBoxBisVertreter.AllowNewKontaktnummer = true;
			// Only the representative pair uses the representative list instead of the customer
			// list, although its SearchColumn is Kontaktnummer like the address pair.
			adrViewList = ((FirmenStammdaten) _FirmenDaten).VertreterViewList;
			TextBoxVonVertreter.AdressenViewList = adrViewList;
			TextBoxBisVertreter.AdressenViewList = adrViewList;

			// The Von and Bis combos of one criterion share the same constant set, so both offer
			// identical entries.
			DAL.Stammdaten.Konstanten konstid = ((FirmenStammdaten) _FirmenDaten).Konstanten;
			ComboBoxVonPreisliste.Konstanten = konstid.Preisliste;
			ComboBoxBisPreisliste.Konstanten = konstid.Preisliste;
			ComboBoxVonBranche.Konstanten = konstid.Branche;
			ComboBoxBisBranche.Konstanten = konstid.Branche;
			ComboBoxVonKundengruppe.Konstanten = konstid.Kundengruppe;
			ComboBoxBisKundengruppe.Konstanten = konstid.Kundengruppe;
			ComboBoxVonVerkaufsgebiet.Konstanten = konstid.Verkaufsgebiet;
			ComboBoxBisVerkaufsgebiet.Konstanten = konstid.Verkaufsgebiet;

			// Lower bounds start at the first entry and upper bounds at the last one. For example,
			// a list with five constants gets indices 0 and 4, so by default the whole list lies
			// inside the range.
			ComboBoxVonBranche.SelectedIndex = 0;
			ComboBoxVonPreisliste.SelectedIndex = 0;
			ComboBoxVonVerkaufsgebiet.SelectedIndex = 0;
			ComboBoxVonKundengruppe.SelectedIndex = 0;

			ComboBoxBisBranche.SelectedIndex = ComboBoxBisBranche.Items.Count-1;
			ComboBoxBisPreisliste.SelectedIndex = ComboBoxBisPreisliste.Items.Count-1;
			ComboBoxBisVerkaufsgebiet.SelectedIndex = ComboBoxBisVerkaufsgebiet.Items.Count-1;
			ComboBoxBisKundengruppe.SelectedIndex = ComboBoxBisKundengruppe.Items.Count-1;

			// Index 0 is Kundennummer, the first item the designer added to the sort list.
			ComboBoxSortierung.SelectedIndex = 0;
		}

		/// <summary>
		/// Builds the restrictions first. A non-numeric address or representative number makes
		/// Int32.Parse throw FormatException, which ends here with a message and no report.
		/// </summary>
		public void Print(object sender, System.EventArgs e)
		{
			DAL.Adressen.Reports.KundenlisteReportRestrictions r;
			try { r = PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			// The report receives the same company data as this control, together with the
			// restrictions.
			DAL.Adressen.Reports.Kundenliste rep = new DAL.Adressen.Reports.Kundenliste(_FirmenDaten, r);
			rep.Print();
		}

		/// <summary>
		/// Same flow as Print, but shows the report in MLReportPreview instead of printing it.
		/// </summary>
		public void PrintPreview(object sender, System.EventArgs e)
		{
			DAL.Adressen.Reports.KundenlisteReportRestrictions r;
			try { r = PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			DAL.Adressen.Reports.Kundenliste rep = new DAL.Adressen.Reports.Kundenliste(_FirmenDaten, r);
			MLReportPreview.Show(rep);
		}

		/// <summary>
		/// Reads every field into a new restrictions object. It writes fallbacks back into empty
		/// number boxes, so the user afterwards sees the bounds that were used.
		/// </summary>
		public DAL.Adressen.Reports.KundenlisteReportRestrictions PrepareRestrictions()
		{
			DAL.Adressen.Reports.KundenlisteReportRestrictions r;
			r = new DAL.Adressen.Reports.KundenlisteReportRestrictions();
			// Empty number boxes get fallback bounds before parsing: an empty lower box becomes 0
			// and an empty upper box becomes 99999999, so Int32.Parse never receives an empty
			// string here.
			if(TextBoxVonKontakt.Text == "") TextBoxVonKontakt.Text = "0";
			if(TextBoxBisKontakt.Text == "") TextBoxBisKontakt.Text = "99999999";
			r.AdresseVon = Int32.Parse(TextBoxVonKontakt.Text);
			r.AdresseBis = Int32.Parse(TextBoxBisKontakt.Text);
			// Both bounds of the address type are fixed to K, which limits the range to that
			// single type whatever the form contains.
			r.AdressartVon = "K";
			r.AdressartBis = "K";
			// Text bounds are passed unchanged. An untouched Bis box still holds the run of z
			// characters the designer preset, and the Matchcode boxes hold upper case text because
			// their casing is Upper.
			r.AdressgruppeVon = TextBoxVonAdressgruppe.Text;
			r.AdressgruppeBis = TextBoxBisAdressgruppe.Text;
			r.MatchcodeVon = TextBoxVonMatchcode.Text;
			r.MatchcodeBis = TextBoxBisMatchcode.Text;
			r.ZunameVon = TextBoxVonZuname.Text;
			r.ZunameBis = TextBoxBisZuname.Text;
			r.VornameVon = TextBoxVonVorname.Text;
			r.VornameBis = TextBoxBisVorname.Text;
			r.StrasseVon = TextBoxVonStrasse.Text;
			r.StrasseBis = TextBoxBisStrasse.Text;
			r.LandVon = TextBoxVonLand.Text;
			r.LandBis = TextBoxBisLand.Text;
			r.PLZVon = TextBoxVonPLZ.Text;
			r.PLZBis = TextBoxBisPLZ.Text;
			r.OrtVon = TextBoxVonOrt.Text;
			r.OrtBis = TextBoxBisOrt.Text;
			r.TelefonVon = TextBoxVonTelefon.Text;
			r.TelefonBis = TextBoxBisTelefon.Text;
			r.MobiltelefonVon = TextBoxVonMobiltelefon.Text;
			r.MobiltelefonBis = TextBoxBisMobiltelefon.Text;
			r.eMailVon = TextBoxVonEmail.Text;
			r.eMailBis = TextBoxBisEmail.Text;
			// Constants are passed by their Nummer, taken from the selection InitViewLists made or
			// the user changed.
			r.PreislisteVon = ComboBoxVonPreisliste.SelectedKonstante.Nummer;
			r.PreislisteBis = ComboBoxBisPreisliste.SelectedKonstante.Nummer;
			r.BrancheVon = ComboBoxVonBranche.SelectedKonstante.Nummer;
			r.BrancheBis = ComboBoxBisBranche.SelectedKonstante.Nummer;
			r.KundengruppeVon = ComboBoxVonKundengruppe.SelectedKonstante.Nummer;
			r.KundengruppeBis = ComboBoxBisKundengruppe.SelectedKonstante.Nummer;
			r.VerkaufsgebietVon = ComboBoxVonVerkaufsgebiet.SelectedKonstante.Nummer;
			r.VerkaufsgebietBis = ComboBoxBisVerkaufsgebiet.SelectedKonstante.Nummer;
			// Same fallback as for the address numbers: 0 for the lower bound and 99999999 for the
			// upper bound.
			if(TextBoxVonVertreter.Text == "") TextBoxVonVertreter.Text = "0";
			if(TextBoxBisVertreter.Text == "") TextBoxBisVertreter.Text = "99999999";
			r.VertreterVon = Int32.Parse(TextBoxVonVertreter.Text);
			r.VertreterBis = Int32.Parse(TextBoxBisVertreter.Text);
			// The displayed item text itself becomes the sort criterion, so renaming an item in
			// the designer list changes what the report receives. An empty text falls back to
			// Kundennummer.
			if(ComboBoxSortierung.SelectedItem.ToString() == "") r.Sortierkriterium = "Kundennummer";
			else r.Sortierkriterium = ComboBoxSortierung.SelectedItem.ToString();
			return r;
		}
	}
}
