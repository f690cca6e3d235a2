/*
 * Menu handlers of the order list for printing bills of loading, delivery notes and bottom sheets,
 * and for opening the TMS and JD code dialogs. The bill-of-loading handler rejects selections that
 * include voided orders and asks for confirmation if some orders were already printed. It then
 * prints through OrderListPresenter, reloads those orders by order code, and rewrites the
 * print-status cell of each matching grid row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common;
using jalrero.Common;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.Common;
using jalrero.Common.Common;
using jalrero.Controls.Common.Entity;
using Renrafen.ToolBox.Controls;

namespace jalrero.AmazonOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        #region 菜单事件
        /// <summary>
        /// 打印提货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            IList<Bill_order> orderList = new List<Bill_order>();
            var selectedOrderOfWareHouse = GetSelectedOrderWithSort(true, false, false);
            if (selectedOrderOfWareHouse != null)
            {
                // Each pass overwrites orderList, so only the key list of the last pair is used.
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> keyValue in selectedOrderOfWareHouse)
                {
                    orderList = keyValue.Key;
                }
                int billOfLoadingCheck;
                //过滤提货单已经打印的订单
                IList<Bill_order> checkNoPrintList = new List<Bill_order>();
                checkNoPrintList = BillOfLoadingNotPrented(orderList);
                if (orderList.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // A count mismatch means at least one selected order already has a printed bill of
                // loading.
                if (orderList.Count != checkNoPrintList.Count)
                {
                    if (DialogResult.No == XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        return;
                    }
                }

                OrderListPresenter.BillOfLoading(orderList);
                //加载 提货单打印状态
                IList<string> orderCodeList = new List<string>();
                foreach (Bill_order order in orderList)
                {
                    orderCodeList.Add(order.Ordercode);
                }
                // Orders are reloaded after printing so the grid shows the print state as stored
                // after BillOfLoading, not the state of the selected objects.
                IList<Bill_order> orders = OrderListPresenter.GetOrderListByOrderCodes(orderCodeList);
                //修改列是提货单的值
                for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order o in orders)
                    {
                        //判断ID是否一样
                        billOfLoadingCheck = dgvOrderList.Rows[i].Cells["colOrderId"].Value.ToInt();
                        if (billOfLoadingCheck == o.Id)
                        {
                            // The status cell is written only when that column is part of the
                            // grid's columns.
                            if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            {
                                // A stored value of 0 shows as not printed; any other value shows
                                // as printed.
                                dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = o.IsBillOfLoadingPrinted == 0
                                                                                    ? "未打印"
                                                                                    : "已打印";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 打印发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }



        /// <summary>
        /// 管理TMS申报资料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }

        /// <summary>
        /// 设置京东快递号/京东订单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSetJDCode_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowJDCodeView();
        }

        /// <summary>
        /// 打印底单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintBottomSheet_Click(object sender, EventArgs e)
        {
            // Without a current row there is no order to print, so nothing happens.
            if (this.dgvOrderList.CurrentRow == null)
            {
                return;
            }
            // The user setting is set to "true" just for the ShowPrintBottomSheetView call and set
            // back to "false" afterwards; if GetOrder or the view call throws, the reset line is
            // not reached.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "true");
            int orderId = this.dgvOrderList.CurrentRow.Cells["colOrderId"].Value.ToString().ToInt();

            var order = OrderListPresenter.GetOrder(orderId);
            OrderListPresenter.ShowPrintBottomSheetView(order);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
        }
        #endregion
    }
}
