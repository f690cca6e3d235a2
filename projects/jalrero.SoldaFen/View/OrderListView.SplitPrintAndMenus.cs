/*
 * Handles the order list's toolbar and menu events, mostly by forwarding to OrderListPresenter.
 * The two print handlers for split logistics and bills of loading do more: they reject voided
 * selections, gather the selected orders, ask for confirmation where needed and print through the
 * presenter. After printing they reload the orders by order code and update the grid rows whose
 * colOrderId cell matches an order Id. Column writes are guarded by _allColumns, so hidden or
 * absent columns are skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IPresenter;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.SoldaFen.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        private void btnSettingCity_Click_1(object sender, EventArgs e)
        {
            OrderListPresenter.SettingLocationCity(_sysId);
        }

        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> selectListData = new List<Bill_order>();
            IList<int> array = GetSelectCode();
            // When no ids are selected the handler quits silently; the prompt below appears only
            // when ids exist but none resolve to an order.
            if (array == null || array.Count < 1)
            {
                return;
            }
            foreach (var i in array)
            {
                Bill_order order = OrderListPresenter.GetBillOrderById(i);
                if (order != null)
                {
                    selectListData.Add(order);
                }
            }
            if (selectListData == null || selectListData.Count < 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择操作的订单!", "操作提示", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }


            // The second argument is passed through to the presenter unchanged.
            this.OrderListPresenter.SendSmsMessage(selectListData, 2);
        }

        /// <summary>
        /// This only stores the flag and dictionary in _isUnite and _dicUnite; nothing here redraws
        /// the grid.
        /// </summary>
        public void SetUniteView(Dictionary<string, string> dicUnite, bool unite)
        {
            _isUnite = unite;
            _dicUnite = dicUnite;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            OrderListPresenter.MissedOrderSearchView();
        }

        #region Tool Strip Menu series events

        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            // The check for voided orders runs before anything is gathered, so one voided order
            // blocks the whole batch.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> selctlist = new List<Bill_order>();
            // A null result ends the handler with no message, while an empty list shows a prompt
            // to select orders.
            IList<Bill_order> list = GetSelectedOrderWithSort(false, true, false, ref selctlist);
            if (list == null) return;
            if (list.Count == 0)
            {
                
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The default is "true", so the buyer-message dialog shows unless the user config
            // turns it off.
            bool isShowBuyerMsg = DataConvert.ToBoolean(ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
            // The dialog opens at most once: at the first order with a buyer message or a remark,
            // and only if enabled.
            foreach (var item in list)
            {
                if (!string.IsNullOrEmpty(item.Buyermessage) || !(string.IsNullOrEmpty(item.Orderremark)))
                {
                    if (isShowBuyerMsg)
                    {
                        OrderListPresenter.showBuyerMessage();
                        break;
                    }

                }
            }

            // One confirmation covers every order with State 0; answering No cancels the whole
            // print, and Yes stops further checks.
            foreach (var item in list)
            {
                if (item.State == 0)
                {
                    if (DialogResult.Yes !=
                       DevExpress.XtraEditors.XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示",
                           MessageBoxButtons.YesNo,
                           MessageBoxIcon.Information))
                    {
                        return;
                    }
                    break;
                }
            }

            // The orders are reloaded after printing so the grid shows the company, waybill number
            // and print status that printing stored.
            OrderListPresenter.PrintSplitLogistics(list);

            //添加物流公司运单号打印状态到DataGridview中，
            IList<string> orderCodes = new List<string>();
            foreach (var bill_order in list)
            {
                orderCodes.Add(bill_order.Ordercode);
            }

            IList<Bill_order> orderList;
            if (orderCodes != null && orderCodes.Count > 0)
            {
                orderList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
                // This compares every grid row with every reloaded order and stops at the first
                // order whose Id equals the row's colOrderId value.
                for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
                {
                    for (int j = 0; j < orderList.Count; j++)
                    {
                        int id = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                        if (id == orderList[j].Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                this.dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = orderList[j].Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                this.dgvOrderList.Rows[i].Cells["logisticsNo"].Value = orderList[j].Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = orderList[j].Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // An unset DateTime formats as "0001-01-01 00:00:00", so an order
                                // never printed shows an empty cell here.
                                this.dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = orderList[j].Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderList[j].Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            // Rows are coloured only when the order-state combo's selected value
                            // converts to 0.
                            if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)
                            {
                                string dgvBackColor = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                // "ALL" colours the whole row, "SingleFirst" only the first cell,
                                // and "SinglePrint", empty or null only the print-status cell. Any
                                // other configured value leaves colours unchanged. The first
                                // colour marks orders not yet printed and the second marks printed
                                // ones.
                                switch (dgvBackColor)
                                {
                                    case "ALL":
                                        if (orderList[j].Islogisticsprinted == 0)
                                        {
                                            this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                        break;
                                    case "SingleFirst":
                                        if (orderList[j].Islogisticsprinted == 0)
                                        {
                                            this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                        break;
                                    case "SinglePrint":
                                    case "":
                                    case null:
                                        // In the default mode nothing is coloured if the
                                        // print-status column is absent.
                                        if (_allColumns.Contains("isLogisticsPrinted"))
                                        {
                                            if (orderList[j].Islogisticsprinted == 0)
                                            {
                                                this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                            }
                                            else
                                            {
                                                this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                            }
                                        }
                                        break;
                                }

                            }
                            // The row's Tag is replaced with the reloaded order, so later reads of
                            // the Tag see the post-print state.
                            this.dgvOrderList.Rows[i].Tag = orderList[j];
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CloseTooltipView();
        }

        /// <summary>
        /// The history order and goods counts are filled by reference before the tooltip opens.
        /// </summary>
        public void ShowTooltip()
        {
            int historyOrderCount = 0;
            int historyGoodsCount = 0;
            OrderListPresenter.GetBillOrderHistoryCount(ref historyOrderCount, ref historyGoodsCount);

            // The toolstrip's location is relative to this control, so it is converted to screen
            // coordinates for the tooltip.
            Point point = this.PointToScreen(this.tsMain.Location);

            int y = point.Y + this.tsMain.Height;

            // This places the tooltip just below the toolstrip, left of the settings and delete
            // buttons. For example, with tsMain at screen (100, 50), width 800 and height 30, and
            // button widths of 60 and 40, the tooltip opens at x = 100 + 800 − 60 − 40 = 800 and y
            // = 50 + 30 = 80.
            int x = point.X + this.tsMain.Width - tsdSysSetting.Width - this.toolStripSplitBtDelete.Width;

            Point showPoint = new Point(x, y);
            OrderListPresenter.TooltipViewShow(showPoint, historyOrderCount, historyGoodsCount);

        }

        private void btSortSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderSort();
        }

        private void ToolStripMenuItemUniteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }

        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();
        }

        /// <summary>
        /// 创建百世订单
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            string errMsg = string.Empty;
            IList<int> orderIds = new List<int>();
            // The loop checks every selected row and still collects all ids. Each failed check
            // overwrites errMsg, so only the last failure found is shown, and any failure cancels
            // the whole batch.
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                // The company check runs only when the logisticsCompany column exists; a row
                // passes only if its company text contains the substring shown.
                if (this.dgvOrderList.Columns.Contains("logisticsCompany") &&
                    !DataConvert.ToString(row.Cells["logisticsCompany"].Value).Contains("汇通"))
                {
                    errMsg = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }

                // Unlike the company check, this reads the collogisticsNo cell without first
                // checking that the column exists.
                if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                {
                    errMsg = "当前订单没有运单号，无法创建百世供应链订单！";
                }

                orderIds.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
            }

            if (!string.IsNullOrEmpty(errMsg))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(errMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            // The presenter returns an empty string on success; any other text is shown as the
            // message.
            string result = OrderListPresenter.CreateBSOrder(orderIds);

            if (string.IsNullOrEmpty(result))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            DevExpress.XtraEditors.XtraMessageBox.Show(result, "提示信息", MessageBoxButtons.OK,
                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> selctlist = new List<Bill_order>();
            // The flags differ from the split-logistics print, since this call passes true first
            // and false second.
            IList<Bill_order> list = GetSelectedOrderWithSort(true, false, false, ref selctlist);
            if (list == null) return;
            IList<Bill_order> itemList = new List<Bill_order>();
            // BillOfLoadingNotPrented returns the subset of orders not yet printed. A size that
            // differs from the full list means some were already printed.
            itemList = BillOfLoadingNotPrented(list);
            if (list.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // If the user continues, the full list is printed, including orders that already had a
            // bill of loading.
            if (list.Count != itemList.Count && DialogResult.No == DevExpress.XtraEditors.XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
            {
                return;
            }
            OrderListPresenter.BillOfLoading(list);

            IList<string> orderCodes = new List<string>();
            foreach (var bill_order in list)
            {
                orderCodes.Add(bill_order.Ordercode);
            }

            int id;
            // Orders are reloaded after printing so the print-status column reflects what
            // BillOfLoading stored.
            IList<Bill_order> orderList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                // There is no break here, so every reloaded order is compared with each row. Only
                // the bill-of-loading status cell is updated; row colours and Tag are left
                // unchanged.
                foreach (var item in orderList)
                {
                    id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (id == item.Id)
                    {
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = item.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                    }
                }

            }
        }

    }
}
