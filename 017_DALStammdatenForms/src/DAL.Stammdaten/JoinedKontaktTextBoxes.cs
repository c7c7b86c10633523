using System;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Auftragsbearbeitung;
using DAL.Stammdaten;

namespace DAL.Kontakte.Forms
{
	// Klasse JoinedKontaktTextBoxes   ##############################################
	/// <summary>
	/// Klasse, bei der 2 TextBoxKontakts miteinander synchronisiert werden
	/// Z.B. Liefer- / Kundenanschrift in der Auftragsverwaltung
	/// </summary>
	public class JoinedKontaktTextBoxes
	{
		// Ereignisse    ==========================================================
		/// <summary>
		/// Ereignis zum Weiterleiten des KontaktChangedEreignisses der 2 Boxen
		/// </summary>
		public event EventHandler KontaktChanged;

		#region private Membervariablen
		/// <summary>
		/// erste TextBoxKontakt (bestimmt die übrigen Zeilen)
		/// </summary>
		private TextBoxKontakt _First;
		/// <summary>
		/// zweite TextBoxKontakt
		/// </summary>
		private TextBoxKontakt _Second;
		#endregion private Membervariablen

		#region public Membervariablen
		/// <summary>
		/// Label zum Anzeigen der einzelnen Zeilen
		/// </summary>
		public System.Windows.Forms.Label _KundenInfoLabel;
		#endregion public Membervariablen

		#region public Konstruktoren
		/// <summary>
		/// Konstruktor ohne KundenInfoLabel
		/// </summary>
		/// <param name="First">erste TextBoxKontakt</param>
		/// <param name="Second">zweite TextBoxKontakt</param>
		public JoinedKontaktTextBoxes(TextBoxKontakt First, TextBoxKontakt Second):this(First, Second, null)
		{

		}

		/// <summary>
		/// Kontruktor mit KundenInfoLabel
		/// </summary>
		/// <param name="First">erste TextBoxKontakt</param>
		/// <param name="Second">zweite TextBoxKontakt</param>
		/// <param name="KundenInfoLabel">zugehöriges Label zum Anzeigen der einzelnen Zeilen</param>
		public JoinedKontaktTextBoxes(TextBoxKontakt First, TextBoxKontakt Second, System.Windows.Forms.Label KundenInfoLabel)
		{
			// The label is optional, so every write to it checks for null.
			this._KundenInfoLabel = KundenInfoLabel;
			this._First = First;
			this._Second = Second;

			// Both boxes share one handler; the direction of synchronisation is decided from the
			// sender.
			this._First.KontaktChanged += new EventHandler(KontaktChangedHandler);
			this._Second.KontaktChanged += new EventHandler(KontaktChangedHandler);
		}
		#endregion public Konstruktoren

		#region public Eigenschaften	
		/// <summary>
		/// KontaktView beider TextBoxKontakts
		/// </summary>
		public KontakteItemView KontaktView 
		{
			get 
			{
				// Only _First is read, relying on the setters keeping both boxes equal.
				return this._First.KontaktView;
			} 
			set 
			{
				this._First.KontaktView = value;
				this._Second.KontaktView = value;
				// A null view clears the label instead of leaving the old text.
				if (this._KundenInfoLabel!=null) this._KundenInfoLabel.Text = value != null ? value.ToString() : String.Empty;
			}
		}
		
		/// <summary>
		/// DefaultValue beider TextBoxKontakts
		/// </summary>
		public KontakteItemView DefaultValue 
		{
			get 
			{
				return this._First.DefaultValue;
			} 
			set 
			{
				this._First.DefaultValue = value;
				this._Second.DefaultValue = value;
				// If the current view is null, the label keeps its previous text.
				if (this._KundenInfoLabel!=null && KontaktView != null) this._KundenInfoLabel.Text = KontaktView.ToString();
			}
		}
		
		/// <summary>
		/// AdressenViewList beider TextBoxKontakts
		/// </summary>
		public AdressenViewList AdressenViewList
		{
			get 
			{
				return _First.AdressenViewList;
			} 
			set 
			{
				this._First.AdressenViewList = value;
				this._Second.AdressenViewList = value;
			}
		}
		
		/// <summary>
		/// Methode, um die eigenen Events abzufangen
		/// </summary>
		/// <param name="sender">Aufrufer</param>
		/// <param name="e">EventArgs</param>
		public void KontaktChangedHandler(object sender, EventArgs e)
		{
			// The handler expects KontaktChangedEventArgs; any other EventArgs type makes this
			// cast throw InvalidCastException.
			KontaktChangedEventArgs k = (KontaktChangedEventArgs) e;
			// Sender is compared by reference. Any sender other than _First, including null,
			// updates _First instead.
			if (sender == this._First) 
			{
				this._Second.KontaktView = k.KontaktView;
			}	
			else 
			{
				this._First.KontaktView = k.KontaktView; 
			}
			// The original event args are forwarded, but the sender becomes this wrapper rather
			// than the box that changed.
			if(KontaktChanged!=null)KontaktChanged(this,e);
			if (this._KundenInfoLabel!=null) this._KundenInfoLabel.Text = k.KontaktView.ToString();
		}
		/// <summary>
		/// Umsetzen des enabled-Kommandos
		/// </summary>
		public bool Enabled 
		{
			get 
			{
				return this._First.Enabled;
			} 
			set 
			{
				this._First.Enabled = value;
				this._Second.Enabled = value;
			}
		}
		#endregion öffentliche Eigenschaften	
	}

}
