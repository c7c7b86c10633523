using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Rechnungsjournal.Forms
{
	public class RechnungsjournalÜbersichtControl : ControlBaseFirmenDaten
	{
		private RechnungsjournalItemListView RechnungsjournalItemListView;

		public RechnungsjournalÜbersichtControl() : 
			base((FirmenDaten)null)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public RechnungsjournalÜbersichtControl(FirmenDaten fd) 
			: base(fd)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Diese Methode initialisiert alle Sichtenarten, die vom
		/// FormControl benutzt werden.
		/// </summary>
		public override void InitViewLists()
		{
			if (this.DesignMode)	//	Needed for winforms designer!!!
				return;

			this.RechnungsjournalItemListView.RechnungsjournalViewList
				= _FirmenDaten.RechnungsjournalViewList();
		}

		public override void UpdateView()
		{
			// der Setter liest die Liste neu; die gewählte Sortierung bleibt
			this.RechnungsjournalItemListView.RechnungsjournalViewList = this.RechnungsjournalItemListView.RechnungsjournalViewList;
		}

		#region Component Designer generated code
		// <summary>
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.RechnungsjournalItemListView = new RechnungsjournalItemListView();
			this.SuspendLayout();
			// 
			// rechnungsjournalItemListView1
			// 
			this.RechnungsjournalItemListView.BkColor = System.Drawing.Color.FromArgb(0, 225, 255, 255);
			this.RechnungsjournalItemListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RechnungsjournalItemListView.ItemCount = 0;
			this.RechnungsjournalItemListView.Name = "RechnungsjournalItemListView";
			this.RechnungsjournalItemListView.RechnungsjournalItemViewArrayList = null;
			this.RechnungsjournalItemListView.RechnungsjournalViewList = null;
			this.RechnungsjournalItemListView.SelectedItem = -1;
			this.RechnungsjournalItemListView.Size = new System.Drawing.Size(528, 128);
			this.RechnungsjournalItemListView.SortColumn = null;
			this.RechnungsjournalItemListView.TabIndex = 0;
			this.RechnungsjournalItemListView.Text = "rechnungsjournalItemListView1";
			// 
			// RechnungsjournalÜbersichtControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[]
									{
										this.RechnungsjournalItemListView
									});
			this.HeaderText = "Übersicht Rechnungsjournal";
			this.Name = "RechnungsjournalÜbersichtControl";
			this.ProgID = "P960:";
			this.Size = new System.Drawing.Size(528, 128);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
