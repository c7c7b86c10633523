using System;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Auftragserstellung: die Liste der Belege (Kopfzeilen, von der Unterklasse gesetzt), aus deren gewähltem
	/// Beleg F6 einen Auftrag desselben Kunden mit seinen Positionen erstellt. Den Beleg lädt GetKopfzeile der
	/// Unterklasse (z.B. AngebotAuftragserstellungControl: ein Angebot).
	/// </summary>
	public class AuftragserstellungControl : ControlBaseFirmenDaten
	{
		protected KopfzeileListView KopfzeileListView;
		private KopfzeileViewList _Kopfzeilen = null;

		public AuftragserstellungControl(FirmenDaten fd) : base(fd)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			AddMenuItem("Auftrag erstellen", new System.EventHandler(this.Erstellen_Click), Shortcut.F6);
		}

		#region Eigenschaften
		/// <summary>
		/// die Belege, aus denen ein Auftrag erstellt werden kann
		/// </summary>
		public KopfzeileViewList Kopfzeilen
		{
			get { return this._Kopfzeilen; }
			set { this._Kopfzeilen = value; }
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.KopfzeileListView = new KopfzeileListView();
			this.SuspendLayout();
			// 
			// KopfzeileListView
			// 
			this.KopfzeileListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.KopfzeileListView.Name = "KopfzeileListView";
			this.KopfzeileListView.TabIndex = 0;
			// 
			// AuftragserstellungControl
			// 
			this.Controls.Add(this.KopfzeileListView);
			this.HeaderText = "Auftragserstellung";
			this.Name = "AuftragserstellungControl";
			this.Size = new System.Drawing.Size(640, 400);
			this.ResumeLayout(false);
		}
		#endregion

		public override void InitViewLists()
		{
			if (this.DesignMode) return;
			this.KopfzeileListView.KopfzeileViewList = this._Kopfzeilen;
		}

		/// <summary>
		/// die Liste neu, wenn die Seite gezeigt wird (inzwischen erfasste Belege)
		/// </summary>
		public override void UpdateView()
		{
			this.InitViewLists();
		}

		/// <summary>
		/// der vollständige Beleg zur Zeile der Liste (null, wenn keiner)
		/// </summary>
		protected virtual Kopfzeile GetKopfzeile(KopfzeileItemView kziv)
		{
			return null;
		}

		/// <summary>
		/// erstellt aus dem gewählten Beleg einen Auftrag desselben Kunden mit seinen Positionen
		/// </summary>
		protected void Erstellen_Click(object sender, System.EventArgs e)
		{
			KopfzeileItemView kziv = this.KopfzeileListView.SelectedKopfzeileView;
			if (kziv == null) return;
			Kopfzeile kz = this.GetKopfzeile(kziv);
			if (kz == null || kz.Empty) return;

			KopfzeileItemView Auftrag = kz.Copy(((KopfzeileItem)kz).Kunde, Kopfzeilenart.Auftrag, false, this._FirmenDaten);
			if (Auftrag == null)
				MessageBox.Show("Aus dem gewählten Beleg konnte kein Auftrag erstellt werden.", "Auftragserstellung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
				MessageBox.Show("Der Auftrag " + Auftrag.Verwaltungsnummer.ToString() + " wurde erstellt.", "Auftragserstellung", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
