/*
 * Filters for the stock movement list. The Satzart and Lager bounds are KonstantenItemView objects
 * rather than plain numbers, while the other bounds are plain values. Unset dates default to
 * DateTime.MinValue.
 */
using System;
using DBAL.SQL.Client;
using DAL.Konstanten;

namespace DAL.Lagerbuchhaltung.Reports
{
	public struct LagerbewegungslisteRestrictions 
	{
        public KonstantenItemView SatzartVon;
        public KonstantenItemView SatzartBis;
        public KonstantenItemView LagerVon;
        public KonstantenItemView LagerBis;
		public string ArtikelVon;
		public string ArtikelBis;
        public string LagerplatzVon;
        public string LagerplatzBis;
        public double Abgänge_grösser;
		public string Sortierkriterium;
		public DateTime DatumVon;
		public DateTime DatumBis;
		public bool Kopfblatt;
    }
}
