// Namensräume, die die Dateien von Teil 019 mit using nennen, ohne etwas daraus zu verwenden
// (Kopfzeile.cs, Betrag.cs, USTPosition.cs, Position.cs). Sie enthalten in diesem Stand keine Typen.

namespace DAL.Stornos { }
namespace DAL.Unterartikelliste { }
namespace DAL.Regiebuch { }
namespace DAL.Bilder { }
namespace DAL.Bilder.DBAL { }
namespace DAL.Projekte { }
namespace DAL.Localization { }
namespace DAL.Preisberechnung { }
namespace DAL.Utility.Misc { }
