/*
 * Holds only the Sortierkriterium string for the Serienbrief list report.
 */
using DBAL.SQL.Client;

namespace DAL.Adressen.Reports
{
	public struct SerienbrieflisteReportRestrictions 
	{ 
		public string Sortierkriterium;
	}
}
