// OrderListView's button and menu handlers that its designer half (part 073) wires (no part holds them), written after the Kuaishou tool's
// (part 127, the OrderListView pieces from .SearchAndContextMenu.cs to .ExpressAndToolMenus.cs): the checks on the selected orders that each job makes, then the job handed to the presenter.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PQDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.View
{
    public partial class OrderListView
    {
        #region 选中的订单
        /// <summary>
        /// 选中订单的ID；没有选中时提示并返回 null
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> codeList = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    codeList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (codeList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return codeList;
        }

        /// <summary>
        /// 选中的订单（按列表次序，取自数据库）；没有选中时提示并返回 null
        /// </summary>
        private IList<Bill_order> GetSelectedOrders()
        {
            IList<int> ids = GetSelectCode();
            if (ids == null)
            {
                return null;
            }
            IList<Bill_order> stored = OrderListPresenter.GetOrderListByIds(ids);
            List<Bill_order> orders = new List<Bill_order>();
            foreach (int id in ids)
            {
                foreach (Bill_order order in stored)
                {
                    if (order.Id == id)
                    {
                        orders.Add(order);
                    }
                }
            }
            return orders;
        }

        private bool DecideOrderContainsAbandonOrder()
        {
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 打印前的选中订单：不含作废订单；有买家留言或卖家备注时先提示（可在提示中关闭），有未付款订单时确认；
        /// 已打印过的订单确认后重打。取消时返回 null
        /// </summary>
        private IList<Bill_order> GetOrdersToPrint(string printedQuestion, Predicate<Bill_order> printed)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return null;
            }
            bool showBuyerMessage = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
            bool hasUnpaid = false, hasPrinted = false, hasMessage = false;
            foreach (Bill_order order in orders)
            {
                hasMessage |= !string.IsNullOrEmpty(order.Buyermessage) || !string.IsNullOrEmpty(order.Orderremark);
                hasUnpaid |= order.State == (int)OrderStateEnum.等待付款;
                hasPrinted |= printed(order);
            }
            if (hasMessage && showBuyerMessage)
            {
                OrderListPresenter.showBuyerMessage();
            }
            if (hasUnpaid && XtraMessageBox.Show("待打印订单中有未付款订单，确定打印吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
            {
                return null;
            }
            if (hasPrinted && XtraMessageBox.Show(printedQuestion, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
            {
                return null;
            }
            return orders;
        }

        /// <summary>
        /// 重新从数据库读取这些订单并刷新它们的行（及所选订单的详情）
        /// </summary>
        public void RefreshOrders(IList<int> orderIds)
        {
            BatchEditRefresh(OrderListPresenter.GetOrderListByIds(orderIds));
            if (orderIds.Contains(_orderId))
            {
                OrderListPresenter.LoadOrderDetails(_orderId);
            }
        }

        private static IList<int> IdsOf(IList<Bill_order> orders)
        {
            List<int> ids = new List<int>();
            foreach (Bill_order order in orders)
            {
                ids.Add(order.Id);
            }
            return ids;
        }

        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        #region 下载
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnDownloadOrder();
        }

        private void tsReDownloadOrder_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                OrderListPresenter.DownloadOrder(order.Ordercode, order.Shopid);
            }
        }
        #endregion

        #region 批量修改
        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEdit(o => OrderListPresenter.OnBatchEditPrintInfo(o));
        }

        private void tsBatchEditPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEdit(o => OrderListPresenter.OnBatchEditPrintInfo(o));
        }

        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEdit(o => OrderListPresenter.OnBatchEditSellerNote(o));
        }

        private void tsBatchEditSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEdit(o => OrderListPresenter.OnBatchEditSellerNote(o));
        }

        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            BatchEdit(o => OrderListPresenter.OnBatchEditSalerInfo(o));
        }

        private void tsBatchSenderInfo_Click(object sender, EventArgs e)
        {
            BatchEdit(o => OrderListPresenter.OnBatchEditSalerInfo(o));
        }

        private void BatchEdit(Action<IList<Bill_order>> edit)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders != null)
            {
                edit(orders);
                RefreshOrders(IdsOf(orders));
            }
        }

        private void SetPrintState(bool isPrinted, bool isLogistisc)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null && OrderListPresenter.SetLogistiscOrDeliveryPrintState(ids, isPrinted, isLogistisc))
            {
                RefreshOrders(ids);
            }
        }

        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(true, true);
        }

        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(false, true);
        }

        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(true, false);
        }

        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(false, false);
        }

        private void tsSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(true, true);
        }

        private void tsSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(false, true);
        }

        private void tsSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            SetPrintState(true, false);
        }

        private void tsDeliveryNotPrint_Click(object sender, EventArgs e)
        {
            SetPrintState(false, false);
        }
        #endregion

        #region 打印
        private void tsdPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        private void tsPrintLogistics_Click(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }

        private void BatchPrintLogistics()
        {
            IList<Bill_order> orders = GetOrdersToPrint("所选订单包含已打印过快递单的订单，是否继续？", o => o.Islogisticsprinted == 1);
            if (orders != null)
            {
                OrderListPresenter.PrintLogistics(orders);
                RefreshOrders(IdsOf(orders));
            }
        }

        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void tsPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }

        private void BatchPrintDelivery()
        {
            IList<Bill_order> orders = GetOrdersToPrint("所选订单包含已打印过发货单的订单，是否继续？", o => o.Isdeliveryprinted == 1);
            if (orders != null)
            {
                OrderListPresenter.PrintDelivery(orders);
                RefreshOrders(IdsOf(orders));
            }
        }

        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        private void tsPrintTogher_Click(object sender, EventArgs e)
        {
            BatchEditTogher();
        }

        private void BatchEditTogher()
        {
            IList<Bill_order> orders = GetOrdersToPrint("所选订单包含已打印过快递单或发货单的订单，是否继续？", o => o.Islogisticsprinted == 1 || o.Isdeliveryprinted == 1);
            if (orders != null)
            {
                OrderListPresenter.PrintDeliveryAndLogistics(orders);
                RefreshOrders(IdsOf(orders));
            }
        }

        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetOrdersToPrint("所选订单包含已打印过提货单的订单，是否继续？", o => o.IsBillOfLoadingPrinted == 1);
            if (orders != null)
            {
                OrderListPresenter.BillOfLoading(orders);
                RefreshOrders(IdsOf(orders));
            }
        }

        /// <summary>
        /// 打印多个运单号（拆单）：一个订单打多张快递单
        /// </summary>
        private void tsPrintSplitLogistics_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetOrdersToPrint("所选订单包含已打印过快递单的订单，是否继续？", o => o.Islogisticsprinted == 1);
            if (orders != null)
            {
                OrderListPresenter.PrintSplitLogistics(orders);
                RefreshOrders(IdsOf(orders));
            }
        }
        #endregion

        #region 电子面单
        /// <summary>
        /// 电子面单的订单：都已用电子面单模板打印过快递单（有运单号）；否则提示并返回 null
        /// </summary>
        private IList<Bill_order> GetDzmdOrders(string job)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return null;
            }
            foreach (Bill_order order in orders)
            {
                if (string.IsNullOrEmpty(order.Logisticsno))
                {
                    XtraMessageBox.Show("已选中订单中有未打印电子面单的，不能进行电子面单" + job + "操作！");
                    return null;
                }
                if (!OrderListPresenter.IsDzmdTemplate(order.Logisticsprinttmpname))
                {
                    XtraMessageBox.Show("已选中订单中包含有普通打印而非电子面单打印的订单，不能进行电子面单" + job + "操作！");
                    return null;
                }
            }
            return orders;
        }

        private void tsCancelWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetDzmdOrders("取消");
            if (orders == null)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                if ((order.Logisticsprinttmpname ?? string.Empty).Contains("网点账号"))
                {
                    XtraMessageBox.Show("已选中订单中包含有网点账号电子面单打印的订单，请选择取消网点账号电子面单操作！");
                    return;
                }
            }
            if (XtraMessageBox.Show("取消的电子面单号次数达到限制时将不再能进行取消" + Environment.NewLine + "确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                OrderListPresenter.Cancel(orders);
                RefreshOrders(IdsOf(orders));
            }
        }

        private void tsCancelMailNo_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetDzmdOrders("取消");
            if (orders == null)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                if ((order.Logisticsprinttmpname ?? string.Empty).Contains("中通") || (order.Logisticsprinttmpname ?? string.Empty).Contains("顺丰"))
                {
                    XtraMessageBox.Show("已选订单中包含有中通或顺丰网点打印的订单（中通和顺丰网点暂不支持回收单号操作），请重新选择！");
                    return;
                }
            }
            if (XtraMessageBox.Show("确定要取消已选中订单的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                OrderListPresenter.Cancel(orders);
                RefreshOrders(IdsOf(orders));
            }
        }

        private void tsGetNewWaybillCode_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetDzmdOrders("重新获取单号");
            if (orders != null && XtraMessageBox.Show("确定要重新获取一个新的电子面单号吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                OrderListPresenter.GetNewDzmdCode(orders);
                RefreshOrders(IdsOf(orders));
            }
        }
        #endregion

        #region 发货、评价、短信、导出
        private void tsbBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        private void tsBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        /// <summary>
        /// 批量发货：待发货的选中订单进入发货窗口，其余计为不能发货
        /// </summary>
        private void BatchSendGoods()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            List<Bill_order> waiting = new List<Bill_order>();
            foreach (Bill_order order in orders)
            {
                if (order.State == (int)OrderStateEnum.等待发货)
                {
                    waiting.Add(order);
                }
            }
            OrderListPresenter.OnBatchSendItem(orders.Count - waiting.Count, waiting);
            SearchData();
        }

        /// <summary>
        /// 批量评价：只有交易成功的订单能评价
        /// </summary>
        private void tsBatchEovalute_Click(object sender, EventArgs e)
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            List<int> orderIds = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["colSate"].Value) == (int)OrderStateEnum.交易成功)
                {
                    orderIds.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (orderIds.Count == 0)
            {
                XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }
            OrderListPresenter.OnBatchTradeRateItem(dgvOrderList.SelectedRows.Count - orderIds.Count, orderIds);
        }

        /// <summary>
        /// 批量发货提醒：给选中订单的收货人发发货提醒短信
        /// </summary>
        private void toolStripSmsSend_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders != null)
            {
                OrderListPresenter.SendSmsMessage(orders, 2);
            }
        }

        private void tsbExport_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.ShowExportView(ids);
            }
        }
        #endregion

        #region 删除、作废
        private void toolStripSplitBtDelete_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CloseTooltipView();
        }

        private void toolStripSplitBtDelete_ButtonClick(object sender, EventArgs e)
        {
            DeleteSelectedOrders();
        }

        private void tsDeleteOrder_Click(object sender, EventArgs e)
        {
            DeleteSelectedOrders();
        }

        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedOrders();
        }

        /// <summary>
        /// 删除选中的订单；已打印快递单未发货的订单删除后丢失运单号，先确认
        /// </summary>
        private void DeleteSelectedOrders()
        {
            IList<Bill_order> orders = GetSelectedOrders();
            if (orders == null)
            {
                return;
            }
            string printed = string.Empty;
            foreach (Bill_order order in orders)
            {
                if (order.State == (int)OrderStateEnum.等待发货 && order.Islogisticsprinted == 1)
                {
                    printed += order.Ordercode + ",";
                }
            }
            string question = printed.Length > 0 ? "选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？" : "确定删除选中的" + orders.Count + "个订单吗？";
            if (XtraMessageBox.Show(question, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                OrderListPresenter.OnBatchDeleteOrder(IdsOf(orders));
                BatchDeleteRefresh(IdsOf(orders));
            }
        }

        private void ToolStripMenuItemDeleteOrders_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.OnBatchDeleteOrderList(DataConvert.ToInt(cmbShop.SelectedValue)))
            {
                SearchData();
            }
        }

        private void tsAbandonOrder_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null && XtraMessageBox.Show("确定作废选中的" + ids.Count + "个订单吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                OrderListPresenter.AbandonOrder(ids, true);
                SearchData();
            }
        }

        private void tsRecoveryOrder_Click(object sender, EventArgs e)
        {
            IList<int> ids = GetSelectCode();
            if (ids != null)
            {
                OrderListPresenter.AbandonOrder(ids, false);
                SearchData();
            }
        }
        #endregion

        #region 列表右键菜单
        /// <summary>
        /// 右键菜单：已作废订单列表只能恢复，其余列表只能作废，所有订单两者都有
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {
            int state = DataConvert.ToInt(cmbOrderState.SelectedValue);
            tsRecoveryOrder.Visible = state == OrderStateGetter.AbandonState || state == -1;
            tsAbandonOrder.Visible = state != OrderStateGetter.AbandonState;
            if (e.Button == MouseButtons.Right)
            {
                dgvOrderList.ContextMenuStrip = contextMenuOrder;
            }
        }

        /// <summary>
        /// 右键点在未选中的行上时选中该行
        /// </summary>
        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !dgvOrderList.Rows[e.RowIndex].Selected)
            {
                dgvOrderList.ClearSelection();
                dgvOrderList.Rows[e.RowIndex].Selected = true;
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
        /// 选中该买家（收货人与手机相同）的所有订单
        /// </summary>
        private void tsMenuSelectOrderForOnePerson_Click(object sender, EventArgs e)
        {
            Bill_order current = dgvOrderList.CurrentRow == null ? null : dgvOrderList.CurrentRow.Tag as Bill_order;
            if (current == null)
            {
                return;
            }
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                Bill_order order = row.Tag as Bill_order;
                if (order != null && order.Receivername == current.Receivername && order.Receivermobile == current.Receivermobile)
                {
                    row.Selected = true;
                }
            }
        }

        private void txMenuCopyOrderCode_Click(object sender, EventArgs e)
        {
            CopySelected(o => o.Ordercode);
        }

        private void tsCopylogisticsNo_Click(object sender, EventArgs e)
        {
            CopySelected(o => o.Logisticsno);
        }

        /// <summary>
        /// 复制选中订单的某项（多个以逗号分开）
        /// </summary>
        private void CopySelected(Converter<Bill_order, string> value)
        {
            List<string> values = new List<string>();
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                Bill_order order = row.Tag as Bill_order;
                if (order != null && !string.IsNullOrEmpty(value(order)))
                {
                    values.Insert(0, value(order));
                }
            }
            if (values.Count > 0)
            {
                Clipboard.SetText(string.Join(",", values.ToArray()));
            }
        }
        #endregion

        #region 系统设置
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
            OrderListPresenter.OnManageShortTitle();
        }

        private void tsDefaultProvince_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowDefaultProvince();
        }

        private void tsColumnVisableSetting_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.OnColumnShowSetting())
            {
                SearchData();
            }
        }

        private void tsPrintedLogisticsNo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowLogisticsNoCount();
        }

        private void tsSetDzmdAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ModifyKdInfo();
        }

        /// <summary>
        /// 列表背景色标识（可合并的待发货订单）
        /// </summary>
        private void tsSetDGVBackColor_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.SetDGVBackColor())
            {
                SearchData();
            }
        }

        private void ToolStripMenuItemUinteSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.SetBillOrderUnite();
        }
        #endregion
    }
}
