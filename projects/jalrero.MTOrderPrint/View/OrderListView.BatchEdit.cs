/*
 * Runs batch actions on the selected rows of the order grid and keeps the grid in step with the
 * database afterwards; it also fills the order detail pane and holds a small browser-launch
 * helper. Most batch actions first reject selections that contain abandoned orders through
 * DecideOrderContainsAbandonOrder. They then collect the selected rows through GetSelectCode or
 * GetSelectedOrderWithSort and hand the work to OrderListPresenter. The print and print-info
 * actions then refetch the affected orders and rewrite the matching grid cells, the row colours
 * and the row Tag. Shared state is dgvOrderList, whose row Tag carries a Bill_order that later
 * actions read back, along with _allColumns, which gates every named-cell write, preOrderEntity
 * for the detail pane, and _printStateSaved, which is read after UpdateLogistiscNoOrDeliveryState
 * returns.
 */
using DevExpress.XtraEditors;
using jalrero.Controls;
using jalrero.Tool;
using jalrero.Common;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.IPresenter;
using Microsoft.Win32;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace jalrero.MTOrderPrint.View {
    public partial class OrderListView : XtraUserControl {
        /// <summary>
        /// Prints delivery and logistics notes for the selected orders in one pass, then refreshes
        /// those rows. GetSelectedOrderWithSort returns the working list and also fills sourceList
        /// through ref. GetUniteOrders and GetAfterSaleOrders then adjust both lists, so they must
        /// run before the counts are compared.
        /// </summary>
        private void BatchEditTogher() {
            if (DecideOrderContainsAbandonOrder()) {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            IList<Bill_order> sourceList = new List<Bill_order>();
            // A null result means the selection step has already stopped the action, so nothing
            // further happens and no message is shown here; an empty list instead gets the "select
            // orders" prompt below.
            IList<Bill_order> coppyData = GetSelectedOrderWithSort(false, false, true, ref sourceList);
            if (coppyData == null) {
                return;
            }
            if (coppyData.Count == 0) {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK,
                                                           MessageBoxIcon.Asterisk);
                return;
            }
            GetUniteOrders(ref coppyData, ref sourceList);
            GetAfterSaleOrders(ref coppyData, ref sourceList);
            // A count mismatch is the only trigger for the reprint question. For example, with 5
            // orders in coppyData and 3 in sourceList, the user is asked. Yes prints all 5 after
            // clearing their flags, No prints only the 3, and No with an empty sourceList prints
            // nothing.
            if (sourceList.Count != coppyData.Count) {
                if (DialogResult.Yes ==
                    DevExpress.XtraEditors.XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo,
                                                               MessageBoxIcon.Asterisk)) {
                    // The printed flags are cleared on the in-memory orders before they go to the
                    // presenter, so the whole list is handed over marked as unprinted.
                    foreach (var item in coppyData) {
                        item.Isdeliveryprinted = 0;//发货单已打印状态设置为0，即未打印
                        item.Islogisticsprinted = 0;//物流单已打印状态设置为0，即未打印
                    }
                    OrderListPresenter.PrintDeliveryAndLogistics(coppyData);
                }
                else if (sourceList.Count > 0) {
                    OrderListPresenter.PrintDeliveryAndLogistics(sourceList);
                }
            }
            else {
                OrderListPresenter.PrintDeliveryAndLogistics(coppyData);
            }

            #region 套打成功后刷新数据
            // The refresh uses every order in coppyData, even when only sourceList was printed, so
            // all selected rows are redrawn from fresh database values.
            IList<string> coppyOrderCodes = new List<string>();

            foreach (var item in coppyData) {
                coppyOrderCodes.Add(item.Ordercode);
            }

            IList<Bill_order> coppyRefreshData = OrderListPresenter.GetOrderListByOrderCodes(coppyOrderCodes);

            // This is a nested scan of rows against refreshed orders, matched on the colOrderId
            // cell. The inner loop breaks at the first match, so each row takes at most one order.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++) {
                foreach (var item in coppyRefreshData) {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (orderId == item.Id) {
                        // Each named cell is written only when _allColumns lists that column,
                        // which keeps hidden or removed columns from being indexed.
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
                            // An unset DateTime formats as "0001-01-01 00:00:00". The "0001" check
                            // turns that into an empty cell instead of showing the default date.
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if(_allColumns.Contains("isLogisticsPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = item.Islogisticsprinted == 0 ? "未打印" : "已打印";
                        }
                        if(_allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = item.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                        if(_allColumns.Contains("isDeliveryPrinted"))
                        {
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = item.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                        }
                        if(_allColumns.Contains("logisticsPrintTime"))
                        {
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if(_allColumns.Contains("printNo"))
                        {
                            dgvOrderList.Rows[i].Cells["printNo"].Value = item.Deliveryprintno;
                        }
                        // Row colouring applies only while the state filter combo has value 0. The
                        // user config "DGVBackColor" picks the target. "ALL" or empty colours the
                        // whole row, "SingleFirst" colours only the first cell, and "SinglePrint"
                        // colours only the isLogisticsPrinted cell when that column exists. Any
                        // other value leaves the colours unchanged.
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0) {
                            string backColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            if (backColor == "ALL" || string.IsNullOrEmpty(backColor))//背景色标识
                            {
                                // One colour marks an unprinted logistics note and the other marks
                                // a printed one. The same two ARGB values are used in every branch
                                // here and in BatchEditPrintInfo.
                                if (item.Islogisticsprinted == 0)//物流单是否打印
                                {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else {
                                    dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (backColor == "SingleFirst")//第一列显示背景色标识
                            {
                                if (item.Islogisticsprinted == 0)//物流单是否打印
                                {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else {
                                    dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                            else if (backColor == "SinglePrint" && _allColumns.Contains("isLogisticsPrinted")) {
                                if (item.Islogisticsprinted == 0)//物流单是否打印
                                {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else {
                                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                        }
                        // The row Tag is replaced with the refreshed order, so later actions such
                        // as GetSendGoods start from the current database copy.
                        dgvOrderList.Rows[i].Tag = item;
                        break;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Toolbar entry for batch shipping.
        /// </summary>
        private void tsbBatchSendGoods_Click(object sender, EventArgs e) {
            BatchSendGoods();
        }

        //批量发货
        private void BatchSendGoods() {
            // Batch shipping. Abandoned orders block the whole action before any data is loaded.
            if (DecideOrderContainsAbandonOrder()) {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int stateCount = 0;
            IList<Bill_order> deliveryBill = new List<Bill_order>();

            IList<Bill_order> notPrintOrders = new List<Bill_order>();

            // GetSendGoods runs through the progress-bar executor with notPrintOrders as its
            // single argument, and it fills that same list. The returned dictionary holds the
            // count of non-shippable orders as its key and the shippable list as its value. A null
            // result aborts the action.
            Dictionary<int, IList<Bill_order>> source = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendGoods), notPrintOrders) as Dictionary<int, IList<Bill_order>>;

            if (source == null) {
                return;
            }

            // GetSendGoods adds exactly one entry, so this loop just unpacks that one key and
            // value.
            foreach (var item in source) {
                stateCount = item.Key;
                deliveryBill = item.Value;
            }

            DialogResult dr;

            // Orders whose logistics note is still unprinted are added to the shipment only when
            // the presenter's DeliveryMessage dialog returns OK. Otherwise they are left out.
            if (notPrintOrders != null && notPrintOrders.Count > 0) {
                dr = OrderListPresenter.DeliveryMessage();

                if (dr == DialogResult.OK) {
                    foreach (var db in notPrintOrders) {
                        deliveryBill.Add(db);
                    }
                }

            }

            // The after-sale adjustment may change both the list and the count through ref before
            // they go to OnBatchSendItem.
            SendGoodsGetAfterScaleOrders(ref deliveryBill, ref stateCount);

            OrderListPresenter.OnBatchSendItem(stateCount, deliveryBill);
        }

        /// <summary>
        /// Sorts the selected rows for batch shipping. parms[0] must be the caller's
        /// IList&lt;Bill_order&gt;, which receives the unprinted orders. Each selected row reloads
        /// its order by colOrderId and copies the fresh print flag and state into the order held in
        /// the row Tag, so the grid's objects are changed in place. For example, if four rows are
        /// selected, two with state 1 and printed, one with state 1 and unprinted, and one with
        /// state 3, the result is 2 shippable orders, 1 added to parms[0] and a count of 1.
        /// </summary>
        private object GetSendGoods(params object[] parms) {
            //未发货订单数量
            int stateCount = 0;
            IList<Bill_order> deliveryBillBuyer = new List<Bill_order>();
            //未打印物流单的订单
            IList<Bill_order> unComposeBills = parms[0] as IList<Bill_order>;

            Dictionary<int, IList<Bill_order>> statePrint = new Dictionary<int, IList<Bill_order>>();

            Bill_order billOrder = null;

            for (int i = 0; i < dgvOrderList.Rows.Count; i++) {
                if (dgvOrderList.Rows[i].Selected) {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order rBill = OrderListPresenter.GetBillOrderById(id);

                    billOrder = dgvOrderList.Rows[i].Tag as Bill_order;
                    // A row is skipped without being counted when its Tag holds no Bill_order or
                    // the database returns no order for its id.
                    if (billOrder != null && rBill != null) {
                        billOrder.Islogisticsprinted = rBill.Islogisticsprinted;
                        billOrder.State = rBill.State;
                        if (billOrder.State == 1) {
                            if (billOrder.Islogisticsprinted == 0) {
                                unComposeBills.Add(billOrder);
                            }
                            else {
                                //已打印记录,添加到列表，进行批量发货
                                deliveryBillBuyer.Add(billOrder);
                            }
                        }
                        else {
                            stateCount++;
                        }
                    }
                }
            }

            // deliveryBillBuyer is created above, so the status lookups always run and the
            // dictionary always gets its single entry, even when both lists are empty.
            if (deliveryBillBuyer != null) {
                OrderListPresenter.GetOrderStatus(unComposeBills);
                OrderListPresenter.GetOrderStatus(deliveryBillBuyer);
                statePrint.Add(stateCount, deliveryBillBuyer);
            }

            return statePrint;
        }

        /// <summary>
        /// Toolbar entry for batch rating.
        /// </summary>
        private void tsbBatchEovalute_Click(object sender, EventArgs e) {
            BatchEovalute();
        }
        /// <summary>
        /// 批量评价
        /// </summary>
        private void BatchEovalute() {
            if (DecideOrderContainsAbandonOrder()) {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // buyerRateState is read from the colAppraiseState cell, and the inline comment on
            // that line describes it as the seller's rating state.
            int buyerRateState = 0;
            int status = 0;
            int orderId = 0;
            IList<int> orderIdList = new List<int>();
            int selectCenNum = 0;
            // SelectedRows is checked here, whereas the shipping and print paths walk every row
            // and test Selected.
            if (dgvOrderList.SelectedRows.Count <= 0) {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A row qualifies only when colSate is 3 and colAppraiseState is 0 or 1. Every other
            // selected row is counted in selectCenNum. For example, if 5 rows are selected and 3
            // qualify, the presenter gets 3 ids and a skipped count of 2. If none qualify, the
            // action stops with an explanatory message.
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows) {
                status = DataConvert.ToInt(row.Cells["colSate"].Value);
                buyerRateState = DataConvert.ToInt(row.Cells["colAppraiseState"].Value);//卖家评价状态
                if (status == 3 && (buyerRateState == 0 || buyerRateState == 1)) {
                    orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                    orderIdList.Add(orderId);
                }
                else {
                    selectCenNum++;
                }
            }
            if (orderIdList.Count == 0) {
                DevExpress.XtraEditors.XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }

            OrderListPresenter.OnBatchTradeRateItem(selectCenNum, orderIdList);

        }
        /// <summary>
        /// 面单模板设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintSetting_Click(object sender, EventArgs e) {
            OrderListPresenter.OnPrintSet();
        }
        private void tsManageLogistics_Click(object sender, EventArgs e) {
            OrderListPresenter.OnShipTemplateManage();
        }

        private void tsManagerDelivery_Click(object sender, EventArgs e) {
            OrderListPresenter.OnInvoiceTmpManage();
        }

        private void tsManagerSender_Click(object sender, EventArgs e) {
            OrderListPresenter.OnManageDelevery();
        }
        /// <summary>
        /// 商品简称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsProductShortName_Click(object sender, EventArgs e) {
            OrderListPresenter.OnManageShortTitle();
        }

        private void tsColumnVisableSetting_Click(object sender, EventArgs e) {
            OrderListPresenter.OnColumnShowSetting();
        }

        private void splitContainerForAll_Paint(object sender, PaintEventArgs e) {
            // Runs on every paint and keeps the lower panel tied to a fixed 250-pixel offset from
            // the bottom, when the control is tall enough for that.
            if (splitContainerForAll.Height - 250 >= splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
            }
        }
        /// <summary>
        /// Clears the search box on mouse enter only while it still holds the exact placeholder
        /// hint. Any typed text is kept.
        /// </summary>
        private void txtSearchCondition_MouseEnter(object sender, EventArgs e) {
            if (txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割") {
                txtSearchCondition.Text = string.Empty;
            }
        }
        /// <summary>
        /// 复制商品名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCopyProductName_Click(object sender, EventArgs e) {
            // Copies the product name from the current row of the product grid to the clipboard.
            string productName = dgvOrderProduct.CurrentRow.Cells["colProductName"].Value.ToString();
            Clipboard.SetText(productName);
        }
        /// <summary>
        /// 修改打印信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintInfo_Click(object sender, EventArgs e) {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 打印信息
        /// </summary>
        private void BatchEditPrintInfo() {
            IList<int> orderCodeList = null;
            if (DecideOrderContainsAbandonOrder()) {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else {
                orderCodeList = GetSelectCode();
                if (orderCodeList == null) {
                    return;
                }
                OrderListPresenter.OnBatchEditPrintInfo(orderCodeList);
            }
            #region 修改成功后刷新数据
            // The refresh follows the same match, colour and Tag pattern as BatchEditTogher. It
            // writes printCount but not the delivery-printed or printNo cells.
            if (orderCodeList != null && orderCodeList.Count > 0) {
                IList<Bill_order> coppyRefreshData = OrderListPresenter.GetOrderListByIds(orderCodeList);

                for (int i = 0; i < dgvOrderList.Rows.Count; i++) {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    foreach (var item in coppyRefreshData) {
                        if (id == item.Id) {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = item.Logisticscompany;
                            }
                            if( _allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = item.Logisticsno;
                            }
                            if( _allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = item.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if(_allColumns.Contains("logisticsPrintTime"))
                            {
                                // An unset print time, which formats with year "0001", is shown as
                                // an empty cell.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : item.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            if(_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = item.PrintCount;
                            }
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0) {
                                string backColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (backColor == "ALL" || string.IsNullOrEmpty(backColor))//背景色标识
                                {
                                    if (item.Islogisticsprinted == 0)//物流单是否打印
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (backColor == "SingleFirst")//第一列显示背景色标识
                                {
                                    if (item.Islogisticsprinted == 0)//物流单是否打印
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (backColor == "SinglePrint" && _allColumns.Contains("isLogisticsPrinted") )//选择的设置的单元格
                                {
                                    if (item.Islogisticsprinted == 0)//物流单是否打印
                                    {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                            }
                            // The Tag is replaced with the refreshed order so later actions see
                            // the edited values.
                            dgvOrderList.Rows[i].Tag = item;
                            break;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 卖家备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSellerRemark_Click(object sender, EventArgs e) {
            BatchEditSellerRemark();
        }

        /// <summary>
        /// 卖家备注
        /// </summary>
        private void BatchEditSellerRemark() {
            if (DecideOrderContainsAbandonOrder()) {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> orderCodeList = GetSelectCode();
            if (orderCodeList == null) {
                return;
            }
            OrderListPresenter.OnBatchEditSellerNote(orderCodeList);
        }
        /// <summary>
        /// 批量修改发货人信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSellerInfo_Click(object sender, EventArgs e) {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// 批量修改发货人信息
        /// </summary>
        private void BatchEditSenderInfo() {
            if (DecideOrderContainsAbandonOrder()) {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> orderCodeList = GetSelectCode();
            if (orderCodeList == null) {
                return;
            }
            OrderListPresenter.OnBatchEditSalerInfo(orderCodeList);
        }

        /// <summary>
        /// Writes the given text into the isLogisticsPrinted cell of every selected row. This
        /// changes the display only and does nothing when the column is not shown.
        /// </summary>
        public void UpdateDgvLogisticsPrintState(string StrState) {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++) {
                if (dgvOrderList.Rows[i].Selected && _allColumns.Contains("isLogisticsPrinted")) {
                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
                }
            }
        }

        /// <summary>
        /// Writes the given text into the isDeliveryPrinted cell of every selected row. This
        /// changes the display only and does nothing when the column is hidden.
        /// </summary>
        public void UpdateDgvDeliveryPrintState(string StrState) {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++) {
                if (dgvOrderList.Rows[i].Selected && _allColumns.Contains("isDeliveryPrinted"))
                {
                    dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
                }
            }
        }

        /// <summary>
        /// 设置物流单已打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e) {
            // The first argument picks printed or not printed, and the second picks the logistics
            // note (true) or the delivery note (false). The grid text changes only when
            // _printStateSaved is true after the call, so a failed save leaves the display
            // unchanged.
            UpdateLogistiscNoOrDeliveryState(true, true);

            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        /// <summary>
        /// 设置物流单未打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e) {
            UpdateLogistiscNoOrDeliveryState(false, true);

            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        /// <summary>
        /// 设置发货单已打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e) {
            // The second argument is false here, so the delivery-note state is the one that
            // changes.
            UpdateLogistiscNoOrDeliveryState(true, false);

            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        /// <summary>
        /// 设置发货单未打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e) {
            UpdateLogistiscNoOrDeliveryState(false, false);

            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchDelete_Click(object sender, EventArgs e) {
            // Deletes the selected orders. Orders with state 1 whose logistics note is already
            // printed trigger a confirmation first, and their codes are logged. Otherwise the
            // orders are deleted without a prompt.
            IList<int> orderCodeList = GetSelectCode();

            StringBuilder sb = new StringBuilder();

            if (orderCodeList == null)
                return;

            // The orders are reloaded from the database, so the warning check uses stored state
            // rather than the grid text.
            IList<Bill_order> bList = OrderListPresenter.GetOrderListByIds(orderCodeList);

            foreach (var item in bList) {
                if (item.State == 1 && item.Islogisticsprinted == 1) {
                    sb.Append(item.Ordercode + ",");
                }
            }

            // The codes are built with a trailing comma and then trimmed. For example, "A1,B2,"
            // becomes "A1,B2", and an empty string means no order needs the warning.
            string codes = sb.ToString().Trim(',');
            
            if (!string.IsNullOrEmpty(codes)) {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(@"选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo,
                                                                                 MessageBoxIcon.Asterisk);
                
                // Answering No cancels the whole deletion, including orders that would not have
                // needed the warning.
                if (result == DialogResult.Yes) {
                    OrderListPresenter.OnBatchDeleteOrder(orderCodeList);
                    Renrafen.CommonUtil.Log.WriteLog("拼多多平台：手动删除订单，操作时间："+DateTime.Now+",删除的订单编号:"+codes);
                }
            }
            else {
                OrderListPresenter.OnBatchDeleteOrder(orderCodeList);
                Renrafen.CommonUtil.Log.WriteLog("拼多多平台：手动删除订单，删除数量为"+orderCodeList.Count+"单，操作时间："+DateTime.Now);

            }
            
        }

        private void btnFollowLogistic_Click(object sender, EventArgs e) {
        }

        private void 设置订单已发货ToolStripMenuItem_Click(object sender, EventArgs e) {
            UpdateOrderDeliveryState(true);
        }

        /// <summary>
        /// 设置订单已经发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 设置订单已发货ToolStripMenuItem1_Click(object sender, EventArgs e) {
            // Both menu handlers mark the selected orders as shipped.
            UpdateOrderDeliveryState(true);
        }

        /// <summary>
        /// 设置订单的发货状态
        /// </summary>
        /// <param name="isDelivery"></param>
        public void UpdateOrderDeliveryState(bool isDelivery) {
            if (DecideOrderContainsAbandonOrder()) {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改订单发货状态。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> orderCodelist = GetSelectCode();
            if (orderCodelist == null) {
                return;
            }
            if (OrderListPresenter.SetDeliveryState(orderCodelist, true)) {
                DevExpress.XtraEditors.XtraMessageBox.Show("设置订单发货状态成功！");
                SearchData();
            }
            else {
                DevExpress.XtraEditors.XtraMessageBox.Show("设置订单发货状态失败！");
            }
        }
        /// <summary>
        /// 共同方法：修改Grid中订单的发货状态
        /// </summary>
        /// <param name="StrState"></param>
        public void UpdateDgvDeliveryState(string StrState) {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++) {
                if( dgvOrderList.Rows[i].Selected && _allColumns.Contains("state")) {
                    dgvOrderList.Rows[i].Cells["state"].Value = StrState;
                }
            }
        }


        /// <summary>
        /// 打开地址栏链接
        /// </summary>
        /// <param name="url">要打开的网址</param>
        public static void OpenUrlUseDefaultBrowser(string url) {
            try {
                string RegPath = @"http\shell\open\command";
                RegistryKey Key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(RegPath, false);
                if (Key != null) {
                    object obj = Key.GetValue(null, null);
                    if (obj != null) {
                        string[] ss = obj.ToString().Split('"');
                        string IEPath = string.Empty;
                        if (ss.Length >= 2) {
                            IEPath = ss[1];
                            Process process = Process.Start(IEPath, url);
                            return;
                        }
                    }
                }
                // This runs when the key or value is missing, or when the value has no quoted
                // path. It falls back to launching IEXPLORE.EXE with the url.
                Process process2 = new Process();
                process2.StartInfo = new ProcessStartInfo("IEXPLORE.EXE", url);
                process2.Start();
            } catch (Win32Exception) {
                // A Win32Exception from any launch above leads to a shell open of the url itself.
                // Any failure there is swallowed, so the method never throws for the caller.
                try {
                    System.Diagnostics.Process.Start(url);
                } catch (Exception) {
                }
            }
        }

        /// <summary>
        /// 获取该订单
        /// </summary>
        /// <returns></returns>
        public OrderAndProductDetailEntity getPreOrderEntity() {
            return preOrderEntity;
        }

        /// <summary>
        /// 加载订单信息
        /// </summary>
        /// <param name="orderAndProductDetailEntity"></param>
        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity) {
            preOrderEntity = orderAndProductDetailEntity;
            if (orderAndProductDetailEntity.billOrder != null) {
                // States 0, 1 and 2 leave the detail controls editable, and every other state
                // disables them.
                if (orderAndProductDetailEntity.billOrder.State == 0 ||
                    orderAndProductDetailEntity.billOrder.State == 1 ||
                    orderAndProductDetailEntity.billOrder.State == 2) {
                    DisableOrEnableDetailControls(true);
                }
                else {

                    DisableOrEnableDetailControls(false);
                }
                txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
                txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;
                txtbuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;


                // The pay time is blanked when it is the unset DateTime, detected by "0001" in the
                // formatted text.
                txtPayTime.Text = orderAndProductDetailEntity.billOrder.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderAndProductDetailEntity.billOrder.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
                txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
                txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();
                txtPreferential.Text = orderAndProductDetailEntity.billOrder.Coupons;
                // The company name is kept in _expressCompany, while the combo is selected by the
                // company id converted to a string, so the combo's values must be string ids.
                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
                cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();
                txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;
                txtReceiver.Text = orderAndProductDetailEntity.billOrder.Receivername;
                // The mobile number is shown when present, and the landline is used only when the
                // mobile is null or empty.
                if (string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Receivermobile)) {
                    txtCellPhone.Text = orderAndProductDetailEntity.billOrder.Receiverphone;
                }
                else {
                    txtCellPhone.Text = orderAndProductDetailEntity.billOrder.Receivermobile;
                }
                txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
                // The district id is kept in the Tag alongside the displayed district name.
                txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
                txtStreetAddress.Text = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;

                // The split code comes from the logistics-number record for this order code. It is
                // cleared when there is no record, so a value from a previous order never carries
                // over.
                Bill_LogisticsNoCount logisticsNoCountEnetity = OrderListPresenter.GetLogisticsNoCountByOrderCode(orderAndProductDetailEntity.billOrder.Ordercode);
                if (logisticsNoCountEnetity != null) {
                    txtSplitCode.Text = logisticsNoCountEnetity.LogisticsNo;
                }
                else {
                    txtSplitCode.Text = "";
                }
                // The product grid is reloaded only when a product list is present, and it is
                // scoped by the order's shop id. A null list leaves the previous products shown.
                if (orderAndProductDetailEntity.billOrderProductList != null) {
                    LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
                }
            }
        }
        private bool IsWebImage(string url) {
            if (!string.IsNullOrEmpty(url)) {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0) {
                    return true;
                }
            }
            return false;
        }
    }
}
