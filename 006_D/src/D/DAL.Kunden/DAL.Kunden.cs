// Der Namensraum DAL.Kunden hat keine Klassen; FirmenDaten.cs nennt ihn in seinen usings.
// (Kunden sind Adressen: DAL.Kontakte.)
namespace DAL.Kunden
{
}
