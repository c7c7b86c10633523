/*
 * Builds the stock-movement query from an embedded script with a fixed ORDER BY and replaced table
 * names. It binds the restriction bounds as parameters. A missing numeric bound becomes 0 or
 * int.MaxValue, and article numbers pass through ArtikelnummerConverter.ToDBValue. Dates lose
 * their time part, and the upper date is moved to the next midnight.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Lagerbuchhaltung.Reports.DBAL
{
	/// <summary>
	/// Liest die Lagerbewegungen der Lagerbewegungsliste: die Bewegungen in den Bereichen der Restriktionen, sortiert nach
	/// Artikel und Belegdatum.
	/// </summary>
	public class LagerbewegungslisteSQLCommand : SqlCommand
	{
		#region Konstruktoren
		public LagerbewegungslisteSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, LagerbewegungslisteRestrictions restrictions)
			: base()
		{
			this.Connection = DBConnection;

			string resource = "Reports.SqlScripts.Lagerbewegungsliste.Reader.sql";
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			this.CommandText = new StreamReader(myAssembly.GetManifestResourceStream(resource), Encoding.Default).ReadToEnd();
			// ISNULL puts rows whose joined s or lg value is missing as 0 within the same article
			// and date.
			this.CommandText += " ORDER BY lb.Artikelnummer, lb.Datum, ISNULL(s.Nummer, 0), ISNULL(lg.Nummer, 0)";
			this.CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

			this.Parameters.Clear();
			// An unset lower bound binds 0 and an unset upper bound binds int.MaxValue, standing
			// for an open side of the range.
			this.Parameters.Add(new SqlParameter("@SATZARTVON", restrictions.SatzartVon == null ? 0 : restrictions.SatzartVon.Nummer));
			this.Parameters.Add(new SqlParameter("@SATZARTBIS", restrictions.SatzartBis == null ? int.MaxValue : restrictions.SatzartBis.Nummer));
			this.Parameters.Add(new SqlParameter("@LAGERVON", restrictions.LagerVon == null ? 0 : restrictions.LagerVon.Nummer));
			this.Parameters.Add(new SqlParameter("@LAGERBIS", restrictions.LagerBis == null ? int.MaxValue : restrictions.LagerBis.Nummer));
			// Null article bounds become "" and are then converted to the stored article-number
			// form.
			this.Parameters.Add(new SqlParameter("@ARTIKELVON", DAL.Artikel.ArtikelnummerConverter.ToDBValue(restrictions.ArtikelVon ?? "")));
			this.Parameters.Add(new SqlParameter("@ARTIKELBIS", DAL.Artikel.ArtikelnummerConverter.ToDBValue(restrictions.ArtikelBis ?? "")));
			this.Parameters.Add(new SqlParameter("@LAGERPLATZVON", restrictions.LagerplatzVon ?? ""));
			this.Parameters.Add(new SqlParameter("@LAGERPLATZBIS", restrictions.LagerplatzBis ?? ""));
			this.Parameters.Add(new SqlParameter("@DATUMVON", restrictions.DatumVon.Date));
			// The upper bound is the midnight after DatumBis: DatumBis 31.03. 14:00 gives 01.04.
			// 00:00, so movements later on 31.03. still lie below it.
			this.Parameters.Add(new SqlParameter("@DATUMBIS", restrictions.DatumBis.Date.AddDays(1)));
			// Math.Abs makes an entered −5 bind the same value as 5.
			this.Parameters.Add(new SqlParameter("@ABGAENGE", Math.Abs(restrictions.Abgänge_grösser)));
		}
		#endregion
	}
}
