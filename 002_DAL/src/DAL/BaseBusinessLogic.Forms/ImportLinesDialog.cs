/*
 * Shows the lines that failed an import of one item type as colour-banded rich text, and lets the
 * user edit and re-import them or save them to a file. The constructor sets the caption, stores
 * the Import object and item type, and calls UpdateTextBox, which builds an RTF document from that
 * type's exception list. Each displayed line starts with "Zeile " and a five-digit line number.
 * The caret-column logic, key handling and re-import all rely on that 11-character prefix.
 * Re-import strips the prefix, runs Import.ImportItems and then rebuilds the text from the
 * refreshed exception list.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace DAL.ImportExport.Forms 
{
	public class ImportLinesDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.StatusBar StatusBar;
		/// <summary>
		/// Left status panel that shows the description of the exception whose line holds the
		/// caret.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel Fehlerbeschreibung;
		/// <summary>
		/// Right status panel that shows the caret's column within the data part of the line.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel Spalte;
		public System.Windows.Forms.RichTextBox TextBox;
		private System.Windows.Forms.Panel Panel;
		private System.Windows.Forms.Button ButtonImport;
		private System.Windows.Forms.Button Save;
		/// <summary>
		/// Selects which exception list in _Import.ImportExceptions this dialog reads.
		/// </summary>
		private ImportExportItemTyp ItemTyp;
		private Import _Import = null;

		public ImportLinesDialog()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}


		public ImportLinesDialog(Import _Import, ImportExportItemTyp ItemTyp) : this()
		{
			// An item type without a case leaves the caption as just this prefix.
			this.Text = "Fehler beim Import von ";
			switch (ItemTyp)
			{
				case ImportExportItemTyp.Konstanten:
					this.Text += "Konstanten";
					break;

				case ImportExportItemTyp.Adressen:
					this.Text += "Adressen";
					break;

				case ImportExportItemTyp.Kundenzusatzdaten:
					this.Text += "Kundenzusatzdaten";
					break;

				case ImportExportItemTyp.Lieferantenzusatzdaten:
					this.Text += "Lieferantenzusatzdaten";
					break;

				case ImportExportItemTyp.Rechnungsanschriften:
					this.Text += "Rechnungsanschriften";
					break;


				case ImportExportItemTyp.Kundeninfo:
					this.Text += "Kundeninfo";
					break;

				case ImportExportItemTyp.Artikel:
					this.Text += "Artikel";
					break;

	
				case ImportExportItemTyp.Artikelzusatzdaten:
					this.Text += "Artikelzusatzdaten";
					break;

				case ImportExportItemTyp.Einkaufspreise:
					this.Text += "Einkaufspreise";
					break;

				case ImportExportItemTyp.Preislisten:
					this.Text += "Preislisten";
					break;

				case ImportExportItemTyp.Einkaufskonditionen:
					this.Text += "Einkaufskonditionen";
					break;

				case ImportExportItemTyp.Verkaufskonditionen:
					this.Text += "Verkaufskonditionen";
					break;


				case ImportExportItemTyp.Vertreterprovisionen:
					this.Text += "Vertreterprovisionen";
					break;


				case ImportExportItemTyp.Artikelbatchnummern:
					this.Text += "Artikelbatchnummern";
					break;

				case ImportExportItemTyp.Artikelstaffelpreise:
					this.Text += "Artikelstaffelpreise";
					break;

				case ImportExportItemTyp.Artikelfremdsprachen:
					this.Text += "Artikelfremdsprachen";
					break;

				case ImportExportItemTyp.Textbausteine:
					this.Text += "Textbausteine";
					break;

				case ImportExportItemTyp.Aktivitäten:
					this.Text += "Aktivitäten";
					break;

				case ImportExportItemTyp.Lagermengen:
					this.Text += "Lagermengen";
					break;


				case ImportExportItemTyp.Lagerbewegungen:
					this.Text += "Lagerbewegungen";
					break;


				case ImportExportItemTyp.Stücklängen:
					this.Text += "Stücklängen";
					break;
			}
			this._Import = _Import;
			this.ItemTyp = ItemTyp;

			this.UpdateTextBox();
		}


		private void UpdateTextBox()
		{
			int ErrorCount = 0;
			// Closing sw at the end also closes this stream, so it stays open until LoadFile has
			// read it.
			Stream s = new MemoryStream();
			StreamWriter sw = new StreamWriter(s, System.Text.Encoding.Default);
			// The colour table has an implicit default entry 0, so \highlight1, \highlight2 and
			// \highlight3 refer to pale green, pale blue and pale red.
			sw.Write(@"{\rtf1\ansi\ansicpg1252\deff0\deflang1031{\fonttbl{\f0\fswiss\fcharset2 Courier}}{\colortbl ;" + @"\red204\green255\blue204;\red204\green204\blue255;\red255\green204\blue204;}");

			foreach (DAL.ImportExport.ImportException ie in (ArrayList)this._Import.ImportExceptions[ItemTyp])
			{

				// Exceptions without an ImportLine have nothing to display and are skipped here
				// and in the other loops.
				if (ie.ImportLine == null)
					continue;

				int InsertPos = TextBox.Text.Length;

				sw.Write(@"\fs16\highlight3 Zeile " + ie.ImportLine.LineNumber.ToString("00000"));
				
				// Alternating the highlight lets adjacent fields be told apart: the first item is
				// blue, the second green, and so on.
				bool i = false;
				foreach (string item in ie.ImportLine.Items)
				{
					// Backslashes are escaped first, so the backslashes added for braces are not
					// doubled.
					sw.Write((i ? @"\highlight1 " : @"\highlight2 ") + item.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}") );
					i = !i;
				}

				// Each \par appears as "\n" in TextBox.Text, which is the separator the column
				// code searches for.
				sw.Write(@"\par" + "\n");


				ErrorCount++;
			}
			sw.Write("}");
			sw.Flush();

			// The stream must be rewound because LoadFile reads from the current position.
			s.Seek(0, SeekOrigin.Begin);
			TextBox.LoadFile(s, RichTextBoxStreamType.RichText);

			TextBox.Select(0, 0);
			sw.Close();
		}


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.StatusBar = new System.Windows.Forms.StatusBar();
			this.Fehlerbeschreibung = new System.Windows.Forms.StatusBarPanel();
			this.Spalte = new System.Windows.Forms.StatusBarPanel();
			this.TextBox = new System.Windows.Forms.RichTextBox();
			this.Panel = new System.Windows.Forms.Panel();
			this.Save = new System.Windows.Forms.Button();
			this.ButtonImport = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.Fehlerbeschreibung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Spalte)).BeginInit();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// StatusBar
			// 
			this.StatusBar.Location = new System.Drawing.Point(0, 540);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.Fehlerbeschreibung,
																						 this.Spalte});
			this.StatusBar.ShowPanels = true;
			this.StatusBar.Size = new System.Drawing.Size(848, 20);
			this.StatusBar.TabIndex = 1;
			// 
			// Fehlerbeschreibung
			// 
			this.Fehlerbeschreibung.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.Fehlerbeschreibung.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.Fehlerbeschreibung.Name = "Fehlerbeschreibung";
			this.Fehlerbeschreibung.Text = "StatusBarPanel";
			this.Fehlerbeschreibung.Width = 681;
			// 
			// Spalte
			// 
			this.Spalte.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.Spalte.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.Spalte.MinWidth = 150;
			this.Spalte.Name = "Spalte";
			this.Spalte.Text = "Spalte";
			this.Spalte.Width = 150;
			// 
			// TextBox
			// 
			this.TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextBox.Font = new System.Drawing.Font("Courier New", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TextBox.Location = new System.Drawing.Point(0, 21);
			this.TextBox.Name = "TextBox";
			this.TextBox.Size = new System.Drawing.Size(848, 519);
			this.TextBox.TabIndex = 2;
			this.TextBox.Text = "";
			this.TextBox.WordWrap = false;
			this.TextBox.SelectionChanged += new System.EventHandler(this.TextBox_SelectionChanged);
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.Save);
			this.Panel.Controls.Add(this.ButtonImport);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(848, 24);
			this.Panel.TabIndex = 3;
			// 
			// Save
			// 
			this.Save.Dock = System.Windows.Forms.DockStyle.Right;
			this.Save.Location = new System.Drawing.Point(588, 0);
			this.Save.Name = "Save";
			this.Save.Size = new System.Drawing.Size(260, 21);
			this.Save.TabIndex = 1;
			this.Save.Text = "Fehlgeschlagene Datensätze speichern...";
			this.Save.Click += new System.EventHandler(this.Save_Click);
			// 
			// ButtonImport
			// 
			this.ButtonImport.Dock = System.Windows.Forms.DockStyle.Left;
			this.ButtonImport.Location = new System.Drawing.Point(0, 0);
			this.ButtonImport.Name = "ButtonImport";
			this.ButtonImport.Size = new System.Drawing.Size(333, 21);
			this.ButtonImport.TabIndex = 0;
			this.ButtonImport.Text = "Daten erneut importieren";
			this.ButtonImport.Click += new System.EventHandler(this.ButtonImport_Click);
			// 
			// ImportLinesDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(848, 560);
			this.Controls.Add(this.TextBox);
			this.Controls.Add(this.Panel);
			this.Controls.Add(this.StatusBar);
			this.Name = "ImportLinesDialog";
			this.Text = "ImportLinesDialog";
			((System.ComponentModel.ISupportInitialize)(this.Fehlerbeschreibung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Spalte)).EndInit();
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returning true marks the key as handled, so Return and dialog keys pressed while the
		/// caret is in the prefix never reach form-level processing.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Return && this.ActiveControl == TextBox)
				return true;

			// The search runs backward from the character before the caret to the start of the
			// text. In "Zeile 00003abc\nZeile 00007xy" with the caret at 27, the newline is at 14,
			// so LineStart is 15.
			int LineStart = TextBox.SelectionStart == 0 ? -1 : TextBox.Text.LastIndexOf("\n", TextBox.SelectionStart - 1, TextBox.SelectionStart);
			LineStart = LineStart == -1 ? 0 : LineStart + 1;

			// For the example above, 27 - 15 - 11 = 1. A negative value means the caret is inside
			// the prefix.
			int Spalte = TextBox.SelectionStart - LineStart - "Zeile ".Length - 5;
			if (Spalte < 0 && this.ActiveControl == TextBox)
				return true;

			return base.ProcessDialogKey(keyData);
		}


		private void TextBox_SelectionChanged(object sender, System.EventArgs e)
		{
			// Substring and int.Parse throw on lines that are too short or have no number, such as
			// an empty last line. The catch then clears the description.
			try
			{
				// Spalte des aktuellen Zeichens 
				
				int LineStart = TextBox.SelectionStart == 0 ? -1 : TextBox.Text.LastIndexOf("\n", TextBox.SelectionStart - 1, TextBox.SelectionStart);
				LineStart = LineStart == -1 ? 0 : LineStart + 1;

				int Spalte = TextBox.SelectionStart - LineStart - "Zeile ".Length - 5;
				this.Spalte.Text = Spalte < 0 ? "" : "Spalte " + (Spalte + 1).ToString();

				// Textzeile holen
				string ZeilenString = TextBox.Text.Substring(LineStart + "Zeile ".Length, 5);

				// Zeilennummer holen
				int ZeilenNummer = int.Parse(ZeilenString);

				// Im Vector passende Zeilennummer suchen
				
				foreach (ImportException iee in (ArrayList)this._Import.ImportExceptions[ItemTyp])
				{
					if (iee.ImportLine == null)
						continue;

					// The first exception with a matching line number wins. If none matches, the
					// previous description stays.
					if (iee.ImportLine.LineNumber != ZeilenNummer)
						continue;
					this.Fehlerbeschreibung.Text = iee.Description;
					break;
				}

			}
			catch (Exception)
			{
				this.Fehlerbeschreibung.Text = "";
			}


		}

		private void ButtonImport_Click(object sender, System.EventArgs e)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(TextBox.Text.Length);
			StringReader sr = new StringReader(TextBox.Text);
			string s;

			// The first 11 characters of each line are removed. Lines with no data after the
			// prefix are dropped.
			while ((s = sr.ReadLine()) != null)
				if (s.Length > 11)
					sb.Append(s.Substring(11) + "\n");

			this.Cursor = Cursors.WaitCursor;

			try
			{
				// The loop waits for the import thread while pumping messages, so the form keeps
				// repainting.
				System.Threading.Thread t = this._Import.ImportItems(this.ItemTyp, sb.ToString());

				while (t.IsAlive)
					Application.DoEvents();

				this.Cursor = Cursors.Default;
				// The text is rebuilt from the exception list, which now reflects the new run.
				this.UpdateTextBox();
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show(null, ex.Message, "Fehler beim Datenimport", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void Save_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog sf = new SaveFileDialog();
			sf.Filter = "GalleLin Import/Export Dateien (*.mls)|*.mls|Text Dateien (*.txt)|*.txt|Alle Dateien (*.*)|*.*";
			sf.FilterIndex = 0;
			sf.OverwritePrompt = true;
			if (sf.ShowDialog(this) != DialogResult.OK)
				return;

			try
			{
				// Opening with append false replaces any existing file.
				StreamWriter sw = new StreamWriter(sf.FileName, false, System.Text.Encoding.Default);
				foreach (DAL.ImportExport.ImportException ie in (ArrayList)this._Import.ImportExceptions[ItemTyp])
				{
					if (ie.ImportLine == null)
						continue;

					// The stored raw line is written, not the text shown in the box, so edits made
					// in the dialog are not saved.
					sw.WriteLine(ie.ImportLine.Line);
				}

				sw.Flush();
				sw.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
