// Der Namensraum DAL.Lieferanten hat keine Klassen; FirmenDaten.cs nennt ihn in seinen usings.
// (Lieferanten sind Adressen: DAL.Kontakte.)
namespace DAL.Lieferanten
{
}
