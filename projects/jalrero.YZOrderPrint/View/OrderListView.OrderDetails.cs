/*
 * Fills the order list control's detail panel and product grid from an order entity, and keeps the
 * order list grid's columns and rows in step with batch edits and deletions.
 * LoadOrderAndProductDetails writes the order's fields into text boxes. It masks the receiver
 * name, phones and street address in the visible text while the raw values stay in each box's Tag,
 * then hands the product lines to LoadProductList. LoadProductList fills a row per product and
 * fetches each image from the web asynchronously or from a local file. LoadOrderListGridColumns
 * rebuilds the non-frozen order list columns, records their codes in _allColumns and reloads
 * _shopList; BatchEditRefresh relies on both, writing an optional cell only when its code is in
 * _allColumns and looking up shops in _shopList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.Common;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.DbEntity;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using jalrero.YZOrderPrint.View.Properties;
using jalrero.YZOrderPrint.DbEntity.Enum;
using jalrero.Controls.ComboCheckTreeView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.Collections;
using DevExpress.XtraTreeList;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Tool.ToolWin;
using System.IO;
using System.Web;
using System.Drawing;

namespace jalrero.YZOrderPrint.View
{
    /// <summary>
    /// 订单列表控件.
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 公开属性
        /// <summary>
        /// 从数据库加载订单和订单商品明细信息，填充到订单明细控件
        /// </summary>
        /// <param name="orderAndProductDetailEntity">订单和商品明细信息</param>
        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            // The entity is stored before any check, so even one whose billOrder is null replaces
            // the previously kept order.
            preOrderEntity = orderAndProductDetailEntity;//先存好

            // With no billOrder nothing below runs, so the text boxes, buttons and product grid
            // keep whatever the previous order put there.
            if (orderAndProductDetailEntity.billOrder != null)
            {
                // States 0, 1 and 2 pass true to DisableOrEnableDetailControls and every other
                // state passes false; for example, state 3 takes the false branch.
                if (orderAndProductDetailEntity.billOrder.State == 0 ||
                    orderAndProductDetailEntity.billOrder.State == 1 ||
                    orderAndProductDetailEntity.billOrder.State == 2)
                {
                    DisableOrEnableDetailControls(true);
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }
                //绑定买家留言
                this.txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;
                //绑定买家昵称
                this.txtBuyerNick.Text = orderAndProductDetailEntity.billOrder.Buyernick;
                //绑定订单编号
                this.txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
                //绑定下单时间
                this.txtOrderTime.Text = orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                            ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                //绑定卖家备注
                this.txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;
                //绑定付款时间
                this.txtPayType.Text = orderAndProductDetailEntity.billOrder.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                ? "" : orderAndProductDetailEntity.billOrder.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                //绑定商品总价
                this.txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
                //绑定运费
                this.txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
                //绑定实际付款
                this.txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();
                // The company name and id are kept in fields as well as shown. The combo box is
                // selected by the id's string form, so its values must be ids as strings.
                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
                this.cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();

                // The search button is enabled only when the shipping company is found and has a
                // URL, which is stored in the button's Tag. Otherwise the Tag is reset to an empty
                // string, so no URL from an earlier order remains.
                Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(orderAndProductDetailEntity.billOrder.Logisticscompanyid);
                if (shipCompany != null && !string.IsNullOrEmpty(shipCompany.Url))
                {
                    btnGotoPageSearch.Enabled = true;
                    btnGotoPageSearch.Tag = shipCompany.Url;
                }
                else
                {
                    btnGotoPageSearch.Enabled = false;
                    btnGotoPageSearch.Tag = string.Empty;
                }

                _expressCompanyId = orderAndProductDetailEntity.billOrder.Logisticscompanyid;
                //订单列表page刷新页面
                if (!string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Logisticsno))
                {
                    btnRefresh.Enabled = true;
                }
                else
                {
                    btnRefresh.Enabled = false;
                }
                //绑定物流单号
                this.txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;
                // The refresh button above and the follow-logistics button both depend on a
                // logistics number being present. This one tests the text box after it was set,
                // which holds the same value.
                if (!string.IsNullOrEmpty(this.txtlogisticsNo.Text))
                {
                    btnFollowLogistic.Enabled = true;
                }
                else
                {
                    btnFollowLogistic.Enabled = false;
                }
                //绑定收货人
                string receiver = orderAndProductDetailEntity.billOrder.Receivername;
                // Tag keeps the unmasked name and only Text is masked. Names longer than two
                // characters pass 1 and 1 to the masking helper, shorter ones pass 1 and 0.
                // Receivername must be non-null here, since its Length is read directly.
                txtReceiver.Tag = receiver;
                if (receiver.Length > 2)
                {
                    receiver = ReplaceWithSpecialChar(receiver, 1, 1, '*');
                }
                else
                {
                    receiver = ReplaceWithSpecialChar(receiver, 1, 0, '*');
                }
                this.txtReceiver.Text = receiver;
                //绑定手机
                string cellPhone = orderAndProductDetailEntity.billOrder.Receivermobile;
                // As with the name, Tag keeps the full mobile number. A null or empty number skips
                // masking and is shown as it is.
                txtCellPhone.Tag = cellPhone;
                if (!string.IsNullOrEmpty(cellPhone))
                {
                    cellPhone = ReplaceWithSpecialChar(cellPhone, 4, 4, '*');
                }
                this.txtCellPhone.Text = cellPhone;
                //绑定固定电话
                string phone = orderAndProductDetailEntity.billOrder.Receiverphone;
                // The landline is handled the same way, with 0 and 4 passed to the masking helper
                // instead of 4 and 4.
                txtPhone.Tag = phone;
                if (!string.IsNullOrEmpty(phone))
                {
                    phone = ReplaceWithSpecialChar(phone, 0, 4, '*');
                }
                this.txtPhone.Text = phone;
                //绑定收货详细地址
                string address = orderAndProductDetailEntity.billOrder.Receiverstreetaddress;
                // Tag keeps the raw address. Each char that is a digit, an upper or lower case
                // letter, or one of the listed Chinese numeral characters is replaced with '*'
                // everywhere in the string; for example "A栋12号" becomes "*栋**号". The loop walks
                // the original string even though address is reassigned, since the enumerator
                // holds the string it started with.
                this.txtStreetAddress.Tag = address;
                foreach (char item in address)
                {
                    if (char.IsNumber(item) || char.IsLower(item) || char.IsUpper(item)
                        || item == '一' || item == '二' || item == '三' ||
                        item == '四' || item == '五' || item == '六' || item == '七' ||
                        item == '八' || item == '九' || item == '十'
                        || item == '零') //半角、十个阿拉伯数字英文、全角数字、罗马数字 都屏蔽
                    {
                        address = address.Replace(item, '*');
                    }
                }
                this.txtStreetAddress.Text = address;
                //绑定省市县地址
                this.txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
                // The text box shows the district text while the district id rides in its Tag.
                this.txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
                //绑定邮编
                this.txtZipCode.Text = orderAndProductDetailEntity.billOrder.Receiverzip;
                //绑定自定义项1
                this.txtCustomer_1.Text = orderAndProductDetailEntity.billOrder.Buyercustom1;
                //绑定自定义项2
                this.txtCustomer_2.Text = orderAndProductDetailEntity.billOrder.Buyercustom2;
                //绑定自定义项3
                this.txtCustomer_3.Text = orderAndProductDetailEntity.billOrder.Buyercustom3;
                //拆分编码
                Bill_LogisticsNoCount logisticsNoCount = OrderListPresenter.GetLogisticsNoCountByOrderCode(orderAndProductDetailEntity.billOrder.Ordercode);
                // When no split record exists for the order code, the box is cleared rather than
                // keeping the previous order's value.
                if (logisticsNoCount != null)
                {
                    txtSplitCode.Text = logisticsNoCount.LogisticsNo;
                }
                else
                {
                    txtSplitCode.Text = "";
                }
                //绑定商品明细信息
                if (orderAndProductDetailEntity.billOrderProductList != null)
                    LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
            }
        }

        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0
                    || url.ToLower().IndexOf("ftp://") >= 0
                    || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Completion handler for the image downloads started in LoadProductList; it writes the
        /// downloaded bytes into the row's lblImage cell.
        /// </summary>
        void wc_DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            try
            {
                // This handler runs only after the download finishes, and by then the grid may
                // have been cleared and refilled for another order. That is why the row carried
                // in UserState must still be in the grid. Any failure, including a network error,
                // is swallowed and leaves the image cell empty.
                var row = e.UserState as DataGridViewRow;
                // e.Result is read only after Error and Cancelled are checked, because reading
                // Result of a failed or cancelled download throws.
                if (e.Error == null && !e.Cancelled
                    && row != null && row.DataGridView == this.dgvOrderProduct)
                {
                    row.Cells["lblImage"].Value = e.Result;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 加载订单商品清单
        /// </summary>
        /// <param name="orderProductList">订单商品清单</param>
        /// <param name="shopId">订单所属店铺Id</param>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        {
            // Clearing first means the grid shows only this order's products. Rows from a previous
            // order are dropped even while downloads for them are still pending.
            int index = -1;
            dgvOrderProduct.Rows.Clear();
            foreach (var orderProduct in orderProductList)
            {
                index = dgvOrderProduct.Rows.Add();
                var row = dgvOrderProduct.Rows[index];
                row.Height = 40;
                row.Cells["colId"].Value = orderProduct.Id;
                // Every row gets the same shop id, the one passed in from the order, next to the
                // product's own ids.
                row.Cells["colShopId"].Value = shopId;
                row.Cells["colOnlineKey"].Value = orderProduct.Productonlinekey;
                row.Cells["bill_orderId"].Value = orderProduct.Bill_order_id;
                if (!string.IsNullOrEmpty(orderProduct.Photo))
                {
                    // A web photo is downloaded asynchronously, so its image appears later and
                    // only if the row is still in the grid. Any other photo value is read as a '|'
                    // separated list of paths relative to the application directory.
                    if (IsWebImage(orderProduct.Photo))
                    {
                        using (System.Net.WebClient wc = new System.Net.WebClient())
                        {
                            wc.DownloadDataCompleted += new System.Net.DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                            // The row travels as the async user state so the completion handler
                            // can fill it.
                            wc.DownloadDataAsync(new Uri(orderProduct.Photo), row);
                        }
                    }
                    else
                    {
                        // Only the first path is used, joined by plain concatenation: for
                        // "img/a.jpg|img/b.jpg" the file read is AppConfig.CurrentDomainDirectory
                        // + "img/a.jpg". A missing file leaves the image cell empty.
                        var imageNames = orderProduct.Photo.Split(new char[] { '|' });
                        if (imageNames.Length > 0 && !string.IsNullOrEmpty(imageNames[0]))
                        {
                            var tmpImgPath = AppConfig.CurrentDomainDirectory + imageNames[0];
                            if (File.Exists(tmpImgPath))
                            {
                                row.Cells["lblImage"].Value = File.ReadAllBytes(tmpImgPath);
                            }
                        }
                    }

                }
                row.Cells["colProductName"].Value = orderProduct.Productname;
                row.Cells["colProductShortName"].Value = orderProduct.Shorttitle;
                row.Cells["colSellProp"].Value = orderProduct.Productsellproperty;
                row.Cells["colProductCode"].Value = orderProduct.Outercode;
                row.Cells["colPrice"].Value = orderProduct.Price;
                row.Cells["colNums"].Value = orderProduct.Nums;
                row.Cells["colPreferential"].Value = orderProduct.Adjustfee;
                row.Cells["colTotalPrice"].Value = orderProduct.Totalprice;
                row.Cells["childOrderCode"].Value = orderProduct.ChildOrderCode;
                // The refund state code is turned into display text by RefundStateGetter rather
                // than stored as a number.
                row.Cells["colRefoundState"].Value = RefundStateGetter.GetRefundStateNameByState(orderProduct.Refundstate);
            }
            // Deselects the first entry of SelectedRows, so a grid that had one row selected shows
            // no selected product after loading.
            if (dgvOrderProduct.SelectedRows.Count > 0)
            {
                dgvOrderProduct.SelectedRows[0].Selected = false;
            }

        }

        /// <summary>
        /// Maps 0 to 3 to the four review-state texts; any other value falls back to the same text
        /// as 0.
        /// </summary>
        private string GetAppraisestateString(int appraiseState)
        {
            string result = string.Empty;
            switch (appraiseState)
            {
                case 0:
                    result = "双方未评";
                    break;
                case 1:
                    result = "买家已评";
                    break;
                case 2:
                    result = "卖家已评";
                    break;
                case 3:
                    result = "双方已评";
                    break;
                default:
                    result = "双方未评";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only 1 and 2 yield text. 0, 3, 4, 5 and any other value give an empty string, so those
        /// orders show a blank delivery-state cell.
        /// </summary>
        private string GetSendGoodStateString(int state)
        {
            string result = string.Empty;
            switch (state)
            {
                case 0://订单创建成功
                    result = "";
                    break;
                case 1://待发货
                    result = "未发货";
                    break;
                case 2://已发货
                    result = "已发货";
                    break;
                case 3://订单完成
                    result = "";
                    break;
                case 4://订单取消
                    result = "";
                    break;
                case 5:
                    result = "";
                    break;
                default:
                    result = "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Values 0 to 5 pick a resource image. Any other value returns null, and the remark cell
        /// then shows no image.
        /// </summary>
        private Image GetRemarkImageByState(int remarkState)
        {
            Image image = null;
            switch (remarkState)
            {
                case 0: image = Resources.备注_0; break;
                case 1: image = Resources.备注_1; break;
                case 2: image = Resources.备注_2; break;
                case 3: image = Resources.备注_3; break;
                case 4: image = Resources.备注_4; break;
                case 5: image = Resources.备注_5; break;
            }
            return image;
        }

        /// <summary>
        /// 加载订单列表的gridView
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <param name="billColumnList"></param>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            // Reloads the shop list that BatchEditRefresh searches, so this method must run before
            // that one.
            _shopList = OrderListPresenter.GetAllShop();
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            _allColumns.Clear();
            // Walks backward so RemoveAt does not shift the indexes still to be visited. Frozen
            // columns survive the rebuild, and only the columns added below are regenerated.
            for (int i = dgvOrderList.Columns.Count - 1; i > -1; i--)
            {
                if (!dgvOrderList.Columns[i].Frozen)
                    dgvOrderList.Columns.RemoveAt(i);
            }
            // _allColumns ends up holding exactly the codes added in the loop below, in the same
            // order.
            _allColumns.Clear();

            // billColumnList must really be a List<Bill_column>, since Find is called on the cast
            // result. It supplies per-column widths, looked up by column code.
            List<Bill_column> columnsAll = billColumnList as List<Bill_column>;
            Bill_column billColumn = null;
            // Columns appear in the order of billGridColumnList. A matching entry with Width above
            // 0 sets that width, so 120 gives a 120-pixel column; a missing entry, or a width of 0
            // or less, leaves the default width. Every added column is visible and sorts
            // automatically.
            if (billGridColumnList.Count > 0)
                foreach (var column in billGridColumnList)
                {
                    _allColumns.Add(column.Columncode);
                    billColumn = columnsAll.Find(p => p.Columncode == column.Columncode);
                    //设置自定义宽度
                    if (billColumn != null && billColumn.Width > 0)
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = column.Columncode,
                            HeaderText = column.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            Width = billColumn.Width,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                    else
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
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

        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            // Matching rows are gathered first and removed afterwards, since removing from Rows
            // while a foreach enumerates it would change the collection under the enumerator.
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            int orderId;
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                // Rows are matched on the colOrderId cell converted with DataConvert.ToInt. Ids in
                // orderIds that have no row are ignored.
                orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                if (orderIds.Contains(orderId))
                {
                    rows.Add(row);
                }
            }
            foreach (DataGridViewRow row in rows)
            {
                dgvOrderList.Rows.Remove(row);
            }
            this.dgvOrderList.SortRowHeaderIndex();
        }

        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // Only a List<Bill_order> is handled; any other list type, or null, returns without
            // touching the grid.
            List<Bill_order> orders = billOrderList as List<Bill_order>;
            if (orders == null) return;
            Sys_shop shop=null;
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                // Rows with no order of the same id are left as they are. When several orders
                // share an id, Find picks the first.
                int id = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                Bill_order order = orders.Find(p => p.Id == id);
                if (order != null)
                {
                    // Depends on _shopList from LoadOrderListGridColumns. If no shop has the
                    // order's shop id, the system and shop cells keep their old values.
                    shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    // These cells are written for every matched row. The optional cells below
                    // exist only when LoadOrderListGridColumns added their column.
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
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
                    // Each optional cell is written only when its code is in _allColumns, because
                    // indexing Cells by the name of a column that isn't in the grid throws.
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
                        // A default DateTime formats as a year-0001 string, so it contains "0001"
                        // and is shown as empty. Any real time is shown in yyyy-MM-dd HH:mm:ss
                        // form.
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // Only 0 reads as not printed; any other value, such as 1 or 2, reads as
                        // printed.
                        row.Cells["isDeliveryPrinted"].Value = (order.Isdeliveryprinted == 0 ? "未打印" : "已打印");
                    }
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 0 ? "未打印" : "已打印");
                    }
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = (order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印");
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
                        // Logistics type 1 shows the fixed no-logistics text instead of the stored
                        // number.
                        if (order.Logisticstype != 1)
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
                        // The stored shipping type integer is cast to ShippingTypeEnum before
                        // lookup, so its values must line up with the enum's.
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
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        row.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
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
                    // This runs after the earlier payAcountType block, so the value from
                    // GetPayAccountTypeByTypeValue is the one left in the cell.
                    if (_allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = PayTypeGetter.GetPayAccountTypeByTypeValue(order.Payacounttype);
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
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                    // The updated entity replaces the row's Tag.
                    row.Tag = order;
                }
            }
            // Setting the selected row to false and back to true changes the selection twice. That
            // raises SelectionChanged, so anything driven by it sees the refreshed row.
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                DataGridViewRow row = dgvOrderList.SelectedRows[0];
                row.Selected = false;
                row.Selected = true;
            }
        }
        #endregion
    }
}
