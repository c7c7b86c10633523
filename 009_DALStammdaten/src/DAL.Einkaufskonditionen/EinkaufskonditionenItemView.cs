/*
 * Turns one purchase-condition record into a fixed set of display strings: price list, product
 * group, article number, description and code. It can be built from a database row or from a
 * loaded item. Both paths store the article number in its view form: the row constructor converts
 * the raw column with ToView, and the item constructor reads the article's ArtikelnummerView.
 */
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Einkaufskonditionen
{
    public class EinkaufskonditionenItemView : DALItemView
    {
        public readonly string Preisliste;
        public readonly string Warengruppe;
        public readonly string Artikelnummer;
        public readonly string Artikelbezeichnung;
        public readonly string Artikelcode;

        #region Constructors

        public EinkaufskonditionenItemView(DataRow drEinkaufskondition)
            : base(drEinkaufskondition)
        {
            // Each column is cast straight to string, so the row must carry all five columns with
            // non-null values; a DBNull value throws InvalidCastException.
            Preisliste = (string)drEinkaufskondition["Preisliste"];
            Warengruppe = (string)drEinkaufskondition["Warengruppe"];
            Artikelnummer = Artikel.ArtikelnummerConverter.ToView((string)drEinkaufskondition["Artikelnummer"]);
            Artikelbezeichnung = (string)drEinkaufskondition["Artikelbezeichnung"];
            Artikelcode = (string)drEinkaufskondition["Artikelcode"];
        }

        public EinkaufskonditionenItemView(EinkaufskonditionenItem EinkaufskonditionItem)
            : base(EinkaufskonditionItem.ID)
        {
            Preisliste = EinkaufskonditionItem.Preisliste.ToString();
            Warengruppe = EinkaufskonditionItem.Warengruppe.ToString();
            Artikelnummer = EinkaufskonditionItem.Artikel.ArtikelnummerView;
            Artikelbezeichnung = EinkaufskonditionItem.Artikel.Bezeichnung;
            Artikelcode = EinkaufskonditionItem.Artikel.ArtikelCode;
        }

        #endregion

    }
}
