// Namensräume, die die Dateien von Teil 018 mit using nennen, ohne etwas daraus zu verwenden
// (WiederholungsdruckControl.cs). Sie enthalten in diesem Stand keine Typen.

namespace Teslab.Database { }
