/*
 * A small bold label that shows German text for the state of the assigned DALStateItem and
 * refreshes when that item raises Changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Common;

using Teslab.Controls;

namespace DAL.Common.Forms
{
	public class DALStateItemControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label LabelState;
		private DAL.Common.DALStateItem _DALStateItem = null;

		public DALStateItemControl() : base()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.LabelState = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// LabelState
			// 
			this.LabelState.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelState.Name = "LabelState";
			this.LabelState.Size = new System.Drawing.Size( 128, 21);
			this.LabelState.TabIndex = 0;
			this.LabelState.Text = "XXXX";
			this.LabelState.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// DALStateItemControl
			// 
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
										this.LabelState});
			this.Name = "DALStateItemControl";
			this.Size = new System.Drawing.Size( 128, 24);
			this.ResumeLayout(false);
		}

		public DAL.Common.DALStateItem DALStateItem
		{
			get { return _DALStateItem; }
			set
			{
				// Each assignment hooks Changed on the new item and updates the label at once;
				// null clears the text.
				_DALStateItem = value;
				if (_DALStateItem != null)
					_DALStateItem.Changed += new EventHandler( StateChangeHandler);
				StateChangeHandler(this, null);
			}
		}

		private void StateChangeHandler( object sender, EventArgs e)
		{
			if (_DALStateItem == null)
				this.LabelState.Text = "";
			else
			{
				// A state outside these four cases leaves the previous text unchanged.
				switch (_DALStateItem.ItemState)
				{
					case DALItemState.neu:      this.LabelState.Text = "neu";       break;
					case DALItemState.geloescht:this.LabelState.Text = "gelöscht";  break;
					case DALItemState.geaendert:this.LabelState.Text = "geändert";  break;
					case DALItemState.unveraendert:
						this.LabelState.Text = "unverändert";
						break;
					default:                    break;
				}
			}
		}
	}
}
