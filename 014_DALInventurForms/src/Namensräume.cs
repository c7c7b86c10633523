// Namensräume, die die Dateien von Teil 014 mit using nennen, ohne etwas daraus zu verwenden
// (InventurlisteControl.cs, ArtikelbestandlisteControl.cs). Sie enthalten in diesem Stand keine Typen.

namespace Shared_Interfaces { }
namespace DAL.Inventur.Konstanten { }
namespace DAL.Stammdaten.Forms.AuswahlControls { }
namespace DAL.Stammdaten.DBAL { }
namespace DAL.Common.Forms.AuswahlControls { }
namespace Teslab.Controls.EditControls { }
namespace Teslab.WinForms.DataBinding { }
