/*
 * KeineUIDNrPrüfung is the first member with value 0, and the countries follow in German
 * alphabetical order. Values follow position, so inserting a member shifts the numbers of all
 * later ones.
 */
using System;

namespace DAL.Common
{
	public enum EUStaat
	{
		KeineUIDNrPrüfung,
		Andorra,
		Belgien,
		Bulgarien,
		Dänemark,
		Deutschland,
		Estland,
		Finnland,
		Frankreich,
		Gibraltar,
		Griechenland,
		Großbritannien,
		Irland,
		Island,
		Italien,
		Lettland,
		Litauen,
		Luxemburg,
		Malta,
		Niederlande,
		Norwegen,
		Österreich,
		Polen,
		Portugal,
		Rumänien,
		Schweden,
		Schweiz,
		Slowakei,
		Slowenien,
		Spanien,
		Tschechien,
		Ungarn,
		Zypern
	}
}
