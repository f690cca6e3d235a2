/*
 * Shows Suning orders in two grids and a detail panel, and masks buyer contact data before it is
 * shown. One call loads a single order into the detail panel: it copies the order's fields into
 * text boxes and sets button states from the order state, the logistics number and the ship
 * company URL. It then masks the name, phones and address and fills the product grid, reading
 * photos from disk or downloading them in the background. A separate call rebuilds the list grid's
 * non-frozen columns and records their codes and the shop list in fields. The batch edit refresh
 * reads both of those fields, so the columns must be loaded before it runs. The batch delete
 * refresh removes rows by order id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.View.Properties;
using Renrafen.CommonUtil;
using DataRow = System.Data.DataRow;

namespace jalrero.SnOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        public void LoadOrderAndProductDetails(OrderAndProductDetailEntity orderAndProductDetailEntity)
        {
            // The entity is kept in preOrderEntity before the null check, so it is replaced even
            // when billOrder is null. In that case every control keeps the previous order's
            // values.
            preOrderEntity = orderAndProductDetailEntity;
            if (orderAndProductDetailEntity.billOrder != null)
            {
                // States 0, 1 and 2 pass true to DisableOrEnableDetailControls; any other state
                // value, including negative or unknown ones, passes false.
                if (orderAndProductDetailEntity.billOrder.State == 0 || orderAndProductDetailEntity.billOrder.State == 1 || orderAndProductDetailEntity.billOrder.State == 2)
                {
                    this.DisableOrEnableDetailControls(true);
                }
                else
                {
                    this.DisableOrEnableDetailControls(false);
                }

                this.txtBuyerMessage.Text = orderAndProductDetailEntity.billOrder.Buyermessage;
                txtBuyerNick.Text = orderAndProductDetailEntity.billOrder.Buyernick;

                // The IMContext built from shop id and buyer nick supplies the picture box image
                // and is also kept in the box's Tag, next to the bitmap it produced.
                var im = new IMContext(orderAndProductDetailEntity.billOrder.Shopid,
                    orderAndProductDetailEntity.billOrder.Buyernick);
                pbIM.Image = im.GetBitmap();
                pbIM.Tag = im;

                this.txtOrderCode.Text = orderAndProductDetailEntity.billOrder.Ordercode;
                // A Tradetime that formats with year 0001, such as DateTime.MinValue ("0001-01-01
                // 00:00:00"), is shown as blank instead of as a date. The same test is used for
                // every date cell in this class.
                this.txtOrderTime.Text =   orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderAndProductDetailEntity.billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                this.txtSellerRemark.Text = orderAndProductDetailEntity.billOrder.Orderremark;
                // The remark flag is matched as a string, so the combo's values must be strings; a
                // flag with no matching entry leaves no remark image selected.
                cmbEvolateImage.SelectedValue = orderAndProductDetailEntity.billOrder.Orderremarkflag.ToString();
                this.txtPayType.Text = PayTypeGetter.GetOrderStateNameByValue(orderAndProductDetailEntity.billOrder.Payacounttype);
                // The source is a fixed text for every order, not read from the entity.
                this.txtOrderFrom.Text = "苏宁易购";
                this.txtTotalPrice.Text = orderAndProductDetailEntity.billOrder.Totalfee.ToString();
                this.txtPostFee.Text = orderAndProductDetailEntity.billOrder.Postfee.ToString();
                this.txtPayTotalPrice.Text = orderAndProductDetailEntity.billOrder.Payment.ToString();

                //加载快递公司
                _expressCompany = orderAndProductDetailEntity.billOrder.Logisticscompany;
                // The express combo is matched by the company id as a string, while the company
                // name is kept separately in _expressCompany.
                cmbExpressCompany.SelectedValue = orderAndProductDetailEntity.billOrder.Logisticscompanyid.ToString();

                // The ship company found by id decides the "go to page" button: it is enabled only
                // when the company exists and has a non-empty Url, and that Url is stored in the
                // button's Tag. Otherwise the Tag is set to an empty string.
                Renrafen.ToolBox.DbEntity.Sys_shipCompany shipCompanyById = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(orderAndProductDetailEntity.billOrder.Logisticscompanyid);
                //shipCompanyById 存在并且url不为空时，前往按钮可点击状态
                if (shipCompanyById != null && !string.IsNullOrEmpty(shipCompanyById.Url))
                {
                    this.btnGotoPageSearch.Enabled = true;
                    this.btnGotoPageSearch.Tag = shipCompanyById.Url;
                }
                else
                {
                    this.btnGotoPageSearch.Enabled = false;
                    this.btnGotoPageSearch.Tag = string.Empty;
                }
                //判断是否填写物流跟踪单号
                this._expressCompanyId = orderAndProductDetailEntity.billOrder.Logisticscompanyid;
                // Both the refresh button and the follow-logistics button depend on whether a
                // logistics number exists. The second test reads the text box after assignment,
                // which gives the same result for null or empty numbers.
                if (!string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Logisticsno))
                {                    
                    this.btnRefresh.Enabled = true;
                }
                else
                {
                    this.btnRefresh.Enabled = false;
                }

                this.txtlogisticsNo.Text = orderAndProductDetailEntity.billOrder.Logisticsno;
                if (string.IsNullOrEmpty(txtlogisticsNo.Text))
                {
                    btnFollowLogistic.Enabled = false;
                }
                else
                {
                    btnFollowLogistic.Enabled = true;
                }
                //加载收货信息
                btnShowPhone.Tag =orderAndProductDetailEntity.billOrder;
                // With btnShowPhone, all four "show" buttons carry the whole unmasked order in
                // Tag, while the text boxes below get masked values.
                btnShowMobile.Tag = orderAndProductDetailEntity.billOrder;
                btnShowName.Tag = orderAndProductDetailEntity.billOrder;
                btnShowAdress.Tag = orderAndProductDetailEntity.billOrder;
                // Only the first character of the buyer name is kept. A null or empty Buyername
                // shows as blank.
                this.txtReceiver.Text = string.IsNullOrEmpty(orderAndProductDetailEntity.billOrder.Buyername) ? "" : orderAndProductDetailEntity.billOrder.Buyername.Substring(0, 1) + "**";
                // The mobile is masked with startLen 0 and endLen 4, so only the last four
                // characters stay visible. For example, "12345678901" (11 chars) gives replaceLen
                // 7, and "1234567" becomes "*******", which yields "*******8901".
                string strMobile = orderAndProductDetailEntity.billOrder.Receivermobile;
                //替换手机号
                if (!string.IsNullOrEmpty(strMobile))
                {
                    strMobile = ReplaceWithSpecialChar(strMobile, 0, 4, '*');
                }
                this.txtCellPhone.Text = strMobile;

                this.txtCity.Text = orderAndProductDetailEntity.billOrder.Receiverdistrict;
                // The district id goes into the Tag of the district box while its name is shown as
                // text.
                this.txtCity.Tag = orderAndProductDetailEntity.billOrder.Receiverdistrictid;
                string address = orderAndProductDetailEntity.billOrder.Buyeraddress;

                //排除地址中的村，镇，号
                if (!string.IsNullOrEmpty(address))
                {
                    // The loop walks the original string, because reassigning address does not
                    // change what foreach enumerates. Digits, upper- and lower-case letters, the
                    // characters 村, 镇 and 号, and any one-character string found in UpNumArray are
                    // masked. Example: "A座12号" becomes "*座***".
                    foreach (var item in address)
                    {
                        if (char.IsNumber(item) || char.IsLower(item) || char.IsUpper(item)
                        || item.ToString() == "村" || item.ToString() == "镇" || item.ToString() == "号"
                        || Array.IndexOf(UpNumArray, item.ToString()) != -1)
                        {
                            // Replace swaps every occurrence of that character at once, so later
                            // repeats of the same character find nothing left to change.
                            address = address.Replace(item, '*');
                        }
                    }
                }

                this.txtStreetAddress.Text = address;

                // The landline gets the same masking as the mobile: all but the last four
                // characters become '*'.
                string strPhone = orderAndProductDetailEntity.billOrder.Receiverphone;
                if (!string.IsNullOrEmpty(strPhone))
                {
                    strPhone = ReplaceWithSpecialChar(strPhone, 0, 4, '*');
                }

                this.txtPhone.Text = strPhone;
                this.txtZipCode.Text = orderAndProductDetailEntity.billOrder.Receiverzip;
                this.txtInvoiceHead.Text = orderAndProductDetailEntity.billOrder.Invoicename;
                this.txtCustomer_1.Text = orderAndProductDetailEntity.billOrder.Buyercustom1;
                this.txtCustomer_2.Text = orderAndProductDetailEntity.billOrder.Buyercustom2;
                this.txtCustomer_3.Text = orderAndProductDetailEntity.billOrder.Buyercustom3;

                //分单编码
                var logisticsNoCount = this.OrderListPresenter.GetLogisticsNoCountByOrderCode(orderAndProductDetailEntity.billOrder.Ordercode);
                // The split code shows the LogisticsNo of the record returned for this order code,
                // or blank when the presenter returns null.
                if (logisticsNoCount != null)
                {
                    this.txtSplitCode.Text = logisticsNoCount.LogisticsNo;
                }
                else
                {
                    this.txtSplitCode.Text = "";
                }

                if (orderAndProductDetailEntity.billOrderProductList != null)
                {
                    // The product grid is rebuilt only when the product list is non-null; a null
                    // list leaves the previous order's products in place.
                    this.LoadProductList(orderAndProductDetailEntity.billOrderProductList, orderAndProductDetailEntity.billOrder.Shopid);
                }
            }
        }

        /// <summary>
        /// 根据条件替换某个字符串访问
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startLen">从头部开始替换的字符个数</param>
        /// <param name="endLen">从尾部开始替换的字符个数</param>
        /// <param name="specialChar"></param>
        /// <returns></returns>
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            // Masking runs only on non-empty values without a '*' already. Values that are empty
            // or contain '*' skip masking but still lose apostrophes at the end, so masking an
            // already masked string leaves it unchanged.
            try
            {
                //条件是指示字符串不为空，并且没有包含 * 的情况
                if (!string.IsNullOrEmpty(value) && !value.Contains("*"))
                {
                    //字符串长度大于1
                    if (value.Length > 1)
                    {
                        //计算需要替换的字符串长度
                        int replaceLen = value.Length - startLen - endLen;
                        // replaceLen is zero or negative when startLen + endLen reaches the
                        // length. For example, "1234" with (0, 4) gives 0, so nothing is masked.
                        if (replaceLen > 0)
                        {
                            //截取需要替换的字符串
                            string replaceStr = value.Substring(startLen, replaceLen);

                            //保存替换后的字符串
                            string replaceResult = string.Empty;

                            //循环替换成指定字符
                            for (int i = 0; i < replaceStr.Length; i++)
                            {
                                // Builds a run of specialChar exactly as long as the span being
                                // hidden.
                                replaceResult += specialChar;
                            }

                            //替换成功，错误则不替换
                            if (replaceStr.Length > 0)
                            {
                                // string.Replace matches replaceStr by content, not by position,
                                // so every place where that text appears in value is masked.
                                value = value.Replace(replaceStr, replaceResult);
                            }
                        }
                    }
                    else
                    {
                        // A one-character value cannot be split into visible and hidden parts, so
                        // '*' is appended instead: "5" becomes "5*".
                        value = value + "*";
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception the failure is logged, and value is returned as far as it was
                // changed before the throw.
                Log.WriteLog("转换字符*失败，原因：" + ex);
            }

            // Apostrophes are removed from every result, masked or not.
            return value.Replace("'", "");
        }

        /// <summary>
        /// 检查是否为网络地址
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool IsWebImage(string url)
        {
            // Null or empty paths count as local, not web.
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
        /// Completion handler for the photo downloads started in LoadProductList. It puts the
        /// downloaded bytes into the row's image cell.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // A failed or cancelled download leaves the image cell empty.
                if (e.Error == null && !e.Cancelled)
                {
                    // UserState is the row passed to DownloadDataAsync. Rows may have been
                    // cleared by a later order load before the download finishes; such a row is
                    // skipped.
                    var lvwItemPro = e.UserState as DataGridViewRow;
                    // The row is checked against dgvOrderProduct because LoadProductList clears
                    // that grid on every order load. A row from an earlier order no longer belongs
                    // to the grid, so a late download for it is dropped.
                    if (lvwItemPro != null && lvwItemPro.DataGridView == this.dgvOrderProduct)
                    {
                        lvwItemPro.Cells["lblImage"].Value =  e.Result;
                    }
                }
            }
            catch (Exception)
            {               
            }
        }

        /// <summary>
        /// 加载商品列表
        /// </summary>
        /// <param name="orderProductList"></param>
        /// <param name="shopId"></param>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        {
            int rowIndex = -1;
            //清空
            this.dgvOrderProduct.Rows.Clear();
            //插入订单的商品列表
            foreach (Bill_orderProduct orderProductEntity in orderProductList)
            {
                // Rows.Add() returns the new row's index, which is used to fetch the row and fill
                // its cells by column name.
                rowIndex = this.dgvOrderProduct.Rows.Add();
                var lvwItemPro = this.dgvOrderProduct.Rows[rowIndex];
                lvwItemPro.Height = 40;
                // The ids of the product row, the shop and the order are stored per row, next to
                // the display cells.
                lvwItemPro.Cells["colId"].Value = orderProductEntity.Id;
                lvwItemPro.Cells["colShopId"].Value = shopId;
                lvwItemPro.Cells["colOnlineKey"].Value = orderProductEntity.Skuonlinekey;
                lvwItemPro.Cells["bill_orderId"].Value = orderProductEntity.Bill_order_id;

                if (!string.IsNullOrEmpty(orderProductEntity.Photo))
                {
                    //判断该图片是网络图片还是本地图片
                    if (IsWebImage(orderProductEntity.Photo))
                    {
                        // The download starts asynchronously and the row is passed as user state,
                        // so the completion handler can find which row the bytes belong to.
                        using (WebClient wc = new WebClient())
                        {
                            wc.DownloadDataCompleted += wc_DownloadDataCompleted;
                            wc.DownloadDataAsync(new Uri(orderProductEntity.Photo), lvwItemPro);
                        }
                    }
                    else
                    {
                        // A local Photo may hold several paths separated by '|'; only the first is
                        // used, relative to the application directory. For example,
                        // "img\a.jpg|img\b.jpg" reads CurrentDomainDirectory + "img\a.jpg".
                        string[] photoArray = orderProductEntity.Photo.Split('|');
                        if (photoArray.Length > 0 && !string.IsNullOrEmpty(photoArray[0]))
                        {
                            string smallPhotoPath = AppConfig.CurrentDomainDirectory + photoArray[0];
                            // A path that does not exist leaves the image cell empty instead of
                            // throwing.
                            if (System.IO.File.Exists(smallPhotoPath))
                            {
                                // Local images are read synchronously, so they show up before the
                                // method returns, unlike web images.
                                lvwItemPro.Cells["lblImage"].Value = System.IO.File.ReadAllBytes(smallPhotoPath);
                            }
                        }
                    }

                }

                lvwItemPro.Cells["colProductName"].Value = orderProductEntity.Productname;
                lvwItemPro.Cells["colProductShortName"].Value = orderProductEntity.Shorttitle;
                lvwItemPro.Cells["colProductSellProperty"].Value = orderProductEntity.Productsellproperty;
                lvwItemPro.Cells["colSellProp"].Value = orderProductEntity.Outercode;
                // Skuonlinekey is written both to colOnlineKey and to the visible product code
                // column.
                lvwItemPro.Cells["colProductCode"].Value = orderProductEntity.Skuonlinekey;
                lvwItemPro.Cells["colPrice"].Value = orderProductEntity.Price;
                lvwItemPro.Cells["colNums"].Value = orderProductEntity.Nums;
                lvwItemPro.Cells["colPreferential"].Value = orderProductEntity.Adjustfee;
                lvwItemPro.Cells["colTotalPrice"].Value = orderProductEntity.Totalprice;
                lvwItemPro.Cells["childOrderCode"].Value = orderProductEntity.ChildOrderCode;
                lvwItemPro.Cells["colRefoundState"].Value = RefundStateGetter.GetRefundStateNameByState(orderProductEntity.Refundstate);
            }
            //清除每次加载的第一个选中行
            if (this.dgvOrderProduct.SelectedRows.Count > 0)
            {
                // Only the first selected row is deselected, which leaves the grid with no
                // highlighted row after a load.
                this.dgvOrderProduct.SelectedRows[0].Selected = false;
            }
        }

        /// <summary>
        /// Only states 0 and 1 have text; any other value gives an empty string.
        /// </summary>
        private string GetAppraisestateString(int appraiseState)
        {
            string appraiseStateString = string.Empty;
            switch (appraiseState)
            {
                case 0: appraiseStateString = "未评价";
                    break;
                case 1: appraiseStateString = "已评价";
                    break;
            }

            return appraiseStateString;
        }

        /// <summary>
        /// Only states 1 and 2 produce text. States 0, 3, 4, 5 and any value outside the switch all
        /// give an empty string.
        /// </summary>
        private string GetSendGoodStateString(int state)
        {
            string stateString = string.Empty;

            switch (state)
            {
                case 0: stateString = "";
                    break;
                case 1: stateString = "未发货";
                    break;
                case 2: stateString = "已发货";
                    break;
                case 3: stateString = "";
                    break;
                case 4: stateString = "";
                    break;
                case 5: stateString = "";
                    break;
            }

            return stateString;
        }

        /// <summary>
        /// Flags 0 to 5 map to the six remark images; any other flag returns null, so the cell
        /// shows no image.
        /// </summary>
        private Image GetRemarkImageByState(int remarkState)
        {
            Image image = null;
            switch (remarkState)
            {
                case 0:
                    image = Resources.备注_0;
                    break;
                case 1:
                    image = Resources.备注_1;
                    break;
                case 2:
                    image = Resources.备注_2;
                    break;
                case 3:
                    image = Resources.备注_3;
                    break;
                case 4:
                    image = Resources.备注_4;
                    break;
                case 5:
                    image = Resources.备注_5;
                    break;
            }

            return image;
        }

        /// <summary>
        /// 加载列表表头
        /// </summary>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
          
            // The shop list is refreshed here and read later by BatchEditRefresh to fill the shop
            // cells, so this method must run first.
            this._shopList = this.OrderListPresenter.GetAllShop();

            //清除列表
            if (this.dgvOrderList.Rows.Count > 0)
            {
                // Rows are cleared before columns change, so no stale cells remain when the
                // columns are removed and added.
                this.dgvOrderList.Rows.Clear();

                GC.Collect();
            }

            this._allColumns.Clear();

            // 移除改变的列
            for (int i = this.dgvOrderList.Columns.Count - 1; i > -1; i--)
            {
                // The loop runs from the last index down, so RemoveAt does not shift columns still
                // to be visited. Frozen columns are kept and only the configurable ones are
                // rebuilt.
                if (this.dgvOrderList.Columns[i].Frozen == false)
                {
                    this.dgvOrderList.Columns.RemoveAt(i);
                }
            }

            //重新添加新的列
            this._allColumns.Clear();
            // The width lookup uses List.Find, so billColumnList is expected to be a
            // List<Bill_column>.
            var billColumnEntities = billColumnList as List<Bill_column>;
            Bill_column compareEntity = null;
            // An empty column configuration leaves only the frozen columns and an empty
            // _allColumns.
            if (billGridColumnList.Count > 0)
            {
                foreach (var column in billGridColumnList)
                {
                    // Every configured code is recorded, and BatchEditRefresh writes only cells
                    // whose code is in _allColumns.
                    this._allColumns.Add(column.Columncode);

                    compareEntity = billColumnEntities.Find(p => p.Columncode == column.Columncode);
                    // A matching Bill_column with a positive Width sets the column width; with no
                    // match or a width of 0 or less, the grid's default width applies.
                    if (compareEntity != null && compareEntity.Width > 0)
                    {
                        this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = column.Columncode,
                            HeaderText = column.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            Width = compareEntity.Width,
                            SortMode = DataGridViewColumnSortMode.Automatic,
                        });
                    }
                    else
                    {
                        this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                        {
                            Name = column.Columncode,
                            HeaderText = column.Columnname,
                            Visible = true,                           
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,                            
                            SortMode = DataGridViewColumnSortMode.Automatic,
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Rows whose colOrderId is in orderIds are removed from the list grid; other rows stay
        /// untouched.
        /// </summary>
        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            // Matching rows are collected first and removed in a second loop, because removing
            // from Rows while enumerating it would change the collection under the foreach.
            List<DataGridViewRow> removeDataGridRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow dataGridRow in this.dgvOrderList.Rows)
            {
                int orderId = DataConvert.ToInt(dataGridRow.Cells["colOrderId"].Value);
                if (orderIds.Contains(orderId))
                {
                    removeDataGridRows.Add(dataGridRow);
                }
            }

            //将页面列表中的数据删掉
            foreach (var removeGridRow in removeDataGridRows)
            {
                this.dgvOrderList.Rows.Remove(removeGridRow);
            }

            // Called once after all removals, not per removed row.
            this.dgvOrderList.SortRowHeaderIndex();
        }

        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // Only a List<Bill_order> is used; any other IList, or null, makes the method return
            // without changing the grid.
            var orderList = billOrderList as List<Bill_order>;
            if (orderList == null)
            {
                return;
            }

            foreach (DataGridViewRow dataGridRow in this.dgvOrderList.Rows)
            {
                int orderId = DataConvert.ToInt(dataGridRow.Cells["colOrderId"].Value);
                // Each grid row is matched to an order by Id; rows with no match in the list keep
                // their current values.
                var orderEntity = orderList.Find(p => p.Id == orderId);
                if (orderEntity != null)
                {
                    // The shop comes from _shopList, loaded in LoadOrderListGridColumns; the three
                    // shop cells are written only when a shop with that Id is found.
                    var shopEntity = (this._shopList as List<Renrafen.ToolBox.DbEntity.Sys_shop>).Find(p => p.Id == orderEntity.Shopid);

                    // These fixed cells are written for every matched row. The cells after them
                    // are written only when their code was configured as a column.
                    dataGridRow.Cells["colSate"].Value = orderEntity.State;
                    dataGridRow.Cells["isDelete"].Value = orderEntity.Isdelete;
                    dataGridRow.Cells["colAppraiseState"].Value = orderEntity.Appraisestate;
                    dataGridRow.Cells["colbuyerNick"].Value = orderEntity.Buyernick;
                    // The remark cell shows the flag's image and keeps the remark text as its
                    // tooltip.
                    dataGridRow.Cells["colremark"].Value = this.GetRemarkImageByState(orderEntity.Orderremarkflag);
                    dataGridRow.Cells["colremark"].ToolTipText = orderEntity.Orderremark;

                    if (shopEntity != null)
                    {
                        dataGridRow.Cells["colSysId"].Value = shopEntity.Sysid;
                        dataGridRow.Cells["colSysType"].Value = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shopEntity.Sysid);
                        dataGridRow.Cells["colShop"].Value = shopEntity.Name;
                    }

                    dataGridRow.Cells["collogisticsNo"].Value = orderEntity.Logisticsno;
                    dataGridRow.Cells["colOrderShopId"].Value = orderEntity.Shopid;
                    // Each configurable cell is guarded by _allColumns, because the column exists
                    // only when LoadOrderListGridColumns added it.
                    if (this._allColumns.Contains("buyerNick"))
                    {
                        dataGridRow.Cells["buyerNick"].Value = orderEntity.Buyernick;
                    }
                    if (this._allColumns.Contains("receiverPhone"))
                    {
                        dataGridRow.Cells["receiverPhone"].Value = orderEntity.Receiverphone;
                    }
                    if (this._allColumns.Contains("receiverMobile"))
                    {
                        dataGridRow.Cells["receiverMobile"].Value = orderEntity.Receivermobile;
                    }
                    if (this._allColumns.Contains("payAcount"))
                    {
                        dataGridRow.Cells["payAcount"].Value = orderEntity.Payacount;
                    }
                    if (this._allColumns.Contains("deliveryPrintTime"))
                    {
                        dataGridRow.Cells["deliveryPrintTime"].Value = orderEntity.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderEntity.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("isDeliveryPrinted"))
                    {
                        // The print flags show "未打印" only for 0; any other value shows "已打印". The
                        // same rule applies to the logistics and bill-of-loading flags below.
                        dataGridRow.Cells["isDeliveryPrinted"].Value = orderEntity.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    if (this._allColumns.Contains("logisticsPrintTime"))
                    {
                        dataGridRow.Cells["logisticsPrintTime"].Value = orderEntity.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderEntity.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("isLogisticsPrinted"))
                    {
                        dataGridRow.Cells["isLogisticsPrinted"].Value = orderEntity.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }
                    if (this._allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        dataGridRow.Cells["isBillOfLoadingPrinted"].Value = orderEntity.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                    if (this._allColumns.Contains("logisticsPrinter"))
                    {
                        dataGridRow.Cells["logisticsPrinter"].Value = orderEntity.Logisticsprinter;
                    }
                    if (this._allColumns.Contains("logisticsCompany"))
                    {
                        dataGridRow.Cells["logisticsCompany"].Value = orderEntity.Logisticscompany;
                    }
                    if (this._allColumns.Contains("logisticsNo"))
                    {
                        // Logisticstype 1 shows the fixed text "无需物流" in place of the logistics
                        // number; every other type shows the number itself.
                        if (orderEntity.Logisticstype != 1)
                        {
                            dataGridRow.Cells["logisticsNo"].Value = orderEntity.Logisticsno;
                        }
                        else
                        {
                            dataGridRow.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (this._allColumns.Contains("receiverStreetAddress"))
                    {
                        dataGridRow.Cells["receiverStreetAddress"].Value = orderEntity.Receiverstreetaddress;
                    }
                    if (this._allColumns.Contains("logisticsType"))
                    {
                        dataGridRow.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(orderEntity.Logisticstype);
                    }
                    if (this._allColumns.Contains("shippingType"))
                    {
                        // Shippingtype is cast to ShippingTypeEnum before lookup, so the stored
                        // integer must match the enum's values.
                        dataGridRow.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)orderEntity.Shippingtype);
                    }
                    if (this._allColumns.Contains("receiverName"))
                    {
                        dataGridRow.Cells["receiverName"].Value = orderEntity.Receivername;
                    }
                    if (this._allColumns.Contains("receiverDistrict"))
                    {
                        dataGridRow.Cells["receiverDistrict"].Value = orderEntity.Receiverdistrict;
                    }
                    if (this._allColumns.Contains("receiverZip"))
                    {
                        dataGridRow.Cells["receiverZip"].Value = orderEntity.Receiverzip;
                    }
                    if (this._allColumns.Contains("orderRemark"))
                    {
                        dataGridRow.Cells["orderRemark"].Value = orderEntity.Orderremark;
                    }
                    if (this._allColumns.Contains("buyerMessage"))
                    {
                        dataGridRow.Cells["buyerMessage"].Value = orderEntity.Buyermessage;
                    }
                    if (this._allColumns.Contains("salerCustom1"))
                    {
                        dataGridRow.Cells["salerCustom1"].Value = orderEntity.Salercustom1;
                    }
                    if (this._allColumns.Contains("refundState"))
                    {
                        dataGridRow.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(orderEntity.Refundstate);
                    }
                    
                    //发货状态
                    if (this._allColumns.Contains("deliveryState"))
                    {
                        // The delivery state is derived from State rather than from a separate
                        // field, so only states 1 and 2 produce text.
                        dataGridRow.Cells["deliveryState"].Value = this.GetSendGoodStateString(orderEntity.State);
                    }
                    //评价状态
                    if (this._allColumns.Contains("appraiseState"))
                    {
                        dataGridRow.Cells["appraiseState"].Value = this.GetAppraisestateString(orderEntity.Appraisestate);
                    }
                    //订单状态
                    if (this._allColumns.Contains("state"))
                    {
                        // The order state column also reads State, through OrderStateGetter
                        // instead of GetSendGoodStateString.
                        dataGridRow.Cells["state"].Value = jalrero.SnOrderPrint.DbEntity.OrderStateGetter.GetGetOrderStateByState(orderEntity.State);
                    }
                    if (this._allColumns.Contains("payAcountType"))
                    {
                        dataGridRow.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(orderEntity.Payacounttype);
                    }
                    if (this._allColumns.Contains("tradeCode"))
                    {
                        dataGridRow.Cells["tradeCode"].Value = orderEntity.Tradecode;
                    }
                    if (this._allColumns.Contains("receiptTime"))
                    {
                        dataGridRow.Cells["receiptTime"].Value = orderEntity.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderEntity.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("payTime"))
                    {
                        dataGridRow.Cells["payTime"].Value = orderEntity.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderEntity.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("deliveryTime"))
                    {
                        dataGridRow.Cells["deliveryTime"].Value = orderEntity.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderEntity.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("totalFee"))
                    {
                        dataGridRow.Cells["totalFee"].Value = orderEntity.Totalfee;
                    }
                    if (this._allColumns.Contains("postFee"))
                    {
                        dataGridRow.Cells["postFee"].Value = orderEntity.Postfee;
                    }
                    if (this._allColumns.Contains("payment"))
                    {
                        dataGridRow.Cells["payment"].Value = orderEntity.Payment;
                    }
                    if (this._allColumns.Contains("nums"))
                    {
                        dataGridRow.Cells["nums"].Value = orderEntity.Nums;
                    }
                    if (this._allColumns.Contains("orderCode"))
                    {
                        dataGridRow.Cells["orderCode"].Value = orderEntity.Ordercode;
                    }
                    if (this._allColumns.Contains("outerCode"))
                    {
                        dataGridRow.Cells["outerCode"].Value = orderEntity.Outercode;
                    }

                    if (this._allColumns.Contains("productName"))
                    {
                        dataGridRow.Cells["productName"].Value = orderEntity.Productname;
                    }

                    if (this._allColumns.Contains("TradeTime"))
                    {
                        dataGridRow.Cells["TradeTime"].Value = orderEntity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : orderEntity.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"); ;
                    }

                    if (this._allColumns.Contains("ppcod"))
                    {
                        dataGridRow.Cells["ppcod"].Value = orderEntity.PPCod;
                    }
                    if (this._allColumns.Contains("productSellPropertys"))
                    {
                        dataGridRow.Cells["productSellPropertys"].Value = orderEntity.ProductSellPropertys;
                    }
                    if (this._allColumns.Contains("printCount"))
                    {
                        dataGridRow.Cells["printCount"].Value = orderEntity.PrintCount;
                    }
                    // The row's Tag is replaced with the refreshed entity, so code reading the Tag
                    // gets the edited order.
                    dataGridRow.Tag = orderEntity;
                }
            }
            // Toggling Selected off and on for the first selected row changes the selection twice.
            // This gives any SelectionChanged handler a chance to run against the row's refreshed
            // cells.
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                var selectedRow = this.dgvOrderList.SelectedRows[0];
                selectedRow.Selected = false;
                selectedRow.Selected = true;
            }
        }
    }
}
