/*
 * Shows the entries of a DALItemViewList in a combo box, with an optional DefaultValue placed
 * first. Replacing the list rebuilds the items and tries to reselect the old entry by its display
 * text, falling back to the default. The selection can be read or set as an item, matched by ID,
 * or as a display string. The Delete key returns the selection to the default, and committing a
 * choice pushes it to bound data sources at once.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Teslab.OwnerDataListView;
using Teslab.Controls;

using DAL.Master;
using DAL.Artikel;

namespace DAL.Common.Forms
{
	public class ComboBoxDALItemView : ComboBoxKeySelect
	{
		private DALItemView defaultValue = null;

		private DALItemViewList _DALItemViewList = null;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DALItemViewList DALItemViewList
		{
			get
			{
				return _DALItemViewList;
			}
			set
			{
				// The old selection's text is captured before Items.Clear wipes the selection, so
				// the entry can be found again by text after the rebuild.
				string OldSelected = null;
				if (SelectedDALItemView != null)
					OldSelected = SelectedDALItemView.ToString();
				_DALItemViewList = value;
				this.Items.Clear();
				if (_DALItemViewList == null)
					return;
				foreach (DALItemView di in _DALItemViewList)
					this.Items.Add( di);
				// The default is inserted after the list items at index 0, so it is always the
				// first entry; DefaultValue must be assigned before this list for it to appear.
				if (DefaultValue != null)
					this.Items.Insert( 0, DefaultValue);
				if (Items.Count == 0)
					return;
				this.SelectedIndex = FindStringExact(OldSelected);
				if (( this.SelectedIndex == -1) && (DefaultValue != null))
					SelectedItem = DefaultValue;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DALItemView SelectedDALItemView
		{
			get
			{
				// With nothing selected this reports DefaultValue, which may be null.
				if (this.SelectedIndex == -1)
					return DefaultValue;
				else
					return (DALItemView)Items[this.SelectedIndex];
			}
			set
			{
				if (value == null)
					return;
				// This is a linear search by ID; when no match is found, Index ends equal to
				// Items.Count and the selection is cleared to -1.
				int Index = 0;
				for (Index = 0; Index < Items.Count; Index++)
					if (((DALItemView)Items[Index]).ID == value.ID)
						break;
				this.SelectedIndex = (Index == Items.Count) ? -1 : Index;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedDALItemViewString
		{
			get
			{
				if (this.SelectedIndex == -1)
					return null;
				return Items[this.SelectedIndex].ToString();
			}
			set
			{
				int found = FindStringExact( value);
				try
				{
					// A string with no exact match selects the first entry, which is the default
					// when one is set.
					this.SelectedIndex = (found == -1) ? 0 : found;
				}
				catch(Exception)
				{
				}
			}
		}

		protected override void OnSelectionChangeCommitted( EventArgs e)
		{
			// EndCurrentEdit on each binding writes the chosen value to the data source
			// immediately rather than when focus leaves.
			foreach( System.Windows.Forms.Binding b in this.DataBindings)
				b.BindingManagerBase.EndCurrentEdit();
			base.OnSelectionChangeCommitted (e);
		}


		protected override bool ProcessDialogKey( Keys keyData)
		{
			if (keyData == Keys.Delete)
			{
				if (DefaultValue != null)
					SelectedDALItemView = DefaultValue;
			}
			return base.ProcessDialogKey (keyData);
		}

		public DALItemView DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}
	}
}
