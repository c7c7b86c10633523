/*
 * Shows the constants of a KonstantenViewList as a checkbox list, with each item's Tag holding its
 * KonstantenItemView. Setting KonstantenViewList rebuilds all items, which discards earlier check
 * and selection state. CheckedItemsText and SelectedKonstante read and set state through the Tags.
 * CheckedItems builds a new KonstantenViewList from the checked items.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DAL.Konstanten.Forms
{
	/// <summary>
	/// Liste der Konstanten einer KonstantenViewList zum Ankreuzen (z.B. Werbecodes);
	/// CheckedItems sind die angekreuzten Konstanten.
	/// </summary>
	public class KonstantenSelectControl : ListView
	{
		private KonstantenViewList _KonstantenViewList = null;

		public KonstantenSelectControl()
		{
			this.View = View.List;
			this.CheckBoxes = true;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KonstantenViewList KonstantenViewList
		{
			get { return this._KonstantenViewList; }
			set
			{
				this._KonstantenViewList = value;
				// Clearing first means assigning null leaves an empty list.
				this.Items.Clear();
				if (value == null) return;
				foreach (KonstantenItemView k in value)
				{
					// Item text is number, space, description, for example "3 Plakat".
					ListViewItem lvi = new ListViewItem(k.Nummer + " " + k.Bezeichnung);
					lvi.Tag = k;
					this.Items.Add(lvi);
				}
			}
		}

		/// <summary>
		/// die Nummern der angekreuzten Konstanten, jede mit einem Leerzeichen danach ("1 2 5 ")
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string CheckedItemsText
		{
			get
			{
				string Text = "";
				// Each read goes through CheckedItems and so builds a new DataTable; with 1, 2 and
				// 5 checked, the result is "1 2 5 " in item order.
				foreach (KonstantenItemView k in CheckedItems)
					Text += k.Nummer + " ";
				return Text;
			}
			set
			{
				// Padding and splitting on ' ' yields empty entries plus the numbers: "1 2 5 "
				// gives "", "1", "2", "5", "", "". An int number never equals "", and any item not
				// listed is unchecked; null unchecks all.
				string[] Nummern = (" " + value + " ").Split(' ');
				foreach (ListViewItem lvi in this.Items)
					lvi.Checked = Array.IndexOf(Nummern, ((KonstantenItemView)lvi.Tag).Nummer.ToString()) >= 0;
			}
		}

		/// <summary>
		/// die markierte Konstante (null: keine)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KonstantenItemView SelectedKonstante
		{
			// Only the first selected item counts.
			get { return this.SelectedItems.Count == 0 ? null : (KonstantenItemView)this.SelectedItems[0].Tag; }
			set
			{
				foreach (ListViewItem lvi in this.Items)
					lvi.Selected = value != null && ((KonstantenItemView)lvi.Tag).ID == value.ID;
			}
		}

		/// <summary>
		/// die angekreuzten Konstanten
		/// </summary>
		public new KonstantenViewList CheckedItems
		{
			get
			{
				// Built anew on every read, so changing the returned list does not check or
				// uncheck any item.
				DataTable Tabelle = new DataTable("Konstanten");
				Tabelle.Columns.Add("ID", typeof(Guid));
				Tabelle.Columns.Add("Kennung", typeof(string));
				Tabelle.Columns.Add("Bezeichnung", typeof(string));
				Tabelle.Columns.Add("Wert", typeof(string));
				Tabelle.Columns.Add("Nummer", typeof(int));
				foreach (ListViewItem lvi in this.Items)
					if (lvi.Checked)
					{
						KonstantenItemView k = (KonstantenItemView)lvi.Tag;
						Tabelle.Rows.Add(new object[] { k.ID, k.Kennung, k.bezeichnung, k.wert, k.Nummer });
					}
				// The Description is taken from the bound list, or "" when no list is bound.
				return new KonstantenViewList(Tabelle, this._KonstantenViewList == null ? "" : this._KonstantenViewList.Description);
			}
		}
	}
}
