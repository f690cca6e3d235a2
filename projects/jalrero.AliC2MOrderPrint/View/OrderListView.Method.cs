/*
 * Drives the order list screen's batch actions and the detail pane below the grid. Each batch
 * action first checks the selection for abandoned orders, collects the selected order ids or
 * entities from the order grid, and hands them to OrderListPresenter. Several steps then write
 * results back into grid cells and row Tags, and later steps read those Tags again.
 * LoadOrderAndProductDetails fills the detail controls from one order. It masks names, phone
 * numbers and the street address, and loads the product grid, whose web images arrive later
 * through wc_DownloadDataCompleted. The remaining helpers map state codes to labels or images and
 * open a URL in a browser.
 */
using DevExpress.XtraEditors;
using jalrero.DbEntity;
using Microsoft.Win32;
using Renrafen.ToolBox.Common;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.Common;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using Renrafen.CommonUtil;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class OrderListView
    {
        #region 批量发货
        /// <summary>
        /// 批量发货
        /// </summary>
        private void BatchSendGoods()
        {
            // If the selection contains an abandoned order, show a notice and send nothing, before
            // any loading work starts.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int AbandonNum = 0;
            IList<Bill_order> orderList = new List<Bill_order>();
            // GetSendGoods runs through the progress-bar helper under the "loading data" caption.
            // Its object result is cast back, so any result that is not this dictionary type
            // becomes null and the presenter is never called.
            Dictionary<int, IList<Bill_order>> resultDic = Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendGoods)) as Dictionary<int, IList<Bill_order>>;
            if (resultDic != null)
            {
                // GetSendGoods puts exactly one pair in the dictionary, so this loop only unpacks
                // it: the key is the number of skipped orders and the value is the list of orders
                // that can be sent.
                foreach (KeyValuePair<int, IList<Bill_order>> kp in resultDic)
                {
                    AbandonNum = kp.Key;
                    orderList = kp.Value;
                }
                // The presenter gets the skip count along with the list, so it can report how many
                // selected orders were left out.
                OrderListPresenter.OnBatchSendItem(AbandonNum, orderList);
            }
        }

        /// <summary>
        /// Reads no parameters. It walks every row of the order grid and acts only on selected
        /// rows, reloading each order so that its current state decides whether it is sent.
        /// Example: four selected rows where one order is no longer waiting to ship return {1:
        /// [three orders]}. With nothing selected it returns {0: empty list}.
        /// </summary>
        private object GetSendGoods(params object[] parms)
        {
            int AbandonNum = 0;
            IList<Bill_order> orderList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> resultDic = new Dictionary<int, IList<Bill_order>>();

            Bill_order bo = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    // The id in the colOrderId cell is used only to fetch the current stored
                    // order. The order that gets sent is the one held in the row's Tag.
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order newBo = OrderListPresenter.GetBillOrderById(id);
                    // Rows whose Tag is not a Bill_order are skipped entirely and counted neither
                    // as sendable nor as abandoned.
                    bo = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (bo != null)
                    {
                        // The fresh state is copied onto the Tag object, so a change made since
                        // the grid was filled is seen here, and the orders passed on carry the
                        // updated state.
                        bo.State = newBo.State;
                        // Every state other than waiting to ship is counted as abandoned here, not
                        // only cancelled orders.
                        if (bo.State != (int)OrderState.等待发货)
                        {
                            AbandonNum += 1;//已废弃订单数量
                        }
                        else
                        {
                            orderList.Add(bo);
                        }
                    }
                }
            }
            if (orderList != null)
            {
                // The skip count becomes the dictionary key, so the caller gets both results in
                // one return value.
                resultDic.Add(AbandonNum, orderList);
            }

            return resultDic;
        }

        #endregion

        #region 批量评价

        /// <summary>
        /// 批量评价按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        /// <summary>
        /// 只有交易完成 卖家未评价的
        /// 订单批量评价
        /// </summary>
        private void BatchEovalute()
        {
            //交易状态为”交易成功“的，卖家未评价的订单，可进行卖家评价操作
            //实质为只有交易完成的订单才能批量评价

            //1.判断，已选订单中是否包含废弃订单，如果有则提示并返回
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //2.筛选已选订单中符合评价条件的订单
            int state = 0;
            int evaluateState = 0;//买家评价状态
            int orderId = 0;
            IList<int> orderIdList = new List<int>();
            //已选订单中，不符合“批量评价”条件的个数
            int otherOrderCount = 0;
            // With no selected rows, prompt the user to choose orders and stop before the loop.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (DataGridViewRow dgvRow in dgvOrderList.SelectedRows)
            {
                // State and rating status come from the grid cells, not from a reload, so they are
                // the values shown when the grid was filled.
                state = DataConvert.ToInt(dgvRow.Cells["colSate"].Value);
                evaluateState = DataConvert.ToInt(dgvRow.Cells["colAppraiseState"].Value);
                // A row qualifies only when the trade succeeded and the seller has not rated yet,
                // meaning neither side has rated or only the buyer has.
                if ((state == (int)OrderState.交易成功)
                && (evaluateState == (int)AppraiseStateType.双方未评 || (evaluateState == (int)AppraiseStateType.买家已评)))
                {
                    orderId = DataConvert.ToInt(dgvRow.Cells["colOrderId"].Value);
                    orderIdList.Add(orderId);
                }
                else
                {
                    // Rows that fail the rule are not an error. They are only counted, and the
                    // count is passed to the presenter.
                    otherOrderCount += 1;//不符合的订单个数
                }
            }
            // If no selected row qualifies, explain the rule and stop. The presenter is not called
            // with an empty list.
            if (orderIdList.Count == 0)
            {
                XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }
            // Example: five selected rows with three qualifying give the presenter 2 and a list of
            // three ids.
            OrderListPresenter.OnBatchTradeRateItem(otherOrderCount, orderIdList);
        }

        #endregion

        #region 界面菜单设置

        /// <summary>
        /// 打印设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintSetting_Click(object sender, EventArgs e)
        {
            // These menu handlers only forward to the presenter, which opens the matching settings
            // or management screen.
            OrderListPresenter.OnPrintSet();
        }

        /// <summary>
        /// 快递模板管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsManageLogistics_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnShipTemplateManage();
        }

        /// <summary>
        /// 发货模板管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsManagerDelivery_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
        }

        /// <summary>
        /// 发货人管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsManagerSender_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }

        /// <summary>
        /// 宝贝简称管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsProductShortName_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }
        #endregion

        #region 列显示设置
        //列配置
        private void tsColumnVisableSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnColumnShowSetting();
        }
        #endregion

        #region controlEvent

        /// <summary>
        /// 为Grid放在SplitContainer2 的Panel1中赋值初始Splitter距离
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every paint and keeps the lower panel about 250 pixels tall. Example: Height
            // 700 gives SplitterDistance 450. When the result would fall below Panel1MinSize, the
            // distance is left unchanged.
            if (this.splitContainerForAll.Height - 250 >= this.splitContainerForAll.Panel1MinSize)
            {
                this.splitContainerForAll.SplitterDistance = this.splitContainerForAll.Height - 250;
            }
        }

        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            // The box holds this hint text as a placeholder. It is cleared when the mouse enters,
            // and only while it still equals the hint exactly, so typed search text is kept.
            if (txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                txtSearchCondition.Text = string.Empty;
            }
        }
        #endregion

        #region 下方商品列表右键菜单
        /// <summary>
        /// 复制选中行商品名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // Copies the product name of the product grid's current row, which is not necessarily
            // the row the menu was opened over.
            Clipboard.SetText(dgvOrderProduct.CurrentRow.Cells["colProductName"].Value.ToString());
        }
        #endregion

        #region 按钮及菜单批量修改详细事件

        /// <summary>
        /// 修改快递信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        private void BatchEditPrintInfo()
        {
            // idList stays null when the abandoned-order check fails, and that is what makes the
            // grid refresh below skip.
            IList<int> idList = null;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // A null result from GetSelectCode ends the action without calling the presenter.
                idList = GetSelectCode();
                if (idList == null)
                {
                    return;
                }
                // The presenter performs the edit first. The orders are then reloaded by id so the
                // grid shows the values actually saved.
                OrderListPresenter.OnBatchEditPrintInfo(idList);
            }
            if (idList != null && idList.Count > 0)
            {
                // The refresh runs only for a non-empty id list, and it uses the stored orders
                // rather than the grid's own values.
                IList<Bill_order> orderList = OrderListPresenter.GetOrderListByIds(idList);

                // Every grid row is compared with every reloaded order. The break after a match
                // moves on to the next row, so each row is updated at most once.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order order in orderList)
                    {
                        if ((DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value)) == order.Id)
                        {
                            // Each cell write is guarded by _allColumns, so a column name missing
                            // from that set is never indexed.
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            }

                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                            }
                            //更新运单打印状态
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                // The numeric print flag becomes the same "not printed"/"printed"
                                // labels that UpdateDgvLogisticsPrintState writes.
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == (int)LogisticsTradePrintState.未打印 ? "未打印" : "已打印";
                            }

                            //更新运单打印时间
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A print time that was never set is the default DateTime, which
                                // formats with year 0001, so the cell is shown empty instead.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            //打印次数
                            if (_allColumns.Contains("printCount"))
                            {
                                dgvOrderList.Rows[i].Cells["printCount"].Value = order.PrintCount;
                            }
                            //如果是全部订单，则设置颜色
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == (int)OrderState.全部)
                            {
                                // The highlight style comes from user config and defaults to ""
                                // when unset. Rows are only recoloured while the state filter is
                                // set to all orders.
                                string type = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");

                                // "ALL" or an empty setting colours the whole row: light red when
                                // the waybill is not printed, green when it is.
                                if (type == "ALL" || string.IsNullOrEmpty(type))//整行颜色
                                {
                                    if (order.Islogisticsprinted == (int)LogisticsTradePrintState.未打印)
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);//淡红
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (type == "SingleFirst")//首列颜色
                                {
                                    // "SingleFirst" applies the same two colours to the first cell
                                    // only.
                                    if (order.Islogisticsprinted == (int)LogisticsTradePrintState.未打印)
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                                }
                                else if (type == "SinglePrint")
                                {
                                    // "SinglePrint" colours only the print-state cell, and only
                                    // when that column is in _allColumns. Any other config value
                                    // leaves the colours unchanged.
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                    {
                                        if (order.Islogisticsprinted == (int)LogisticsTradePrintState.未打印)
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
                            // The row's Tag is replaced with the reloaded order, so later readers
                            // of Tag, such as GetSendGoods, see the edited data.
                            dgvOrderList.Rows[i].Tag = order;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 修改卖家备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }


        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        private void BatchEditSellerRemark()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Same guard and selection path as BatchEditPrintInfo, but this method does not
            // refresh the grid afterwards.
            IList<int> idList = GetSelectCode();
            if (idList == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSellerNote(idList);
        }


        /// <summary>
        /// 修改发货人信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// 批量发货人信息
        /// </summary>
        private void BatchEditSenderInfo()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Uses the same abandoned-order check and id collection as the other batch edits
            // before handing over to the presenter.
            IList<int> idList = GetSelectCode();
            if (idList == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSalerInfo(idList);
        }

        /// <summary>
        /// 更新运单打印状态
        /// </summary>
        /// <param name="StrState"></param>
        public void UpdateDgvLogisticsPrintState(string StrState)
        {
            // Writes the given label into the waybill print-state cell of every selected row.
            // Unselected rows, and grids whose _allColumns lacks the column, are left alone.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    //更新运单打印状态
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
                    }
                }
            }
        }

        /// <summary>
        /// 更新发货单打印状态
        /// </summary>
        /// <param name="StrState"></param>
        public void UpdateDgvDeliveryPrintState(string StrState)
        {
            // Same as the waybill version, but for the delivery-note print-state column.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    //更新发货单打印状态
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
                    }

                }
            }
        }

        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The four toggle handlers differ only in their two flags. The first flag matches the
            // printed or not-printed label written afterwards. The second is true for the waybill
            // column and false for the delivery column. The grid changes only if _printStateSaved
            // is true after the call, so the save must run before the flag is checked.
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

        //删除订单
        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            // Deleting asks for confirmation only when some selected order is waiting to ship and
            // already has a printed waybill. Otherwise it deletes at once.
            StringBuilder sb = new StringBuilder();
            IList<int> idList = GetSelectCode();
            if (idList == null)
            {
                return;
            }
            foreach (Bill_order orderEntity in OrderListPresenter.GetOrderListByIds(idList))
            {
                // Orders matching this rule are the ones that would lose their assigned waybill
                // number. Their codes are collected for the log entry.
                if (orderEntity.State == (int)OrderState.等待发货 && orderEntity.Islogisticsprinted == (int)LogisticsTradePrintState.已打印)
                {
                    sb.Append(orderEntity.Ordercode + ",");
                }
            }
            // Trim removes the trailing comma from the joined codes, so codes A and B become
            // "A,B". An empty result means no order matched.
            string msg = sb.ToString().Trim(',');
            if (!string.IsNullOrEmpty(msg))
            {
                // Answering No cancels the whole deletion, including orders that did not match the
                // rule.
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(idList);
                    Renrafen.CommonUtil.Log.WriteLog("阿里巴巴平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + msg);
                }

            }
            else
            {
                // The log line written here has no order codes, because none matched.
                OrderListPresenter.OnBatchDeleteOrder(idList);
                Renrafen.CommonUtil.Log.WriteLog("阿里巴巴平台：手动删除订单，操作时间：" + DateTime.Now);
            }

        }

        /// <summary>
        /// 用默认浏览器打开链接
        /// </summary>
        /// <param name="url"></param>
        public static void OpenUrlUseDefaultBrowser(string url)
        {
            try
            {
                // Looks up the shell open command registered for the http class in
                // HKEY_CLASSES_ROOT, read-only.
                string keyName = @"http\shell\open\command";
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(keyName, false);
                if (key != null)
                {
                    object o = key.GetValue(null, null);
                    if (o != null)
                    {
                        // When the command starts with a quoted executable path, splitting on
                        // quotes leaves that path at index 1, and it is started with the URL as
                        // its argument.
                        string[] temp = o.ToString().Split('"');
                        string args = string.Empty;
                        if (temp.Length >= 2)
                        {
                            Process.Start(temp[1], url);
                            return;
                        }
                    }
                }
                // Reached when the key or its default value is missing, or the command has no
                // quotes.
                Process.Start(new ProcessStartInfo("IEXPLORE.EXE", url));
            }
            catch (Win32Exception ex)
            {
                try
                {
                    // If starting the process raises a Win32Exception, the URL is handed to the
                    // shell directly. A failure there is swallowed, while other exception types
                    // from the first try are not caught.
                    Process.Start(url);
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// 获取当前订单详情
        /// </summary>
        /// <returns></returns>
        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            // Returns whatever LoadOrderAndProductDetails stored last, which may be an entity
            // whose billOrder was null.
            return preOrderEntity;
        }

        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            // The entity is stored before the null check, so getPreOrderEntity reflects it even
            // when nothing is displayed.
            preOrderEntity = orderAndProductDetailEntity;
            if (orderAndProductDetailEntity.billOrder != null)
            {
                //设置控件的状态
                if ((orderAndProductDetailEntity.billOrder.State == (int)OrderState.等待发货)
                    || (orderAndProductDetailEntity.billOrder.State == (int)OrderState.等待买家付款)
                    || (orderAndProductDetailEntity.billOrder.State == (int)OrderState.等待卖家发货))
                {
                    // Passes true for the three still-open states (waiting to ship, waiting for
                    // payment, waiting for seller to ship) and false for every other state.
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }

                //备注信息
                txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;

                //旺旺
                IMContext im = new IMContext(orderAndProductDetailEntity.billOrder.Shopid, orderAndProductDetailEntity.billOrder.Buyernick);
                // The picture box shows the context's bitmap, and its Tag keeps the context built
                // from shop id and buyer nick.
                pbIM.Image = im.GetBitmap();
                pbIM.Tag = im;

                txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
                // As in the grid, a default DateTime, which formats with year 0001, is shown as an
                // empty trade time.
                txtOrderTime.Text = orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;
                // The flag is converted to a string because the combo box's values are compared as
                // strings.
                cmbEvolateImage.SelectedValue = orderAndProductDetailEntity.billOrder.Orderremarkflag.ToString();
                txtPayType.Text = PayTypeGetter.GetOrderStateNameByValue(orderAndProductDetailEntity.billOrder.Payacounttype);
                txtPaypal.Text = orderAndProductDetailEntity.billOrder.Payacount;
                txtPaypalAccount.Text = orderAndProductDetailEntity.billOrder.Tradecode;//支付宝交易号
                txtEmail.Text = orderAndProductDetailEntity.billOrder.Buyeremail;
                txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
                txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
                txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();

                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
                cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();
                Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(orderAndProductDetailEntity.billOrder.Logisticscompanyid);
                _expressCompanyId = orderAndProductDetailEntity.billOrder.Logisticscompanyid;
                txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;

                // Tracking is enabled only when a waybill number is present.
                if (!string.IsNullOrEmpty(txtlogisticsNo.Text))
                {
                    btnFollowLogistic.Enabled = true;
                }
                else
                {
                    btnFollowLogistic.Enabled = false;
                }
                string buyerNick = orderAndProductDetailEntity.billOrder.Buyernick;  //买家昵称
                // Names longer than two characters are masked with arguments (1, 1), and shorter
                // ones with (1, 0).
                if (buyerNick.Length > 2)
                {
                    buyerNick = TextHelper.ReplaceWithSpecialChar(buyerNick, 1, 1, '*');
                }
                else
                {
                    buyerNick = TextHelper.ReplaceWithSpecialChar(buyerNick, 1, 0, '*');
                }
                txtBuyerNick.Text = buyerNick;


                string receiverName = orderAndProductDetailEntity.billOrder.Receivername;   //收货人
                if (receiverName.Length > 2)
                {
                    receiverName = TextHelper.ReplaceWithSpecialChar(receiverName, 1, 1, '*');
                }
                else
                {
                    receiverName = TextHelper.ReplaceWithSpecialChar(receiverName, 1, 0, '*');
                }
                txtReceiver.Text = receiverName;

                // Both phone numbers go through the same helper with arguments (4, 4).
                txtCellPhone.Text = TextHelper.ReplaceWithSpecialChar(orderAndProductDetailEntity.billOrder.Receivermobile, 4, 4, '*');
                txtPhone.Text = TextHelper.ReplaceWithSpecialChar(orderAndProductDetailEntity.billOrder.Receiverphone, 4, 4, '*');

                string receiverAddress = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;  //收货人街道地址

                string Address = receiverAddress;

                // Every digit, Latin letter and Chinese numeral from zero to ten in the street
                // address is replaced with '*', while other characters stay readable. Example:
                // "5号楼" becomes "*号楼".
                foreach (char c in Address)
                {
                    if (Char.IsNumber(c) || Char.IsLower(c) || Char.IsUpper(c) || c == '一' || c == '二' || c == '三' || c == '四' || c == '五' || c == '六'
                        || c == '七' || c == '八' || c == '九' || c == '十' || c == '零')
                    {
                        Address = Address.Replace(c, '*');
                    }
                }

                txtStreetAddress.Text = Address;
                // The show buttons receive the unmasked order through their Tag, because the text
                // boxes only hold masked values.
                btnShowName.Tag = orderAndProductDetailEntity.billOrder;
                btnShowPhone.Tag = orderAndProductDetailEntity.billOrder;
                btnShowCellPhone.Tag = orderAndProductDetailEntity.billOrder;
                btnShowAddress.Tag = orderAndProductDetailEntity.billOrder;
                // The district name is displayed and its id is kept in the Tag.
                txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
                txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
                txtZipCode.Text = orderAndProductDetailEntity.billOrder.Receiverzip;
                txtInvoiceHead.Text = orderAndProductDetailEntity.billOrder.Invoicename;
                txtCustomer_1.Text = orderAndProductDetailEntity.billOrder.Buyercustom1;
                txtCustomer_2.Text = orderAndProductDetailEntity.billOrder.Buyercustom2;
                txtCustomer_3.Text = orderAndProductDetailEntity.billOrder.Buyercustom3;
                // The product grid is reloaded only when a product list is present. Otherwise it
                // keeps the previous order's rows.
                if (orderAndProductDetailEntity.billOrderProductList != null)
                {
                    LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
                }
            }
        }

        /// <summary>
        /// 是否是网络图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool IsWebImage(string url)
        {
            // Returns false for null or empty input. Otherwise the check is case-insensitive and
            // matches a scheme anywhere in the string, not only at the start.
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取WEB图片异步回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // UserState is the row the download was started for; a late download for a row
                // no longer in the grid leaves no trace, and any throw here is swallowed by the
                // empty catch.
                DataGridViewRow drv = e.UserState as DataGridViewRow;
                if (e.Error == null && e.Cancelled == false && drv != null && drv.DataGridView == dgvOrderProduct)
                {
                    if (e.Result != null && e.Result.Length != 0)
                    {
                        drv.Cells["lblImage"].Value = e.Result;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 加载商品列表
        /// </summary>
        /// <param name="orderProductList"></param>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        {
            // Rebuilds the product grid one row per product, each 40 pixels high. Web images are
            // filled in later by wc_DownloadDataCompleted, and local images are read straight
            // away.
            int rowIndex = -1;

            // Clearing first means rows from the previous order are gone before any new download
            // completes, so late callbacks for old rows are ignored.
            dgvOrderProduct.Rows.Clear();
            foreach (Bill_orderProduct product in orderProductList)
            {
                rowIndex = dgvOrderProduct.Rows.Add();
                DataGridViewRow dr = dgvOrderProduct.Rows[rowIndex];
                dr.Height = 40;
                dr.Cells["colId"].Value = product.Id;
                dr.Cells["colShopId"].Value = shopId;
                dr.Cells["colOnlineKey"].Value = product.Productonlinekey;
                dr.Cells["bill_orderId"].Value = product.Bill_order_id;


                // Plain http photo links are rewritten to https, and the rewrite is stored back on
                // the product object itself.
                if (!string.IsNullOrEmpty(product.Photo) && product.Photo.StartsWith("http://"))
                {
                    product.Photo = product.Photo.Replace("http://", "https://");
                }
                if (!string.IsNullOrEmpty(product.Photo))
                {
                    if (IsWebImage(product.Photo))//网络图片
                    {
                        // The download is asynchronous. The row is passed as the user state so the
                        // completion handler can find the cell to fill.
                        using (WebClient wc = new WebClient())
                        {
                            wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                            // The row travels as the user state so the completion callback knows
                            // which row to fill.
                            wc.DownloadDataAsync(new Uri(product.Photo), dr);
                        }
                    }
                    else
                    {
                        // A local photo value can list several paths separated by '|'. Only the
                        // first is used, relative to the application directory.
                        string[] images = product.Photo.Split('|');
                        if (images.Length > 0)
                        {
                            if (!string.IsNullOrEmpty(images[0]))
                            {
                                // A missing file leaves the image cell empty without raising an
                                // error.
                                string fileName = AppConfig.CurrentDomainDirectory + images[0];
                                if (System.IO.File.Exists(fileName))
                                {
                                    dr.Cells["lblImage"].Value = System.IO.File.ReadAllBytes(fileName);
                                }
                            }
                        }
                    }
                }

                dr.Cells["colProductName"].Value = product.Productname;
                dr.Cells["colProductShortName"].Value = product.Shorttitle;
                dr.Cells["colSellProp"].Value = product.Productsellproperty;
                dr.Cells["colProductCode"].Value = product.Outercode;
                dr.Cells["colPrice"].Value = product.Price;
                dr.Cells["colNums"].Value = product.Nums;
                dr.Cells["colTotalPrice"].Value = product.Totalprice;//单个宝贝交易金额
                dr.Cells["childOrderCode"].Value = product.ChildOrderCode;
                dr.Cells["colRefoundState"].Value = RefundStateGetter.GetRefundStateNameByState(product.Refundstate);
                //无发货权限标记
                if (product.CanSendGoods.ToLower() == "false")
                {
                    // The comparison is case-insensitive, so "False" also marks the product as not
                    // sendable, and every other value reads as sendable.
                    dr.Cells["colCanSendGoods"].Value = "不可发货";
                }
                else
                {
                    dr.Cells["colCanSendGoods"].Value = "可发货";
                }
            }

            // Clears the selection that adding rows leaves on the first row.
            if (dgvOrderProduct.SelectedRows.Count > 0)
            {
                dgvOrderProduct.SelectedRows[0].Selected = false;
            }
        }

        /// <summary>
        /// Maps the four rating states to their labels. An unknown value falls back to the "neither
        /// side rated" label.
        /// </summary>
        private string GetAppraisestateString(int appraiseState)
        {
            string tempStr = string.Empty;
            switch (appraiseState)
            {
                case (int)AppraiseStateType.双方未评:
                    tempStr = "双方未评";
                    break;
                case (int)AppraiseStateType.买家已评:
                    tempStr = "买家已评";
                    break;
                case (int)AppraiseStateType.卖家已评:
                    tempStr = "卖家已评";
                    break;
                case (int)AppraiseStateType.双方已评:
                    tempStr = "双方已评";
                    break;
                default:
                    tempStr = "双方未评";
                    break;
            }
            return tempStr;
        }

        /// <summary>
        /// Only state 1 ("not shipped") and state 2 ("shipped") produce text. States 0, 3, 4 and 5,
        /// and any value outside 0–5, give an empty string.
        /// </summary>
        private string GetSendGoodStateString(int state)
        {
            string tempStr = string.Empty;
            switch (state)
            {
                case 0:
                    //付款以前
                    tempStr = "";
                    break;
                case 1:
                    //付款
                    tempStr = "未发货";
                    break;
                case 2:
                    //已发货
                    tempStr = "已发货";
                    break;
                case 3:
                    //交易成功
                    tempStr = "";
                    break;
                case 4:
                    //交易失败
                    tempStr = "";
                    break;
                case 5:
                    //其他
                    tempStr = "";
                    break;
            }
            return tempStr;
        }

        /// <summary>
        /// Picks the remark flag icon for states 0–5 and returns null for any other value. State 2
        /// uses resource 备注_4 and state 4 uses 备注_2.
        /// </summary>
        private System.Drawing.Image GetRemarkImageByState(int remarkState)
        {
            System.Drawing.Image result = null;
            switch (remarkState)
            {
                case 0:
                    result = Properties.Resources.备注_0;
                    break;
                case 1:
                    result = Properties.Resources.备注_1;
                    break;
                case 2:
                    result = Properties.Resources.备注_4;
                    break;
                case 3:
                    result = Properties.Resources.备注_3;
                    break;
                case 4:
                    result = Properties.Resources.备注_2;
                    break;
                case 5:
                    result = Properties.Resources.备注_5;
                    break;
            }
            return result;
        }

        #endregion
    }
}
