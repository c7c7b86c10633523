/*
 * Three sort dates; Angebotsdatum, as the first member, is the default value 0.
 */
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Auftrag.Reports
{
	#region enum
	    public enum Sortierdatum
	    {
		    Angebotsdatum,
		    Lieferdatum,
		    Auftragsdatum
	    }
	#endregion
}
