/*
 * Two enums give fixed integer identifiers to named switches, one set for the project and one for
 * the program.
 */
namespace DAL.Konstante
{
    public enum ProjektschalterID 
    {
        ProgrammUpdateDurchführen = 0,
        AuftragsrabattArt = 1,
        BranchenspezifischeAnpassung = 2,
        /// <summary>
        /// Values are explicit and have gaps, so each member keeps its number even if members are
        /// reordered.
        /// </summary>
        KundenspezifischeAnpassung = 99,
        PositLieferMengeAnzeigen = 101,
        AuftragsBezeichnungAnzeigen = 102,
        InventurMenge0 = 103,
        DatenEinlesenAb = 104,
        PositionsPreisNichtNeuBerechnen = 105
    }

    public enum ProgrammschalterID
    {
        /// <summary>
        /// Casting an integer outside these listed values still yields an enum value, just without
        /// a name.
        /// </summary>
        AktivitätenLöschdatum = 10,
        BelegeLöschdatum = 15,
        EinkaufskonditionenLöschdatum = 50,
        KundeninfoLoeschdatum = 110,
        LagerbewegungenLöschdatum = 120,
        VerkaufskonditionenLöschdatum = 220,
        VertreterprovisionenLöschdatum = 222
    }
}
