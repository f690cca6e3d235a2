/*
 * Batch toolbar actions for the order grid: printing delivery notes, combined delivery and
 * logistics prints, batch shipping, batch rating, editing print info, seller remarks and sender
 * info, deleting, and marking print state by hand. Most batch actions first refuse any selection
 * containing voided orders through DecideOrderContainsAbandonOrder, then gather the selected
 * orders or their ids and hand them to OrderListPresenter. After printing or editing print info,
 * the affected orders are reloaded from the presenter and written back into dgvOrderList cells,
 * matched by colOrderId, with each named column checked against _allColumns first. Two of these
 * refreshes also store the reloaded order in the row's Tag, which GetSendGoods later reads when it
 * builds the shipping list. Small handlers open presenter settings, copy a product name, keep the
 * splitter position and launch a url through the registry's http handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using jalrero.OrderCommon.Common.PublicControl;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.IPresenter;

using Renrafen.ToolBox.Controls.DataGridViewHelper;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

using jalrero.YZOrderPrint.View.Presenter;
using Renrafen.ToolBox.Common;
using jalrero.Controls.UcPrint;
using DevExpress.XtraEditors;
namespace jalrero.YZOrderPrint.View
{
    /// <summary>
    /// 订单管理界面
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 批量打印发货单
        /// </summary>
        private void BatchPrintDelivery()
        {
            // A single voided order in the selection stops the whole batch, so nothing is printed.
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            //统计已经打印的订单
            IList<Bill_order> isPrintedOrderList = new List<Bill_order>();
            // GetSelectedOrderWithSort returns the selected orders and fills isPrintedOrderList by
            // ref as a second list; this call passes true as the first flag, whereas the combined
            // print below passes true as the third.
            IList<Bill_order> orderList = GetSelectedOrderWithSort(true, false, false, ref isPrintedOrderList);
            // A null result ends the action without any message, while an empty list asks the user
            // to select orders.
            if (orderList == null)
            {
                return;
            }
            if (orderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // GetUniteOrders may replace both lists by ref, so the counts compared next are taken
            // only after it has run.
            GetUniteOrders(ref orderList, ref isPrintedOrderList);
            // When the two lists differ in size the user decides: Yes clears Isdeliveryprinted on
            // every order and prints the full list, while No prints only the second list, or
            // nothing if it is empty. Equal sizes print the full list without asking. Example: 5
            // orders and a second list of 3 raise the question, and answering No prints those 3.
            if (isPrintedOrderList.Count != orderList.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已打印的发货单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    foreach (Bill_order order in orderList)
                    {
                        order.Isdeliveryprinted = 0;
                    }
                    OrderListPresenter.PrintDelivery(orderList);
                }
                else
                {
                    if (isPrintedOrderList.Count > 0)
                    {
                        OrderListPresenter.PrintDelivery(isPrintedOrderList);
                    }
                }
            }
            else
            {
                OrderListPresenter.PrintDelivery(orderList);
            }
            //更新dgv的状态
            IList<string> orderCodes = new List<string>();
            // Codes come from the full list, not only from what was printed, so every selected row
            // is refreshed from stored data.
            foreach (Bill_order order in orderList)
            {
                orderCodes.Add(order.Ordercode);
            }
            // The orders are reloaded so the grid shows the print flag as stored after printing,
            // not the values the reset loop above changed locally.
            IList<Bill_order> orderBackList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            // Every grid row is compared with every reloaded order by colOrderId; there is no
            // break here, so the work grows as rows times orders.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order order in orderBackList)
                {
                    int OrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (OrderId == order.Id)
                    {
                        // Indexing a cell by a column name the grid does not have throws, so each
                        // named column is looked up in _allColumns first. A flag of 0 shows as not
                        // printed and any other value as printed.
                        if (_allColumns.Contains("isDeliveryPrinted"))
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                }
            }
        }

        /// <summary>
        /// 批量套打
        /// </summary>
        private void tsdPrintTogher_Click(object sender, EventArgs e)
        {
            // Thin wrapper so the combined print can be started from the toolbar.
            BatchEditTogher();
        }

        /// <summary>
        /// 批量套打
        /// </summary>
        private void BatchEditTogher()
        {
            //筛选出作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            //统计已经打印的订单
            IList<Bill_order> isPrintedOrderList = new List<Bill_order>();
            // The third flag is set here instead of the first, so the selection is gathered for
            // the combined delivery and logistics print.
            IList<Bill_order> orderList = GetSelectedOrderWithSort(false, false, true, ref isPrintedOrderList);
            if (orderList == null)
            {
                return;
            }
            if (orderList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            GetUniteOrders(ref orderList, ref isPrintedOrderList);
            // Same decision as for delivery notes, but Yes clears both the delivery and the
            // logistics flag on every order before printing them all again.
            if (isPrintedOrderList.Count != orderList.Count)
            {
                if (DialogResult.Yes == XtraMessageBox.Show("已套打过的订单是否重新打印", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                {
                    foreach (Bill_order order in orderList)
                    {
                        order.Isdeliveryprinted = 0;
                        order.Islogisticsprinted = 0;
                    }
                    OrderListPresenter.PrintDeliveryAndLogistics(orderList);
                }
                else
                {
                    if (isPrintedOrderList.Count > 0)
                        OrderListPresenter.PrintDeliveryAndLogistics(isPrintedOrderList);
                }
            }
            else
            {
                OrderListPresenter.PrintDeliveryAndLogistics(orderList);
            }
            //重新更改dgv中的状态
            IList<string> orderCodes = new List<string>();
            foreach (Bill_order order in orderList)
            {
                orderCodes.Add(order.Ordercode);
            }
            // Reloaded orders supply the logistics company, number, print time and all three print
            // flags shown below.
            IList<Bill_order> orderBackList = OrderListPresenter.GetOrderListByOrderCodes(orderCodes);
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                foreach (Bill_order order in orderBackList)
                {
                    int OrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (OrderId == order.Id)
                    {
                        if (_allColumns.Contains("logisticsCompany"))
                            dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                        if (_allColumns.Contains("logisticsNo"))
                            dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                        // An unset DateTime formats with year 0001, so such a time shows as an
                        // empty cell; for example 0001-01-01 00:00:00 becomes "".
                        if (_allColumns.Contains("logisticsPrintTime"))
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        if (_allColumns.Contains("isLogisticsPrinted"))
                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                        if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        if (_allColumns.Contains("isDeliveryPrinted"))
                            dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";

                        if (_allColumns.Contains("logisticsPrintTime"))
                            dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        // Row colouring is applied only while the state filter combobox's selected
                        // value converts to 0.
                        if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                        {
                            #region 根据设置更改Dgv条码的颜色

                            // The user setting picks where the colour goes: "ALL" or an empty
                            // value tints the whole row, "SingleFirst" only the first cell, and
                            // "SinglePrint" only the isLogisticsPrinted cell when that column
                            // exists. Any other value leaves colours unchanged. The setting is
                            // read again for each matched row, and in every mode the colour
                            // depends only on Islogisticsprinted.
                            string SetBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            if (SetBackColor == "ALL" || string.IsNullOrEmpty(SetBackColor))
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
                            else if (SetBackColor == "SingleFirst")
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
                            else if (SetBackColor == "SinglePrint")
                            {
                                if (_allColumns.Contains("isLogisticsPrinted"))
                                    if (order.Islogisticsprinted == 0)
                                    {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                    }
                                    else
                                    {
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                    }
                            }
                            #endregion
                        }

                        //保存对象
                        dgvOrderList.Rows[i].Tag = order;
                        // The row's Tag now holds the reloaded order, which GetSendGoods reads
                        // later; the break stops scanning the reloaded list for this row once its
                        // match is found.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        private void tsbBatchSendGoods_Click(object sender, EventArgs e)
        {
            // Thin wrapper so batch shipping can be started from the toolbar.
            BatchSendGoods();
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        private void BatchSendGoods()
        {
            //筛选出作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            // FetchOrderOrExpressOrder returns true when the selection mixes pickup and express
            // orders, and such a mixed selection is refused.
            if (FetchOrderOrExpressOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有需要发快递的订单和到店自提的订单，请选择其中一种类型的订单发货", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int alreadySendProductCount = 0;
            IList<Bill_order> canSendGoodsOrders = new List<Bill_order>();
            // GetSendGoods runs through ExcuteUseProgessBar.Excute under a loading caption; the
            // result is cast with as, so anything other than this dictionary type becomes null and
            // ends the action.
            Dictionary<int, IList<Bill_order>> productAndOrderIds = Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSendGoods)) as Dictionary<int, IList<Bill_order>>;
            if (productAndOrderIds == null)
            {
                return;
            }
            // The dictionary carries a single entry whose key is the count of skipped rows and
            // whose value is the list of shippable orders. Example: 4 selected rows, one of them
            // in state 2, give key 1 and a list of 3 orders.
            foreach (KeyValuePair<int, IList<Bill_order>> pro in productAndOrderIds)
            {
                alreadySendProductCount = pro.Key;
                canSendGoodsOrders = pro.Value;
            }
            // The presenter receives both the number of rows that were left out and the orders
            // that can still be shipped.
            OrderListPresenter.OnBatchSendItem(alreadySendProductCount, canSendGoodsOrders);
        }

        /// <summary> 
        /// 抓取已经发货的个数  
        /// </summary>
        private object GetSendGoods(params object[] parms)
        {
            // The count travels as a dictionary key because the progress-bar delegate returns a
            // single object; the parms argument is not read.
            int alreadySendProductCount = 0;
            IList<Bill_order> canSendGoodsOrders = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> productAndOrderIds = new Dictionary<int, IList<Bill_order>>();
            //过滤已发货的订单和等待卖家发货的订单
            Bill_order order = null;
            // Only selected rows whose Tag holds a Bill_order are considered, so rows without a
            // tagged order are neither counted nor shipped.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int OrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (order != null)
                    {
                        // The tagged order's State is overwritten with the colSate cell value, so
                        // the state shown in the grid decides. Any state other than 1 counts as
                        // already shipped and is skipped.
                        order.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                        if (order.State != 1)
                        {
                            alreadySendProductCount++;
                            continue;
                        }
                        canSendGoodsOrders.Add(order);
                    }
                }

            }
            // The entry is added even when no order qualifies, in which case it holds an empty
            // list.
            if (canSendGoodsOrders != null)
                productAndOrderIds.Add(alreadySendProductCount, canSendGoodsOrders);
            return productAndOrderIds;
        }

        /// <summary>
        /// 订单中是否都是到店自提的订单，或者都是需要发快递的订单
        /// </summary>
        private bool FetchOrderOrExpressOrder()
        {
            // Each selected row's order is fetched from the presenter by orderCode, and its
            // Logisticstype is mapped through LogisticsTypeGetter. The result is true only when at
            // least one pickup and at least one express order are present, and other types count
            // toward neither. Example: 2 pickup and 0 express orders return false.
            bool isFetch = false;
            int fetchSelfCount = 0;
            int ExpreCount = 0;
            foreach (DataGridViewRow dgvRow in dgvOrderList.SelectedRows)
            {
                // Rows whose order code finds no order are skipped and count toward neither type.
                Bill_order order = OrderListPresenter.GetBillOrder(DataConvert.ToString(dgvRow.Cells["orderCode"].Value));
                if (order != null)
                {
                    if (LogisticsTypeGetter.GetLogisticsType(order.Logisticstype) == "到店自提")
                        fetchSelfCount++;
                    if (LogisticsTypeGetter.GetLogisticsType(order.Logisticstype) == "快递")
                        ExpreCount++;
                }

            }
            if (fetchSelfCount > 0 && ExpreCount > 0)
                isFetch = true;
            return isFetch;
        }

        /// <summary>
        /// 批量评价
        /// </summary>
        private void tsbBatchEovalute_Click(object sender, EventArgs e)
        {
            BatchEovalute();
        }

        /// <summary>
        /// 批量评价
        /// </summary>
        private void BatchEovalute()
        {
            //筛选出作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            int appralseStatus = 0;
            int tradeStatus = 0;
            int orderId = 0;
            IList<int> tidList = new List<int>();
            int unEvaulteNumber = 0;
            // An empty selection is stopped here before any row is tallied.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择待评价的订单", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            // Rows with trade state 3 and appraise state 0 or 1 add their colOrderId to tidList,
            // and every other row adds one to unEvaulteNumber. Example: 5 rows, 3 eligible, one
            // with appraise state 2 and one with trade state 2, give 3 ids and a count of 2.
            foreach (DataGridViewRow dgvRow in dgvOrderList.SelectedRows)
            {
                tradeStatus = DataConvert.ToInt(dgvRow.Cells["colSate"].Value);
                appralseStatus = DataConvert.ToInt(dgvRow.Cells["colAppraiseState"].Value);
                if (tradeStatus == 3)
                {
                    if (appralseStatus == 0 || appralseStatus == 1)
                    {
                        orderId = DataConvert.ToInt(dgvRow.Cells["colOrderId"].Value);
                        tidList.Add(orderId);
                    }
                    else
                    {
                        unEvaulteNumber++;
                    }
                }
                else
                {
                    unEvaulteNumber++;
                }
            }
            // The rating step is reached only with at least one eligible id; the presenter then
            // receives both the skipped count and the ids.
            if (tidList.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }

            OrderListPresenter.OnBatchTradeRateItem(unEvaulteNumber, tidList);
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        private void tsPrintSetting_Click(object sender, EventArgs e)
        {
            // These settings handlers forward straight to OrderListPresenter and do not read the
            // grid selection.
            OrderListPresenter.OnPrintSet();
        }

        /// <summary>
        /// 管理物流公司
        /// </summary>
        private void tsManageLogistics_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnShipTemplateManage();
        }

        /// <summary>
        /// 发票模板管理
        /// </summary>
        private void tsManagerDelivery_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
        }

        /// <summary>
        /// 管理发件人
        /// </summary>
        private void tsManagerSender_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageDelevery();
        }

        /// <summary>
        /// 商品简称管理
        /// </summary>
        private void tsProductShortName_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }

        /// <summary>
        /// 设置列的显示方式
        /// </summary>
        private void tsColumnVisableSetting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnColumnShowSetting();
        }

        /// <summary>
        /// 让分割窗体的titlebar在最底下
        /// </summary>
        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            // Keeps the lower panel 250 pixels tall by moving the splitter to height minus 250,
            // but only when that leaves Panel1 at least its minimum size. Example: height 700 with
            // minimum 100 gives distance 450, while height 300 would give 50 and is skipped.
            // Because it runs on every paint, resizing applies it again.
            if (splitContainerForAll.Height - 250 >= splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
            }
        }

        /// <summary>
        /// 鼠标进入搜索框时，如果是初始文字内容，则清空
        /// </summary>
        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            // Only the exact placeholder text is cleared; anything else, including text the user
            // typed, stays as it is.
            if (this.txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                this.txtSearchCondition.Text = string.Empty;
            }
        }

        /// <summary>
        /// 复制商品名称
        /// </summary>
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // Without a current product row nothing happens, and an empty name leaves the
            // clipboard untouched.
            if (this.dgvOrderProduct.CurrentRow == null)
            {
                return;
            }
            string productName = Convert.ToString(this.dgvOrderProduct.CurrentRow.Cells["colProductName"].Value);
            if (!string.IsNullOrEmpty(productName))
            {
                Clipboard.SetText(productName);
            }
        }

        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// 批量修改打印信息
        /// </summary>
        private void BatchEditPrintInfo()
        {
            // tids stays null when voided orders are selected: the message below is shown without
            // returning, and the later null check then skips the grid refresh.
            IList<int> tids = null;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // A null result from GetSelectCode ends the action before the presenter is called.
                tids = GetSelectCode();
                if (tids == null)
                {
                    return;
                }

                OrderListPresenter.OnBatchEditPrintInfo(tids);
            }
            // After the presenter edit, the orders are reloaded by id and the logistics columns,
            // row colours and Tag are refreshed the same way as after the combined print; the
            // delivery and bill-of-lading columns are not touched here.
            if (tids != null && tids.Count > 0)
            {
                IList<Bill_order> orderList = OrderListPresenter.GetOrderListByIds(tids);
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order order in orderList)
                    {
                        int OrderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                        if (OrderId == order.Id)
                        {
                            //更改物流公司什么的
                            if (_allColumns.Contains("logisticsCompany"))
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = order.Logisticscompany;
                            if (_allColumns.Contains("logisticsNo"))
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = order.Logisticsno;
                            if (_allColumns.Contains("isLogisticsPrinted"))
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            if (_allColumns.Contains("logisticsPrintTime"))
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                #region 根据设置更改Dgv条码的颜色

                                string SetBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                                if (SetBackColor == "ALL" || string.IsNullOrEmpty(SetBackColor))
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
                                else if (SetBackColor == "SingleFirst")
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
                                else if (SetBackColor == "SinglePrint")
                                {
                                    if (_allColumns.Contains("isLogisticsPrinted"))
                                        if (order.Islogisticsprinted == 0)
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                        }
                                        else
                                        {
                                            dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                        }
                                }
                                #endregion
                            }
                            //保存对象
                            dgvOrderList.Rows[i].Tag = order;
                            // Stops scanning the reloaded list for this row once its order has
                            // been matched and stored in Tag.
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        private void tsSellerRemark_Click(object sender, EventArgs e)
        {
            BatchEditSellerRemark();
        }

        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        private void BatchEditSellerRemark()
        {
            // Unlike BatchEditPrintInfo, this check returns at once, so no edit is started for a
            // selection that contains voided orders.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A null id list ends the action; otherwise the presenter handles the remark edit.
            IList<int> tids = GetSelectCode();
            if (tids == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSellerNote(tids);
        }

        /// <summary>
        /// 批量修改卖家信息
        /// </summary>
        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// 批量修改卖家信息
        /// </summary>
        private void BatchEditSenderInfo()
        {
            //筛选出作废订单
            if (DecideOrderContainsAbandonOrder())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                return;
            }
            // A null id list ends the action before the sender information edit is started.
            IList<int> tids = GetSelectCode();
            if (tids == null)
            {
                return;
            }
            OrderListPresenter.OnBatchEditSalerInfo(tids);
        }

        /// <summary>
        /// 更新物流的打印状态
        /// </summary>
        /// <param name="StrState"></param>
        public void UpdateDgvLogisticsPrintState(string StrState)
        {
            // Writes the given text into the isLogisticsPrinted cell of every selected row, and
            // changes nothing when that column is absent.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    if (_allColumns.Contains("isLogisticsPrinted"))
                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
                }
            }
        }

        /// <summary>
        /// 更新发货单的打印状态
        /// </summary>
        /// <param name="StrState"></param>
        public void UpdateDgvDeliveryPrintState(string StrState)
        {
            // Same as the logistics version, but writes into the isDeliveryPrinted cell of every
            // selected row.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    if (_allColumns.Contains("isDeliveryPrinted"))
                        dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
                }
            }
        }
        /// <summary>
        /// 手动设置已打快递单
        /// </summary>
        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // In these four handlers a first argument of true goes with the printed text and false
            // with the unprinted text, while a second argument of true goes with the logistics
            // column and false with the delivery column. The grid changes only when
            // _printStateSaved is true after the call.
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        /// <summary>
        /// 手动设置未打快递单
        /// </summary>
        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            // Marks the logistics column of the selected rows as not printed once the state has
            // been saved.
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        /// <summary>
        /// 手动设置已打发货单
        /// </summary>
        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
        {

            // Marks the delivery column of the selected rows as printed once the state has been
            // saved.
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        /// <summary>
        /// 手动设置未打发货单
        /// </summary>
        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
        {
            // Marks the delivery column of the selected rows as not printed once the state has
            // been saved.
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }

        /// <summary>
        /// Deletes the selected orders and asks first when any of them is in state 1 with
        /// Islogisticsprinted equal to 1; the codes of those orders go into the log entry.
        /// </summary>
        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            IList<int> tids = GetSelectCode();
            StringBuilder sb = new StringBuilder();
            if (tids == null)
            {
                return;
            }
            IList<Bill_order> billorderlist = OrderListPresenter.GetOrderListByIds(tids);
            foreach (Bill_order billorder in billorderlist)
            {
                // Example: order A in state 1 and printed, plus order B in state 1 and not
                // printed, collect only "A,".
                if (billorder.State == 1 && billorder.Islogisticsprinted == 1)
                {
                    sb.Append(billorder.Ordercode + ",");
                }
            }
            // Trimming removes the trailing comma, so "A1,B2," becomes "A1,B2", and an empty
            // result means no warning is needed.
            string str = sb.ToString().Trim(',');
            if (!string.IsNullOrEmpty(str))
            {
                // Answering No deletes nothing and writes no log entry.
                DialogResult dr = XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dr == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(tids);
                    Log.WriteLog("有赞平台：手动删除订单，操作时间：" + System.DateTime.Now + ",删除的订单编号:" + str);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(tids);
                // Without flagged orders the log entry records only the time, not the order codes.
                Log.WriteLog("有赞平台：手动删除订单，操作时间：" + System.DateTime.Now);
            }
        }

        private void btnFollowLogistic_Click(object sender, EventArgs e)
        {
            // Switches the tab control to the express tracking page.
            this.TabControl.SelectedTabPage = this.tabExpressQuery;
        }
        
        //默认浏览器中打开网页
        public static void OpenUrlUseDefaultBrowser(string url)
        {
            try
            {
                // Reads the default value of the http open command under HKEY_CLASSES_ROOT, which
                // holds the command line of the registered handler.
                string key = @"http\shell\open\command";
                Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(key, false);
                if (registryKey != null)
                {
                    object objResult = registryKey.GetValue(null, null);
                    if (objResult != null)
                    {
                        // Splitting on quote marks puts the first quoted text at index 1. Example:
                        // "C:\Apps\web.exe" -- "%1" splits into "", C:\Apps\web.exe, " -- ", %1
                        // and "", so index 1 is the program path, which is then started with the
                        // url.
                        string[] commandLine = objResult.ToString().Split('"');
                        string programName = string.Empty;

                        if (commandLine.Length >= 2)
                        {
                            programName = commandLine[1];
                            System.Diagnostics.Process.Start(programName, url);
                            return;
                        }
                    }
                }
                // Reached when the key or its value is missing, or when the command has no quoted
                // part; the url is then passed to IEXPLORE.EXE.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("IEXPLORE.EXE", url));
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Only a Win32Exception, such as a program that cannot be found, leads to this
                // last attempt, which passes the url itself to Process.Start. A failure there is
                // swallowed, so the method can end without opening anything, while exceptions of
                // other types from the first attempts propagate.
                try
                {
                    System.Diagnostics.Process.Start(url);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Returns the preOrderEntity field without changing it.
        /// </summary>
        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            return preOrderEntity;
        }
    }
}
