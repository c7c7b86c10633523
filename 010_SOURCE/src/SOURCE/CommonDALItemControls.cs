/*
 * Extends ComboBox so that typing in a non-editable list jumps to the first item starting with the
 * recently typed keys.
 */
using System;
using System.Windows.Forms;

using Teslab.OwnerDataListView;
using Teslab.Controls;

using DAL.Master;
using DAL.Artikel;

namespace DAL.Common.Forms
{
	public class ComboBoxKeySelect : ComboBox
	{
		private DateTime _LastKeyPressedTime = DateTime.Now;
		private string _SearchText = "";

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// The editable DropDown style keeps normal text entry.
			if (this.DropDownStyle == ComboBoxStyle.DropDown)
				return;
			if (e.KeyChar == '\r')
				return;
			// Keys typed within 200 ms of each other extend the search prefix: "a" then "b" 100 ms
			// later searches "ab", while a longer pause restarts with "b".
			if (DateTime.Now - _LastKeyPressedTime > TimeSpan.FromMilliseconds(200))
				_SearchText = e.KeyChar.ToString();
			else
				_SearchText += e.KeyChar.ToString();
			_LastKeyPressedTime = DateTime.Now;

			int found = this.FindString(_SearchText);
			// If nothing matches, the first item is selected, or none when the list is empty.
			SelectedIndex = (found == -1) ? (Items.Count > 0 ? 0 : -1) : found;
			e.Handled = true;
		}
	}
}
