/*
 * A modal picker form that creates a list view of the requested type, fills its client area with
 * it, and sizes itself on load. It closes with OK on double-click or Return, and closes on Escape
 * while keeping Cancel unless OK was set earlier. A row assigned through SelectedRow before
 * showing is stored and applied again during load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using DAL.Master;
using DAL.Common;

namespace DAL.Common.Forms
{
	public class DALItemViewSelectDialog : Form
	{
		protected DALItemListView DALItemListView;

		private int _SelectedRow = 0;

		/// <summary>
		/// DialogResult starts as Cancel. ListViewType needs a public parameterless constructor and
		/// must derive from DALItemListView, otherwise construction fails.
		/// </summary>
		protected DALItemViewSelectDialog( Type ListViewType) : base()
		{
			this.DialogResult = DialogResult.Cancel;
			this.DALItemListView = (DALItemListView)ListViewType.GetConstructor( new Type[0]).Invoke( null);
			this.SuspendLayout();

			this.DALItemListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DALItemListView.ItemCount = 0;
			this.DALItemListView.Name = "ListView";
			this.DALItemListView.TabIndex = 0;
			
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(800, 600);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {DALItemListView});
			this.MinimizeBox = false;
			this.Name = "SelectDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "";
			this.ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e)
		{
			if (DALItemListView.Description != "")
				this.Text = DALItemListView.Description;
			DALItemListView.DALItemDblClick += new EventHandler(this.OnDALItemDblClick);
			DALItemListView.Focus();
			// Applies the row stored by the SelectedRow setter once the list has focus.
			DALItemListView.SelectedItem = _SelectedRow;
			base.OnLoad (e);
			// Width is the sum of column widths plus 30. Height is 20 per item, clamped: on a
			// 1080-pixel screen, 10 items give 200, raised to 270; 100 items give 2000, cut to
			// 810; 50 items keep 1000.
			int w = 0;
			foreach( DALItemListViewColumn colmn in DALItemListView.Columns)
				w += colmn.Width;
			this.Width = w+30;
			int h = DALItemListView.ItemCount * 20;
			h = ((h > Screen.PrimaryScreen.Bounds.Height)   ? Screen.PrimaryScreen.Bounds.Height*3/4 : h);
			h = ((h < Screen.PrimaryScreen.Bounds.Height/4) ? Screen.PrimaryScreen.Bounds.Height/4 : h);
			this.Height = h;
			// Centres horizontally on the primary screen, never left of 0; the vertical position
			// is not changed here.
			int l = Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;
			if (l < 0)
				this.Left = 0;
			else
				this.Left = l;
		}

		public int SelectedRow
		{
			get { return this.DALItemListView.SelectedItem; }
			set
			{
				_SelectedRow = value;
				this.DALItemListView.SelectedItem = value;
			}
		}

		private void OnDALItemDblClick( object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		protected override bool ProcessDialogKey( Keys keycode)
		{
			bool done = true;
			switch (keycode)
			{
				case Keys.Escape:
					Close();
					break;

				case Keys.Return:
					DialogResult = DialogResult.OK;
					Close();
					break;

				default:
					done = base.ProcessDialogKey( keycode);
					break;
			}
			return done;
		}
	}
}
