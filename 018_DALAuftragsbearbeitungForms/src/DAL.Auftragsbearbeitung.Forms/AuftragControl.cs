using System;
using System.Collections;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Kontakte;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Die Seite der Auftragserfassung (oder der Materialerfassung): sie hält den aktuellen Kunden und die aktuelle
	/// Kopfzeile und zeigt immer eine ihrer Masken (AuftragMaske); die Masken finden sie als ihren Parent. Das Menü der
	/// Seite ist das der aktuellen Maske.
	/// </summary>
	public class AuftragControl : ControlBaseFirmenDaten
	{
		#region Datenfelder
		public Kontakt _AktuellerKunde = null;
		public Kopfzeile _AktuelleKopfzeile = null;
		private Guid _SammelrechnungWährungID = Guid.Empty;
		private Kopfzeilenart _Kopfzeilenart = Kopfzeilenart.Auftrag;
		private Control _CurrentMaskeControl = null;
		private Hashtable _Masken = new Hashtable();
		#endregion

		#region Konstruktion
		public AuftragControl() : this(null)
		{
		}

		public AuftragControl(FirmenDaten FirmenDaten) : this(FirmenDaten, Kopfzeilenart.Auftrag)
		{
		}

		public AuftragControl(FirmenDaten FirmenDaten, Kopfzeilenart Art) : base(FirmenDaten)
		{
			this._Kopfzeilenart = Art;
			this.Name = "AuftragControl";
			if (Art == Kopfzeilenart.MATERIALKOPFZEILE)
			{
				this.HeaderText = "Materialerfassung";
				this.ProgID = "P120:";
				NeueMaske(AuftragMaske.Maske1, new MaterialKopfzeile1Control());
				NeueMaske(AuftragMaske.Maske2, new Kopfzeile2Control());
				NeueMaske(AuftragMaske.Maske3, new PositionszeilenControl());
			}
			else if (Art == Kopfzeilenart.Angebotsdaten)
			{
				this.HeaderText = "Angebotserfassung";
				NeueMaske(AuftragMaske.Maske1, new AuftragKopfzeile1Control(Art));
				NeueMaske(AuftragMaske.Maske2, new Kopfzeile2Control());
				NeueMaske(AuftragMaske.Maske3, new AngebotsPositionszeilenControl());
			}
			else
			{
				this.HeaderText = "Auftragserfassung";
				this.ProgID = "P110:";
				NeueMaske(AuftragMaske.Maske1, new AuftragKopfzeile1Control());
				NeueMaske(AuftragMaske.Maske2, new AuftragKopfzeile2Control());
				NeueMaske(AuftragMaske.Maske3, new PositionszeilenControl());
				NeueMaske(AuftragMaske.Speditionkopfdaten, new SpeditionkopfzeileControl());
				NeueMaske(AuftragMaske.Übersicht, new KopfzeileÜbersichtControl());
			}
		}

		private void NeueMaske(AuftragMaske Maske, ControlBase Control)
		{
			Control.Dock = DockStyle.Fill;
			Control.Visible = false;
			this._Masken[Maske] = Control;
			this.Controls.Add(Control);
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// die Währung der offenen Sammelrechnung des Kunden (Guid.Empty: keine)
		/// </summary>
		public Guid _AktuelleSammelrechnungWährungID
		{
			get { return this._SammelrechnungWährungID; }
			set { this._SammelrechnungWährungID = value; }
		}

		/// <summary>
		/// die angezeigte Maske
		/// </summary>
		public Control CurrentMaskeControl
		{
			get { return this._CurrentMaskeControl; }
		}

		public Kopfzeilenart Kopfzeilenart
		{
			get { return this._Kopfzeilenart; }
		}
		#endregion

		#region Masken
		/// <summary>
		/// zeigt die Maske: die bisherige schließt ihre Bearbeitung ab, die neue bindet die aktuelle Kopfzeile;
		/// das Menü der Seite wird das der neuen Maske
		/// </summary>
		public void SwitchTo(AuftragMaske Maske)
		{
			ControlBase neu = this._Masken[Maske] as ControlBase;
			if (neu == null)
				return;
			ControlBase alt = this._CurrentMaskeControl as ControlBase;
			if (alt != null && alt != neu)
			{
				alt.EndCurrentEdit();
				alt.ClearDataBindings();
				alt.Visible = false;
			}
			this._CurrentMaskeControl = neu;
			neu.Visible = true;
			neu.ClearDataBindings();
			neu.SetupDataBindings();
			neu.UpdateView();
			this.ContextMenu = new SortedContextMenu(neu).CreateContextMenu();
			neu.Focus();
		}

		/// <summary>
		/// zeigt die Kopfzeile (aus der Übersicht) mit ihrem Kunden in der Maske 1
		/// </summary>
		public void Öffnen(KopfzeileItemView Kopfzeile)
		{
			this._AktuelleKopfzeile.Refresh(Kopfzeile, this._FirmenDaten.Konstanten);
			if (this._AktuelleKopfzeile.Empty)
				return;
			this._AktuellerKunde.Refresh(((KopfzeileItem)this._AktuelleKopfzeile).Kunde.ID);
			((Kopfzeile1Control)this._Masken[AuftragMaske.Maske1]).UpdateKopfzeilenÜbersicht();
			SwitchTo(AuftragMaske.Maske1);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (DesignMode || this._CurrentMaskeControl != null)
				return;
			// Kunde und Kopfzeile erst, wenn die Seite gezeigt wird (die Kopfzeile braucht die Lager der Firma)
			this._AktuellerKunde = new Kontakt(this._FirmenDaten);
			if (this._Kopfzeilenart == Kopfzeilenart.MATERIALKOPFZEILE)
				this._AktuelleKopfzeile = new MaterialerfassungKopfzeile(this._FirmenDaten);
			else if (this._Kopfzeilenart == Kopfzeilenart.Angebotsdaten)
				this._AktuelleKopfzeile = new AngebotKopfzeile(this._FirmenDaten, false);
			else
				this._AktuelleKopfzeile = new AuftragKopfzeile(this._FirmenDaten, false);
			SwitchTo(AuftragMaske.Maske1);
		}

		public override bool BindToData()
		{
			ControlBase c = this._CurrentMaskeControl as ControlBase;
			return c != null && c.SetupDataBindings();
		}

		public override void ClearDataBindings()
		{
			ControlBase c = this._CurrentMaskeControl as ControlBase;
			if (c != null)
				c.ClearDataBindings();
			base.ClearDataBindings();
		}

		public override void UpdateView()
		{
			ControlBase c = this._CurrentMaskeControl as ControlBase;
			if (c != null)
				c.UpdateView();
		}

		public override void EndCurrentEdit()
		{
			ControlBase c = this._CurrentMaskeControl as ControlBase;
			if (c != null)
				c.EndCurrentEdit();
		}
		#endregion
	}
}
