/*
 * Lists each company from the master data with its licensee and license expiry date, and lets the
 * user load a license file and transfer its key to a selected company. The loaded license is kept
 * in _Lizenz between clicks. Selecting a row sets the old company name, loading a file sets the
 * new one, and the error label shows whenever the two differ. A transfer needs a loaded license, a
 * company whose name matches the selected one, and a confirmation, after which the list is
 * rebuilt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using DAL.Master;
using DAL.Common.Forms;

namespace DAL.Masterdaten.Forms
{
	public class LizenzierungControl : DAL.Common.Forms.ControlBaseMasterDaten
	{
		private System.Windows.Forms.ListView ListViewFirmen;
		private System.Windows.Forms.ColumnHeader Firmen;
		private System.Windows.Forms.ColumnHeader Lizenznehmer;
		private System.Windows.Forms.Label LabelLizenznehmer;
		private System.Windows.Forms.Label LabelAblaufdatum;
		private System.Windows.Forms.Label LabelLizenznehmer1;
		private System.Windows.Forms.Label LabelAblaufdatum1;
		private System.Windows.Forms.LinkLabel LinkLabelLizenzErneuern;
		private System.Windows.Forms.LinkLabel LinkLabelLoadLizenz;

		/// <summary>
		/// Stays null until a file is loaded, and the transfer handler returns at once while it is
		/// null.
		/// </summary>
		private Lizenz _Lizenz = null;
		private System.Windows.Forms.ColumnHeader Ablaufdatum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LabelAlteFirmenbezeichnung;
        private System.Windows.Forms.Label LabelNeueFirmenbezeichnung;
        private System.Windows.Forms.Label LabelAlteFirmenbezeichnung1;
        private System.Windows.Forms.Label LabelNeueFirmenbezeichnung1;
        private Teslab.BlinkLabel.BlinkLabel LabelLizError;

		public LizenzierungControl() : base(null)
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}
		public LizenzierungControl(MasterDaten MasterDaten) : base(MasterDaten)
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			// Only this constructor fills the list, since the parameterless one passes null master
			// data to the base.
			UpdateView();

		}
		public override void InitViewLists()
		{
			UpdateView();
		}
		
		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designer-Unterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.ListViewFirmen = new System.Windows.Forms.ListView();
            this.Firmen = new System.Windows.Forms.ColumnHeader();
            this.Lizenznehmer = new System.Windows.Forms.ColumnHeader();
            this.Ablaufdatum = new System.Windows.Forms.ColumnHeader();
            this.LabelLizenznehmer = new System.Windows.Forms.Label();
            this.LabelAlteFirmenbezeichnung = new System.Windows.Forms.Label();
            this.LabelAblaufdatum = new System.Windows.Forms.Label();
            this.LabelLizenznehmer1 = new System.Windows.Forms.Label();
            this.LabelNeueFirmenbezeichnung = new System.Windows.Forms.Label();
            this.LabelAblaufdatum1 = new System.Windows.Forms.Label();
            this.LinkLabelLizenzErneuern = new System.Windows.Forms.LinkLabel();
            this.LinkLabelLoadLizenz = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.LabelAlteFirmenbezeichnung1 = new System.Windows.Forms.Label();
            this.LabelLizError = new Teslab.BlinkLabel.BlinkLabel();
            this.LabelNeueFirmenbezeichnung1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ListViewFirmen
            // 
            this.ListViewFirmen.BackColor = System.Drawing.SystemColors.Info;
            this.ListViewFirmen.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListViewFirmen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Firmen,
            this.Lizenznehmer,
            this.Ablaufdatum});
            this.ListViewFirmen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListViewFirmen.FullRowSelect = true;
            this.ListViewFirmen.Location = new System.Drawing.Point(8, 8);
            this.ListViewFirmen.Name = "ListViewFirmen";
            this.ListViewFirmen.Size = new System.Drawing.Size(776, 168);
            this.ListViewFirmen.TabIndex = 60;
            this.ListViewFirmen.View = System.Windows.Forms.View.Details;
            this.ListViewFirmen.SelectedIndexChanged += new System.EventHandler(this.ListViewFirmen_SelectedIndexChanged);
            // 
            // Firmen
            // 
            this.Firmen.Text = "Firmen in der Datenbank";
            this.Firmen.Width = 280;
            // 
            // Lizenznehmer
            // 
            this.Lizenznehmer.Text = "Lizenznehmer";
            this.Lizenznehmer.Width = 200;
            // 
            // Ablaufdatum
            // 
            this.Ablaufdatum.Text = "Ablaufdatum der Lizenz";
            this.Ablaufdatum.Width = 280;
            // 
            // LabelLizenznehmer
            // 
            this.LabelLizenznehmer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLizenznehmer.Location = new System.Drawing.Point(24, 240);
            this.LabelLizenznehmer.Name = "LabelLizenznehmer";
            this.LabelLizenznehmer.Size = new System.Drawing.Size(168, 23);
            this.LabelLizenznehmer.TabIndex = 63;
            this.LabelLizenznehmer.Text = "Lizenznehmer:";
            // 
            // LabelAlteFirmenbezeichnung
            // 
            this.LabelAlteFirmenbezeichnung.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAlteFirmenbezeichnung.Location = new System.Drawing.Point(216, 192);
            this.LabelAlteFirmenbezeichnung.Name = "LabelAlteFirmenbezeichnung";
            this.LabelAlteFirmenbezeichnung.Size = new System.Drawing.Size(344, 20);
            this.LabelAlteFirmenbezeichnung.TabIndex = 65;
            // 
            // LabelAblaufdatum
            // 
            this.LabelAblaufdatum.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAblaufdatum.Location = new System.Drawing.Point(24, 288);
            this.LabelAblaufdatum.Name = "LabelAblaufdatum";
            this.LabelAblaufdatum.Size = new System.Drawing.Size(168, 23);
            this.LabelAblaufdatum.TabIndex = 63;
            this.LabelAblaufdatum.Text = "Ablaufdatum:";
            // 
            // LabelLizenznehmer1
            // 
            this.LabelLizenznehmer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLizenznehmer1.Location = new System.Drawing.Point(216, 240);
            this.LabelLizenznehmer1.Name = "LabelLizenznehmer1";
            this.LabelLizenznehmer1.Size = new System.Drawing.Size(336, 23);
            this.LabelLizenznehmer1.TabIndex = 63;
            // 
            // LabelNeueFirmenbezeichnung
            // 
            this.LabelNeueFirmenbezeichnung.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelNeueFirmenbezeichnung.Location = new System.Drawing.Point(216, 264);
            this.LabelNeueFirmenbezeichnung.Name = "LabelNeueFirmenbezeichnung";
            this.LabelNeueFirmenbezeichnung.Size = new System.Drawing.Size(336, 23);
            this.LabelNeueFirmenbezeichnung.TabIndex = 63;
            // 
            // LabelAblaufdatum1
            // 
            this.LabelAblaufdatum1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAblaufdatum1.Location = new System.Drawing.Point(216, 288);
            this.LabelAblaufdatum1.Name = "LabelAblaufdatum1";
            this.LabelAblaufdatum1.Size = new System.Drawing.Size(336, 23);
            this.LabelAblaufdatum1.TabIndex = 63;
            // 
            // LinkLabelLizenzErneuern
            // 
            this.LinkLabelLizenzErneuern.Location = new System.Drawing.Point(328, 328);
            this.LinkLabelLizenzErneuern.Name = "LinkLabelLizenzErneuern";
            this.LinkLabelLizenzErneuern.Size = new System.Drawing.Size(224, 23);
            this.LinkLabelLizenzErneuern.TabIndex = 64;
            this.LinkLabelLizenzErneuern.TabStop = true;
            this.LinkLabelLizenzErneuern.Text = "Lizenzinformation übertragen";
            this.LinkLabelLizenzErneuern.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelLizenzErneuern_LinkClicked);
            // 
            // LinkLabelLoadLizenz
            // 
            this.LinkLabelLoadLizenz.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LinkLabelLoadLizenz.Location = new System.Drawing.Point(24, 328);
            this.LinkLabelLoadLizenz.Name = "LinkLabelLoadLizenz";
            this.LinkLabelLoadLizenz.Size = new System.Drawing.Size(232, 23);
            this.LinkLabelLoadLizenz.TabIndex = 64;
            this.LinkLabelLoadLizenz.TabStop = true;
            this.LinkLabelLoadLizenz.Text = "Lizenzinformation laden";
            this.LinkLabelLoadLizenz.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelLoadLizenz_LinkClicked);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // LabelAlteFirmenbezeichnung1
            // 
            this.LabelAlteFirmenbezeichnung1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAlteFirmenbezeichnung1.Location = new System.Drawing.Point(24, 192);
            this.LabelAlteFirmenbezeichnung1.Name = "LabelAlteFirmenbezeichnung1";
            this.LabelAlteFirmenbezeichnung1.Size = new System.Drawing.Size(168, 23);
            this.LabelAlteFirmenbezeichnung1.TabIndex = 63;
            this.LabelAlteFirmenbezeichnung1.Text = "Alte Firmenbezeichnung:";
            // 
            // LabelLizError
            // 
            this.LabelLizError.Blinken = true;
            this.LabelLizError.BlinkFarbe = System.Drawing.Color.Red;
            this.LabelLizError.ForeColor = System.Drawing.Color.Red;
            this.LabelLizError.Location = new System.Drawing.Point(216, 216);
            this.LabelLizError.Name = "LabelLizError";
            this.LabelLizError.Size = new System.Drawing.Size(344, 23);
            this.LabelLizError.TabIndex = 66;
            this.LabelLizError.Text = "Firmenbezeichnung stimmt nicht mit der Lizenz überein.";
            // 
            // LabelNeueFirmenbezeichnung1
            // 
            this.LabelNeueFirmenbezeichnung1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelNeueFirmenbezeichnung1.Location = new System.Drawing.Point(24, 264);
            this.LabelNeueFirmenbezeichnung1.Name = "LabelNeueFirmenbezeichnung1";
            this.LabelNeueFirmenbezeichnung1.Size = new System.Drawing.Size(168, 23);
            this.LabelNeueFirmenbezeichnung1.TabIndex = 67;
            this.LabelNeueFirmenbezeichnung1.Text = "Neue Firmenbezeichnung:";
            // 
            // LizenzierungControl
            // 
            this.Controls.Add(this.LabelNeueFirmenbezeichnung1);
            this.Controls.Add(this.LabelLizError);
            this.Controls.Add(this.LinkLabelLizenzErneuern);
            this.Controls.Add(this.LabelLizenznehmer);
            this.Controls.Add(this.ListViewFirmen);
            this.Controls.Add(this.LabelAlteFirmenbezeichnung);
            this.Controls.Add(this.LabelAblaufdatum);
            this.Controls.Add(this.LabelLizenznehmer1);
            this.Controls.Add(this.LabelNeueFirmenbezeichnung);
            this.Controls.Add(this.LabelAblaufdatum1);
            this.Controls.Add(this.LinkLabelLoadLizenz);
            this.Controls.Add(this.LabelAlteFirmenbezeichnung1);
            this.HeaderText = "Firmen";
            this.Name = "LizenzierungControl";
            this.Size = new System.Drawing.Size(808, 360);
            this.ResumeLayout(false);

		}
		#endregion

		public override void UpdateView()
		{
			// Clearing first keeps repeated calls, such as from InitViewLists, from adding
			// duplicate rows.
			ListViewFirmen.Items.Clear();
			
			foreach(FirmaItemView Firma in _MasterDaten.Firmen)
			{
				// The first value becomes the row's Text, which the selection handler reads as the
				// old company name.
				ListViewItem Item = new ListViewItem(new string[] { Firma.Bezeichnung, Firma.Lizenz.Lizenznehmer, Firma.Lizenz.Ablaufdatum.ToLongDateString()});
				ListViewFirmen.Items.Add(Item);
			}
		}

		private void FirmaControl_Enter(object sender, System.EventArgs e)
		{
			UpdateView();
		}

		private void LinkLabelLoadLizenz_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OpenFileDialog LoadFileDialog = new OpenFileDialog();
			
			LoadFileDialog.CheckFileExists = true;
			LoadFileDialog.InitialDirectory = "C:\\";
			LoadFileDialog.Filter = "lic Dateien (*.lic)|*.lic| txt Dateien (*.txt)|*.txt| Alle Dateien (*.*)|*.*" ;
			LoadFileDialog.FilterIndex = 1 ;
			LoadFileDialog.RestoreDirectory = true ;

			if (LoadFileDialog.ShowDialog()==DialogResult.OK)
			{
				string Licence = "";
				// If reading fails, the exception is swallowed and Licence stays empty, yet a
				// Lizenz is still built from it below.
				try
				{
					// Reads the file as UTF-16 text (Encoding.Unicode).
					StreamReader Reader = new StreamReader(LoadFileDialog.OpenFile(), Encoding.Unicode);
          Licence = Reader.ReadToEnd();
					Reader.Close();
				}
				catch(Exception)
				{
				}

				_Lizenz = new Lizenz(Licence);

				LabelLizenznehmer1.Text = _Lizenz.Lizenznehmer;
        LabelNeueFirmenbezeichnung.Text = _Lizenz.Bezeichnung;
				LabelAblaufdatum1.Text = _Lizenz.Ablaufdatum.ToLongDateString();
         // Before any row is selected the old name is empty, so a license with a non-empty name
         // shows the error.
         LabelLizError.Visible = LabelNeueFirmenbezeichnung.Text != LabelAlteFirmenbezeichnung.Text;
			}
		}

		private void LinkLabelLizenzErneuern_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (_Lizenz == null)
				return;

			foreach(FirmaItemView Firma in _MasterDaten.Firmen)
			{
        // Compares with the selected row's name, not the license's name, and the first company
        // that matches is used.
        if (Firma.Bezeichnung == LabelAlteFirmenbezeichnung.Text)
				{
					if (MessageBox.Show(this, "Sollen die Lizenzinformationen für die Firma '" + LabelAlteFirmenbezeichnung.Text + "' tatsächlich übernommen werden?", "Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
					{
						_MasterDaten.UpdateLizenz (Firma, _Lizenz.LizenzSchlüssel);
						UpdateView();
						return;
					}
					else
					{
						return;
					}
				}
			}

      // Reached when no company has the selected name, including when no row was selected, while
      // the message names the company from the license.
      MessageBox.Show(this, "Die Firma '" + _Lizenz.Bezeichnung + "' befindet sich nicht in der Datenbank.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

    private void ListViewFirmen_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The event also fires when a selection is removed, and returning here keeps the last name
      // shown.
      if (ListViewFirmen.SelectedItems.Count == 0)
        return;

      LabelAlteFirmenbezeichnung.Text = ListViewFirmen.SelectedItems[0].Text;
      LabelLizError.Visible = LabelAlteFirmenbezeichnung.Text != LabelNeueFirmenbezeichnung.Text;
    }
	}
}
