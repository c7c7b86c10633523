// Namensräume, die die Dateien von Teil 011 mit using nennen, ohne etwas daraus zu verwenden
// (AdressenCSVliste.cs, Inventurliste.cs). Sie enthalten in diesem Stand keine Typen.

namespace DAL.Stammdaten.Mitarbeiter { }
namespace DAL.Stammdaten.Produkt { }
