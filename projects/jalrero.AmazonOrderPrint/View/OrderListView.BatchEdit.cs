/*
 * Implements the order-list control's batch actions and its detail pane. The batch actions are
 * shipping, rating, editing waybill, remark and sender data, deleting, and marking print state.
 * Most batch actions follow one order: reject any selection that holds voided orders through
 * DecideOrderContainsAbandonOrder, get the selected ids from GetSelectCode (a null result aborts),
 * then hand the ids to OrderListPresenter. The _allColumns set, filled by
 * LoadOrderListGridColumns, says which named columns exist, and code that writes a cell checks it
 * first. Each row's Tag holds its Bill_order, and LoadOrderAndProductDetails keeps the last shown
 * order in preOrderEntity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using jalrero.Amazon.DbEntity;
using jalrero.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using jalrero.AmazonOrderPrint.Presenter;
using jalrero.Controls;
using jalrero.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Constant;
using Renrafen.ToolBox.DbEntity.View;
using Renrafen.ToolBox.RuleSet;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Winform.View;
using Renrafen.ToolBox.Winform.View.Sys;
using Renrafen.ToolBox.DbEntity;
using AmazonOrderPrintService;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using DevExpress.XtraEditors.Repository;
using jalrero.AmazonOrderPrint.Presenter.PrintCreate;
using jalrero.AmazonOrderPrint.Presenter.PrintDeliveryBill;
using jalrero.AmazonOrderPrint.View.Feedback;
using Update.Common;
using jalrero.AmazonOrderPrint.View.Properties;

namespace jalrero.AmazonOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {

        /// <summary>
        /// 批量发货
        /// </summary>
        private void BatchSendGoods()
        {
            // Voided orders are checked before any data is loaded, so a mixed selection is refused
            // with a message and nothing reaches the presenter.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            int sendTotal = 0;
            IList<Bill_order> sendedList = new List<Bill_order>();
            // The progress-bar helper runs GetSendGoods and returns it as an object. If the result
            // is not this dictionary type, the as cast yields null and the method ends without
            // calling the presenter.
            Dictionary<int, IList<Bill_order>> billOrderDicList = ExcuteUseProgessBar.Excute("加载数据", this.GetSendGoods, new object[0]) as Dictionary<int, IList<Bill_order>>;
            if (billOrderDicList != null)
            {
                // GetSendGoods builds a dictionary with a single entry (the count as key, the
                // order list as value), so this loop just unpacks that entry. With more entries,
                // only the last one would survive.
                foreach (KeyValuePair<int, IList<Bill_order>> keyValue in billOrderDicList)
                {
                    sendTotal = keyValue.Key;
                    sendedList = keyValue.Value;
                }
                // The presenter gets the number of selected orders it leaves out and the list of
                // orders it will act on. For example, 5 selected rows of which 3 are WaitSend
                // arrive as (2, three orders).
                OrderListPresenter.OnBatchSendItem(sendTotal, sendedList);
            }
        }

        /// <summary>
        /// 获取纳入发货范围的订单（已经发送的订单以及卖家已退款的订单不纳入发货范围）
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetSendGoods(params object[] parms)
        {
            // Walks every grid row and looks only at the selected ones. This runs inside the
            // progress-bar helper, so it returns one object rather than two values.
            int sendTotal = 0;
            IList<Bill_order> sendedList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> billOrderDicList = new Dictionary<int, IList<Bill_order>>();
            Bill_order billOrder = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string onlineKey = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    // The state is read fresh from the presenter by id rather than trusted from
                    // the grid, because the order may have changed since the row was filled. It is
                    // then copied onto the Bill_order kept in the row's Tag.
                    Bill_order order = OrderListPresenter.GetBillOrderById(orderId);
                    billOrder = dgvOrderList.Rows[i].Tag as Bill_order;
                    billOrder.State = order.State;
                    if (billOrder != null)
                    {
                        // Only orders whose refreshed state is WaitSend are collected for
                        // shipping. Every other selected order only raises the count of orders
                        // skipped.
                        if (billOrder.State != (int)OrderState.WaitSend)
                        {
                            ++sendTotal;
                        }
                        else
                        {
                            sendedList.Add(billOrder);
                        }
                    }
                }
            }
            if (sendedList != null)
            {
                // The skipped count becomes the dictionary key, which is why the dictionary only
                // ever holds one entry per call.
                billOrderDicList.Add(sendTotal, sendedList);
            }
            return billOrderDicList;
        }

        private void tsbBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        /// <summary>
        /// 批量评价
        /// </summary>
        private void BatchEovalute()
        {
            // The voided-order check runs before the empty-selection check, so an empty selection
            // reaches the second message only after passing the first check.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int appraiseState = 0;
            int orderId = 0;
            IList<int> rateOrderIds = new List<int>();
            int skipTotal = 0;
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                // The rating state is read from the grid cell, not from the database. A missing or
                // non-numeric value becomes whatever DataConvert.ToInt returns for it.
                appraiseState = DataConvert.ToInt(row.Cells["colAppraiseState"].Value);
                // States 0 and 1 are the two that GetAppraisestateString labels as neither side
                // rated and buyer rated only. In both, the seller has not rated yet, so only these
                // rows qualify. Any other state is counted as skipped.
                if (appraiseState == 0 || appraiseState == 1)
                {
                    orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                    rateOrderIds.Add(orderId);
                }
                else
                {
                    skipTotal++;
                }
            }
            // If every selected row was skipped, the user gets an explanation and the presenter is
            // not called with an empty list.
            if (rateOrderIds.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }
            // The presenter receives the skipped count together with the eligible ids, for example
            // (1, [ids of 4 rows]) when 5 rows were selected and one had already been rated by the
            // seller.
            OrderListPresenter.OnBatchTradeRateItem(skipTotal, rateOrderIds);
        }

        /// <summary>
        /// These toolbar handlers carry no logic of their own: each forwards straight to one
        /// presenter method without looking at the grid selection.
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

        /// <summary>
        /// 上下窗格占位空间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            // Keeps the lower pane 250 pixels tall by moving the splitter on every paint. For a
            // 700-pixel container the splitter goes to 450, but only while the upper pane stays at
            // or above Panel1MinSize. Otherwise the distance is left unchanged.
            if (splitContainerForAll.Height - 250 >= splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
            }
        }

        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            // This is the hint text the search box shows. It is cleared on mouse enter only when
            // the box still holds exactly that hint, so text the user typed is never erased.
            const string searchCondition = "订单编号/运单号/商品名称/商品ASIN/收货人/买家昵称/手机号/多个订单号(运单号)用,分割";
            if (txtSearchCondition.Text == searchCondition)
            {
                txtSearchCondition.Text = "";
            }
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            if (dgvOrderProduct.CurrentRow == null)
            {
                return;
            }
            string sProductName = Convert.ToString(dgvOrderProduct.CurrentRow.Cells["colProductName"].Value);
            // Clipboard.SetText throws on a null or empty string, so an empty product name is
            // simply not copied.
            if (!string.IsNullOrEmpty(sProductName))
            {
                Clipboard.SetText(sProductName);
            }
        }

        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 批量编辑订单物流运单信息
        /// </summary>
        private void BatchEditPrintInfo()
        {
            IList<int> selLogisticsOrders = null;
            // On a voided selection only the message is shown. The list stays null, so the grid
            // refresh further down is skipped as well.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                selLogisticsOrders = GetSelectCode();
                // GetSelectCode returning null means there is nothing usable to edit, and the
                // method ends before opening the presenter's edit step.
                if (selLogisticsOrders == null)
                {
                    return;
                }
                OrderListPresenter.OnBatchEditPrintInfo(selLogisticsOrders);
            }
            // Runs after the presenter's edit step has returned. It reloads the edited orders so
            // that the grid shows the saved waybill data without a full reload.
            if (selLogisticsOrders != null && selLogisticsOrders.Count > 0)
            {
                IList<Bill_order> billOrderList = OrderListPresenter.GetOrderListByIds(selLogisticsOrders);
                // Compares every grid row with every reloaded order. The break below stops the
                // inner loop at the first id match, because a row carries a single order id.
                for (int rowIndex = 0; rowIndex < dgvOrderList.Rows.Count; rowIndex++)
                {
                    foreach (Bill_order billOrder in billOrderList)
                    {
                        int orderId = DataConvert.ToInt(dgvOrderList.Rows[rowIndex].Cells["colOrderId"].Value);
                        if (orderId == billOrder.Id)
                        {
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                // Each cell is written only when its column code is in
                                // _allColumns, because indexing Cells by a column name that does
                                // not exist throws.
                                dgvOrderList.Rows[rowIndex].Cells["logisticsCompany"].Value = billOrder.Logisticscompany;    //物流公司

                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[rowIndex].Cells["logisticsNo"].Value = billOrder.Logisticsno;    //物流单号

                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                // A print flag of 0 shows as not printed, and any other value
                                // shows as printed.
                                dgvOrderList.Rows[rowIndex].Cells["isLogisticsPrinted"].Value = ((billOrder.Islogisticsprinted == 0) ? "未打印" : "已打印");    //运单打印状态

                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A DateTime that was never set formats with year 0001, so a
                                // formatted time containing "0001" is shown as empty.
                                dgvOrderList.Rows[rowIndex].Cells["logisticsPrintTime"].Value = (billOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : billOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");    //运单打印时间

                            }

                            // Row highlighting is applied only when the state filter combo's value
                            // converts to 0. Under any other filter, only the cell values and the
                            // Tag are refreshed.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                #region   订单行高亮

                                // The user setting chooses where the printed or not-printed color
                                // goes. "ALL" or an empty value colors the whole row,
                                // "SingleFirst" colors only the first cell, and "SinglePrint"
                                // colors only the print-state cell. Any other value leaves colors
                                // untouched.
                                string stateValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");

                                if (stateValue == "ALL" || string.IsNullOrEmpty(stateValue))
                                {

                                    // In every mode, one color marks a print flag of 0 and the
                                    // other marks any other flag, the same rule as the text above.
                                    if (billOrder.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);

                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[rowIndex].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }

                                }
                                else if (stateValue == "SingleFirst")
                                {

                                    if (billOrder.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[rowIndex].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);

                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[rowIndex].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);

                                    }
                                }
                                else if (stateValue == "SinglePrint")
                                {
                                    // The print-state cell can only be colored when that column is
                                    // present, so with this mode and the column hidden, nothing is
                                    // colored.
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (billOrder.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[rowIndex].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);

                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[rowIndex].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);

                                        }

                                    }
                                }

                                #endregion


                            }
                            //更新行的标识，方便编辑后的运单补打
                            dgvOrderList.Rows[rowIndex].Tag = billOrder;
                            break;
                        }
                    }
                }
            }
        }

        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        /// <summary>
        /// 批量编辑订单备注
        /// </summary>
        private void BatchEditSellerRemark()
        {
            // Refuses the edit when any voided order is selected, then passes only the ids from
            // GetSelectCode to the presenter's remark editor.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> selectedOrders = GetSelectCode();
            if (selectedOrders == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSellerNote(selectedOrders);
        }

        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// 批量修改发件人信息
        /// </summary>
        private void BatchEditSenderInfo()
        {
            // Same guard order as the remark editor: voided check, then selection, then presenter.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<int> slectedCode = GetSelectCode();
            if (slectedCode == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSalerInfo(slectedCode);
        }

        /// <summary>
        /// Writes the given status text into the logistics print-state cell of every selected row.
        /// It does nothing when that column is not shown, since the cell cannot be addressed by
        /// name.
        /// </summary>
        public void UpdateDgvLogisticsPrintState(string StrState)
        {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (
                    dgvOrderList.Rows[i].Selected &&
                    _allColumns.Contains("isLogisticsPrinted"))
                {
                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
                }
            }
        }

        /// <summary>
        /// Same as the logistics version, but for the delivery-note print-state column.
        /// </summary>
        public void UpdateDgvDeliveryPrintState(string StrState)
        {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (
                    dgvOrderList.Rows[i].Selected &&
                    _allColumns.Contains("isDeliveryPrinted"))
                {
                    dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
                }
            }
        }

        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // By the pairing with the refresh calls, the first argument is the printed flag to
            // store and the second chooses waybill (true) or delivery note (false). The grid text
            // changes only when _printStateSaved reports that the save went through.
            UpdateLogistiscNoOrDeliveryState(true, true);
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
            StringBuilder tradeIdListString = new StringBuilder();   //单号串
            // Deletion needs no voided-order check, only a non-null selection from GetSelectCode.
            IList<int> slectedCode = GetSelectCode();
            if (slectedCode == null)
            {
                return;
            }
            // Orders are reloaded by id so the check below uses stored state and print flags, not
            // what the grid shows.
            IList<Bill_order> billOrderList = OrderListPresenter.GetOrderListByIds(slectedCode);
            foreach (Bill_order order in billOrderList)
            {
                // Order codes are collected for orders whose state equals 1 and whose logistics
                // print flag is Printed. Those are the orders the warning below says would lose
                // their waybill numbers.
                if (order.State == 1 && order.Islogisticsprinted == (int)IsPrinted.Printed)     //待发货并且已经打印的订单中包含未发货而且已经打印订单
                {
                    tradeIdListString.Append(order.Ordercode + ",");
                }
            }
            // Trim removes the trailing comma left by the append. For example, "A1,B2," becomes
            // "A1,B2", which is used both to decide whether to warn and in the log line.
            string tradeIdList = tradeIdListString.ToString().Trim(',');  //订单单号
            if (!string.IsNullOrEmpty(tradeIdList))
            {
                // When such orders exist, the whole selection is deleted only if the user answers
                // Yes. Answering No deletes nothing and writes no log entry.
                if (DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) ==
                    DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(slectedCode);

                    Log.WriteLog("亚马逊平台：手动删除订单，操作时间：" + System.DateTime.Now + ",删除的订单编号:" + tradeIdList);

                }

            }
            else
            {
                // With no warned orders, deletion goes ahead without confirmation, and the log
                // line records only the time.
                OrderListPresenter.OnBatchDeleteOrder(slectedCode);
                Log.WriteLog("亚马孙平台：手动删除订单，操作时间：" + System.DateTime.Now);

            }
        }

        private void btnFollowLogistic_Click(object sender, EventArgs e)
        {
            // Switches the tab control to the express query page. The button is enabled only when
            // the loaded order has a logistics number, as set in LoadOrderAndProductDetails.
            this.TabControl.SelectedTabPage = this.tabExpressQuery;
        }


        /// <summary>
        /// Returns the entity from the last call to LoadOrderAndProductDetails, or null if none has
        /// been loaded.
        /// </summary>
        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            return preOrderEntity;
        }


        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            // The entity is stored before the null check, so a call with a null billOrder still
            // replaces what getPreOrderEntity returns, even though it leaves the detail controls
            // untouched.
            preOrderEntity = orderAndProductDetailEntity;
            if (orderAndProductDetailEntity.billOrder != null)
            {
                // Detail controls stay editable only for the NoPay, WaitSend and WaitBuyerPay
                // states. Any other state disables them.
                if (orderAndProductDetailEntity.billOrder.State == (int)OrderState.NoPay ||
                    orderAndProductDetailEntity.billOrder.State == (int)OrderState.WaitSend ||
                    orderAndProductDetailEntity.billOrder.State == (int)OrderState.WaitBuyerPay)
                {
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }
                //订单信息
                if (orderAndProductDetailEntity.billOrder.Shippingtype == (int)SendType.Myself)
                {
                    // Any shipping type other than Myself is shown as the platform-fulfilled
                    // label.
                    txtSendType.Text = "卖家自行配送";
                }
                else
                {
                    txtSendType.Text = "卓越亚马逊配送";
                }
                txtOrderState.Text = OrderStateGetter.GetGetOrderStateByState(orderAndProductDetailEntity.billOrder.State);//订单状态
                txtBuyerNick.Text = orderAndProductDetailEntity.billOrder.Buyernick;//买家昵称
                txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;//订单编号
                // Same never-set date rule as the grid: a year of 0001 is shown as an empty order
                // time.
                txtOrderTime.Text = orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");//下单时间
                txtEmail.Text = orderAndProductDetailEntity.billOrder.Buyeremail;//邮箱
                txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();//商品总价
                txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();//运费
                txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();//实付金额
                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;//物流公司
                //物流公司-运单号
                cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();
                // The ship company is looked up by the stored company id. If it has a non-empty
                // Url, the search button is enabled and carries that Url in its Tag. Otherwise the
                // Tag is cleared and the button is disabled.
                Sys_shipCompany SelectedcompanyBean = ToolServer.BaseData.GetShipCompanyById(orderAndProductDetailEntity.billOrder.Logisticscompanyid);//根据所保存的shipCompanyId查询对象
                if (SelectedcompanyBean != null && !string.IsNullOrEmpty(SelectedcompanyBean.Url))
                {
                    btnGotoPageSearch.Enabled = true;
                    btnGotoPageSearch.Tag = SelectedcompanyBean.Url;
                }
                else
                {
                    btnGotoPageSearch.Enabled = false;
                    btnGotoPageSearch.Tag = string.Empty;
                }
                _expressCompanyId = orderAndProductDetailEntity.billOrder.Logisticscompanyid;
                // The refresh and follow buttons depend only on whether a logistics number is
                // present, not on the company lookup.
                if (!String.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Logisticsno))
                {
                    btnRefresh.Enabled = true;
                }
                else
                {
                    btnRefresh.Enabled = false;
                }
                txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;
                if (!String.IsNullOrEmpty(txtlogisticsNo.Text))
                {
                    btnFollowLogistic.Enabled = true;
                }
                else
                {
                    btnFollowLogistic.Enabled = false;
                }
                //物流公司-运单号

                txtReceiver.Text = orderAndProductDetailEntity.billOrder.Receivername;//买家姓名
                txtCellPhone.Text = orderAndProductDetailEntity.billOrder.Receivermobile;//手机
                txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;//区值域
                txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;//区Id
                txtStreetAddress.Text = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;//街道
                txtPhone.Text = orderAndProductDetailEntity.billOrder.Receiverphone;//电话
                txtZipCode.Text = orderAndProductDetailEntity.billOrder.Receiverzip;//邮编

                txtCompany.Text = orderAndProductDetailEntity.billOrder.Sellercompany; //公司名称
                txtInvoiceHead.Text = orderAndProductDetailEntity.billOrder.Invoicename;//发票抬头
                txtInvoiceType.Text = orderAndProductDetailEntity.billOrder.Buyerselectedinvoicecategory;//发票类型
                txtCustomer_1.Text = orderAndProductDetailEntity.billOrder.Buyercustom1;//备用字段1
                txtCustomer_2.Text = orderAndProductDetailEntity.billOrder.Buyercustom2;//备用字段2
                txtCustomer_3.Text = orderAndProductDetailEntity.billOrder.Buyercustom3; //备用字段3
                //绑定拆单单号
                Bill_LogisticsNoCount logisticsNoCount = OrderListPresenter.GetLogisticsNoCountByOrderCode(orderAndProductDetailEntity.billOrder.Ordercode);
                // When no split record exists for the order code, the split number box is cleared
                // so it does not keep the previous order's value.
                if (logisticsNoCount != null)
                {
                    txtSplitCode.Text = logisticsNoCount.LogisticsNo;
                }
                else
                {
                    txtSplitCode.Text = "";
                }
                // The product grid is reloaded only when a product list is supplied. With a null
                // list, the rows from the previously shown order stay in place.
                if (orderAndProductDetailEntity.billOrderProductList != null)
                {
                    LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
                }
            }
        }

        /// <summary>
        /// 根据定单中的商品信息加载商品信息
        /// </summary>
        /// <param name="orderProductList"></param>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        {
            int index = -1;
            // Clearing first means the grid always mirrors exactly the list passed in, with one
            // row per product in list order.
            this.dgvOrderProduct.Rows.Clear();
            foreach (Bill_orderProduct orderProduct in orderProductList)
            {
                // Rows.Add returns the new row's index, which is used to fill that row's cells by
                // column name.
                index = dgvOrderProduct.Rows.Add();
                DataGridViewRow row = this.dgvOrderProduct.Rows[index];
                row.Height = 40;
                row.Cells["colId"].Value = orderProduct.Id;    //ID
                row.Cells["colShopId"].Value = shopId;
                // Productonlinekey fills both the online key column and the ASIN column. The shop
                // id passed in is repeated on every row.
                row.Cells["colOnlineKey"].Value = orderProduct.Productonlinekey;
                row.Cells["bill_orderId"].Value = orderProduct.Bill_order_id;    //订单Id
                row.Cells["OrderPrdCode"].Value = orderProduct.Productsellproperty;    //系统商品编码
                row.Cells["colProductName"].Value = orderProduct.Productname;    //商品名称
                row.Cells["colProductShortName"].Value = orderProduct.Shorttitle;    //商品简称
                row.Cells["invoiceRequirement"].Value = orderProduct.Invoicerequirement;    //是否索取发票
                row.Cells["buyerSelectedInvoiceCategory"].Value = orderProduct.Buyerselectedinvoicecategory; //发票类型
                row.Cells["invoiceTitle"].Value = orderProduct.Invoicetitle;    //发票抬头
                row.Cells["invoiceInformation"].Value = orderProduct.Invoiceinformation;    //发票信息
                row.Cells["PrdASIN"].Value = orderProduct.Productonlinekey;    //商品ASIN
                row.Cells["PrdSKU"].Value = orderProduct.Skuoutercode;    //商品SKU
                row.Cells["colPrice"].Value = orderProduct.Price;    //商品单价
                row.Cells["colNums"].Value = orderProduct.Nums;    //商品数量
                row.Cells["postFee"].Value = orderProduct.Adjustfee;    //运费
                row.Cells["colTotalPrice"].Value = orderProduct.Totalprice;    //小计
            }
            // Clears the default selection the grid gives the first row, so no product appears
            // chosen until the user clicks one.
            if (dgvOrderProduct.SelectedRows.Count > 0)
            {
                dgvOrderProduct.SelectedRows[0].Selected = false;
            }
        }

        /// <summary>
        /// 根据状态获取评价状态的文本
        /// </summary>
        /// <param name="appraiseState"></param>
        /// <returns></returns>
        private string GetAppraisestateString(int appraiseState)
        {
            // Maps 0 to 3 to a rating label. Any other value falls back to the same label as 0.
            var appraisestate = string.Empty;
            switch (appraiseState)
            {
                case 0:
                    appraisestate = "双方未评";
                    break;
                case 1:
                    appraisestate = "买家已评";
                    break;
                case 2:
                    appraisestate = "卖家已评";
                    break;
                case 3:
                    appraisestate = "双方已评";
                    break;
                default:
                    appraisestate = "双方未评";
                    break;
            }
            return appraisestate;
        }

        /// <summary>
        /// 根据状态获取物流状态文本
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetSendGoodStateString(int state)
        {
            // Only 1 and 2 produce a shipping label. Every other state, listed or not, returns an
            // empty string.
            var appraisestate = string.Empty;
            switch (state)
            {
                case 0:
                    appraisestate = "";
                    break;
                case 1:
                    appraisestate = "未发货";
                    break;
                case 2:
                    appraisestate = "已发货";
                    break;
                case 3:
                    appraisestate = "";
                    break;
                case 4:
                    appraisestate = "";
                    break;
                case 5:
                    appraisestate = "";
                    break;
                default:
                    break;
            }
            return appraisestate;
        }

        /// <summary>
        /// 根据备注状态获取备注图片
        /// </summary>
        /// <param name="remarkState"></param>
        /// <returns></returns>
        private Image GetRemarkImageByState(int remarkState)
        {
            // States 0 to 5 each map to one remark image resource. Any other value returns null,
            // so callers get no image.
            Image image = null;
            switch (remarkState)
            {
                case 0:
                    image = Resources.备注_0;   //灰色
                    break;
                case 1:
                    image = Resources.备注_1;   //红色
                    break;
                case 2:
                    image = Resources.备注_2;   //黄色
                    break;
                case 3:
                    image = Resources.备注_3;   //绿色
                    break;
                case 4:
                    image = Resources.备注_4;   //蓝色
                    break;
                case 5:
                    image = Resources.备注_5;   //紫色
                    break;
                default:
                    break;
            }
            return image;
        }

        /// <summary>
        /// 加载订单列表的列
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <param name="billColumnList"></param>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            // The shop list is refreshed, and the grid's rows and the _allColumns set are cleared,
            // before the columns are rebuilt.
            _shopList = OrderListPresenter.GetAllShop();
            this.dgvOrderList.Rows.Clear();
            _allColumns.Clear();
            #region 加载订单列表

            // Loops backwards so that RemoveAt never shifts a column that has not been visited
            // yet. Frozen columns are kept, and the new columns are added after them.
            for (int i = this.dgvOrderList.Columns.Count - 1; i > -1; i--)
            {
                if (!this.dgvOrderList.Columns[i].Frozen)
                {
                    this.dgvOrderList.Columns.RemoveAt(i);
                }
            }
            _allColumns.Clear();
            List<Bill_column> allColumn = billColumnList as List<Bill_column>;

            Bill_column column = null;
            if (billGridColumnList.Count > 0)
            {
                foreach (var columnItem in billGridColumnList)
                {
                    // Every configured column code goes into _allColumns, whether or not a width
                    // is found for it. This set is what the cell-writing methods check.
                    this._allColumns.Add(columnItem.Columncode);


                    // The width comes from the matching entry in billColumnList, found by column
                    // code.
                    column = allColumn.Find(
                        delegate(Bill_column p) { return p.Columncode == columnItem.Columncode; });

                    // A stored width is applied only when it is above 0. Otherwise the column
                    // keeps the grid's default width and, like all columns here, does not
                    // auto-size.
                    if (column != null && column.Width > 0)
                    {
                        this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
                        {
                            Name = columnItem.Columncode,
                            HeaderText = columnItem.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            Width = column.Width,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                    else
                    {
                        this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
                        {
                            Name = columnItem.Columncode,
                            HeaderText = columnItem.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }

                }
            }         

            #endregion

        }

        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            // Matching rows are collected first and removed afterwards, because removing rows
            // while enumerating the Rows collection would break the enumeration.
            List<DataGridViewRow> rowList = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.dgvOrderList.Rows)
            {
                int orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                if (orderIds.Contains(orderId))
                {
                    rowList.Add(row);
                }
            }
            foreach (var row in rowList)
            {
                this.dgvOrderList.Rows.Remove(row);
            }
            // Called once, after every removal, so it runs on the final set of remaining rows.
            this.dgvOrderList.SortRowHeaderIndex();
        }
    }
}
