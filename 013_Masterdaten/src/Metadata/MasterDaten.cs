/*
 * Defines the kinds of master-data table, each with a second, longer alias.
 */
using DBAL;
using DAL.Masterdaten.DBAL;
using DBAL.SQL.Client;

namespace DAL.Masterdaten
{
	public enum TabellenTyp { Konstanten, Adressen, Artikel, Konstantentabelle = Konstanten, Adresstabelle = Adressen, Artikeltabelle = Artikel }

}
