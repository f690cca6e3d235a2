/*
 * Lists the orders waiting for delivery-note printing and passes printing on to the presenter.
 * InitView fills the grid, using the presenter to look up each order's shop name and platform
 * icon, then numbers the rows and refreshes the merge checkbox caption. Print and preview first
 * run CheckDelivery, which joins the presenter's sender and printer/template messages; an empty
 * result lets the presenter print the stored order list with the merge flag. The two embedded
 * picker controls are exposed as properties so outside code can reach them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.IPresenter;
using DevExpress.XtraEditors;
using System.Drawing;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Tool;
using jalrero.DbEntity;
using jalrero.Controls;
using jalrero.Tool;
using jalrero.Common;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.View
{
    /// <summary>
    /// 打印发货单界面
    /// </summary>
    public partial class DeliveryPrintView : XtraForm
    {
         /// <summary>
         /// Last non-empty list given to InitView; print, preview and the merge count all use it.
         /// </summary>
         IList<Bill_order> _billOrderList;
        /// <summary>
        /// 初始化界面
        /// </summary>
        public DeliveryPrintView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
          
        }
        /// <summary>
        /// Must be set before InitView or any button is used, since every handler calls into it.
        /// </summary>
        public IOrdersPrintPresenter Presenter
        {
            get;
            set;
        }

        public DevExpress.XtraEditors.XtraUserControl ChoosePrinterAndTmpView1
        {
            get {

                return choosePrinterAndTmpView1;
            }
        }
        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }

        /// <summary>
        /// 显示待打印订单
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // The grid is cleared before the empty check, so a null or empty list leaves an empty
            // grid while _billOrderList keeps the earlier list.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList==null||billOrderList.Count<=0)
            {
                return;
            }
            _billOrderList = billOrderList;
            int index;
            DataGridViewRow drvRow;
            Renrafen.ToolBox.DbEntity.Sys_shop shop;
            foreach (var item in billOrderList)
            {
                index = dgvPrintInfo.Rows.Add();
                drvRow = dgvPrintInfo.Rows[index];
                drvRow.Cells["Id"].Value = item.Id;
                drvRow.Cells["sort"].Value = "";
                // If the shop is not found, the platform, shop and sysId cells stay empty.
                shop = Presenter.GetShopById(item.Shopid);
                if (shop!=null)
                {
                    drvRow.Cells["Sys"].Value= Presenter.GetSysImg(shop.Sysid);
                    drvRow.Cells["shop"].Value = shop.Name;
                    drvRow.Cells["sysId"].Value = shop.Sysid;
                }
                drvRow.Cells["orderCode"].Value = item.Ordercode;
                drvRow.Cells["productName"].Value = item.Productname ;
                drvRow.Cells["buyerNick"].Value = item.Buyernick;
                drvRow.Cells["logisticsCompany"].Value = item.Logisticscompany ;
                drvRow.Cells["logisticsNo"].Value = item.Logisticsno ;
                // Only the value 1 shows as printed; any other value shows as not printed.
                drvRow.Cells["isDeliveryPrinted"].Value = item.Isdeliveryprinted==1?"已打印":"未打印";
            }
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Called directly so that the caption shows the merged count for the new list even
            // though the check state did not change.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Numbers only visible rows, starting at 1: visible, hidden, visible rows get "1", no
        /// change, "2".
        /// </summary>
        private   void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                        index += 1;
                    }

                }
            }

        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 立即打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(CheckDelivery()))
            {
                // The form closes only after the presenter's print call returns.
                Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
                this.Close();
            }
            else
            {
                // CheckDelivery runs a second time to build the message text.
                MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(CheckDelivery()))
            {
                // Preview leaves the form open, so the user can still change settings and print.
                Presenter.DeliveryPrintedView(_billOrderList, chkMergePrint.Checked);
            }
            else
            {
                MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
           
        }

        /// <summary>
        /// 打印校验
        /// </summary>
        /// <returns></returns>
        private string CheckDelivery()
        {
            string result = string.Empty;
            // Each presenter check gives an empty string when it passes, so the sum is empty only
            // when both pass; otherwise the messages appear joined together.
            result += Presenter.CheckSaler();
            result += Presenter.CheckPrinterAndTmp();
            return result;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            Presenter.StartInvoiceTemplateManageView();
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter works out the count for the current mode, and the caption switches
            // between merged and split wording.
            int mergeCount = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + mergeCount + "单)";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + mergeCount + "单)";
            }
        }
       
    }
}
