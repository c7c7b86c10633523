namespace DAL.Adressen.Forms
{
	partial class Kundenliste
	{
		#region Vom Windows Form-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
            this.LabelSortierung = new System.Windows.Forms.Label();
            this.LabelVonMobiltelefon = new System.Windows.Forms.Label();
            this.LabelBisMobiltelefon = new System.Windows.Forms.Label();
            this.LabelVonEmail = new System.Windows.Forms.Label();
            this.LabelBisEmail = new System.Windows.Forms.Label();
            this.LabelVonTelefon = new System.Windows.Forms.Label();
            this.LabelBisTelefon = new System.Windows.Forms.Label();
            this.LabelVonOrt = new System.Windows.Forms.Label();
            this.LabelBisOrt = new System.Windows.Forms.Label();
            this.LabelVonLand = new System.Windows.Forms.Label();
            this.LabelBisLand = new System.Windows.Forms.Label();
            this.LabelVonStrasse = new System.Windows.Forms.Label();
            this.LabelBisStrasse = new System.Windows.Forms.Label();
            this.LabelVonZuname = new System.Windows.Forms.Label();
            this.LabelBisZuname = new System.Windows.Forms.Label();
            this.LabelVonVorname = new System.Windows.Forms.Label();
            this.LabelBisVorname = new System.Windows.Forms.Label();
            this.LabelVonAdresse = new System.Windows.Forms.Label();
            this.LabelBisAdresse = new System.Windows.Forms.Label();
            this.LabelVonAdressgruppe = new System.Windows.Forms.Label();
            this.LabelBisAdressgruppe = new System.Windows.Forms.Label();
            this.LabelVonMatchcode = new System.Windows.Forms.Label();
            this.LabelBisMatchcode = new System.Windows.Forms.Label();
            this.LabelVonPLZ = new System.Windows.Forms.Label();
            this.LabelBisPLZ = new System.Windows.Forms.Label();
            this.LabelVonPreisliste = new System.Windows.Forms.Label();
            this.LabelBisPreisliste = new System.Windows.Forms.Label();
            this.LabelVonBranche = new System.Windows.Forms.Label();
            this.LabelBisBranche = new System.Windows.Forms.Label();
            this.LabelVonKundengruppe = new System.Windows.Forms.Label();
            this.LabelBisKundengruppe = new System.Windows.Forms.Label();
            this.LabelVonVerkaufsgebiet = new System.Windows.Forms.Label();
            this.LabelBisVerkaufsgebiet = new System.Windows.Forms.Label();
            this.LabelVonVertreter = new System.Windows.Forms.Label();
            this.LabelBisVertreter = new System.Windows.Forms.Label();
            this.TextBoxVonMobiltelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisMobiltelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonEmail = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisEmail = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonTelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisTelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonLand = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisLand = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.ComboBoxVonPreisliste = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.ComboBoxBisPreisliste = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.ComboBoxVonBranche = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.ComboBoxBisBranche = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.ComboBoxVonKundengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.ComboBoxBisKundengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.ComboBoxVonVerkaufsgebiet = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.ComboBoxBisVerkaufsgebiet = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.TextBoxVonVertreter = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxBisVertreter = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.ComboBoxSortierung);
            this.Panel.Controls.Add(this.LabelSortierung);
            this.Panel.Controls.Add(this.LabelVonMobiltelefon);
            this.Panel.Controls.Add(this.TextBoxVonMobiltelefon);
            this.Panel.Controls.Add(this.LabelBisMobiltelefon);
            this.Panel.Controls.Add(this.TextBoxBisMobiltelefon);
            this.Panel.Controls.Add(this.LabelVonEmail);
            this.Panel.Controls.Add(this.TextBoxVonEmail);
            this.Panel.Controls.Add(this.LabelBisEmail);
            this.Panel.Controls.Add(this.TextBoxBisEmail);
            this.Panel.Controls.Add(this.LabelVonTelefon);
            this.Panel.Controls.Add(this.TextBoxVonTelefon);
            this.Panel.Controls.Add(this.LabelBisTelefon);
            this.Panel.Controls.Add(this.TextBoxBisTelefon);
            this.Panel.Controls.Add(this.LabelVonOrt);
            this.Panel.Controls.Add(this.TextBoxVonOrt);
            this.Panel.Controls.Add(this.LabelBisOrt);
            this.Panel.Controls.Add(this.TextBoxBisOrt);
            this.Panel.Controls.Add(this.LabelVonLand);
            this.Panel.Controls.Add(this.TextBoxVonLand);
            this.Panel.Controls.Add(this.LabelBisLand);
            this.Panel.Controls.Add(this.TextBoxBisLand);
            this.Panel.Controls.Add(this.LabelVonStrasse);
            this.Panel.Controls.Add(this.TextBoxVonStrasse);
            this.Panel.Controls.Add(this.LabelBisStrasse);
            this.Panel.Controls.Add(this.TextBoxBisStrasse);
            this.Panel.Controls.Add(this.LabelVonZuname);
            this.Panel.Controls.Add(this.TextBoxVonZuname);
            this.Panel.Controls.Add(this.LabelBisZuname);
            this.Panel.Controls.Add(this.TextBoxBisZuname);
            this.Panel.Controls.Add(this.LabelVonVorname);
            this.Panel.Controls.Add(this.TextBoxVonVorname);
            this.Panel.Controls.Add(this.LabelBisVorname);
            this.Panel.Controls.Add(this.TextBoxBisVorname);
            this.Panel.Controls.Add(this.TextBoxVonPLZ);
            this.Panel.Controls.Add(this.TextBoxBisPLZ);
            this.Panel.Controls.Add(this.LabelVonAdresse);
            this.Panel.Controls.Add(this.TextBoxVonKontakt);
            this.Panel.Controls.Add(this.LabelBisAdresse);
            this.Panel.Controls.Add(this.TextBoxBisKontakt);
            this.Panel.Controls.Add(this.LabelVonAdressgruppe);
            this.Panel.Controls.Add(this.TextBoxVonAdressgruppe);
            this.Panel.Controls.Add(this.LabelBisAdressgruppe);
            this.Panel.Controls.Add(this.TextBoxBisAdressgruppe);
            this.Panel.Controls.Add(this.LabelVonMatchcode);
            this.Panel.Controls.Add(this.TextBoxVonMatchcode);
            this.Panel.Controls.Add(this.LabelBisMatchcode);
            this.Panel.Controls.Add(this.TextBoxBisMatchcode);
            this.Panel.Controls.Add(this.LabelVonPLZ);
            this.Panel.Controls.Add(this.LabelBisPLZ);
            this.Panel.Controls.Add(this.LabelVonPreisliste);
            this.Panel.Controls.Add(this.ComboBoxVonPreisliste);
            this.Panel.Controls.Add(this.LabelBisPreisliste);
            this.Panel.Controls.Add(this.ComboBoxBisPreisliste);
            this.Panel.Controls.Add(this.LabelVonBranche);
            this.Panel.Controls.Add(this.ComboBoxVonBranche);
            this.Panel.Controls.Add(this.LabelBisBranche);
            this.Panel.Controls.Add(this.ComboBoxBisBranche);
            this.Panel.Controls.Add(this.LabelVonKundengruppe);
            this.Panel.Controls.Add(this.ComboBoxVonKundengruppe);
            this.Panel.Controls.Add(this.LabelBisKundengruppe);
            this.Panel.Controls.Add(this.ComboBoxBisKundengruppe);
            this.Panel.Controls.Add(this.LabelVonVerkaufsgebiet);
            this.Panel.Controls.Add(this.ComboBoxVonVerkaufsgebiet);
            this.Panel.Controls.Add(this.LabelBisVerkaufsgebiet);
            this.Panel.Controls.Add(this.ComboBoxBisVerkaufsgebiet);
            this.Panel.Controls.Add(this.LabelVonVertreter);
            this.Panel.Controls.Add(this.TextBoxVonVertreter);
            this.Panel.Controls.Add(this.LabelBisVertreter);
            this.Panel.Controls.Add(this.TextBoxBisVertreter);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(624, 512);
            this.Panel.TabIndex = 0;
            // 
            // ComboBoxSortierung
            // 
            this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxSortierung.Items.AddRange(new object[] {
            "Kundennummer",
            "Adressgruppe/Adressnummer",
            "Matchcode/Adressnummer",
            "Name/Adressnummer",
            "Name/Preisliste/Adressnummer",
            "Name/Branche/Adressnummer",
            "Name/Kundengruppe/Adressnummer",
            "Name/Verkaufsgebiet/Adressnummer",
            "Name/Vertreter1/Adressnummer",
            "Name/Vertreter2/Adressnummer",
            "Vorname/Adressnummer",
            "Strasse/PLZ/Ort",
            "Land/PLZ/Ort",
            "PLZ/Ort/Adressnummer",
            "Ort/Adressnummer",
            "Telefon/Name/Adressnummer",
            "Mobiltelefon/Name/Adressnummer",
            "eMail/Name/Adressnummer",
            "Preisliste/Name/Adressnummer",
            "Branche/Name/Adressnummer",
            "Kundengruppe/Name/Adressnummer",
            "Verkaufsgebiet/Name/Adressnummer",
            "Vertreter/Name/Adressnummer"});
            this.ComboBoxSortierung.Location = new System.Drawing.Point(150, 460);
            this.ComboBoxSortierung.Name = "ComboBoxSortierung";
            this.ComboBoxSortierung.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxSortierung.TabIndex = 33;
            // 
            // LabelSortierung
            // 
            this.LabelSortierung.AutoSize = true;
            this.LabelSortierung.Location = new System.Drawing.Point(10, 460);
            this.LabelSortierung.Name = "LabelSortierung";
            this.LabelSortierung.Size = new System.Drawing.Size(55, 13);
            this.LabelSortierung.TabIndex = 56;
            this.LabelSortierung.Text = "Sortierung";
            // 
            // LabelVonMobiltelefon
            // 
            this.LabelVonMobiltelefon.Location = new System.Drawing.Point(10, 260);
            this.LabelVonMobiltelefon.Name = "LabelVonMobiltelefon";
            this.LabelVonMobiltelefon.Size = new System.Drawing.Size(140, 20);
            this.LabelVonMobiltelefon.TabIndex = 47;
            this.LabelVonMobiltelefon.Text = "Von Mobiltelefon";
            // 
            // LabelBisMobiltelefon
            // 
            this.LabelBisMobiltelefon.Location = new System.Drawing.Point(350, 260);
            this.LabelBisMobiltelefon.Name = "LabelBisMobiltelefon";
            this.LabelBisMobiltelefon.Size = new System.Drawing.Size(50, 20);
            this.LabelBisMobiltelefon.TabIndex = 55;
            this.LabelBisMobiltelefon.Text = "bis";
            // 
            // LabelVonEmail
            // 
            this.LabelVonEmail.Location = new System.Drawing.Point(10, 285);
            this.LabelVonEmail.Name = "LabelVonEmail";
            this.LabelVonEmail.Size = new System.Drawing.Size(140, 20);
            this.LabelVonEmail.TabIndex = 49;
            this.LabelVonEmail.Text = "Von eMail";
            // 
            // LabelBisEmail
            // 
            this.LabelBisEmail.Location = new System.Drawing.Point(350, 285);
            this.LabelBisEmail.Name = "LabelBisEmail";
            this.LabelBisEmail.Size = new System.Drawing.Size(50, 20);
            this.LabelBisEmail.TabIndex = 50;
            this.LabelBisEmail.Text = "bis";
            // 
            // LabelVonTelefon
            // 
            this.LabelVonTelefon.Location = new System.Drawing.Point(10, 235);
            this.LabelVonTelefon.Name = "LabelVonTelefon";
            this.LabelVonTelefon.Size = new System.Drawing.Size(140, 20);
            this.LabelVonTelefon.TabIndex = 45;
            this.LabelVonTelefon.Text = "Von Telefon";
            // 
            // LabelBisTelefon
            // 
            this.LabelBisTelefon.Location = new System.Drawing.Point(350, 235);
            this.LabelBisTelefon.Name = "LabelBisTelefon";
            this.LabelBisTelefon.Size = new System.Drawing.Size(50, 20);
            this.LabelBisTelefon.TabIndex = 46;
            this.LabelBisTelefon.Text = "bis";
            // 
            // LabelVonOrt
            // 
            this.LabelVonOrt.Location = new System.Drawing.Point(10, 210);
            this.LabelVonOrt.Name = "LabelVonOrt";
            this.LabelVonOrt.Size = new System.Drawing.Size(140, 20);
            this.LabelVonOrt.TabIndex = 41;
            this.LabelVonOrt.Text = "Von Ort";
            // 
            // LabelBisOrt
            // 
            this.LabelBisOrt.Location = new System.Drawing.Point(350, 210);
            this.LabelBisOrt.Name = "LabelBisOrt";
            this.LabelBisOrt.Size = new System.Drawing.Size(50, 20);
            this.LabelBisOrt.TabIndex = 44;
            this.LabelBisOrt.Text = "bis";
            // 
            // LabelVonLand
            // 
            this.LabelVonLand.Location = new System.Drawing.Point(10, 160);
            this.LabelVonLand.Name = "LabelVonLand";
            this.LabelVonLand.Size = new System.Drawing.Size(140, 20);
            this.LabelVonLand.TabIndex = 37;
            this.LabelVonLand.Text = "Von Land/Nation";
            // 
            // LabelBisLand
            // 
            this.LabelBisLand.Location = new System.Drawing.Point(350, 160);
            this.LabelBisLand.Name = "LabelBisLand";
            this.LabelBisLand.Size = new System.Drawing.Size(50, 20);
            this.LabelBisLand.TabIndex = 40;
            this.LabelBisLand.Text = "bis";
            // 
            // LabelVonStrasse
            // 
            this.LabelVonStrasse.Location = new System.Drawing.Point(10, 135);
            this.LabelVonStrasse.Name = "LabelVonStrasse";
            this.LabelVonStrasse.Size = new System.Drawing.Size(140, 20);
            this.LabelVonStrasse.TabIndex = 33;
            this.LabelVonStrasse.Text = "Von Strasse";
            // 
            // LabelBisStrasse
            // 
            this.LabelBisStrasse.Location = new System.Drawing.Point(350, 135);
            this.LabelBisStrasse.Name = "LabelBisStrasse";
            this.LabelBisStrasse.Size = new System.Drawing.Size(50, 20);
            this.LabelBisStrasse.TabIndex = 36;
            this.LabelBisStrasse.Text = "bis";
            // 
            // LabelVonZuname
            // 
            this.LabelVonZuname.Location = new System.Drawing.Point(10, 85);
            this.LabelVonZuname.Name = "LabelVonZuname";
            this.LabelVonZuname.Size = new System.Drawing.Size(140, 20);
            this.LabelVonZuname.TabIndex = 29;
            this.LabelVonZuname.Text = "Von Zuname";
            // 
            // LabelBisZuname
            // 
            this.LabelBisZuname.Location = new System.Drawing.Point(350, 85);
            this.LabelBisZuname.Name = "LabelBisZuname";
            this.LabelBisZuname.Size = new System.Drawing.Size(50, 20);
            this.LabelBisZuname.TabIndex = 32;
            this.LabelBisZuname.Text = "bis";
            // 
            // LabelVonVorname
            // 
            this.LabelVonVorname.Location = new System.Drawing.Point(10, 110);
            this.LabelVonVorname.Name = "LabelVonVorname";
            this.LabelVonVorname.Size = new System.Drawing.Size(140, 20);
            this.LabelVonVorname.TabIndex = 7;
            this.LabelVonVorname.Text = "Von Vorname";
            // 
            // LabelBisVorname
            // 
            this.LabelBisVorname.Location = new System.Drawing.Point(350, 110);
            this.LabelBisVorname.Name = "LabelBisVorname";
            this.LabelBisVorname.Size = new System.Drawing.Size(50, 20);
            this.LabelBisVorname.TabIndex = 28;
            this.LabelBisVorname.Text = "bis";
            // 
            // LabelVonAdresse
            // 
            this.LabelVonAdresse.Location = new System.Drawing.Point(10, 10);
            this.LabelVonAdresse.Name = "LabelVonAdresse";
            this.LabelVonAdresse.Size = new System.Drawing.Size(140, 20);
            this.LabelVonAdresse.TabIndex = 0;
            this.LabelVonAdresse.Text = "Von Adresse";
            // 
            // LabelBisAdresse
            // 
            this.LabelBisAdresse.Location = new System.Drawing.Point(350, 10);
            this.LabelBisAdresse.Name = "LabelBisAdresse";
            this.LabelBisAdresse.Size = new System.Drawing.Size(50, 20);
            this.LabelBisAdresse.TabIndex = 0;
            this.LabelBisAdresse.Text = "bis";
            // 
            // LabelVonAdressgruppe
            // 
            this.LabelVonAdressgruppe.Location = new System.Drawing.Point(10, 35);
            this.LabelVonAdressgruppe.Name = "LabelVonAdressgruppe";
            this.LabelVonAdressgruppe.Size = new System.Drawing.Size(140, 20);
            this.LabelVonAdressgruppe.TabIndex = 0;
            this.LabelVonAdressgruppe.Text = "Von Adressgruppe";
            // 
            // LabelBisAdressgruppe
            // 
            this.LabelBisAdressgruppe.Location = new System.Drawing.Point(350, 35);
            this.LabelBisAdressgruppe.Name = "LabelBisAdressgruppe";
            this.LabelBisAdressgruppe.Size = new System.Drawing.Size(50, 20);
            this.LabelBisAdressgruppe.TabIndex = 0;
            this.LabelBisAdressgruppe.Text = "bis";
            // 
            // LabelVonMatchcode
            // 
            this.LabelVonMatchcode.Location = new System.Drawing.Point(10, 60);
            this.LabelVonMatchcode.Name = "LabelVonMatchcode";
            this.LabelVonMatchcode.Size = new System.Drawing.Size(140, 20);
            this.LabelVonMatchcode.TabIndex = 22;
            this.LabelVonMatchcode.Text = "Von Matchcode";
            // 
            // LabelBisMatchcode
            // 
            this.LabelBisMatchcode.Location = new System.Drawing.Point(350, 60);
            this.LabelBisMatchcode.Name = "LabelBisMatchcode";
            this.LabelBisMatchcode.Size = new System.Drawing.Size(50, 20);
            this.LabelBisMatchcode.TabIndex = 24;
            this.LabelBisMatchcode.Text = "bis";
            // 
            // LabelVonPLZ
            // 
            this.LabelVonPLZ.Location = new System.Drawing.Point(10, 185);
            this.LabelVonPLZ.Name = "LabelVonPLZ";
            this.LabelVonPLZ.Size = new System.Drawing.Size(140, 20);
            this.LabelVonPLZ.TabIndex = 0;
            this.LabelVonPLZ.Text = "Von PLZ";
            // 
            // LabelBisPLZ
            // 
            this.LabelBisPLZ.Location = new System.Drawing.Point(350, 185);
            this.LabelBisPLZ.Name = "LabelBisPLZ";
            this.LabelBisPLZ.Size = new System.Drawing.Size(50, 20);
            this.LabelBisPLZ.TabIndex = 0;
            this.LabelBisPLZ.Text = "bis";
            // 
            // LabelVonPreisliste
            // 
            this.LabelVonPreisliste.Location = new System.Drawing.Point(10, 310);
            this.LabelVonPreisliste.Name = "LabelVonPreisliste";
            this.LabelVonPreisliste.Size = new System.Drawing.Size(140, 20);
            this.LabelVonPreisliste.TabIndex = 0;
            this.LabelVonPreisliste.Text = "Von Preisliste";
            // 
            // LabelBisPreisliste
            // 
            this.LabelBisPreisliste.Location = new System.Drawing.Point(350, 310);
            this.LabelBisPreisliste.Name = "LabelBisPreisliste";
            this.LabelBisPreisliste.Size = new System.Drawing.Size(50, 20);
            this.LabelBisPreisliste.TabIndex = 0;
            this.LabelBisPreisliste.Text = "bis";
            // 
            // LabelVonBranche
            // 
            this.LabelVonBranche.Location = new System.Drawing.Point(10, 335);
            this.LabelVonBranche.Name = "LabelVonBranche";
            this.LabelVonBranche.Size = new System.Drawing.Size(140, 20);
            this.LabelVonBranche.TabIndex = 0;
            this.LabelVonBranche.Text = "Von Branche";
            // 
            // LabelBisBranche
            // 
            this.LabelBisBranche.Location = new System.Drawing.Point(350, 335);
            this.LabelBisBranche.Name = "LabelBisBranche";
            this.LabelBisBranche.Size = new System.Drawing.Size(50, 20);
            this.LabelBisBranche.TabIndex = 0;
            this.LabelBisBranche.Text = "bis";
            // 
            // LabelVonKundengruppe
            // 
            this.LabelVonKundengruppe.Location = new System.Drawing.Point(10, 360);
            this.LabelVonKundengruppe.Name = "LabelVonKundengruppe";
            this.LabelVonKundengruppe.Size = new System.Drawing.Size(140, 20);
            this.LabelVonKundengruppe.TabIndex = 0;
            this.LabelVonKundengruppe.Text = "Von Kundengruppe";
            // 
            // LabelBisKundengruppe
            // 
            this.LabelBisKundengruppe.Location = new System.Drawing.Point(350, 360);
            this.LabelBisKundengruppe.Name = "LabelBisKundengruppe";
            this.LabelBisKundengruppe.Size = new System.Drawing.Size(50, 20);
            this.LabelBisKundengruppe.TabIndex = 0;
            this.LabelBisKundengruppe.Text = "bis";
            // 
            // LabelVonVerkaufsgebiet
            // 
            this.LabelVonVerkaufsgebiet.Location = new System.Drawing.Point(10, 385);
            this.LabelVonVerkaufsgebiet.Name = "LabelVonVerkaufsgebiet";
            this.LabelVonVerkaufsgebiet.Size = new System.Drawing.Size(140, 20);
            this.LabelVonVerkaufsgebiet.TabIndex = 0;
            this.LabelVonVerkaufsgebiet.Text = "Von Verkaufsgebiet";
            // 
            // LabelBisVerkaufsgebiet
            // 
            this.LabelBisVerkaufsgebiet.Location = new System.Drawing.Point(350, 385);
            this.LabelBisVerkaufsgebiet.Name = "LabelBisVerkaufsgebiet";
            this.LabelBisVerkaufsgebiet.Size = new System.Drawing.Size(50, 20);
            this.LabelBisVerkaufsgebiet.TabIndex = 0;
            this.LabelBisVerkaufsgebiet.Text = "bis";
            // 
            // LabelVonVertreter
            // 
            this.LabelVonVertreter.Location = new System.Drawing.Point(10, 410);
            this.LabelVonVertreter.Name = "LabelVonVertreter";
            this.LabelVonVertreter.Size = new System.Drawing.Size(140, 20);
            this.LabelVonVertreter.TabIndex = 0;
            this.LabelVonVertreter.Text = "Von Verterter";
            // 
            // LabelBisVertreter
            // 
            this.LabelBisVertreter.Location = new System.Drawing.Point(350, 410);
            this.LabelBisVertreter.Name = "LabelBisVertreter";
            this.LabelBisVertreter.Size = new System.Drawing.Size(50, 20);
            this.LabelBisVertreter.TabIndex = 0;
            this.LabelBisVertreter.Text = "bis";
            // 
            // TextBoxVonMobiltelefon
            // 
            this.TextBoxVonMobiltelefon.DefaultValue = null;
            this.TextBoxVonMobiltelefon.KontaktView = null;
            this.TextBoxVonMobiltelefon.Location = new System.Drawing.Point(150, 260);
            this.TextBoxVonMobiltelefon.MaxLength = 35;
            this.TextBoxVonMobiltelefon.Name = "TextBoxVonMobiltelefon";
            this.TextBoxVonMobiltelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Mobiltelefon;
            this.TextBoxVonMobiltelefon.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonMobiltelefon.TabIndex = 21;
            // 
            // TextBoxBisMobiltelefon
            // 
            this.TextBoxBisMobiltelefon.DefaultValue = null;
            this.TextBoxBisMobiltelefon.KontaktView = null;
            this.TextBoxBisMobiltelefon.Location = new System.Drawing.Point(400, 260);
            this.TextBoxBisMobiltelefon.MaxLength = 35;
            this.TextBoxBisMobiltelefon.Name = "TextBoxBisMobiltelefon";
            this.TextBoxBisMobiltelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Mobiltelefon;
            this.TextBoxBisMobiltelefon.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisMobiltelefon.TabIndex = 22;
            this.TextBoxBisMobiltelefon.Text = "zzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonEmail
            // 
            this.TextBoxVonEmail.DefaultValue = null;
            this.TextBoxVonEmail.KontaktView = null;
            this.TextBoxVonEmail.Location = new System.Drawing.Point(150, 285);
            this.TextBoxVonEmail.MaxLength = 50;
            this.TextBoxVonEmail.Name = "TextBoxVonEmail";
            this.TextBoxVonEmail.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.eMail;
            this.TextBoxVonEmail.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonEmail.TabIndex = 21;
            // 
            // TextBoxBisEmail
            // 
            this.TextBoxBisEmail.DefaultValue = null;
            this.TextBoxBisEmail.KontaktView = null;
            this.TextBoxBisEmail.Location = new System.Drawing.Point(400, 285);
            this.TextBoxBisEmail.MaxLength = 50;
            this.TextBoxBisEmail.Name = "TextBoxBisEmail";
            this.TextBoxBisEmail.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.eMail;
            this.TextBoxBisEmail.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisEmail.TabIndex = 22;
            this.TextBoxBisEmail.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonTelefon
            // 
            this.TextBoxVonTelefon.DefaultValue = null;
            this.TextBoxVonTelefon.KontaktView = null;
            this.TextBoxVonTelefon.Location = new System.Drawing.Point(150, 235);
            this.TextBoxVonTelefon.MaxLength = 35;
            this.TextBoxVonTelefon.Name = "TextBoxVonTelefon";
            this.TextBoxVonTelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Telefon;
            this.TextBoxVonTelefon.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonTelefon.TabIndex = 19;
            // 
            // TextBoxBisTelefon
            // 
            this.TextBoxBisTelefon.DefaultValue = null;
            this.TextBoxBisTelefon.KontaktView = null;
            this.TextBoxBisTelefon.Location = new System.Drawing.Point(400, 235);
            this.TextBoxBisTelefon.MaxLength = 35;
            this.TextBoxBisTelefon.Name = "TextBoxBisTelefon";
            this.TextBoxBisTelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Telefon;
            this.TextBoxBisTelefon.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisTelefon.TabIndex = 35;
            this.TextBoxBisTelefon.Text = "zzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonOrt
            // 
            this.TextBoxVonOrt.DefaultValue = null;
            this.TextBoxVonOrt.KontaktView = null;
            this.TextBoxVonOrt.Location = new System.Drawing.Point(150, 210);
            this.TextBoxVonOrt.MaxLength = 30;
            this.TextBoxVonOrt.Name = "TextBoxVonOrt";
            this.TextBoxVonOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Ort;
            this.TextBoxVonOrt.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonOrt.TabIndex = 17;
            // 
            // TextBoxBisOrt
            // 
            this.TextBoxBisOrt.DefaultValue = null;
            this.TextBoxBisOrt.KontaktView = null;
            this.TextBoxBisOrt.Location = new System.Drawing.Point(400, 210);
            this.TextBoxBisOrt.MaxLength = 30;
            this.TextBoxBisOrt.Name = "TextBoxBisOrt";
            this.TextBoxBisOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Ort;
            this.TextBoxBisOrt.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisOrt.TabIndex = 18;
            this.TextBoxBisOrt.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonLand
            // 
            this.TextBoxVonLand.DefaultValue = null;
            this.TextBoxVonLand.KontaktView = null;
            this.TextBoxVonLand.Location = new System.Drawing.Point(150, 160);
            this.TextBoxVonLand.MaxLength = 3;
            this.TextBoxVonLand.Name = "TextBoxVonLand";
            this.TextBoxVonLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Land;
            this.TextBoxVonLand.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonLand.TabIndex = 13;
            // 
            // TextBoxBisLand
            // 
            this.TextBoxBisLand.DefaultValue = null;
            this.TextBoxBisLand.KontaktView = null;
            this.TextBoxBisLand.Location = new System.Drawing.Point(400, 160);
            this.TextBoxBisLand.MaxLength = 3;
            this.TextBoxBisLand.Name = "TextBoxBisLand";
            this.TextBoxBisLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Land;
            this.TextBoxBisLand.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisLand.TabIndex = 14;
            this.TextBoxBisLand.Text = "zzz";
            // 
            // TextBoxVonStrasse
            // 
            this.TextBoxVonStrasse.DefaultValue = null;
            this.TextBoxVonStrasse.KontaktView = null;
            this.TextBoxVonStrasse.Location = new System.Drawing.Point(150, 135);
            this.TextBoxVonStrasse.MaxLength = 35;
            this.TextBoxVonStrasse.Name = "TextBoxVonStrasse";
            this.TextBoxVonStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Strasse;
            this.TextBoxVonStrasse.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonStrasse.TabIndex = 11;
            // 
            // TextBoxBisStrasse
            // 
            this.TextBoxBisStrasse.DefaultValue = null;
            this.TextBoxBisStrasse.KontaktView = null;
            this.TextBoxBisStrasse.Location = new System.Drawing.Point(400, 135);
            this.TextBoxBisStrasse.MaxLength = 35;
            this.TextBoxBisStrasse.Name = "TextBoxBisStrasse";
            this.TextBoxBisStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Strasse;
            this.TextBoxBisStrasse.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisStrasse.TabIndex = 12;
            this.TextBoxBisStrasse.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonZuname
            // 
            this.TextBoxVonZuname.DefaultValue = null;
            this.TextBoxVonZuname.KontaktView = null;
            this.TextBoxVonZuname.Location = new System.Drawing.Point(150, 85);
            this.TextBoxVonZuname.MaxLength = 35;
            this.TextBoxVonZuname.Name = "TextBoxVonZuname";
            this.TextBoxVonZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
            this.TextBoxVonZuname.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonZuname.TabIndex = 7;
            // 
            // TextBoxBisZuname
            // 
            this.TextBoxBisZuname.DefaultValue = null;
            this.TextBoxBisZuname.KontaktView = null;
            this.TextBoxBisZuname.Location = new System.Drawing.Point(400, 85);
            this.TextBoxBisZuname.MaxLength = 35;
            this.TextBoxBisZuname.Name = "TextBoxBisZuname";
            this.TextBoxBisZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
            this.TextBoxBisZuname.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisZuname.TabIndex = 8;
            this.TextBoxBisZuname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonVorname
            // 
            this.TextBoxVonVorname.DefaultValue = null;
            this.TextBoxVonVorname.KontaktView = null;
            this.TextBoxVonVorname.Location = new System.Drawing.Point(150, 110);
            this.TextBoxVonVorname.MaxLength = 35;
            this.TextBoxVonVorname.Name = "TextBoxVonVorname";
            this.TextBoxVonVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Vorname;
            this.TextBoxVonVorname.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonVorname.TabIndex = 9;
            // 
            // TextBoxBisVorname
            // 
            this.TextBoxBisVorname.DefaultValue = null;
            this.TextBoxBisVorname.KontaktView = null;
            this.TextBoxBisVorname.Location = new System.Drawing.Point(400, 110);
            this.TextBoxBisVorname.MaxLength = 35;
            this.TextBoxBisVorname.Name = "TextBoxBisVorname";
            this.TextBoxBisVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Vorname;
            this.TextBoxBisVorname.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisVorname.TabIndex = 10;
            this.TextBoxBisVorname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonPLZ
            // 
            this.TextBoxVonPLZ.DefaultValue = null;
            this.TextBoxVonPLZ.KontaktView = null;
            this.TextBoxVonPLZ.Location = new System.Drawing.Point(150, 185);
            this.TextBoxVonPLZ.MaxLength = 8;
            this.TextBoxVonPLZ.Name = "TextBoxVonPLZ";
            this.TextBoxVonPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
            this.TextBoxVonPLZ.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonPLZ.TabIndex = 15;
            // 
            // TextBoxBisPLZ
            // 
            this.TextBoxBisPLZ.DefaultValue = null;
            this.TextBoxBisPLZ.KontaktView = null;
            this.TextBoxBisPLZ.Location = new System.Drawing.Point(400, 185);
            this.TextBoxBisPLZ.MaxLength = 8;
            this.TextBoxBisPLZ.Name = "TextBoxBisPLZ";
            this.TextBoxBisPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
            this.TextBoxBisPLZ.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisPLZ.TabIndex = 16;
            this.TextBoxBisPLZ.Text = "zzzzzzzz";
            // 
            // TextBoxVonKontakt
            // 
            this.TextBoxVonKontakt.DefaultValue = null;
            this.TextBoxVonKontakt.KontaktView = null;
            this.TextBoxVonKontakt.Location = new System.Drawing.Point(150, 10);
            this.TextBoxVonKontakt.MaxLength = 6;
            this.TextBoxVonKontakt.Name = "TextBoxVonKontakt";
            this.TextBoxVonKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontaktnummer;
            this.TextBoxVonKontakt.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonKontakt.TabIndex = 1;
            this.TextBoxVonKontakt.Text = "0";
            this.TextBoxVonKontakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxBisKontakt
            // 
            this.TextBoxBisKontakt.DefaultValue = null;
            this.TextBoxBisKontakt.KontaktView = null;
            this.TextBoxBisKontakt.Location = new System.Drawing.Point(400, 10);
            this.TextBoxBisKontakt.MaxLength = 6;
            this.TextBoxBisKontakt.Name = "TextBoxBisKontakt";
            this.TextBoxBisKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontaktnummer;
            this.TextBoxBisKontakt.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisKontakt.TabIndex = 2;
            this.TextBoxBisKontakt.Text = "999999";
            this.TextBoxBisKontakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxVonAdressgruppe
            // 
            this.TextBoxVonAdressgruppe.DefaultValue = null;
            this.TextBoxVonAdressgruppe.KontaktView = null;
            this.TextBoxVonAdressgruppe.Location = new System.Drawing.Point(150, 35);
            this.TextBoxVonAdressgruppe.MaxLength = 20;
            this.TextBoxVonAdressgruppe.Name = "TextBoxVonAdressgruppe";
            this.TextBoxVonAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Adressgruppe;
            this.TextBoxVonAdressgruppe.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonAdressgruppe.TabIndex = 3;
            // 
            // TextBoxBisAdressgruppe
            // 
            this.TextBoxBisAdressgruppe.DefaultValue = null;
            this.TextBoxBisAdressgruppe.KontaktView = null;
            this.TextBoxBisAdressgruppe.Location = new System.Drawing.Point(400, 35);
            this.TextBoxBisAdressgruppe.MaxLength = 20;
            this.TextBoxBisAdressgruppe.Name = "TextBoxBisAdressgruppe";
            this.TextBoxBisAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Adressgruppe;
            this.TextBoxBisAdressgruppe.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisAdressgruppe.TabIndex = 4;
            this.TextBoxBisAdressgruppe.Text = "zzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonMatchcode
            // 
            this.TextBoxVonMatchcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxVonMatchcode.DefaultValue = null;
            this.TextBoxVonMatchcode.KontaktView = null;
            this.TextBoxVonMatchcode.Location = new System.Drawing.Point(150, 60);
            this.TextBoxVonMatchcode.MaxLength = 45;
            this.TextBoxVonMatchcode.Name = "TextBoxVonMatchcode";
            this.TextBoxVonMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Matchcode;
            this.TextBoxVonMatchcode.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonMatchcode.TabIndex = 5;
            // 
            // TextBoxBisMatchcode
            // 
            this.TextBoxBisMatchcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxBisMatchcode.DefaultValue = null;
            this.TextBoxBisMatchcode.KontaktView = null;
            this.TextBoxBisMatchcode.Location = new System.Drawing.Point(400, 60);
            this.TextBoxBisMatchcode.MaxLength = 45;
            this.TextBoxBisMatchcode.Name = "TextBoxBisMatchcode";
            this.TextBoxBisMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Matchcode;
            this.TextBoxBisMatchcode.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisMatchcode.TabIndex = 6;
            this.TextBoxBisMatchcode.Text = "ZZZZZZZZZZZZZZZZZZZZ";
            // 
            // ComboBoxVonPreisliste
            // 
            this.ComboBoxVonPreisliste.DefaultValue = null;
            this.ComboBoxVonPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVonPreisliste.Konstanten = null;
            this.ComboBoxVonPreisliste.Location = new System.Drawing.Point(150, 310);
            this.ComboBoxVonPreisliste.Name = "ComboBoxVonPreisliste";
            this.ComboBoxVonPreisliste.SelectedKonstante = null;
            this.ComboBoxVonPreisliste.SelectedKonstanteNummer = -1;
            this.ComboBoxVonPreisliste.SelectedKonstanteWert = "";
            this.ComboBoxVonPreisliste.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxVonPreisliste.TabIndex = 25;
            // 
            // ComboBoxBisPreisliste
            // 
            this.ComboBoxBisPreisliste.DefaultValue = null;
            this.ComboBoxBisPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBisPreisliste.Konstanten = null;
            this.ComboBoxBisPreisliste.Location = new System.Drawing.Point(400, 310);
            this.ComboBoxBisPreisliste.Name = "ComboBoxBisPreisliste";
            this.ComboBoxBisPreisliste.SelectedKonstante = null;
            this.ComboBoxBisPreisliste.SelectedKonstanteNummer = -1;
            this.ComboBoxBisPreisliste.SelectedKonstanteWert = "";
            this.ComboBoxBisPreisliste.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxBisPreisliste.TabIndex = 26;
            // 
            // ComboBoxVonBranche
            // 
            this.ComboBoxVonBranche.DefaultValue = null;
            this.ComboBoxVonBranche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVonBranche.Konstanten = null;
            this.ComboBoxVonBranche.Location = new System.Drawing.Point(150, 335);
            this.ComboBoxVonBranche.Name = "ComboBoxVonBranche";
            this.ComboBoxVonBranche.SelectedKonstante = null;
            this.ComboBoxVonBranche.SelectedKonstanteNummer = -1;
            this.ComboBoxVonBranche.SelectedKonstanteWert = "";
            this.ComboBoxVonBranche.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxVonBranche.TabIndex = 27;
            // 
            // ComboBoxBisBranche
            // 
            this.ComboBoxBisBranche.DefaultValue = null;
            this.ComboBoxBisBranche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBisBranche.Konstanten = null;
            this.ComboBoxBisBranche.Location = new System.Drawing.Point(400, 335);
            this.ComboBoxBisBranche.Name = "ComboBoxBisBranche";
            this.ComboBoxBisBranche.SelectedKonstante = null;
            this.ComboBoxBisBranche.SelectedKonstanteNummer = -1;
            this.ComboBoxBisBranche.SelectedKonstanteWert = "";
            this.ComboBoxBisBranche.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxBisBranche.TabIndex = 28;
            // 
            // ComboBoxVonKundengruppe
            // 
            this.ComboBoxVonKundengruppe.DefaultValue = null;
            this.ComboBoxVonKundengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVonKundengruppe.Konstanten = null;
            this.ComboBoxVonKundengruppe.Location = new System.Drawing.Point(150, 360);
            this.ComboBoxVonKundengruppe.Name = "ComboBoxVonKundengruppe";
            this.ComboBoxVonKundengruppe.SelectedKonstante = null;
            this.ComboBoxVonKundengruppe.SelectedKonstanteNummer = -1;
            this.ComboBoxVonKundengruppe.SelectedKonstanteWert = "";
            this.ComboBoxVonKundengruppe.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxVonKundengruppe.TabIndex = 29;
            // 
            // ComboBoxBisKundengruppe
            // 
            this.ComboBoxBisKundengruppe.DefaultValue = null;
            this.ComboBoxBisKundengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBisKundengruppe.Konstanten = null;
            this.ComboBoxBisKundengruppe.Location = new System.Drawing.Point(400, 360);
            this.ComboBoxBisKundengruppe.Name = "ComboBoxBisKundengruppe";
            this.ComboBoxBisKundengruppe.SelectedKonstante = null;
            this.ComboBoxBisKundengruppe.SelectedKonstanteNummer = -1;
            this.ComboBoxBisKundengruppe.SelectedKonstanteWert = "";
            this.ComboBoxBisKundengruppe.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxBisKundengruppe.TabIndex = 30;
            // 
            // ComboBoxVonVerkaufsgebiet
            // 
            this.ComboBoxVonVerkaufsgebiet.DefaultValue = null;
            this.ComboBoxVonVerkaufsgebiet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVonVerkaufsgebiet.Konstanten = null;
            this.ComboBoxVonVerkaufsgebiet.Location = new System.Drawing.Point(150, 385);
            this.ComboBoxVonVerkaufsgebiet.Name = "ComboBoxVonVerkaufsgebiet";
            this.ComboBoxVonVerkaufsgebiet.SelectedKonstante = null;
            this.ComboBoxVonVerkaufsgebiet.SelectedKonstanteNummer = -1;
            this.ComboBoxVonVerkaufsgebiet.SelectedKonstanteWert = "";
            this.ComboBoxVonVerkaufsgebiet.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxVonVerkaufsgebiet.TabIndex = 31;
            // 
            // ComboBoxBisVerkaufsgebiet
            // 
            this.ComboBoxBisVerkaufsgebiet.DefaultValue = null;
            this.ComboBoxBisVerkaufsgebiet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBisVerkaufsgebiet.Konstanten = null;
            this.ComboBoxBisVerkaufsgebiet.Location = new System.Drawing.Point(400, 385);
            this.ComboBoxBisVerkaufsgebiet.Name = "ComboBoxBisVerkaufsgebiet";
            this.ComboBoxBisVerkaufsgebiet.SelectedKonstante = null;
            this.ComboBoxBisVerkaufsgebiet.SelectedKonstanteNummer = -1;
            this.ComboBoxBisVerkaufsgebiet.SelectedKonstanteWert = "";
            this.ComboBoxBisVerkaufsgebiet.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxBisVerkaufsgebiet.TabIndex = 32;
            // 
            // TextBoxVonVertreter
            // 
            this.TextBoxVonVertreter.DefaultValue = null;
            this.TextBoxVonVertreter.KontaktView = null;
            this.TextBoxVonVertreter.Location = new System.Drawing.Point(150, 410);
            this.TextBoxVonVertreter.MaxLength = 6;
            this.TextBoxVonVertreter.Name = "TextBoxVonVertreter";
            this.TextBoxVonVertreter.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontaktnummer;
            this.TextBoxVonVertreter.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonVertreter.TabIndex = 33;
            this.TextBoxVonVertreter.Text = "0";
            this.TextBoxVonVertreter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxBisVertreter
            // 
            this.TextBoxBisVertreter.DefaultValue = null;
            this.TextBoxBisVertreter.KontaktView = null;
            this.TextBoxBisVertreter.Location = new System.Drawing.Point(400, 410);
            this.TextBoxBisVertreter.MaxLength = 6;
            this.TextBoxBisVertreter.Name = "TextBoxBisVertreter";
            this.TextBoxBisVertreter.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontaktnummer;
            this.TextBoxBisVertreter.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisVertreter.TabIndex = 34;
            this.TextBoxBisVertreter.Text = "99999999";
            this.TextBoxBisVertreter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Kundenliste
            // 
            this.Controls.Add(this.Panel);
            this.HeaderText = "Kundenliste";
            this.Name = "Kundenliste";
            this.ProgID = "D011:";
            this.Size = new System.Drawing.Size(624, 512);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
	}

}
