/*
 * Handles the order grid's batch toolbar actions. Each click handler reads the selected rows of
 * dgvOrderList and screens them: voided orders through DecideOrderContainsAbandonOrder, empty
 * selections, mixed shops, or unprinted and network-account waybills. It then hands ids or
 * Bill_order objects to OrderListPresenter, which does the work. Afterward the grid is patched row
 * by row or reloaded through SearchData. The print-state markers share the _printStateSaved field:
 * UpdateLogistiscNoOrDeliveryState must run first and set it, and the caller relabels the selected
 * rows only when it came back true.
 */
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.OrderCommon.Common;
using jalrero.OrderCommon.Common.PublicControl;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        #region 事件相关

        /// <summary>
        /// 【取消分配代发订单】
        /// </summary>
        private void tsCancelDistributeOrder_Click(object sender, EventArgs e)
        {
            //根据订单选择取消分配的单号，如果是主单号，取消分配子单号，如果是子单号，取消分配单个宝贝
            Dictionary<int, List<Bill_order>> dictShopOrder = new Dictionary<int, List<Bill_order>>();
            // The selected orders are grouped by Shopid, so the presenter gets one list per shop;
            // for example, orders from shops 5, 5 and 7 become {5: [a, b], 7: [c]}.
            var list = GetSelectedOrder();
            foreach (var order in list)
            {
                if (dictShopOrder.ContainsKey(order.Shopid))
                {
                    dictShopOrder[order.Shopid].Add(order);
                }
                else
                {
                    var tmpList = new List<Bill_order>();
                    tmpList.Add(order);
                    dictShopOrder.Add(order.Shopid, tmpList);
                }
            }

            // An empty dictionary means no order was selected, so the presenter is never called.
            if (dictShopOrder.Count == 0)
            {
                XtraMessageBox.Show("请选择需要取消分配的代发订单");
                return;
            }

            // The work runs under the progress-bar helper with the dictionary as its only
            // argument. CancleDistributeOrder returns an empty string when the presenter reported
            // no failures; otherwise it returns one line per failure, which is shown in the
            // message dialog.
            string result = DataConvert.ToString(ExcuteUseProgessBar.Excute("取消分配代发订单", CancleDistributeOrder, dictShopOrder));
            if (string.IsNullOrEmpty(result))
            {
                XtraMessageBox.Show("取消分配成功");
            }
            else
            {
                var view = new ShowMessageView();
                view.SetMessage("以下订单取消分配失败：\r\n" + result);
                view.ShowDialog();
            }

            //刷新界面看
            BatchEditRefresh(list);
        }
        
        /// <summary>
        /// Progress-bar worker: parms[0] must be the shop-to-orders dictionary, and a missing or
        /// empty one skips the presenter call. The presenter fills dicSrcShopInfo by ref, and each
        /// entry becomes key + value + CRLF, so key "A" with value "B" yields "AB\r\n". Any
        /// exception, including a missing argument, is logged in full and turned into a one-line
        /// message, so the caller always gets a string back.
        /// </summary>
        public object CancleDistributeOrder(params object[] parms)
        {
            string result = string.Empty;
            try
            {
                Dictionary<string, string> dicSrcShopInfo = new Dictionary<string, string>();
                Dictionary<int, List<Bill_order>> dictShopOrder = parms[0] as Dictionary<int, List<Bill_order>>;
                if (dictShopOrder != null && dictShopOrder.Count > 0)
                {
                    OrderListPresenter.CancleDistributeOrder(dictShopOrder, ref dicSrcShopInfo);
                }
                if (dicSrcShopInfo.Count > 0)
                {
                    foreach (var item in dicSrcShopInfo.Keys)
                    {
                        result += item + dicSrcShopInfo[item] + "\r\n";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("取消分配代发订单报错，" + ex.ToString());
                result = "取消分配代发订单报错，" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 【批量修改打印信息】
        /// </summary>
        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// Sends the selected ids to OnBatchEditPrintInfo, then reloads those orders. It writes
        /// their logistics company, number, print flag, print time and print count back into
        /// whichever of those columns are listed in _allColumns. A null list from GetSelectCode
        /// ends the method before the presenter is called.
        /// </summary>
        private void BatchEditPrintInfo()
        {
            IList<int> SelectedOrdersIdList = null;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            SelectedOrdersIdList = GetSelectCode();
            if (SelectedOrdersIdList == null)
                return;
            // The presenter call comes first so the reload below picks up whatever it saved.
            OrderListPresenter.OnBatchEditPrintInfo(SelectedOrdersIdList);
            // An empty id list stops here, so no reload is attempted.
            if (!(SelectedOrdersIdList != null && SelectedOrdersIdList.Count > 0)) return;
            var orderList = OrderListPresenter.GetOrderListByIds(SelectedOrdersIdList);
            // Each grid row is matched to a reloaded order by colOrderId. The inner loop breaks on
            // the first match, so a row is updated at most once, and rows not in the list keep
            // their values.
            for (int index = 0; index < dgvOrderList.Rows.Count; index++)
            {
                foreach (var order in orderList)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[index].Cells["colOrderId"].Value) == order.Id)
                    {
                        // Every cell write is guarded by _allColumns, because indexing a column
                        // the grid does not have would throw.
                        if (_allColumns.Contains("logisticsCompany"))
                        {
                            dgvOrderList.Rows[index].Cells["logisticsCompany"].Value = order.Logisticscompany;
                        }
                        if (_allColumns.Contains("logisticsNo"))
                        {
                            dgvOrderList.Rows[index].Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        if (_allColumns.Contains("isLogisticsPrinted"))
                        {
                            // Islogisticsprinted 0 gives the not-printed label; any other value
                            // gives the printed label.
                            dgvOrderList.Rows[index].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("logisticsPrintTime"))
                        {
                            // An unset DateTime formats as 0001-01-01 00:00:00, so the Contains
                            // test catches its year text and the cell is left blank.
                            dgvOrderList.Rows[index].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (_allColumns.Contains("printCount"))
                        {
                            dgvOrderList.Rows[index].Cells["printCount"].Value = order.PrintCount;
                        }
                        //判断是否是全部，才有特殊颜色区别
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                        {
                            // Colouring happens only when the order-state filter is 0. The
                            // DGVBackColor setting picks the target: ALL or empty paints the whole
                            // row, SingleFirst only the first cell, and SinglePrint only the
                            // isLogisticsPrinted cell when that column exists. Any other value
                            // leaves colours as they were. Not-printed orders get RGB
                            // (241,186,186) and printed ones get (187,227,116).
                            string backgroundColor = ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            if (backgroundColor == "ALL" || string.IsNullOrEmpty(backgroundColor))
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[index].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[index].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (backgroundColor == "SingleFirst")
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[index].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[index].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (backgroundColor == "SinglePrint")
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[index].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[index].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                            }
                        }
                        // The row's Tag is replaced with the reloaded order, so later reads of
                        // Tag, such as GetSelectedOrder taking the Id from it, see the refreshed
                        // object.
                        dgvOrderList.Rows[index].Tag = order;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 【批量编辑卖家备忘信息】
        /// </summary>
        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        /// <summary>
        /// Aborts on voided orders or a null id list, then passes the ids to OnBatchEditSellerNote;
        /// the grid is not refreshed here.
        /// </summary>
        private void BatchEditSellerRemark()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> SelectedOrdersIdList = GetSelectCode();
            if (SelectedOrdersIdList == null)
                return;
            OrderListPresenter.OnBatchEditSellerNote(SelectedOrdersIdList);
        }

        /// <summary>
        /// 【批量修改发货人信息】
        /// </summary>
        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// Runs the same two guards before handing the ids to OnBatchEditSalerInfo; no grid refresh
        /// follows.
        /// </summary>
        private void BatchEditSenderInfo()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> SelectedOrdersIdList = GetSelectCode();
            if (SelectedOrdersIdList == null)
                return;
            OrderListPresenter.OnBatchEditSalerInfo(SelectedOrdersIdList);
        }

        /// <summary>
        /// 【标记打印快递单】
        /// </summary>
        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The database state is written first, then the selected rows are relabelled. The
            // relabel runs only when the update succeeded.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        /// <summary>
        /// 【标记未打印快递单】
        /// </summary>
        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        /// <summary>
        /// Relabels only the rows selected right now, and only if the isLogisticsPrinted column is
        /// shown. It therefore relies on the selection being unchanged since
        /// UpdateLogistiscNoOrDeliveryState saved the state.
        /// </summary>
        public void UpdateDgvLogisticsPrintState(string StrState)
        {
            for (int index = 0; index < dgvOrderList.Rows.Count; index++)
            {
                if (dgvOrderList.Rows[index].Selected)
                {
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        dgvOrderList.Rows[index].Cells["isLogisticsPrinted"].Value = StrState;
                    }
                }
            }
        }

        /// <summary>
        /// 【标记已打印发货单】
        /// </summary>
        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        /// <summary>
        /// 【标记未打印发货单】
        /// </summary>
        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }

        /// <summary>
        /// Delivery-note counterpart of UpdateDgvLogisticsPrintState, writing to isDeliveryPrinted
        /// instead.
        /// </summary>
        public void UpdateDgvDeliveryPrintState(string StrState)
        {
            for (int index = 0; index < dgvOrderList.Rows.Count; index++)
            {
                if (dgvOrderList.Rows[index].Selected)
                {
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        dgvOrderList.Rows[index].Cells["isDeliveryPrinted"].Value = StrState;
                    }

                }
            }
        }

        /// <summary>
        /// Result of the latest UpdateLogistiscNoOrDeliveryState call. The four mark handlers read
        /// it right after that call to decide whether to relabel the grid.
        /// </summary>
        private bool _printStateSaved;

        /// <summary>
        ///更新快递状态或发货单状态
        /// </summary>
        private void UpdateLogistiscNoOrDeliveryState(bool isPrinted, bool isLogistisc)
        {
            // Cleared first, so every early return (voided orders, no selection) leaves the flag
            // false and the caller skips the relabel.
            _printStateSaved = false;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改快递单打印状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> SelectedOrdersIdList = GetSelectCode();
            if (SelectedOrdersIdList == null)
                return;
            // With print-state filter -1 the outcome is reported in a message box; for any other
            // filter value the same presenter call runs silently. isPrinted picks the target
            // state, and isLogistisc picks the courier-slip flag (true) or the delivery-note flag
            // (false).
            if (cmbPrintState.SelectedValue.ToString() == "-1")
            {
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(SelectedOrdersIdList, isPrinted, isLogistisc);
                if (_printStateSaved)
                {
                    XtraMessageBox.Show("设置订单打印状态成功！");
                }
                else
                {
                    XtraMessageBox.Show("设置订单打印状态失败！");
                }
            }
            else
            {
                _printStateSaved = OrderListPresenter.SetLogistiscOrDeliveryPrintState(SelectedOrdersIdList, isPrinted, isLogistisc);
            }
        }

        /// <summary>
        /// 刷新快递单或者发货单打印状态列
        /// </summary>
        /// <param name="orderIdList">要刷新的订单Id集合</param>
        /// <param name="isPrinted">打印标记</param>
        /// <param name="isLogistisc">是否修改的快递单打印状态</param>
        public void RefreshPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            //已打印  未打印 快递单
            if (isLogistisc)
            {
                // For courier slips, marking printed hands the ids to BatchDeleteRefresh under
                // filter 0 or 2, and marking not printed does so under 3 or 1. Example: filter "2"
                // with isLogistisc true and isPrinted true takes this first branch. Any other
                // combination leaves the grid alone.
                if ((((cmbPrintState.SelectedValue.ToString() == "0") || (cmbPrintState.SelectedValue.ToString() == "2")) && isPrinted))
                {
                    BatchDeleteRefresh(orderIdList);
                }
                //未打印 已打印 快递单
                else if (((cmbPrintState.SelectedValue.ToString() == "3") || (cmbPrintState.SelectedValue.ToString() == "1")) && (!isPrinted))
                {
                    BatchDeleteRefresh(orderIdList);
                }
            }
            else
            {
                // The delivery-note pairing differs: marking printed refreshes under filter 0 or
                // 1, and marking not printed under 3 or 2.
                if (((cmbPrintState.SelectedValue.ToString() == "0") || (cmbPrintState.SelectedValue.ToString() == "1")) && (isPrinted))
                {
                    BatchDeleteRefresh(orderIdList);
                }
                else if (((cmbPrintState.SelectedValue.ToString() == "3") || (cmbPrintState.SelectedValue.ToString() == "2")) && (!isPrinted))
                {
                    BatchDeleteRefresh(orderIdList);
                }
            }
        }

        /// <summary>
        /// 【标记已发货】
        /// </summary>
        private void tsSetListOrderGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods(true);
        }

        /// <summary>
        /// Passes the selected ids to SetDeliveryState with true and, on success, reloads the whole
        /// list through SearchData rather than editing rows.
        /// </summary>
        private void BatchSendGoods(bool IsDelivery)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Here the ids come from GetSelectedRows, which reads colOrderId directly and shows
            // its own prompt when nothing is selected.
            IList<int> datBillOrderList = GetSelectedRows();
            if (datBillOrderList == null)
                return;
            if (OrderListPresenter.SetDeliveryState(datBillOrderList, true))
            {
                XtraMessageBox.Show("设置订单发货状态成功！");
                SearchData();
            }
            else
            {
                XtraMessageBox.Show("设置订单发货状态失败！");
            }
        }

        /// <summary>
        /// Collects colOrderId from every selected row through DataConvert.ToInt. After prompting
        /// the user, it returns null rather than an empty list, so callers only test for null.
        /// </summary>
        private IList<int> GetSelectedRows()
        {
            List<int> list = new List<int>();
            foreach (DataGridViewRow item in dgvOrderList.Rows)
            {
                if (item.Selected)
                {
                    list.Add(DataConvert.ToInt(item.Cells["colOrderId"].Value));
                }
            }
            if (list.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return list;
        }

        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> lists = new List<Bill_order>();
            IList<int> intList = GetSelectCode();
            // A null or empty id list ends the handler silently.
            if (intList == null || intList.Count < 1) return;
            foreach (int int1 in intList)
            {
                // Ids that resolve to no order are dropped, so the prompt below appears only when
                // none of them resolved.
                Bill_order order = OrderListPresenter.GetBillOrderById(int1);
                if (order != null)
                {
                    lists.Add(order);
                }
            }
            if (lists == null || lists.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            // The surviving orders are sent with the fixed argument 2.
            OrderListPresenter.SendSmsMessage(lists, 2);
        }

        /// <summary>
        /// 【批量评价】
        /// </summary>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        private void BatchEovalute()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int state = 0; //订单状态
            int appraiseState = 0; //是否已评价
            int orderQueryID = 0; //订单编号
            IList<int> orderQueryIDList = new List<int>();
            int sellerEvaluate = 0;
            // The check uses the grid's SelectedRows directly, not GetSelectCode.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Only rows with state 3 and appraisal state 0 or 1 qualify; every other row just
            // increments sellerEvaluate, which is passed along with the ids. Example: two rows
            // with state 3 and appraisal 0 plus one row with state 2 give two ids and
            // sellerEvaluate 1.
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                state = DataConvert.ToInt(row.Cells["colSate"].Value);
                appraiseState = DataConvert.ToInt(row.Cells["colAppraiseState"].Value);
                if (state == 3)
                {
                    //买家已作评价 卖家未做评价 未作评价
                    if (appraiseState == 0 || appraiseState == 1)
                    {
                        orderQueryID = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                        orderQueryIDList.Add(orderQueryID);
                        continue;
                    }
                }
                sellerEvaluate++;
            }
            // If no row qualified, the presenter is not called.
            if (orderQueryIDList.Count == 0)
            {
                XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }
            OrderListPresenter.OnBatchTradeRateItem(sellerEvaluate, orderQueryIDList);
        }

        /// <summary>
        /// 【发货情况查询】
        /// </summary>
        private void tsBatchCheckOrderDelivery_Click(object sender, EventArgs e)
        {
            // The delivery-status lookup reuses the re-download path.
            ReDownloadSelectedOrder();
        }

        /// <summary>
        /// GetSelectedOrder runs under the progress bar and returns only selected orders that have
        /// a Type 2 or 3 message. An empty list therefore means either no selection or no
        /// address-change record. On success, SearchData reloads the grid after the presenter's
        /// address confirmation.
        /// </summary>
        private void tsTradeAddress_Click(object sender, EventArgs e)
        {
            IList<Bill_order> list =
                ExcuteUseProgessBar.Excute("加载订单数据", GetSelectedOrder) as IList<Bill_order>;
            if (list.Count > 0)
            {
                OrderListPresenter.EditAddressConfirm(list);
                SearchData();
            }
            else
            {
                XtraMessageBox.Show("未选择订单或选择的订单中没有地址变更的数据!");
            }
        }

        /// <summary>
        /// Progress-bar worker whose arguments are ignored. For each selected row it reloads the
        /// order by the Id in the row's Tag and looks up its bill_RefundMsg of Type 2 or 3 by order
        /// code. It then overlays the receiver, new-address and encrypted/index fields from that
        /// message. Rows with no such message are left out of the result.
        /// </summary>
        public object GetSelectedOrder(params object[] obj)
        {
            IList<Bill_order> lists = new List<Bill_order>();
            for (int index = 0; index < dgvOrderList.Rows.Count; index++)
            {
                if (dgvOrderList.Rows[index].Selected)
                {
                    Bill_order order =
                        OrderListPresenter.GetBillOrderById((dgvOrderList.Rows[index].Tag as Bill_order).Id);
                    bill_RefundMsg refundMsg = OrderListPresenter.GetMsgByWhere(" ordercode={0}  and (Type=2 or Type=3) ",
                        order.Ordercode);
                    if (refundMsg != null)
                    {
                        order.Receivername = refundMsg.Name;
                        order.Receivermobile = refundMsg.Tel;
                        order.Receiverphone = refundMsg.Tel;
                        order.Receiverdistrict = refundMsg.Receiverdistrict;
                        order.Receiverstreetaddress = refundMsg.Receiverstreetaddress;
                        order.NewName = refundMsg.NewName;
                        order.Newtel = refundMsg.NewTel;
                        order.NewReceiverdistrict = refundMsg.NewReceiverdistrict;
                        order.NewReceiverdistrictid = refundMsg.NewReceiverdistrictid;
                        order.NewReceiverstreetaddress = refundMsg.NewReceiverstreetaddress;
                        //订单加密数据
                        order.EncryptReceiverName = refundMsg.EncryptReceiverName;
                        order.IndexReceiverName = refundMsg.IndexReceiverName;
                        order.EncryptReceiverPhone = refundMsg.EncryptReceiverPhone;
                        order.IndexReceiverPhone = refundMsg.IndexReceiverPhone;
                        order.EncryptReceiverAddress = refundMsg.EncryptReceiverAddress;
                        order.IndexReceiverAddress = refundMsg.IndexReceiverAddress;
                        lists.Add(order);
                    }
                }
            }
            return lists;
        }

        /// <summary>
        /// 重新下载选定的订单
        /// </summary>
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            ReDownloadSelectedOrder();
        }

        #region 重新下载订单

        /// <summary>
        /// Builds a semicolon-separated order-code list from the selected rows and downloads the
        /// orders for one shop; a row from a different colOrderShopId aborts the whole action.
        /// Example: codes A and B from shop 9 give "A;B;", which is trimmed to "A;B", and
        /// DownloadOrder receives ("A;B", 9, true).
        /// </summary>
        public void ReDownloadSelectedOrder()
        {
            int m_Sid = 0;
            string orderCode = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    // A null cell contributes an empty code followed by a separator.
                    orderCode += row.Cells["orderCode"].Value?.ToString() + ";";
                    if (m_Sid == 0)
                    {
                        m_Sid = DataConvert.ToInt(row.Cells["colOrderShopId"].Value);
                    }
                    else if (m_Sid != 0 && m_Sid != DataConvert.ToInt(row.Cells["colOrderShopId"].Value))
                    {
                        XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                        return;
                    }
                }
            }
            else
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return;
            }
            orderCode = orderCode.TrimEnd(new char[1] { ';' });

            // If every selected row had an empty code, the trimmed string is empty and neither the
            // download nor the reload happens.
            if (orderCode.Length > 0)
            {
                OrderListPresenter.DownloadOrder(orderCode, m_Sid, true);
                SearchData();
            }
        }

        #endregion 重新下载订单

        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // LogOrderQuery._isExport is a static flag. It is cleared before the export view opens
            // and read after ShowExportView returns, and the export log is written only when it is
            // then true.
            LogOrderQuery._isExport = false;

            List<int> idsList = new List<int>();
            IList<Bill_order> lists = new List<Bill_order>();
            // Each log model carries only the colOrderId text in Ordercode plus the row's shop id.
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                var orderString = DataConvert.ToString(row.Cells["colOrderId"].Value);
                idsList.Add(DataConvert.ToInt(orderString));
                var model = new Bill_order();
                model.Ordercode = orderString;
                model.Shopid = DataConvert.ToInt(row.Cells["colOrderShopId"].Value);
                lists.Add(model);
            }
            // The id list reaches the export view in the reverse of the SelectedRows enumeration
            // order.
            idsList.Reverse();
            OrderListPresenter.ShowExportView(idsList);

            if (LogOrderQuery._isExport)
            {
                // Cleared again before logging, so the flag does not carry over to the next
                // export.
                LogOrderQuery._isExport = false;
                //如果点击的是导出，进行打单日志记录
                LogOrderQuery log = new LogOrderQuery();
                log.antispamStartThread(lists, JALDATRO.Request.AntispamOrderQueryRequest.OperationType.EXPORT);
            }
        }

        #region 20200514回收抖音电子面单号

        /// <summary>
        /// Recalls DY waybill numbers after three checks, each rejecting the whole selection if any
        /// order fails. Every order must have a Logisticsno, the PrintedShopId text must not be
        /// empty, and no Logisticsprinttmpname may contain the network-account marker. The user
        /// then confirms before CancelDYWaybill is called.
        /// </summary>
        private void tsCancelDYWaybillCode_Click(object sender, EventArgs e)
        {
            //获取选中的打单记录
            bool isCanCancel = true;
            bool isWBPrint = false;
            bool hasWBPrintWL = false;
            IList<Bill_order> list = GetSelectedOrder();
            if (list == null || list.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择要回收的电子面单！");
                return;
            }

            // isCanCancel ends false as soon as one order has an empty Logisticsno; the reset to
            // true inside the loop only holds while every order so far had a number.
            foreach (Bill_order order in list)
            {
                //如果该订单没有打印记录的话 则不允许回收电子面单号
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    isCanCancel = false;
                    break;
                }
                isCanCancel = true;
            }
            if (!isCanCancel)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            // An order whose PrintedShopId text is empty flags the batch as ordinary printing,
            // which blocks the recall.
            foreach (Bill_order order in list)
            {
                //如果该订单不是打印电子面单的话 也不能执行回收电子面单号的操作
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    isWBPrint = true;
                    break;
                }
                isWBPrint = false;
            }
            if (isWBPrint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            // Any template name containing the network-account marker sends the user to the
            // separate network-account recall instead.
            foreach (Bill_order order in list)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    hasWBPrintWL = true;
                    break;
                }
            }

            if (hasWBPrintWL)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }
            // Choosing Cancel in the confirmation dialog stops the recall here.
            if (DevExpress.XtraEditors.XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                return;
            OrderListPresenter.CancelDYWaybill(list);
        }

        #endregion 20200514回收单号

        #region 20200604回收pdd电子面单号

        /// <summary>
        /// Runs the same three checks as the DY recall but shows no confirmation dialog. The
        /// CaiNiaoPrintType setting then picks the call: ByPDD calls PddWaybillDisCard with false,
        /// and ByNotPDD calls it with true. Every other value, including the default ByShop when
        /// the setting is unset, only shows a message asking the user to pick a suitable waybill in
        /// the courier-print view.
        /// </summary>
        private void tsCancelPddWaybillCode_Click(object sender, EventArgs e)
        {
            //获取选中的打单记录
            bool isCanCancel = true;
            bool isWBPrint = false;
            bool hasWBPrintWL = false;
            IList<Bill_order> list = GetSelectedOrder();
            if (list == null || list.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择要回收的电子面单！");
                return;
            }

            foreach (Bill_order order in list)
            {
                //如果该订单没有打印记录的话 则不允许回收电子面单号
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    isCanCancel = false;
                    break;
                }
                isCanCancel = true;
            }
            if (!isCanCancel)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            foreach (Bill_order order in list)
            {
                //如果该订单不是打印电子面单的话 也不能执行回收电子面单号的操作
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    isWBPrint = true;
                    break;
                }
                isWBPrint = false;
            }
            if (isWBPrint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            foreach (Bill_order order in list)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    hasWBPrintWL = true;
                    break;
                }
            }

            if (hasWBPrintWL)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }
            //判断以什么身份打印的电子面单  ByShop：以店铺打印  ByAccount：以菜鸟账户打印 ByJdAlpha：以京东Alpha打印  ByPDD：以拼多多自有账户打印 ByNotPDD:以非拼多多自有账户打印  ByDouYin：以抖音打印
            string perssion = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            //以拼多多自有平台打印的电子面单 只能沿用以前的回收方式
            if (perssion == "ByPDD")
            {
                OrderListPresenter.PddWaybillDisCard(list, false);
                return;
            }
            if (perssion == "ByNotPDD")
            {
                OrderListPresenter.PddWaybillDisCard(list, true);
                return;
            }
            else
            {
                MessageBox.Show("请先到打印快递单界面选择合适的电子面单再回收");
                return;
            }
        }

        #endregion 20200604回收pdd电子面单

        #region 20200514回收通用电子面单号

        /// <summary>
        /// Generic recall: the same three checks and confirmation as the DY recall, then a dispatch
        /// on CaiNiaoPrintType. ByShop, which is also the default when unset, calls Cancel;
        /// ByAccount calls TMSDisCard; ByJdAlpha and any other value only show a message.
        /// </summary>
        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            //获取选中的打单记录
            bool isCanCancel = true;
            bool isWBPrint = false;
            bool hasWBPrintWL = false;
            IList<Bill_order> list = GetSelectedOrder();
            if (list == null || list.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择要回收的电子面单！");
                return;
            }

            foreach (Bill_order order in list)
            {
                //如果该订单没有打印记录的话 则不允许回收电子面单号
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    isCanCancel = false;
                    break;
                }
                isCanCancel = true;
            }
            if (!isCanCancel)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }

            foreach (Bill_order order in list)
            {
                //如果该订单不是打印电子面单的话 也不能执行回收电子面单号的操作
                if (string.IsNullOrEmpty(order.PrintedShopId.ToString()))
                {
                    isWBPrint = true;
                    break;
                }
                isWBPrint = false;
            }
            if (isWBPrint)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }

            foreach (Bill_order order in list)
            {
                if (order.Logisticsprinttmpname.Contains("网点账号"))
                {
                    hasWBPrintWL = true;
                    break;
                }
            }

            if (hasWBPrintWL)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                return;
            }
            // The confirmation comes before the setting is read, so every identity, even the
            // unsupported ones, asks the user first.
            if (DevExpress.XtraEditors.XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                return;
            //判断以什么身份打印的电子面单  ByShop：以店铺打印  ByAccount：以菜鸟账户打印
            string perssion = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            if (perssion == "ByShop")
            {
                OrderListPresenter.Cancel(list);
                return;
            }
            if (perssion == "ByAccount")
            {
                OrderListPresenter.TMSDisCard(list);
                return;
            }
            if (perssion == "ByJdAlpha")
            {
                MessageBox.Show("京东平台自有打印不支持回收单号！");
                return;
            }
            else
            {
                MessageBox.Show("请先到打印快递单界面选择合适的电子面单再回收");
                return;
            }
        }

        #endregion 20200514回收单号

        #endregion 事件相关
    }
}
