/*
 * Handles the order grid's context-menu actions: recycling and reissuing electronic waybill
 * numbers, printing split logistics labels, creating supply-chain orders, selection and clipboard
 * helpers, deleting, voiding and restoring orders, opening settings views, and logistics tracking.
 * Most handlers read the selected rows of dgvOrderList, directly or through GetSelectedOrder,
 * GetSelectedOrderWithSort or GetSelectCode. They check those rows with message boxes and then
 * pass the work to OrderListPresenter. After print, reissue or delete operations, a LogOrderQuery
 * antispam thread is started with the affected orders. Several handlers then update grid cells,
 * row colors and row.Tag in place from the returned data instead of reloading the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.DOUYINOrderPrint.Common;
using JALDATRO.Request;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 右键菜单事件

        /// <summary>
        /// Recycles the waybill numbers of the selected orders only after three gates pass in
        /// order: every order has a logistics number, every order's PrintedShopId renders as a
        /// non-empty string, and no template name contains either of the two carrier names rejected
        /// below. The user must then confirm. Each check breaks at the first failing order, so one
        /// bad order blocks the whole batch. Example: three orders where the second has an empty
        /// Logisticsno make the first loop break at it, isMailNo stays false, and the message is
        /// shown without reaching the presenter.
        /// </summary>
        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            bool isMailNo = true;
            bool isNotExist = false;
            bool iscanceldzmd = true;
            IList<Bill_order> selectOrderList = GetSelectedOrder();
            if (selectOrderList == null || selectOrderList.Count == 0)
            {
                XtraMessageBox.Show("请先选择要回收的电子面单！");
                return;
            }
            foreach (var item in selectOrderList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isMailNo = false;
                    break;
                }
                // Reassigning true on a passing item keeps the flag true; it only ends false when
                // the loop breaks on an order without a number.
                isMailNo = true;
            }
            if (isMailNo == false)
            {
                XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单取消操作！");
                return;
            }
            foreach (var item in selectOrderList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isNotExist = true;
                    break;
                }
                isNotExist = false;
            }
            if (isNotExist == true)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单取消操作！");
                return;
            }
            foreach (var item in selectOrderList)
            {
                // Substring match on the template name: a template name that contains either
                // carrier name disqualifies the whole selection. Contains is called on
                // Logisticsprinttmpname directly, so every selected order needs a template name
                // here.
                if (item.Logisticsprinttmpname.Contains("中通") || item.Logisticsprinttmpname.Contains("顺丰"))
                {
                    iscanceldzmd = false;
                    break;
                }
            }
            if (iscanceldzmd == false)
            {
                XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
                return;
            }

            // Cancel aborts; OK sends the full selection to the presenter as one batch.
            if (XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            OrderListPresenter.CancelMailNo(selectOrderList);
        }

        /// <summary>
        /// Prints logistics labels for the selected orders and then refreshes the logistics columns
        /// of those rows in place. The steps run in this order: voided orders are rejected, the
        /// sorted selection is taken, the buyer-message and unpaid-order prompts are shown, the
        /// first order's batch print time is read before and after printing to detect a new batch,
        /// and only then are the grid rows updated.
        /// </summary>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            // Marks a waybill print as running; the flag is set back to false on the last line of
            // this method.
            _IsPrintDZMD = true;
            ////检查订单中是否有作废的订单
            if (this.DecideOrderContainsAbandonOrder() == true)
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> canSearchList = new List<Bill_order>();
            // A null result returns with no message. An empty list instead tells the user to
            // select orders.
            IList<Bill_order> orderList = GetSelectedOrderWithSort(false, true, false, ref canSearchList);
            if (orderList == null)
            {
                return;
            }
            if (orderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            foreach (var item in orderList)//如果有买家留言提示买家留言
            {
                // The setting defaults to "true" when absent. The prompt appears at most once, for
                // the first order that has a buyer message or an order remark.
                bool showBuyerMessage = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
                if ((!string.IsNullOrEmpty(item.Buyermessage) || !string.IsNullOrEmpty(item.Orderremark)) && showBuyerMessage)
                {
                    OrderListPresenter.showBuyerMessage();
                    break;
                }

            }
            foreach (var item in orderList)
            {
                // State 0 is treated as unpaid here. A single confirmation covers all such orders,
                // and any answer other than Yes cancels the whole print; the break stops the
                // question from repeating.
                if (item.State == 0)
                {
                    if (DialogResult.Yes != XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        return;
                    }
                    break;
                }
            }
            // The first selected order acts as a probe: its PrintBatchTime is read before and
            // after PrintSplitLogistics, and the antispam report is sent only if the time after
            // printing is set and differs from the earlier value. Example: before is MinValue
            // (empty) and after is a real timestamp, so the report is sent; if both are equal, no
            // report.
            string code = orderList[0].Ordercode;// 选中了订单的订单号
            DateTime lasttime = DateTime.MinValue; // 当前订单打印时间
            Bill_order bo = OrderListPresenter.GetBillOrder(code);
            if (bo != null && !string.IsNullOrEmpty(bo.PrintBatchTime))
            {
                lasttime = DataConvert.ToDateTime(bo.PrintBatchTime);
            }
            OrderListPresenter.PrintSplitLogistics(orderList);
            DateTime tmptime = DateTime.MinValue; // 当前订单打印时间
            Bill_order bottmp = OrderListPresenter.GetBillOrder(code);
            if (bottmp != null && !string.IsNullOrEmpty(bottmp.PrintBatchTime))
            {
                tmptime = DataConvert.ToDateTime(bottmp.PrintBatchTime);
            }
            // Because tmptime must not be MinValue, an order whose batch time is still empty after
            // printing never triggers the report.
            if (tmptime != DateTime.MinValue && tmptime.CompareTo(lasttime) != 0)
            {
                new LogOrderQuery().antispamStartThread(orderList, AntispamOrderQueryRequest.OperationType.PRINT_BATCH);
            }

            IList<string> orderCodeList = new List<string>();
            foreach (var item in orderList)
            {
                orderCodeList.Add(item.Ordercode);
            }
            if (orderCodeList != null && orderCodeList.Count > 0)
            {
                // The current records are fetched in one call by order code, so the grid shows the
                // values stored after printing rather than the objects in orderList.
                IList<Bill_order> newOrderList = OrderListPresenter.GetOrderListByOrderCodes(orderCodeList);
                // Nested scan: each grid row is matched to a refreshed order by comparing its
                // colOrderId cell with the order's Id. Only columns present in _allColumns are
                // updated. The break after a match moves on to the next row, so each row takes at
                // most one order, and the cost grows as rows times selected orders.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order oItem in newOrderList)
                    {
                        if (DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value) == oItem.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                this.dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = oItem.Logisticscompany;
                            }

                            if (_allColumns.Contains("logisticsNo"))
                            {
                                this.dgvOrderList.Rows[i].Cells["logisticsNo"].Value = oItem.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = oItem.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }

                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // An unset print time is a default DateTime whose formatted text
                                // contains year 0001, and it is shown as an empty cell instead of
                                // that placeholder. Any other value is shown in yyyy-MM-dd
                                // HH:mm:ss form.
                                this.dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = oItem.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : oItem.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            if (_allColumns.Contains("printCount"))
                            {
                                this.dgvOrderList.Rows[i].Cells["printCount"].Value = oItem.PrintCount;
                            }
                             
                            // Colors are reapplied only when the state filter combo's value is 0.
                            // The DGVBackColor setting sets the scope: "ALL" colors the whole row,
                            // "SingleFirst" only the first cell, and "SinglePrint" or an empty
                            // setting only the print-status cell if that column exists. Any other
                            // value leaves colors untouched. In each scope the color depends on
                            // whether Islogisticsprinted is 0.
                            if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)
                            {
                                string BackColorType = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (BackColorType == "ALL")
                                {
                                    if (oItem.Islogisticsprinted == 0)
                                    {
                                        this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        this.dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (BackColorType == "SingleFirst")
                                {
                                    if (oItem.Islogisticsprinted == 0)
                                    {
                                        this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        this.dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }

                                else if (BackColorType == "SinglePrint" || string.IsNullOrEmpty(BackColorType))
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (oItem.Islogisticsprinted == 0)
                                        {
                                            this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                    }

                                }
                            }
                            // Storing the refreshed order in Tag keeps handlers that read row.Tag,
                            // such as voiding, restoring and the express checks, in step with the
                            // displayed values.
                            this.dgvOrderList.Rows[i].Tag = oItem;
                            break;
                        }
                    }
                }
            }
            _IsPrintDZMD = false;
        }

        /// <summary>
        /// Requests a replacement waybill number for the selected orders through the presenter
        /// route chosen by the CaiNiaoPrintType user setting. It then sends an antispam report if
        /// the first order's number changed. If any selected template name contains the marker text
        /// checked below, the default route is used whatever the setting says.
        /// </summary>
        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            _isPringRefund = true;
            bool isMailNo = true;
            bool isNotExist = false;
            IList<Bill_order> canSearchList = new List<Bill_order>();
            IList<Bill_order> printList = GetSelectedOrderWithSort(false, true, false, ref canSearchList);
            if (printList == null || printList.Count == 0)
            {
                return;
            }
            // systemToNO1 becomes true when any selected template name contains the marker. It
            // overrides the configured print type in the dispatch below.
            bool systemToNO1 = false;
            foreach (var item in printList)
            {
                if (item.Logisticsprinttmpname.Contains("网点账号"))
                {
                    systemToNO1 = true;
                    break;
                }
            }
            foreach (var item in printList)
            {
                if (string.IsNullOrEmpty(item.Logisticsno))
                {
                    isMailNo = false;
                    break;
                }
                isMailNo = true;
            }
            // An order whose PrintedShopId renders as an empty string stops the request for the
            // whole selection.
            foreach (var item in printList)
            {
                if (string.IsNullOrEmpty(item.PrintedShopId.ToString()))
                {
                    isNotExist = true;
                    break;
                }
                isNotExist = false;
            }
            if (isNotExist == true)
            {
                XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单重新获取单号操作！");
                return;
            }
            if (XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            // The comparison at the end reads printList[0] again, so it only sees a change if the
            // presenter call updates that same Bill_order object.
            string oldlogisticsNo = printList[0].Logisticsno;
            string caiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            // Dispatch by setting, defaulting to "ByShop": "ByShop", "ByKdn" or the template
            // marker call GetNewDzmdCode, and each other recognized value has its own presenter
            // call. The two PddWaybillNewGet branches differ only in the flag, false for "ByPDD"
            // and true for "ByNotPDD". An unrecognized value makes no call, so the number stays
            // the same and no report is sent.
            if ((caiNiaoPrintType == "ByShop" || caiNiaoPrintType == "ByKdn") || systemToNO1)
            {
                OrderListPresenter.GetNewDzmdCode(printList);
            }
            else if (caiNiaoPrintType == "ByAccount")
            {
                OrderListPresenter.TMSNewWaybillGet(printList);
            }
            else if (caiNiaoPrintType == "ByPDD")
            {
                OrderListPresenter.PddWaybillNewGet(printList, false);
            }
            else if (caiNiaoPrintType == "ByNotPDD")
            {
                OrderListPresenter.PddWaybillNewGet(printList, true);
            }
            else if (caiNiaoPrintType == "ByJdAlpha")
            {
                OrderListPresenter.GetNewAlphaDzmdCode(printList);
            }
            else if (caiNiaoPrintType == "ByMELLEDOR")
            {
                OrderListPresenter.MELLEDORNewWaybillGet(printList);
            }
            if (oldlogisticsNo != printList[0].Logisticsno)
            {
                new LogOrderQuery().antispamStartThread(printList, AntispamOrderQueryRequest.OperationType.PRINT_BATCH);
            }

        }
        /// <summary>
        /// Gathers the order ids of the selected rows and asks the presenter to create supply-chain
        /// orders. An empty return is treated as success, and any other text is shown as the error.
        /// Validation runs over every row, and errmsg is overwritten rather than added to, so only
        /// one message is shown even when several rows fail. The carrier check runs only when the
        /// logisticsCompany column exists.
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            string errmsg = string.Empty;
            IList<int> orderIdList = new List<int>();
            foreach (DataGridViewRow dr in this.dgvOrderList.SelectedRows)
            {
                if (this.dgvOrderList.Columns.Contains("logisticsCompany") && !DataConvert.ToString(dr.Cells["logisticsCompany"].Value).Contains("汇通"))
                {
                    errmsg = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                if (string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["collogisticsNo"].Value)))
                {
                    errmsg = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                // Ids are collected even for rows that fail a check, but the errmsg test below
                // stops the call before the list is used.
                orderIdList.Add(DataConvert.ToInt(dr.Cells["colOrderId"].Value));
            }
            if (!string.IsNullOrEmpty(errmsg))
            {
                XtraMessageBox.Show(errmsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            string msg = OrderListPresenter.CreateBSOrder(orderIdList);
            if (string.IsNullOrEmpty(msg))
            {

                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;

            }
            else
            {
                XtraMessageBox.Show(msg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }


        private void tsSelectAll_Click(object sender, EventArgs e)
        {
            dgvOrderList.SelectAll();
        }

        private void tsReverseSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ReverseSelect();
        }

        private void tsClearSelect_Click(object sender, EventArgs e)
        {
            dgvOrderList.ClearSelection();
        }

        /// <summary>
        /// Selects every row whose buyer-nickname cell equals the current row's, using an exact,
        /// case-sensitive string comparison. Rows with an empty nickname match one another, so a
        /// current row without a nickname selects all such rows.
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            if (dgvOrderList.CurrentRow == null)
            {
                return;
            }
            // Matching extends the current selection without clearing it.
            if (dgvOrderList.Rows.Count > 0 && dgvOrderList.CurrentRow != null)
            {
                string strNickName = DataConvert.ToString(dgvOrderList.CurrentRow.Cells["colbuyerNick"].Value);
                foreach (DataGridViewRow rw in dgvOrderList.Rows)
                {
                    if (DataConvert.ToString(rw.Cells["colbuyerNick"].Value) == strNickName)
                    {
                        rw.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Joins the order codes of the selected rows with semicolons and places them on the
        /// clipboard, in the order of the SelectedRows collection. Rows with empty codes are
        /// skipped. If no code is found nothing is set, so the clipboard keeps its old content.
        /// Example: codes A and B give "A;B" once the trailing separator is trimmed.
        /// </summary>
        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            string copyStr = string.Empty;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in this.dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["orderCode"].Value)))
                    {
                        copyStr = copyStr + dr.Cells["orderCode"].Value + ";";
                    }

                }
            }
            if (!string.IsNullOrEmpty(copyStr.TrimEnd(';')))
            {
                Clipboard.SetText(copyStr.TrimEnd(';'));
            }
        }

        /// <summary>
        /// Same as the order-code copy, but reads the collogisticsNo cell.
        /// </summary>
        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            string copyStr = string.Empty;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in this.dgvOrderList.SelectedRows)
                {
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dr.Cells["collogisticsNo"].Value)))
                    {
                        copyStr = copyStr + dr.Cells["collogisticsNo"].Value + ";";
                    }

                }
            }
            if (!string.IsNullOrEmpty(copyStr.TrimEnd(';')))
            {
                Clipboard.SetText(copyStr.TrimEnd(';'));
            }
        }

        /// <summary>
        /// Deletes the selected orders. If any of them has State 1 and a printed waybill, the user
        /// must confirm first, because deletion loses their waybill numbers, and the log entry then
        /// lists those order codes.
        /// </summary>
        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            IList<int> codeList = GetSelectCode();
            StringBuilder opOrders = new StringBuilder();
            if (codeList == null)
            {
                return;
            }

            IList<Bill_order> orderlist = OrderListPresenter.GetOrderListByIds(codeList);
            foreach (var item in orderlist)
            {
                // Only orders that are both State 1 and Islogisticsprinted 1 are collected.
                // Example: X (State 1, printed) and Y (State 0) give strOpOrders "X" after the
                // trailing comma is trimmed, so the confirmation is shown.
                if (item.State == 1 && item.Islogisticsprinted == 1)
                {
                    opOrders.Append(item.Ordercode + ",");
                }
            }
            string strOpOrders = opOrders.ToString().Trim(',');
            if (!string.IsNullOrEmpty(strOpOrders))
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(codeList);
                    Log.WriteLog("抖音平台：手动删除订单，操作时间：" + (DateTime.Now).ToString() + ",删除的订单编号:" + strOpOrders);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(codeList);
                Log.WriteLog("抖音平台：手动删除订单，操作时间：" + (DateTime.Now).ToString());
            }
            // The report uses the orders loaded before deletion, since their records are needed
            // after the presenter call.
            new LogOrderQuery().antispamStartThread(orderlist, AntispamOrderQueryRequest.OperationType.DELETULE_SINGLE);
        }

        /// <summary>
        /// Voids the selected orders. It proceeds only if at least one selected row still has
        /// isDelete 0, then asks for confirmation and calls the presenter with every id from
        /// GetSelectCode. Finally it mirrors the change on the grid without reloading: Isdelete is
        /// set on each row's Tag order and isDelete cell, and the row is greyed.
        /// </summary>
        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            //检查订单中是否有非作废的订单
            if (this.DecideOrderContainsNormalOrder() == false)
            {
                XtraMessageBox.Show("已选中的订单都是已作废的订单，不需要再次作废！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> codeList = GetSelectCode();
            if (codeList == null)
            {
                return;
            }
            if (XtraMessageBox.Show("订单作废后不可以在进行批量修改、快递单打印、发货单打印，发货、评价等操作。" + Environment.NewLine + "确定要作废已选中的订单？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }

            //批量作废订单
            OrderListPresenter.AbandonOrder(codeList);
            Bill_order order = null;
            // Each selected row must carry its Bill_order in Tag for this loop. The same object is
            // written back, so Tag and the isDelete cell agree.
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                order = row.Tag as Bill_order;
                order.Isdelete = 1;
                row.Cells["isDelete"].Value = order.Isdelete;
                row.Tag = order;
                row.DefaultCellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Returns true as soon as one selected row has an isDelete value that converts to 0. An
        /// empty selection returns false.
        /// </summary>
        public bool DecideOrderContainsNormalOrder()
        {
            bool flag = false;
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 0)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Removes the given orders from the grid through BatchDeleteRefresh unless the state
        /// filter's value is "-1"; with that filter the rows stay.
        /// </summary>
        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            if (this.cmbOrderState.SelectedValue.ToString() != "-1")
            {
                this.BatchDeleteRefresh(codeList);
            }
        }

        /// <summary>
        /// Mirrors voiding: it requires at least one voided order in the selection, asks for
        /// confirmation, calls RecoveryOrder, and then clears Isdelete on each selected row. It
        /// also restores each row's alternating background.
        /// </summary>
        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            //检查订单中是否有作废的订单
            if (this.DecideOrderContainsAbandonOrder() == false)
            {
                XtraMessageBox.Show("已选中的订单都是未作废的订单，不需要恢复！", "操作提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> codeList = GetSelectCode();
            if (codeList == null)
            {
                return;
            }
            if (XtraMessageBox.Show("已作废订单恢复后可进行批量修改、快递单打印、发货单打印、发货、评价等操作。" + Environment.NewLine + "确定要恢复已作废的订单？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            //批量恢复订单
            OrderListPresenter.RecoveryOrder(codeList);
            Bill_order order = null;
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                order = row.Tag as Bill_order;
                order.Isdelete = 0;
                row.Cells["isDelete"].Value = order.Isdelete;
                row.Tag = order;
                // Even-indexed rows get defaultColorForFirst and odd ones defaultColorForSecond,
                // which restores the stripes that the grey voided color replaced. Example: index 4
                // gets the first color, index 5 the second.
                if (this.dgvOrderList.Rows.IndexOf(row) % 2 == 0)
                {
                    row.DefaultCellStyle.BackColor = defaultColorForFirst;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = defaultColorForSecond;
                }
            }
        }

        /// <summary>
        /// Removes the given orders from the grid only when the state filter's value is "6".
        /// </summary>
        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            if (this.cmbOrderState.SelectedValue.ToString() == "6")
            {
                this.BatchDeleteRefresh(codeList);
            }
        }

        /// <summary>
        /// Copies the product name of the product grid's current row. It needs a current row and a
        /// non-null name value.
        /// </summary>
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(dgvOrderProduct.CurrentRow.Cells["colProductName"].Value.ToString());
        }

        /// <summary>
        /// This handler and the following settings handlers up to tsKdnServiceSet_Click forward
        /// directly to one presenter method, with no checks of their own.
        /// </summary>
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

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }

        private void tsManagerSender_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }

        private void tsProductShortName_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle(false);
        }

        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        /// <summary>
        /// The settings view is loaded before it is shown modally, so its contents are ready when
        /// it opens.
        /// </summary>
        private void tstipSet_Click(object sender, EventArgs e)
        {
            AllSetView allSetView = new AllSetView();
            allSetView.Load();
            allSetView.ShowDialog();
        }

        private void tsColumnVisableSetting_Click(object sender, EventArgs e) // 列设置

        {
            OrderListPresenter.OnColumnShowSetting();
        }

        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount(SysHelper.CurrSysId);
        }

        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        private void tsExpressTransferSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowExperessTransferSet();
        }


        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();
        }

        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }

        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }


        private void tsNotPddInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowNotPddSetView();
        }

        private void tsKdnServiceSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowKdnServiceView();
        }
        /// <summary>
        /// Opens the start dialog, built with false, as a modal. BtState 2 runs ExpressCheck, and
        /// any other state runs ExpressSearch.
        /// </summary>
        private void ToolSearchExpress_Click(object sender, EventArgs e)
        {
            jalrero.PDDOrderPrint.View.OnStartButtonView onStart = new jalrero.PDDOrderPrint.View.OnStartButtonView(false);
            onStart.ShowDialog();
            if (onStart.BtState == 2)
            {
                ExpressCheck(); //走自动检测
            }
            else
            {
                this.ExpressSearch();
            }
        }
        /// <summary>
        /// Collects the Tag orders of the selected rows that have State 1 and a logistics number.
        /// It rejects an empty result or more than 500 orders, then passes the rest to
        /// UpdateOrderDeliveryMessage. Afterwards it selects their rows again by matching
        /// colOrderId against each order's Id. Rows whose Tag isn't a Bill_order are skipped.
        /// </summary>
        private void ExpressCheck()
        {
            IList<Bill_order> resultOrders = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> orderDic = new Dictionary<int, IList<Bill_order>>();
            Bill_order curOrder = null;
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(this.dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    curOrder = this.dgvOrderList.Rows[i].Tag as Bill_order;
                    if (curOrder != null && curOrder.State == 1 && !string.IsNullOrEmpty(curOrder.Logisticsno))
                    {
                        resultOrders.Add(curOrder);
                    }

                }
            }
            if (resultOrders == null || resultOrders.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要检测物流的订单（待发货且已打印的订单）");
                return;
            }
            else
            {
                // The limit is inclusive: 500 orders go through, while 501 are refused and nothing
                // is sent.
                if (resultOrders.Count > 500)
                {
                    XtraMessageBox.Show("每次最多只能选择500条订单,请重新选择！");
                    return;
                }

                OrderListPresenter.UpdateOrderDeliveryMessage(resultOrders);
                //重新给DGV 上选中框
                for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order searchedOrder in resultOrders)
                    {
                        if (DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value) == searchedOrder.Id)
                        {
                            this.dgvOrderList.Rows[i].Selected = true;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Like ExpressCheck, but keeps orders whose State is anything other than 1 and that have a
        /// logistics number. It passes them to OnStartExpressSearch under the same 500-order limit,
        /// with no reselection afterwards.
        /// </summary>
        private void ExpressSearch()
        {
            IList<Bill_order> resultOrders = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> orderDic = new Dictionary<int, IList<Bill_order>>();
            Bill_order curOrder = null;
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(this.dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    curOrder = this.dgvOrderList.Rows[i].Tag as Bill_order;
                    if (curOrder != null && curOrder.State != 1 && !string.IsNullOrEmpty(curOrder.Logisticsno))
                    {
                        resultOrders.Add(curOrder);
                    }

                }
            }
            if (resultOrders == null || resultOrders.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要追踪物流的订单（已发货且存在运单号的订单）");
                return;
            }
            else
            {
                if (resultOrders.Count > 500)
                {
                    XtraMessageBox.Show("每次最多只能选择500条订单,请重新选择！");
                    return;
                }
                OrderListPresenter.OnStartExpressSearch(resultOrders);
            }
        }

        private void tsSetJDCode_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowJDCodeView();
        }

        private void tsSetAlphaInfo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSetAlphaInfoView();
        }
        /// <summary>
        /// Opens the start dialog, built with true. BtState 2 runs ZhuzhuExpressUpdate, BtState 1
        /// shows a message pointing to another settings entry, and any other state does nothing.
        /// </summary>
        private void tsExpressCheck_Click(object sender, EventArgs e)
        {
            jalrero.PDDOrderPrint.View.OnStartButtonView onStart = new jalrero.PDDOrderPrint.View.OnStartButtonView(true);
            onStart.ShowDialog();
            if (onStart.BtState == 2)
            {
                ZhuzhuExpressUpdate(); //走自动检测
            }
            else if (onStart.BtState == 1)
            {
                XtraMessageBox.Show("此功能已停用,请使用 \"系统设置->虚假发货预防功能\" ! ");
            }

        }
        #endregion
    }
}
