// Namensraum, den ImportExportControl.cs mit using nennt, ohne etwas daraus zu verwenden.
// Er enthält in diesem Stand keine Typen.

namespace DAL.Stammdaten.WritableStammdaten { }
