/*
 * Header control for material slips, specializing the shared Kopfzeile1Control for the
 * MATERIALKOPFZEILE kind. The constructor registers the F2–F7 slip commands, InitViewLists binds
 * its lists to the owning order control's company data, and Delete_Click adds a confirmation
 * before the base delete.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Summary description for MaterialKopfzeile1Control.
	/// </summary>
	public class MaterialKopfzeile1Control : Kopfzeile1Control
	{
		public MaterialKopfzeile1Control() : base(Kopfzeilenart.MATERIALKOPFZEILE)
		{
			AddMenuItem("Neuer Materialschein", new System.EventHandler(New_Click),Shortcut.F2);
			AddMenuItem("Vorheriger Materialschein", new System.EventHandler(Backward_Click),Shortcut.F3);
			AddMenuItem("Nächster Materialschein", new System.EventHandler(Forward_Click),Shortcut.F4);
			AddMenuItem("Speichern", new System.EventHandler(Save_Click),Shortcut.F6);
			AddMenuItem("Löschen", new System.EventHandler(Delete_Click),Shortcut.F7);
			InitializeComponent();
		}

		public override void InitViewLists()
		{
			// Returns early in the designer so the master-data casts below are not attempted at
			// design time.
			if(DesignMode) return;

			Stammdaten.Konstanten c = ((Stammdaten.FirmenStammdaten)this._AuftragControl._FirmenDaten).Konstanten as Stammdaten.Konstanten;
			ComboBoxErlöskontogruppe.Konstanten = c.Erlöskontogruppe;
			ComboBoxAuftragsart.Konstanten = c.Auftragsart;
			KundenTextBoxes.AdressenViewList = ((Stammdaten.FirmenStammdaten)this._AuftragControl._FirmenDaten).KundenViewList;
			// Customer and address boxes share one customer list.
			AnschriftTextBoxes.AdressenViewList = ((Stammdaten.FirmenStammdaten)this._AuftragControl._FirmenDaten).KundenViewList;

			// Runs only after the lists above are assigned.
			base.InitViewLists ();
		}

		private void InitializeComponent()
		{
			this.Panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelMatchcode
			// 
			this.LabelMatchcode.Name = "LabelMatchcode";
			// 
			// LabelLabelKundennummer
			// 
			this.LabelLabelKundennummer.Name = "LabelLabelKundennummer";
			// 
			// TextBoxKundennummer
			// 
			this.TextBoxKundennummer.Name = "TextBoxKundennummer";
			// 
			// TextBoxKundenMatchCode
			// 
			this.TextBoxKundenMatchCode.Name = "TextBoxKundenMatchCode";
			// 
			// TextBoxZuname
			// 
			this.TextBoxZuname.Name = "TextBoxZuname";
			// 
			// LabelAnrede
			// 
			this.LabelAnrede.Name = "LabelAnrede";
			// 
			// LabelName3
			// 
			this.LabelName3.Name = "LabelName3";
			// 
			// LabelStrasse
			// 
			this.LabelStrasse.Name = "LabelStrasse";
			// 
			// TextBoxStrasse
			// 
			this.TextBoxStrasse.Name = "TextBoxStrasse";
			// 
			// LabelAdresse
			// 
			this.LabelAdresse.Name = "LabelAdresse";
			// 
			// TextBoxVorname
			// 
			this.TextBoxVorname.Name = "TextBoxVorname";
			// 
			// ComboBoxOrt
			// 
			this.ComboBoxOrt.Name = "ComboBoxOrt";
			// 
			// TextBoxLand
			// 
			this.TextBoxLand.Name = "TextBoxLand";
			// 
			// LabelName2
			// 
			this.LabelName2.Name = "LabelName2";
			// 
			// TextBoxAnrede
			// 
			this.TextBoxAnrede.Name = "TextBoxAnrede";
			// 
			// TextBoxPLZ
			// 
			this.TextBoxPLZ.Name = "TextBoxPLZ";
			// 
			// TextBoxName2
			// 
			this.TextBoxName2.Name = "TextBoxName2";
			// 
			// TextBoxName3
			// 
			this.TextBoxName3.Name = "TextBoxName3";
			// 
			// LabelAuftragsart
			// 
			this.LabelAuftragsart.Name = "LabelAuftragsart";
			// 
			// LabelAuftragsnummer
			// 
			this.LabelAuftragsnummer.Name = "LabelAuftragsnummer";
			// 
			// LabelKundenPreisliste
			// 
			this.LabelKundenPreisliste.Name = "LabelKundenPreisliste";
			// 
			// ComboBoxPreisliste
			// 
			this.ComboBoxPreisliste.Name = "ComboBoxPreisliste";
			// 
			// LabelKundenLieferbedingung
			// 
			this.LabelKundenLieferbedingung.Name = "LabelKundenLieferbedingung";
			// 
			// ComboBoxVersandart
			// 
			this.ComboBoxVersandart.Name = "ComboBoxVersandart";
			// 
			// LabelKundenVersandart
			// 
			this.LabelKundenVersandart.Name = "LabelKundenVersandart";
			// 
			// ZahlungsbedingungKunden
			// 
			this.ZahlungsbedingungKunden.Name = "ZahlungsbedingungKunden";
			// 
			// ComboBoxZahlungsbedingung
			// 
			this.ComboBoxZahlungsbedingung.Name = "ComboBoxZahlungsbedingung";
			// 
			// LabelKundenZahlungsbedingung
			// 
			this.LabelKundenZahlungsbedingung.Name = "LabelKundenZahlungsbedingung";
			// 
			// ComboBoxLieferbedingung
			// 
			this.ComboBoxLieferbedingung.Name = "ComboBoxLieferbedingung";
			// 
			// LabelKundenWährung
			// 
			this.LabelKundenWährung.Name = "LabelKundenWährung";
			// 
			// TextBoxAuftragsnummer
			// 
			this.TextBoxAuftragsnummer.Name = "TextBoxAuftragsnummer";
			// 
			// ComboBoxAuftragsart
			// 
			this.ComboBoxAuftragsart.Name = "ComboBoxAuftragsart";
			// 
			// ComboBoxUmsatzsteuergruppe
			// 
			this.ComboBoxUmsatzsteuergruppe.Name = "ComboBoxUmsatzsteuergruppe";
			// 
			// LabelKundenUmsatzsteuergruppe
			// 
			this.LabelKundenUmsatzsteuergruppe.Name = "LabelKundenUmsatzsteuergruppe";
			// 
			// ComboBoxErlöskontogruppe
			// 
			this.ComboBoxErlöskontogruppe.Name = "ComboBoxErlöskontogruppe";
			// 
			// LabelKundenErlöskontogruppe
			// 
			this.LabelKundenErlöskontogruppe.Name = "LabelKundenErlöskontogruppe";
			// 
			// LabelRechnungsempfänger
			// 
			this.LabelRechnungsempfänger.Name = "LabelRechnungsempfänger";
			// 
			// ComboBoxRechnungsempfänger
			// 
			this.ComboBoxRechnungsempfänger.Name = "ComboBoxRechnungsempfänger";
			// 
			// LabelStatus1
			// 
			this.LabelStatus1.Name = "LabelStatus1";
			// 
			// LabelStatus
			// 
			this.LabelStatus.Name = "LabelStatus";
			// 
			// Panel1
			// 
			this.Panel1.Name = "Panel1";
			// 
			// LabelAktuelleWährung
			// 
			this.LabelAktuelleWährung.Name = "LabelAktuelleWährung";
			this.LabelAktuelleWährung.Size = new System.Drawing.Size(240, 21);
			// 
			// LabelWarnIfPrinted
			// 
			this.LabelWarnIfPrinted.ForeColor = System.Drawing.Color.Red;
			this.LabelWarnIfPrinted.Name = "LabelWarnIfPrinted";
			// 
			// TextBoxUID
			// 
			this.TextBoxUID.Name = "TextBoxUID";
			// 
			// LabelUID
			// 
			this.LabelUID.Name = "LabelUID";
			// 
			// ComboBoxUmsatzsteuerbefreiungstext
			// 
			this.ComboBoxUmsatzsteuerbefreiungstext.Name = "ComboBoxUmsatzsteuerbefreiungstext";
			this.ComboBoxUmsatzsteuerbefreiungstext.Size = new System.Drawing.Size(240, 21);
			// 
			// LabelUmsatzsteuerbefreiungstext
			// 
			this.LabelUmsatzsteuerbefreiungstext.Name = "LabelUmsatzsteuerbefreiungstext";
			// 
			// LabelUngültigeUIDNummer
			// 
			this.LabelUngültigeUIDNummer.ForeColor = System.Drawing.Color.Red;
			this.LabelUngültigeUIDNummer.Name = "LabelUngültigeUIDNummer";
			// 
			// LabelZuname
			// 
			this.LabelZuname.Name = "LabelZuname";
			// 
			// LabelVorname
			// 
			this.LabelVorname.Name = "LabelVorname";
			// 
			// BlinkLabelBemerkungLesen
			// 
			this.BlinkLabelBemerkungLesen.ForeColor = System.Drawing.Color.Red;
			this.BlinkLabelBemerkungLesen.Name = "BlinkLabelBemerkungLesen";
			// 
			// LblBezeichnung
			// 
			this.LblBezeichnung.Name = "LblBezeichnung";
			// 
			// TxtBezeichnung
			// 
			this.TxtBezeichnung.Name = "TxtBezeichnung";
			// 
			// LabelAuftragswert
			// 
			this.LabelAuftragswert.Name = "LabelAuftragswert";
			// 
			// LabelAuftragswertWährung
			// 
			this.LabelAuftragswertWährung.Name = "LabelAuftragswertWährung";
			// 
			// MaterialKopfzeile1Control
			// 
			this.Name = "MaterialKopfzeile1Control";
			this.Panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void Delete_Click(object sender, System.EventArgs e)
		{
			// An empty header has nothing to delete.
			if(_AuftragControl._AktuelleKopfzeile.Empty) return;

			// Only a header whose state is not Unchanged is confirmed; an unchanged one goes
			// straight to the base delete. Button2 (No) is the default, so pressing Enter cancels.
			if(_AuftragControl._AktuelleKopfzeile.ItemState!=DALItemState.Unchanged)
				if(MessageBox.Show(null,"Soll der aktuellen Materialerfassungen tatsächlich gelöscht werden?","Sicherheitsabfrage",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.No) return;

			base.Delete_Click(sender, e);
		}
	}
}
