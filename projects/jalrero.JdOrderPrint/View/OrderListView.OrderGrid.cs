/*
 * Fills and refreshes the order grid `dgvOrderList` from `Bill_order` records, one row per order.
 * `LoadOrderListGridData` clears the grid and rebuilds every row, setting `row.Tag` to the order,
 * adding row colouring and, past a size threshold, offering a batch delete. `BatchEditRefresh`
 * then updates existing rows in place, matching them to a changed list through the order id kept
 * in the hidden `colOrderId` cell. Both methods read the shared fields `_allColumns`, `_shopList`
 * and `_isShowReceiver`, and they write the same optional columns only when `_allColumns` names
 * them. When `_isShowReceiver` is false, receiver name, phone, mobile and street address are shown
 * with characters replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.Enum;
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Drawing;

namespace jalrero.JdOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 成员
        /// <summary>
        /// Rewrites the cells of rows already in the grid from an updated order list, without
        /// adding or removing rows. Unlike the full load, it leaves `colSendGoodsTime`, `colZxcl`
        /// and `isBillOfLoadingPrinted` as they were, and it adds no colouring.
        /// </summary>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // The `as` cast gives null for any `IList` that is not a `List<Bill_order>`, such as
            // an array. In that case the method returns at once and no row is refreshed.
            List<Bill_order> orderList = billOrderList as List<Bill_order>;
            if (orderList == null)
            {
                return;
            }
            // Each grid row is matched independently, so orders in the list that have no row are
            // ignored.
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                // `colOrderId` holds the order id written by `LoadOrderListGridData`, and it is
                // the only key used to pair a row with an order.
                int id = row.Cells["colOrderId"].Value.ToInt();
                // `Find` returns the first order with that id, so if ids repeat, the earlier entry
                // wins. Rows with no matching order are skipped and keep their old values.
                Bill_order order = orderList.Find(p => p.Id == id);
                if (order == null) continue;
                // The shop is looked up by the order's `Shopid`. When no shop matches, the
                // shop-related cells below are not touched, so they keep whatever the row showed
                // before.
                Sys_shop shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                row.Cells["colSate"].Value = order.State;
                row.Cells["isDelete"].Value = order.Isdelete;
                row.Cells["colAppraiseState"].Value = order.Appraisestate;
                row.Cells["colbuyerNick"].Value = order.Buyernick;
                row.Cells["colremark"].ToolTipText = order.Orderremark;
                row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                if (shop != null)
                {
                    row.Cells["colSysId"].Value = shop.Sysid;
                    // Here the system image is written whenever a shop is found. The full load
                    // only writes it when the `colSysType` column is visible.
                    row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                    row.Cells["colShop"].Value = shop.Name;
                }
                row.Cells["collogisticsNo"].Value = order.Logisticsno;
                row.Cells["colOrderShopId"].Value = order.Shopid;
                // Each optional cell is written only if its key is in `_allColumns`. Indexing
                // `row.Cells` by a column name the grid does not have throws `ArgumentException`,
                // so these guards must stay in step with the columns actually created.
                if (_allColumns.Contains("buyerNick")) row.Cells["buyerNick"].Value = order.Buyernick;
                if (_allColumns.Contains("payAcount")) row.Cells["payAcount"].Value = order.Payacount;
                // The date is formatted first, and a result containing "0001" is shown as an empty
                // string. This makes an unset `DateTime.MinValue` (year 0001) display blank
                // instead of "0001-01-01 00:00:00".
                if (_allColumns.Contains("deliveryPrintTime")) row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                // Only 0 maps to the not-printed text; any other value, including 2 or -1, shows
                // as printed.
                if (_allColumns.Contains("isDeliveryPrinted")) row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                if (_allColumns.Contains("logisticsPrintTime")) row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                if (_allColumns.Contains("isLogisticsPrinted")) row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                if (_allColumns.Contains("logisticsPrinter")) row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                if (_allColumns.Contains("logisticsCompany")) row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                if (_allColumns.Contains("logisticsNo"))
                {
                    // A `Logisticstype` of 1 shows fixed text in place of the tracking number,
                    // whatever `Logisticsno` holds.
                    if (order.Logisticstype != 1)
                    {
                        row.Cells["logisticsNo"].Value = order.Logisticsno;
                    }
                    else
                    {
                        row.Cells["logisticsNo"].Value = "无需物流";
                    }
                }
                if (_allColumns.Contains("logisticsType")) row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                if (_allColumns.Contains("shippingType")) row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                // With `_isShowReceiver` false, the name is passed through
                // `ReplaceWithSpecialChar`. The arguments depend on length: (1,1) for names longer
                // than two characters, and (1,0) for names of one or two characters. Null or empty
                // names are written unchanged.
                if (_allColumns.Contains("receiverName"))
                {
                    //不显示收货人敏感信息
                    if (_isShowReceiver)
                    {
                        row.Cells["receiverName"].Value = order.Receivername;
                    }
                    else
                    {
                        string receiverName = order.Receivername;
                        if (!string.IsNullOrEmpty(receiverName))
                        {
                            if (receiverName.Length > 2)
                            {
                                receiverName = receiverName.ReplaceWithSpecialChar(1, 1, '*');
                            }
                            else
                            {
                                receiverName = receiverName.ReplaceWithSpecialChar(1, 0, '*');
                            }
                        }
                        row.Cells["receiverName"].Value = receiverName;
                    }
                }
                if (_allColumns.Contains("receiverPhone"))
                {
                    //不显示收货人敏感信息
                    if (_isShowReceiver)
                    {
                        row.Cells["receiverPhone"].Value = order.Receiverphone;
                    }
                    else
                    {
                        // Phone and mobile use the same `ReplaceWithSpecialChar(3, 1, '*')` call;
                        // null or empty values are left as they are.
                        string receiverPhone = order.Receiverphone;
                        if (!string.IsNullOrEmpty(receiverPhone))
                        {
                            receiverPhone = receiverPhone.ReplaceWithSpecialChar(3, 1, '*');
                        }
                        row.Cells["receiverPhone"].Value = receiverPhone;
                    }
                }
                if (_allColumns.Contains("receiverMobile"))
                {
                    //不显示收货人敏感信息
                    if (_isShowReceiver)
                    {
                        row.Cells["receiverMobile"].Value = order.Receivermobile;
                    }
                    else
                    {
                        string receiverMobile = order.Receivermobile;
                        if (!string.IsNullOrEmpty(receiverMobile))
                        {
                            receiverMobile = receiverMobile.ReplaceWithSpecialChar(3, 1, '*');
                        }
                        row.Cells["receiverMobile"].Value = receiverMobile;
                    }
                }
                // The street address is replaced character by character whatever `_isShowReceiver`
                // holds, so this column never shows the raw address.
                if (_allColumns.Contains("receiverStreetAddress"))
                {
                    string revStreetAdd = order.Receiverstreetaddress;
                    if (!string.IsNullOrEmpty(revStreetAdd))
                    {
                        // `foreach` enumerates the string as it was when the loop began, so
                        // reassigning `revStreetAdd` inside does not disturb the loop. Each hit
                        // replaces every occurrence of that character.
                        foreach (var letter in revStreetAdd)
                        {
                            // Any character for which `char.IsNumber`, `IsLower` or `IsUpper` is
                            // true, plus the three listed Chinese characters, becomes '*'. For
                            // example, "A12" becomes "***", while other Chinese characters are
                            // kept.
                            if (char.IsNumber(letter) || char.IsLower(letter) || char.IsUpper(letter) || letter.ToString() == "村" || letter.ToString() == "镇" || letter.ToString() == "号")
                            {
                                revStreetAdd = revStreetAdd.Replace(letter, '*');

                            }
                        }
                    }
                    row.Cells["receiverStreetAddress"].Value = revStreetAdd;
                }
                if (_allColumns.Contains("receiverDistrict")) row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                if (_allColumns.Contains("receiverZip")) row.Cells["receiverZip"].Value = order.Receiverzip;
                if (_allColumns.Contains("orderRemark")) row.Cells["orderRemark"].Value = order.Orderremark;
                if (_allColumns.Contains("buyerMessage")) row.Cells["buyerMessage"].Value = order.Buyermessage;
                if (_allColumns.Contains("salerCustom1")) row.Cells["salerCustom1"].Value = order.Salercustom1;
                if (_allColumns.Contains("refundState")) row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                if (_allColumns.Contains("deliveryState")) row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                if (_allColumns.Contains("state")) row.Cells["state"].Value = OrderStateGetter.GetOrderStateByState(order.State);
                if (_allColumns.Contains("payAcountType")) row.Cells["payAcountType"].Value = order.Payacounttype;
                if (_allColumns.Contains("tradeCode")) row.Cells["tradeCode"].Value = order.Tradecode;
                if (_allColumns.Contains("receiptTime")) row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                if (_allColumns.Contains("payTime")) row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                // This uses `IndexOf(...) >= 0` where the other date columns use `Contains`; both
                // blank a value whose formatted text has "0001" in it.
                if (_allColumns.Contains("deliveryTime")) row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").IndexOf("0001") >= 0 ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                if (_allColumns.Contains("totalFee")) row.Cells["totalFee"].Value = order.Totalfee;
                if (_allColumns.Contains("postFee")) row.Cells["postFee"].Value = order.Postfee;
                if (_allColumns.Contains("payment")) row.Cells["payment"].Value = order.Payment;
                if (_allColumns.Contains("nums")) row.Cells["nums"].Value = order.Nums;
                if (_allColumns.Contains("orderCode")) row.Cells["orderCode"].Value = order.Ordercode;
                if (_allColumns.Contains("outerCode")) row.Cells["outerCode"].Value = order.Outercode;
                if (_allColumns.Contains("productName")) row.Cells["productName"].Value = order.Productname;
                if (_allColumns.Contains("TradeTime")) row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                if (_allColumns.Contains("discountPrice")) row.Cells["discountPrice"].Value = order.CouponPrice;
                if (_allColumns.Contains("discountInfo")) row.Cells["discountInfo"].Value = order.OtherCouponPrice;
                if (_allColumns.Contains("orderType")) row.Cells["orderType"].Value = order.OrderTypeName;
                if (_allColumns.Contains("printCode")) row.Cells["printCode"].Value = order.Deliveryprintno;
                if (_allColumns.Contains("sendTime")) row.Cells["sendTime"].Value = order.DeliveryType;
                // An `Invoicerequirement` of exactly "0" shows "否". Any other string, including
                // null or empty, shows "是".
                if (_allColumns.Contains("printInvoice")) if (order.Invoicerequirement == "0") { row.Cells["printInvoice"].Value = "否"; } else { row.Cells["printInvoice"].Value = "是"; }
                if (_allColumns.Contains("productSellPropertys")) row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                if (_allColumns.Contains("InvoiceContent")) row.Cells["InvoiceContent"].Value = order.Invoiceinformation;
                if (_allColumns.Contains("InvoiceInfo")) row.Cells["InvoiceInfo"].Value = order.Buyerselectedinvoicecategory;
                // Only `IsInvoicePrinted == 1` counts as printed here, which is the reverse of the
                // delivery and logistics checks, where only 0 counts as not printed.
                if (_allColumns.Contains("isInvoicePrinted")) if (order.IsInvoicePrinted == 1) { row.Cells["isInvoicePrinted"].Value = "已打印"; } else { row.Cells["isInvoicePrinted"].Value = "未打印"; }
                if (_allColumns.Contains("printCount")) row.Cells["printCount"].Value = order.PrintCount;
                if (_allColumns.Contains("jps"))
                {
                    // Both branches set the same tooltip text; only the cell value depends on
                    // whether `Shippingtype` equals 1.
                    if (order.Shippingtype == 1)
                    {
                        row.Cells["jps"].Value = "是";
                        row.Cells["jps"].ToolTipText = "先试后付订单，用户收货不用付款，试用7天满意线上付款";
                    }
                    else
                    {
                        row.Cells["jps"].Value = "否";
                        row.Cells["jps"].ToolTipText = "先试后付订单，用户收货不用付款，试用7天满意线上付款";
                    }
                }
                // The tag is replaced with the new order object, so code that later reads
                // `row.Tag` sees the refreshed data rather than the object from the original load.
                row.Tag = order;
            }
            // Turning the first selected row's `Selected` off and back on raises the grid's
            // selection-change handling again, so handlers tied to the current selection run with
            // the updated tag.
            if (dgvOrderList.SelectedRows.Count >0)
            {
                DataGridViewRow selectRow = dgvOrderList.SelectedRows[0];
                selectRow.Selected = false;
                selectRow.Selected = true;

            }
        }
        /// <summary>
        /// Rebuilds the whole grid from `billOrderList` in list order. If the list is empty, the
        /// grid is just cleared: the detail controls, buttons and size prompt are left untouched.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            // Clearing drops every existing row and its tag before the new rows are added.
            dgvOrderList.Rows.Clear();
            // `colSysType` is hidden on every load, so the visibility check further down is false
            // during this method.
            dgvOrderList.Columns["colSysType"].Visible = false;
            int rowindex = 0;
            if (billOrderList.Count > 0)
            {
                // `_orderCount` is updated only when `cmbUnite` is at index 1. For any other index
                // it keeps its previous value.
                if (cmbUnite.SelectedIndex == 1)
                {
                    _orderCount= billOrderList.Count;
                }
                DisableOrEnableDetailControls(true);
                foreach (Bill_order order in billOrderList)
                {
                    // `Rows.Add()` returns the index of the new empty row, and that index is used
                    // to fetch the row and fill it.
                    rowindex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowindex];
                    row.Tag = order;
                    Sys_shop shop = (_shopList as List<Sys_shop>)
                        .Find(p => p.Id == order.Shopid);

                    #region 为了区分不同的订单
                    // The base back colours of the first two rows are recorded before any
                    // state-based colouring in this loop changes them.
                    if (rowindex == 0)
                    {
                        //设置第一行的本身颜色
                        defaultColorForFirst = row.DefaultCellStyle.BackColor;
                    }
                    else if (rowindex == 1)
                    {
                        //设置第二行的本身颜色
                        defaultColorForSecond = row.DefaultCellStyle.BackColor;
                    }
                    // Deleted orders are greyed only when the state combo's selected value is the
                    // string "-1". A null `SelectedValue` would throw on `ToString()` here.
                    if (order.Isdelete == 1 && cmbOrderState.SelectedValue.ToString() == "-1")
                    {
                        row.DefaultCellStyle.BackColor = Color.LightGray;
                    }
                    #endregion


                    // The order id written here is the key `BatchEditRefresh` uses to find this
                    // row again.
                    row.Cells["colOrderId"].Value = order.Id;
                    if (shop != null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;
                        if (dgvOrderList.Columns["colSysType"].Visible)
                        {
                            row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        }
                        row.Cells["colShop"].Value = shop.Name;
                    }
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    row.Cells["colremark"].ToolTipText = order.Orderremark;
                    row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // `colSendGoodsTime` is filled from `OutBoundDate` using the same "0001"
                    // blanking rule as the other dates.
                    row.Cells["colSendGoodsTime"].Value = order.OutBoundDate.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.OutBoundDate.ToString("yyyy-MM-dd HH:mm:ss");
                    // Every row gets the same fixed text in `colZxcl`.
                    row.Cells["colZxcl"].Value = "订单详情";
                    if (_allColumns.Contains("buyerNick")) row.Cells["buyerNick"].Value = order.Buyernick;
                    if (_allColumns.Contains("receiverName"))
                    {
                        //不显示收货人敏感信息
                        if (_isShowReceiver)
                        {
                            row.Cells["receiverName"].Value = order.Receivername;
                        }
                        else
                        {
                            string receiverName = order.Receivername;
                            if (!string.IsNullOrEmpty(receiverName))
                            {
                                if (receiverName.Length > 2)
                                {
                                    receiverName = receiverName.ReplaceWithSpecialChar(1, 1, '*');
                                }
                                else
                                {
                                    receiverName = receiverName.ReplaceWithSpecialChar(1, 0, '*');
                                }
                            }
                            row.Cells["receiverName"].Value = receiverName;
                        }
                    }
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        //不显示收货人敏感信息
                        if (_isShowReceiver)
                        {
                            row.Cells["receiverPhone"].Value = order.Receiverphone;
                        }
                        else
                        {
                            string receiverPhone = order.Receiverphone;
                            if (!string.IsNullOrEmpty(receiverPhone))
                            {
                                receiverPhone = receiverPhone.ReplaceWithSpecialChar(3, 1, '*');
                            }
                            row.Cells["receiverPhone"].Value = receiverPhone;
                        }
                    }
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        //不显示收货人敏感信息
                        if (_isShowReceiver)
                        {
                            row.Cells["receiverMobile"].Value = order.Receivermobile;
                        }
                        else
                        {
                            string receiverMobile = order.Receivermobile;
                            if (!string.IsNullOrEmpty(receiverMobile))
                            {
                                receiverMobile = receiverMobile.ReplaceWithSpecialChar(3, 1, '*');
                            }
                            row.Cells["receiverMobile"].Value = receiverMobile;
                        }
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        string revStreetAdd = order.Receiverstreetaddress;
                        if (!string.IsNullOrEmpty(revStreetAdd))
                        {
                            foreach (var letter in revStreetAdd)
                            {
                                if (char.IsNumber(letter) || char.IsLower(letter) || char.IsUpper(letter) || letter.ToString() == "村" || letter.ToString() == "镇" || letter.ToString() == "号")
                                {
                                    revStreetAdd = revStreetAdd.Replace(letter, '*');

                                }
                            }
                        }
                        row.Cells["receiverStreetAddress"].Value = revStreetAdd;
                        // The remote-area check is given the original `Receiverstreetaddress`, not
                        // the masked text, so masking does not change which addresses are matched.
                        // A match paints the cell white on red.
                        if (AreaCheck.CheckRemoteArea(_highLight, "", _specialAddress, _remoteAreaList, order.Receiverstreetaddress))
                        {
                            row.Cells["receiverStreetAddress"].Style.ForeColor = Color.White;
                            row.Cells["receiverStreetAddress"].Style.BackColor = Color.Red;
                        }
                    }
                    if (_allColumns.Contains("payAcount")) row.Cells["payAcount"].Value = order.Payacount;
                    if (_allColumns.Contains("deliveryPrintTime")) row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                   
                    if (_allColumns.Contains("isDeliveryPrinted")) row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    // `isBillOfLoadingPrinted` is filled only here; `BatchEditRefresh` does not
                    // update it.
                    if (_allColumns.Contains("isBillOfLoadingPrinted")) row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    if (_allColumns.Contains("logisticsPrintTime")) row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    if (_allColumns.Contains("isLogisticsPrinted")) row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    if (_allColumns.Contains("logisticsPrinter")) row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    if (_allColumns.Contains("logisticsCompany")) row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        if (order.Logisticstype != 1)
                        {
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            row.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (_allColumns.Contains("logisticsType")) row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    if (_allColumns.Contains("shippingType")) row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);


                    //区分不同类型的搜索
                    if (cmbSearchCondition.SelectedIndex != 0 && _allColumns.Contains("receiverName"))
                    {
                        // This cell is coloured only when the receiverName column is present and
                        // any non-first search condition is selected.
                        row.Cells["receiverName"].Style.BackColor = Color.FromArgb(187, 227, 116);
                    }
                    if (_allColumns.Contains("receiverDistrict")) row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    if (_allColumns.Contains("receiverZip")) row.Cells["receiverZip"].Value = order.Receiverzip;
                    if (_allColumns.Contains("orderRemark")) row.Cells["orderRemark"].Value = order.Orderremark;
                    if (_allColumns.Contains("buyerMessage")) row.Cells["buyerMessage"].Value = order.Buyermessage;
                    if (_allColumns.Contains("salerCustom1")) row.Cells["salerCustom1"].Value = order.Salercustom1;
                    if (_allColumns.Contains("refundState")) row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    if (_allColumns.Contains("deliveryState")) row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    if (_allColumns.Contains("state")) row.Cells["state"].Value = OrderStateGetter.GetOrderStateByState(order.State);
                    //设置已打印和未打印颜色
                    if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 1)
                    {
                        string setColorType = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                        // "ALL" colours the whole row: (241,186,186) when `Islogisticsprinted` is
                        // 0, otherwise (187,227,116).
                        if (setColorType == "ALL")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                row.DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (setColorType == "SingleFirst")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                row.Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (setColorType == "SinglePrint" || string.IsNullOrEmpty(setColorType))
                        {
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                        }
                    }
                    if (_allColumns.Contains("payAcountType")) row.Cells["payAcountType"].Value = order.Payacounttype;
                    if (_allColumns.Contains("tradeCode")) row.Cells["tradeCode"].Value = order.Tradecode;
                    if (_allColumns.Contains("receiptTime")) row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    if (_allColumns.Contains("payTime")) row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    if (_allColumns.Contains("deliveryTime")) row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").IndexOf("0001") >= 0 ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    if (_allColumns.Contains("totalFee")) row.Cells["totalFee"].Value = order.Totalfee;
                    if (_allColumns.Contains("postFee")) row.Cells["postFee"].Value = order.Postfee;
                    if (_allColumns.Contains("payment")) row.Cells["payment"].Value = order.Payment;
                    if (_allColumns.Contains("nums")) row.Cells["nums"].Value = order.Nums;
                    if (_allColumns.Contains("orderCode")) row.Cells["orderCode"].Value = order.Ordercode;
                    if (_allColumns.Contains("outerCode")) row.Cells["outerCode"].Value = order.Outercode;
                    if (_allColumns.Contains("productName")) row.Cells["productName"].Value = order.Productname;
                    if (_allColumns.Contains("TradeTime")) row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    if (_allColumns.Contains("discountPrice")) row.Cells["discountPrice"].Value = order.CouponPrice;
                    if (_allColumns.Contains("discountInfo")) row.Cells["discountInfo"].Value = order.OtherCouponPrice;
                    if (_allColumns.Contains("orderType"))
                    {
                        row.Cells["orderType"].Value = order.OrderTypeName;
                        #region
                        // This row colour is set after the print-status and deleted-order colours,
                        // so for a matching `OrderTypeName` it overrides them on the row's default
                        // style. Cell-level styles set earlier still show over it.
                        if (order.OrderTypeName == "京仓订单")
                        {
                            row.DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                        }
                        #endregion
                    }
                    if (_allColumns.Contains("printCode")) row.Cells["printCode"].Value = order.Deliveryprintno;
                    if (_allColumns.Contains("sendTime")) row.Cells["sendTime"].Value = order.DeliveryType;
                    if (_allColumns.Contains("printInvoice")) if (order.Invoicerequirement == "0") { row.Cells["printInvoice"].Value = "否"; } else { row.Cells["printInvoice"].Value = "是"; }
                    if (_allColumns.Contains("productSellPropertys")) row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    if (_allColumns.Contains("InvoiceContent")) row.Cells["InvoiceContent"].Value = order.Invoiceinformation;
                    if (_allColumns.Contains("InvoiceInfo")) row.Cells["InvoiceInfo"].Value = order.Buyerselectedinvoicecategory;
                    if (_allColumns.Contains("isInvoicePrinted")) if (order.IsInvoicePrinted == 1) { row.Cells["isInvoicePrinted"].Value = "已打印"; } else { row.Cells["isInvoicePrinted"].Value = "未打印"; }
                    if (_allColumns.Contains("printCount")) row.Cells["printCount"].Value = order.PrintCount;
                    if (_allColumns.Contains("jps"))
                    {
                        if (order.Shippingtype == 1)
                        {
                            row.Cells["jps"].Value = "是";
                            row.Cells["jps"].ToolTipText = "先试后付订单，用户收货不用付款，试用7天满意线上付款";
                        }
                        else
                        {
                            row.Cells["jps"].Value = "否";
                            row.Cells["jps"].ToolTipText = "先试后付订单，用户收货不用付款，试用7天满意线上付款";
                        }
                    }
                }
                // This runs once, after all rows have been added.
                dgvOrderList.SortRowHeaderIndex();
                // Row 0 is deselected after loading. The buttons below are enabled only if some
                // other row is still selected.
                dgvOrderList.Rows[0].Selected = false;
                if (dgvOrderList.SelectedRows.Count>0)
                {
                    btnRedownloadOrder.Enabled = true;
                    btnSave.Enabled = true;
                }
                else
                {
                    btnRedownloadOrder.Enabled = false;
                    btnSave.Enabled = false;
                }
                // Once the grid holds 20000 or more rows, the user is asked whether to delete old
                // data. Answering yes passes the shop id from `cmbShop` to
                // `OrderListPresenter.OnBatchDeleteOrderList`; answering no leaves all rows
                // loaded.
                if (dgvOrderList.Rows.Count >= 20000)
                {
                    if (XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", "提示", MessageBoxButtons.YesNo,
                             MessageBoxIcon.Information)
                           .Equals(DialogResult.Yes))
                    {
                        int shopId = cmbShop.SelectedValue.ToInt();
                        OrderListPresenter.OnBatchDeleteOrderList(shopId);
                    }
                }
            }
        }
        #endregion
    }
}
