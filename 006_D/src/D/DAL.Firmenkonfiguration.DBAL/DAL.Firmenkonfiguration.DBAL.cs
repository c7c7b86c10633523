// Der Namensraum DAL.Firmenkonfiguration.DBAL hat keine Klassen; FirmenDaten.cs nennt ihn in seinen usings.
// (Die DataAdapter der Konfiguration liegen in DAL.Konfiguration.DBAL.)
namespace DAL.Firmenkonfiguration.DBAL
{
}
