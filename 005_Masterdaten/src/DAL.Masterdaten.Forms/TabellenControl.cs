/*
 * Lets the user browse the tables in the master data and create new constant, address or article
 * tables. The constructor adds an F2 menu entry, loads the icon strip and fills the list through
 * UpdateView. The radio buttons enable the name box and the constant-table choice. NewTable_Click
 * is reached from the menu entry or the link label; it creates the table through _MasterDaten and
 * then rebuilds the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DBAL;

using DAL.Common;
using DAL.Common.Forms;

namespace DAL.Masterdaten.Forms
{
	/// <summary>
	/// Summary for TabellenControl.
	/// </summary>
	public class TabellenControl : DAL.Common.Forms.ControlBaseMasterDaten
	{
		#region Member Variables

		/// <summary>
		/// Die angezeigten Tabellen.
		/// </summary>
		private System.Windows.Forms.ListView ListViewTabellen;
		
		#endregion Member Variables

		#region Constructors

		public TabellenControl(): base(null)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Ends with UpdateView, so the table list and the constant-table choice are filled as soon
		/// as the control is built.
		/// </summary>
		public TabellenControl( global::DBAL.Database Database, MasterDaten md ): base(md)
		{
			InitializeComponent();

			
			// Menu vorbereiten
			base.AddMenuItem("Neue Tabelle", new System.EventHandler(NewTable_Click), Shortcut.F2 );
			// End

			// ImageList laden
			System.IO.Stream l_stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( "DAL.Masterdaten.Forms.TabellenImageList.bmp");
			System.Drawing.Image limage = System.Drawing.Image.FromStream( l_stream);
			ImageList l_il = new ImageList();
			l_il.ImageSize = new System.Drawing.Size(16, 16 );
			// AddStrip cuts the bitmap into 16x16 images from left to right, so its width must be
			// a multiple of 16. Indexes 0, 1 and 2 are the icons UpdateView uses for constant,
			// address and article tables.
			l_il.Images.AddStrip( limage );
			l_il.TransparentColor = Color.White;
			ListViewTabellen.SmallImageList = l_il;
			// End

			SetupDataBindings();			
			UpdateView();
		}
	#endregion Constructors

	#region Windows-Forms-Designer
		private System.Windows.Forms.RadioButton RadioButtonAdresstabelle;
		private System.Windows.Forms.RadioButton RadioButtonKonstantentabelle;
		private System.Windows.Forms.RadioButton RadioButtonArtikeltabelle;
		private System.Windows.Forms.ComboBox ComboBoxKonstantentabelle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TextBoxTabellenname;
		private System.Windows.Forms.LinkLabel LinkLabelNewTable;
		private System.Windows.Forms.ColumnHeader Tabellen;

		private void InitializeComponent()
		{
			this.ListViewTabellen = new System.Windows.Forms.ListView();
			this.Tabellen = new System.Windows.Forms.ColumnHeader();
			this.RadioButtonAdresstabelle = new System.Windows.Forms.RadioButton();
			this.RadioButtonKonstantentabelle = new System.Windows.Forms.RadioButton();
			this.RadioButtonArtikeltabelle = new System.Windows.Forms.RadioButton();
			this.ComboBoxKonstantentabelle = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TextBoxTabellenname = new System.Windows.Forms.TextBox();
			this.LinkLabelNewTable = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// ListViewTabellen
			// 
			this.ListViewTabellen.BackColor = System.Drawing.SystemColors.Info;
			this.ListViewTabellen.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListViewTabellen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.Tabellen});
			this.ListViewTabellen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ListViewTabellen.FullRowSelect = true;
			this.ListViewTabellen.Location = new System.Drawing.Point(16, 8);
			this.ListViewTabellen.Name = "ListViewTabellen";
			this.ListViewTabellen.Size = new System.Drawing.Size(416, 200);
			this.ListViewTabellen.TabIndex = 60;
			this.ListViewTabellen.View = System.Windows.Forms.View.Details;
			// 
			// Tabellen
			// 
			this.Tabellen.Text = "Tabellen in der Datenbank";
			this.Tabellen.Width = 280;
			// 
			// RadioButtonAdresstabelle
			// 
			this.RadioButtonAdresstabelle.Location = new System.Drawing.Point(16, 248);
			this.RadioButtonAdresstabelle.Name = "RadioButtonAdresstabelle";
			this.RadioButtonAdresstabelle.Size = new System.Drawing.Size(152, 24);
			this.RadioButtonAdresstabelle.TabIndex = 61;
			this.RadioButtonAdresstabelle.Text = "Adresstabelle";
			this.RadioButtonAdresstabelle.CheckedChanged += new System.EventHandler(this.On_RadioButton);
			// 
			// RadioButtonKonstantentabelle
			// 
			this.RadioButtonKonstantentabelle.Location = new System.Drawing.Point(16, 224);
			this.RadioButtonKonstantentabelle.Name = "RadioButtonKonstantentabelle";
			this.RadioButtonKonstantentabelle.Size = new System.Drawing.Size(152, 24);
			this.RadioButtonKonstantentabelle.TabIndex = 61;
			this.RadioButtonKonstantentabelle.Text = "Konstantentabelle";
			this.RadioButtonKonstantentabelle.CheckedChanged += new System.EventHandler(this.On_RadioButton);
			// 
			// RadioButtonArtikeltabelle
			// 
			this.RadioButtonArtikeltabelle.Location = new System.Drawing.Point(16, 272);
			this.RadioButtonArtikeltabelle.Name = "RadioButtonArtikeltabelle";
			this.RadioButtonArtikeltabelle.Size = new System.Drawing.Size(152, 24);
			this.RadioButtonArtikeltabelle.TabIndex = 61;
			this.RadioButtonArtikeltabelle.Text = "Artikeltabelle";
			this.RadioButtonArtikeltabelle.CheckedChanged += new System.EventHandler(this.On_RadioButton);
			// 
			// ComboBoxKonstantentabelle
			// 
			this.ComboBoxKonstantentabelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxKonstantentabelle.Enabled = false;
			this.ComboBoxKonstantentabelle.Location = new System.Drawing.Point(184, 272);
			this.ComboBoxKonstantentabelle.Name = "ComboBoxKonstantentabelle";
			this.ComboBoxKonstantentabelle.Size = new System.Drawing.Size(248, 24);
			this.ComboBoxKonstantentabelle.TabIndex = 62;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 312);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 23);
			this.label1.TabIndex = 63;
			this.label1.Text = "Tabellenname";
			// 
			// TextBoxTabellenname
			// 
			this.TextBoxTabellenname.Enabled = false;
			this.TextBoxTabellenname.Location = new System.Drawing.Point(184, 312);
			this.TextBoxTabellenname.Name = "TextBoxTabellenname";
			this.TextBoxTabellenname.Size = new System.Drawing.Size(248, 22);
			this.TextBoxTabellenname.TabIndex = 64;
			this.TextBoxTabellenname.Text = "";
			// 
			// LinkLabelNewTable
			// 
			this.LinkLabelNewTable.Location = new System.Drawing.Point(192, 368);
			this.LinkLabelNewTable.Name = "LinkLabelNewTable";
			this.LinkLabelNewTable.Size = new System.Drawing.Size(240, 23);
			this.LinkLabelNewTable.TabIndex = 65;
			this.LinkLabelNewTable.TabStop = true;
			this.LinkLabelNewTable.Text = "Neue Tabelle anlegen";
			this.LinkLabelNewTable.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.LinkLabelNewTable.Click += new System.EventHandler(this.NewTable_Click);
			// 
			// TabellenControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.LinkLabelNewTable,
																		  this.TextBoxTabellenname,
																		  this.label1,
																		  this.ComboBoxKonstantentabelle,
																		  this.RadioButtonAdresstabelle,
																		  this.ListViewTabellen,
																		  this.RadioButtonKonstantentabelle,
																		  this.RadioButtonArtikeltabelle});
			this.HeaderText = "Firmen";
			this.Name = "TabellenControl";
			this.Size = new System.Drawing.Size(456, 408);
			this.ResumeLayout(false);

		}
		#endregion Windows-Forms-Designer

		#region Methods

		/// <summary>
		/// Clears both the list and the combo box before refilling them, so repeated calls add no
		/// duplicates. Only constant tables go into the combo box, stored as TabellenItemView
		/// objects so that NewTable_Click can cast SelectedItem back. Tables of any other type
		/// match no case and are not shown.
		/// </summary>
		public override void UpdateView()
		{
			ListViewTabellen.Items.Clear();
			ComboBoxKonstantentabelle.Items.Clear();
			
			foreach( TabellenItemView tv in _MasterDaten.Tabellen )
			{
				switch( tv.Typ )
				{
					case TabellenTyp.Konstantentabelle:
						ListViewTabellen.Items.Add( tv.Name, 0 );
						ComboBoxKonstantentabelle.Items.Add( tv );
						break;
					case TabellenTyp.Adresstabelle:
						ListViewTabellen.Items.Add( tv.Name, 1 );
						break;
					case TabellenTyp.Artikeltabelle:
						ListViewTabellen.Items.Add( tv.Name, 2 );
						break;
				}
			}

			// Preselects the first constant table, so SelectedItem is set without user action;
			// with no constant tables the index stays -1.
			if( ComboBoxKonstantentabelle.Items.Count > 0 )
				ComboBoxKonstantentabelle.SelectedIndex = 0;
		}

		private void FirmaControl_Enter(object sender, System.EventArgs e)
		{
			UpdateView();
		}
		#endregion Methods

		/// <summary>
		/// Shared CheckedChanged handler of all three radio buttons. The name box is enabled once
		/// any type is chosen, but the combo box only for address and article tables, which take a
		/// constant table as argument.
		/// </summary>
		private void On_RadioButton(object sender, System.EventArgs e)
		{
			bool b_Enable = RadioButtonAdresstabelle.Checked || RadioButtonArtikeltabelle.Checked || RadioButtonKonstantentabelle.Checked;
			TextBoxTabellenname.Enabled = b_Enable;

			ComboBoxKonstantentabelle.Enabled = RadioButtonArtikeltabelle.Checked || RadioButtonAdresstabelle.Checked;
		}

		private void NewTable_Click(object sender, System.EventArgs e)
		{
			// An empty name aborts without a message; an article table also needs a selected
			// constant table, where SelectedIndex -1 means none is selected.
			if( TextBoxTabellenname.Text == "") return;
			if( RadioButtonArtikeltabelle.Checked &&
				ComboBoxKonstantentabelle.SelectedIndex == -1)
				return;

			// The radio buttons share one container, so at most one of these three calls runs per
			// click.
			if( RadioButtonKonstantentabelle.Checked ) _MasterDaten.AddKonstantentabelle( TextBoxTabellenname.Text );
			if( RadioButtonAdresstabelle.Checked ) _MasterDaten.AddAdresstabelle( TextBoxTabellenname.Text, (TabellenItemView) ComboBoxKonstantentabelle.SelectedItem );
			if( RadioButtonArtikeltabelle.Checked) _MasterDaten.AddArtikeltabelle( TextBoxTabellenname.Text, (TabellenItemView) ComboBoxKonstantentabelle.SelectedItem );
			
			UpdateView();
		}
	}
}
