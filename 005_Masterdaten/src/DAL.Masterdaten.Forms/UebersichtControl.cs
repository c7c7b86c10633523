/*
 * Shows a read-only summary of the connected database: server, database name, master data version
 * and date, the companies with licence holder and expiry date, and the database users. Nothing is
 * filled at construction. UpdateView runs each time the control is entered, so the data is read
 * again on every visit.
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
	/// Summary for UebersichtControl.
	/// </summary>
	public class UebersichtControl : DAL.Common.Forms.ControlBaseMasterDaten
	{
		#region Member Variables

		/// <summary>
		/// Die angezeigte Datenbank.
		/// </summary>
		global::DBAL.Database _Database;
		
		#endregion Member Variables

		#region Constructors

		public UebersichtControl(): base(null)
		{
			InitializeComponent();
		}

		public UebersichtControl( global::DBAL.Database Database, MasterDaten md ): base(md)
		{
			InitializeComponent();

			_Database = Database;
		}
		#endregion Constructors

		#region Windows-Forms-Designer
		private System.Windows.Forms.Label LabelDatabaseVersion;
		private System.Windows.Forms.Label LabelDatabaseUpdate;
		private System.Windows.Forms.Label LabelDatabaseVersion1;
		private System.Windows.Forms.Label LabelDatabaseUpdate1;
		private System.Windows.Forms.Label LabelDatabaseServer;
		private System.Windows.Forms.Label LabelDatabase;
		private System.Windows.Forms.Label LabelDatabaseServer1;
		private System.Windows.Forms.Label LabelDatabase1;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.ListView ListViewFirmen;
		private System.Windows.Forms.ColumnHeader Firmen;
		private System.Windows.Forms.ListView ListViewBenutzer;
		private System.Windows.Forms.ColumnHeader ColumnHeader1;
		private System.Windows.Forms.ColumnHeader Lizenznehmer;
		private System.Windows.Forms.ColumnHeader Ablaufdatum;

		private void InitializeComponent()
		{
			this.LabelDatabaseVersion = new System.Windows.Forms.Label();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.ListViewFirmen = new System.Windows.Forms.ListView();
			this.Firmen = new System.Windows.Forms.ColumnHeader();
			this.Lizenznehmer = new System.Windows.Forms.ColumnHeader();
			this.Ablaufdatum = new System.Windows.Forms.ColumnHeader();
			this.LabelDatabaseUpdate = new System.Windows.Forms.Label();
			this.LabelDatabaseVersion1 = new System.Windows.Forms.Label();
			this.LabelDatabaseUpdate1 = new System.Windows.Forms.Label();
			this.LabelDatabaseServer = new System.Windows.Forms.Label();
			this.LabelDatabase = new System.Windows.Forms.Label();
			this.LabelDatabaseServer1 = new System.Windows.Forms.Label();
			this.LabelDatabase1 = new System.Windows.Forms.Label();
			this.ListViewBenutzer = new System.Windows.Forms.ListView();
			this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelDatabaseVersion
			// 
			this.LabelDatabaseVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelDatabaseVersion.Location = new System.Drawing.Point(16, 56);
			this.LabelDatabaseVersion.Name = "LabelDatabaseVersion";
			this.LabelDatabaseVersion.Size = new System.Drawing.Size(176, 23);
			this.LabelDatabaseVersion.TabIndex = 50;
			this.LabelDatabaseVersion.Text = "Datenbankversion:";
			// 
			// Panel
			// 
			this.Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.ListViewFirmen,
																				this.LabelDatabaseVersion,
																				this.LabelDatabaseUpdate,
																				this.LabelDatabaseVersion1,
																				this.LabelDatabaseUpdate1,
																				this.LabelDatabaseServer,
																				this.LabelDatabase,
																				this.LabelDatabaseServer1,
																				this.LabelDatabase1,
																				this.ListViewBenutzer});
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(808, 456);
			this.Panel.TabIndex = 4;
			// 
			// ListViewFirmen
			// 
			this.ListViewFirmen.BackColor = System.Drawing.SystemColors.Info;
			this.ListViewFirmen.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListViewFirmen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.Firmen,
																							 this.Lizenznehmer,
																							 this.Ablaufdatum});
			this.ListViewFirmen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ListViewFirmen.FullRowSelect = true;
			this.ListViewFirmen.Location = new System.Drawing.Point(16, 144);
			this.ListViewFirmen.Name = "ListViewFirmen";
			this.ListViewFirmen.Size = new System.Drawing.Size(776, 136);
			this.ListViewFirmen.TabIndex = 51;
			this.ListViewFirmen.View = System.Windows.Forms.View.Details;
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
			// LabelDatabaseUpdate
			// 
			this.LabelDatabaseUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelDatabaseUpdate.Location = new System.Drawing.Point(16, 80);
			this.LabelDatabaseUpdate.Name = "LabelDatabaseUpdate";
			this.LabelDatabaseUpdate.Size = new System.Drawing.Size(176, 23);
			this.LabelDatabaseUpdate.TabIndex = 50;
			this.LabelDatabaseUpdate.Text = "Letztes Update:";
			// 
			// LabelDatabaseVersion1
			// 
			this.LabelDatabaseVersion1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelDatabaseVersion1.Location = new System.Drawing.Point(216, 56);
			this.LabelDatabaseVersion1.Name = "LabelDatabaseVersion1";
			this.LabelDatabaseVersion1.Size = new System.Drawing.Size(280, 23);
			this.LabelDatabaseVersion1.TabIndex = 50;
			this.LabelDatabaseVersion1.Text = "XXX";
			// 
			// LabelDatabaseUpdate1
			// 
			this.LabelDatabaseUpdate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelDatabaseUpdate1.Location = new System.Drawing.Point(216, 80);
			this.LabelDatabaseUpdate1.Name = "LabelDatabaseUpdate1";
			this.LabelDatabaseUpdate1.Size = new System.Drawing.Size(280, 23);
			this.LabelDatabaseUpdate1.TabIndex = 50;
			this.LabelDatabaseUpdate1.Text = "XXX";
			// 
			// LabelDatabaseServer
			// 
			this.LabelDatabaseServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelDatabaseServer.Location = new System.Drawing.Point(16, 8);
			this.LabelDatabaseServer.Name = "LabelDatabaseServer";
			this.LabelDatabaseServer.Size = new System.Drawing.Size(176, 23);
			this.LabelDatabaseServer.TabIndex = 50;
			this.LabelDatabaseServer.Text = "Datenbankserver:";
			// 
			// LabelDatabase
			// 
			this.LabelDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelDatabase.Location = new System.Drawing.Point(16, 32);
			this.LabelDatabase.Name = "LabelDatabase";
			this.LabelDatabase.Size = new System.Drawing.Size(176, 23);
			this.LabelDatabase.TabIndex = 50;
			this.LabelDatabase.Text = "Datenbank:";
			// 
			// LabelDatabaseServer1
			// 
			this.LabelDatabaseServer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelDatabaseServer1.Location = new System.Drawing.Point(216, 8);
			this.LabelDatabaseServer1.Name = "LabelDatabaseServer1";
			this.LabelDatabaseServer1.Size = new System.Drawing.Size(280, 23);
			this.LabelDatabaseServer1.TabIndex = 50;
			this.LabelDatabaseServer1.Text = "XXX";
			// 
			// LabelDatabase1
			// 
			this.LabelDatabase1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelDatabase1.Location = new System.Drawing.Point(216, 32);
			this.LabelDatabase1.Name = "LabelDatabase1";
			this.LabelDatabase1.Size = new System.Drawing.Size(280, 23);
			this.LabelDatabase1.TabIndex = 50;
			this.LabelDatabase1.Text = "XXX";
			// 
			// ListViewBenutzer
			// 
			this.ListViewBenutzer.BackColor = System.Drawing.SystemColors.Info;
			this.ListViewBenutzer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListViewBenutzer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.ColumnHeader1});
			this.ListViewBenutzer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ListViewBenutzer.FullRowSelect = true;
			this.ListViewBenutzer.Location = new System.Drawing.Point(16, 296);
			this.ListViewBenutzer.Name = "ListViewBenutzer";
			this.ListViewBenutzer.Size = new System.Drawing.Size(776, 144);
			this.ListViewBenutzer.TabIndex = 51;
			this.ListViewBenutzer.View = System.Windows.Forms.View.Details;
			// 
			// ColumnHeader1
			// 
			this.ColumnHeader1.Text = "Benutzer der Datenbank";
			this.ColumnHeader1.Width = 280;
			// 
			// UebersichtControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Panel});
			this.HeaderText = "Datenbank Übersicht";
			this.Name = "UebersichtControl";
			this.ProgID = "XXX";
			this.Size = new System.Drawing.Size(808, 456);
			this.Enter += new System.EventHandler(this.UebersichtControl_Enter);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Windows-Forms-Designer

		#region Methods

		/// <summary>
		/// Replaces the XXX placeholder texts of the value labels, then clears and refills both
		/// lists, so each call shows a fresh snapshot without duplicates.
		/// </summary>
		public override void UpdateView()
		{
			// ToLongDateString formats the date by the current culture.
			LabelDatabaseUpdate1.Text = _MasterDaten.Version.Datum.ToLongDateString();
			LabelDatabaseVersion1.Text = _MasterDaten.Version.Version;

			LabelDatabaseServer1.Text=_Database.ServerConnection.Info.Server;
			LabelDatabase1.Text = _Database.ServerConnection.Info.CurrentDatabase;

			ListViewFirmen.Items.Clear();

			foreach( FirmaItemView fv in _MasterDaten.Firmen )
			{
				// One row per company. The array order matches the columns Firmen, Lizenznehmer
				// and Ablaufdatum; the first entry becomes the item text and the rest become
				// subitems.
				string[] str = {
								   fv.Bezeichnung,
								   fv.Lizenz.Lizenznehmer,
								   fv.Lizenz.Ablaufdatum.ToLongDateString()};

				ListViewItem I = new ListViewItem(str);
				ListViewFirmen.Items.Add( I );
			}

			ListViewBenutzer.Items.Clear();

			foreach( BenutzerItemView bv in _MasterDaten.Benutzer )
				ListViewBenutzer.Items.Add( bv.Benutzername );
		}

		private void UebersichtControl_Enter(object sender, System.EventArgs e)
		{
			UpdateView();
		}
		#endregion Methods
	}
}
