/*
 * Shows five labelled text boxes on one auto-scaling panel: short code, birth date, entry date,
 * exit date and one remark. BindToData ties each box's Text to a property of the
 * Mitarbeiterzusatzdaten object of the parent's current contact. The parent KontakteControl handed
 * to the second constructor is the only source of that contact, so it must hold a contact before
 * BindToData runs.
 */
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Stammdaten;

namespace DAL.Kontakte.Forms
{
	// Klasse KontaktMitarbeiterzusatzdatenControl   #############################################
	/// <summary>
	/// Steuerelement zur Pflege der Mitarbeiterzusatzdaten
	/// </summary>
	public class KontaktMitarbeiterzusatzdatenControl: ControlBase
	{
		// private Designervariablen  ---------------------------
		/// <summary>
		/// Designervariable
		/// </summary>
		private Label LabelMitarbeiterKürzel;

		/// <summary>
		/// Designervariable
		/// </summary>
		private TextBox TextBoxMitarbeiterKürzel;

		/// <summary>
		/// Designervariable
		/// </summary>
		private Label LabelMitarbeiterGeburtsdatum;

		/// <summary>
		/// Designervariable
		/// </summary>
		private TextBox TextBoxMitarbeiterGeburtsdatum;

		/// <summary>
		/// Designervariable
		/// </summary>
		private Label LabelMitarbeiterEintrittsdatum;
		/// <summary>
		/// Designervariable
		/// </summary>
		private TextBox TextBoxMitarbeiterEintrittsdatum;
		/// <summary>
		/// Designervariable
		/// </summary>
		private Label LabelMitarbeiterAustrittsdatum;
		private System.Windows.Forms.TextBox TextBoxMitarbeiterAustrittsdatum;
		private System.Windows.Forms.Label LabelMitarbeiterBemerkung1;
		private System.Windows.Forms.TextBox TextBoxMitarbeiterBemerkung1;
		/// <summary>
		/// Docked to the top. It holds every label and text box, so the layout scales as one block.
		/// </summary>
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		#region public Ereignisse

		#endregion public Ereignisse

		#region private Membervariablen
		/// <summary>
		/// Referenz auf parentkörper der KontakteControlleKlasse
		/// </summary>
		private KontakteControl _KontakteControl = null;

		#endregion private Membervariablen

		#region public Konstruktoren/Eigenschaften/Methoden

		/// <summary>
		/// Konstruktor 
		/// </summary>
		public KontaktMitarbeiterzusatzdatenControl():base()
		{
			// Dieser Aufruf ist für den Designer erforderlich.
			
			InitializeComponent();
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="_KontakteControl">Referenz auf KontakteControl</param>
		public KontaktMitarbeiterzusatzdatenControl(KontakteControl _KontakteControl)
		{
			// Only this constructor sets the parent reference. An instance from the parameterless
			// constructor has none, and BindToData, InitViewLists and UpdateView all dereference
			// it.
			this._KontakteControl = _KontakteControl;
			
			// Runs before InitializeComponent, so at this point the child controls do not exist
			// yet.
			this.MergeMenu(_KontakteControl);
			
			// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();
		}

		/// <summary>
		/// InView ans Datenmodell anbinden
		/// </summary>
		public override void InitViewLists()
		{
			// In the designer the parent reference is not set, so leaving here keeps the code
			// below from dereferencing it.
			if (this.DesignMode) return;

			FirmenStammdaten fd = _KontakteControl._FirmenDaten;
			DAL.Stammdaten.Konstanten Konstanten = fd.Konstanten;
		}

		/// <summary>
		/// Anbindung der TextBoxen an Daten
		/// </summary>
		/// <returns>true bei Erfolg</returns>
		public override bool BindToData()
		{
			// The bindings keep this object instance. If the parent switches to another contact,
			// the boxes still edit this one until they are bound again.
			MitarbeiterzusatzdatenItem MZD = _KontakteControl._AktuellerKontakt.Mitarbeiterzusatzdaten;

			// WinForms rejects a second binding on the same control property, so BindToData is
			// meant to run once per instance. The property names are plain strings, so a renamed
			// property fails only at run time. The text box limits the short code to 10
			// characters.
			this.TextBoxMitarbeiterKürzel.DataBindings.Add("Text", MZD, "Kürzel");
			this.TextBoxMitarbeiterGeburtsdatum.DataBindings.Add("Text", MZD, "Geburtsdatum");
			this.TextBoxMitarbeiterEintrittsdatum.DataBindings.Add("Text", MZD, "Eintrittsdatum");
			this.TextBoxMitarbeiterAustrittsdatum.DataBindings.Add("Text", MZD, "Austrittsdatum");
			this.TextBoxMitarbeiterBemerkung1.DataBindings.Add("Text", MZD, "Bemerkung1");
			return true;
		}
		/// <summary>
		/// alle Anzeigetextboxen aktualisieren
		/// </summary>
		public override void UpdateView()
		{
			MitarbeiterzusatzdatenItem MZD = _KontakteControl._AktuellerKontakt.Mitarbeiterzusatzdaten;

		}
		#endregion public Konstruktoren/Eigenschaften/Methoden
		#region Vom Windows-Formular-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode kann mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.LabelMitarbeiterKürzel = new System.Windows.Forms.Label();
            this.TextBoxMitarbeiterKürzel = new System.Windows.Forms.TextBox();
            this.LabelMitarbeiterGeburtsdatum = new System.Windows.Forms.Label();
            this.TextBoxMitarbeiterGeburtsdatum = new System.Windows.Forms.TextBox();
            this.LabelMitarbeiterEintrittsdatum = new System.Windows.Forms.Label();
            this.TextBoxMitarbeiterEintrittsdatum = new System.Windows.Forms.TextBox();
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.TextBoxMitarbeiterBemerkung1 = new System.Windows.Forms.TextBox();
            this.LabelMitarbeiterBemerkung1 = new System.Windows.Forms.Label();
            this.TextBoxMitarbeiterAustrittsdatum = new System.Windows.Forms.TextBox();
            this.LabelMitarbeiterAustrittsdatum = new System.Windows.Forms.Label();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelMitarbeiterKürzel
            // 
            this.LabelMitarbeiterKürzel.Location = new System.Drawing.Point(10, 10);
            this.LabelMitarbeiterKürzel.Name = "LabelMitarbeiterKürzel";
            this.LabelMitarbeiterKürzel.Size = new System.Drawing.Size(100, 20);
            this.LabelMitarbeiterKürzel.TabIndex = 15;
            this.LabelMitarbeiterKürzel.Text = "Kürzel";
            // 
            // TextBoxMitarbeiterKürzel
            // 
            this.TextBoxMitarbeiterKürzel.Location = new System.Drawing.Point(110, 10);
            this.TextBoxMitarbeiterKürzel.MaxLength = 10;
            this.TextBoxMitarbeiterKürzel.Multiline = true;
            this.TextBoxMitarbeiterKürzel.Name = "TextBoxMitarbeiterKürzel";
            this.TextBoxMitarbeiterKürzel.Size = new System.Drawing.Size(100, 20);
            this.TextBoxMitarbeiterKürzel.TabIndex = 1;
            // 
            // LabelMitarbeiterGeburtsdatum
            // 
            this.LabelMitarbeiterGeburtsdatum.Location = new System.Drawing.Point(10, 35);
            this.LabelMitarbeiterGeburtsdatum.Name = "LabelMitarbeiterGeburtsdatum";
            this.LabelMitarbeiterGeburtsdatum.Size = new System.Drawing.Size(100, 20);
            this.LabelMitarbeiterGeburtsdatum.TabIndex = 18;
            this.LabelMitarbeiterGeburtsdatum.Text = "Geburtsdatum";
            // 
            // TextBoxMitarbeiterGeburtsdatum
            // 
            this.TextBoxMitarbeiterGeburtsdatum.Location = new System.Drawing.Point(110, 35);
            this.TextBoxMitarbeiterGeburtsdatum.Multiline = true;
            this.TextBoxMitarbeiterGeburtsdatum.Name = "TextBoxMitarbeiterGeburtsdatum";
            this.TextBoxMitarbeiterGeburtsdatum.Size = new System.Drawing.Size(100, 20);
            this.TextBoxMitarbeiterGeburtsdatum.TabIndex = 2;
            // 
            // LabelMitarbeiterEintrittsdatum
            // 
            this.LabelMitarbeiterEintrittsdatum.Location = new System.Drawing.Point(10, 60);
            this.LabelMitarbeiterEintrittsdatum.Name = "LabelMitarbeiterEintrittsdatum";
            this.LabelMitarbeiterEintrittsdatum.Size = new System.Drawing.Size(100, 20);
            this.LabelMitarbeiterEintrittsdatum.TabIndex = 19;
            this.LabelMitarbeiterEintrittsdatum.Text = "Eintrittsdatum";
            // 
            // TextBoxMitarbeiterEintrittsdatum
            // 
            this.TextBoxMitarbeiterEintrittsdatum.Location = new System.Drawing.Point(110, 60);
            this.TextBoxMitarbeiterEintrittsdatum.Multiline = true;
            this.TextBoxMitarbeiterEintrittsdatum.Name = "TextBoxMitarbeiterEintrittsdatum";
            this.TextBoxMitarbeiterEintrittsdatum.Size = new System.Drawing.Size(100, 20);
            this.TextBoxMitarbeiterEintrittsdatum.TabIndex = 3;
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.TextBoxMitarbeiterBemerkung1);
            this.Panel.Controls.Add(this.LabelMitarbeiterBemerkung1);
            this.Panel.Controls.Add(this.TextBoxMitarbeiterAustrittsdatum);
            this.Panel.Controls.Add(this.LabelMitarbeiterAustrittsdatum);
            this.Panel.Controls.Add(this.TextBoxMitarbeiterEintrittsdatum);
            this.Panel.Controls.Add(this.LabelMitarbeiterEintrittsdatum);
            this.Panel.Controls.Add(this.TextBoxMitarbeiterGeburtsdatum);
            this.Panel.Controls.Add(this.TextBoxMitarbeiterKürzel);
            this.Panel.Controls.Add(this.LabelMitarbeiterGeburtsdatum);
            this.Panel.Controls.Add(this.LabelMitarbeiterKürzel);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(321, 192);
            this.Panel.TabIndex = 68;
            // 
            // TextBoxMitarbeiterBemerkung1
            // 
            this.TextBoxMitarbeiterBemerkung1.Location = new System.Drawing.Point(110, 160);
            this.TextBoxMitarbeiterBemerkung1.Multiline = true;
            this.TextBoxMitarbeiterBemerkung1.Name = "TextBoxMitarbeiterBemerkung1";
            this.TextBoxMitarbeiterBemerkung1.Size = new System.Drawing.Size(200, 20);
            this.TextBoxMitarbeiterBemerkung1.TabIndex = 5;
            // 
            // LabelMitarbeiterBemerkung1
            // 
            this.LabelMitarbeiterBemerkung1.Location = new System.Drawing.Point(10, 160);
            this.LabelMitarbeiterBemerkung1.Name = "LabelMitarbeiterBemerkung1";
            this.LabelMitarbeiterBemerkung1.Size = new System.Drawing.Size(100, 20);
            this.LabelMitarbeiterBemerkung1.TabIndex = 21;
            this.LabelMitarbeiterBemerkung1.Text = "Bemerkung1";
            // 
            // TextBoxMitarbeiterAustrittsdatum
            // 
            this.TextBoxMitarbeiterAustrittsdatum.Location = new System.Drawing.Point(110, 85);
            this.TextBoxMitarbeiterAustrittsdatum.Multiline = true;
            this.TextBoxMitarbeiterAustrittsdatum.Name = "TextBoxMitarbeiterAustrittsdatum";
            this.TextBoxMitarbeiterAustrittsdatum.Size = new System.Drawing.Size(100, 20);
            this.TextBoxMitarbeiterAustrittsdatum.TabIndex = 4;
            // 
            // LabelMitarbeiterAustrittsdatum
            // 
            this.LabelMitarbeiterAustrittsdatum.Location = new System.Drawing.Point(10, 85);
            this.LabelMitarbeiterAustrittsdatum.Name = "LabelMitarbeiterAustrittsdatum";
            this.LabelMitarbeiterAustrittsdatum.Size = new System.Drawing.Size(100, 20);
            this.LabelMitarbeiterAustrittsdatum.TabIndex = 20;
            this.LabelMitarbeiterAustrittsdatum.Text = "Austrittsdatum";
            // 
            // KontaktMitarbeiterzusatzdatenControl
            // 
            this.Controls.Add(this.Panel);
            this.Name = "KontaktMitarbeiterzusatzdatenControl";
            this.Size = new System.Drawing.Size(321, 221);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion Vom Windows-Formular-Designer generierter Code
	
		#region public Ereignisbehandlung

		#endregion public Ereignisbehandlung
	}
}
