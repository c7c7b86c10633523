/*
 * Lets the user pick one company from a list of names. The array is kept in the list box's Tag, so
 * Firma maps the selected index straight back; this works because the names are added in array
 * order. Double-click, OK and Enter all close the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Masterdaten;

namespace ML_Soft
{
	/// <summary>
	/// Wahl der Firma, mit der ML-Soft arbeitet.
	/// </summary>
	public class FirmenauswahlDialog : Form
	{
		private ListBox ListBoxFirmen = new ListBox();
		private Button ButtonOK = new Button();
		private Button ButtonAbbrechen = new Button();

		public FirmenauswahlDialog(FirmaItemView[] Firmen)
		{
			foreach (FirmaItemView f in Firmen)
				ListBoxFirmen.Items.Add(f.Bezeichnung);
			// Preselects the first entry. With an empty array this throws, so callers must pass at
			// least one company.
			ListBoxFirmen.SelectedIndex = 0;
			ListBoxFirmen.Tag = Firmen;
			ListBoxFirmen.Name = "ListBoxFirmen";
			ListBoxFirmen.SetBounds(16, 16, 296, 160);
			ListBoxFirmen.DoubleClick += new EventHandler(ButtonOK_Click);
			ButtonOK.Text = "OK";
			ButtonOK.SetBounds(116, 188, 94, 28);
			ButtonOK.Click += new EventHandler(ButtonOK_Click);
			ButtonAbbrechen.Text = "Abbrechen";
			ButtonAbbrechen.SetBounds(218, 188, 94, 28);
			ButtonAbbrechen.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { ListBoxFirmen, ButtonOK, ButtonAbbrechen });
			this.AcceptButton = ButtonOK;
			this.CancelButton = ButtonAbbrechen;
			this.Text = "Firma wählen";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(328, 228);
			this.Name = "FirmenauswahlDialog";
		}

		/// <summary>
		/// die gewählte Firma
		/// </summary>
		public FirmaItemView Firma
		{
			get { return ((FirmaItemView[])ListBoxFirmen.Tag)[ListBoxFirmen.SelectedIndex]; }
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
	}
}
