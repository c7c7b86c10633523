/*
 * A user control for creating a company (Firma) from a name and three tables picked in drop-down
 * lists. InitViewLists fills those lists from the master data's tables, sorting them by table type
 * into address, article and constants lists. Both the "Neue Firma" menu item (F2) and the link
 * label run NewFirma_Click. That handler checks the inputs, rejects a name already in use, and
 * passes the name, the three selected tables and the current user to the master data. Afterwards
 * the lists are rebuilt.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DAL.Common.Forms;
using DAL.Masterdaten;
using Teslab.Controls;

namespace DAL.Masterdaten.Forms
{
	/// <summary>
	/// Zusammenfassung für FirmaControl.
	/// </summary>
	public class FirmaControl : ControlBaseMasterDaten
	{
		private LinkLabel LinkLabelNewFirma;
		private TextBox TextBoxFirmenname;
		private Label LabelFirmenname;
		private Label LabelKonstanten;
		private Label LabelAdressen;
		private Label LabelArtikel;

		#region logic

		/// <summary>
		/// Current user passed to AddFirma for each new company; stays null with the parameterless
		/// constructor.
		/// </summary>
		private BenutzerItemView	_AktuellerBenutzer;

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public FirmaControl() : base (null)
		{
			// Only lays out the controls: no master data, menu item or data bindings are set up
			// here.
			InitializeComponent();
		}

		/// <summary>
		/// Additional constructor.
		/// </summary>
		/// <param name="MasterDaten"></param>
		/// <param name="AktuellerBenutzer"></param>
		public FirmaControl(MasterDaten MasterDaten, BenutzerItemView AktuellerBenutzer) : base(MasterDaten)
		{

			_AktuellerBenutzer = AktuellerBenutzer;
			InitializeComponent();

			// The link label, wired in InitializeComponent, calls the same handler.
			AddMenuItem("Neue Firma",	new EventHandler(NewFirma_Click),
				Shortcut.F2);

			SetupDataBindings();
			UpdateView();
		}

		/// <summary>
		/// Update the ComboBoxes with the list of tabellen.
		/// </summary>
		public override void InitViewLists()
		{
			UpdateView();
			ComboBoxAdresstabellen.Items.Clear();
			ComboBoxArtikeltabellen.Items.Clear();
			ComboBoxKonstantentabellen.Items.Clear();
			// Tables of any other type are left out. For example, one Adressen and two Artikel
			// tables leave the constants box empty, which makes NewFirma_Click return without
			// adding.
			foreach (TabellenItemView Tabelle in _MasterDaten.Tabellen )
			{
				switch (Tabelle.Typ)
				{
					case TabellenTyp.Adressen:
						ComboBoxAdresstabellen.Items.Add(Tabelle);
						break;
					case TabellenTyp.Artikel:
						ComboBoxArtikeltabellen.Items.Add(Tabelle);
						break;
					case TabellenTyp.Konstanten:
						ComboBoxKonstantentabellen.Items.Add(Tabelle);
						break;
				}
			}
			// Preselect the first entry of each non-empty list.
			if (ComboBoxAdresstabellen.Items.Count > 0)
				ComboBoxAdresstabellen.SelectedIndex = 0;
			if (ComboBoxArtikeltabellen.Items.Count > 0)
				ComboBoxArtikeltabellen.SelectedIndex = 0;
			if (ComboBoxKonstantentabellen.Items.Count > 0)
				ComboBoxKonstantentabellen.SelectedIndex = 0;
		}
		#endregion

		private ComboBox ComboBoxKonstantentabellen;
		private ComboBox ComboBoxAdresstabellen;
		private ComboBox ComboBoxArtikeltabellen;
		private void InitializeComponent()
		{
			LinkLabelNewFirma = new LinkLabel();
			TextBoxFirmenname = new TextBox();
			LabelFirmenname = new Label();
			LabelKonstanten = new Label();
			LabelAdressen = new Label();
			LabelArtikel = new Label();
			ComboBoxKonstantentabellen = new ComboBox();
			ComboBoxAdresstabellen = new ComboBox();
			ComboBoxArtikeltabellen = new ComboBox();
			SuspendLayout();
			// 
			// LinkLabelNewFirma
			// 
			LinkLabelNewFirma.Location = new Point(176, 120);
			LinkLabelNewFirma.Name = "LinkLabelNewFirma";
			LinkLabelNewFirma.Size = new Size(240, 23);
			LinkLabelNewFirma.TabIndex = 68;
			LinkLabelNewFirma.TabStop = true;
			LinkLabelNewFirma.Text = "Neue Firma anlegen";
			LinkLabelNewFirma.TextAlign = ContentAlignment.TopRight;
			LinkLabelNewFirma.Click += new EventHandler(NewFirma_Click);
			// 
			// TextBoxFirmenname
			// 
			TextBoxFirmenname.Location = new Point(168, 88);
			TextBoxFirmenname.Name = "TextBoxFirmenname";
			TextBoxFirmenname.Size = new Size(248, 20);
			TextBoxFirmenname.TabIndex = 67;
			TextBoxFirmenname.Text = "";
			// 
			// LabelFirmenname
			// 
			LabelFirmenname.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			LabelFirmenname.Location = new Point(0, 88);
			LabelFirmenname.Name = "LabelFirmenname";
			LabelFirmenname.Size = new Size(152, 23);
			LabelFirmenname.TabIndex = 66;
			LabelFirmenname.Text = "Firmenname";
			// 
			// LabelKonstanten
			// 
			LabelKonstanten.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			LabelKonstanten.Location = new Point(0, 0);
			LabelKonstanten.Name = "LabelKonstanten";
			LabelKonstanten.Size = new Size(152, 23);
			LabelKonstanten.TabIndex = 66;
			LabelKonstanten.Text = "Konstanten";
			// 
			// LabelAdressen
			// 
			LabelAdressen.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			LabelAdressen.Location = new Point(0, 24);
			LabelAdressen.Name = "LabelAdressen";
			LabelAdressen.Size = new Size(152, 23);
			LabelAdressen.TabIndex = 66;
			LabelAdressen.Text = "Adressen";
			// 
			// LabelArtikel
			// 
			LabelArtikel.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			LabelArtikel.Location = new Point(0, 48);
			LabelArtikel.Name = "LabelArtikel";
			LabelArtikel.Size = new Size(152, 23);
			LabelArtikel.TabIndex = 66;
			LabelArtikel.Text = "Artikel";
			// 
			// ComboBoxKonstantentabellen
			// 
			ComboBoxKonstantentabellen.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxKonstantentabellen.Location = new Point(168, 0);
			ComboBoxKonstantentabellen.Name = "ComboBoxKonstantentabellen";
			ComboBoxKonstantentabellen.Size = new Size(248, 21);
			ComboBoxKonstantentabellen.TabIndex = 69;
			// 
			// ComboBoxAdresstabellen
			// 
			ComboBoxAdresstabellen.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxAdresstabellen.Location = new Point(168, 24);
			ComboBoxAdresstabellen.Name = "ComboBoxAdresstabellen";
			ComboBoxAdresstabellen.Size = new Size(248, 21);
			ComboBoxAdresstabellen.TabIndex = 69;
			// 
			// ComboBoxArtikeltabellen
			// 
			ComboBoxArtikeltabellen.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxArtikeltabellen.Location = new Point(168, 48);
			ComboBoxArtikeltabellen.Name = "ComboBoxArtikeltabellen";
			ComboBoxArtikeltabellen.Size = new Size(248, 21);
			ComboBoxArtikeltabellen.TabIndex = 69;
			// 
			// FirmaControl
			// 
			Controls.Add(ComboBoxKonstantentabellen);
			Controls.Add(LinkLabelNewFirma);
			Controls.Add(TextBoxFirmenname);
			Controls.Add(LabelFirmenname);
			Controls.Add(LabelKonstanten);
			Controls.Add(LabelAdressen);
			Controls.Add(LabelArtikel);
			Controls.Add(ComboBoxAdresstabellen);
			Controls.Add(ComboBoxArtikeltabellen);
			HeaderText = "Firmen";
			Name = "FirmaControl";
			Size = new Size(424, 144);
			ResumeLayout(false);

		}

		private void FirmaControl_Enter(object sender, EventArgs e)
		{
			UpdateView();
		}

		private void NewFirma_Click(object sender, EventArgs e)
		{
			// no Bezeichnung provided
			if (TextBoxFirmenname.Text == "")
				return;
			// Any missing input ends the handler silently, with no message.
			if(	ComboBoxAdresstabellen.SelectedIndex	== -1)
				return;
			if(	ComboBoxArtikeltabellen.SelectedIndex == -1)
				return;
			if(	ComboBoxKonstantentabellen.SelectedIndex	== -1)
				return;
			// Exact, case-sensitive comparison: "Muster" and "muster" count as different names.
			foreach (FirmaItemView DIV in _MasterDaten.Firmen)
				if (DIV.Bezeichnung == TextBoxFirmenname.Text)
				{
					MessageBox.Show(this, "Ein Firma mit dieser Bezeichnung existiert bereits.",
					"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			// Argument order is constants, address, then article table.
			_MasterDaten.AddFirma(	TextBoxFirmenname.Text, 
				(TabellenItemView) ComboBoxKonstantentabellen.SelectedItem,
				(TabellenItemView) ComboBoxAdresstabellen.SelectedItem,
				(TabellenItemView) ComboBoxArtikeltabellen.SelectedItem,
				_AktuellerBenutzer, 0);
			// Rebuilding the lists resets each selection to the first entry.
			InitViewLists();
			UpdateView();
		}
	}
}
