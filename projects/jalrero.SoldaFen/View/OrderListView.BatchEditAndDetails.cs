/*
 * Runs the order-list screen's batch actions on selected orders (seller remark, sender info,
 * logistics and delivery print flags, deletion), fills the detail panel and product grid for one
 * order, rebuilds the order grid's columns from a saved layout, and patches grid rows after batch
 * changes. Toolbar handlers check the selection, read ids through GetSelectCode and hand them to
 * OrderListPresenter. The print-state handlers patch the grid only when _printStateSaved is true
 * after UpdateLogistiscNoOrDeliveryState returns. LoadOrderListGridColumns fills _allColumns and
 * _shopList, and later refreshes read both: _allColumns guards every optional cell write, and
 * _shopList resolves shop details. Product images come from local files at once, or from the web
 * later through wc_DownloadDataCompleted.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Web;
using jalrero.SoldaFen.IPresenter;
using jalrero.SoldaFen.DbEntity;
using DevExpress.XtraEditors;
using System.Net;
using jalrero.SoldaFen.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.Tool;
using jalrero.SoldaFen.DbEntity.Enum;
using jalrero.OrderCommon.Common;
using jalrero.Tool.Log;
using Renrafen.ToolBox.DbEntity;
using jalrero.SoldaFen.DbEntity.ViewEntity;
using jalrero.Common.Class.SelectDataSource;
using jalrero.SoldaFen.DbEntity.OutputEntity;
using RenrafenCommonUtil;
using jalrero.Common.Class.LoginEntity;
using System.IO;

namespace jalrero.SoldaFen.View
{
    /// <summary>
    /// 主页面（订单队列）
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 订单队列


        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        void BatchEditSellerRemark()
        {
            //需求耘如果订单队列里的订单有已作废的订单不允许编辑请修改订单的卖家备注
            if (this.DecideOrderContainsAbandonOrder())
            {
                //提醒已作废的订单
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单修改。", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Stops before reading the selection, so no ids reach the presenter while any
                // selected order is voided.
                return;
            }
            // A null result means no usable selection; the method then returns without calling the
            // presenter.
            IList<int> selectIds = GetSelectCode();
            if (selectIds == null)
            {
                return;
            }
            // The presenter receives only the order ids; the selection itself is not passed on.
            OrderListPresenter.OnBatchEditSellerNote(selectIds);
        }

		/// <summary>
        /// 修改发货人信息
        /// </summary>
        private void tsSellerInfo_Click(object sender, EventArgs e)
        {
            // Uses the same voided-order check and selection steps as the seller-remark edit, but
            // ends in the presenter's sender-info edit.
            this.BatchEditSenderInfo();
        }

        /// <summary>
        /// 批量编辑发货人信息
        /// </summary>
        private void BatchEditSenderInfo()
        {
            //需求耘如果订单队列里的订单有已作废的订单不允许编辑请修改订单的卖家备注
            if (this.DecideOrderContainsAbandonOrder())
            {
                //提醒已作废的订单
                XtraMessageBox.Show("选择的订单中包含有废弃订单，请选择未废弃的订单修改。", "操作提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // As in BatchEditSellerRemark, a single voided order in the selection blocks the
                // whole batch.
                return;
            }
            // Ids are read only after the voided-order check passes, so a blocked batch never
            // queries the selection.
            IList<int> selectIds = GetSelectCode();
            if (selectIds == null)
            {
                return;
            }
            // Only the ids go to the presenter, which runs the sender-info edit.
            OrderListPresenter.OnBatchEditSalerInfo(selectIds);
        }

        /// <summary>
        /// 更新列表物流打印状态
        /// </summary>
        /// <param name="StrState"></param>
        public void UpdateDgvLogisticsPrintState(string StrState)
        {
            // Every grid row is visited, but only currently selected rows are changed, so the
            // selection must still match the orders that were just saved.
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    // _allColumns lists the column codes created by LoadOrderListGridColumns;
                    // indexing Cells by a name with no matching column throws, so the write is
                    // skipped when the layout lacks this column.
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        // Writes display text, not a number, so the cell matches the "已打印"/"未打印"
                        // text that BatchEditRefresh produces.
                        this.dgvOrderList.Rows[i].Cells["isLogisticsPrinted"].Value = StrState;
                    }
                }
            }
        }

        /// <summary>
        /// 更新列表发货单打印状态
        /// </summary>
        /// <param name="StrState"></param>
        public void UpdateDgvDeliveryPrintState(string StrState)
        {
            // Same selected-rows pass as the logistics version, but for the delivery-slip print
            // column.
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    // Guarded like the logistics column, because a layout may leave out
                    // isDeliveryPrinted.
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // The caller passes the display text, so this method can mark rows as
                        // either printed or not printed.
                        this.dgvOrderList.Rows[i].Cells["isDeliveryPrinted"].Value = StrState;
                    }

                }
            }
        }


        /// <summary>
        /// 批量设置物流单打印状态为“已打印”
        /// </summary>
        private void tsbSetLogisticsPrinted_Click(object sender, EventArgs e)
        {
            // The first argument is the printed flag and the second picks the logistics slip
            // (true) or delivery slip (false), judging by the four handlers; the grid is patched
            // only if the save set _printStateSaved.
            this.UpdateLogistiscNoOrDeliveryState(true, true);
            if (this._printStateSaved)
                this.UpdateDgvLogisticsPrintState("已打印");
        }

        /// <summary>
        /// 批量设置物流单打印状态为“未打印”
        /// </summary>
        private void tsbSetLogisticsNotPrinted_Click(object sender, EventArgs e)
        {
            // Same as above with the printed flag false; when the save fails, the grid keeps its
            // old text.
            this.UpdateLogistiscNoOrDeliveryState(false, true);
            if (this._printStateSaved)
                this.UpdateDgvLogisticsPrintState("未打印");
        }

        /// <summary>
        /// 批量设置发货单打印状态为“已打印”
        /// </summary>
        private void tsbSetDeliveryPrinted_Click(object sender, EventArgs e)
        {
            // Second argument false targets the delivery slip; the first marks it printed.
            this.UpdateLogistiscNoOrDeliveryState(true, false);
            if (this._printStateSaved)
                this.UpdateDgvDeliveryPrintState("已打印");
        }

        /// <summary>
        /// 批量设置发货单打印状态为“未打印”
        /// </summary>
        private void tsbSetDeliveryNotPrinted_Click(object sender, EventArgs e)
        {
            // Delivery slip, not printed; the grid changes only after a successful save.
            this.UpdateLogistiscNoOrDeliveryState(false, false);
            if (this._printStateSaved)
                this.UpdateDgvDeliveryPrintState("未打印");
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            // The ids are read before the null check, but the StringBuilder below is harmless if
            // the method returns early.
            IList<int> selectIds = GetSelectCode();
            // Collects the codes of orders that trigger the confirmation prompt, as
            // comma-separated text.
            StringBuilder sbIsPrintButUnSend = new StringBuilder();
            if (selectIds == null)
            {
                return;
            }
            // Orders are fetched again through the presenter, so the check uses stored values
            // rather than the grid's cell text.
            IList<Bill_order> billOrderList = OrderListPresenter.GetOrderListByIds(selectIds);
            foreach (var billOrder in billOrderList)
            {
                // Orders whose State is 1 and whose Islogisticsprinted is 1 are the ones that
                // trigger the warning below.
                if (billOrder.State == 1 && billOrder.Islogisticsprinted == 1)
                {
                    sbIsPrintButUnSend.Append(billOrder.Ordercode + ",");
                }
            }

            // Removes the trailing comma; for example "A1,B2," becomes "A1,B2", and no matches
            // give an empty string.
            string IsPrintButUnSend = sbIsPrintButUnSend.ToString().Trim(',');
            // With no flagged orders the delete runs at once without asking.
            if (!string.IsNullOrEmpty(IsPrintButUnSend))
            {
                // The question covers the whole batch: answering No deletes nothing, not even the
                // unflagged orders.
                DialogResult result = XtraMessageBox.Show("选择的订单中存在已打印但未发货的订单，删除后将会丢失运单号，是否继续？", "提示", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk);
                if (result == DialogResult.Yes)
                {
                    // Every selected id is deleted, not only the flagged ones.
                    OrderListPresenter.OnBatchDeleteOrder(selectIds);
                    // The log line records only the flagged order codes, after the presenter call
                    // returns.
                    Renrafen.CommonUtil.Log.WriteLog("FCC平台：手动删除订单，操作时间：" + DateTime.Now + ",删除的订单编号:" + IsPrintButUnSend);
                }
            }
            else
            {
                // The unprompted path deletes the same full id list.
                OrderListPresenter.OnBatchDeleteOrder(selectIds);
                // This log line has no order codes, since none were flagged.
                Renrafen.CommonUtil.Log.WriteLog("FCC平台：手动删除订单，操作时间：" + DateTime.Now);
            }
        }

        /// <summary>
        /// 跟踪物流
        /// </summary>
        private void btnFollowLogistic_Click(object sender, EventArgs e)
        {
        }


        #endregion

        #region 订单详情






        /// <summary>
        /// Returns the entity last passed to LoadOrderAndProductDetails, so callers can see which
        /// order the detail panel shows.
        /// </summary>
        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            return preOrderEntity;
        }


        /// <summary>
        /// 装载订单和商品明细
        /// </summary>
        /// <param name="orderAndProductDetailEntity"></param>
        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {

            // Stored before the billOrder null check, so an entity with no billOrder still
            // replaces the previous one while the controls keep their old text.
            preOrderEntity = orderAndProductDetailEntity;

            if (orderAndProductDetailEntity.billOrder != null)
            {

                // DisableOrEnableDetailControls receives true only for POST_CODE_SAVED and
                // POST_ORDER_SUCCESS, and false for every other state.
                if (orderAndProductDetailEntity.billOrder.State == (int)OrderState.POST_CODE_SAVED || orderAndProductDetailEntity.billOrder.State == (int)OrderState.POST_ORDER_SUCCESS)
                {
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }
                //基本
                txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;
                // The receiver name is set here and again in the receiver block below with the
                // same value.
                txtReceiver.Text = orderAndProductDetailEntity.billOrder.Receivername;
                // The order code shown here is also the key for the logistics-number lookup
                // further down.
                txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
                // DateTime.MinValue formats as "0001-01-01 00:00:00"; in this format only the year
                // has four digits in a row, so "0001" matches only year 1, and that time is shown
                // as blank.
                txtOrderTime.Text = orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"); ;
                // Only Receiverphone is shown here; the mobile number appears only in the grid
                // refresh.
                txtFXPhone.Text = orderAndProductDetailEntity.billOrder.Receiverphone;
                // Payment and Postfee are shown as they are and also feed the payable total below.
                txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();
                // Postfee is the same value that is added into the payable total.
                txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
                // The assignment from Logisticsno further down replaces this text, so the box ends
                // up showing Logisticsno.
                txtlogisticsNo.Text = Convert.ToString(orderAndProductDetailEntity.billOrder.FShopName);
                // Payable total = Payment + Postfee - Discountfee; for example 100 + 10 - 5 shows
                // "105".
                txtPayTotalPrice.Text = (orderAndProductDetailEntity.billOrder.Payment + orderAndProductDetailEntity.billOrder.Postfee - orderAndProductDetailEntity.billOrder.Discountfee).ToString();

                // ---------发货-start----------

                //发货单相关，先根据物流公司名称根据物流公司名称从基础数据中获取物流公司对象
                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
                // An empty company name or empty id text clears the combo; otherwise the combo is
                // selected by the id as a string, so its values must be id strings.
                if (string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Logisticscompany) || string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString()))
                {
                    // Setting the value to "" clears a choice left over from the previously shown
                    // order.
                    this.cmbExpressCompany.SelectedValue = "";
                }
                else
                {
                    // The id's string form must match a combo value for anything to be selected.
                    this.cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();
                }


                //物流公司对象，一般比较耗时
                Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(orderAndProductDetailEntity.billOrder.Logisticscompanyid);

                //保存物流公司id
                _expressCompanyId = orderAndProductDetailEntity.billOrder.Logisticscompanyid;
                //----更新物流单号----
                this.txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;

                //收货人信息
                txtReceiver.Text = orderAndProductDetailEntity.billOrder.Receivername;
                // The district name is displayed and its id is kept in Tag, so the two travel
                // together with the text box.
                txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
                // Keeping the id in Tag lets code that reads the text box get the district id
                // without looking it up again.
                txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
                // The street address fills its own box, separate from the district.
                txtStreetAddress.Text = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;

                // Looked up by order code; a null result clears the box so the previous order's
                // value does not stay.
                Bill_LogisticsNoCount logisticsNoCount = OrderListPresenter.GetLogisticsNoCountByOrderCode(orderAndProductDetailEntity.billOrder.Ordercode);
                if (logisticsNoCount != null)
                    this.txtSplitCode.Text = logisticsNoCount.LogisticsNo;
                else
                    this.txtSplitCode.Text = "";

                //---商品明细----
                if (orderAndProductDetailEntity.billOrderProductList != null)
                    LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
            }

        }

        /// <summary>
        /// 判断图片连接是否为网络图片
        /// </summary>
        /// <param name="url">图片链接</param>
        /// <returns>true: 网络图片 false: 本地图片</returns>
        private bool IsWebImage(string url)
        {
            // Null or empty text is treated as not a web image.
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            // Anything else is treated as a local path relative to the application directory.
            return false;
        }


        /// <summary>
        /// Writes downloaded image bytes into the same lblImage cell that the local-file branch of
        /// LoadProductList fills directly.
        /// </summary>
        void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // The product row travels as UserState from the DownloadDataAsync call in
                // LoadProductList; a row removed from the grid since then is skipped. Any
                // exception from setting the cell is swallowed, so a finished download never
                // raises into the UI thread.
                DataGridViewRow row = e.UserState as DataGridViewRow;
                // Failed or cancelled downloads leave the image cell empty.
                if (e.Error == null && !e.Cancelled && row != null && row.DataGridView == this.dgvOrderProduct)
                {
                    row.Cells["lblImage"].Value = e.Result;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 加载产品列表
        /// </summary>
        /// <param name="orderProductList"></param>
        void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        {
            #region 产品列表

            //清楚已有的行
            int rowIndex = -1;
            // Clearing first makes each call replace the product list instead of adding to it.
            this.dgvOrderProduct.Rows.Clear();

            //loop start
            foreach (Bill_orderProduct enmu in orderProductList)
            {
                // Rows.Add() returns the index of the new empty row, which is then filled cell by
                // cell.
                rowIndex = this.dgvOrderProduct.Rows.Add();
                DataGridViewRow row = this.dgvOrderProduct.Rows[rowIndex];
                // A fixed 40-pixel height leaves room for the image thumbnail.
                row.Height = 40;

                row.Cells["colId"].Value = enmu.Id;//ID
                // The same shopId, taken from the order, is written into every product row.
                row.Cells["colShopId"].Value = shopId;
                // The online product key is kept in the row next to the database id.
                row.Cells["colOnlineKey"].Value = enmu.Productonlinekey;//产品On线Code
                // Each row keeps its parent order id, so a product row can be traced back to its
                // order.
                row.Cells["bill_orderId"].Value = enmu.Bill_order_id;
                //订单编号

                //图片
                if (!string.IsNullOrEmpty(enmu.Photo))
                {
                    // Web images load without blocking; local images are read at once.
                    if (this.IsWebImage(enmu.Photo))
                    {
                        using (WebClient wc = new WebClient())
                        {
                            // DownloadDataAsync returns at once, so this method finishes before
                            // web images arrive and the handler fills them in later.
                            wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                            // The row is passed as the user token so the completion handler
                            // knows which product row receives the image bytes.
                            wc.DownloadDataAsync(new Uri(enmu.Photo), row);
                        }
                    }
                    else
                    {
                        // Only the first '|'-separated part is used as a path relative to
                        // AppConfig.CurrentDomainDirectory; for example "img\a.jpg|img\b.jpg"
                        // resolves to directory + "img\a.jpg".
                        string[] temp = enmu.Photo.Split('|');
                        // An empty first part, as in "|img\b.jpg", gives no image.
                        if (temp.Length > 0 && !string.IsNullOrEmpty(temp[0]))
                        {
                            string localPicPath = AppConfig.CurrentDomainDirectory + temp[0];
                            // A missing file leaves the cell empty without raising an error.
                            if (File.Exists(localPicPath))
                            {//图片在本地就直接显示
                                // The file is read on the UI thread in one call, so very large
                                // local images delay filling the grid.
                                row.Cells["lblImage"].Value = File.ReadAllBytes(localPicPath);
                            }
                        }
                    }
                }

                // The product text and price cells are filled on both image paths.
                row.Cells["colProductName"].Value = enmu.Productname;//名称
                row.Cells["colProductShortName"].Value = enmu.Shorttitle;//简称
                row.Cells["colSellProp"].Value = enmu.Productsellproperty;//名称：属性_是否是赠品  //产品短标题
                row.Cells["colProductCode"].Value = enmu.Outercode;//编号
                row.Cells["colPrice"].Value = enmu.Price;//原价
                row.Cells["colNums"].Value = enmu.Nums;//数量
                row.Cells["colPreferential"].Value = enmu.Adjustfee;// 优惠
                row.Cells["colTotalPrice"].Value = enmu.Totalprice;//实际支付
                row.Cells["SkuId"].Value = enmu.Skuonlinekey;//OnlienSkuId
                row.Cells["DetailUrl"].Value = enmu.DetailUrl;//在线商品链接
            }//loop end
            //没有选中行，清除选择行
            if (this.dgvOrderProduct.SelectedRows.Count > 0)
                this.dgvOrderProduct.SelectedRows[0].Selected = false;
            #endregion

        }

        #endregion

        #region 本地方法
        /// <summary>
        /// 获取发货状态描述
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetSendGoodStateString(int state)
        {
            // States not listed in the switch return an empty string, as do the three listed with
            // "".
            string sendGoodState = string.Empty;
            switch (state)
            {
                // POST_TRADE_WAITBUYERCONFIRM, POST_TRADE_WAITSELLERAGREEAGREEMENT and
                // POST_TRADE_CLOSED all show an empty delivery status.
                case (int)OrderState.POST_TRADE_WAITBUYERCONFIRM:
                    sendGoodState = "";
                    break;
                case (int)OrderState.POST_TRADE_WAITSELLERSENDGOODS:
                    sendGoodState = "未发货";
                    break;
                // A return in progress is shown as not shipped, the same as an order waiting for
                // the seller to ship.
                case (int)OrderState.POST_TRADE_WAITGOODRETURN_PROCEED_WITH_RETURN_GOODS:
                    sendGoodState = "未发货";
                    break;
                // Only the state where the buyer is waiting to receive the goods is shown as
                // shipped.
                case (int)OrderState.POST_TRADE_WAITBUYERRECEIVEGOODS:
                    sendGoodState = "已发货";
                    break;
                case (int)OrderState.POST_TRADE_WAITSELLERAGREEAGREEMENT:
                    sendGoodState = "";
                    break;
                case (int)OrderState.POST_TRADE_CLOSED:
                    sendGoodState = "";
                    break;
            }
            // BatchEditRefresh uses this text for the deliveryState column.
            return sendGoodState;

        }

        /// <summary>
        /// 加载订单表格要显示的列
        /// </summary>
        /// <param name="billGridColumnList">当前显示列列表</param>
        /// <param name="billColumnList">所有能显示的列列表</param>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            // Refreshes _shopList, which BatchEditRefresh later uses to look up shop details, so
            // this method must run before that refresh.
            _shopList = OrderListPresenter.GetAllShop();

            // Rows are cleared before columns are removed, so no row keeps cells for columns that
            // no longer exist.
            this.dgvOrderList.Rows.Clear();

            // Goes from the last index down, so RemoveAt never shifts an index not yet visited;
            // frozen columns stay, for example columns 0–1 frozen and 2–5 not gives removals at 5,
            // 4, 3, 2.
            for (int i = dgvOrderList.Columns.Count - 1; i > -1; i--)
            {
                if (!dgvOrderList.Columns[i].Frozen)
                    dgvOrderList.Columns.RemoveAt(i);
            }

            // _allColumns is rebuilt from the layout codes alone; surviving frozen columns are not
            // added to it.
            _allColumns.Clear();
            // The Find calls below rely on billColumnList being a List<Bill_column>, because the
            // as-cast gives null for any other IList.
            List<Bill_column> billColumnListTemp = billColumnList as List<Bill_column>;
            Bill_column column = null;

            // An empty layout leaves only the frozen columns and an empty _allColumns, so every
            // guarded cell write is skipped.
            if (billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn billGridColumn in billGridColumnList)
                {
                    // The code is recorded whether or not a width is found, so every layout column
                    // is added to the grid and to _allColumns alike.
                    _allColumns.Add(billGridColumn.Columncode);
                    // The saved width comes from the full column list, matched by Columncode.
                    column = billColumnListTemp.Find(p => p.Columncode == billGridColumn.Columncode);

                    // A width is applied only when it is positive; otherwise the column keeps the
                    // default width.
                    if (column != null && column.Width > 0)
                    {
                        // Sorting is automatic and auto-sizing is off, so the saved width stays as
                        // set.
                        this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = billGridColumn.Columncode,
                            HeaderText = billGridColumn.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            Width = column.Width,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                    else
                    {
                        // Same column but without Width, so a missing or zero saved width falls
                        // back to the default.
                        this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = billGridColumn.Columncode,
                            HeaderText = billGridColumn.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Removes grid rows whose colOrderId is in orderIds; ids with no matching row are ignored.
        /// </summary>
        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            // Rows are collected first and removed afterwards, because removing rows while
            // enumerating dgvOrderList.Rows would change the collection during the loop.
            List<DataGridViewRow> rowRemoveList = new List<DataGridViewRow>();
            int orderId;
            foreach (DataGridViewRow row in this.dgvOrderList.Rows)
            {
                // The hidden colOrderId cell is the key used to match each row to a deleted order
                // id.
                orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                // Only rows whose order id is in the deleted list are marked for removal.
                if (orderIds.Contains(orderId))
                    rowRemoveList.Add(row);
            }

            // Removal happens only after the whole grid has been scanned.
            foreach (DataGridViewRow row in rowRemoveList)
            {
                // Each collected row is removed one at a time.
                this.dgvOrderList.Rows.Remove(row);
            }
            // Runs after all removals, so it sees the final set of rows.
            this.dgvOrderList.SortRowHeaderIndex();
        }

        /// <summary>
        /// Rewrites the cells of rows whose colOrderId matches an order in billOrderList; rows
        /// without a match are left as they are.
        /// </summary>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // A list that is not a List<Bill_order> makes the as-cast return null, and the method
            // then returns without refreshing anything.
            List<Bill_order> billOrderListTemp = billOrderList as List<Bill_order>;
            if (billOrderListTemp == null)
            {
                return;
            }

            //刷新界面
            foreach (DataGridViewRow row in this.dgvOrderList.Rows)
            {
                // Each row is matched by the hidden colOrderId cell against the order Id.
                int id = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                Bill_order order = billOrderListTemp.Find(p => p.Id == id);

                // Rows without a matching order in the list are skipped.
                if (order != null)
                {
                    // _shopList comes from LoadOrderListGridColumns and must be a List<Sys_shop>
                    // for this lookup.
                    List<Sys_shop> shopListTemp = _shopList as List<Sys_shop>;
                    // The shop is found by the order's Shopid in the cached list.
                    Sys_shop shop = shopListTemp.Find(p => p.Id == order.Shopid);

                    // These cells are written without an _allColumns check, so their columns must
                    // exist whatever layout is loaded; LoadOrderListGridColumns keeps only frozen
                    // columns plus layout columns.
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;


                    // When the shop id is not in _shopList, the shop cells keep their previous
                    // values.
                    if (shop != null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;
                        row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        row.Cells["colShop"].Value = shop.Name;
                    }

                    //发货单上物流单号处理
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;

                    // The remaining cells are written only when _allColumns contains their code,
                    // so layouts without a column skip that write.
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    if (this._allColumns.Contains("buyerNick"))
                        row.Cells["buyerNick"].Value = order.Buyernick;

                    //显示收件人电话号码
                    if (this._allColumns.Contains("receiverPhone"))
                        row.Cells["receiverPhone"].Value = order.Receiverphone;

                    //显示收件人手机
                    if (this._allColumns.Contains("receiverMobile"))
                        row.Cells["receiverMobile"].Value = order.Receivermobile;

                    //显示支付账号
                    if (this._allColumns.Contains("payAcount"))
                        row.Cells["payAcount"].Value = order.Payacount;

                    //显示发货单打印时间
                    if (this._allColumns.Contains("deliveryPrintTime"))
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");

                    //显示发货单打印状态
                    if (this._allColumns.Contains("isDeliveryPrinted"))
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";

                    //显示快递单打印时间
                    if (this._allColumns.Contains("logisticsPrintTime"))
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");

                    //显示快递单打印状态
                    if (this._allColumns.Contains("isLogisticsPrinted"))
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";

                    //显示打印快递单的人
                    if (this._allColumns.Contains("logisticsPrinter"))
                        row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;

                    //显示物流公司
                    if (this._allColumns.Contains("logisticsCompany"))
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;

                    //显示物流单号，如果无需物流即要显示无需物流
                    if (this._allColumns.Contains("logisticsNo"))
                        if (order.Logisticstype != 1)
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                        else
                            row.Cells["logisticsNo"].Value = "无需物流";

                    //显示收件人地址
                    if (this._allColumns.Contains("receiverStreetAddress"))
                        row.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;

                    //显示物流方式
                    if (this._allColumns.Contains("logisticsType"))
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);

                    //显示商品运费承担方式
                    if (this._allColumns.Contains("shippingType"))
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);


                    //显示收件人姓名
                    if (this._allColumns.Contains("receiverName"))
                        row.Cells["receiverName"].Value = order.Receivername;

                    //显示收件地区
                    if (this._allColumns.Contains("receiverDistrict"))
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;

                    //显示收件邮编
                    if (this._allColumns.Contains("receiverZip"))
                        row.Cells["receiverZip"].Value = order.Receiverzip;

                    //显示卖家备注
                    if (this._allColumns.Contains("orderRemark"))
                        row.Cells["orderRemark"].Value = order.Orderremark;

                    //显示买家备注
                    if (this._allColumns.Contains("buyerMessage"))
                        row.Cells["buyerMessage"].Value = order.Buyermessage;

                    //显示商家备注
                    if (this._allColumns.Contains("salerCustom1"))
                        row.Cells["salerCustom1"].Value = order.Salercustom1;

                    //显示是否有退款记录并且标识退款的状态
                    if (this._allColumns.Contains("refundState"))
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);

                    //显示发货状态
                    if (this._allColumns.Contains("deliveryState"))
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);

                    //显示订单状态
                    if (this._allColumns.Contains("state"))
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);

                    //显示支付账户类型
                    if (this._allColumns.Contains("payAcountType"))
                        row.Cells["payAcountType"].Value = order.Payacounttype;

                    //显示交易编号
                    if (this._allColumns.Contains("tradeCode"))
                        row.Cells["tradeCode"].Value = order.Tradecode;

                    //显示交易时间
                    if (this._allColumns.Contains("receiptTime"))
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");

                    //显示付款时间
                    if (this._allColumns.Contains("payTime"))
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");

                    //显示发货时间
                    if (this._allColumns.Contains("deliveryTime"))
                        row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").IndexOf("0001") >= 0 ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");

                    //显示合计（原价）
                    if (this._allColumns.Contains("totalFee"))
                        row.Cells["totalFee"].Value = order.Totalfee;

                    //显示邮资
                    if (this._allColumns.Contains("postFee"))
                        row.Cells["postFee"].Value = order.Postfee;

                    //显示实际支付
                    if (this._allColumns.Contains("payment"))
                        row.Cells["payment"].Value = order.Payment;

                    //显示数量
                    if (this._allColumns.Contains("nums"))
                        row.Cells["nums"].Value = order.Nums;

                    //显示订单编号
                    if (this._allColumns.Contains("orderCode"))
                        row.Cells["orderCode"].Value = order.Ordercode;

                    //显示外部编号
                    if (this._allColumns.Contains("outerCode"))
                        row.Cells["outerCode"].Value = order.Outercode;

                    //显示商品名称
                    if (this._allColumns.Contains("productName"))
                        row.Cells["productName"].Value = order.Productname;

                    //显示交易时间
                    if (this._allColumns.Contains("TradeTime"))
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");

                    //显示优惠金额
                    if (this._allColumns.Contains("discountPrice"))
                        row.Cells["discountPrice"].Value = order.CouponPrice;

                    //显示优惠信息
                    if (this._allColumns.Contains("discountInfo"))
                        row.Cells["discountInfo"].Value = order.OtherCouponPrice;

                    //显示订单类型
                    if (this._allColumns.Contains("orderType"))
                        row.Cells["orderType"].Value = order.OrderTypeDes;

                    //显示快递单
                    if (this._allColumns.Contains("printCode"))
                        row.Cells["printCode"].Value = order.Deliveryprintno; //物流面单号

                    //显示发货时间（针对当当）
                    if (this._allColumns.Contains("sendTime"))
                        row.Cells["sendTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").IndexOf("0001") >= 0 ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss"); ;

                    //显示是否打印发票（针对当当）
                    if (this._allColumns.Contains("printInvoice"))
                    {
                        // Only the exact string "0" shows "否"; any other value, including null or
                        // empty, shows "是".
                        if (order.Invoicerequirement == "0")
                            row.Cells["printInvoice"].Value = "否";
                        else
                            row.Cells["printInvoice"].Value = "是";
                    }

                    //显示属性
                    if (this._allColumns.Contains("productSellPropertys"))
                    {
                        // The product sell properties are written only when the layout has that
                        // column.
                        row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }


                    // Tag is replaced with the refreshed order object, so later reads of Tag get
                    // the updated values.
                    row.Tag = order;
                }

            }


            // Turning the first selected row's selection off and on makes the grid report a
            // selection change again, so anything driven by selection sees the refreshed values.
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                DataGridViewRow row = this.dgvOrderList.SelectedRows[0];
                row.Selected = false;
                row.Selected = true;
            }
        }



        #endregion


    }
}
