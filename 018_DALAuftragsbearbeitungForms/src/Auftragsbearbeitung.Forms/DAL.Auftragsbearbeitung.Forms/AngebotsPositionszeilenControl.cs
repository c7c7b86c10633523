/*
 * Reuses the inherited position-line editor for quotes, hiding the delivery-quantity inputs and
 * the additional-data button, and setting a list background colour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DAL;
using DAL.Common.Forms;
using DAL.Stammdaten;
using DAL.Stammdaten.Forms;
using DAL.Firmendaten;
using DAL.Auftrag;

namespace DAL.Auftrag.Forms
{
	public class AngebotsPositionszeilenControl : PositionszeilenControl
	{
		public AngebotsPositionszeilenControl()
		{
			InitializeComponent();
		}

        #region Vom Windows Form Designer generierter Code

        /// <summary>
        /// Layout is suspended on both inherited panels and the control itself first, so the hidden
        /// fields reflow once when layout resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.Panel.SuspendLayout();
            this.PanelPositionsdaten.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelLiefermenge
            // 
            this.LabelLiefermenge.Visible = false;
            // 
            // TextBoxLiefermenge
            // 
            this.TextBoxLiefermenge.Visible = false;
            // 
            // PositionszeileListView
            // 
            this.PositionszeileListView.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
            // 
            // ButtonZusatzdaten
            // 
            this.ButtonZusatzdaten.Visible = false;
            // 
            // AngebotsPositionszeilenControl
            // 
            this.Name = "AngebotsPositionszeilenControl";
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.PanelPositionsdaten.ResumeLayout(false);
            this.PanelPositionsdaten.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
