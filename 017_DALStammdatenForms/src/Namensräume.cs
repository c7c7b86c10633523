// Namensräume, die die Dateien von Teil 017 mit using nennen, ohne etwas daraus zu verwenden
// (Artikelliste.cs, Mitarbeiterliste.cs). Sie enthalten in diesem Stand keine Typen.

namespace DAL.Common.Enums { }
namespace DAL.Common.Exceptions { }
namespace DAL.Common.Data { }
namespace Teslab.Calendar { }
namespace Teslab.TextBox.Enums { }
