/*
 * Handles the print-related menu actions of the order list. Each batch handler reads the selected
 * grid rows into Bill_order lists through GetSelectedOrderWithSort, applies checks and
 * confirmation dialogs, and hands the final list to OrderListPresenter to print or submit. After
 * printing, the orders are reloaded by order code, and the matching rows' cells are refreshed from
 * the stored data. For waybill printing, the row Tag objects and, in the pending-print view, the
 * background colours are refreshed as well. _isPringRefund must be set before BatchPrintLogistics
 * runs, because it decides whether after-sale orders are added. The mark-as-printed handlers
 * change the grid only when _printStateSaved is true after the save call.
 */
using DevExpress.XtraEditors;
using JALDATRO.Request;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace jalrero.DOUYINOrderPrint.View
{
    /// <summary>
    /// 订单列表视图
    /// </summary>
    public partial class OrderListView
    {
        #region 主菜单[打印管理]的子菜单事件


        #region zhuzhu

    

        /// <summary>
        /// 小助手提交运单号
        /// </summary>
        private void ZhuzhuExpressUpdate()
        {
            // Collects the selected rows whose Tag holds a Bill_order with a non-empty waybill
            // number and a logistics company id above zero. Selected rows that fail either test
            // are dropped without notice, so the empty-selection message also appears when rows
            // are selected but none qualify.
            IList<Bill_order> SelectOderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> ShopList = new Dictionary<int, IList<Bill_order>>();
            Bill_order Order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string OrderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);//订单编号

                    // The Tag holds the Bill_order bound to the row. The as-cast yields null for
                    // any other Tag, and the check below skips null.
                    Order = dgvOrderList.Rows[i].Tag as Bill_order;

                    //要求必须有运单号和操作物流公司ID
                    if (Order != null && !string.IsNullOrEmpty(Order.Logisticsno) && Order.Logisticscompanyid > 0)
                    {
                        SelectOderList.Add(Order);
                    }
                   
                }
            }
            if (SelectOderList == null || SelectOderList.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要提交运单号的订单");
                return;
            }
            // The limit is 10000 orders per submission. With 10001 qualifying orders the method
            // stops here with a message and submits nothing, while exactly 10000 passes.
            if (SelectOderList.Count > 10000)
            {
                XtraMessageBox.Show("每次最多只能选择10000条订单,请重新选择！");
                return;
            }

            // The presenter receives only the filtered orders, in grid row order.
            OrderListPresenter.OnStartZhuzhuExpressCheck(SelectOderList);

        }


        /// <summary>
        /// 小助手查询运单状态
        /// </summary>
        private void ZhuzhuExpressQuery()
        {
            // Uses the same selection and filtering as ZhuzhuExpressUpdate; only the
            // empty-selection message and the presenter call differ. The two loops must stay in
            // step when the qualifying rules change.
            IList<Bill_order> SelectOderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> ShopList = new Dictionary<int, IList<Bill_order>>();
            Bill_order Order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string OrderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);//订单编号

                    Order = dgvOrderList.Rows[i].Tag as Bill_order;

                    //要求必须有运单号和操作物流公司ID
                    if (Order != null && !string.IsNullOrEmpty(Order.Logisticsno) && Order.Logisticscompanyid > 0)
                    {
                        SelectOderList.Add(Order);
                    }

                }
            }
            if (SelectOderList == null || SelectOderList.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要查询物流信息的订单");
                return;
            }
            if (SelectOderList.Count > 10000)
            {
                XtraMessageBox.Show("每次最多只能选择10000条订单,请重新选择！");
                return;
            }

            // Starts the status query for the qualifying orders only.
            OrderListPresenter.OnStartZhuzhuExpressQurey(SelectOderList);

        }

        #endregion

        /// <summary>
        /// 打印日志
        /// </summary>
        private void tsPrintLog_Click(object sender, EventArgs e)
        {
            // Shows the print log for the system id currently held by SysHelper.
            OrderListPresenter.ShowPrintInfo(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 电子面单分享
        /// </summary>
        private void tsWaybillShare_Click(object sender, EventArgs e)
        {
            // The value returned by the share dialog picks the follow-up view. A value of 0 opens
            // the share list, and any other value opens ShowBeSharedView.
            int viewType = OrderListPresenter.ShowShareView();

            if (viewType == 0)
            {
                OrderListPresenter.ShowShareListView();

            }
            else
            {
                OrderListPresenter.ShowBeSharedView();
            }
        }

        //批量下载订单弹出窗口改成直接下载
        /// <summary>
        /// 批量下载订单
        /// </summary>
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            OrderListPresenter.DownloadOrder(null, 0, false);
        }

        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        /// <summary>
        /// 批量修改发件人信息
        /// </summary>
        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }


        #region 更新物流单号或发货单打印状态


        /// <summary>
        /// 标记为物流单“已打印”
        /// </summary>
        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The first argument is the printed state to save, and the second chooses the waybill
            // (true) or the delivery note (false). The grid text changes only when
            // _printStateSaved is true afterwards, so a failed save leaves the displayed state
            // untouched.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        /// <summary>
        /// 标记为物流单“未打印”
        /// </summary>
        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            // Same save with false as the state; the grid text follows only if the save reports
            // success.
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        /// <summary>
        /// 标记为发货单“已打印”
        /// </summary>
        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            // Passing false as the second argument targets the delivery-note state and its grid
            // column instead of the waybill.
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        /// <summary>
        /// 标记为发货单“未打印”
        /// </summary>
        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
        {
            // Delivery note set back to not printed, again guarded by _printStateSaved.
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }
        #endregion

        #region 批量打印【物流单】、【发货单】

        /// <summary>
        /// 打印物流单(带状态)
        /// </summary>
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            // _isPringRefund is reset here so that a previous refund print does not carry over
            // and skip the after-sale step.
            _IsPrintDZMD = true;

            _isPringRefund = false;

            // BatchPrintLogistics reads _isPringRefund to decide whether to call
            // GetAfterSaleOrders. _IsPrintDZMD is true only while the call runs.
            BatchPrintLogistics();
            _IsPrintDZMD = false;
        }

        /// <summary>
        /// 打印物流单(普通)
        /// </summary>
        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            // _isPringRefund is reset so that a previous refund print does not carry over.
            _IsPrintDZMD = true;

            _isPringRefund = false;

            // Same sequence as the status variant above; both menu entries share
            // BatchPrintLogistics.
            BatchPrintLogistics();

            _IsPrintDZMD = false;
        }

        /// <summary>
        /// 打印退款单（这是包含退款商品的订单）
        /// </summary>
        private void tsPrintRefundOrder_Click(object sender, EventArgs e)
        {
            _IsPrintDZMD = true;

            // Refund printing sets the flag to true, so BatchPrintLogistics skips
            // GetAfterSaleOrders for this run.
            _isPringRefund = true;

            BatchPrintLogistics();

            _IsPrintDZMD = false;
        }

        #region 批量打印物流单
        /// <summary>
        /// 批量打印物流单
        /// </summary>
        private void BatchPrintLogistics()
        {
            // Any abandoned order in the selection stops the whole batch before the selection is
            // read.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示",
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //已打印的快递单
            IList<Bill_order> reorderList = new List<Bill_order>();

            //获取所选中的打印订单信息
            IList<Bill_order> selectList = GetSelectedOrderWithSort(false, true, false, ref reorderList);
            // GetSelectedOrderWithSort fills reorderList through ref. A null result ends the print
            // with no message from here, while an empty list reaches the message further down.
            if (selectList == null)
            {
                return;
            }


            //不展示包含多件订单
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "DYShowNumsCountTip", "DYShowNumsCountTipValue", "true") == "true")
            {
                // Runs when the DYShowNumsCountTip setting is "true" (the default when unset) and
                // any selected order has Nums above 1. If the user answers No, both lists keep
                // only orders with Nums of 1 or less. Example: orders with Nums 1, 3 and 1 plus No
                // leave the two single-item orders.
                bool flag = false;
                foreach (var item in selectList)
                {
                    if (item.Nums > 1)
                    {
                        flag = true;
                        break;
                    }
                }

                if (flag && OrderListPresenter.ShowNumsCountTips() == DialogResult.No)
                {
                    IList<Bill_order> temSelectList = new List<Bill_order>();
                    IList<Bill_order> temReorderList = new List<Bill_order>();
                    foreach (var item in selectList)
                    {
                        if (item.Nums <= 1)//单件数才
                        {
                            temSelectList.Add(item);
                        }
                    }
                    // reorderList is filtered the same way, so both lists drop the same multi-item
                    // orders before their counts are compared later.
                    selectList = temSelectList;

                    foreach (var item in reorderList)
                    {
                        if (item.Nums <= 1)//单件数才
                        {
                            temReorderList.Add(item);
                        }
                    }
                    reorderList = temReorderList;
                }
            }


            //检查快递单是否为空
            if (selectList.Count == 0)
            {
                // Also reached when the multi-item filter removed every order.
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            foreach (Bill_order item in selectList)
            {
                // The setting is read for each order until the first order with a buyer message or
                // an order remark. There the presenter shows the message once and the loop stops.
                bool ckShowBuyerMessage = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if ((!string.IsNullOrEmpty(item.Buyermessage) || !string.IsNullOrEmpty(item.Orderremark)) && ckShowBuyerMessage)
                {

                    OrderListPresenter.showBuyerMessage();
                    break;
                }
            }

            //检查快递单是否有未付款的
            foreach (Bill_order item in selectList)
            {
                // The first order with State 0 triggers a single confirmation for the whole batch.
                // Any answer other than Yes cancels printing.
                if (item.State == 0)
                {
                    if (DialogResult.Yes != XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        return;
                    }
                    break;
                }
            }

            // Both lists are passed by ref, so these calls may replace them. They run after the
            // checks above, so orders they bring in skip the multi-item, buyer-message and unpaid
            // checks.
            GetUniteOrders(ref selectList, ref reorderList);

            if (!_isPringRefund)
            {
                GetAfterSaleOrders(ref selectList, ref reorderList);
            }


            // The emptiness check that follows guards against the list having become null or empty
            // during the preceding calls.
            OrderListPresenter.CheckMismatchEncryptOrder(selectList);

            if (selectList == null || selectList.Count == 0)
            {
                return;
            }


            //获取打印批次时间
            string printOrderCode = selectList[0].Ordercode;
            // The first order's stored PrintBatchTime is read before and after printing; MinValue
            // stands for no recorded time.
            DateTime lastPrintBatchTime = DateTime.MinValue;

            Bill_order billOrder = OrderListPresenter.GetBillOrder(printOrderCode);

            if (billOrder != null && !string.IsNullOrEmpty(billOrder.PrintBatchTime))
            {
                lastPrintBatchTime = DataConvert.ToDateTime(billOrder.PrintBatchTime);
            }


            //判断是否要重新打印之前打印过的单据
            if (reorderList.Count != selectList.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    OrderListPresenter.ShowAddressConfirm(ref selectList);
                    OrderListPresenter.PrintLogistics(selectList);
                }
                else if (reorderList.Count > 0)
                {
                    OrderListPresenter.ShowAddressConfirm(ref reorderList);
                    OrderListPresenter.PrintLogistics(reorderList);
                }
            }
            else
            {
                OrderListPresenter.ShowAddressConfirm(ref selectList);
                OrderListPresenter.PrintLogistics(selectList);
            }


            //获取打印后的批次时间
            DateTime newDateTime = DateTime.MinValue;

            Bill_order newBillOrder = OrderListPresenter.GetBillOrder(printOrderCode);

            if (newBillOrder != null && !string.IsNullOrEmpty(newBillOrder.PrintBatchTime))
            {
                newDateTime = DataConvert.ToDateTime(newBillOrder.PrintBatchTime);
            }

            // The report starts only when the first order's batch time is present after printing
            // and differs from the earlier value; it then covers the whole selectList. Example:
            // empty before and a parsed time after gives a report, while the same time twice or no
            // time after gives none.
            if (newDateTime != DateTime.MinValue && newDateTime.CompareTo(lastPrintBatchTime) != 0)
            {
                LogOrderQuery logOrderQuery = new LogOrderQuery();
                logOrderQuery.antispamStartThread(selectList, AntispamOrderQueryRequest.OperationType.PRINT);
            }


            // Reloads the selected orders by code so the grid shows the stored state after
            // printing, including any new waybill numbers.
            List<string> orderCodes = new List<string>();

            foreach (var item in selectList)
            {
                orderCodes.Add(item.Ordercode);
            }
            if (orderCodes != null && orderCodes.Count > 0)
            {
                IList<Bill_order> lstOrder = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);

               
                // Each grid row is compared by id with each reloaded order. The break at the end
                // of a match stops the inner loop, so r rows and n orders cost at most r×n
                // comparisons.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (var item in lstOrder)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == item.Id)
                        {
                            // The row's Tag is replaced by the reloaded order, so later actions
                            // such as ZhuzhuExpressUpdate read the updated waybill number and
                            // company.
                            dgvOrderList.Rows[i].Tag = item;

                            string em;

                            // Each cell is written only when its column name is in _allColumns,
                            // because the grid may not contain every column.
                            if (_allColumns.Contains("receiverPhone"))
                            {
                                em = item.Receiverphone;

                                if (!string.IsNullOrEmpty(em))
                                {
                                    // Phone values are masked with '*' through
                                    // TextHelper.ReplaceWithSpecialChar, passing 2 and 2. Empty
                                    // values are written unchanged.
                                    em = TextHelper.ReplaceWithSpecialChar(em, 2, 2, '*');
                                }
                                dgvOrderList.Rows[i].Cells["receiverPhone"].Value = em;
                            }

                            if (_allColumns.Contains("receiverMobile"))
                            {
                                em = item.Receivermobile;

                                if (!string.IsNullOrEmpty(em))
                                {
                                    em = TextHelper.ReplaceWithSpecialChar(em, 2, 2, '*');
                                }
                                dgvOrderList.Rows[i].Cells["receiverMobile"].Value = em;
                            }

                            if (_allColumns.Contains("receiverStreetAddress"))
                            {
                                string receiverStreetAddress = item.Receiverstreetaddress;

                                if (!string.IsNullOrEmpty(receiverStreetAddress))
                                {
                                    string s = receiverStreetAddress;

                                    // Masks the street address: every digit, every cased letter
                                    // and the characters 村, 镇 and 号 become '*'. Replace changes
                                    // all copies of a character at once, and the loop scans the
                                    // unchanged copy s. Example: 12号 becomes ***.
                                    for (int j = 0; j < s.Length; j++)
                                    {
                                        char q = s[j];

                                        if (char.IsNumber(q)
                                            || char.IsLower(q)
                                            || char.IsUpper(q)
                                            || q.ToString() == "村"
                                            || q.ToString() == "镇"
                                            || q.ToString() == "号")
                                        {
                                            receiverStreetAddress = receiverStreetAddress.Replace(q, '*');
                                        }
                                    }
                                }
                                dgvOrderList.Rows[i].Cells["receiverStreetAddress"].Value = receiverStreetAddress;
                            }

                            if (_allColumns.Contains("receiverDistrict"))
                            {
                                dgvOrderList.Rows[i].Cells["receiverDistrict"].Value = item.Receiverdistrict;
                            }

                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = item.Logisticscompany;
                            }

                            if (_allColumns.Contains("logisticsNo"))
                            {
                                (dgvOrderList.Rows[i].Tag as Bill_order).Logisticsno = item.Logisticsno; // 将包含运单号的Order对象向DataGridView的Rows的Tag进行赋值

                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = item.Logisticsno;
                            }

                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                // An Islogisticsprinted value of 0 shows as 未打印 (not printed), and
                                // any other value shows as 已打印 (printed).
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = item.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }

                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A print time whose formatted text contains "0001" shows as
                                // blank, which covers the default DateTime in year 0001.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value =
                                    item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                    ? "" : item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }

                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = item.PrintCount;
                            }

                            //如果当前操作状态不是待打印订单，不改变背景颜色，取消下面判断
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) != 0) break;

                            // Colouring is reached only when the order-state filter is 0; other
                            // states break out of the match above. DGVBackColor picks the target:
                            // "ALL" or unset colours the whole row, "SingleFirst" the first cell,
                            // and "SinglePrint" the isLogisticsPrinted cell if present. The first
                            // colour marks not printed and the second printed; other values leave
                            // colours as they are.
                            string colorType = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");

                            if (colorType == "ALL" || string.IsNullOrEmpty(colorType))
                            {
                                if (item.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (colorType == "SingleFirst")
                            {
                                    if (item.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                            }
                            else if (colorType == "SinglePrint" && _allColumns.Contains("isLogisticsPrinted"))
                            {
                                if (item.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }

                            // Stops scanning orders for this row after the first match.
                            break;
                        }
                    }

                }
            }
        }
        #endregion

        #region 批量打印发货单

        /// <summary>
        /// Both delivery menu entries run the same batch.
        /// </summary>
        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void BatchPrintDelivery()
        {
            // The same abandoned-order check as waybill printing stops the batch before selection.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示",
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //已打印的发货单
            IList<Bill_order> reorderList = new List<Bill_order>();

            //获取所选中的打印订单信息
            IList<Bill_order> selectList = GetSelectedOrderWithSort(true, false, false, ref reorderList);
            // The first argument differs from the waybill call; a null result ends the method with
            // no message.
            if (selectList == null)
            {
                return;
            }

            //检查发货单是否为空
            if (selectList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Delivery printing merges orders through GetUniteOrders. It does not apply the
            // multi-item, buyer-message, unpaid, after-sale or encryption steps used in
            // BatchPrintLogistics.
            GetUniteOrders(ref selectList, ref reorderList);



            //重新设置打印状态
            if (reorderList.Count != selectList.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    foreach (Bill_order item in selectList)
                    {
                        item.Isdeliveryprinted = 0;
                    }
                    OrderListPresenter.PrintDelivery(selectList);
                }
                else if (reorderList.Count > 0)
                {
                    OrderListPresenter.PrintDelivery(reorderList);
                }
            }
            else
            {
                OrderListPresenter.PrintDelivery(selectList);
            }

            List<string> orderCodes = new List<string>();

            foreach (var item in selectList)
            {
                orderCodes.Add(item.Ordercode);
            }

            // Only the delivery-printed column is refreshed; the Tag and colours stay as they are.
            // No break follows a match, so each row is compared with every reloaded order.
            IList<Bill_order> lstOrder = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (var item in lstOrder)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == item.Id)
                    {
                        if (_allColumns.Contains("isDeliveryPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value =
                                item.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                        }
                    }
                }
            }
        }
        #endregion

        #region 批量打印提货单

        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            // Bill-of-lading printing uses the same abandoned-order check and the same selection
            // arguments as delivery printing.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示",
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //已打印的发货单
            IList<Bill_order> reorderList = new List<Bill_order>();

            //获取所选中的打印订单信息
            IList<Bill_order> selectList = GetSelectedOrderWithSort(true, false, false, ref reorderList);
            if (selectList == null)
            {
                return;
            }

            IList<Bill_order> noPrinedList = new List<Bill_order>();
            // Orders with IsBillOfLoadingPrinted equal to 0 are collected. A shorter list means at
            // least one order was printed before, and the user must confirm. Example: 5 selected
            // with 3 unprinted asks, and No cancels.
            noPrinedList = BillOfLoadingNotPrented(selectList);
            //检查发货单是否为空
            if (selectList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (selectList.Count != noPrinedList.Count && DialogResult.No == XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Information))
            {
                return;
            }

            // Once confirmed, the whole selection is printed, including orders already printed
            // before.
            OrderListPresenter.BillOfLoading(selectList);
            //修改提货单打印状态
            List<string> orderCodes = new List<string>();
            foreach (var item in selectList)
            {
                orderCodes.Add(item.Ordercode);
            }
            // Reloads the orders by code to refresh only the bill-of-lading printed column,
            // comparing each row with every reloaded order.
            IList<Bill_order> lstOrder = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (var item in lstOrder)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == item.Id)
                    {
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value =
                                item.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 该方法用于打印提货单的时候，取出选中的单据中尚未打印过提货单的订单
        /// </summary>
        /// <param name="selectList"></param>
        /// <returns></returns>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            // Builds a new list in selection order and leaves the input unchanged. An empty input
            // gives an empty result.
            IList<Bill_order> noPrinedList = new List<Bill_order>();

            for (int j = 0; j < selectList.Count; j++)
            {
                if (selectList[j].IsBillOfLoadingPrinted == 0)
                {
                    noPrinedList.Add(selectList[j]);
                }
            }

            return noPrinedList;
        }

        #endregion
        #endregion

        /// <summary>
        /// 打印发货清单(带状态)
        /// </summary>
        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            // _IsPrintDZMD is true only while BatchEditTogher runs.
            _IsPrintDZMD = true;

            BatchEditTogher();
            _IsPrintDZMD = false;

        }
      

        /// <summary>
        /// 打印发货清单(普通)
        /// </summary>
        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            // Same steps as the status variant; both menu entries run BatchEditTogher with the
            // flag set.
            _IsPrintDZMD = true;

            BatchEditTogher();
            _IsPrintDZMD = false;

        }
        #endregion
    }
}
