/*
 * Fills the order grid from Bill_order records and keeps it in step with later edits.
 * LoadOrderListGridData clears the grid and builds one row per order. BatchEditRefresh changes
 * only rows already in the grid, matched by the id in the colOrderId cell, so it has nothing to
 * update until a load has run. Both write the same fixed helper cells and then each optional
 * column that is listed in _allColumns. Shop details come from _shopList, and each row's Tag holds
 * its order. Phone numbers, mobile numbers, names and street addresses are masked with '*' before
 * display.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using jalrero.KSOrderPrint.DbEntity.Enum;
using jalrero.KSOrderPrint.View.Order.ChildView;
using jalrero.KSOrderPrint.View.Util;
using NPOI.HSSF.UserModel;
using jalrero.KSOrderPrint.View.Common;
using jalrero.KSOrderPrint.DbEntity.Merge;
using NPOI.HPSF;
using NPOI.SS.UserModel;

namespace jalrero.KSOrderPrint.View
{
    /// <summary>
    /// 订单列表视图
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        #region 公共函数

        /// <summary>
        /// 加载订单数据,用于批量修改后刷新
        /// </summary>
        /// <param name="billOrderList"></param>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // The cast only succeeds for a List<Bill_order>, because the lookup below uses
            // List.Find. A null list, an array or any other IList implementation gives null here.
            var tempBillOrderList = billOrderList as List<Bill_order>;
            if (tempBillOrderList == null)
            {
                // When the cast fails the method returns without touching any row.
                return;
            }

            //加载数据
            foreach (DataGridViewRow newRow in dgvOrderList.Rows)
            {
                // This reads the order id back from the hidden id cell that LoadOrderListGridData
                // wrote. That cell is the only link between a grid row and the edited orders.
                var orderId = DataConvert.ToInt(newRow.Cells["colOrderId"].Value);
                // This is a linear search for each row, so the cost grows with rows times orders.
                // Rows with no matching order in the list keep their old values and their old Tag.
                var order = tempBillOrderList.Find(p => p.Id == orderId);
                if (order != null)
                {
                    // The shop is looked up again from _shopList so that an order moved to another
                    // shop shows the new system id, icon and shop name. If no shop matches, the
                    // three shop cells keep their previous values.
                    var shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    newRow.Cells["colSate"].Value = order.State;
                    newRow.Cells["isDelete"].Value = order.Isdelete;                                        
                    newRow.Cells["colAppraiseState"].Value = order.Appraisestate;
                    newRow.Cells["colbuyerNick"].Value = order.Buyernick;
                    // Unlike the full load, this refresh writes the remark image and system icon
                    // whether or not those columns are visible. It also leaves colOrderId,
                    // colSendGoodsTime, colZxcl and every row colour as they were.
                    newRow.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                    newRow.Cells["colremark"].ToolTipText = order.Orderremark;
                    if (shop != null)
                    {
                        newRow.Cells["colSysId"].Value = shop.Sysid;
                        newRow.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        newRow.Cells["colShop"].Value = shop.Name;
                    }
                    newRow.Cells["collogisticsNo"].Value = order.Logisticsno;
                    newRow.Cells["colOrderShopId"].Value = order.Shopid;

                    if (_allColumns.Contains("buyerNick"))
                    {
                        newRow.Cells["buyerNick"].Value = order.Buyernick;
                    }

                    if (_allColumns.Contains("receiverPhone"))
                    {
                        var receiverPhone = order.Receiverphone;
                        // With 4 and 4, only the characters between the first four and the last
                        // four are masked. For example, "abcdefghijk" (11 characters) becomes
                        // "abcd***hijk". A value of eight characters or fewer is returned
                        // unmasked.
                        receiverPhone = ReplaceWithSpecialChar(receiverPhone, 4, 4, '*');
                        newRow.Cells["receiverPhone"].Value = receiverPhone;
                    }

                    if (_allColumns.Contains("receiverMobile"))
                    {
                        var receiverMobile = order.Receivermobile;
                        receiverMobile = ReplaceWithSpecialChar(receiverMobile, 4, 4, '*');
                        newRow.Cells["receiverMobile"].Value = receiverMobile;
                    }

                    if (_allColumns.Contains("payAcount"))
                    {
                        newRow.Cells["payAcount"].Value = order.Payacount;
                    }
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        // A DateTime left at its default formats with the year 0001. The check on
                        // that text turns such a time into an empty cell rather than a meaningless
                        // date. The same test is used for each time column below.
                        newRow.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // The print flag is an int. Zero displays as not printed, and any other
                        // value displays as printed.
                        newRow.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        newRow.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        newRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        newRow.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        newRow.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        newRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // A logistics type of 1 shows a fixed "no logistics needed" text instead
                        // of the tracking number.
                        if (order.Logisticstype != 1)
                        {
                            newRow.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            newRow.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        var receiverStreetAddress = order.Receiverstreetaddress;
                        // The loop walks the original string even while the variable is
                        // reassigned, because foreach keeps the string it started with. Each
                        // Replace masks every occurrence of that character at once, so repeated
                        // characters are simply replaced again with no change.
                        foreach (var c in receiverStreetAddress)
                        {
                            // Digits and cased letters are masked. Caseless characters, such as
                            // CJK ideographs, pass IsLower and IsUpper unmatched, so only those
                            // whose codes appear in this list are masked. For example, "Room 12B"
                            // becomes "**** ***", with the space kept.
                            if (Char.IsNumber(c) || Char.IsLower(c) || Char.IsUpper(c) || c == 19968 || c == 20108
                                || c == 19977 || c == 22235 || c == 20116 || c == 20845 || c == 19971 || c == 20843 ||
                                c == 20061 || c == 21313 || c == 38646)
                            {
                                receiverStreetAddress = receiverStreetAddress.Replace(c, '*');
                            }
                        }
                        newRow.Cells["receiverStreetAddress"].Value = receiverStreetAddress;
                    }

                    if (_allColumns.Contains("logisticsType"))
                    {
                        newRow.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        newRow.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }
                    if (_allColumns.Contains("receiverName"))
                    {
                        var receiverName = order.Receivername;
                        // Names longer than two characters keep their first and last character, so
                        // "ABCD" becomes "A**D". Shorter names keep only the first character, so
                        // "AB" becomes "A*". A one-character name "A" takes the append branch in
                        // ReplaceWithSpecialChar and also becomes "A*".
                        if (receiverName.Length > 2)
                        {
                            receiverName = ReplaceWithSpecialChar(receiverName, 1, 1, '*');
                        }
                        else
                        {
                            receiverName = ReplaceWithSpecialChar(receiverName, 1, 0, '*');
                        }
                        newRow.Cells["receiverName"].Value = receiverName;
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        newRow.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        newRow.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        newRow.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        // The message cell joins the buyer message and the order remark with "/"
                        // when both exist, and shows whichever one is present otherwise. Unlike
                        // the full load, this cell is not reset first, so when both are empty it
                        // keeps its earlier text.
                        if (!string.IsNullOrEmpty(order.Buyermessage))
                        {
                            newRow.Cells["buyerMessage"].Value = order.Buyermessage;
                            if (!string.IsNullOrEmpty(order.Orderremark))
                            {
                                newRow.Cells["buyerMessage"].Value = order.Buyermessage + "/" + order.Orderremark;
                            }
                        }
                        else if (!string.IsNullOrEmpty(order.Orderremark))
                        {
                            newRow.Cells["buyerMessage"].Value = order.Orderremark;
                        }
                    }
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        newRow.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    if (_allColumns.Contains("refundState"))
                    {
                        newRow.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        newRow.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        newRow.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }

                    if (_allColumns.Contains("state"))
                    {
                        newRow.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        newRow.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        newRow.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        newRow.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        newRow.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        newRow.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        newRow.Cells["totalFee"].Value = order.Totalfee;
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        newRow.Cells["postFee"].Value = order.Postfee;
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        newRow.Cells["payment"].Value = order.Payment;
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        newRow.Cells["nums"].Value = order.Nums;
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        newRow.Cells["orderCode"].Value = order.Ordercode;
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        newRow.Cells["outerCode"].Value = order.Outercode;
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        newRow.Cells["productName"].Value = order.Productname;
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        newRow.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("ppcod"))
                    {
                        newRow.Cells["ppcod"].Value = order.PPCod;
                    }
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        newRow.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                    if (_allColumns.Contains("printCount"))
                    {
                        newRow.Cells["printCount"].Value = order.PrintCount;
                    }
                    // The Tag is replaced with the edited order, so code that reads the row's Tag
                    // sees the refreshed data.
                    newRow.Tag = order;
                }
            }           
            //设置默认行选中，否则下一行自动选中，会影响点击查询的按钮
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                // Only the first selected row is toggled off and back on. Any other selected rows
                // are left as they are.
                var selectedRow = this.dgvOrderList.SelectedRows[0];
                selectedRow.Selected = false;
                selectedRow.Selected = true;
            }
        }

        /// <summary>
        /// 替换字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startLen"></param>
        /// <param name="endLen"></param>
        /// <param name="specialChar"></param>
        /// <returns></returns>
        private static string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            try
            {
                // Null and empty values skip all masking. Null comes back as null, and an empty
                // string comes back empty.
                if (!string.IsNullOrEmpty(value))
                {
                    // A value that already holds '*' is treated as masked and is returned
                    // unchanged. This keeps a second pass from masking it again.
                    if (!value.Contains("*"))
                    {
                        // A one-character value has no middle to hide, so a single '*' is appended
                        // instead. For example, "A" becomes "A*".
                        if (value.Length > 1)
                        {
                            // This is the number of characters left between the kept prefix and
                            // the kept suffix. A negative result means the value is too short to
                            // keep both ends, and it is left as is.
                            int len = value.Length - startLen - endLen;
                            if (len >= 0)
                            {
                                // The masked middle starts at startLen and is len characters long.
                                // For example, with "abcdefghijk", 4 and 4, this is "efg".
                                string temValue = value.Substring(startLen, len);
                                string nameStar = string.Empty;

                                for (int i = 0; i < temValue.Length; i++)
                                {
                                    nameStar += specialChar.ToString();
                                }
                                // When len is 0 there is nothing to mask, and the value is
                                // returned unchanged. For example, an eight-character value with 4
                                // and 4 stays as it is.
                                if (temValue.Length > 0)
                                {
                                    // Only the middle part at startLen is masked.
                                    value = value.Substring(0, startLen) + nameStar + value.Substring(startLen + temValue.Length);
                                }
                            }
                        }
                        else
                        {
                            value += "*";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during masking is logged, and the method still returns the value
                // as it stood at that point instead of throwing.
                Log.WriteLog("转换字符*失败，原因：" + ex);
            }
            // Apostrophes are stripped from every non-null result, whether or not any masking
            // happened.
            return value == null ? null : value.Replace("'", "");
        }

        /// <summary>
        /// 加载订单数据
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            //删除所有行
            if (dgvOrderList.Rows.Count > 0)
            {
                // Every existing row is discarded, so all row Tags, colours and cell styles from
                // the previous load are lost. A forced garbage collection follows the clear.
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }

            //隐藏系统列和备注列
            dgvOrderList.Columns["colremark"].Visible = false;
            // The system icon and remark image columns are hidden on each load. The payment
            // account type, trade code and payment account columns are hidden too when they exist.
            // Their cells are still filled below, so showing the columns again displays the data.
            dgvOrderList.Columns["colSysType"].Visible = false;
            if (_allColumns.Contains("payAcountType"))
            {
                dgvOrderList.Columns["payAcountType"].Visible = false;
            }
            if (_allColumns.Contains("tradeCode"))
            {
                dgvOrderList.Columns["tradeCode"].Visible = false;
            }
            if (_allColumns.Contains("payAcount"))
            {
                dgvOrderList.Columns["payAcount"].Visible = false;
            }

            //加载数据
            sortingBillOrderList = billOrderList;
            // For an empty list the grid stays empty, and detail controls, buttons and the
            // large-data prompt are all left untouched.
            if (sortingBillOrderList.Count > 0)
            {
                //设置详情可用状态
                DisableOrEnableDetailControls(true);

                int i = 0;
                foreach (var order in sortingBillOrderList)
                {
                    // Rows.Add returns the index of the new row, which serves both as the row
                    // handle and as the first/second row test below.
                    i = this.dgvOrderList.Rows.Add();
                    var row = dgvOrderList.Rows[i];
                    row.Tag = order;
                    var shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    if (i == 0)
                    {
                        // The default back colours of rows 0 and 1 are captured before this method
                        // recolours any row. They are stored in fields outside this method.
                        defaultColorForFirst = row.DefaultCellStyle.BackColor;
                    }
                    else if (i == 1)
                    {
                        defaultColorForSecond = row.DefaultCellStyle.BackColor;
                    }
                    //已删除订单，设置为灰色

                    if (order.Isdelete == 1 && cmbOrderState.SelectedValue.ToString() == "-1")
                    {
                        // Deleted orders are greyed only when the state filter value is "-1". That
                        // filter can never equal 3 at the same time, so this grey and the
                        // print-status colouring below never both apply to a row.
                        row.DefaultCellStyle.BackColor = Color.LightGray; 
                    }

                    //加载默认列                                   
                    row.Cells["colOrderId"].Value = order.Id;
                    // If no shop matches, the system id and shop name cells stay empty for this
                    // row.
                    if (shop != null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;
                        if (this.dgvOrderList.Columns["colSysType"].Visible)
                        {
                            row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        }
                        row.Cells["colShop"].Value = shop.Name;
                    }
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;                                        
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;                    
                    if (this.dgvOrderList.Columns["colremark"].Visible)
                    {
                        row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);                    
                        row.Cells["colremark"].ToolTipText = order.Orderremark;                        
                    }
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // colSendGoodsTime always receives the delivery time, whether or not the
                    // optional deliveryTime column exists.
                    row.Cells["colSendGoodsTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    // Every row gets the same fixed "online processing" text in this column.
                    row.Cells["colZxcl"].Value = "在线处理";

                    //加载其他列数据,有则写无则跳过
                    //买家昵称
                    if (_allColumns.Contains("buyerNick"))
                    {
                        row.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    //收件人电话
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        var receiverPhone = order.Receiverphone;
                        receiverPhone = ReplaceWithSpecialChar(receiverPhone, 4, 4, '*');
                        row.Cells["receiverPhone"].Value = receiverPhone;
                    }
                    //收件人移动电话                    
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        var receiverMobile = order.Receivermobile;
                        receiverMobile = ReplaceWithSpecialChar(receiverMobile, 4, 4, '*');
                        row.Cells["receiverMobile"].Value = receiverMobile;
                    }

                    //支付账户
                    if (_allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = order.Payacount;
                    }
                    //发货单打印时间
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //发货单打印状态
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }

                    //装箱单打印状态
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }

                    //物流单打印时间
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //物流单打印状态
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }

                    //物流单打印机
                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    //物流公司
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    //物流单号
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
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        var receiverStreetAddress = order.Receiverstreetaddress;
                        // This masks the same characters as in BatchEditRefresh, so a refreshed
                        // row displays the address exactly as a freshly loaded one.
                        foreach (var c in receiverStreetAddress)
                        {
                            if (Char.IsNumber(c) || Char.IsLower(c) || Char.IsUpper(c) || c == 19968 || c == 20108
                                || c == 19977 || c == 22235 || c == 20116 || c == 20845 || c == 19971 || c == 20843 ||
                                c == 20061 || c == 21313 || c == 38646)
                            {
                                receiverStreetAddress = receiverStreetAddress.Replace(c, '*');
                            }
                        }
                        row.Cells["receiverStreetAddress"].Value = receiverStreetAddress;
                    }
                    //物流类型
                    if (_allColumns.Contains("logisticsType"))
                    {
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    //配送方式
                    if (_allColumns.Contains("shippingType"))
                    {
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }

                    //收件人姓名
                    if (_allColumns.Contains("receiverName"))
                    {
                        var receiverName = order.Receivername;
                        // Receiver names use the same masking rule as in BatchEditRefresh, so a
                        // refresh never changes how a name looks.
                        if (receiverName.Length > 2)
                        {
                            receiverName = ReplaceWithSpecialChar(receiverName, 1, 1, '*');
                        }
                        else
                        {
                            receiverName = ReplaceWithSpecialChar(receiverName, 1, 0, '*');
                        }

                        row.Cells["receiverName"].Value = receiverName;
                    }
                    // This highlight runs outside the receiverName column check. It applies only
                    // when that column exists and the search condition is not at index 0.
                    if (this.cmbSearchCondition.SelectedIndex != 0 && _allColumns.Contains("receiverName"))
                    {
                        // This cell highlight uses the same green as the printed colour below.
                        // When print-status colouring also applies, the whole-row colour is set
                        // later, but this cell's own style still wins for its cell.
                        row.Cells["receiverName"].Style.BackColor = Color.FromArgb(187, 227, 116);
                    }

                    //收件人区县
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    //收件人邮编
                    if (_allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    //卖家订单备注
                    if (_allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = order.Orderremark;
                    }

                    //买家留言
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        // The cell is cleared first, so an order with neither a buyer message nor
                        // a remark shows an empty cell.
                        row.Cells["buyerMessage"].Value = "";
                        if (!string.IsNullOrEmpty(order.Buyermessage))
                        {
                            row.Cells["buyerMessage"].Value = order.Buyermessage;
                            if (!string.IsNullOrEmpty(order.Orderremark))
                            {
                                row.Cells["buyerMessage"].Value = order.Buyermessage + "/" + order.Orderremark;
                            }
                        }
                        else if (!string.IsNullOrEmpty(order.Orderremark))
                        {
                            row.Cells["buyerMessage"].Value = order.Orderremark;
                        }

                    }

                    //卖家自定义备注1
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    //退款状态
                    if (_allColumns.Contains("refundState"))
                    {
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }

                    //配送状态
                    if (_allColumns.Contains("deliveryState"))
                    {
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }

                    //评价状态
                    if (_allColumns.Contains("appraiseState"))
                    {
                        row.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }

                    //订单状态            
                    if (_allColumns.Contains("state"))
                    {
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    //按物流单打印状态设置背景色
                    if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 3)
                    {
                        // Print-status colouring applies only when the state filter is 3. The user
                        // setting DGVBackColor picks where the colour goes: "ALL" or an empty
                        // value colours the whole row, "SingleFirst" colours only cell 0, and
                        // "SinglePrint" colours only the isLogisticsPrinted cell, if that column
                        // exists. Any other setting value applies no colour.
                        var backColorMode = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                        if (backColorMode == "ALL" || string.IsNullOrEmpty(backColorMode))
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                // Unprinted orders get a pink background and printed orders get
                                // green. The same pair of colours is used in each of the three
                                // modes.
                                row.DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                row.DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (backColorMode == "SingleFirst")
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
                        else if (backColorMode == "SinglePrint" && _allColumns.Contains("isLogisticsPrinted"))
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
                    //支付账户类型
                    if (_allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    //交易识别码
                    if (_allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    //收货时间
                    if (_allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //付款时间
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //发货时间
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }                    
                    //订单总金额
                    if (_allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = order.Totalfee;
                    }
                    //物流费用
                    if (_allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = order.Postfee;
                    }
                    //商品总金额
                    if (_allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = order.Payment;
                    }
                    //件数
                    if (_allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = order.Nums;
                    }
                    //订单号
                    if (_allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = order.Ordercode;
                    }
                    //商家编码
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }
                    //商品名称
                    if (_allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = order.Productname;
                    }
                    //下单时间
                    if (_allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    //出库单号
                    if (_allColumns.Contains("ppcod"))
                    {
                        row.Cells["ppcod"].Value = order.PPCod;
                    }
                    //商品属性
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                    //打印次数
                    if (_allColumns.Contains("printCount"))
                    {
                        row.Cells["printCount"].Value = order.PrintCount;
                    }
                }
                // Row header numbering is applied once, after all rows exist, rather than once per
                // added row.
                dgvOrderList.SortRowHeaderIndex();

                //取消默认选中第一行
                dgvOrderList.Rows[0].Selected = false;

                //设置修改、发货按钮可用状态
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    // The redownload and save buttons are enabled only if some row is still
                    // selected after the first row was deselected above.
                    btnRedownloadOrder.Enabled = true;
                    btnSave.Enabled = true;
                }
                else
                {
                    btnRedownloadOrder.Enabled = false;
                    btnSave.Enabled = false;
                }
                //行数大于一定时提示清除订单
                if (dgvOrderList.Rows.Count >= 20000 )
                {
                    // At 20,000 rows or more the user is asked whether to delete history data.
                    // Answering No keeps every row, and the prompt appears again on the next load
                    // that is just as large.
                    if (XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk).Equals(DialogResult.Yes))
                    {
                        //删除订单
                        var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                        // The deletion is handed to the presenter for the shop currently chosen in
                        // cmbShop. The grid itself is not changed here.
                        OrderListPresenter.OnBatchDeleteOrderList(shopId);
                    }
                }
            }

            
        }

        /// <summary>
        /// 设置区域，仅设知市和区县
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            // The district text is shown in the city text box, and its id is kept in the box's Tag
            // so that a later step can read the id without parsing the text.
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }

        #endregion
    }
}
