/*
 * A control headed Übersicht Inventur whose only child is an InventurItemListView that fills it.
 * InitViewLists loads the inventory list from the firm data into that view.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using Teslab.OwnerDataListView;
namespace DAL.Inventur.Forms
{
  public class InventurÜbersichtControl : ControlBaseFirmenDaten
  {
    #region Designer
    private InventurItemListView InventurItemListView;
    #endregion
    public InventurÜbersichtControl() : base(null)
    {
      InitializeComponent();
    }

    public InventurÜbersichtControl(FirmenDaten fd) : base(fd)
    {
      InitializeComponent();
    }
    #region ControlBase
    public override void InitViewLists()
    {
      // The parameterless constructor passes null firm data, so loading is skipped in the
      // designer.
      if (DesignMode) return;
      InventurItemListView.InventurViewList = _FirmenDaten.InventurViewList();
    }
    #endregion
    #region Designer
    private void InitializeComponent()
    {
      this.InventurItemListView = new InventurItemListView();
      this.SuspendLayout();
      // 
      // InventurItemListView
      // 
      this.InventurItemListView.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.InventurItemListView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.InventurItemListView.ItemCount = 0;
      this.InventurItemListView.InventurViewList = null;
      this.InventurItemListView.Name = "InventurItemListView";
      this.InventurItemListView.SelectedItem = -1;
      this.InventurItemListView.Size = new System.Drawing.Size(528, 128);
      this.InventurItemListView.SortColumn = null;
      this.InventurItemListView.TabIndex = 0;
      this.InventurItemListView.Text = "InventurItemListView";
      // 
      // InventurÜbersichtControl
      // 
      this.Controls.Add(this.InventurItemListView);
      this.HeaderText = "Übersicht Inventur";
      this.Name = "InventurÜbersichtControl";
      this.ProgID = "P910:";
      this.Size = new System.Drawing.Size(528, 128);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
