/*
 * Fills the order-management screen's two grids: the product grid for one order, and the order
 * grid's configurable columns and cell refreshes. LoadProductList rebuilds dgvOrderProduct row by
 * row. Product images come either from a file under AppConfig.CurrentDomainDirectory or from an
 * asynchronous web download that wc_DownloadDataCompleted finishes. LoadOrderListGridColumns
 * rebuilds the non-frozen order columns and records their codes in _allColumns; it also caches the
 * shop list in _shopList. BatchEditRefresh relies on both, so it must run after a column load. The
 * small Get...String and GetRemarkImageByState helpers turn numeric state codes into the text or
 * icon that the cells display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using jalrero.Controls;
using jalrero.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.Enum;
using DevExpress.XtraEditors;
using jalrero.OrderPrint.IPresenter;
using jalrero.Tool;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
namespace jalrero.OrderPrint.View
{
    /// <summary>
    /// 订单管理界面
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        #region 装载web上的图片
        /// <summary>
        /// 判断图片路径是否为web连接地址
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool IsWebImage(string url)
        {
            // Null and empty both count as not web, so the caller's own empty check is not the
            // only guard.
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 ||
                    url.ToLower().IndexOf("ftp://") >= 0 ||
                    url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }

            }
            // Any other value is treated as a path relative to the application directory by
            // LoadProductList.
            return false;
        }

        /// <summary>
        /// Runs when an async download started in LoadProductList finishes. UserState carries the
        /// row passed to DownloadDataAsync. Failed or cancelled downloads leave the image
        /// cell empty.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null && !e.Cancelled)
                {
                    // A row removed from the grid since the download started (another order shown
                    // meanwhile) is skipped. The empty catch drops any exception this raises.
                    DataGridViewRow row = e.UserState as DataGridViewRow;
                    // Comparing row.DataGridView with dgvOrderProduct is what detects a row that
                    // is no longer in the grid. Rows.Clear in a later LoadProductList call
                    // detaches the old rows.
                    if (row != null && row.DataGridView == dgvOrderProduct)
                    {
                        // e.Result is the downloaded byte array, the same byte[] form that the
                        // local-file branch of LoadProductList stores in this cell.
                        row.Cells["lblImage"].Value = e.Result;
                    }
                   
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 载入订单产品列表
        /// <summary>
        /// 列出订单商品信息
        /// </summary>
        /// <param name="orderProductList"></param>
        /// <param name="shopId"></param>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList,int shopId)
        {
            // Holds the index returned by Rows.Add for the row being filled in each pass.
            int rowIndex = -1;
            // Clearing first keeps row indexes 0-based for this order.
            dgvOrderProduct.Rows.Clear();
            // An empty list leaves the grid with no rows after the Clear above.
            foreach (Bill_orderProduct product in orderProductList)
            {
                // Each product gets its own row, so the grid shows products in list order.
                rowIndex = dgvOrderProduct.Rows.Add();
                DataGridViewRow dr = dgvOrderProduct.Rows[rowIndex];

                // This fixed row height gives the image cell room to show a thumbnail.
                dr.Height = 40;

                dr.Cells["colId"].Value = product.Id;
                // The same shopId argument goes on every row, because it comes from the caller and
                // not from the product.
                dr.Cells["colShopId"].Value = shopId;
                dr.Cells["colOnlineKey"].Value = product.Productonlinekey;
                dr.Cells["skuonlinekey"].Value = product.Skuonlinekey;
                dr.Cells["bill_orderId"].Value = product.Bill_order_id;
                // The product's state code is shown through OrderProductGetter as display text,
                // not as the raw number.
                dr.Cells["productState"].Value = OrderProductGetter.GetOrderProductStatusByState(product.Productstate);
                // With no Photo value, the image cell stays empty and no download or file read
                // happens.
                if (!string.IsNullOrEmpty(product.Photo))
                {
                    if (IsWebImage(product.Photo))
                    {
                        using (WebClient wc = new WebClient())
                        {
                            // The handler is attached before DownloadDataAsync starts, so the
                            // completion event cannot be missed.
                            wc.DownloadDataCompleted += wc_DownloadDataCompleted;
                            // The row is passed as user state so the completion handler knows
                            // which row's image cell to fill. The web image arrives later; the
                            // rest of the row is filled at once.
                            wc.DownloadDataAsync(new Uri(product.Photo), dr);
                        }
                    }
                    else
                    {
                        // A local Photo value may list several paths separated by '|', and only
                        // the first one is loaded. For example, "img/a.jpg|img/b.jpg" reads only
                        // "img/a.jpg".
                        var photos = product.Photo.Split('|');
                        if (photos.Length > 0 &&!string.IsNullOrEmpty(photos[0]))
                        {
                            // The path is built by plain string concatenation with the application
                            // directory, so the stored path must already have whatever separator
                            // the directory value needs.
                            string path = AppConfig.CurrentDomainDirectory + photos[0];
                            // A missing file leaves the image cell empty instead of throwing.
                            // Unlike the web branch, File.ReadAllBytes runs synchronously here.
                            if (File.Exists(path))
                            {
                                dr.Cells["lblImage"].Value = File.ReadAllBytes(path);
                            }
                        }
                    }

                }

                // These remaining cells are copied straight from the product fields, except for
                // the refund state below, which is mapped to text.
                dr.Cells["colWeight"].Value = product.Weight;
                dr.Cells["colProductName"].Value = product.Productname;
                dr.Cells["colProductShortName"].Value = product.Shorttitle;
                dr.Cells["colSellProp"].Value = product.Productsellproperty;
                dr.Cells["colProductCode"].Value = product.Outercode;
                dr.Cells["colPrice"].Value = product.Price;
                dr.Cells["colNums"].Value = product.Nums;
                dr.Cells["colPreferential"].Value = product.Adjustfee;
                dr.Cells["colTotalPrice"].Value = product.Totalprice;
                // The refund code is turned into its display name by RefundStateGetter.
                dr.Cells["colRefoundState"].Value = RefundStateGetter.GetRefundStateNameByState(product.Refundstate);
            }
            // Adding rows can leave a row selected by default. Clearing the first selected row
            // means no product appears picked after a reload.
            if (dgvOrderProduct.SelectedRows.Count > 0)
            {
                dgvOrderProduct.SelectedRows[0].Selected = false;
            }
        }
        #endregion

        /// <summary>
        /// 根据评价状态获取评价字符串
        /// </summary>
        /// <param name="appraiseState"></param>
        /// <returns></returns>
        private string GetAppraisestateString(int appraiseState)
        {
            // Gets an appraisal code and returns its display text.
            string appraisestateString = string.Empty;

            // Codes 0 to 3 each have their own text. Any other code falls to the default, which
            // gives the same text as 0.
            switch (appraiseState)
            {
                case 0:
                    // Code 0 means neither side has rated.
                    appraisestateString = "双方未评";
                    break;
                case 1:
                    // Code 1 means the buyer has rated.
                    appraisestateString = "买家已评";
                    break;
                case 2:
                    // Code 2 means the seller has rated.
                    appraisestateString = "卖家已评";
                    break;
                case 3:
                    // Code 3 means both sides have rated.
                    appraisestateString = "双方已评";
                    break;
                default:
                    // Out-of-range values, for example -1 or 9, show the same text as code 0
                    // instead of an empty cell.
                    appraisestateString = "双方未评";
                    break;
            }
            return appraisestateString;
        }

        /// <summary>
        /// 根据发货状态标识返回文字描述
        /// </summary>
        /// <param name="state">发货状态/订单状态标识</param>
        /// <returns></returns>
        private string GetSendGoodStateString(int state)
        {
            // Starts empty, so any code not listed in the switch returns "".
            string sendGoodsState = string.Empty;

            // Only codes 1 and 2 produce text. The method is called with the order's State in
            // BatchEditRefresh, so other order states show a blank delivery-state cell.
            switch (state)
            {
                case 0:
                    // State 0 has no delivery-state text, so the cell stays blank.
                    sendGoodsState = "";
                    break;
                case 1:
                    // State 1 means the goods have not been shipped.
                    sendGoodsState = "未发货";
                    break;
                case 2:
                    // State 2 means the goods have been shipped.
                    sendGoodsState = "已发货";
                    break;
                case 3:
                    // Codes 3, 4 and 5 are listed explicitly but still give "", the same result as
                    // an unlisted code.
                    sendGoodsState = "";
                    break;
                case 4:
                    sendGoodsState = "";
                    break;
                case 5:
                    sendGoodsState = "";
                    break;
            }
            return sendGoodsState;
        }

        /// <summary>
        /// 根据备注标识获取备注图片
        /// </summary>
        /// <param name="remarkState"></param>
        /// <returns></returns>
        private Image GetRemarkImageByState(int remarkState)
        {
            // Stays null for any flag outside 0 to 5. The caller then writes null into the remark
            // cell, which shows no icon.
            Image flagImage = null;
            // Each remark flag from 0 to 5 selects the resource image with the matching numeric
            // suffix.
            switch (remarkState)
            {
                case 0:
                    flagImage = Properties.Resources.备注_0;
                    break;
                case 1:
                    flagImage = Properties.Resources.备注_1;
                    break;
                case 2:
                    flagImage = Properties.Resources.备注_2;
                    break;
                case 3:
                    flagImage = Properties.Resources.备注_3;
                    break;
                case 4:
                    flagImage = Properties.Resources.备注_4;
                    break;
                case 5:
                    flagImage = Properties.Resources.备注_5;
                    break;
            }

            // The image returned is the Properties.Resources instance for that flag, not a copy
            // made here.
            return flagImage;
        }

        #region 载入订单列表以及对应的列
        /// <summary>
        /// 载入订单列表以及对应的列
        /// </summary>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            // Refreshes the shop cache on every column load. BatchEditRefresh looks up shop name,
            // system id and platform image from this list, so it depends on this call having run
            // first.
            _shopList = OrderListPresenter.GetAllShop();

            // Existing rows are dropped before the columns change, so no row is left holding cells
            // for columns that are about to be removed.
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear(); GC.Collect();
            }

            // _allColumns is rebuilt from scratch, so after this method it lists exactly the codes
            // in billGridColumnList.
            _allColumns.Clear();
            // The loop walks backwards so that RemoveAt does not shift the indexes still to be
            // visited. Frozen columns survive every reload, and the configured columns are added
            // after them.
            for (var index = dgvOrderList.Columns.Count - 1; index > -1; index--)
            {
                if (!dgvOrderList.Columns[index].Frozen)
                {
                    dgvOrderList.Columns.RemoveAt(index);
                }
            }
            _allColumns.Clear();
            // Width settings are looked up in billColumnList by matching Columncode. A grid column
            // with no matching entry, or with a width of 0 or less, gets the grid's default width.
            var colList = billColumnList as List<Bill_column>;
            Bill_column col = null;
            // An empty configuration leaves only the frozen columns and an empty _allColumns.
            if (billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn column in billGridColumnList)
                {
                    // Every configured code is recorded here, whether or not a width was found.
                    // BatchEditRefresh uses this list to decide which optional cells to write.
                    _allColumns.Add(column.Columncode);
                    // Columncode becomes the column Name. BatchEditRefresh addresses cells by the
                    // same strings, such as "receiverPhone", so the codes must match those names.
                    col = colList.Find(p => p.Columncode == column.Columncode);
                    if (col != null && col.Width > 0)
                    {
                        // AutoSizeMode None keeps the stored width from being overridden.
                        // Automatic sorting lets the user sort by clicking the header.
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
                        {
                            Name = column.Columncode,
                            HeaderText = column.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            Width = col.Width,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                    else
                    {
                        // Same column as above, but without an explicit Width.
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
        #endregion

        #region 批量删除成功后网格删除
        /// <summary>
        /// 批量删除成功后网格删除
        /// </summary>
        /// <param name="orderIds"></param>
        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            // Matching rows are first gathered into a separate list. Removing them while looping
            // over dgvOrderList.Rows would change the collection during enumeration.
            var rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                // The order id comes from the colOrderId cell through DataConvert.ToInt, and rows
                // are matched against orderIds on that value.
                var orderId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                if (orderIds.Contains(orderId))
                {
                    rows.Add(row);
                }
            }
            // Ids in orderIds that match no row are ignored, and so are rows that appear more than
            // once in the list.
            if (rows.Count > 0)
            {
                foreach (DataGridViewRow row in rows)
                {
                    dgvOrderList.Rows.Remove(row);
                }
            }
            // Runs after every call, even when no row was removed.
            dgvOrderList.SortRowHeaderIndex();
        }
        #endregion

        #region 批量编辑
        /// <summary>
        /// 批量编辑
        /// </summary>
        /// <param name="billOrderList"></param>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // Only a List<Bill_order> is accepted. For any other IList implementation the cast
            // gives null and the method returns without changing the grid.
            var list = billOrderList as List<Bill_order>;
            if (list == null)
            {
                return;
            }
            // Updates only the rows whose colOrderId matches an order in the list. Rows with no
            // match, and orders with no row, are left alone; no rows are added or removed here.
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                var rowId = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                // This is a linear search of the list for each grid row, matching on Id.
                var order = list.Find(p => p.Id == rowId);
                if (order != null)
                {
                    // The shop comes from _shopList, which LoadOrderListGridColumns fills. If no
                    // shop has the order's Shopid, the three shop cells keep their old values.
                    Sys_shop shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    // The cells from here to colOrderShopId are written without an _allColumns
                    // check. The grid must already have these columns whatever layout was loaded,
                    // unlike the optional ones below.
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    // The remark flag becomes an icon, and the remark text goes into the tooltip
                    // so it shows on hover.
                    row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);    // 获取正确的图片路径
                    row.Cells["colremark"].ToolTipText = order.Orderremark;
                    if (shop != null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;                          //平台对应标识
                        row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);  //平台对应图片
                        row.Cells["colShop"].Value = shop.Name;                            //店铺名称
                    }
                    // collogisticsNo always gets the raw tracking number. The optional logisticsNo
                    // column below shows fixed text instead when Logisticstype is 1.
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;

                    // From here on, each optional cell is written only when its code was part of
                    // the last column load. This avoids addressing a column that does not exist in
                    // the current layout.
                    if (_allColumns.Contains("buyerNick"))
                    {
                        row.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        // A non-empty phone goes through ReplaceWithSpecialChar with arguments 3,
                        // 4 and '*' before it is shown. A null or empty phone is stored as it is.
                        string phone = order.Receiverphone;
                        if (!string.IsNullOrEmpty(phone))
                        {
                            phone = ReplaceWithSpecialChar(phone, 3, 4, '*');
                        }
                        row.Cells["receiverPhone"].Value = phone;
                    }
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        // Mobile numbers get the same treatment as the phone: non-empty values
                        // pass through ReplaceWithSpecialChar with 3, 4 and '*'.
                        string mobile = order.Receivermobile;
                        if (!string.IsNullOrEmpty(mobile))
                        {
                            mobile = ReplaceWithSpecialChar(mobile, 3, 4, '*');
                        }
                        row.Cells["receiverMobile"].Value = mobile;
                    }

                    if (_allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = order.Payacount;
                    }

                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        // An unset DateTime formats as "0001-01-01 00:00:00", and the Contains
                        // check shows that case as an empty cell instead of year one. The same
                        // pattern is used for the other time columns.
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // Any nonzero flag counts as printed; only 0 shows as not printed.
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        // Logistics printing uses the same 0 / nonzero split as the delivery print
                        // flag.
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        // The bill-of-loading flag follows the same rule: 0 is not printed,
                        // anything else is printed.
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
                        // Logisticstype 1 shows a fixed text meaning no logistics needed, in place
                        // of the tracking number.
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
                        // The numeric logistics type is shown through LogisticsTypeGetter.
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }

                    if (_allColumns.Contains("shippingType"))
                    {
                        // The integer Shippingtype is cast to ShippingTypeEnum before lookup, so
                        // the value must be one the enum and the getter understand.
                        row.Cells["shippingType"].Value = (ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype));
                    }


                    if (_allColumns.Contains("receiverName"))
                    {
                        string name = order.Receivername;
                        if (!string.IsNullOrEmpty(name))
                        {
                            // Receiver names go through ReplaceWithSpecialChar with arguments 1, 2
                            // and '*'; empty names are stored unchanged.
                            name = ReplaceWithSpecialChar(name, 1, 2, '*');
                        }
                        row.Cells["receiverName"].Value = name;//收货人姓名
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
                        // Order-level refund state uses the same RefundStateGetter as the product
                        // grid.
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }

                    if (_allColumns.Contains("deliveryState"))
                    {
                        // The delivery-state column is derived from the order State by
                        // GetSendGoodStateString, so only states 1 and 2 show text.
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        // Appraisal codes outside 0 to 3 show the same text as 0.
                        row.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }

                    if (_allColumns.Contains("state"))
                    {
                        // The same State value also feeds the general state column, here through
                        // OrderStateGetter.
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }

                    if (_allColumns.Contains("payAcountType"))
                    {
                        // The payment account type is shown as a name through PayTypeGetter.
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
                        // Orders with more than one item get a pale yellow background on the
                        // quantity cell so multi-item orders stand out.
                        if (order.Nums > 1)
                        {
                            row.Cells["nums"].Style.BackColor = Color.FromArgb(255, 255, 192);
                        }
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

                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                    if (_allColumns.Contains("printNo"))
                    {
                        row.Cells["printNo"].Value = order.Deliveryprintno;
                    }

                    if (_allColumns.Contains("tmallDelivery"))
                    {
                        // Only the value 1 shows as yes; every other value shows as no.
                        if (order.TmallDelivery == 1)
                        {
                            row.Cells["tmallDelivery"].Value = "是";
                        }
                        else
                        {
                            row.Cells["tmallDelivery"].Value = "否";
                        }
                    }

                    if (_allColumns.Contains("cnService"))
                    {
                        // The service codes "80", "81" and "84" map to same-day, next-day and
                        // multi-day texts. Any other value, including null, shows the
                        // no-time-limit text.
                        if (order.CnService == "80")
                        {
                            row.Cells["cnService"].Value = "当日达";
                        }
                        else if (order.CnService == "81")
                        {
                            row.Cells["cnService"].Value = "次日达";
                        }
                        else if (order.CnService == "84")
                        {
                            row.Cells["cnService"].Value = "多日达";
                        }
                        else
                        {
                            row.Cells["cnService"].Value = "无时效";
                        }
                    }

                    if (_allColumns.Contains("esDate"))
                    {
                        // The cell shows EsDate and EsRange combined with +.
                        row.Cells["esDate"].Value = order.EsDate + order.EsRange;
                    }

                    if (_allColumns.Contains("deliveryCP"))
                    {
                        string deliveryCPs = string.Empty;
                        // Each carrier code is found by substring, and the names are always
                        // appended in the fixed order YTO, ZTO, YUNDA, separated by commas. For
                        // example, "YUNDA,YTO" shows the YTO name and then the YUNDA name. A null
                        // or empty value gives an empty cell.
                        if (!string.IsNullOrEmpty(order.DeliveryCps))
                        {
                            if (order.DeliveryCps.Contains("YTO"))
                            {
                                deliveryCPs += "圆通速递";
                            }
                            if (order.DeliveryCps.Contains("ZTO"))
                            {
                                if (!string.IsNullOrEmpty(deliveryCPs))
                                {
                                    deliveryCPs += ",中通速递";
                                }
                                else
                                {
                                    deliveryCPs += "中通速递";
                                }
                            }
                            if (order.DeliveryCps.Contains("YUNDA"))
                            {
                                if (!string.IsNullOrEmpty(deliveryCPs))
                                {
                                    deliveryCPs += ",韵达快运";
                                }
                                else
                                {
                                    deliveryCPs += "韵达快运";
                                }
                            }

                        }
                        row.Cells["deliveryCP"].Value = deliveryCPs;
                    }

                    if (_allColumns.Contains("printCount"))
                    {
                        row.Cells["printCount"].Value = order.PrintCount;
                    }

                    if (_allColumns.Contains("orderType"))
                    {
                        // Only the exact value "tmallEstimate" marks the Tmall estimated-time
                        // order type. Everything else, including null, shows as an ordinary order.
                        if (order.TimingPromise == "tmallEstimate")
                        {
                            row.Cells["orderType"].Value = "天猫预计时效订单";
                        }
                        else
                        {
                            row.Cells["orderType"].Value = "普通订单";
                        }
                    }

                    if (_allColumns.Contains("promiseService"))
                    {
                        // Only these two service strings are recognised. Any other value leaves
                        // the cell as it was.
                        if (order.PromiseService == "tmallestimate.arrival.timing")
                        {
                            row.Cells["promiseService"].Value = "预计到货时效";
                        }
                        else if (order.PromiseService == "tmallpromise.consign.timing")
                        {
                            row.Cells["promiseService"].Value = "发货承诺时效";
                        }
                    }

                    if (_allColumns.Contains("cutoffMinutes"))
                    {
                        // The minutes are converted to whole hours by integer division. For
                        // example, 150 gives 2 and shows "2小时后". Anything under 60 gives 0, and
                        // the cell is then left untouched.
                        var cutoffMinute = DataConvert.ToInt(order.CutoffMinutes) / 60;
                        if (cutoffMinute != 0)
                        {
                            row.Cells["cutoffMinutes"].Value = cutoffMinute + "小时后";
                        }
                    }

                    if (_allColumns.Contains("esTime"))
                    {
                        // EsTime "0" to "4" map to texts for same day through five days. Other
                        // values leave the cell unchanged.
                        if (order.EsTime == "0")
                        {
                            row.Cells["esTime"].Value = "当日达";
                        }
                        else if (order.EsTime == "1")
                        {
                            row.Cells["esTime"].Value = "次日达";
                        }
                        else if (order.EsTime == "2")
                        {
                            row.Cells["esTime"].Value = "三日达";
                        }
                        else if (order.EsTime == "3")
                        {
                            row.Cells["esTime"].Value = "四日达";
                        }
                        else if (order.EsTime == "4")
                        {
                            row.Cells["esTime"].Value = "五日达";
                        }
                    }

                    if (_allColumns.Contains("lastDeliveryTime"))
                    {
                        row.Cells["lastDeliveryTime"].Value = order.PlDeliveryTime;
                    }

                    if (_allColumns.Contains("lastCollectTime"))
                    {
                        row.Cells["lastCollectTime"].Value = order.PlCollectTime;
                    }

                    if (_allColumns.Contains("lastSignTime"))
                    {
                        row.Cells["lastSignTime"].Value = order.PlSignTime;
                    }
                    if (_allColumns.Contains("shortTitle"))
                    {
                        row.Cells["shortTitle"].Value = order.ShortTitle;
                    }

                    // The row keeps the updated Bill_order entity in Tag, so later code can read
                    // the full order from the row.
                    row.Tag = order;
                }
            }
            // The selected row is deselected and then reselected, so the grid's selection-change
            // handling runs again against the refreshed values.
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                var row = dgvOrderList.SelectedRows[0];
                row.Selected = false;
                row.Selected = true;
            }
        }
        #endregion
    }
}
