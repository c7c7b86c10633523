/*
 * A header strip with a large title label and a state control pinned bottom-right. A static field
 * keeps the state control of the most recently constructed HeaderBar, so the static DALStateItem
 * property acts on that instance and does nothing before any bar exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Common;

using Teslab.Controls;

namespace DAL.Common.Forms
{
	public class HeaderBar : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label LabelHeader;
		private DAL.Common.Forms.DALStateItemControl LabelState;
		private static DALStateItemControl _LabelState;

		public HeaderBar()
		{
			InitializeComponent();
			// Each new HeaderBar replaces the instance used by the static property.
			HeaderBar._LabelState = this.LabelState;
		}

		private void InitializeComponent()
		{
			this.LabelHeader = new System.Windows.Forms.Label();
			this.LabelState = new DALStateItemControl();
			this.SuspendLayout();
			//
			// LabelHeader
			//
			this.LabelHeader.BackColor = SystemColors.Control;
			this.LabelHeader.Font = new System.Drawing.Font( "Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelHeader.ForeColor = SystemColors.ControlDark;
			this.LabelHeader.Name = "LabelHeader";
			this.LabelHeader.Size = new System.Drawing.Size( 648, 32);
			this.LabelHeader.TabIndex = 11;
			this.LabelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// LabelState
			//
			this.LabelState.DALStateItem = null;
			this.LabelState.Name = "LabelState";
			this.LabelState.Size = new System.Drawing.Size( 128, 24);
			this.LabelState.TabIndex = 0;
			//
			// HeaderBar
			//
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
										this.LabelState,
										this.LabelHeader});
			this.Name = "HeaderBar";
			this.Size = new System.Drawing.Size( 648, 32);
			this.ResumeLayout( false);
		}

		public static DALStateItem DALStateItem
		{
			get { return _LabelState==null ? null : _LabelState.DALStateItem; }
			set { if (_LabelState!=null) _LabelState.DALStateItem = value; }
		}
		
		/// <summary>
		/// Reads and writes the title label's text, not the control's own Text.
		/// </summary>
		public string Text
		{
			get { return this.LabelHeader.Text;}
			set { this.LabelHeader.Text = value;}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// For a 648×32 bar and a 128×24 state control, the state control is placed at (510,
			// 8): 10 pixels from the right edge, touching the bottom.
			this.LabelHeader.Size = this.Size;
			this.LabelState.Location = new Point( this.Width-this.LabelState.Width-10,
				this.Height-this.LabelState.Height);
		}
	}
}
