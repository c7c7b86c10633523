using System;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Eingabezeile einer Angebotsposition in der PositionszeilenOverviewEx_Angebot: dieselbe Eingabezeile wie die der
	/// Auftragspositionen (PanelPositionsZeile).
	/// </summary>
	public class PanelPositionsZeileAngebot : PanelPositionsZeile
	{
	}
}
