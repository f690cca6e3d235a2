/*
 * Handles the order grid's right-click and batch actions: copying selected order codes or waybill
 * numbers to the clipboard, re-downloading or deleting orders, printing waybills, delivery notes
 * or both together, and batch shipping. The three print paths share one sequence. Each rejects
 * selections that contain voided orders, takes the selected and unprinted lists from
 * GetSelectedOrderWithSort, and refuses if any order is a "京仓订单". It then merges orders through
 * GetUniteOrders, asks whether already-printed orders should be reprinted, and passes a list to
 * the presenter. Finally it reloads the orders by code and writes the new values back into the
 * matching grid rows, guarded by the _allColumns set. After-sales orders are filtered inside a
 * progress-bar runner whose worker returns a three-element list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using jalrero.OrderCommon.Common.PublicControl;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Model;
using Renrafen.ToolBox.OrderWindow;
using Renrafen.ToolBox.Plugin;
using Renrafen.ToolBox.Tool;

using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

using jalrero.Common;
using jalrero.DbEntity;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;

namespace jalrero.JdOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 订单列表中的右键菜单项【复制订单编号】的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            // The codes are joined with ';'. For example, selected rows with codes A, an empty
            // cell and B build "A;B;", and the trim turns this into "A;B". Rows with an empty code
            // are skipped, and the order follows the enumeration order of SelectedRows.
            string tempValue = string.Empty;

            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dgvr in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dgvr.Cells["orderCode"].Value)))
                    {
                        tempValue += dgvr.Cells["orderCode"].Value + ";";
                    }
                }
            }
            // If no selected row had a code, the string is empty. Clipboard.SetText rejects an
            // empty string, so the clipboard is left unchanged in that case.
            if (!string.IsNullOrEmpty(tempValue.TrimEnd(';')))
            {
                Clipboard.SetText(tempValue.TrimEnd(';'));
            }
        }

        /// <summary>
        /// 订单列表中的右键菜单项【复制物流单号】的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            // Works the same way as copying order codes, but reads the "collogisticsNo" cell. Rows
            // without a waybill number add nothing.
            string tempValue = string.Empty;

            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dgvr in dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dgvr.Cells["collogisticsNo"].Value)))
                    {
                        tempValue += dgvr.Cells["collogisticsNo"].Value + ";";
                    }
                }
            }
            if (!string.IsNullOrEmpty(tempValue.TrimEnd(';')))
            {
                Clipboard.SetText(tempValue.TrimEnd(';'));
            }
        }
        /// <summary>
        /// 订单列表中的右键菜单项【物流跟踪】的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsTracklogisticsNo_Click(object sender, EventArgs e)
        {
            // The presenter decides which orders to track. The grid selection is not passed from
            // here.
            OrderListPresenter.FollowLogistisc();
        }

        /// <summary>
        /// 订单列表中的右键菜单项【重新下载订单】的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            // Unlike the copy handlers, codes are appended here without an emptiness check. Every
            // selected row adds a ';'-terminated entry.
            string orderCodes = string.Empty;
            int shopid = 0;

            if (dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dgvr in dgvOrderList.SelectedRows)
                {
                    orderCodes += dgvr.Cells["orderCode"].Value + ";";
                    // A shopid of 0 means no shop has been taken yet, so the first row whose shop
                    // id converts to a nonzero value fixes the shop for the whole batch.
                    if (shopid == 0)
                    {
                        shopid = DataConvert.ToInt(dgvr.Cells["colOrderShopId"].Value);
                    }
                    else
                    {
                        // A row from a different shop stops the whole action before any download.
                        // For example, rows from shops 3, 3 and 5 show the warning at the third
                        // row and download nothing.
                        if (shopid != 0
                            && shopid != DataConvert.ToInt(dgvr.Cells["colOrderShopId"].Value))
                        {
                            XtraMessageBox.Show("选择的订单包含多个网店，请选择同一网店下的订单下载!", "操作提示");
                            return;
                        }
                    }
                }
            }
            orderCodes = orderCodes.TrimEnd(';');
            if (orderCodes.Length > 0)
            {
                // The third argument is true here. The toolbar download passes false together with
                // no codes and shop 0.
                OrderListPresenter.DownloadOrder(orderCodes, shopid, true);
            }
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            // GetSelectCode yields integer ids, which are later resolved to orders through
            // GetOrderListByIds. A null result ends the handler silently.
            IList<int> orderCodes = GetSelectCode();
            StringBuilder sb = new StringBuilder();

            if (orderCodes == null)
            {
                return;
            }

            foreach (Bill_order order in OrderListPresenter.GetOrderListByIds(orderCodes))
            {
                // Orders with State 1 and a printed waybill are the ones the prompt describes as
                // printed but not shipped. Only these orders trigger the confirmation.
                if (order.State == 1 && order.Islogisticsprinted == 1)
                {
                    sb.Append(order.Ordercode + ",");
                }
            }

            string orderCodeShowInMsg = sb.ToString().Trim(',');
            if (!string.IsNullOrEmpty(orderCodeShowInMsg))
            {
                // Answering No cancels the deletion of every selected order, including the ones
                // that were not flagged.
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(orderCodes);
                    // The order codes are logged only on this confirmed path. The silent path logs
                    // just the time.
                    Log.WriteLog("京东平台：手动删除订单，操作时间：" + DateTime.Now.ToString() + ",删除的订单编号:" + orderCodeShowInMsg);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(orderCodes);
                Log.WriteLog("京东平台：手动删除订单，操作时间：" + DateTime.Now.ToString());
            }
        }

        private void tsbDownload_Click(object sender, EventArgs e)
        {
            // A toolbar download with no order codes, shop 0 and the flag false, unlike the
            // targeted re-download from the context menu.
            OrderListPresenter.DownloadOrder(null, 0, false);
        }

        /// <summary>
        /// Both lists are passed by ref and replaced with the lists the worker returns. The worker
        /// runs through ExcuteUseProgessBar under the caption "检测售后订单".
        /// </summary>
        private void GetLockedOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            //定义委托开始执行数据
            List<object> returnResult = ExcuteUseProgessBar.Excute("检测售后订单", AfterOrderLoading, selectedOrders, selectedOrdersNotPrented) as List<object> ;
            // The indices 0, 1 and 2 must match the order in which AfterOrderLoading adds the
            // selected list, the unprinted list and the message.
            selectedOrders = (IList<Bill_order>)returnResult[0];
            selectedOrdersNotPrented = (IList<Bill_order>)returnResult[1];
            string message = (string)returnResult[2];
            // The notice is shown after the progress bar finishes, and only when the worker found
            // locked orders.
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 售后订单处理Handle
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private object AfterOrderLoading(params object[] obj)
        {
            // obj[0] and obj[1] arrive in the order that GetLockedOrders passes them to
            // ExcuteUseProgessBar.
            List<object> returnResult = new List<object>();
            IList<Bill_order> selectedOrders = (IList<Bill_order>)obj[0];
            IList<Bill_order> selectedOrdersNotPrented = (IList<Bill_order>)obj[1];
            string message = string.Empty;
            // The presenter returns the locked (after-sales) orders among the selection. A null or
            // empty result leaves both lists unchanged and the message empty.
            IList<Bill_order> returnAfterOrders = OrderListPresenter.GetLockedOrders(selectedOrders);
            if (returnAfterOrders != null && returnAfterOrders.Count > 0)
            {
                StringBuilder LockedOrdercodes = new StringBuilder();
                foreach (Bill_order order in returnAfterOrders)
                {
                    // Remove relies on Bill_order equality. The lists are the caller's own
                    // instances, so removal changes them in place before they are handed back.
                    if (selectedOrders != null && selectedOrders.Count > 0
                        && selectedOrders.Contains(order))
                    {
                        selectedOrders.Remove(order);
                    }
                    if (selectedOrdersNotPrented != null && selectedOrdersNotPrented.Count > 0
                        && selectedOrdersNotPrented.Contains(order))
                    {
                        selectedOrdersNotPrented.Remove(order);
                    }
                    LockedOrdercodes.Append(order.Ordercode + ";");
                }
                message = "选择的订单中包含有售后订单，将会被自动过滤!";
            }
            // The order of the three elements is fixed. GetLockedOrders reads them back by
            // position.
            returnResult.Add(selectedOrders);
            returnResult.Add(selectedOrdersNotPrented);
            returnResult.Add(message);
            return returnResult;
        }

        /// <summary>
        /// 订单列表中的右键菜单项【批量打印快递单】的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            //批量打印物流单
            BatchPrintLogistics();
        }

        /// <summary>
        /// 批量打印物流单
        /// </summary>
        private void BatchPrintLogistics()
        {
            // printEnable stays false only if a "京仓订单" is found. Every other order sets it true,
            // and the first warehouse order sets it false and stops the loop. An empty selection
            // has already returned by then.
            bool printEnable = false;

            //判断订单列表中是否包含作废的订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> unPrintedOrders = new List<Bill_order>();
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            // The three flags differ per print path: (false, true, false) here, (true, false,
            // false) for delivery notes and (false, false, true) for combined printing. The key
            // holds the selected orders and the value holds the unprinted ones. Only the last
            // entry survives the loop.
            Dictionary<IList<Bill_order>, IList<Bill_order>> orderDic = GetSelectedOrderWithSort(false, true, false);
            if (orderDic != null)
            {
                foreach (var lis in orderDic)
                {
                    selectedOrders = lis.Key;
                    unPrintedOrders = lis.Value;
                }
                // If the dictionary has no entries, selectedOrders keeps its initial empty list,
                // so the user is asked to select orders.
                if (selectedOrders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                foreach (Bill_order order in selectedOrders)
                {
                    if (order.OrderTypeName == "京仓订单")
                    {
                        printEnable = false;
                        break;
                    }
                    else printEnable = true;
                }
                if (!printEnable)
                {
                    XtraMessageBox.Show("已选中订单中有京仓订单，请选择非京仓订单进行打印！");
                    return;
                }
                // Order merging runs first, then the after-sales filter, then the remote-area
                // filter. Only the waybill path applies the last two filters.
                GetUniteOrders(ref selectedOrders, ref unPrintedOrders);

                GetLockedOrders(ref selectedOrders, ref unPrintedOrders);
                RemoveRemoteArea(ref selectedOrders, ref unPrintedOrders);
                //管理买家留言
                foreach (Bill_order order in selectedOrders)
                {
                    // The setting is read on each loop pass and defaults to "true". The break
                    // means the buyer-message window opens at most once, for the first order that
                    // has a buyer message or a remark.
                    bool isShowMess = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                    if ((!string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark))
                        && isShowMess)
                    {
                        OrderListPresenter.showBuyerMessage();
                        break;
                    }
                }

                //包含已打印过的订单,询问是否重新打印,选择是则按照选择的订单送打(已打印的包含在內)
                if (unPrintedOrders.Count != selectedOrders.Count)
                {
                    //询问是否重新打印
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        // Different counts mean some selected orders were already printed. For
                        // example, with 5 selected and 3 unprinted, Yes sends all 5 and No sends
                        // the 3. No with 0 unprinted sends nothing.
                        OrderListPresenter.PrintLogistics(selectedOrders);//重新打印已打印过的订单
                    }
                    else
                    {
                        //打印未打印的订单
                        if (unPrintedOrders.Count > 0)
                        {
                            OrderListPresenter.PrintLogistics(unPrintedOrders);
                        }
                    }
                }
                else
                {
                    //打印选择的订单
                    OrderListPresenter.PrintLogistics(selectedOrders);
                }

                // The refresh covers every remaining selected order, whichever list was actually
                // printed.
                IList<string> ordercodes = new List<string>();
                foreach (Bill_order order in selectedOrders)
                {
                    ordercodes.Add(order.Ordercode);
                }

                ///Refresh
                if (ordercodes != null && ordercodes.Count > 0)
                {
                    // The orders are reloaded by code so the grid shows the waybill company,
                    // number, print time and count as stored after printing.
                    IList<Bill_order> repairOrders = OrderListPresenter.GetOrderListByOrderCodes(ordercodes);

                    // Rows are matched to reloaded orders by comparing the colOrderId cell with
                    // the order Id. This path has no break, so every reloaded order is checked for
                    // each row.
                    for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                    {
                        foreach (Bill_order order in repairOrders)
                        {
                            if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
                            {
                                // Each write is guarded by _allColumns because indexing a
                                // DataGridView cell by a column name that does not exist throws.
                                if (_allColumns.Contains("logisticsCompany"))
                                {
                                    dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                                }
                                if (_allColumns.Contains("logisticsNo"))
                                {
                                    dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                                }
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 0 ? "未打印" : "已打印");
                                }
                                if (_allColumns.Contains("logisticsPrintTime"))
                                {
                                    // An unset DateTime formats as "0001-01-01 00:00:00", so a
                                    // string containing "0001" is shown as an empty cell.
                                    dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
                                }
                                if (_allColumns.Contains("printCount"))
                                {
                                    dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
                                }
                                // Rows are recoloured only when the state filter value is 1. The
                                // combined print path colours on 0 instead. Unprinted rows get the
                                // pink (241,186,186) colour and printed rows the green
                                // (187,227,116) colour.
                                if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 1)
                                {
                                    string orderBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                    // "ALL" colours the whole row, "SingleFirst" only the first
                                    // cell, and "SinglePrint" or an empty setting only the
                                    // isLogisticsPrinted cell. In this path an empty setting falls
                                    // into the single-cell branch.
                                    if (orderBackColor == "ALL")
                                    {
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                    else if (orderBackColor == "SingleFirst")
                                    {
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }
                                    else if (orderBackColor == "SinglePrint" || string.IsNullOrEmpty(orderBackColor))
                                    {
                                        if (_allColumns.Contains("isLogisticsPrinted"))
                                        {
                                            if (order.Islogisticsprinted == 0)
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
                                // The row's Tag is set to the reloaded Bill_order object, so it
                                // matches the values just written.
                                dgvOrderList.Rows[i].Tag = order;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both lists are scanned because an unprinted order may not appear in the selected list.
        /// removeList holds each order once, and that order is then removed from both lists.
        /// </summary>
        private void RemoveRemoteArea(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            List<Bill_order> removeList = new List<Bill_order>();
            foreach (Bill_order order in selectedOrders)
            {
                // CheckRemoteArea receives an empty first argument, the shared filter fields
                // _printFilter, _specialAddress and _remoteAreaList, and the receiver's street
                // address.
                if (AreaCheck.CheckRemoteArea(string.Empty, _printFilter, _specialAddress, _remoteAreaList, order.Receiverstreetaddress) && !removeList.Contains(order))
                {
                    removeList.Add(order);
                }
            }
            foreach (Bill_order notPrintedOrder in selectedOrdersNotPrented)
            {
                if (AreaCheck.CheckRemoteArea(string.Empty, _printFilter, _specialAddress, _remoteAreaList, notPrintedOrder.Receiverstreetaddress) && !removeList.Contains(notPrintedOrder))
                {
                    removeList.Add(notPrintedOrder);
                }
            }
            if (removeList.Count > 0)
            {
                foreach (Bill_order r in removeList)
                {
                    selectedOrders.Remove(r);
                    selectedOrdersNotPrented.Remove(r);
                }
                // The notice appears only when at least one order was removed. The caller then
                // continues with the reduced lists.
                XtraMessageBox.Show("选择的订单中街道地址包含有偏远地区的订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Follows the same sequence as the waybill print, but without the after-sales and
        /// remote-area filters or the buyer-message prompt.
        /// </summary>
        private void BatchPrintDelivery()
        {
            bool printEnable = false;

            //判断订单列表中是否包含作废的订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> unPrintedOrders = new List<Bill_order>();
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> orderDic = GetSelectedOrderWithSort(true, false, false);
            if (orderDic != null)
            {
                foreach (var lis in orderDic)
                {
                    selectedOrders = lis.Key;
                    unPrintedOrders = lis.Value;
                }

                if (selectedOrders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (Bill_order order in selectedOrders)
                {
                    if (order.OrderTypeName == "京仓订单")
                    {
                        printEnable = false;
                        break;
                    }
                    else printEnable = true;
                }
                if (!printEnable)
                {
                    XtraMessageBox.Show("已选中订单中有京仓订单，请选择非京仓订单进行打印！");
                    return;
                }
                GetUniteOrders(ref selectedOrders, ref unPrintedOrders);

                //包含已打印过的订单,询问是否重新打印,选择是则按照选择的订单送打(已打印的包含在內)
                if (unPrintedOrders.Count != selectedOrders.Count)
                {
                    //询问是否重新打印
                    if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        // For a reprint, the in-memory delivery flag of every selected order is
                        // cleared before the orders are handed to the presenter.
                        foreach (Bill_order order in selectedOrders)
                        {
                            order.Isdeliveryprinted = 0;
                        }
                        OrderListPresenter.PrintDelivery(selectedOrders);//重新打印已打印过的订单
                    }
                    else
                    {
                        //打印未打印的订单
                        if (unPrintedOrders.Count > 0)
                        {
                            // Chosen when the user declines the reprint: only the unprinted orders
                            // are sent, and nothing is sent if that list is empty.
                            OrderListPresenter.PrintDelivery(unPrintedOrders);
                        }
                    }
                }
                else
                {
                    //打印选择的订单
                    OrderListPresenter.PrintDelivery(selectedOrders);
                }

                IList<string> ordercodes = new List<string>();
                foreach (Bill_order order in selectedOrders)
                {
                    ordercodes.Add(order.Ordercode);
                }

                ///Refresh
                IList<Bill_order> repairOrders = OrderListPresenter.GetOrderListByOrderCodes(ordercodes);

                // The refresh updates only the delivery-note and bill-of-loading status cells. Row
                // colour and Tag are left unchanged.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order order in repairOrders)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
                        {
                            if (_allColumns.Contains("isDeliveryPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = (order.Isdeliveryprinted == 0 ? "未打印" : "已打印");
                            }
                            if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = (order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印");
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
        /// Prints the delivery note and the waybill together, with the same checks as the other
        /// print paths and without the after-sales or remote-area filters.
        /// </summary>
        private void BatchEditTogher()
        {
            bool printEnable = false;

            //判断订单列表中是否包含作废的订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<Bill_order> unPrintedOrders = new List<Bill_order>();
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> orderDic = GetSelectedOrderWithSort(false, false, true);
            if (orderDic != null)
            {
                foreach (var lis in orderDic)
                {
                    selectedOrders = lis.Key;
                    unPrintedOrders = lis.Value;
                }
                if (selectedOrders.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                foreach (Bill_order order in selectedOrders)
                {
                    if (order.OrderTypeName == "京仓订单")
                    {
                        printEnable = false;
                        break;
                    }
                    else printEnable = true;
                }
                if (!printEnable)
                {
                    XtraMessageBox.Show("已选中订单中有京仓订单，请选择非京仓订单进行打印！");
                    return;
                }
                GetUniteOrders(ref selectedOrders, ref unPrintedOrders);
                //包含已打印过的订单,询问是否重新打印,选择是则按照选择的订单送打(已打印的包含在內)
                if (unPrintedOrders.Count != selectedOrders.Count)
                {
                    //询问是否重新打印
                    if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                    {
                        // Both printed flags are cleared in memory so the combined print treats
                        // every selected order as new.
                        foreach (Bill_order order in selectedOrders)
                        {
                            order.Isdeliveryprinted = 0;
                            order.Islogisticsprinted = 0;
                        }
                        OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);//重新打印已打印过的订单
                    }
                    else
                    {
                        //打印未打印的订单
                        if (unPrintedOrders.Count > 0)
                        {
                            OrderListPresenter.PrintDeliveryAndLogistics(unPrintedOrders);
                        }
                    }
                }
                else
                {
                    //打印选择的订单
                    OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);
                }
                IList<string> ordercodes = new List<string>();
                foreach (Bill_order order in selectedOrders)
                {
                    ordercodes.Add(order.Ordercode);
                }

                ///Refresh
                IList<Bill_order> repairOrders = OrderListPresenter.GetOrderListByOrderCodes(ordercodes);

                // This refresh writes every logistics and print-status column it finds, including
                // the bill-of-loading flag, so one pass covers both document types.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order order in repairOrders)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == order.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 0 ? "未打印" : "已打印");
                            }
                            if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = (order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印");
                            }
                            if (_allColumns.Contains("isDeliveryPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = (order.Isdeliveryprinted == 0 ? "未打印" : "已打印");
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
                            }
                            // Colouring here applies when the state filter value is 0, and an
                            // empty setting is treated like "ALL" so the whole row is coloured.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                string orderBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (orderBackColor == "ALL" || string.IsNullOrEmpty(orderBackColor))
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (orderBackColor == "SingleFirst")
                                {
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (orderBackColor == "SinglePrint")
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (order.Islogisticsprinted == 0)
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
                            // The row's Tag is set to the reloaded order. The break then stops
                            // scanning the other orders for this row, since the ids matched.
                            dgvOrderList.Rows[i].Tag = order;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ships the selected orders in one call to the presenter. Voided orders stop the action
        /// before any data is loaded.
        /// </summary>
        private void BatchSendGoods()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int shopid = 0;
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            // GetSendGoods runs under a progress bar and returns a dictionary keyed by shop id. As
            // with the print paths, only the last entry is kept.
            var orderDic = ExcuteUseProgessBar.Excute("加载数据", GetSendGoods) as Dictionary<int, IList<Bill_order>>;
            if (orderDic != null)
            {
                foreach (var lis in orderDic)
                {
                    shopid = lis.Key;
                    selectedOrders = lis.Value;
                }
                // An empty unprinted list is passed only to satisfy the signature of
                // GetLockedOrders. Only the selected orders are filtered for after-sales locks.
                IList<Bill_order> notPrintedOrders = new List<Bill_order>();
                GetLockedOrders(ref selectedOrders, ref notPrintedOrders);
                // The shop id and the filtered list go to the presenter together, so every order
                // in the call is treated as belonging to that shop.
                OrderListPresenter.OnBatchSendItem(shopid, selectedOrders);
            }
        }

    }
}
