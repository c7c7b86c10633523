/*
 * Three price bases; Verkaufspreis, as the first member, is the default value 0.
 */
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Auftrag.Reports
{
	#region enum
	    public enum MateriallistenPreisgrundlage
	    {
		    Verkaufspreis,
		    Einstandspreis,
		    Nettopreis
	    }
	#endregion
}
