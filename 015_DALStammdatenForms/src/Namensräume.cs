// Namensräume, die die Dateien von Teil 015 mit using nennen, ohne etwas daraus zu verwenden
// (CocaCola.cs). Sie enthalten in diesem Stand keine Typen.

namespace DAL.Auftragsbearbeitung.Auftragsdatei { }
