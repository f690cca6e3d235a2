/*
 * Part of the order-list user control that runs batch actions on the selected orders: evaluation,
 * print-info edits, seller remarks, sender info, print-state marking and deletion. Most batch
 * paths first reject selections that contain voided orders, then collect order ids from the grid
 * and hand them to OrderListPresenter. Where the grid is refreshed afterwards, it is patched in
 * place rather than reloaded. The file also fills the order detail panel and the product grid,
 * fetching web images asynchronously and local images from disk. It rebuilds the order-list
 * columns from column configuration, and records each configured column code in _allColumns. Other
 * methods check _allColumns before touching a cell by that name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.DbEntity.Enum;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using System.IO;
using jalrero.BBOrderPrint.View.Properties;

namespace jalrero.BBOrderPrint.View
{
    #region Class OrderListView
    /// <summary>
    /// OrderListView
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        #region 批量评价
        /// <summary>
        /// Runs in three stages: reject voided orders, keep the qualifying rows, then hand both the
        /// kept ids and the rejected count to the presenter. A row qualifies only when its order
        /// state is 3 and its appraise state is 0 or 1. For example, with 5 rows selected and 3
        /// qualifying, the call is OnBatchTradeRateItem(2, three ids). The voided-order check runs
        /// before the empty-selection check, so it sees the selection first.
        /// </summary>
        private void BatchEovalute()
        {
            //如果选中的订单中包含作废订单，提示不能
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单评价。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            int appraisestate = 0;//评价状态
            int state = 0;//订单状态
            int orderid = 0;//订单Id
            IList<int> orderIdList = new List<int>();
            int orderFailCount = 0;//订单不符合评价的数量
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择待评价的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Each selected row is read through DataConvert.ToInt on the cell values. The cell
            // names, including "colSate", must match the column names created when the grid is
            // built.
            foreach (DataGridViewRow grdRow in dgvOrderList.SelectedRows)
            {
                state = DataConvert.ToInt(grdRow.Cells["colSate"].Value);

                appraisestate = DataConvert.ToInt(grdRow.Cells["colAppraiseState"].Value);

                if (state == 3) //交易完成的订单
                {
                    if (appraisestate == 0 || appraisestate == 1) //卖家未评价过的订单
                    {
                        orderid = DataConvert.ToInt(grdRow.Cells["colOrderId"].Value);
                        orderIdList.Add(orderid);
                    }
                    else
                    {
                        orderFailCount++;
                    }
                }
                else
                {
                    orderFailCount++;
                }

            }

            // Stops only when nothing qualifies. If at least one order qualifies, the
            // non-qualifying ones are not blocked but are passed along as a count.
            if (orderIdList.Count == 0)
            {
                XtraMessageBox.Show("只有交易完成且卖家未评价的订单才能进行“批量评价”操作", "操作提示");
                return;
            }
            OrderListPresenter.OnBatchTradeRateItem(orderFailCount, orderIdList);
        }
        #endregion

       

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
            // The splitter is reset on every paint so the lower pane stays 250 pixels tall
            // when the container is tall enough for that.
            if (splitContainerForAll.Height - 250 >= splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
            }
        }

        /// <summary>
        /// Clears the box only when it still holds the exact placeholder hint. Any text the user
        /// typed differs from the hint and is kept.
        /// </summary>
        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            if (txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                txtSearchCondition.Text = string.Empty;
            }
        }
 
        /// <summary>
        /// Copies the product name from the product grid's current row to the clipboard.
        /// </summary>
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            string productName = dgvOrderProduct.CurrentRow.Cells["colProductName"].Value.ToString();
            Clipboard.SetText(productName);
        }

        private void tsPrintInfo_Click(object sender, EventArgs e)
        {
            BatchEditPrintInfo();
        }

        /// <summary>
        /// If a voided order is selected, only the message is shown and orderIdList stays null,
        /// which also skips the refresh below. Otherwise the presenter edits the print info for the
        /// ids. Those orders are then read back, so the grid shows the saved values without a full
        /// reload.
        /// </summary>
        private void BatchEditPrintInfo()
        {
            IList<int> orderIdList = null;
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                orderIdList = GetSelectCode();
                if (orderIdList == null) return;
                OrderListPresenter.OnBatchEditPrintInfo(orderIdList);
            }

            if (orderIdList != null && orderIdList.Count > 0)
            {
                //刷新datagridview行数据
                IList<Bill_order> billOrderList = OrderListPresenter.GetOrderListByIds(orderIdList);
                // Each grid row is matched against the reloaded orders by colOrderId. The inner
                // loop breaks at the first match, so each row is updated at most once. The work
                // grows with rows × orders.
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (Bill_order billOrder in billOrderList)
                    {
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == billOrder.Id)
                        {
                            // A cell is written only if its column is in _allColumns. These
                            // columns exist only when configured, and indexing Cells by a name the
                            // grid lacks throws.
                            if (_allColumns.Contains("logisticsCompany"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                            }
                            if (_allColumns.Contains("logisticsNo"))
                            {
                                dgvOrderList.Rows[i].Cells["logisticsNo"].Value = billOrder.Logisticsno;
                            }
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = billOrder.Islogisticsprinted == 0 ? "未打印" : "已打印";
                            }
                            if (_allColumns.Contains("logisticsPrintTime"))
                            {
                                // A DateTime that was never set formats with year 0001. Checking
                                // the formatted text for "0001" turns such a value into an empty
                                // cell.
                                dgvOrderList.Rows[i].Cells["logisticsPrintTime"].Value = billOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : billOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            // Rows are recolored only when the order-state filter combo has value
                            // 0. The user setting DGVBackColor picks the target. "ALL" or empty
                            // colors the whole row. "SingleFirst" colors only the first cell.
                            // "SinglePrint" colors only the print-state cell, if that column
                            // exists. Any other value leaves colors as they were. In every case
                            // pink means not printed and green means printed.
                            if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                            {
                                string rowColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");

                                if (rowColor == "ALL" || string.IsNullOrEmpty(rowColor))
                                {
                                    if (billOrder.Islogisticsprinted == 0)
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);//未打印
                                    else
                                        dgvOrderList.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);//已打印
                                }
                                else if (rowColor == "SingleFirst")
                                {
                                    if (billOrder.Islogisticsprinted == 0)
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);//未打印
                                    else
                                        dgvOrderList.Rows[i].Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);//已打印
                                }
                                else if (rowColor == "SinglePrint" && _allColumns.Contains("isLogisticsPrinted"))
                                {
                                    if (billOrder.Islogisticsprinted == 0)
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);//未打印
                                    else
                                        dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);//已打印
                                }
                            }
                            // The row's Tag is replaced with the freshly loaded Bill_order, so
                            // later reads of Tag see the edited data rather than the object from
                            // before the edit.
                            dgvOrderList.Rows[i].Tag = billOrder;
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
        /// Follows the same guard order as the other batch edits. Voided orders block the action,
        /// and a null id list from GetSelectCode ends it silently.
        /// </summary>
        private void BatchEditSellerRemark()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null) return;
            OrderListPresenter.OnBatchEditSellerNote(orderIdList);
        }

        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            BatchEditSenderInfo();
        }

        /// <summary>
        /// Has the same guard sequence as the seller-remark edit, but hands the ids to
        /// OnBatchEditSalerInfo.
        /// </summary>
        private void BatchEditSenderInfo()
        {
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<int> orderIdList = GetSelectCode();
            if (orderIdList == null) return;
            OrderListPresenter.OnBatchEditSalerInfo(orderIdList);
        }

        /// <summary>
        /// Changes only the display text of the selected rows. Row color and Tag are left alone. If
        /// the column is not configured, nothing happens.
        /// </summary>
        public void UpdateDgvLogisticsPrintState(string StrState)
        {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected && _allColumns.Contains("isLogisticsPrinted"))
                {
                    dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
                }
            }
        }

        public void UpdateDgvDeliveryPrintState(string StrState)
        {
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected && _allColumns.Contains("isDeliveryPrinted"))
                {
                    dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
                }
            }
        }
        /// <summary>
        /// The state is saved first. _printStateSaved is read only after
        /// UpdateLogistiscNoOrDeliveryState returns, so the grid text changes only when that call
        /// has set it to true. The first argument is the printed flag; the second chooses the
        /// logistics (true) or the delivery (false) print state.
        /// </summary>
        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("已打印");
        }

        /// <summary>
        /// Uses the same save-then-check order, marking the logistics print state as not printed.
        /// </summary>
        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, true);
            if (_printStateSaved)
                UpdateDgvLogisticsPrintState("未打印");
        }

        /// <summary>
        /// Uses the same save-then-check order for the delivery print state.
        /// </summary>
        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(true, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("已打印");
        }

        /// <summary>
        /// Uses the same save-then-check order, marking the delivery print state as not printed.
        /// </summary>
        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false);
            if (_printStateSaved)
                UpdateDgvDeliveryPrintState("未打印");
        }

        /// <summary>
        /// Orders are reloaded by id to find those in the Printed state whose logistics slip is
        /// printed. If any exist, the user must confirm, and answering No cancels the whole
        /// deletion, not just those orders. If none exist, deletion runs without a prompt.
        /// </summary>
        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            IList<int> orderIdList = GetSelectCode();
            StringBuilder sbOrderCode = new StringBuilder();
            if (orderIdList == null) return;
            IList<Bill_order> billOrderList = OrderListPresenter.GetOrderListByIds(orderIdList);
            foreach (Bill_order billOrder in billOrderList)
            {
                if (billOrder.State == (int)OrderState.Printed && billOrder.Islogisticsprinted == 1)
                {
                    sbOrderCode.Append(billOrder.Ordercode + ",");
                }
            }
            // Codes are joined with a trailing comma, which Trim removes. For example, two
            // matching orders give "A,B," and then "A,B". An empty result means no order needed
            // the warning.
            string batchDeletetedOrder = sbOrderCode.ToString().Trim(',');
            if (!string.IsNullOrEmpty(batchDeletetedOrder))
            {
                if (XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    OrderListPresenter.OnBatchDeleteOrder(orderIdList);
                    // The log line for this path includes the order codes that triggered the
                    // warning. The log line in the no-warning path has only the time.
                    Log.WriteLog("楚楚街平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + batchDeletetedOrder);
                }
            }
            else
            {
                OrderListPresenter.OnBatchDeleteOrder(orderIdList);
                Log.WriteLog("楚楚街平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }

        private void btnFollowLogistic_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Looks up the default command for the http class under HKEY_CLASSES_ROOT and splits it on
        /// double quotes. A value such as "\"C:\\b\\b.exe\" -- \"%1\"" splits into an empty first
        /// piece, then the exe path at index 1. That path is started with the url as its argument.
        /// With no key, no value or no quote, IEXPLORE.EXE is tried instead.
        /// </summary>
        public static void OpenUrlUseDefaultBrowser(string url)
        {
            try
            {
                string pathKey = @"http\shell\open\command";


                RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(pathKey, false);
                if (registryKey != null)
                {
                    object value2 = registryKey.GetValue(null, null);
                    if (value2 != null)
                    {
                        string[] strArray = value2.ToString().Split(new char[] { '"' });
                        string exePath = string.Empty;
                        if (strArray.Length >= 2)
                        {
                            exePath = strArray[1];
                            Process.Start(exePath, url);
                            return;
                        }
                    }
                }
                Process.Start(new ProcessStartInfo("IEXPLORE.EXE", url));

            }
            catch (Win32Exception)
            {
                // Only a Win32Exception from the first attempt reaches this point. It falls back
                // to letting the shell open the url directly, and any failure here is swallowed,
                // so the method ends without error.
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
        /// Returns the entity most recently stored by LoadOrderAndProductDetails.
        /// </summary>
        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            return preOrderEntity;
        }

        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            // The entity is stored before the null check, so it is kept even when billOrder is
            // null. In that case no control is changed.
            preOrderEntity = orderAndProductDetailEntity;

            if (orderAndProductDetailEntity.billOrder != null)
            {
                // The detail controls get true only in the Confirmed, Printed and TradeRate
                // states. Every other state gets false.
                if (orderAndProductDetailEntity.billOrder.State == (int)OrderState.Confirmed || orderAndProductDetailEntity.billOrder.State == (int)OrderState.Printed || orderAndProductDetailEntity.billOrder.State == (int)OrderState.TradeRate)
                {
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }

                txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;

                txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;

                txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;

                // Applies the same year-0001 rule as the print-time cell, so an unset trade time
                // shows as empty.
                txtCreatTime.Text = orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");

                txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();

                txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();

                txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();

                txtPreferential.Text = orderAndProductDetailEntity.billOrder.Discountfee.ToString();

                // The company name is kept in _expressCompany, while the combo is selected by the
                // company id converted to a string.
                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany; //载入物流公司

                cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();

                txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;

                txtReceiver.Text = orderAndProductDetailEntity.billOrder.Receivername;

                txtCellPhone.Text = orderAndProductDetailEntity.billOrder.Receivermobile;

                txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;

                // Tag carries the district id alongside the displayed district text.
                txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;

                txtStreetAddress.Text = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;

                // The product grid is refilled only when a product list is present. Otherwise the
                // previous order's products stay on screen.
                if (orderAndProductDetailEntity.billOrderProductList != null)
                {
                    LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
                }
            }
        }

        /// <summary>
        /// 判断图片路径是否为网络路径
        /// </summary>
        /// <param name="url"></param>
        /// <returns>true --网络路径 false--本地路径</returns>
        private bool IsWebImage(string url)
        {
            // The check is case-insensitive and finds the scheme anywhere in the string, not just
            // at its start. A null or empty url counts as local.
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // UserState holds the row passed to DownloadDataAsync. The download finishes
                // later, so the product grid may have been cleared or refilled for another order
                // by then; a row no longer in the grid is skipped.
                DataGridViewRow grdProductRow = e.UserState as DataGridViewRow;
                // Only a download that succeeded and was not cancelled writes its bytes, stored as
                // e.Result, into the image cell. Any exception while doing so is swallowed,
                // leaving the cell empty.
                if (e.Error == null && !e.Cancelled && grdProductRow != null && grdProductRow.DataGridView == dgvOrderProduct)
                {
                    grdProductRow.Cells["lblImage"].Value = e.Result;
                }
            }
            catch (Exception)
            {
            }

        }

        #region private void LoadProductList(IList<Bill_orderProduct> orderProductList,int shopId)
        /// <summary>
        /// The grid is cleared first, then one 40-pixel row is added per product. The ids and shop
        /// id are written into the grid. Web photos are filled later by wc_DownloadDataCompleted.
        /// Local photo strings are split on '|', and only the first piece is used, relative to
        /// AppConfig.CurrentDomainDirectory. For example, "img/a.jpg|img/b.jpg" loads only
        /// img/a.jpg, and only if that file exists.
        /// </summary>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        {
            int rowIndex = -1;
            dgvOrderProduct.Rows.Clear();
            foreach (Bill_orderProduct orderProduct in orderProductList)
            {
                rowIndex = dgvOrderProduct.Rows.Add();
                DataGridViewRow grdProductRow = dgvOrderProduct.Rows[rowIndex];
                grdProductRow.Height = 40;
                grdProductRow.Cells["colId"].Value = orderProduct.Id;
                grdProductRow.Cells["colShopId"].Value = shopId;
                grdProductRow.Cells["colOnlineKey"].Value = orderProduct.Productonlinekey;
                grdProductRow.Cells["bill_orderId"].Value = orderProduct.Bill_order_id;
                if (!string.IsNullOrEmpty(orderProduct.Photo))
                {
                    if (IsWebImage(orderProduct.Photo))
                    {
                        using (WebClient wc = new WebClient())
                        {
                            wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                            // The row is passed as the user token so the completed handler knows
                            // which row gets the image bytes. The download is asynchronous and
                            // its completion is raised after this method returns.
                            wc.DownloadDataAsync(new Uri(orderProduct.Photo), grdProductRow);
                        }
                    }
                    else
                    {
                        string[] strPhotoArray = orderProduct.Photo.Split('|');
                        if (strPhotoArray.Length > 0 && !string.IsNullOrEmpty(strPhotoArray[0]))
                        {
                            string productImageFullPath = AppConfig.CurrentDomainDirectory + strPhotoArray[0];
                            if (File.Exists(productImageFullPath))
                            {
                                grdProductRow.Cells["lblImage"].Value = File.ReadAllBytes(productImageFullPath);
                            }
                        }
                    }
                }

                grdProductRow.Cells["colProductName"].Value = orderProduct.Productname;
                grdProductRow.Cells["colProductShortName"].Value = orderProduct.Shorttitle;
                grdProductRow.Cells["colSellProp"].Value = orderProduct.Productsellproperty;
                grdProductRow.Cells["colProductCode"].Value = orderProduct.Outercode;
                grdProductRow.Cells["colPrice"].Value = orderProduct.Price;
                grdProductRow.Cells["colNums"].Value = orderProduct.Nums;
                grdProductRow.Cells["colPreferential"].Value = orderProduct.Adjustfee;
                grdProductRow.Cells["colTotalPrice"].Value = orderProduct.Totalprice;
                // The numeric refund state is turned into display text by RefundStateGetter.
                grdProductRow.Cells["RefundState"].Value = RefundStateGetter.GetRefundStateNameByState(orderProduct.Refundstate);
            }

            // After filling, the first selected row, if any, is deselected.
            if (dgvOrderProduct.SelectedRows.Count > 0)
                dgvOrderProduct.SelectedRows[0].Selected = false;
        }
        #endregion

        #region private string GetAppraisestateString(int appraiseState)
        /// <summary>
        /// Maps appraise states 0 to 3 to their texts. Any other value gets the same text as 0.
        /// </summary>
        private string GetAppraisestateString(int appraiseState)
        {
            string appraisestateString = string.Empty;
            switch (appraiseState)
            {
                case 0: appraisestateString = "双方未评";
                    break;
                case 1: appraisestateString = "买家已评";
                    break;
                case 2: appraisestateString = "卖家已评";
                    break;
                case 3: appraisestateString = "双方已评";
                    break;
                default: appraisestateString = "双方未评";
                    break;

            }
            return appraisestateString;
        }
        #endregion

        #region 发货状态GetSendGoodStateString(int state)
        /// <summary>
        /// 发货状态GetSendGoodStateString(int state)
        /// </summary>
        /// <param name="state"></param>
        /// <returns>发货状态文字</returns>
        private string GetSendGoodStateString(int state)
        {
            string sendGoodStateString = string.Empty;
            switch (state)
            {
                case 0: sendGoodStateString = "";//默认
                    break;

                case 1: sendGoodStateString = "未发货";
                    break;

                case 2: sendGoodStateString = "已发货";
                    break;

                case 3: sendGoodStateString = "";
                    break;

                case 4: sendGoodStateString = "";
                    break;

                case 5: sendGoodStateString = "";
                    break;
            }
            return sendGoodStateString;
        }
        #endregion

        #region 对应备注旗标的图片

        /// <summary>
        ///  对应备注旗标的图片
        /// </summary>
        /// <param name="remarkState"></param>
        /// <returns></returns>
        private Image GetRemarkImageByState(int remarkState)
        {

            Image img = null;
            switch (remarkState)
            {
                case 0://蓝色
                    img = Resources.备注_0;
                    break;

                case 1://绿色
                    img = Resources.备注_1;
                    break;

                case 2://粉色
                    img = Resources.备注_4;
                    break;

                case 3://橙色
                    img = Resources.备注_3;
                    break;

                case 4://红色
                    img = Resources.备注_2;
                    break;

                case 5://紫色
                    img = Resources.备注_5;
                    break;
            }
            return img;
        }
        #endregion

        /// <summary>
        /// Refreshes _shopList, empties the rows and _allColumns, and drops every non-frozen
        /// column. The remaining columns are then rebuilt from billGridColumnList in its order.
        /// Each new column is named by its Columncode, which is the name the other methods use in
        /// Cells lookups and _allColumns checks.
        /// </summary>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            _shopList = OrderListPresenter.GetAllShop();

            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            _allColumns.Clear();

            // Columns are removed from the last index down. Removing one shifts the later indexes,
            // and that would otherwise skip columns still to be visited. Frozen columns are kept.
            for (int i = dgvOrderList.Columns.Count - 1; i > -1; i--)
            {
                if (!dgvOrderList.Columns[i].Frozen)
                {
                    dgvOrderList.Columns.RemoveAt(i);
                }
            }

            _allColumns.Clear();
            // Find is a List<T> method, so the passed list is viewed as a List<Bill_column> to
            // look up each column's stored width.
            List<Bill_column> billColumnList2 = billColumnList as List<Bill_column>;
            Bill_column theColumn = null;
            if (billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn column in billGridColumnList)
                {
                    _allColumns.Add(column.Columncode);
                    theColumn = billColumnList2.Find(p => { return p.Columncode == column.Columncode; });
                    // The matching Bill_column supplies the width only when it is above 0.
                    // Otherwise the column keeps the default width. Both branches add the column,
                    // so every configured code gets one.
                    if (theColumn != null && theColumn.Width > 0)
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
                        {
                            Name = column.Columncode,
                            HeaderText = column.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            Width = theColumn.Width,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });

                    }
                    else
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
                        {
                            Name = column.Columncode,
                            HeaderText = column.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });

                    }
                }
            }
        }

        /// <summary>
        /// Rows whose colOrderId is in orderIds are gathered first and removed afterwards. Removing
        /// rows while foreach walks the Rows collection would change it during enumeration.
        /// </summary>
        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            List<DataGridViewRow> deleteRowList = new List<DataGridViewRow>();
            int rowOrderId = 0;
            foreach (DataGridViewRow rowIndex in dgvOrderList.Rows)
            {
                rowOrderId = DataConvert.ToInt(rowIndex.Cells["colOrderId"].Value);
                if (orderIds.Contains(rowOrderId))
                {
                    deleteRowList.Add(rowIndex);
                }
            }
            foreach (DataGridViewRow rowIndex in deleteRowList)
            {
                dgvOrderList.Rows.Remove(rowIndex);
            }
            // SortRowHeaderIndex is called on the grid once every listed row has been removed.
            dgvOrderList.SortRowHeaderIndex();
        }
    }
    #endregion
}
