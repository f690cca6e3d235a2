/*
 * Runs the three batch print actions of the order grid: courier slips, delivery notes and combined
 * printing. Each action gets two lists from GetSelectedOrderWithSort: the selected orders, and a
 * second list filled through a ref argument that the filter methods document as the unprinted
 * orders. Every filter shown here removes the same orders from both lists, and the merge step
 * takes both by ref. That keeps their sizes comparable when the user is later asked about
 * reprinting. After the presenter prints, each action reloads the printed orders by order code and
 * writes their fields, colours and Tag back into the matching grid rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using System.Drawing;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.Common;
using jalrero.OrderCommon.Common.PublicControl;

namespace jalrero.OrderPrint.View
{
    /// <summary>
    /// 订单管理显示界面
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        #region 订单展示内部动作处理器

        /// <summary>
        /// 批量打印快递单
        /// </summary>
        private void BatchPrintLogistics()
        {
            // The bottom-sheet option is switched off in the user config before any check, so it
            // is reset even when the method returns early.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");

            //检测选择的订单中是否有作废订单，有则弹出提示,并返回
            if (DecideOrderContainsAbandonOrder())
            {
                // A voided order aborts the whole batch instead of being filtered out like the
                // later cases; nothing below runs.
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。",
                  "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            IList<Bill_order> sel_nums_orderlist = new List<Bill_order>();
            // The three flags differ between the courier, delivery and combined actions. The call
            // returns the selection and fills sel_nums_orderlist with the second list that every
            // later step trims in step with it.
            var selectedOrders = GetSelectedOrderWithSort(false, true, false, ref sel_nums_orderlist);

            // Only a notice is shown here, and nothing in this method removes orders based on
            // _orderListNoMs. It is checked before the null test, so the notice can appear even
            // when the selection comes back null.
            if (_orderListNoMs != null && _orderListNoMs.Count > 0)
            {
                XtraMessageBox.Show("选择的订单中存在收货信息不全的订单将会自动过滤，请注意查看！",
                                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // A null selection ends silently, while an empty one gets a prompt. Null is tested
            // first so Count is never read on a null list.
            if (selectedOrders == null)
            {
                return;
            }
            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //剔除偏远地区的订单
            RemoveRemoteArea(ref selectedOrders, ref sel_nums_orderlist);

            // The buyer-message setting is read once per order and defaults to true. The first
            // order with a buyer message or a remark opens the presenter's message view once and
            // stops the loop. With the setting false, no order triggers it.
            foreach (var item in selectedOrders)
            {
                var isshow = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if ((!String.IsNullOrEmpty(item.Buyermessage) || !String.IsNullOrEmpty(item.Orderremark)) & isshow)
                {
                    OrderListPresenter.showBuyerMessage();
                    break;
                }
            }

            //需要过滤的未付款订单
            var noPayOrder = new List<Bill_order>();
            foreach (var item in selectedOrders)
            {
                // State 0 puts an order on the unpaid list. The orders are gathered first so the
                // question is asked once for the whole batch.
                if (item.State == 0)
                {
                    noPayOrder.Add(item);
                }
            }

            if (noPayOrder.Count > 0)
            {
                // Yes keeps unpaid orders in both lists. No removes each one from both lists, so
                // the later size comparison still holds.
                if (XtraMessageBox.Show
                   ("选择的数据中存在待付款订单,可能会影响送货上门服务，是否继续打印？  \r\n\r\n 是: 继续打印不过滤  \r\n\r\n 否: 过滤未付款订单 ", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    foreach (var item in noPayOrder)
                    {
                        selectedOrders.Remove(item);
                        sel_nums_orderlist.Remove(item);
                    }
                }
            }

            //天猫直送与非天猫直送订单是不能同时打印的
            var hasTmallDeliverOrder = false;
            var hasNonTmallDeliverOrder = false;
            var nonTmallDeliverOrder = new List<Bill_order>();
            // TmallDelivery equal to 1 counts as direct delivery and any other value as not.
            // Example: values 1, 0, 0 set both flags and leave two orders in nonTmallDeliverOrder.
            foreach (var selectedOrderItem in selectedOrders)
            {
                if (selectedOrderItem.TmallDelivery == 1) //是天猫直送
                {
                    hasTmallDeliverOrder = true;
                }
                else
                {
                    hasNonTmallDeliverOrder = true;
                    nonTmallDeliverOrder.Add(selectedOrderItem);
                }
            }

            // Only a mixed selection is filtered; an all-direct or all-non-direct selection passes
            // unchanged. On a mix, both locals are replaced by new lists holding only non-direct
            // orders. The direct ones then have to be printed in a batch of their own.
            if (hasTmallDeliverOrder && hasNonTmallDeliverOrder)
            {
                XtraMessageBox.Show("选择的订单中包含天猫直送订单，为避免出现问题将自动过滤此类型订单，请稍后选择全部直送订单进行打印。",
                  "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                selectedOrders = nonTmallDeliverOrder;

                var nonTmallNotPrinted = new List<Bill_order>();
                foreach (var item in sel_nums_orderlist)
                {
                    if (item.TmallDelivery != 1)
                    {
                        nonTmallNotPrinted.Add(item);
                    }
                }
                sel_nums_orderlist = nonTmallNotPrinted;
            }

            //合并发货单
            GetUniteOrders(ref selectedOrders, ref sel_nums_orderlist);

            //检查是否有售后订单
            if (_isCheckRefund)
            {
                // The two-argument overload passes true for saving after-sale orders. The
                // prescription-order filter also runs inside that call, so it only applies when
                // _isCheckRefund is set.
                GetAfterSaleOrders(ref selectedOrders, ref sel_nums_orderlist);
            }

            //检查是否有过滤已发货订单的选项
            if (_isSendRefund)
            {
                // Orders the presenter reports as already shipped are removed only when
                // _isSendRefund is set.
                GetSendGoodsOrders(ref selectedOrders, ref sel_nums_orderlist);
            }

            #region 淘宝打印时，如果商品数量大于1，提示是否继续直接打印

            // The comparison is an exact string match, so any stored value other than the text
            // "true" turns the item-count prompt off.
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "TaoBaoShowNumsCountTip", "TaoBaoShowNumsCountTipValue", "true") == "true")
            {
                var existGoodsLargeThanOne = false;//是否存在商品数量大于1的订单

                foreach (var item in selectedOrders)
                {
                    if (item.Nums > 1)
                    {
                        existGoodsLargeThanOne = true;
                        break;
                    }
                }

                if (existGoodsLargeThanOne)
                {
                    var newSelectedOrders = new List<Bill_order>();
                    var newPrintedOrders = new List<Bill_order>();

                    // The prompt appears only when at least one order has Nums above 1. Answering
                    // No keeps the orders with Nums of 1 or less in both lists; any other answer
                    // leaves both lists unchanged. Example: Nums 1, 3, 1 leaves two orders.
                    if (OrderListPresenter.ShowNumsCountTips() == System.Windows.Forms.DialogResult.No)//不打印
                    {
                        foreach (var item in selectedOrders)
                        {
                            if (item.Nums <= 1)
                            {
                                newSelectedOrders.Add(item);
                            }
                        }

                        selectedOrders = newSelectedOrders;

                        foreach (var item in sel_nums_orderlist)
                        {
                            if (item.Nums <= 1)
                            {
                                newPrintedOrders.Add(item);
                            }
                        }
                        sel_nums_orderlist = newPrintedOrders;
                    }
                }
            }
            #endregion

            //根据已打印和未打印的订单来区分处理
            if (sel_nums_orderlist.Count != selectedOrders.Count)
            {
                // Differing sizes mean some selected orders are missing from the second list. Yes
                // prints the whole selection; No prints only the second list, and prints nothing
                // when it is empty. Example: with five selected and three in the second list, No
                // prints three.
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的快递单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    OrderListPresenter.PrintLogistics(selectedOrders);
                }
                else if (sel_nums_orderlist.Count > 0)
                {
                    OrderListPresenter.PrintLogistics(sel_nums_orderlist);
                }
            }
            else
            {
                // With equal sizes no question is asked and the whole filtered selection is
                // printed.
                OrderListPresenter.PrintLogistics(selectedOrders);
            }

            //更新已打单行样式
            var orderCodes = new List<string>();  //订单编号列表
            // Rows are refreshed for the whole filtered selection, including orders skipped under
            // a No answer. The refresh uses records reloaded from the presenter by order code, not
            // the in-memory objects.
            foreach (var item in selectedOrders)
            {
                orderCodes.Add(item.Ordercode);
            }
            if (orderCodes != null && orderCodes.Count > 0)
            {
                var updOrders = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
                // A grid row is matched to a reloaded order by comparing its colOrderId cell with
                // Id. The inner loop stops at the first match, so each row takes at most one
                // order. Every cell write is guarded by _allColumns, so absent columns are
                // skipped.
                for (var i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (var item in updOrders)
                    {

                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == item.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = item.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = item.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = (item.Islogisticsprinted == 0) ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A default DateTime formats with year 0001, so an unset print
                                // time shows as an empty cell instead of that placeholder date.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            if (_allColumns.Contains("printNo"))
                            {
                                dgvOrderList.Rows[i].Cells["printNo"].Value = item.Deliveryprintno;
                            }
                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = item.PrintCount;
                            }

                            #region  行颜色
                            // Rows are recoloured only when the order-state combo's value converts
                            // to 0; in other states rows keep their current colours.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                // The colour mode picks the target. ALL paints the whole row,
                                // SingleFirst paints the first cell, and SinglePrint or an empty
                                // setting paints only the isLogisticsPrinted cell. Any other value
                                // paints nothing. Islogisticsprinted 0 selects the unprinted
                                // colour and any other value the printed one.
                                var cbxValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", ""); //判断背景颜色选择的是哪个选项
                                if (cbxValue == "ALL")   // 0:未打印 1: 已打印
                                {
                                    if (item.Islogisticsprinted == 0)  //0:未打印(红色)
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);   //未打印快递的背景颜色
                                    }
                                    else                               //1: 已打印
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);   //已打印快递的背景颜色
                                    }
                                }
                                else if (cbxValue == "SingleFirst")
                                {
                                    if (item.Islogisticsprinted == 0)  //0:未打印
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);   //未打印快递的背景颜色
                                    }
                                    else                               //1: 已打印
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);  //已打印快递的背景颜色
                                    }
                                }
                                else if (cbxValue == "SinglePrint" || string.IsNullOrEmpty(cbxValue))//分单打印
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (item.Islogisticsprinted == 0)  //0:未打印
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);   //未打印快递的背景颜色
                                        }
                                        else                               //1: 已打印
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);  //已打印快递的背景颜色
                                        }
                                    }
                                }
                            }


                            #endregion
                            // The row's Tag is replaced with the reloaded order so later actions
                            // on the row see post-print data. The break moves on to the next row.
                            dgvOrderList.Rows[i].Tag = item;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 剔除偏远地区的订单
        /// </summary>
        /// <param name="selectedOrders">已选择的订单</param>
        /// <param name="selectedOrdersNotPrented">已选择的未打印的订单</param>
        private void RemoveRemoteArea(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // Orders from both lists whose street address the remote-area check flags are gathered
            // once each. The first argument is an empty string; the filter settings come from
            // _printFilter, _specialAddress and _remoteAreaList.
            var allOrders = new List<Bill_order>();
            foreach (var item in selectedOrders)
            {
                if (AreaCheck.CheckRemoteArea("", _printFilter, _specialAddress, _remoteAreaList, item.Receiverstreetaddress))
                {
                    if (!allOrders.Contains(item))
                    {
                        allOrders.Add(item);
                    }
                }
            }
            // The second list is scanned as well, so an order that appears only there is still
            // removed.
            foreach (var item in selectedOrdersNotPrented)
            {
                if (AreaCheck.CheckRemoteArea("", _printFilter, _specialAddress, _remoteAreaList, item.Receiverstreetaddress))
                {
                    if (!allOrders.Contains(item))
                    {
                        allOrders.Add(item);
                    }
                }
            }
            // The notice appears only when something was removed; with no matches both lists stay
            // untouched.
            if (allOrders.Count > 0)
            {
                // Removal happens in a separate pass, so neither list changes while a foreach over
                // it is running.
                foreach (var item in allOrders)
                {
                    selectedOrders.Remove(item);
                    selectedOrdersNotPrented.Remove(item);
                }
                XtraMessageBox.Show("选择的订单中街道地址包含有偏远地区的订单，将会被自动过滤。",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 获得是售后订单和退款售后中订单
        /// </summary>
        /// <param name="selectedOrders">选择的订单</param>
        /// <param name="selectedOrdersNotPrented">选择的未打印订单</param>
        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // IsSaveOrder defaults to true, so the presenter is asked to save after-sale orders.
            GetAfterSaleOrders(ref selectedOrders, ref selectedOrdersNotPrented, true);
        }

        /// <summary>
        /// 获得是售后订单和退款售后中订单
        /// </summary>
        /// <param name="selectedOrders">选择的订单</param>
        /// <param name="selectedOrdersNotPrented">选择的未打印订单</param>
        /// <param name="IsSaveOrder">是否生成售后订单</param>
        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented, bool IsSaveOrder)
        {

            // The presenter query runs under a progress bar. The arguments are packed into an
            // object array and unpacked by position, so selectedOrders must stay at index 0 and
            // IsSaveOrder at index 1. A result that is not an IList<Bill_order> becomes null and
            // removes nothing.
            var result = ExcuteUseProgessBar.Excute("检测售后订单", (obj) =>
            {
                var orders = obj[0] as IList<Bill_order>;
                var isSaveOrder = (bool)obj[1];
                return OrderListPresenter.GetAfterSaleOrders(orders, isSaveOrder);
            }, new object[] { selectedOrders, IsSaveOrder }) as IList<Bill_order>;
            // Each reported order is removed from whichever list holds it, and a single notice
            // covers them all.
            if (result != null && result.Count > 0)
            {
                foreach (var item in result)
                {
                    if (selectedOrders.Contains(item))
                    {
                        selectedOrders.Remove(item);
                    }
                    if (selectedOrdersNotPrented.Contains(item))
                    {
                        selectedOrdersNotPrented.Remove(item);
                    }
                }
                // The notice points to the context-menu entry that prints without this filter. The
                // prescription filter that follows runs whether or not any after-sale orders were
                // found.
                XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。 \r\n" + "若需要打印售后订单,请选择 右键 \"打印快递单(不过滤售后订单)\"功能! ",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            //淘宝售后处方药需要过滤
            GetRx_StateSaleOrders(ref selectedOrders, ref selectedOrdersNotPrented);

        }

        /// <summary>
        /// 获得发货中订单
        /// </summary>
        /// <param name="selectedOrders">选择的订单</param>
        /// <param name="selectedOrdersNotPrented">选择的未打印订单</param>
        private void GetSendGoodsOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // The packing is the same as in the after-sale check, with the selection at obj[0]. A
            // null or non-list result leaves both lists as they are.
            var result = ExcuteUseProgessBar.Excute("检测已发货订单", (obj) =>
            {
                var orders = obj[0] as IList<Bill_order>;
                return OrderListPresenter.GetSendGoodsOrders(orders);
            }, new object[] { selectedOrders }) as IList<Bill_order>;
            if (result != null && result.Count > 0)
            {
                foreach (var item in result)
                {
                    if (selectedOrders.Contains(item))
                    {
                        selectedOrders.Remove(item);
                    }
                    if (selectedOrdersNotPrented.Contains(item))
                    {
                        selectedOrdersNotPrented.Remove(item);
                    }
                }
                XtraMessageBox.Show("选择的订单中包含已发货订单，将会被自动过滤。 \r\n" + "若需要打印已发货订单,请选择 右键 \"打印快递单(不过滤已发货订单)\"功能!",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 淘宝售后 获得buyercustom1为0或者-1的处方药处方审核订单
        /// </summary>
        /// <param name="selectedOrders"></param>
        /// <param name="selectedOrdersNotPrented"></param>
        public void GetRx_StateSaleOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // Orders whose Buyercustom1 is exactly "0" or "-1" are gathered from both lists
            // without duplicates. Null, empty or any other value passes. Example: values "1", "0"
            // and "-1" remove the second and third orders.
            var result = new List<Bill_order>();

            foreach (var sel_item in selectedOrders)
            {
                if (!String.IsNullOrEmpty(sel_item.Buyercustom1))
                {
                    if (sel_item.Buyercustom1 == "0" || sel_item.Buyercustom1 == "-1")
                    {
                        if (result.Find(order => order == sel_item) == null && !result.Contains(sel_item))
                        {
                            result.Add(sel_item);
                        }
                    }
                }
            }
            foreach (var No_item in selectedOrdersNotPrented)
            {
                if (!String.IsNullOrEmpty(No_item.Buyercustom1))
                {
                    if (No_item.Buyercustom1 == "0" || No_item.Buyercustom1 == "-1")
                    {
                        if (result.Find(order => order == No_item) == null && !result.Contains(No_item))
                        {
                            result.Add(No_item);
                        }
                    }
                }
            }

            // The orders are removed only after both scans finish, so the lists are never changed
            // while being enumerated.
            foreach (var item in result)
            {
                if (selectedOrders.Contains(item))
                {
                    selectedOrders.Remove(item);
                }
                if (selectedOrdersNotPrented.Contains(item))
                {
                    selectedOrdersNotPrented.Remove(item);
                }
            }
            // The notice is shown once after removal whenever at least one order matched.
            if (result.Count > 0)
            {
                XtraMessageBox.Show("选择的订单中包含未审核或审核未通过的处方药订单，将会被自动过滤。",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void BatchPrintDelivery()
        {
            // Delivery-note printing uses the same voided-order and selection rules as courier
            // printing. It skips the remote, unpaid, Tmall, after-sale, shipped and item-count
            // filters, and only the merge step runs before printing.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。",
                  "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> ordernos_no = new List<Bill_order>();
            // ordernos_no plays the role of the second list here, with a different flag set than
            // the courier action.
            var selectedOrders = GetSelectedOrderWithSort(true, false, false, ref ordernos_no);
            if (_orderListNoMs != null && _orderListNoMs.Count > 0)
            {
                XtraMessageBox.Show("选择的订单中存在收货信息不全的订单将会自动过滤，请注意查看！",
                                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (selectedOrders == null)
            {
                return;
            }

            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //合并发货单
            GetUniteOrders(ref selectedOrders, ref ordernos_no);
            //判断是否已打印发货单
            if (ordernos_no.Count != selectedOrders.Count)
            {
                // Yes sets Isdeliveryprinted to 0 on every selected order before printing them
                // all. orderDelivery refers to the same list, so the change lands on the objects
                // passed to PrintDelivery. No prints only ordernos_no, and prints nothing when it
                // is empty.
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    var orderDelivery = selectedOrders;
                    foreach (var item in orderDelivery)
                    {
                        item.Isdeliveryprinted = 0;
                    }
                    OrderListPresenter.PrintDelivery(selectedOrders);
                }
                else if (ordernos_no.Count > 0)
                {
                    OrderListPresenter.PrintDelivery(ordernos_no);
                }
            }
            else
            {
                // When the two sizes match, the whole selection is printed without asking.
                OrderListPresenter.PrintDelivery(selectedOrders);
            }

            //更新已打单行
            var orderCodes = new List<string>();  //订单编号列表
            // Codes come from the full selection after merging, and the reloaded records drive the
            // row refresh below.
            foreach (var item in selectedOrders)
            {
                orderCodes.Add(item.Ordercode);
            }
            //查询数据库
            var updOrders = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            //更新列表行
            for (var i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                // Rows are matched by colOrderId and Id as in courier printing, but only the
                // delivery-printed cell and the Tag change and no colours are touched. There is no
                // break, so each row is checked against every reloaded order.
                foreach (var item in updOrders)
                {
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == item.Id)
                    {
                        // The delivery-printed column is refreshed and, as in courier printing, the
                        // Tag is replaced with the reloaded order (打印快递单 saves the rows' orders).
                        if (_allColumns.Contains("isDeliveryPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = (item.Isdeliveryprinted == 0) ? "未打印" : "已打印";
                        }
                        dgvOrderList.Rows[i].Tag = item;
                    }
                }
            }
        }

        /// <summary>
        /// 套打
        /// 传入;选择的订单，是否有售后订单，发货单编号已存在的订单
        /// 输出:是否选择进行操作，选择后的订单
        /// </summary>
        private void BatchEditTogher()
        {
            // Combined printing resets the bottom-sheet setting and rejects voided orders like
            // courier printing. After that, only the merge step runs before printing.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");

            //检测选择的订单中是否有作废订单，有则弹出提示,并返回
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。",
                  "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            IList<Bill_order> sel_nums_orderlist = new List<Bill_order>();
            // Here only the third flag is set, unlike the courier and delivery actions.
            var selectedOrders = GetSelectedOrderWithSort(false, false, true, ref sel_nums_orderlist);

            if (_orderListNoMs != null && _orderListNoMs.Count > 0)
            {
                XtraMessageBox.Show("选择的订单中存在收货信息不全的订单将会自动过滤，请注意查看！",
                                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            if (selectedOrders == null)
            {
                return;
            }
            if (selectedOrders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            //合并发货单
            GetUniteOrders(ref selectedOrders, ref sel_nums_orderlist);


            //根据已打印和未打印的订单来区分处理
            if (sel_nums_orderlist.Count != selectedOrders.Count)
            {
                // Yes clears both Isdeliveryprinted and Islogisticsprinted on every selected order
                // before printing them all; orderEdit is the same list. No prints only the second
                // list, and only if it has orders.
                if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    var orderEdit = selectedOrders;
                    foreach (var item in orderEdit)
                    {
                        item.Isdeliveryprinted = 0;
                        item.Islogisticsprinted = 0;
                    }
                    OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);
                }
                else if (sel_nums_orderlist.Count > 0)
                {
                    OrderListPresenter.PrintDeliveryAndLogistics(sel_nums_orderlist);
                }
            }
            else
            {
                OrderListPresenter.PrintDeliveryAndLogistics(selectedOrders);
            }

            //列表内容更新
            var orderCodes = new List<string>();  //订单编号列表
            foreach (var item in selectedOrders)
            {
                orderCodes.Add(item.Ordercode);
            }
            //查询数据库
            var updOrders = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            //更新列表行
            for (var i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (var item in updOrders)
                {
                    // A matched row gets the logistics fields plus the bill-of-loading and
                    // delivery print status. Each write is guarded by _allColumns.
                    if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == item.Id)
                    {
                        if (_allColumns.Contains("logisticsCompany"))
                        {
                            dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = item.Logisticscompany;
                        }
                        if (_allColumns.Contains("logisticsNo"))
                        {
                            dgvOrderList.Rows[i].Cells["logisticsNo"].Value = item.Logisticsno;
                        }
                        if (_allColumns.Contains("logisticsPrintTime"))
                        {
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (_allColumns.Contains("isLogisticsPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = (item.Islogisticsprinted == 0) ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = (item.IsBillOfLoadingPrinted == 0) ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("isDeliveryPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = (item.Isdeliveryprinted == 0) ? "未打印" : "已打印";
                        }
                        if (_allColumns.Contains("logisticsPrintTime"))
                        {
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (_allColumns.Contains("printNo"))
                        {
                            dgvOrderList.Rows[i].Cells["printNo"].Value = item.Deliveryprintno;
                        }
                        if (_allColumns.Contains("printCount"))
                        {
                            dgvOrderList.Rows[i].Cells["printCount"].Value = item.PrintCount;
                        }

                        #region 行颜色
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                        {
                            var cbxValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", ""); //判断背景颜色选择的是哪个选项
                            // The colour is keyed on Islogisticsprinted only. Here an empty
                            // setting falls into the whole-row case, while courier printing treats
                            // empty like SinglePrint. Unrecognised values paint nothing.
                            if (cbxValue == "ALL" || string.IsNullOrEmpty(cbxValue))   //默认整行背景变化
                            {
                                if (item.Islogisticsprinted == 0)
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);//设置背景颜色 0：未打印 1：已打印
                                }
                            }
                            else if (cbxValue == "SingleFirst")
                            {
                                if (item.Islogisticsprinted == 0) //单号列背景变化
                                {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (cbxValue == "SinglePrint") //分单打印
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))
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
                            }
                        }
                        #endregion
                        // Tag takes the reloaded order, and the break ends the search for this
                        // row.
                        dgvOrderList.Rows[i].Tag = item;
                        break;

                    }
                }
            }
        }
        #endregion
    }
}
