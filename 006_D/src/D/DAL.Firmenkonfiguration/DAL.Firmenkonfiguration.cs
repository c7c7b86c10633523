// Der Namensraum DAL.Firmenkonfiguration hat keine Klassen; FirmenDaten.cs nennt ihn in seinen usings.
// (Die Konfiguration einer Firma liegt in DAL.Konfiguration und DAL.Stammdaten.Konfigurationen.)
namespace DAL.Firmenkonfiguration
{
}
