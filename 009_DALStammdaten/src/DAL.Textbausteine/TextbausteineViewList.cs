using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Textbausteine.DBAL;

namespace DAL.Textbausteine
{
	/// <summary>
	/// Die Liste der Textbausteine.
	/// </summary>
	public class TextbausteineViewList : DALItemViewList
	{
		public TextbausteineViewList(TextbausteineViewDataAdapter da) : base(new DALItemViewReader(da), typeof(TextbausteineItemView))
		{
			this.Description = "Textbausteine";
		}

		#region Indexer
		/// <summary>
		/// der Textbaustein mit der ID (null, wenn es ihn nicht gibt)
		/// </summary>
		public new TextbausteineItemView this[Guid ID]
		{
			get { return (TextbausteineItemView)base[ID]; }
		}

		public new TextbausteineItemView this[int Index]
		{
			get { return (TextbausteineItemView)base[Index]; }
		}
		#endregion
	}
}
