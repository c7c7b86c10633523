/*
 * A Windows Forms row control for one kind of import or export data. It shows a checkbox to pick
 * that kind, a file path box, a progress bar and success and failure counters. The host sets
 * ItemTyp to caption the checkbox, calls Reset with the expected item count before a run, then
 * calls Update once per processed item. Each call redraws the counters and bar through UpdateView.
 * Checking the box enables the path box and the progress bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DAL.ImportExport.Forms
{
	public class ImportExportInfo : UserControl
	{
		protected System.Windows.Forms.CheckBox CheckBoxImportExport;
		protected System.Windows.Forms.TextBox TextBoxFile;
		protected System.Windows.Forms.Label LabelSuccess;
		protected System.Windows.Forms.ProgressBar ProgressBar;
		protected System.Windows.Forms.Label LabelFail;

		/// <summary>
		/// ItemCount is the progress bar maximum, Number counts items processed since the last
		/// Reset, and the other two count their outcomes.
		/// </summary>
		private int ItemCount = 0;
		private int Number = 0;
		private int SuccessNumber = 0;
		private int FailNumber = 0;
		/// <summary>
		/// The checkbox caption is set only by the ItemTyp setter, so it stays empty until the host
		/// assigns ItemTyp.
		/// </summary>
		private ImportExportItemTyp _ImportExportItemTyp = ImportExportItemTyp.Adressen;


		public ImportExportInfo()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();
			// Shows the initial zeros; with ItemCount still 0 both counter labels start hidden.
			UpdateView();
		}


		#region UI GENERATED
		private void InitializeComponent()
		{
			this.CheckBoxImportExport = new System.Windows.Forms.CheckBox();
			this.TextBoxFile = new System.Windows.Forms.TextBox();
			this.LabelSuccess = new System.Windows.Forms.Label();
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.LabelFail = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// CheckBoxImportExport
			// 
			this.CheckBoxImportExport.Name = "CheckBoxImportExport";
			this.CheckBoxImportExport.Size = new System.Drawing.Size(168, 24);
			this.CheckBoxImportExport.TabIndex = 83;
			this.CheckBoxImportExport.CheckedChanged += new System.EventHandler(this.CheckBoxImportExport_CheckedChanged);
			// 
			// TextBoxFile
			// 
			this.TextBoxFile.Enabled = false;
			this.TextBoxFile.Location = new System.Drawing.Point(176, 0);
			this.TextBoxFile.Name = "TextBoxFile";
			this.TextBoxFile.Size = new System.Drawing.Size(264, 22);
			this.TextBoxFile.TabIndex = 84;
			this.TextBoxFile.Text = "";
			// 
			// LabelSuccess
			// 
			this.LabelSuccess.Location = new System.Drawing.Point(704, 0);
			this.LabelSuccess.Name = "LabelSuccess";
			this.LabelSuccess.Size = new System.Drawing.Size(48, 24);
			this.LabelSuccess.TabIndex = 87;
			this.LabelSuccess.Text = "0";
			this.LabelSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ProgressBar
			// 
			this.ProgressBar.Location = new System.Drawing.Point(472, 4);
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(208, 16);
			this.ProgressBar.TabIndex = 85;
			// 
			// LabelFail
			// 
			this.LabelFail.ForeColor = System.Drawing.Color.Red;
			this.LabelFail.Location = new System.Drawing.Point(752, 0);
			this.LabelFail.Name = "LabelFail";
			this.LabelFail.Size = new System.Drawing.Size(48, 24);
			this.LabelFail.TabIndex = 86;
			this.LabelFail.Text = "0";
			this.LabelFail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ImportExportInfo
			// 
			this.Controls.Add(this.LabelSuccess);
			this.Controls.Add(this.ProgressBar);
			this.Controls.Add(this.LabelFail);
			this.Controls.Add(this.CheckBoxImportExport);
			this.Controls.Add(this.TextBoxFile);
			this.Name = "ImportExportInfo";
			this.Size = new System.Drawing.Size(800, 24);
			this.ResumeLayout(false);
		}
		#endregion


		/// <summary>
		/// Ties the path box and the bar to the checkbox, matching the path box starting disabled
		/// while unchecked.
		/// </summary>
		private void CheckBoxImportExport_CheckedChanged(object sender, System.EventArgs e)
		{
			this.TextBoxFile.Enabled = this.CheckBoxImportExport.Checked;
			this.ProgressBar.Enabled = this.CheckBoxImportExport.Checked;
		}


		#region UI Properties
		public ImportExportItemTyp ItemTyp
		{
			get
			{
				return this._ImportExportItemTyp;
			}
			set
			{
				this._ImportExportItemTyp = value;
				// Each listed enum value gets its own caption; any other value shows a placeholder
				// and disables the checkbox, and nothing in this control sets Enabled back to
				// true.
				switch(this._ImportExportItemTyp)
				{
					case ImportExportItemTyp.Konstanten:
						this.CheckBoxImportExport.Text = "Konstanten";
						break;

					case ImportExportItemTyp.Adressen:
						this.CheckBoxImportExport.Text = "Adressen";
						break;

					case ImportExportItemTyp.Kundenzusatzdaten:
						this.CheckBoxImportExport.Text = "Kundenzusatzdaten";
						break;

					case ImportExportItemTyp.Lieferantenzusatzdaten:
						this.CheckBoxImportExport.Text = "Lieferantenzusatzdaten";
						break;

					case ImportExportItemTyp.Rechnungsanschriften:
						this.CheckBoxImportExport.Text = "Rechnungsanschriften";
						break;


					case ImportExportItemTyp.Kundeninfo:
						this.CheckBoxImportExport.Text = "Kundeninfo";
						break;

					case ImportExportItemTyp.Artikel:
						this.CheckBoxImportExport.Text = "Artikel";
						break;

	
					case ImportExportItemTyp.Artikelzusatzdaten:
						this.CheckBoxImportExport.Text = "Artikelzusatzdaten";
						break;

					case ImportExportItemTyp.Einkaufspreise:
						this.CheckBoxImportExport.Text = "Einkaufspreise";
						break;

					case ImportExportItemTyp.Preislisten:
						this.CheckBoxImportExport.Text = "Preislisten";
						break;

					case ImportExportItemTyp.Einkaufskonditionen:
						this.CheckBoxImportExport.Text = "Einkaufskonditionen";
						break;

					case ImportExportItemTyp.Verkaufskonditionen:
						this.CheckBoxImportExport.Text = "Verkaufskonditionen";
						break;


					case ImportExportItemTyp.Vertreterprovisionen:
						this.CheckBoxImportExport.Text = "Vertreterprovisionen";
						break;


					case ImportExportItemTyp.Artikelbatchnummern:
						this.CheckBoxImportExport.Text = "Artikelbatchnummern";
						break;

					case ImportExportItemTyp.Artikelstaffelpreise:
						this.CheckBoxImportExport.Text = "Artikelstaffelpreise";
						break;

					case ImportExportItemTyp.Artikelfremdsprachen:
						this.CheckBoxImportExport.Text = "Artikelfremdsprachen";
						break;

					case ImportExportItemTyp.Textbausteine:
						this.CheckBoxImportExport.Text = "Textbausteine";
						break;

					case ImportExportItemTyp.Aktivitäten:
						this.CheckBoxImportExport.Text = "Aktivitäten";
						break;

					case ImportExportItemTyp.Lagermengen:
						this.CheckBoxImportExport.Text = "Lagermengen";
						break;


					case ImportExportItemTyp.Lagerbewegungen:
						this.CheckBoxImportExport.Text = "Lagerbewegungen";
						break;


					case ImportExportItemTyp.Stücklängen:
						this.CheckBoxImportExport.Text = "Stücklängen";
						break;

					default:
						this.CheckBoxImportExport.Text = "XXXXXX";
						this.CheckBoxImportExport.Enabled = false;
						break;
				}
			}
		}


		/// <summary>
		/// Reset leaves SuccessNumber alone, so successes add up across runs until this is called.
		/// The label only changes on the next UpdateView.
		/// </summary>
		public void	ResetSuccessNumber()
		{
			this.SuccessNumber = 0;
		}

		public string File
		{
			get
			{
				return this.TextBoxFile.Text;
			}
			set
			{
				this.TextBoxFile.Text = value;
			}
		}


		public bool Checked
		{
			get
			{
				return this.CheckBoxImportExport.Checked;
			}
			set
			{
				this.CheckBoxImportExport.Checked = value;
			}
		}
		#endregion


		#region Import / Export
		/// <summary>
		/// Call before each run, for example Reset(50) to make 50 the bar maximum with progress and
		/// failures back at zero.
		/// </summary>
		public void Reset(int ItemCount)
		{
			this.ItemCount = ItemCount;
			this.Number = 0;
			this.FailNumber = 0;
			this.UpdateView();
		}


		/// <summary>
		/// After Reset(3), Update(true) then Update(false) gives a bar at 2 of 3, one more success
		/// and a visible failure count of 1.
		/// </summary>
		public void Update(bool Success)
		{
			this.Number++;
			if (Success)
				SuccessNumber++;
			else
				FailNumber++;
			this.UpdateView();
		}
		#endregion


		#region UI Aktualisierung
		private void UpdateView()
		{
			this.LabelSuccess.Text = this.SuccessNumber.ToString();
			this.LabelFail.Text = this.FailNumber.ToString();
			// The failure label appears only after at least one failure, and the success label
			// stays hidden while ItemCount is 0.
			this.LabelFail.Visible = FailNumber != 0;
			this.LabelSuccess.Visible = ItemCount != 0;
			// Maximum is set before Value so Value stays in range. Extra items are clamped: with
			// ItemCount 3, a fourth Update still leaves the bar at 3.
			this.ProgressBar.Maximum = this.ItemCount;
			this.ProgressBar.Value = this.Number <= this.ItemCount ? this.Number : this.ProgressBar.Maximum;
			// Refresh repaints at once, so the counts stay current while a long loop runs on the
			// UI thread.
			this.LabelSuccess.Refresh();
			this.LabelFail.Refresh();
			this.ProgressBar.Refresh();
		}
		#endregion
	}
}
