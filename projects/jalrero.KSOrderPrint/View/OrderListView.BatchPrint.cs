/*
 * Handles the order grid's toolbar actions: deleting, voiding and restoring orders, downloading,
 * batch printing of courier slips, delivery notes or both together, and batch shipping. Each print
 * path runs the same sequence: refuse if any voided order is selected, collect the selected orders
 * plus a second list filled through a ref argument, validate, merge through GetUniteOrders, and
 * drop after-sale orders through GetRefOrders. It then asks whether already printed orders should
 * be reprinted, calls the presenter, reloads the printed orders by code and rewrites the matching
 * grid cells. Grid rows carry their Bill_order in Tag, and the void and restore handlers update
 * those entities and row colors in place rather than reloading the grid.
 */
#region
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.Common;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.OrderCommon.Common.PublicControl;
using jalrero.Tool;
using jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using DataConvert = Renrafen.CommonUtil.DataConvert;
using Log = Renrafen.CommonUtil.Log;

#endregion

namespace jalrero.KSOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        #region 表格操作

       

        /// <summary>
        /// Deletes the selected orders, asking for confirmation only when at least one of them
        /// matches the condition the inline comment describes as courier slip printed but not yet
        /// shipped.
        /// </summary>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            // A null result stops the handler before anything is fetched, deleted or logged.
            IList<int> ids = GetSelectCode();
            // Collects the codes of the orders that need the confirmation, each followed by a
            // comma.
            StringBuilder strLog = new StringBuilder();
            if (ids == null)
            {
                return;
            }
            //相对应的订单列表，用于打印操作日志
            IList<Bill_order> list = OrderListPresenter.GetOrderListByIds(ids);
            //已打印快递单，但未发货的订单
            foreach (Bill_order item in list)
            {
                // Both conditions must hold; an order with State 1 whose slip flag is 0 does not
                // trigger the prompt.
                if (item.State == 1 && item.Islogisticsprinted == 1)
                {
                    strLog.Append(item.Ordercode+",");
                }
            }
            // For orders "A1" and "B2" the builder holds "A1,B2," and the trim leaves "A1,B2";
            // with no matches the string is empty, and the unconditional delete path below runs.
            string prinedOrders = strLog.ToString().Trim(',');
            if (!string.IsNullOrEmpty(prinedOrders))
            {
                // Answering No falls through to the return below, so nothing is deleted or logged.
                if ( DialogResult.Yes == XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    // The same entity list fetched before the delete is passed to PrintLog, so the
                    // log call does not depend on reading the orders back after deletion.
                    OrderListPresenter.OnBatchDeleteOrder(ids);
                    OrderListPresenter.PrintLog(list, "10");
                    // Only this confirmed path records the affected order codes in the text log.
                    Log.WriteLog("快手平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + prinedOrders);
                }
                // Returning here keeps the unconditional delete below from running a second time
                // after the confirmed path.
                return;
            }
            // Reached only when none of the selected orders met the confirmation condition.
            OrderListPresenter.OnBatchDeleteOrder(ids);
            OrderListPresenter.PrintLog(list, "10");
            Log.WriteLog("快手平台：手动删除订单，操作时间：" + DateTime.Now);
        }

        /// <summary>
        /// Voids the selected orders in storage and then marks the same grid rows as voided without
        /// reloading the list.
        /// </summary>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            // Refuses the action when every selected order is already voided, so at least one
            // normal order must be selected.
            if (!DecideOrderContainsNormalOrder())
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return;
            }

            // Cancel leaves both storage and grid untouched; only OK continues.
            if (XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            // The storage update happens before the loop, so the grid reflects a change that has
            // already been sent to the presenter.
            OrderListPresenter.AbandonOrder(ids);
            Bill_order entity = null;
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                // Each selected row must carry a Bill_order in Tag; the entity is changed in place
                // and stored back.
                entity = dr.Tag as Bill_order;
                entity.Isdelete = 1;
                // Keeps the hidden or visible isDelete cell in step with the entity so later
                // checks on the grid see the new value.
                dr.Cells["isDelete"].Value = entity.Isdelete;
                dr.Tag = entity;
                // Light gray marks a voided row; the restore handler reverses this.
                dr.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Restores voided orders, mirroring the void handler: check, confirm, update storage, then
        /// update the rows in place.
        /// </summary>
        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            // Refuses when no selected order is voided, since there is nothing to restore.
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
            if (XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine + "确定要恢复已作废的订单？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            // Storage is updated before the grid rows, as in the void handler.
            OrderListPresenter.RecoveryOrder(ids);

            Bill_order entity = null;
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                entity = dr.Tag as Bill_order;
                entity.Isdelete = 0;
                dr.Cells["isDelete"].Value = entity.Isdelete;
                dr.Tag = entity;

                // Restores the alternating row color by position: row index 4 gets
                // defaultColorForFirst and index 5 gets defaultColorForSecond, matching whatever
                // the grid used before the row was grayed.
                if (dgvOrderList.Rows.IndexOf(dr) % 2 == 0)
                {
                    dr.DefaultCellStyle.BackColor = defaultColorForFirst;
                }
                else
                {
                    dr.DefaultCellStyle.BackColor = defaultColorForSecond;
                }
            }
        }

        /// <summary>
        /// Starts an order download through the presenter with fixed arguments; the grid is not
        /// touched here.
        /// </summary>
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            OrderListPresenter.DownloadOrder(null, 0, false);
        }

        /// <summary>
        /// Prints courier slips for the selection with the after-sale filter switched on.
        /// </summary>
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            // Clearing this flag makes BatchPrintLogistics run GetRefOrders, so after-sale orders
            // are removed before printing.
            _isPringRefund = false;
            BatchPrintLogistics();
        }

        /// <summary>
        /// 获取当前选择的数据
        /// </summary>
        /// <returns></returns>
        private Dictionary<int, IList<string>> GetSelectData()
        {
            // Groups the selected rows by shop id: rows (shop 5, "A"), (shop 5, "B") and (shop 7,
            // "C") give {5: ["A", "B"], 7: ["C"]}. An empty selection gives an empty dictionary.
            Dictionary<int, IList<string>> shopids = new Dictionary<int, IList<string>>();
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    // The cast needs the cell to hold a boxed int; the orderCode cell must be
                    // non-null for ToString.
                    int shopid = (int)dgvOrderList.Rows[i].Cells["colOrderShopId"].Value;
                    string ordercode = dgvOrderList.Rows[i].Cells["orderCode"].Value.ToString();
                    // Creates the list on the first order seen for a shop so later orders of that
                    // shop are appended to it.
                    if (!shopids.ContainsKey(shopid))
                    {
                        shopids.Add(shopid, new List<String>());
                    }

                    shopids[shopid].Add(ordercode);
                }
            }

            return shopids;
        }

        /// <summary>
        /// 过滤订单
        /// </summary>
        /// <param name="selectedOrdersNotPrented">未打印订单</param>
        /// <param name="selectedOrders">选中的订单</param>
        /// <returns>过滤后的订单</returns>
        private IList<IList<Bill_order>> GetRefOrders(IList<Bill_order> selectedOrders, IList<Bill_order> selectedOrdersNotPrented)
        {
            // The after-sale codes come from the current grid selection through GetSelectData, not
            // from the two lists passed in, so both lists are filtered against the same set of
            // codes.
            IList<string> refCodes = OrderListPresenter.CheckState(GetSelectData());
            IList<Bill_order> used = new List<Bill_order>();
            IList<Bill_order> notUsed = new List<Bill_order>();
            // Builds new lists instead of removing from the inputs, so the caller's lists are left
            // as they were; a null or empty input yields an empty list.
            if (selectedOrders != null && selectedOrders.Count > 0)
            {
                for (int i = 0; i < selectedOrders.Count; i++)
                {
                    Bill_order itemOrder = selectedOrders[i];
                    if (!refCodes.Contains(itemOrder.Ordercode))
                    {
                        used.Add(itemOrder);
                    }
                }
            }
            if (selectedOrdersNotPrented != null && selectedOrdersNotPrented.Count > 0)
            {
                for (int i = 0; i < selectedOrdersNotPrented.Count; i++)
                {
                    Bill_order itemOrder = selectedOrdersNotPrented[i];
                    if (!refCodes.Contains(itemOrder.Ordercode))
                    {
                        notUsed.Add(itemOrder);
                    }
                }
            }
            // The message reports how many codes CheckState returned, which is shown even when
            // none of them appear in the lists passed in.
            if (refCodes != null && refCodes.Count > 0)
            {
                XtraMessageBox.Show("选择的订单中包含有" + refCodes.Count + "条售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Index 0 holds the kept selected orders and index 1 the kept not-printed orders;
            // callers read them back in that order.
            return new List<IList<Bill_order>> { used, notUsed };
        }

        /// <summary>
        /// 批量打印快递单
        /// </summary>
        private void BatchPrintLogistics()
        {
            #region 获取订单
            // Cleared before printing so the check after printing reflects only what happens
            // during this run; when true, a log entry is written for the printed orders.
            SecurityLogHelper.IsPrint = false;
            // Any voided order in the selection blocks the whole batch; the user must change the
            // selection.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //当前选中的订单列表
            IList<Bill_order> selectedNotPrintedOrders = new List<Bill_order>();
            // The boolean arguments differ between the slip, delivery and combined paths, and the
            // ref list receives the selected orders not yet printed.
            IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(false, true, false, ref selectedNotPrintedOrders);
            #endregion

            #region 验证


            // A null list ends the method without a message, unlike an empty list which prompts
            // the user to select orders.
            if (selectedOrders == null)
            {
                return;
            }

            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //检查买家留言
            foreach (Bill_order itemOrder in selectedOrders)
            {
                // Reads the user setting on each pass with a default of "true", so the buyer
                // message window is enabled unless the setting says otherwise.
                bool showBuyerMessag = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));

                // The first order with a buyer message or a remark opens the presenter's message
                // window once and stops the scan.
                if ((!string.IsNullOrEmpty(itemOrder.Buyermessage) || !string.IsNullOrEmpty(itemOrder.Orderremark)) && showBuyerMessag)
                {
                    OrderListPresenter.showBuyerMessage();
                    break;
                }
            }

            //检查买家是否已付款
            foreach (Bill_order itemOrder in selectedOrders)
            {
                // The prompt text treats State 10 as unpaid; the first such order asks once, No
                // cancels the whole batch and Yes stops further checks.
                if (itemOrder.State == 10)
                {
                    if (DialogResult.Yes != XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        return;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            #endregion

            #region 合并订单

            // Both lists are passed by reference, so either may be replaced with merged orders
            // before filtering.
            GetUniteOrders(ref selectedOrders, ref selectedNotPrintedOrders);

            #endregion

            #region 处理售后订单
            // The after-sale filter only runs when the flag is false, which the slip button sets
            // before calling this method.
            if (!_isPringRefund)
            {
                IList<IList<Bill_order>> list = GetRefOrders(selectedOrders, selectedNotPrintedOrders);
                selectedOrders = list[0];
                selectedNotPrintedOrders = list[1];
            }
            #endregion

            #region 打印快递单
            // Different counts mean some selected orders were already printed, so the user chooses
            // between reprinting everything and printing only the new ones; equal counts print the
            // selection without asking.
            if (selectedNotPrintedOrders.Count != selectedOrders.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    // The count checks guard against filtering having removed every order, which
                    // would otherwise send an empty list to the presenter.
                    if (selectedOrders.Count <= 0)
                    {
                        XtraMessageBox.Show("没有需要打印的订单!");
                        return;
                    }
                    OrderListPresenter.PrintLogistics(selectedOrders);
                }
                else
                {
                    if (selectedNotPrintedOrders.Count <= 0)
                    {
                        XtraMessageBox.Show("没有需要打印的订单!");
                        return;
                    }
                    OrderListPresenter.PrintLogistics(selectedNotPrintedOrders);
                }
            }
            else
            {
                if (selectedOrders.Count <= 0)
                {
                    XtraMessageBox.Show("没有需要打印的订单!");
                    return;
                }
                OrderListPresenter.PrintLogistics(selectedOrders);
            }

            // The log entry uses selectedOrders even when only the not-printed subset was printed.
            if (SecurityLogHelper.IsPrint)
            {
                OrderListPresenter.PrintLog(selectedOrders, "8");
            }
            #endregion

            #region 更新列表
            // The grid is refreshed from a fresh read by order code, so the cells show what
            // storage holds after printing rather than the in-memory entities.
            IList<string> printedOrderCodes = new List<string> { };

            foreach (Bill_order itemOrder in selectedOrders)
            {
                printedOrderCodes.Add(itemOrder.Ordercode);
            }
            if (printedOrderCodes != null && printedOrderCodes.Count > 0)
            {
                // Each grid row is matched to a reloaded order through the colOrderId cell; the
                // break below stops the inner scan after the first match, so each row is updated
                // at most once.
                IList<Bill_order> printedOrders = OrderListPresenter.GetOrderListByOrderCodes(printedOrderCodes);

                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order itemOrder in printedOrders)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == itemOrder.Id)
                        {
                            //物流类型
                            if (_allColumns.Contains("logisticsCompany"))
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = itemOrder.Logisticscompany;

                            //物流单号
                            if (_allColumns.Contains("logisticsNo"))
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = itemOrder.Logisticsno;

                            //是否打印
                            if (_allColumns.Contains("isLogisticsPrinted"))
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = itemOrder.Islogisticsprinted == 0 ? "未打印" : "已打印";

                            //物流打印时间
                            if (_allColumns.Contains("logisticsPrintTime"))
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = !itemOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? itemOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss") : "";

                            //打印次数
                            if (_allColumns.Contains("printCount"))
                                dgvOrderList.Rows[i].Cells["printCount"].Value = itemOrder.PrintCount;

                            // Recoloring by print state only happens while the state filter has
                            // value 3; under any other filter the row colors are left unchanged.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 3)
                            {
                                // The setting chooses what gets colored: "ALL" or empty colors the
                                // whole row, "SingleFirst" only the first cell, and "SinglePrint"
                                // only the slip print cell when that column exists. Any other
                                // value recolors nothing. The first color marks not printed and
                                // the second marks printed.
                                string str = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (str == "ALL" || string.IsNullOrEmpty(str))
                                {
                                    if (itemOrder.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (str == "SingleFirst")
                                {
                                    if (itemOrder.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (str == "SinglePrint")
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (itemOrder.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                }
                            }

                            // Leaves the inner loop once the matching order has been written to
                            // this row.
                            break;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 获取订单中的售后单
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <param name="selectedOrdersNotPrented"></param>
        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // Removes every order the presenter reports as after-sale from both lists in place,
            // which works because the lists are modified directly and also passed by reference.
            // Removal relies on Contains and Remove finding the same entities that the presenter
            // returned.
            IList<Bill_order> afterSaleOrders = OrderListPresenter.GetAfterSaleOrders(selectedOrders);
            if (afterSaleOrders != null && afterSaleOrders.Count > 0)
            {
                foreach (Bill_order itemBillOrder in afterSaleOrders)
                {
                    if (selectedOrders.Contains(itemBillOrder))
                    {
                        selectedOrders.Remove(itemBillOrder);
                    }

                    if (selectedOrdersNotPrented.Contains(itemBillOrder))
                    {
                        selectedOrdersNotPrented.Remove(itemBillOrder);
                    }
                }
                // Shown only when at least one after-sale order was found, and without a count,
                // unlike GetRefOrders.
                XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void BatchPrintDelivery()
        {

            #region 获取订单
            // Delivery printing follows the same check, selection and filtering order as the slip
            // path, but always applies the after-sale filter and writes no security log.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //当前选中的订单列表
            IList<Bill_order> selectedNotPrintedOrders = new List<Bill_order>();
            // The flag pattern here asks for the delivery-note print state of each order.
            IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(true, false, false, ref selectedNotPrintedOrders);

            #endregion

            #region 验证


            if (selectedOrders == null)
            {
                return;
            }

            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            #endregion

            #region 合并订单

            GetUniteOrders(ref selectedOrders, ref selectedNotPrintedOrders);

            #endregion

            #region 处理售后订单
            // Unlike the slip path, there is no flag to skip this filter here.
            IList<IList<Bill_order>> list = GetRefOrders(selectedOrders, selectedNotPrintedOrders);
            selectedOrders = list[0];
            selectedNotPrintedOrders = list[1];
            #endregion

            #region 打印发货单
            // When some orders were printed before and the user answers Yes, the delivery flag is
            // cleared on every selected entity before printing. Answering No with no unprinted
            // orders prints nothing, and no message is shown.
            if (selectedNotPrintedOrders.Count != selectedOrders.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    foreach (Bill_order itemBillOrder in selectedOrders)
                    {
                        // Resets only the in-memory entities, which are then passed to the
                        // presenter.
                        itemBillOrder.Isdeliveryprinted = 0;
                    }
                    OrderListPresenter.PrintDelivery(selectedOrders);
                }
                else if (selectedNotPrintedOrders.Count > 0)
                {
                    OrderListPresenter.PrintDelivery(selectedNotPrintedOrders);
                }
            }
            else
            {
                // Equal counts print the whole list without checking for an empty list first, so a
                // selection reduced to zero by filtering is still passed to the presenter.
                OrderListPresenter.PrintDelivery(selectedOrders);
            }
            #endregion

            #region 更新列表
            IList<string> printedOrderCodes = new List<string> { };

            foreach (Bill_order itemOrder in selectedOrders)
            {
                printedOrderCodes.Add(itemOrder.Ordercode);
            }

            // Reloads the printed orders so the delivery print column shows the stored state; only
            // that single column is refreshed on this path.
            IList<Bill_order> printedOrders = OrderListPresenter.GetOrderListByOrderCodes(printedOrderCodes);

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order itemOrder in printedOrders)
                {
                    // This inner loop has no break, so it checks every reloaded order for each
                    // row; ids are expected to match at most once.
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == itemOrder.Id)
                    {
                        //是否打印
                        if (_allColumns.Contains("isDeliveryPrinted"))
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = itemOrder.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Starts combined printing of delivery notes and courier slips for the selection.
        /// </summary>
        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        /// <summary>
        /// 批量打印实单（发货单和快递单）
        /// </summary>
        private void BatchEditTogher()
        {
            #region 获取订单

            // Cleared so that only a print during this run causes the log entry after printing.
            SecurityLogHelper.IsPrint = false;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //当前选中的订单列表
            IList<Bill_order> selectedNotPrintedOrders = new List<Bill_order>();
            // The flag pattern here selects the combined print state for building the not-printed
            // list.
            IList<Bill_order> selectedOrders = GetSelectedOrderWithSort(false, false, true, ref selectedNotPrintedOrders);
            #endregion

            #region 验证


            if (selectedOrders == null)
            {
                return;
            }

            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            #endregion

            #region 合并订单

            GetUniteOrders(ref selectedOrders, ref selectedNotPrintedOrders);

            #endregion

            #region 处理售后订单
            // The after-sale filter always runs for combined printing.
            IList<IList<Bill_order>> list = GetRefOrders(selectedOrders, selectedNotPrintedOrders);
            selectedOrders = list[0];
            selectedNotPrintedOrders = list[1];
            #endregion

            #region 打印套打
            if (selectedNotPrintedOrders.Count != selectedOrders.Count)
            {
                // A Yes answer clears both the delivery and slip flags on every selected entity so
                // the whole selection is printed again.
                if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    foreach (Bill_order itemOrder in selectedOrders)
                    {
                        itemOrder.Isdeliveryprinted = 0;
                        itemOrder.Islogisticsprinted = 0;
                    }
                    OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);
                }
                else if (selectedNotPrintedOrders.Count > 0)
                {
                    OrderListPresenter.PrintDeliveryAndLogistics(selectedNotPrintedOrders);
                }
            }
            else
            {
                // As with delivery notes, equal counts send the list to the presenter without an
                // empty check.
                OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);
            }
            if (SecurityLogHelper.IsPrint)
            {
                OrderListPresenter.PrintLog(selectedOrders, "8");
            }
            #endregion

            #region 更新列表
            IList<string> printedOrderCodes = new List<string> { };

            foreach (Bill_order itemOrder in selectedOrders)
            {
                printedOrderCodes.Add(itemOrder.Ordercode);
            }

            // Combined printing refreshes the slip, bill of lading, delivery, print time and count
            // columns, each only when that column exists, since naming a missing column in Cells
            // throws.
            IList<Bill_order> printedOrders = OrderListPresenter.GetOrderListByOrderCodes(printedOrderCodes);

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order itemOrder in printedOrders)
                {
                    // Rows are matched by id as in the slip path, and the break below ends the
                    // scan after the first match.
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == itemOrder.Id)
                    {
                        //物流类型
                        if (_allColumns.Contains("logisticsCompany"))
                            dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = itemOrder.Logisticscompany;

                        //物流单号
                        if (_allColumns.Contains("logisticsNo"))
                            dgvOrderList.Rows[i].Cells["logisticsNo"].Value = itemOrder.Logisticsno;

                        //快递单打印
                        if (_allColumns.Contains("isLogisticsPrinted"))
                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = itemOrder.Islogisticsprinted == 0 ? "未打印" : "已打印";

                        //订单打印
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = itemOrder.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";

                        //发货单打印
                        if (_allColumns.Contains("isDeliveryPrinted"))
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = itemOrder.Isdeliveryprinted == 0 ? "未打印" : "已打印";

                        //物流打印时间
                        if (_allColumns.Contains("logisticsPrintTime"))
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = !itemOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? itemOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss") : "";

                        //发货单打印时间
                        if (_allColumns.Contains("deliveryPrintTime"))
                            dgvOrderList.Rows[i].Cells["deliveryPrintTime"].Value = !itemOrder.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? itemOrder.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss") : "";

                        //打印次数
                        if (_allColumns.Contains("printCount"))
                            dgvOrderList.Rows[i].Cells["printCount"].Value = itemOrder.PrintCount;

                        // Colors follow the same setting and state filter rules as the slip path,
                        // based only on the slip print flag.
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 3)
                        {
                            string str = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            if (str == "ALL" || string.IsNullOrEmpty(str))
                            {
                                if (itemOrder.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (str == "SingleFirst")
                            {
                                if (itemOrder.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (str == "SinglePrint")
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    if (itemOrder.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                            }
                        }

                        break;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        private void tsbBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        private void BatchSendGoods()
        {
            // Shipping refuses any selection that contains a voided order, like the print paths.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int cannotSendCount = 0;
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            // GetSendGoods runs under a progress bar; the result is cast to a dictionary whose key
            // is a count of orders that cannot be shipped and whose value is the orders to ship. A
            // result of any other type becomes null and ends the method.
            Dictionary<int, IList<Bill_order>> info = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendGoods), new object[0]) as Dictionary<int, IList<Bill_order>>;

            if (info == null)
            {
                return;
            }

            // Every entry overwrites both locals, so with several entries only the last one is
            // used; with no entries the count stays 0 and the list stays empty.
            foreach (KeyValuePair<int, IList<Bill_order>> item in info)
            {
                cannotSendCount = item.Key;
                selectedOrders = item.Value;
            }

            // After-sale orders are removed here and added to the cannot-send count, so the
            // presenter receives a total that includes them.
            selectedOrders = SendGoodsGetRefOrders(selectedOrders, ref cannotSendCount);
            OrderListPresenter.OnBatchSendItem(cannotSendCount, selectedOrders);
        }

        /// <summary>
        /// 过滤订单
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <param name="cannotSendCount"></param>
        /// <returns></returns>
        private IList<Bill_order> SendGoodsGetRefOrders(IList<Bill_order> selectedOrders, ref  int cannotSendCount)
        {
            IList<Bill_order> used = new List<Bill_order>();
            // An empty list is returned as it is, with no call to CheckState and no message.
            if (selectedOrders.Count <= 0)
            {
                return selectedOrders;
            }
            // The codes come from the grid selection, as in GetRefOrders. For three orders of
            // which one code is returned and a starting count of 2, two orders are returned and
            // the count becomes 3.
            IList<string> refCodes = OrderListPresenter.CheckState(GetSelectData());
            for (int i = 0; i < selectedOrders.Count; i++)
            {
                string itemOrder = selectedOrders[i].Ordercode;
                if (!refCodes.Contains(itemOrder))
                {
                    used.Add(selectedOrders[i]);
                }
                else
                {
                    cannotSendCount = cannotSendCount + 1;
                }
            }
            // Reports the number of codes CheckState returned, which may differ from how many
            // orders were actually dropped.
            if (refCodes != null && refCodes.Count > 0)
            {
                XtraMessageBox.Show("选择的订单中包含有" + refCodes.Count + "条售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return used;
        }
        #endregion
    }
}
