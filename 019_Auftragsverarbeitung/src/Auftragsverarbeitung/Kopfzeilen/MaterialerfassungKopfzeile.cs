/*
 * Header for material-entry documents that draws a document number the first time it is saved.
 */
using DAL.Common;
using DAL.Konfiguration;
using DAL.Stammdaten;
using DBAL;

namespace DAL.Auftrag
{
    public class MaterialerfassungKopfzeile : Kopfzeile
    {
        #region Construction
        public MaterialerfassungKopfzeile(FirmenStammdaten FirmenStammdaten) : base(FirmenStammdaten, Kopfzeilenart.Materialerfassungsbeleg) { }
        #endregion

        #region Item
        public override void Update()
        {
            // An empty header is neither numbered nor saved.
            if (Empty) return;

            KopfzeileItem item = this;
            // A Verwaltungsnummer of 0 marks a header that has not been numbered yet. The new
            // number is assigned before base.Update, so the saved row already contains it. Later
            // updates keep the existing number.
            if (item.Verwaltungsnummer == 0)
            {
                int Nummer = 0;

                Nummer = Kopfzeile.GetBelegnummer(FirmenStammdaten, Belegart.Materialerfassungsbeleg);

                item.Verwaltungsnummer = Nummer;
            }

            base.Update();
        }
        #endregion
    }
}
