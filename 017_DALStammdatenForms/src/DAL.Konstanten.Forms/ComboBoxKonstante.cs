using System;
using System.ComponentModel;

using DAL.Common.Forms;

namespace DAL.Konstanten.Forms
{
	/// <summary>
	/// Auswahl einer Konstanten aus einer KonstantenViewList (nach Nummer sortiert; die erste und die letzte
	/// Konstante dienen als Bereichsgrenzen "von"/"bis").
	/// </summary>
	public class ComboBoxKonstante : ComboBoxDALItemView
	{
		public ComboBoxKonstante()
		{
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KonstantenViewList Konstanten
		{
			get { return (KonstantenViewList)this.DALItemViewList; }
			set { this.DALItemViewList = value; }
		}

		/// <summary>
		/// die gewählte Konstante (DefaultValue, wenn keine gewählt ist)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KonstantenItemView SelectedKonstante
		{
			get { return this.SelectedDALItemView as KonstantenItemView; }
			set { this.SelectedDALItemView = value; }
		}

		/// <summary>
		/// die Nummer der gewählten Konstante (-1: keine)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedKonstanteNummer
		{
			get { return SelectedKonstante == null ? -1 : SelectedKonstante.Nummer; }
			set
			{
				for (int Index = 0; Index < Items.Count; Index++)
					if (Items[Index] is KonstantenItemView && ((KonstantenItemView)Items[Index]).Nummer == value)
					{
						this.SelectedIndex = Index;
						return;
					}
			}
		}

		/// <summary>
		/// der Wert der gewählten Konstante ("": keine)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedKonstanteWert
		{
			get { return SelectedKonstante == null ? "" : SelectedKonstante.Wert; }
			set
			{
				for (int Index = 0; Index < Items.Count; Index++)
					if (Items[Index] is KonstantenItemView && ((KonstantenItemView)Items[Index]).Wert == value)
					{
						this.SelectedIndex = Index;
						return;
					}
			}
		}
	}
}
