/*
 * Shows a list of orders for logistics printing and lets the user choose between merged and split
 * printing. InitView fills the grid from a list of Bill_order, asking Presenter for each row's
 * shop, then numbers the visible rows and runs the merge checkbox handler so its label shows the
 * current total. Presenter must be set before InitView, because both the shop lookup and the print
 * count go through it. RefDataGrid later writes the logistics company and number from grouped
 * orders back into the rows whose hidden Id matches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.View
{
    public partial class LogisticsPrintSetView : DevExpress.XtraEditors.XtraForm
    {
        public LogisticsPrintSetView()
        {
            InitializeComponent();
            Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;//修改ico文件
        }
        #region 属性
        /// <summary>
        /// 业务控制器
        /// </summary>
        public jalrero.OrderSaleQuery.IPresenter.IOrdersPrintPresenter Presenter { get; set; }
        #endregion

        #region 公共方法
        /// <summary>
        ///  界面初始化
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // The grid is cleared before the null or empty check, so an empty input leaves an
            // empty grid but keeps the previously stored _billOrderList.
            dgvPrintInfo.Rows.Clear();
            if (null == billOrderList || billOrderList.Count <= 0)
                return;
            // Kept so that chkMergePrint_CheckedChanged can pass the same list to the presenter
            // when the checkbox is toggled later.
            _billOrderList = billOrderList;    
            foreach (var item in billOrderList)
            {
                var rowIndex = dgvPrintInfo.Rows.Add();
                var row = dgvPrintInfo.Rows[rowIndex];
                row.Cells["Id"].Value = item.Id;
                // Left blank here and filled by SortGridRowHeaderIndex after every row has been
                // added.
                row.Cells["sort"].Value = "";
                //相关信息
 
                var pshopInfo = Presenter.GetShopById(item.Shopid);
                // If no shop is found, the platform image, shop name and sysId cells stay empty
                // for that row.
                if (null != pshopInfo)
                {
                    row.Cells["Sys"].Value = Presenter.GetSysImg(pshopInfo.Sysid);
                    row.Cells["shop"].Value = pshopInfo.Name;
                    row.Cells["sysId"].Value = pshopInfo.Sysid;
                }
                row.Cells["orderCode"].Value = item.Ordercode;
                row.Cells["productName"].Value = item.Productname;
                row.Cells["buyerNick"].Value = item.Buyernick;
                row.Cells["logisticsCompanyId"].Value = item.Logisticscompanyid;
                row.Cells["logisticsCompany"].Value = item.Logisticscompany;
                row.Cells["logisticsNo"].Value = item.Logisticsno;
                // Only the Printed value shows as printed; any other integer shows as not printed.
                row.Cells["isLogisticsPrinted"].Value = item.Islogisticsprinted == (int)IsPrintType.Printed ? "已打印" : "未打印";
            }
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Called directly because the designer starts the checkbox checked, and CheckedChanged
            // does not fire until the user toggles it, so the count label would otherwise stay at
            // its design-time text.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gives visible rows consecutive numbers from 1 and skips hidden rows, which keep their
        /// old value; for rows visible, hidden, visible the result is 1, unchanged, 2.
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            //重新生成序号
            int num = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)//隐藏的话不需要重排序
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = num.ToString();
                        num++;
                    }
                }
            }
        }

        /// <summary>
        /// 刷新网格
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Every row is compared with every order in every print-number group, so the cost is
            // rows times total orders. If one Id appears in several groups, the last group
            // enumerated wins.
            foreach (DataGridViewRow item in dgvPrintInfo.Rows)
            {
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order billOrder in dicPrintNoAndOrderList[printNo])
                    {
                        if (Renrafen.CommonUtil.DataConvert.ToInt(item.Cells["id"].Value) == billOrder.Id)
                        {
                            item.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid;
                            item.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                            item.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                            // The matching Bill_order is attached to the row, replacing any
                            // earlier Tag.
                            item.Tag = billOrder;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 获得电子面单模板用户控件
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView { get { return shipTmpAndLogisticNoView1; } }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnView_Click(object sender, EventArgs e)
        {
        }

        //没有配置淘宝店铺提示
        public void printRecommand()
        {
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 快递单数量不足
        /// </summary>
        /// <param name="companyName"></param>
        public void QuantityTips(string companyName)
        {
            // The message states that the named company has zero available waybill numbers.
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 弹出信息
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 基本检测
        /// </summary>
        /// <returns></returns>
        private string Check()
        {
            // Returns whatever text the presenter's template and logistics-number check produces,
            // appended to an empty string.
            var msg = string.Empty;
            //电子面单模板
            msg += Presenter.CheckShipTmpAndLogisticNo();
            return msg;
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// Stays null until InitView receives a non-empty list, so toggling the checkbox before
        /// that passes null to the presenter.
        /// </summary>
        private IList<Bill_order> _billOrderList = null;
        #endregion

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter computes the total from the current checked state; for example a total
            // of 3 while checked gives a merged label with 3, and unchecking swaps it for the
            // split label with the presenter's new total.
            var total = Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);
            if (this.chkMergePrint.Checked)
            {
                this.chkMergePrint.Text = "合并打印(合并后共" + total + @"单)";
            }
            else
            {
                this.chkMergePrint.Text = "拆分打印(拆分后共" + total + @"单)";
            }
           
        }
    }
}
