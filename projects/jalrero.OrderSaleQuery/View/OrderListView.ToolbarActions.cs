/*
 * Handles the toolbar and context-menu actions of the order list: copying values to the clipboard,
 * deleting, voiding and restoring orders, batch printing of shipping labels, delivery notes and
 * combined prints, batch edits, and manually setting print states. Most print and edit actions
 * share one pattern: reject a selection with voided orders (DecideOrderContainsAbandonOrder) or
 * orders from several platforms (CheckMultSys), gather the selection, and hand it to
 * OrderListPresenter. Print actions then reload the printed orders by order code and write the new
 * states back into dgvOrderList. Every write to an optional grid column is guarded by _allColumns,
 * so hidden columns are skipped rather than indexed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Linq;
using DevExpress.XtraEditors;

namespace jalrero.OrderSaleQuery.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Collects the logistics number of each selected row that has one, with each value
        /// followed by ";". Rows with an empty value are skipped, so they leave no gaps. For
        /// example, rows "A1", "" and "B2" build "A1;B2;".
        /// </summary>
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            string stra = string.Empty;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
                {
                    if(!string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                    {
                        stra += row.Cells["collogisticsNo"].Value + ";";
                    }
                    
                }
            }

            // TrimEnd drops the last separator, so "A1;B2;" becomes "A1;B2". The check also keeps
            // an empty string away from Clipboard.SetText, which throws on empty text, when no
            // selected row has a number.
            if (!string.IsNullOrEmpty(stra.TrimEnd(';')))
            {
                Clipboard.SetText(stra.TrimEnd(';'));
            }
        }

        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            // Tracking is left to the presenter entirely; this handler does not read the selection
            // itself.
            OrderListPresenter.FollowLogistisc();
        }

        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            // GetSelectCode yields null when there is nothing to act on, and the handler then
            // stops without calling the presenter.
            if (ids == null)
            {
                return;
            }

            OrderListPresenter.OnBatchDeleteOrder(ids);
        }

        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            //1判断选择的订单中是否有正常的订单
            //2弹出提示框
            //3调用作废的方法进行作废
            //4作废成功以后，遍历所有选中的行，改变作废的状态，并把该行的背景改为灰色
            if (!DecideOrderContainsNormalOrder())
            {
                // Reached when DecideOrderContainsNormalOrder reports no order that is not already
                // voided. The message tells the user that all selected orders are already void and
                // need no voiding.
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }

            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }

            // The confirmation warns that voided orders can no longer be batch edited, printed,
            // shipped or rated; Cancel leaves both the database and the grid untouched.
            DialogResult result = XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" +
                                                      Environment.NewLine + "确定要作废已选中的订单？", "操作提示", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            // The presenter is called before the grid is touched, so the local state below is only
            // changed after the void request has been issued for the same ids.
            OrderListPresenter.AbandonOrder(ids);

            Bill_order bill_Order = null;
            // Mirrors the void in the grid without a reload: the bound Bill_order in each selected
            // row's Tag gets Isdelete = 1, the isDelete cell shows it, and the updated object is
            // stored back in Tag.
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                bill_Order = row.Tag as Bill_order;
                bill_Order.Isdelete = 1;
                row.Cells["isDelete"].Value = bill_Order.Isdelete;
                row.Tag = bill_Order;

                // Light gray is the visual mark of a voided row; tsRecoveryOrder_Click removes it
                // again by restoring the alternating row colours.
                row.DefaultCellStyle.BackColor = Color.LightGray;
            }

        }

        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            // The reverse guard of voiding: restoring only makes sense when at least one selected
            // order is voided.
            if (!DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }

            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }

            DialogResult result = XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" +
                                                      Environment.NewLine + "确定要恢复已作废的订单？", "操作提示", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }

            // Like voiding, the presenter call comes first, and then each selected row's Tag and
            // isDelete cell are reset to Isdelete = 0.
            OrderListPresenter.RecoveryOrder(ids);

            Bill_order bill_Order = null;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                bill_Order = row.Tag as Bill_order;
                bill_Order.Isdelete = 0;
                row.Cells["isDelete"].Value = bill_Order.Isdelete;
                row.Tag = bill_Order;

                // Restores the striped background by the row's position in the whole grid, not in
                // the selection: rows 0, 2, 4 get defaultColorForFirst and rows 1, 3, 5 get
                // defaultColorForSecond.
                if (dgvOrderList.Rows.IndexOf(row) % 2 == 0)
                {
                    row.DefaultCellStyle.BackColor = defaultColorForFirst;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = defaultColorForSecond;
                }
            }
        }

        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        /// <summary>
        /// 批量打印快递单
        /// </summary>
        private void BatchPrintLogistics()
        {
            // The two guards run before any selection is read, so a mixed selection is rejected
            // before any dialog or print job starts.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            // Every print must use orders from a single platform; a selection that spans platforms
            // is refused with a notice.
            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            IList<Bill_order> printedOrders = new List<Bill_order>();
            // The three flags pick the shipping-label mode of GetSelectedOrderWithSort (delivery,
            // logistics, combined). The helper also fills printedOrders through ref, and its size
            // is compared with orders below. A null result skips the whole print.
            IList<Bill_order> orders = GetSelectedOrderWithSort(false, true, false, ref printedOrders);

            if (orders != null)
            {
                if (orders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    return;
                }

                bool IsShowBuyerMessage;
                foreach (Bill_order orderModel in orders)
                {
                    // The setting is read again for each order, with "true" as the default, so the
                    // reminder is on unless the user has turned it off. The loop breaks after the
                    // first order with a buyer message or remark, so the reminder is shown at most
                    // once per batch.
                    IsShowBuyerMessage = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                    if (!string.IsNullOrEmpty(orderModel.Buyermessage) || !string.IsNullOrEmpty(orderModel.Orderremark))
                    {
                        if (IsShowBuyerMessage)
                        {
                            //买家留言提醒
                            OrderListPresenter.showBuyerMessage();
                            break;
                        }
                    }
                }

                //检测是否包含未付款状态
                foreach (Bill_order _temp_model in orders)
                {
                    // The first unpaid order (State 0) brings up one question. Yes breaks out and
                    // printing goes on for all orders; No returns before anything is printed.
                    if (_temp_model.State == 0)
                    {
                        if (DialogResult.Yes == XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Information))
                        {
                            break;
                        }
                        return;
                    }
                }
                //处理已打印快递单订单
                if (printedOrders.Count != orders.Count)
                {
                    // Runs only when the ref list and orders differ in size. Yes resets every
                    // order's logistics flag to NotPrint and prints all of them; No prints only
                    // the ref list, and only if it is not empty. For example, 5 orders and a ref
                    // list of 3 print 5 after Yes and 3 after No. When the sizes match, all orders
                    // are printed without asking.
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information))
                    {
                        foreach (Bill_order orderModel in orders)
                        {
                            orderModel.Islogisticsprinted = (int)Enum_LogisticsPrintState.NotPrint;
                        }
                        OrderListPresenter.PrintLogistics(orders);
                    }
                    else
                    {
                        if (printedOrders.Count > 0)
                        {
                            OrderListPresenter.PrintLogistics(printedOrders);
                        }
                    }
                }
                else
                {
                    OrderListPresenter.PrintLogistics(orders);
                }

                //处理订单列表中的订单数据
                IList<string> orderIds = new List<string>();
                // Order codes of the whole selection are collected, whichever subset was actually
                // printed, so every selected row gets its state refreshed.
                foreach (Bill_order orderModel in orders)
                {
                    orderIds.Add(orderModel.Ordercode);
                }
                if (orderIds != null && orderIds.Count > 0)
                {
                    // Reloads the orders from the presenter so that the grid shows the logistics
                    // company, number and print time assigned during printing, rather than the
                    // values held before it.
                    IList<Bill_order> orderNew = OrderListPresenter.GetOrderListByOrderCodes(orderIds);

                    // Matches each grid row to a reloaded order through the colOrderId cell
                    // against Bill_order.Id. The cost is rows times orders, and the break below
                    // stops the inner scan at the first match.
                    for (int iCur = 0; iCur < dgvOrderList.Rows.Count; iCur++)
                    {
                        foreach (Bill_order orderNewModel in orderNew)
                        {
                            int orderDatabaseId = DataConvert.ToInt(dgvOrderList.Rows[iCur].Cells["colOrderId"].Value);
                            if (orderDatabaseId == orderNewModel.Id)
                            {
                                if (_allColumns.Contains("logisticsCompany"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["logisticsCompany"].Value = orderNewModel.Logisticscompany;
                                }
                                if (_allColumns.Contains("logisticsNo"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["logisticsNo"].Value = orderNewModel.Logisticsno;
                                }
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["isLogisticsPrinted"].Value =
                                            orderNewModel.Islogisticsprinted == 0 ? "未打印" : "已打印";
                                }
                                if (_allColumns.Contains("logisticsPrintTime"))
                                {
                                    // A print time that was never set formats as "0001-01-01
                                    // 00:00:00", and the "0001" test turns it into an empty cell.
                                    // Any real time is shown in that same format.
                                    dgvOrderList.Rows[iCur].Cells["logisticsPrintTime"].Value =
                                        orderNewModel.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? ""
                                        : orderNewModel.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void BatchPrintDelivery()
        {
            // Delivery-note printing follows the same guard, selection, re-print prompt and
            // refresh steps as shipping labels, without the buyer-message and unpaid-order checks.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            IList<Bill_order> printedOrders = new List<Bill_order>();
            // The first flag selects the delivery-note mode of GetSelectedOrderWithSort.
            IList<Bill_order> orders = GetSelectedOrderWithSort(true, false, false, ref printedOrders);

            if (orders != null)
            {
                if (orders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    return;
                }

                //处理已打印发货单订单
                if (printedOrders.Count != orders.Count)
                {
                    // Yes clears Isdeliveryprinted on every selected order before printing them
                    // all, so already printed notes are printed again.
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information))
                    {
                        foreach (Bill_order orderModel in orders)
                        {
                            orderModel.Isdeliveryprinted = (int)Enum_LogisticsPrintState.NotPrint;
                        }
                        OrderListPresenter.PrintDelivery(orders);
                    }
                    else
                    {
                        if (printedOrders.Count > 0)
                        {
                            OrderListPresenter.PrintDelivery(printedOrders);
                        }
                    }
                }
                else
                {
                    OrderListPresenter.PrintDelivery(orders);
                }

                //处理订单列表中的订单数据
                IList<string> orderIds = new List<string>();
                foreach (Bill_order orderModel in orders)
                {
                    orderIds.Add(orderModel.Ordercode);
                }
                if (orderIds != null)
                {
                    // Only the delivery print-state column is refreshed here, and only for rows
                    // whose colOrderId matches a reloaded order's Id.
                    IList<Bill_order> orderNew = OrderListPresenter.GetOrderListByOrderCodes(orderIds);

                    for (int iCur = 0; iCur < dgvOrderList.Rows.Count; iCur++)
                    {
                        foreach (Bill_order orderNewModel in orderNew)
                        {
                            int orderDatabaseId = DataConvert.ToInt(dgvOrderList.Rows[iCur].Cells["colOrderId"].Value);
                            if (orderDatabaseId == orderNewModel.Id)
                            {
                                if (_allColumns.Contains("isDeliveryPrinted"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["isDeliveryPrinted"].Value =
                                        orderNewModel.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                                }
                            }
                        }
                    }
                }
            }
        }

        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// 批量打印套打
        /// </summary>
        private void BatchEditTogher()
        {
            // The combined print prints the delivery note and the shipping label in one job, with
            // the same guards as the single prints.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            IList<Bill_order> printedOrders = new List<Bill_order>();
            // The third flag selects the combined mode of GetSelectedOrderWithSort.
            IList<Bill_order> orders = GetSelectedOrderWithSort(false, false, true, ref printedOrders);
            if (orders != null)
            {
                if (orders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    return;
                }

                //处理已打印过快递单、快递单、提货单订单
                if (printedOrders.Count != orders.Count)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        // A confirmed re-print clears both the delivery and the logistics flags,
                        // because the combined print outputs both documents.
                        foreach (Bill_order orderModel in orders)
                        {
                            orderModel.Isdeliveryprinted = (int)Enum_LogisticsPrintState.NotPrint;
                            orderModel.Islogisticsprinted = (int)Enum_LogisticsPrintState.NotPrint;
                        }
                        OrderListPresenter.PrintDeliveryAndLogistics(orders);
                    }
                    else
                    {
                        if (printedOrders.Count > 0)
                        {
                            OrderListPresenter.PrintDeliveryAndLogistics(printedOrders);
                        }
                    }
                }
                else
                {
                    OrderListPresenter.PrintDeliveryAndLogistics(orders);
                }

                //处理订单列表中的订单数据
                IList<string> orderIds = new List<string>();
                foreach (Bill_order orderModel in orders)
                {
                    orderIds.Add(orderModel.Ordercode);
                }
                if (orderIds != null)
                {
                    IList<Bill_order> orderNew = OrderListPresenter.GetOrderListByOrderCodes(orderIds);

                    for (int iCur = 0; iCur < dgvOrderList.Rows.Count; iCur++)
                    {
                        foreach (Bill_order orderNewModel in orderNew)
                        {
                            int orderDatabaseId = DataConvert.ToInt(dgvOrderList.Rows[iCur].Cells["colOrderId"].Value);
                            if (orderDatabaseId == orderNewModel.Id)
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["isLogisticsPrinted"].Value =
                                        orderNewModel.Islogisticsprinted == 0 ? "未打印" : "已打印";
                                }
                                // The bill-of-loading state is refreshed as well, though it is not
                                // reset above; its value comes from the reloaded order.
                                if (_allColumns.Contains("isBillOfLoadingPrinted"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["isBillOfLoadingPrinted"].Value =
                                        orderNewModel.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                                }
                                if (_allColumns.Contains("isDeliveryPrinted"))
                                {
                                    dgvOrderList.Rows[iCur].Cells["isDeliveryPrinted"].Value =
                                        orderNewModel.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                                }
                                break;
                            }
                        }

                    }
                }
            }
        }

        private void tsPrintSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnPrintSet();
        }

        private void tsManageLogistics_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnShipTemplateManage();
        }

        private void tsManagerDelivery_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
        }

        private void tsManagerSender_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }

        private void tsProductShortName_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }

        private void tsColumnVisableSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnColumnShowSetting();
        }

        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            // The splitter is set again on every paint, so the lower panel stays 250 pixels
            // high, even after the user drags the splitter or resizes the control, whenever the
            // container is tall enough for that.
            int distance = splitContainerForAll.Height - 250;
            // The new distance is applied only when it lies between Panel1MinSize and Height minus
            // Panel2MinSize and SplitterWidth, because the control rejects values outside that
            // range. For example, with Height 600, both minimum sizes 25 and SplitterWidth 4, the
            // distance 350 lies within 25..571 and is applied; with Height 260 it would be 10 and
            // is skipped.
            if (distance >= splitContainerForAll.Panel1MinSize &&
                distance <= splitContainerForAll.Height - splitContainerForAll.Panel2MinSize - splitContainerForAll.SplitterWidth)
            {
                splitContainerForAll.SplitterDistance = distance;
            }
        }

        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // Works on the current product row, not on the selection, and copies nothing when
            // there is no current row or the product name is empty.
            if (dgvOrderProduct.CurrentRow == null)
            {
                return;
            }
            string str = DataConvert.ToString(dgvOrderProduct.CurrentRow.Cells["colProductName"].Value);
            if (!string.IsNullOrEmpty(str))
            {
                Clipboard.SetText(str);
            }
        }

        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 批量修改快递配置
        /// </summary>
        private void BatchEditPrintInfo()
        {
            // Batch editing of print settings uses the same voided-order and platform guards as
            // printing. It passes the presenter the selection as a dictionary from
            // GetSelectCodeAndSysId rather than a flat id list.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }


            var selectedDictionary = GetSelectCodeAndSysId();
            if (selectedDictionary == null)
            {
                return;
            }


            OrderListPresenter.OnBatchEditPrintInfo(selectedDictionary);
        }

        /// <summary>
        /// Walks every grid row in display order and, for each selected one, reads colSysId as the
        /// dictionary key and colOrderId as the order id to store. Cell values go through
        /// DataConvert.ToInt.
        /// </summary>
        private Dictionary<int, List<int>> GetSelectCodeAndSysId()
        {
            Dictionary<int,List<int>> selectedDictionary=new Dictionary<int, List<int>>();
            var values = new List<int>();
            int sysId;
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    sysId = DataConvert.ToInt(row.Cells["colSysId"].Value);
                    if (selectedDictionary.ContainsKey(sysId))
                    {
                        selectedDictionary[sysId].Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                    }
                    else
                    {
                        values.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                        selectedDictionary.Add(sysId, values);
                    }
                }
            }
            
            // values gets an id on the first selected row, so a count below 1 means no row is
            // selected. The user is then told to choose orders first, and null is returned, which
            // callers treat as a signal to stop.
            if (values.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }

            return selectedDictionary;
        }

        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        /// <summary>
        /// Batch seller-note editing: the same two guards, then the presenter receives the
        /// dictionary built by GetSelectCodeAndSysId.
        /// </summary>
        private void BatchEditSellerRemark()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            var selectedDictionary = GetSelectCodeAndSysId();
            if (selectedDictionary == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSellerNote(selectedDictionary);
        }

        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// Sender-info editing uses the same guards but passes the flat id list from GetSelectCode
        /// instead of the dictionary.
        /// </summary>
        private void BatchEditSenderInfo()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                return;
            }

            if (CheckMultSys())
            {
                XtraMessageBox.Show("选择的订单中包含有不同平台的订单，请选择同一平台的订单打印", "操作提示", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSalerInfo(ids);
        }

        /// <summary>
        /// 快递单打印状态列更新
        /// </summary>
        public void UpdateDgvLogisticsPrintState(string StrState)
        {
            // Writes the given text into the logistics print-state cell of every selected row. It
            // does not reload from the database, so it only mirrors a state that has already been
            // saved.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected && _allColumns.Contains("isLogisticsPrinted"))
                {
                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
                }
            }
        }

        /// <summary>
        /// 显示列表中选择订单 发货单打印状态列更新模板
        /// </summary>
        public void UpdateDgvDeliveryPrintState(string StrState)
        {
            // The delivery-note counterpart of UpdateDgvLogisticsPrintState, writing the text into
            // the isDeliveryPrinted column of selected rows.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected && _allColumns.Contains("isDeliveryPrinted"))
                {
                    dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
                }
            }
        }

        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The first argument says printed (true) or not printed (false); the second picks
            // logistics (true) or delivery (false). The four handlers cover the four combinations.
            UpdateLogistiscNoOrDeliveryState(true, true);
            // The grid text is changed only when _printStateSaved is set after the save call, so a
            // failed or cancelled save leaves the displayed state as it was.
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }

        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            // Does the same as tsDeleteOrder_Click: a null id list stops here, otherwise the
            // presenter performs the batch delete.
            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }

            OrderListPresenter.OnBatchDeleteOrder(ids);
        }

        private void btnFollowLogistic_Click(object sender, EventArgs e)
        {
            // Only switches to the express-query tab; any query is started there.
            TabControl.SelectedTabPage = tabExpressQuery;
        }

        /// <summary>
        /// 调用系统默认浏览器打开指定URL。
        /// </summary>
        /// <param name="url"></param>
        public static void OpenUrlUseDefaultBrowser(String url)
        {
            // Tries three launch paths in turn: the browser command registered for http, then
            // IEXPLORE.EXE, then the shell opening the URL directly.
            try
            {
                //从注册表中读取默认浏览器可执行文件路径
                string key = @"http\shell\open\command";
                RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(key, false);
                if(registryKey != null)
                {
                    // Reads the default (unnamed) value of
                    // HKEY_CLASSES_ROOT\http\shell\open\command, which holds the command line that
                    // opens http links.
                    Object obj = registryKey.GetValue(null, null);
                    if(obj != null)
                    {
                        // Splitting on double quotes takes the first quoted token as the program
                        // path. For example, "\"C:\\b\\app.exe\" -- \"%1\"" splits into "",
                        // "C:\\b\\app.exe", and so on, so strs[1] is the path. A command with no
                        // quotes yields fewer than two parts and falls through to the IEXPLORE.EXE
                        // fallback.
                        string[] strs = obj.ToString().Split('\"');
                        String appPath = string.Empty;
                        if (strs.Length >= 2)
                        {
                            appPath = strs[1];
                            Process.Start(appPath, url);
                            return;
                        }
                    }
                }
                //如果从注册表读取浏览器路径失败，则使用以下方式启动浏览器
                Process.Start(new ProcessStartInfo("IEXPLORE.EXE", url));
            }
            catch (Win32Exception)
            {
                // Only a Win32Exception from the attempts above, such as a program that cannot be
                // found, leads here; other exceptions reach the caller. The shell-based
                // Process.Start is the final attempt, and its failure is swallowed, so the call
                // then does nothing visible.
                try
                {
                    Process.Start(url);
                }
                catch (Exception)
                {

                }
            }
        }


        /// <summary>
        /// Returns the preOrderEntity field as it stands, without reloading or copying it.
        /// </summary>
        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            return preOrderEntity;
        }
    }
}
