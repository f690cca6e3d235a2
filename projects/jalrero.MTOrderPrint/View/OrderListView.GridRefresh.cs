/*
 * Fills and refreshes the two grids of the order list control: configurable order columns, order
 * rows edited or deleted in batches, and the product rows of one order. LoadOrderListGridColumns
 * rebuilds the unfrozen columns from column settings, records each column code in _allColumns and
 * reloads the shop list into _shopList. BatchEditRefresh later relies on both, writing optional
 * cells only when their code is in _allColumns and taking shop data from _shopList.
 * LoadProductList loads local pictures at once and web pictures asynchronously, with
 * wc_DownloadDataCompleted writing the bytes back only into rows still in the grid. Small helpers
 * turn numeric state codes into display text or remark images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using jalrero.MTOrderPrint.DbEntity.Enum;
using jalrero.MTOrderPrint.View.Properties;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Controls;

namespace jalrero.MTOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Completion handler for the picture downloads started in LoadProductList. UserState
        /// carries the grid row that download was started for. Any exception is swallowed, so a
        /// download that fails leaves the picture cell as it was.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // Only a successful, uncancelled result is written, and only to a row still in
                // the grid (another order may have been shown meanwhile).
                var row = e.UserState as DataGridViewRow;
                if (e.Error == null && !e.Cancelled && row != null && row.DataGridView == dgvOrderProduct)
                {
                    // e.Result is the downloaded byte array, the same form the local-file branch
                    // stores in this cell.
                    row.Cells["lblImage"].Value =e.Result;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Rebuilds the product grid for one order, one row per product in list order, and stores
        /// shopId in every row beside the product and order ids. Text cells are filled at once,
        /// while a web picture arrives later, so a row can show its text before its picture. An
        /// empty list leaves the grid empty.
        /// </summary>
        private void LoadProductList(IList<Bill_orderProduct> orderProductList, int shopId)
        {
            int index = -1;
            // Clearing also detaches the old rows, which is why the completion handler drops
            // downloads started for a previously shown order.
            dgvOrderProduct.Rows.Clear();
            foreach (var product in orderProductList)
            {
                // Rows.Add returns the new row's index. It is used to fetch the row.
                index = dgvOrderProduct.Rows.Add();
                var row = dgvOrderProduct.Rows[index];
                row.Height = 40;
                row.Cells["colId"].Value = product.Id;
                row.Cells["colShopId"].Value = shopId;
                row.Cells["bill_orderId"].Value = product.Bill_order_id;

                //根据商品图片里的路径找商品的图片
                if (string.IsNullOrEmpty(product.Photo)==false)
                {
                    //如果是网络图片
                    if (IsWebImage(product.Photo))
                    {
                        // Each web picture gets its own WebClient and handler subscription, so
                        // several downloads can be in flight at once, each carrying its own row.
                        using (var wc = new WebClient())
                        {
                            wc.DownloadDataCompleted += wc_DownloadDataCompleted;
                            // The row is passed as user state so the completion handler can fill
                            // the row that gets the bytes.
                            wc.DownloadDataAsync(new Uri(product.Photo), row);
                        }
                    }
                    else
                    {
                        // The photo field can hold several paths separated by '|'. Only the first
                        // is used, appended directly to the application directory with no
                        // separator added. For "img/a.jpg|img/b.jpg" the file read is
                        // CurrentDomainDirectory + "img/a.jpg". A value starting with '|' has an
                        // empty first part and loads nothing.
                        var temp = product.Photo.Split('|');
                        if (temp.Length > 0 && string.IsNullOrEmpty(temp[0]) == false)
                        {
                            string fileName = AppConfig.CurrentDomainDirectory + temp[0];
                            // A missing file is not an error; the picture cell simply stays empty.
                            if (File.Exists(fileName))
                            {
                                row.Cells["lblImage"].Value = File.ReadAllBytes(fileName);
                            }
                        }
                    }

                   
                }

                // The product fields are stored as they are, with no formatting, so price,
                // quantity, adjustment, total and weight keep their own types in the cells.
                row.Cells["colProductName"].Value = product.Productname;
                row.Cells["colProductShortName"].Value = product.Shorttitle;
                row.Cells["colSellProp"].Value = product.Productsellproperty;
                row.Cells["colProductCode"].Value = product.Outercode;
                row.Cells["colPrice"].Value = product.Price;
                row.Cells["colNums"].Value = product.Nums;
                row.Cells["colPreferential"].Value = product.Adjustfee;
                row.Cells["colTotalPrice"].Value = product.Totalprice;
                row.Cells["colWeight"].Value = product.Weight;

            }

            //取消选中第一行
            if (this.dgvOrderProduct.SelectedRows.Count > 0)
            {
                // Only the first entry of SelectedRows is deselected; if more rows were selected,
                // the others stay selected.
                this.dgvOrderProduct.SelectedRows[0].Selected = false;
            }


        }

        /// <summary>
        /// Maps an appraisal code to display text. Codes 0 to 3 each have their own text, and any
        /// other value takes the default, which returns the same text as 0. For example, 5 yields
        /// the text for 0.
        /// </summary>
        private string GetAppraisestateString(int appraiseState)
        {
            string appRaise = string.Empty;
            switch (appraiseState)
            {
                case 0: appRaise = "双方未评"; break;
                case 1: appRaise = "买家已评"; break;
                case 2: appRaise = "卖家已评"; break;
                case 3: appRaise = "双方已评"; break;
                default: appRaise = "双方未评"; break;
            }
            return appRaise;
        }

        /// <summary>
        /// Maps an order state to the delivery text used in the deliveryState column. Only 1 and 2
        /// produce text. Codes 0, 3, 4 and 5 return an empty string, and values outside 0 to 5
        /// match no case and also return the initial string.Empty.
        /// </summary>
        private string GetSendGoodStateString(int state)
        {

            string sendgoodState = string.Empty;
            switch (state)
            {
                case 0: sendgoodState = ""; break;
                case 1: sendgoodState = "未发货"; break;
                case 2: sendgoodState = "已发货"; break;
                case 3: sendgoodState = ""; break;
                case 4: sendgoodState = ""; break;
                case 5: sendgoodState = ""; break;
            }
            return sendgoodState;
        }

        /// <summary>
        /// Picks the remark flag icon for the colremark cell. The resource suffix does not always
        /// equal the state: 2 uses the _4 image and 4 uses the _2 image. Any value outside 0 to 5
        /// returns null, which leaves the cell without an image.
        /// </summary>
        private Image GetRemarkImageByState(int remarkState)
        {
            Image img = null;
            switch (remarkState)
            {
                case 0: img = Resources.备注_0; break;
                case 1: img = Resources.备注_1; break;
                case 2: img = Resources.备注_4; break;
                case 3: img = Resources.备注_3; break;
                case 4: img = Resources.备注_2; break;
                case 5: img = Resources.备注_5; break;
            }
            return img;
        }


        /// <summary>
        /// 加载订单列表数据表格式
        /// </summary>
        /// <param name="billGridColumnList"></param>
        /// <param name="billColumnList"></param>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            // The shop list is reloaded here and kept in _shopList. BatchEditRefresh reads shop
            // id, name and system data from it, so this method has to run before edits are
            // refreshed.
            _shopList=OrderListPresenter.GetAllShop();

            //清除原保留的列
            if (dgvOrderList.Rows.Count > 0)
            {
                // Existing rows are dropped before the column set changes, so the grid starts
                // empty under the new layout.
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            _allColumns.Clear();
            // The loop walks from the last column down so that RemoveAt does not shift the index
            // of columns still to be checked. Only unfrozen columns are removed; frozen ones are
            // kept across reloads.
            for (int i = dgvOrderList.Columns.Count - 1; i > -1; i--)
            {
                if (dgvOrderList.Columns[i].Frozen == false)
                {
                    dgvOrderList.Columns.RemoveAt(i);
                }
            }
            _allColumns.Clear();
            // Width settings come from billColumnList, matched to each grid column by Columncode.
            // The cast expects that list to be a List<Bill_column> so that Find can be used.
            List<Bill_column> cols = billColumnList as List<Bill_column>;
            Bill_column column = null;
            // If billGridColumnList is empty, only the frozen columns remain and _allColumns stays
            // empty.
            if (billGridColumnList.Count > 0)
            {
                foreach (var billGridColumn in billGridColumnList)
                {
                    // Every configured code is recorded, whether or not a width was found.
                    // BatchEditRefresh uses this set to decide which optional cells exist.
                    _allColumns.Add(billGridColumn.Columncode);

                    column = cols.Find(p => p.Columncode == billGridColumn.Columncode);
                    // A matching setting with a positive width fixes the column width; for
                    // example, Width 120 gives a 120-pixel column. No match, or a width of 0 or
                    // less, leaves the default width. Both branches use automatic sorting and no
                    // auto-sizing.
                    if(column!=null && column.Width>0)
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
                       {
                           Name = billGridColumn.Columncode,
                           HeaderText = billGridColumn.Columnname,
                           Visible=true,
                           AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                           Width=column.Width,
                           SortMode = DataGridViewColumnSortMode.Automatic
                       });
                    }
                    else
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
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
        /// 根据订单ID集合批量删除单行匹配的订单信息
        /// </summary>
        /// <param name="orderIds"></param>
        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            // Matching rows are gathered first and removed in a second loop, because removing rows
            // while enumerating dgvOrderList.Rows would change the collection being enumerated.
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            int id;
            foreach (DataGridViewRow rowIndex in dgvOrderList.Rows) //遍历一个DataGridView中的所有行
            {
                // Each row's order id comes from its colOrderId cell. Ids with no row in the grid
                // are ignored, and an empty orderIds removes nothing.
                id = rowIndex.Cells["colOrderId"].Value.ToInt();
                if (orderIds.Contains(id))
                {
                    rows.Add(rowIndex);
                }
            }
            //遍历待删除的行
            foreach (var dataGridViewRow in rows)
            {
                dgvOrderList.Rows.Remove(dataGridViewRow);
            }
            // Called once, after all removals, so it works on the final row set.
            dgvOrderList.SortRowHeaderIndex();
        }

        /// <summary>
        /// 批量修改订单对应网店的信息
        /// </summary>
        /// <param name="billOrderList"></param>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // The refresh needs List.Find, so a list of another IList type, or null, ends the
            // method without changing any row.
            List<Bill_order> orders = billOrderList as List<Bill_order>;
            if (orders == null) return;

            //遍历订单列表
            Sys_shop shop;
            string remark;
            // Rows are matched to orders by the id in colOrderId. Rows without a matching order
            // keep their values, and orders with no row are ignored.
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                //订单内部ID
                var id = row.Cells["colOrderId"].Value.ToInt();

                var order = orders.Find(p => p.Id == id);
                if (order != null)
                {
                    // The shop is looked up by the order's shop id in _shopList. When none is
                    // found, the system id, system icon and shop name cells keep their old values,
                    // while colOrderShopId is still updated.
                    shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    //修改状态
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    //设置评价状态
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    //买家会员名字
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    //订单备注
                    row.Cells["colremark"].Value =
                        this.GetRemarkImageByState(order.Orderremarkflag);
                    row.Cells["colremark"].ToolTipText = order.Orderremark;
                    if (shop!=null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;
                        row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        row.Cells["colShop"].Value = shop.Name;
                    }
                    //物流单号
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;

                    // Each following cell belongs to a configurable column and is written only
                    // when LoadOrderListGridColumns registered its code. Indexing a cell by a name
                    // the grid lacks would throw.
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
                        // A DateTime left at its default formats as "0001-01-01 00:00:00", which
                        // contains "0001", so an unset print time shows as a blank cell rather
                        // than that date. The other time columns below use the same test.
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // Any nonzero flag counts as printed; only 0 gives the not-printed text.
                        // The two other printed flags below follow the same rule.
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
                        // A logistics type of 1 shows fixed text in place of the logistics number,
                        // whatever Logisticsno holds.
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
                        // Joins the buyer message and order remark with '/' between them. Message
                        // "A" and remark "B" build "A/B/", which is trimmed to "A/B", while remark
                        // "B" alone gives "B". When both are empty, the cell is empty.
                        remark = String.Empty;
                        if (!string.IsNullOrEmpty(order.Buyermessage))
                        {
                            remark = order.Buyermessage + "/";
                        }
                        if (!string.IsNullOrEmpty(order.Orderremark))
                        {
                            remark += order.Orderremark + "/";
                        }
                        if (!string.IsNullOrEmpty(remark))
                        {
                            remark = remark.Trim('/');
                        }
                        row.Cells["buyerMessage"].Value = remark;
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
                        // Both deliveryState and state are derived from order.State, each through
                        // a different mapping.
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
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss"); ;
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

                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }

                    //物流状态           
                    if (_allColumns.Contains("expressState"))
                    {
                        row.Cells["expressState"].Value =LogisticsStateGetter.GetLogisticsStateByInt(order.ExpressState);
                    }

                    //发货单打总单号
                    if (_allColumns.Contains("printNo"))
                    {
                        row.Cells["printNo"].Value = order.Deliveryprintno;
                    }

                    //下载时间
                    if (_allColumns.Contains("downloadTime"))
                    {
                        row.Cells["downloadTime"].Value = order.Downloadtime;
                    }

                    //打印批次号
                    if (_allColumns.Contains("printTimeGroup"))
                    {
                        row.Cells["printTimeGroup"].Value = order.PrintBatchTime;
                    }

                    //所在打印页
                    if (_allColumns.Contains("printPage"))
                    {
                        // The page index is wrapped in fixed text; for example, 3 becomes 第3页.
                        row.Cells["printPage"].Value = "第" + order.PrintPageIndex + "页";
                    }

                    //预计打印次数
                    if (_allColumns.Contains("printCount"))
                    {
                        row.Cells["printCount"].Value = order.PrintCount;
                    }

                    //重量
                    if (_allColumns.Contains("weight"))
                    {                        
                        row.Cells["weight"].Value = order.Weight;
                    }

                    //商家编码
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }

                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }

                    //最晚发货时间
                    if (_allColumns.Contains("lastShipTime"))
                    {
                        row.Cells["lastShipTime"].Value = order.LastShipTime;
                    }

                    // Tag keeps the whole refreshed order object, so code that reads the row's Tag
                    // later gets these new values.
                    row.Tag = order;
                }
            }
            // Deselecting and then reselecting the first selected row changes the selection, so
            // the grid raises SelectionChanged again for the refreshed row. Other selected rows
            // are not touched.
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                var row = dgvOrderList.SelectedRows[0];
                row.Selected = false;
                row.Selected = true;
            }

        }
    }
}
