/*
 * Batch-edits the rebate ratio of a list of Sp_item records in a modal form. The list passed to
 * RefrshItemList is kept and shown in the grid, with each stored Auctionpoint divided by 10 to
 * display a percentage. Preview checks the typed ratio and writes it into the editedValue column.
 * Save takes the ratio from the textbox, or from the first row's previewed value if the textbox is
 * blank. It then writes ten times that ratio into every kept item and passes the list to
 * Presenter.SaveAuctionPoint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    public partial class AuctionPointTaobaoView : DevExpress.XtraEditors.XtraForm, IAuctionPointTaobaoView, IViewBase
    {
        /// <summary>
        /// Holds the list from RefrshItemList; Save changes these same objects in place before
        /// handing them to the presenter.
        /// </summary>
        private IList<Sp_item> _listSpItem = null;

        public AuctionPointTaobaoView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private IAuctionPointTaobaoPresenter _presenter;
        public IAuctionPointTaobaoPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, so the grid has to be filled before this call.
        /// </summary>
        public void ShowView(string msg)
        {
            this.lblMes.Text = "";
            this.lblCount.Text = msg;
            this.ShowDialog();
        }

        public void RefrshItemList(IList<Sp_item> listSpItem)
        {
            this.dgvItems.Rows.Clear();
            _listSpItem = listSpItem;
            if (_listSpItem != null && _listSpItem.Count > 0)
            {
                foreach (Sp_item spItem in _listSpItem)
                {
                    int curIndex = this.dgvItems.Rows.Add();
                    DataGridViewRow row = this.dgvItems.Rows[curIndex];
                    row.Cells["itemName"].Value = spItem.Name;
                    // The stored value is ten times the percentage, so "125" shows as "12.5%";
                    // zero or negative values show as "0%".
                    if (DataConvert.ToDecimal(spItem.Auctionpoint) <= 0)
                    {
                        row.Cells["currentValue"].Value = "0%";
                    }
                    else
                    {
                        row.Cells["currentValue"].Value = (DataConvert.ToDecimal(spItem.Auctionpoint) / 10) + "%";
                    }
                    row.Cells["itemId"].Value = spItem.Id;
                }
                this.txtAuctionPoint.Focus();
            }
            else
            {
                // On a null or empty list no rows are added and the grid stays empty.
                XtraMessageBox.Show("获取商品失败，请重试", "批量修改提示");
            }
        }
        private void btnPreview_Click(object sender, EventArgs e)
        {
            float auctionPoint = 0;
            // Preview only changes what the grid shows; the items are changed only by Save. A
            // negative or non-numeric entry leaves the previous previews as they are.
            bool isNumeric = float.TryParse(this.txtAuctionPoint.Text.Trim(), out  auctionPoint);
            if (!isNumeric || auctionPoint < 0)
            {
                this.lblMes.Text = "返点比例错误，返点比例必须大于等于0";
                return;
            }
            else
            {
                this.lblMes.Text = "";
            }
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                row.Cells["editedValue"].Value = auctionPoint.ToString() + "%";
            }
        }

        /// <summary>
        /// After a reset, Save with a blank textbox finds an empty preview in the first row and
        /// reports failure.
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                row.Cells["editedValue"].Value = string.Empty;
            }
            this.txtAuctionPoint.Text = string.Empty;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            decimal auctionPoint = 0;
            // The full row count is reported as the number of failed items when the input is
            // rejected.
            int curCount = dgvItems.Rows.Count;
            if (XtraMessageBox.Show("您确定要按照将当前设定进行批量修改吗?", "批量修改提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                if (this.txtAuctionPoint.Text.Trim() != "")
                {
                    bool isNumeric = decimal.TryParse(this.txtAuctionPoint.Text.Trim(), out  auctionPoint);

                    if (!isNumeric || auctionPoint < 0)
                    {
                        lblMes.Text = "返点比例错误，返点比例必须大于等于0";
                        // Yes returns with the form still open so the user can enter the ratio
                        // again; No closes it without saving.
                        if (XtraMessageBox.Show("总共有" + curCount.ToString() + "条商品修改失败，输入的返点比例错误，必须大于等于0。\r\n您是否要重新修改这些商品的返点比例？", "批量修改提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                        {
                            this.Close();
                        }
                        return;
                    }

                }
                else
                {
                    // Preview writes the same value into every row, so the first row's "12.5%"
                    // stands for all items and becomes 12.5 after the '%' is removed.
                    DataGridViewRow curRow = dgvItems.Rows[0];
                    string curAuctionPoint = DataConvert.ToString(curRow.Cells["editedValue"].Value);
                    if (string.IsNullOrEmpty(curAuctionPoint))
                    {
                        if (XtraMessageBox.Show("总共有" + curCount.ToString() + "条商品修改失败，返点比例不能为空，必须大于等于0。\r\n您是否要重新修改这些商品的返点比例？", "批量修改提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                        {
                            this.Close();
                        }
                        return;
                    }
                    auctionPoint = DataConvert.ToDecimal(curAuctionPoint.TrimEnd('%'));
                }
                foreach (Sp_item sp in _listSpItem)
                {
                    // For example, 12.5 becomes "125", which RefrshItemList divides by 10 to show
                    // 12.5%.
                    sp.Auctionpoint = DataConvert.ToString(auctionPoint * 10);//淘宝为特殊,数据库该字段百分比*10
                }
                // Presenter must be assigned by this point; the form closes right after the save
                // call.
                Presenter.SaveAuctionPoint(_listSpItem);
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
