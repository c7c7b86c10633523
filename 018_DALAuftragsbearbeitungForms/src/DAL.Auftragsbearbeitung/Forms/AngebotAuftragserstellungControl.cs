/*
 * Fills Kopfzeilen from the FirmenDaten AngebotViewList before the base view-list setup, and
 * builds each header as an AngebotKopfzeile.
 */
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Stammdaten.Forms;
using System.Windows.Forms;
using Teslab.Controls;
using DAL.Kontakte;

namespace DAL.Auftrag.Forms
{
    public class AngebotAuftragserstellungControl:AuftragserstellungControl
    {
		/// <summary>
		/// The cast to FirmenDaten picks the base constructor that takes FirmenDaten.
		/// </summary>
		public AngebotAuftragserstellungControl():base((FirmenDaten)null)
		{
			InitializeComponent();
		}
		public AngebotAuftragserstellungControl(FirmenDaten fd):base(fd) 
        {
			InitializeComponent();
        }
        public override void InitViewLists()
        {
            // Returns early in the designer, so no view list is built there.
            if (this.DesignMode)
                return;
            KontakteItemView civ = KontakteItemView.KeineAdresse;
            KopfzeileViewList kzvl = _FirmenDaten.AngebotViewList(civ, false);
            // Set before base.InitViewLists runs, so that step sees this list.
            Kopfzeilen = kzvl;
            base.InitViewLists();
        }
		private void InitializeComponent()
		{
		}

		protected override Kopfzeile GetKopfzeile(KopfzeileItemView kziv)
		{

			// Each call creates a new header and refreshes it from kziv and the Konstanten.
			AngebotKopfzeile kz = new AngebotKopfzeile(_FirmenDaten, false);
			kz.Refresh(kziv, _FirmenDaten.Konstanten);
			return kz;
		}


    }
}
