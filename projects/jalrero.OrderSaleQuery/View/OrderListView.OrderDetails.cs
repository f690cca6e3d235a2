/*
 * Fills the order detail panel and the order list grid from order entities passed in from outside.
 * LoadOrderAndProductDetails copies one order into the detail text boxes and buttons, then hands
 * its products to LoadProductList. LoadProductList rebuilds the product grid and loads each photo
 * either at once from disk or in the background from the web, with wc_DownloadDataCompleted
 * placing the bytes later. LoadOrderListGridColumns rebuilds the non-frozen list columns and
 * records their codes in _allColumns; BatchEditRefresh writes only the cells whose codes are in
 * that set, so the columns must be loaded first. BatchDeleteRefresh removes rows by order id, and
 * the switch helpers turn stored state numbers into display text or flag images.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Jalrero.OrderCommon.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.DbEntity.Enum;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.View.Properties;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Drawing;

namespace jalrero.OrderSaleQuery.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 订单及订单产品详细
        /// <summary>
        /// 订单及订单产品详细
        /// </summary>
        /// <param name="orderAndProductDetailEntity">订单信息</param>
        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            // The entity is stored in preOrderEntity even when billOrder is null. In that case
            // nothing else runs, and every detail control keeps what the previous order put in it.
            preOrderEntity = orderAndProductDetailEntity;

            if (orderAndProductDetailEntity.billOrder != null)
            {
                // Three states pass true to DisableOrEnableDetailControls: waiting for buyer
                // payment, paid but not shipped, and shipped. Any other state value, including an
                // unknown one, passes false.
                if (orderAndProductDetailEntity.billOrder.State == (int)OrderStateEnum.PaidButNotShipped || orderAndProductDetailEntity.billOrder.State == (int)OrderStateEnum.HaveBeenShipped
                    || orderAndProductDetailEntity.billOrder.State == (int)OrderStateEnum.WaitBuyerPaid)
                {
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }
                //买家留言
                txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;
                //昵称
                txtBuyerNick.Text = orderAndProductDetailEntity.billOrder.Buyernick;

                // The context built from the shop id and buyer nick supplies the picture. It is
                // also stored in the Tag, so the same context object stays reachable from the
                // picture box after loading.
                var context = new IMContext(orderAndProductDetailEntity.billOrder.Shopid, orderAndProductDetailEntity.billOrder.Buyernick);
                pbIM.Image = context.GetBitmap();
                pbIM.Tag = context;

                //订单编号
                txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
                //交易时间
                txtOrderTime.Text = orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                //卖家备注 
                txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;
               //备注旗帜
                cmbEvolateImage.SelectedValue =orderAndProductDetailEntity.billOrder.Orderremarkflag.ToString();
                //支付方式
                txtPayType.Text = PayTypeGetter.GetOrderStateNameByValue(orderAndProductDetailEntity.billOrder.Payacounttype);
                //支付宝账号
                txtPaypal.Text = orderAndProductDetailEntity.billOrder.Payacount;
                //支付宝交易号
                txtPaypalAccount.Text = orderAndProductDetailEntity.billOrder.Tradecode;
                //店铺名称
                var shopEntity=ToolServer.ShopData.GetShopById(orderAndProductDetailEntity.billOrder.Shopid);
                // GetShopById may give null for an unknown shop id. txtEmail then keeps the text
                // from the previous order; otherwise it receives the shop name.
                if (shopEntity != null)
                {
                    txtEmail.Text =shopEntity.Name;
                }
                //总计费用
                txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
                //邮费费用
                txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
                //应付金额
                txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();
                //配送方式
                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
                // The company id is passed in its string form. _expressCompany and
                // _expressCompanyId keep the name and the numeric id beside the combo selection.
                cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();
                var shipCompanyEntity = ToolServer.BaseData.GetShipCompanyById(orderAndProductDetailEntity.billOrder.Logisticscompanyid);
                // The search button is enabled only when the ship company is found and has a
                // non-empty Url, which is carried in the button's Tag. Otherwise the Tag is reset
                // to an empty string, so the previous order's address does not remain.
                if (shipCompanyEntity != null && !string.IsNullOrEmpty(shipCompanyEntity.Url))
                {
                    btnGotoPageSearch.Enabled = true;
                    btnGotoPageSearch.Tag = shipCompanyEntity.Url;
                }
                else
                {
                    btnGotoPageSearch.Enabled = false;
                    btnGotoPageSearch.Tag = string.Empty;
                }

                _expressCompanyId = orderAndProductDetailEntity.billOrder.Logisticscompanyid;
                //获取物流状态
                if (!string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Logisticsno))
                {
                    // btnRefresh tests the order's logistics number, while btnFollowLogistic below
                    // tests the text box after assignment. A null number becomes empty Text, so
                    // the two buttons end up enabled or disabled together.
                    btnRefresh.Enabled = true;
                }
                else
                {
                    btnRefresh.Enabled = false;
                }
                //物流号
                txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;
                if ( !string.IsNullOrEmpty(txtlogisticsNo.Text))
                {
                    btnFollowLogistic.Enabled = true;
                }
                else
                {
                    btnFollowLogistic.Enabled = false;
                }
                //收货人
                txtReceiver.Text = orderAndProductDetailEntity.billOrder.Receivername;
                //移动电话
                txtCellPhone.Text = orderAndProductDetailEntity.billOrder.Receivermobile;
                //收货地区:省/市/区
                txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
                // The Tag holds the district id beside the displayed district name, so the id can
                // be read back from the same text box.
                txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
                //收货地址
                txtStreetAddress.Text = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;
                //固定电话
                txtPhone.Text = orderAndProductDetailEntity.billOrder.Receiverphone;
                //邮政编码
                txtZipCode.Text = orderAndProductDetailEntity.billOrder.Receiverzip;
                //公司名称
                txtCompany.Text = orderAndProductDetailEntity.billOrder.Sellercompany;
                //发票抬头 
                txtInvoiceHead.Text = orderAndProductDetailEntity.billOrder.Invoicename;
                //发票类型
                txtInvoiceType.Text = orderAndProductDetailEntity.billOrder.Buyerselectedinvoicecategory;
                //自定义项1
                txtCustomer_1.Text = orderAndProductDetailEntity.billOrder.Buyercustom1;
                //自定义项2
                txtCustomer_2.Text = orderAndProductDetailEntity.billOrder.Buyercustom2;
                //自定义项3
                txtCustomer_3.Text = orderAndProductDetailEntity.billOrder.Buyercustom3;
                //订单产品列表
                if (orderAndProductDetailEntity.billOrderProductList != null)
                {
                    // A null product list skips the reload, leaving the product grid showing the
                    // previous order's rows. An empty list clears the grid.
                    LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
                }
                
            }
        }

        private bool IsWebImage(string url)
        {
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
        /// Runs when a download started in LoadProductList finishes. UserState holds the row index
        /// and the row passed at start.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // A failed or cancelled download writes nothing, so the image cell of that row
                // stays empty. Any exception thrown while applying the result is caught and
                // ignored.
                if (e.Error == null && !e.Cancelled)
                {
                    var state = (Tuple<int, DataGridViewRow>)e.UserState;
                    var index = state.Item1;
                    // The grid is cleared and refilled each time an order is loaded, so when a
                    // download ends its index may point past the end or at another order's row.
                    // Both the bounds check and the reference comparison with the stored row must
                    // pass before the bytes are written. Example: a row added at index 2 for order
                    // A is dropped when the grid is refilled for order B, so Rows[2] is a
                    // different object and the result is discarded.
                    if (index < dgvOrderProduct.Rows.Count && dgvOrderProduct.Rows[index] == state.Item2)
                    {
                        var row = dgvOrderProduct.Rows[index];
                        row.Cells["lblImage"].Value = e.Result;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

       

        #region 加载订单产品列表 +void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        /// <summary>
        /// 加载订单产品列表
        /// </summary>
        /// <param name="orderProductList">订单产品列表</param>
        /// <param name="shopId">订单所属店铺</param>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        {
            // Holds the index returned by Rows.Add for the product currently being added; it
            // starts at -1 before any row exists.
            int newRowIndex = -1;
            // Clearing first makes the grid show only this order's products. It also removes rows
            // that downloads from an earlier call may still be waiting to fill, which is why the
            // completion handler compares row objects.
            dgvOrderProduct.Rows.Clear();
            foreach (var product in orderProductList)
            {
                newRowIndex = dgvOrderProduct.Rows.Add();
                var newRow = this.dgvOrderProduct.Rows[newRowIndex];
                newRow.Height = 40;
                newRow.Cells["colId"].Value = product.Id;
                newRow.Cells["colShopId"].Value = shopId;
                newRow.Cells["colOnlineKey"].Value = product.Productonlinekey;
                newRow.Cells["bill_orderId"].Value = product.Bill_order_id;
                newRow.Cells["productState"].Value = OrderProductGetter.GetOrderProductStatusByState(product.Productstate);
               
                #region 加载网络图片
                // A null or empty Photo leaves the image cell unset. Otherwise IsWebImage decides
                // between a background download and a local file read.
                if (!string.IsNullOrEmpty(product.Photo))
                {
                    if (IsWebImage(product.Photo))
                    {
                        //下载图片
                        using (WebClient wc = new WebClient())
                        {
                            // DownloadDataAsync returns at once, so the loop keeps adding rows
                            // while the download runs. The image cell is filled later through
                            // wc_DownloadDataCompleted, which gets the row index and row as
                            // UserState.
                            wc.DownloadDataCompleted += wc_DownloadDataCompleted;
                            // The new row's index and the row travel as UserState so the completion
                            // handler knows which row to fill.
                            wc.DownloadDataAsync(new Uri(product.Photo), Tuple.Create(newRowIndex, newRow));
                        }
                    }
                    else
                    {
                        //加载本地图片
                        var photoList = product.Photo.Split(new char[] { '|' });
                        // Photo may hold several paths separated by '|', and only the first is
                        // used. Example: "img/a.jpg|img/b.jpg" splits into two entries and only
                        // img/a.jpg is read. A leading '|' makes the first entry empty, and no
                        // image is loaded.
                        if (photoList.Length > 0 && !string.IsNullOrEmpty(photoList[0]))
                        {
                            // The full path is plain string concatenation with the application
                            // directory, with no separator inserted. The stored entry must
                            // therefore fit directly after that directory string.
                            var localPath = AppConfig.CurrentDomainDirectory + photoList[0];
                            // A missing file is skipped without notice, leaving the cell empty. An
                            // existing file is read in full, synchronously, and its bytes become
                            // the cell value.
                            if (File.Exists(localPath))
                            {
                                newRow.Cells["lblImage"].Value = File.ReadAllBytes(localPath);
                            }
                        }
                    }
                }
                #endregion

                newRow.Cells["colProductName"].Value = product.Productname;
                newRow.Cells["colProductShortName"].Value = product.Shorttitle;
                newRow.Cells["colSellProp"].Value = product.Productsellproperty;
                newRow.Cells["colProductCode"].Value = product.Outercode;
                newRow.Cells["colPrice"].Value = product.Price;
                newRow.Cells["colNums"].Value = product.Nums;
                newRow.Cells["colPreferential"].Value = product.Adjustfee;
                newRow.Cells["colTotalPrice"].Value = product.Totalprice;
                newRow.Cells["colRefoundState"].Value = RefundStateGetter.GetRefundStateNameByState(product.Refundstate);
            }
            // Only the first entry in SelectedRows is deselected; if several rows were selected,
            // the others stay selected.
            if (dgvOrderProduct.SelectedRows.Count > 0)
            {
                dgvOrderProduct.SelectedRows[0].Selected = false;//选中无颜色
            }
        }
        #endregion

        #region 评价状况
        /// <summary>
        /// 评价状况
        /// </summary>
        /// <param name="appraiseState">评价状况</param>
        /// <returns>评价状况转换后的内容</returns>
        string GetAppraisestateString(int appraiseState)
        {
            // Values 0 to 3 map to the four review outcomes. Value 0 and any value outside 0 to 3
            // both give "双方未评", so for example 7 shows the same text as 0.
            string appraiseStateString = string.Empty;
            switch (appraiseState)
            {
                case 0:
                    appraiseStateString = "双方未评";
                    break;
                case 1:
                    appraiseStateString = "买家已评";
                    break;
                case 2:
                    appraiseStateString = "卖家已评";
                    break;
                case 3:
                    appraiseStateString = "双方已评";
                    break;
                default:
                    appraiseStateString = "双方未评";
                    break;
            }
            return appraiseStateString;
        }
        #endregion

        #region 得到发货状态
        /// <summary>
        /// 得到发货状态
        /// </summary>
        /// <param name="state">订单状态</param>
        /// <returns>订状态转换后的内容</returns>
        string GetSendGoodStateString(int state)
        {
            // Only states 1 and 2 produce text. States 0 and 3 to 5 explicitly give an empty
            // string, and any other number falls through the switch without a default and also
            // returns empty.
            string sendGoodState = string.Empty;
            switch (state)
            {
                case 0://买家备付款
                    sendGoodState = "";
                    break;
                case 1://已付款,但没发货
                    sendGoodState = "未发货";
                    break;
                case 2://卖家已发货
                    sendGoodState = "已发货";
                    break;
                case 3://已付款待确认(货到付款)
                    sendGoodState = "";
                    break;
                case 4://订单完成
                    sendGoodState = "";
                    break;
                case 5://订单关闭
                    sendGoodState = "";
                    break;
            }
            return sendGoodState;
        }
        #endregion

        #region 得到旗帜状态
        /// <summary>
        /// 得到旗帜状态
        /// </summary>
        /// <param name="remarkState">旗帜状状态</param>
        /// <returns></returns>
        Image GetRemarkImageByState(int remarkState)
        {
            // Flag values 0 to 5 each select one of six resource images; any other value returns
            // null.
            Image image = null;
            switch (remarkState)
            {
                case 0://红色(白色)
                    image = Resources.备注_0;
                    break;
                case 1://黄色
                    image = Resources.备注_1;
                    break;
                case 2://绿色
                    image = Resources.备注_2;
                    break;
                case 3://紫色
                    image = Resources.备注_3;
                    break;
                case 4://蓝色
                    image = Resources.备注_4;
                    break;
                case 5://灰色
                    image = Resources.备注_5;
                    break;
            }
            return image;
        }
        #endregion 
        #endregion 订单及订单产品详细

        #region 载入列表视图放格
        /// <summary>
        /// 载入列表视图放格
        /// </summary>
        /// <param name="billGridColumnList">表格放格列表</param>
        /// <param name="billColumnList">订单列</param>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
           
            // The shop list is fetched again on every column load. BatchEditRefresh later searches
            // it by shop id, so it must be filled before an edit refresh.
            _shopList = OrderListPresenter.GetAllShop();
            // Rows are cleared first, so the grid is empty while its column set changes.
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
            }
            // _allColumns is emptied here and refilled below with every code from
            // billGridColumnList, including codes whose column has no stored width.
            _allColumns.Clear();

            // Walking from the last index down lets RemoveAt take columns out without shifting the
            // indices still to be visited. Frozen columns are skipped, so they survive a reload
            // while all other columns are rebuilt.
            for (var i = dgvOrderList.Columns.Count - 1; i > -1; i--)//倒序移除
            {
                if (dgvOrderList.Columns[i].Frozen)
                {
                    continue;
                }
                dgvOrderList.Columns.RemoveAt(i);
            }
            _allColumns.Clear();
            // Find is a List<T> method, so the column list is used through that type for the width
            // lookup below.
            var billColumnSource = billColumnList as List<Bill_column>;
            Bill_column column = null;
            // With an empty billGridColumnList, only the frozen columns remain and _allColumns
            // stays empty.
            if (billGridColumnList.Count > 0)
            {
                foreach (var gridColumn in billGridColumnList)
                {
                    _allColumns.Add(gridColumn.Columncode);
                    column = billColumnSource.Find(p => { return p.Columncode == gridColumn.Columncode; });
                    // A matching Bill_column with a positive Width fixes the column at that width;
                    // no match, or a width of zero or less, leaves the grid's default width. In
                    // both branches the column Name is the column code, the same key
                    // BatchEditRefresh uses in row.Cells[...].
                    if (column != null && column.Width > 0)
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = gridColumn.Columncode,
                            HeaderText = gridColumn.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            Width = column.Width,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                    else
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = gridColumn.Columncode,
                            HeaderText = gridColumn.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                }
            }
        }
        #endregion

        #region 批量删除刷新 +void BatchDeleteRefresh(IList<int> orderIds)
        /// <summary>
        /// 批量删除刷新
        /// </summary>
        /// <param name="orderIds">订单列表ids</param>
        public void BatchDeleteRefresh(IList<int> orderIds)//删除刷新
        {
            // Matching rows are collected first and removed in a second loop, because removing
            // from dgvOrderList.Rows during a foreach over it would change the collection being
            // enumerated.
            List<DataGridViewRow> removeRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                // Each row's order id comes from its colOrderId cell. Rows whose id is not in
                // orderIds are kept.
                int orderId = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["colOrderId"].Value);
                if (orderIds.Contains(orderId))
                {
                    removeRows.Add(row);
                }
            }
            foreach (var r in removeRows)
            {
                dgvOrderList.Rows.Remove(r);
            }
            // Called once after all removals rather than once per removed row.
            dgvOrderList.SortRowHeaderIndex();
        }
        #endregion

        #region 批量编辑刷新 +void BatchEditRefresh(IList<Bill_order> billOrderList)
        /// <summary>
        /// 批量编辑刷新
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)//批量编辑刷新
        {
            // When the argument is null or not a List<Bill_order>, the cast gives null and the
            // method returns without touching any row.
            var source = billOrderList as List<Bill_order>;
            if (source == null)
            {
                return;
            }
            Sys_shop shop = null;
            // Each grid row is matched to an updated order by the id in colOrderId. Rows with no
            // matching order are left unchanged, and orders with no row are ignored.
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                var id = Renrafen.CommonUtil.DataConvert.ToInt(row.Cells["colOrderId"].Value);
                
                var order = source.Find(p => { return p.Id == id; });
                if (order != null)
                {
                    // The shop comes from _shopList, which LoadOrderListGridColumns fills. When no
                    // shop has the order's shop id, the three shop cells keep their old values.
                    shop = (_shopList as List<Sys_shop>).Find(p => { return p.Id == order.Shopid; });

                    // These cells are written without any _allColumns check, so the grid must
                    // always have columns with these names; indexing Cells by a name the grid
                    // lacks throws.
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    // The remark flag number becomes a flag image through GetRemarkImageByState,
                    // and the remark text becomes the cell's tooltip.
                    row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                    row.Cells["colremark"].ToolTipText = order.Orderremark;

                    if (shop != null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;
                        row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        row.Cells["colShop"].Value = shop.Name;
                    }
                    
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // Every write from here on is guarded by _allColumns, because these columns
                    // exist only when LoadOrderListGridColumns added them from billGridColumnList.
                    if (_allColumns.Contains("buyerNick"))
                    {
                        row.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        row.Cells["receiverPhone"].Value = order.Receiverphone;
                    }
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        row.Cells["receiverMobile"].Value = order.Receivermobile;
                    }
                    if (_allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = order.Payacount;
                    }
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        // DateTime.MinValue, the default for an unset date, formats as "0001-01-01
                        // 00:00:00", and the "0001" check turns it into an empty cell. Other dates
                        // print in the yyyy-MM-dd HH:mm:ss form, and the time columns below follow
                        // the same pattern.
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // Zero shows 未打印, and every other value, not only 1, shows 已打印. The two
                        // print-flag columns below use the same rule.
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // When the logistics type is NoLogistics, the cell shows 无需物流 instead of
                        // the number, even if a number is stored.
                        if (order.Logisticstype != (int)LogisticsTypeEnum.NoLogistics)
                        {
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            row.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        row.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
                    }
                    if (_allColumns.Contains("logisticsType"))
                    {
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        // The stored number is cast to ShippingTypeEnum before the lookup, whether
                        // or not it matches a defined member.
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }
                    if (_allColumns.Contains("receiverName"))
                    {
                        row.Cells["receiverName"].Value = order.Receivername;
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        row.Cells["buyerMessage"].Value = order.Buyermessage;
                    }
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    if (_allColumns.Contains("refundState"))
                    {
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        // The delivery text is derived from the order state through
                        // GetSendGoodStateString, so only states 1 and 2 show anything in this
                        // column.
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        row.Cells["appraiseState"].Value = this.GetAppraisestateString(order.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = order.Totalfee;
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = order.Postfee;
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = order.Payment;
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = order.Nums;
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = order.Ordercode;
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = order.Productname;
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("ppcod"))
                    {
                        row.Cells["ppcod"].Value = order.PPCod;
                    }
                    if (_allColumns.Contains("invoiceName"))
                    {
                        row.Cells["invoiceName"].Value = order.Invoicename;
                    }
                    // The Tag is replaced with the updated order object, so code that reads
                    // row.Tag later sees the edited values.
                    row.Tag = order;
                }
            }
            // The first selected row is deselected and then selected again, so it ends selected as
            // it began.
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                var row = dgvOrderList.SelectedRows[0];
                row.Selected = false;//选中无颜色
                row.Selected = true;
            }
        }
        #endregion

      
    }
}
