/*
 * A combo box for picking a Rechnungsanschrift. DefaultValue, the list and the selection are typed
 * views over the DALItemViewList, DefaultValue and SelectedDALItemView members of
 * ComboBoxDALItemView. Setting the list to null leaves the DefaultValue as the only entry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DAL.Common.Forms;

namespace DAL.Rechnungsanschriften.Forms
{
	/// <summary>
	/// Auswahl des Rechnungsempfängers eines Kunden: DefaultValue (der Kunde selbst oder "keine Rechnungsanschrift")
	/// steht als erster Eintrag vor den Rechnungsanschriften der RechnungsanschriftenViewList.
	/// </summary>
	public class ComboBoxRechnungsanschrift : ComboBoxDALItemView
	{
		#region Eigenschaften
		/// <summary>
		/// Hidden means the designer never writes these runtime values into InitializeComponent
		/// code; the same holds for the other two properties.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new RechnungsanschriftenItemView DefaultValue
		{
			get { return (RechnungsanschriftenItemView)base.DefaultValue; }
			set { base.DefaultValue = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RechnungsanschriftenViewList RechnungsanschriftenViewList
		{
			get { return (RechnungsanschriftenViewList)this.DALItemViewList; }
			set
			{
				this.DALItemViewList = value;
				// With no list, the items are cleared and a set DefaultValue becomes the sole,
				// selected entry; a non-null list is only handed to DALItemViewList.
				if (value == null)
				{
					this.Items.Clear();
					if (this.DefaultValue != null)
					{
						this.Items.Add(this.DefaultValue);
						this.SelectedIndex = 0;
					}
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RechnungsanschriftenItemView SelectedRechnungsanschrift
		{
			get { return (RechnungsanschriftenItemView)this.SelectedDALItemView; }
			set { this.SelectedDALItemView = value; }
		}
		#endregion
	}
}
