/*
 * Lets the user back up and restore the database and manage the resulting .bak files in a chosen
 * folder. The list of backups is rebuilt from the folder in the path box whenever that text
 * changes and after each menu action. Clicking a list entry copies its name into the filename box.
 * Restore and delete act on that name, joined to the path box. Backup and restore are handed to
 * the Database object given to the constructor, while file listing and deletion use System.IO
 * directly.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DBAL;
using DAL.Master;
using DAL.Common.Forms;

namespace DAL.Masterdaten.Forms
{
	public class SicherungControl : ControlBaseMasterDaten
	{
		private System.Windows.Forms.TextBox TextBoxSicherungspfad;
		private System.Windows.Forms.Label LabelSicherungen;
		private System.Windows.Forms.ColumnHeader Datei;
		private System.Windows.Forms.ColumnHeader Sicherungsdatum;
		private System.Windows.Forms.ListView ListViewSicherungen;
		private System.Windows.Forms.Label LabelSicherungspfad;
		private System.Windows.Forms.ColumnHeader Größe;
		private System.Windows.Forms.TextBox TextBoxFilename;
		private System.Windows.Forms.Label LabelFilename;
		private System.Windows.Forms.Label LabelHilfe;

		/// <summary>
		/// Target of Backup and Restore; stays null when the parameterless constructor is used.
		/// </summary>
		private global::DBAL.Database _Database;

		/// <summary>
		/// Designer constructor: passes null to the base, sets no database and registers no menu
		/// items.
		/// </summary>
		public SicherungControl() : base(null)
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}
		public SicherungControl(global::DBAL.Database Database, MasterDaten MasterDaten) : base(MasterDaten)
		{
			_Database = Database;
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			// F5, F6 and F7 map to restore, backup and delete.
			this.AddMenuItem("Wiederherstellen", new EventHandler( Restore_Click ), Shortcut.F5);
			this.AddMenuItem("Sichern", new EventHandler( Backup_Click ), Shortcut.F6);
			this.AddMenuItem("Löschen", new EventHandler( Delete_Click ), Shortcut.F7);

			SetupDataBindings();
			UpdateView();

		}
		

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
      this.TextBoxSicherungspfad = new System.Windows.Forms.TextBox();
      this.LabelSicherungspfad = new System.Windows.Forms.Label();
      this.LabelSicherungen = new System.Windows.Forms.Label();
      this.ListViewSicherungen = new System.Windows.Forms.ListView();
      this.Datei = new System.Windows.Forms.ColumnHeader();
      this.Sicherungsdatum = new System.Windows.Forms.ColumnHeader();
      this.Größe = new System.Windows.Forms.ColumnHeader();
      this.TextBoxFilename = new System.Windows.Forms.TextBox();
      this.LabelFilename = new System.Windows.Forms.Label();
      this.LabelHilfe = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // TextBoxSicherungspfad
      // 
      this.TextBoxSicherungspfad.Location = new System.Drawing.Point(136, 8);
      this.TextBoxSicherungspfad.Name = "TextBoxSicherungspfad";
      this.TextBoxSicherungspfad.Size = new System.Drawing.Size(616, 20);
      this.TextBoxSicherungspfad.TabIndex = 58;
      this.TextBoxSicherungspfad.Text = "C:\\GalleLin Daten\\";
      this.TextBoxSicherungspfad.TextChanged += new System.EventHandler(this.TextBoxSicherungspfad_TextChanged);
      // 
      // LabelSicherungspfad
      // 
      this.LabelSicherungspfad.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelSicherungspfad.Location = new System.Drawing.Point(8, 8);
      this.LabelSicherungspfad.Name = "LabelSicherungspfad";
      this.LabelSicherungspfad.Size = new System.Drawing.Size(128, 23);
      this.LabelSicherungspfad.TabIndex = 56;
      this.LabelSicherungspfad.Text = "Sicherungspfad:";
      // 
      // LabelSicherungen
      // 
      this.LabelSicherungen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelSicherungen.Location = new System.Drawing.Point(8, 56);
      this.LabelSicherungen.Name = "LabelSicherungen";
      this.LabelSicherungen.Size = new System.Drawing.Size(128, 23);
      this.LabelSicherungen.TabIndex = 56;
      this.LabelSicherungen.Text = "Sicherungen:";
      // 
      // ListViewSicherungen
      // 
      this.ListViewSicherungen.BackColor = System.Drawing.SystemColors.Info;
      this.ListViewSicherungen.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.ListViewSicherungen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Datei,
            this.Sicherungsdatum,
            this.Größe});
      this.ListViewSicherungen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ListViewSicherungen.FullRowSelect = true;
      this.ListViewSicherungen.HideSelection = false;
      this.ListViewSicherungen.Location = new System.Drawing.Point(136, 56);
      this.ListViewSicherungen.Name = "ListViewSicherungen";
      this.ListViewSicherungen.Size = new System.Drawing.Size(624, 152);
      this.ListViewSicherungen.TabIndex = 59;
      this.ListViewSicherungen.UseCompatibleStateImageBehavior = false;
      this.ListViewSicherungen.View = System.Windows.Forms.View.Details;
      this.ListViewSicherungen.SelectedIndexChanged += new System.EventHandler(this.ListViewSicherungen_SelectedIndexChanged);
      // 
      // Datei
      // 
      this.Datei.Text = "Datei";
      this.Datei.Width = 280;
      // 
      // Sicherungsdatum
      // 
      this.Sicherungsdatum.Text = "Sicherungsdatum";
      this.Sicherungsdatum.Width = 280;
      // 
      // Größe
      // 
      this.Größe.Text = "Größe";
      this.Größe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // TextBoxFilename
      // 
      this.TextBoxFilename.Location = new System.Drawing.Point(136, 32);
      this.TextBoxFilename.Name = "TextBoxFilename";
      this.TextBoxFilename.Size = new System.Drawing.Size(304, 20);
      this.TextBoxFilename.TabIndex = 58;
      this.TextBoxFilename.Text = "GalleLin-Backup.bak";
      // 
      // LabelFilename
      // 
      this.LabelFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelFilename.Location = new System.Drawing.Point(8, 32);
      this.LabelFilename.Name = "LabelFilename";
      this.LabelFilename.Size = new System.Drawing.Size(128, 23);
      this.LabelFilename.TabIndex = 56;
      this.LabelFilename.Text = "Filename:";
      // 
      // LabelHilfe
      // 
      this.LabelHilfe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelHilfe.Location = new System.Drawing.Point(8, 232);
      this.LabelHilfe.Name = "LabelHilfe";
      this.LabelHilfe.Size = new System.Drawing.Size(744, 78);
      this.LabelHilfe.TabIndex = 60;
      this.LabelHilfe.Text = "Beispiele für Sicherungspfad:\n\nC:\\GALLELIN Daten\\     ( = Datensicherung wird aufd" +
          "em Computer mit der Datenbank erstellt)\n\n\\\\192.168.1.4\\Sicherung\\GALLELIN\\";
      // 
      // SicherungControl
      // 
      this.Controls.Add(this.LabelHilfe);
      this.Controls.Add(this.TextBoxSicherungspfad);
      this.Controls.Add(this.LabelSicherungspfad);
      this.Controls.Add(this.LabelSicherungen);
      this.Controls.Add(this.TextBoxFilename);
      this.Controls.Add(this.LabelFilename);
      this.Controls.Add(this.ListViewSicherungen);
      this.HeaderText = "Datenbank sichern / Wiederherstellen";
      this.Name = "SicherungControl";
      this.ProgID = "P810:";
      this.Size = new System.Drawing.Size(768, 448);
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Lists only *.bak files directly in the path box's folder, showing name, last write time
		/// and size in bytes.
		/// </summary>
		public override void UpdateView()
		{
			ListViewSicherungen.Items.Clear();

      // Any failure, such as a missing or half-typed folder, is swallowed and leaves the list
      // empty.
      try
      {
        DirectoryInfo DirectoryInfo = new DirectoryInfo(TextBoxSicherungspfad.Text);

        FileInfo[] FileInfos = DirectoryInfo.GetFiles("*.bak");

        foreach(FileInfo FileInfo in FileInfos)
        {
          ListViewItem Item = new ListViewItem(new string[] {FileInfo.Name, FileInfo.LastWriteTime.ToLongDateString() + ", " +  FileInfo.LastWriteTime.ToShortTimeString() + " Uhr",  FileInfo.Length.ToString() });
          ListViewSicherungen.Items.Add(Item);
        }
      }
      catch (Exception)
      {  
      }
        
		}


    private void Backup_Click( object sender, EventArgs e )
    {
      try
      {
        if(TextBoxSicherungspfad.Text.Length > 0)
        {
          // Ensures a trailing separator before concatenation, e.g. "C:\Daten" becomes
          // "C:\Daten\". Setting the text raises TextChanged, which refreshes the list.
          if (TextBoxSicherungspfad.Text.Substring(TextBoxSicherungspfad.Text.Length-1,1) != Path.DirectorySeparatorChar.ToString())
          {
            TextBoxSicherungspfad.Text = TextBoxSicherungspfad.Text + Path.DirectorySeparatorChar;
          }
        }

        string PathFilename = TextBoxSicherungspfad.Text + TextBoxFilename.Text;

        FileInfo FileInfo = new FileInfo(PathFilename);

        // Declining the overwrite prompt returns early; finally still resets the cursor, but the
        // refresh below is skipped.
        if (FileInfo.Exists)
          if (MessageBox.Show(this, "Soll das File " + PathFilename + " überschrieben werden?", "Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
            return;
      

        this.Cursor = Cursors.WaitCursor;
        _Database.Backup(PathFilename);
      }
      catch(Exception Error)
      {
        MessageBox.Show(this, Error.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      finally
      {
        this.Cursor = Cursors.Arrow;
      }

      // Runs after success or a reported error, so a new backup file appears in the list.
      UpdateView();
    }

    private void Restore_Click( object sender, EventArgs e )
    {
      try
      {
        if (MessageBox.Show(this, "Achtung, alle Daten in der Datenbank werden überschrieben! Fortsetzen?", "Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
          return;

        this.Cursor = Cursors.WaitCursor;

        // Path.Combine inserts a separator when needed, so no trailing separator is added here.
        string PathFilename = Path.Combine(TextBoxSicherungspfad.Text, TextBoxFilename.Text);
        _Database.Restore(PathFilename);
        
        MessageBox.Show(this, "Datenbank wurde wiederhergestellt.", "Abschluß");
      }
      catch(Exception Error)
      {
        MessageBox.Show(this, Error.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      finally
      {
        this.Cursor = Cursors.Arrow;
      }

      // Reached after success or error, but not after a No answer.
      _MasterDaten.Clear();
      UpdateView();
    }

    private void Delete_Click( object sender, EventArgs e )
    {
      // Requires exactly one selected row. The file deleted is the one named in the filename box,
      // which the selection handler fills from that row.
      if (ListViewSicherungen.SelectedItems.Count!=1)
        return;

      try
      {
        string PathFilename = Path.Combine(TextBoxSicherungspfad.Text, TextBoxFilename.Text);


        if (MessageBox.Show(this, "Soll das File " + PathFilename + " tatsächlich gelöscht werden?", "Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
        {
          FileInfo FileInfo = new FileInfo(PathFilename);
          FileInfo.Delete();
        }
      }
      catch (Exception)
      {
      }


      UpdateView();
    }

    private void ListViewSicherungen_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (ListViewSicherungen.SelectedItems.Count!=1)
        return;

      // Keeps the filename box in step with the selected row for restore and delete.
      TextBoxFilename.Text = ListViewSicherungen.SelectedItems[0].Text;

    }

    private void TextBoxSicherungspfad_TextChanged(object sender, System.EventArgs e)
    {
      // Refreshes the list on every keystroke in the path box.
      UpdateView();
    }
	}
}
