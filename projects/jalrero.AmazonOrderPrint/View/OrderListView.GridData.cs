/*
 * Fills and refreshes the order grid dgvOrderList from Bill_order models, and puts a chosen
 * district into the city box. LoadOrderListGridData rebuilds every row from a fresh list. It
 * writes a fixed set of hidden key cells (order id, shop id, state, delete flag and others), then
 * each optional display column named in _allColumns, and keeps the order model in the row Tag.
 * BatchEditRefresh later finds those same rows by their colOrderId value and rewrites the same
 * cells from edited models, so the two methods must keep writing matching columns in matching
 * formats. Shop name and system id come from the shared _shopList, looked up by the order's
 * Shopid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using jalrero.AmazonOrderPrint.IPresenter;

using Jalrero.OrderCommon.Common;

using jalrero.Common;
using jalrero.DbEntity;

using DevExpress.XtraEditors;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;


namespace jalrero.AmazonOrderPrint.View
{
    /// <summary>
    /// 订单列表视图视图类
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 批量修改之后，更新订单列表GRID
        /// </summary>
        /// <param name="billOrderList"></param>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // Only a List<Bill_order> gets through: a null argument or any other IList
            // implementation, such as an array, fails the as cast and the method leaves the grid
            // untouched.
            List<Bill_order> billOrderListTemp = billOrderList as List<Bill_order>;
            if (billOrderListTemp == null)
            {
                return;
            }
            // Declared outside the loop but reassigned for every matched row, so a row whose shop
            // is not found gets null here rather than the previous row's shop.
            Sys_shop shop;
            // Every grid row is visited and the edit list is searched linearly for each one, so
            // the cost grows with rows times edits; e.g. 1000 rows and 50 edited orders mean up to
            // 50000 Id comparisons.
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                //取订单修改之后的订单模型
                int dr = DataConvert.ToInt(row.Cells["colOrderId"].Value);
                // colOrderId holds the Id that LoadOrderListGridData wrote. Find returns the first
                // model with that Id, so rows whose order is not in the edit list keep their old
                // cells and Tag.
                Bill_order currentBillOrder = billOrderListTemp.Find(p => p.Id == dr);
                if (currentBillOrder != null)
                {
                    // The shop is looked up again by Shopid, so an edit that moves an order to
                    // another shop also changes the shop cells below.
                    shop = (_shopList as List<Sys_shop>).Find(p=>p.Id==currentBillOrder.Shopid);
                    // The col-prefixed hidden cells are written unconditionally, unlike the
                    // optional columns further down, because LoadOrderListGridData fills the same
                    // fixed cells for every row.
                    row.Cells["colSate"].Value = currentBillOrder.State;
                    row.Cells["isDelete"].Value = currentBillOrder.Isdelete;
                    row.Cells["colAppraiseState"].Value = currentBillOrder.Appraisestate;
                    row.Cells["colbuyerNick"].Value = currentBillOrder.Buyernick;
                    // The remark cell gets an image chosen from the remark flag, with the remark
                    // text as tooltip. Here this happens even when loading hid the column for a
                    // list of more than 3000 orders.
                    row.Cells["colremark"].Value = GetRemarkImageByState(currentBillOrder.Orderremarkflag);
                    row.Cells["colremark"].ToolTipText = currentBillOrder.Orderremark;

                    // When the shop is not found, the shop cells keep their previous values
                    // instead of being cleared.
                    if (shop != null)
                    {
                        row.Cells["colSysId"].Value = shop.Sysid;
                        // Unlike the loading path, which hides colSysType and skips this image,
                        // the refresh builds the system image for every matched row whose shop is
                        // found.
                        row.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        row.Cells["colShop"].Value = shop.Name;
                    }
                    // The hidden logistics number cell always takes the raw number. The visible
                    // logisticsNo column below may show a text instead.
                    row.Cells["collogisticsNo"].Value = currentBillOrder.Logisticsno;

                    // The shop id cell is refreshed too, so code reading colOrderShopId sees the
                    // edited shop.
                    row.Cells["colOrderShopId"].Value = currentBillOrder.Shopid;
                    //只有在显示列表中的才进行绑定以及赋值
                    if (_allColumns.Contains("buyerNick"))
                    {
                        row.Cells["buyerNick"].Value = currentBillOrder.Buyernick;                        
                    }
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        row.Cells["receiverPhone"].Value = currentBillOrder.Receiverphone;
                    }
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        row.Cells["receiverMobile"].Value = currentBillOrder.Receivermobile;
                    }
                    if (_allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = currentBillOrder.Payacount;
                    }
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        // A default DateTime formats with the year 0001, so any time whose text
                        // contains 0001 is shown as an empty cell instead of that placeholder
                        // value. Every time column in this file uses the same rule.
                        row.Cells["deliveryPrintTime"].Value = currentBillOrder.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                                   ? ""
                                                                   : currentBillOrder.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // A flag of 0 reads as 未打印 (not printed). Any other value, not only 1,
                        // reads as 已打印 (printed).
                        row.Cells["isDeliveryPrinted"].Value = currentBillOrder.Isdeliveryprinted == 0
                                                                   ? "未打印"
                                                                   : "已打印";
                    }

                    // The logistics print time uses the same blank-for-default rule as the
                    // delivery print time above.
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = currentBillOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                                    ? ""
                                                                    : currentBillOrder.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = currentBillOrder.Islogisticsprinted == 0
                                                                    ? "未打印"
                                                                    : "已打印";
                    }
                    // The bill-of-lading flag follows the same zero versus nonzero rule as the
                    // other print flags.
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = currentBillOrder.IsBillOfLoadingPrinted == 0
                                                                        ? "未打印"
                                                                        : "已打印";
                    }

                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = currentBillOrder.Logisticsprinter;
                    }
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = currentBillOrder.Logisticscompany;
                    }
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // When the logistics type equals LogisticsTypeEnum.Undefine, the visible
                        // column shows 无需物流 (no logistics needed) in place of the number.
                        if (currentBillOrder.Logisticstype != (int)LogisticsTypeEnum.Undefine)
                        {
                            row.Cells["logisticsNo"].Value = currentBillOrder.Logisticsno;
                        }
                        else
                        {
                            row.Cells["logisticsNo"].Value = @"无需物流";
                        }
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        row.Cells["receiverStreetAddress"].Value = (currentBillOrder.Receiverstreetaddress);
                    }
                    // The logistics type code is turned into its display name by
                    // LogisticsTypeGetter.
                    if (_allColumns.Contains("logisticsType"))
                    {
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(currentBillOrder.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        // Shipping type 0 shows 卖家配送 (seller delivery). Every other value shows
                        // 亚马逊配送 (Amazon delivery), so an unexpected code falls into the second
                        // label.
                        if (currentBillOrder.Shippingtype == 0)
                        {
                            row.Cells["shippingType"].Value = @"卖家配送";
                        }
                        else
                        {
                            row.Cells["shippingType"].Value = @"亚马逊配送";
                        }
                    }
                    if (_allColumns.Contains("receiverName"))
                    {
                        row.Cells["receiverName"].Value = currentBillOrder.Receivername;
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = currentBillOrder.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = currentBillOrder.Receiverzip;
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = currentBillOrder.Orderremark;
                    }
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        row.Cells["buyerMessage"].Value = currentBillOrder.Buyermessage;
                    }
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = currentBillOrder.Salercustom1;
                    }

                    if (_allColumns.Contains("refundState"))
                    {
                        // The refund state number is shown as a name from RefundStateGetter.
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(currentBillOrder.Refundstate);
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        // The delivery state and the order state below are both derived from the
                        // same State field, through different helpers.
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(currentBillOrder.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        row.Cells["appraiseState"].Value = GetAppraisestateString(currentBillOrder.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(currentBillOrder.State);
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        // Only pay types 3, 4 and 5 get a label. For any other value the cell is
                        // not written, so on refresh it keeps whatever text it had before.
                        if (currentBillOrder.Payacounttype == 3)
                        {
                            row.Cells["payAcountType"].Value = @"货到付款";
                        }
                        else if (currentBillOrder.Payacounttype == 4)
                        {
                            row.Cells["payAcountType"].Value = @"在线支付";
                        }
                        else if (currentBillOrder.Payacounttype == 5)
                        {
                            row.Cells["payAcountType"].Value = @"便利店支付";
                        }
                    }
                    // The trade code and the fee, payment and count columns below are copied
                    // without formatting.
                    if (_allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = currentBillOrder.Tradecode;
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = currentBillOrder.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                             ? ""
                                                             : currentBillOrder.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = currentBillOrder.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                         ? ""
                                                         : currentBillOrder.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = currentBillOrder.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                              ? ""
                                                              : currentBillOrder.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = currentBillOrder.Totalfee;
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = currentBillOrder.Postfee;
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = currentBillOrder.Payment;
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = currentBillOrder.Nums;
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = currentBillOrder.Ordercode;
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = currentBillOrder.Outercode;
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = currentBillOrder.Productname;
                    }
                    // The column key here starts with a capital T (TradeTime), unlike the other
                    // keys, and must match the grid column name exactly.
                    if (_allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = currentBillOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                           ? ""
                                                           : currentBillOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("printInvoice"))
                    {
                        // The invoice column shows 否 (no) when the requirement is null, empty or
                        // contains 无需开发票 (no invoice needed), and 是 (yes) for any other text.
                        if (string.IsNullOrEmpty(currentBillOrder.Invoicerequirement) || currentBillOrder.Invoicerequirement.Contains("无需开发票"))
                        {
                            row.Cells["printInvoice"].Value = "否";
                        }
                        else
                        {
                            row.Cells["printInvoice"].Value = "是";
                        }

                    }

                    if (_allColumns.Contains("shippingService"))
                    {
                        // The shippingService column is filled from the Buyerimaccount field. The
                        // printCode column below is filled from Deliveryprintno. In both cases the
                        // column key and the model field have different names.
                        row.Cells["shippingService"].Value = currentBillOrder.Buyerimaccount;

                    }

                    if (_allColumns.Contains("printCode"))
                    {
                        row.Cells["printCode"].Value = currentBillOrder.Deliveryprintno;

                    }
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = currentBillOrder.ProductSellPropertys;

                    }
                    // The row Tag is replaced with the edited model, so code that later reads the
                    // order from the Tag sees the new values.
                    row.Tag = currentBillOrder;
                }
            }
            //更新选择的行
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                // Only the first selected row is toggled off and on again, so that code reacting
                // to selection changes runs again for it with the refreshed Tag.
                DataGridViewRow dataGridViewRow = dgvOrderList.SelectedRows[0];
                dataGridViewRow.Selected = false;
                dataGridViewRow.Selected = true;
            }
        }
 
        /// <summary>
        /// Rebuilds the grid from scratch: old rows are cleared, then one row is added per order in
        /// list order, with the model kept in row.Tag. The list must not be null, since its Count
        /// is read at once. An empty list leaves an empty grid, and the detail controls and buttons
        /// keep their previous state, because everything after the Count check is skipped.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            dgvOrderList.Rows.Clear();
            // With more than 3000 orders the remark image column is hidden, and the loop then
            // skips building its image and tooltip for each row. For example, 3001 orders hide it
            // and exactly 3000 show it. The Visible checks only avoid setting a property to the
            // value it already has.
            if (billOrderList.Count > 3000)
            {
                if (dgvOrderList.Columns["colremark"].Visible)
                {
                    dgvOrderList.Columns["colremark"].Visible = false;
                }
            }
            else
            {
                if (!dgvOrderList.Columns["colremark"].Visible)
                {
                    dgvOrderList.Columns["colremark"].Visible = true;
                }
            }
            // The system image column is hidden on every load, so the GetSysImg branch in the loop
            // does not build images; only the shop id and name are written.
            dgvOrderList.Columns["colSysType"].Visible = false;
            int rowCount = 0;
            if (billOrderList.Count > 0)
            {
                // Detail controls are switched with true only when there is at least one order to
                // show.
                DisableOrEnableDetailControls(true);
                foreach (Bill_order order in billOrderList)
                {
                    //添加DataGridView行
                    rowCount = dgvOrderList.Rows.Add();
                    //赋值
                    DataGridViewRow dataGridViewRow = dgvOrderList.Rows[rowCount];
                    // The model goes into the Tag. BatchEditRefresh replaces it, and other code
                    // can read the full order back from it.
                    dataGridViewRow.Tag = order;
                    Sys_shop shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    // The default back colors of the first two rows are saved in
                    // defaultColorForFirst and defaultColorForSecond before any tint below is
                    // applied, so they hold untinted colors. With a single order, only the first
                    // is set.
                    if (rowCount == 0)
                    {
                        defaultColorForFirst = dataGridViewRow.DefaultCellStyle.BackColor;
                    }
                    else if (rowCount == 1)
                    {
                        defaultColorForSecond = dataGridViewRow.DefaultCellStyle.BackColor;

                    }
                    // Deleted orders (Isdelete 1) are grayed only while the order-state box has
                    // the value -1. The print coloring below needs the value 0, so the two row
                    // colorings never apply in the same load.
                    if (order.Isdelete == 1 && cmbOrderState.SelectedValue.ToString() == "-1")
                    {
                        dataGridViewRow.DefaultCellStyle.BackColor = Color.LightGray;
                    }
                    // The hidden key cells are filled whatever _allColumns holds. colOrderId in
                    // particular is the value BatchEditRefresh matches rows on.
                    dataGridViewRow.Cells["colOrderId"].Value = order.Id;
                    if (shop != null)
                    {
                        // Shop cells are filled only when Shopid matches a shop in _shopList;
                        // otherwise they stay empty on the new row.
                        dataGridViewRow.Cells["colSysId"].Value = shop.Sysid;
                        if (dgvOrderList.Columns["colSysType"].Visible)
                        {
                            dataGridViewRow.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        }
                        dataGridViewRow.Cells["colShop"].Value = shop.Name;
                    }
                    dataGridViewRow.Cells["colSate"].Value = order.State;
                    dataGridViewRow.Cells["isDelete"].Value = order.Isdelete;
                    dataGridViewRow.Cells["colAppraiseState"].Value = order.Appraisestate;
                    dataGridViewRow.Cells["colbuyerNick"].Value = order.Buyernick;
                    // The remark image and tooltip are written only while the column is visible,
                    // that is, for 3000 orders or fewer.
                    if (dgvOrderList.Columns["colremark"].Visible)
                    {
                        dataGridViewRow.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                        dataGridViewRow.Cells["colremark"].ToolTipText = order.Orderremark;
                    }
                    dataGridViewRow.Cells["collogisticsNo"].Value = order.Logisticsno;
                    dataGridViewRow.Cells["colOrderShopId"].Value = order.Shopid;
                    // The send time uses the same blank-for-default rule as the optional time
                    // columns. BatchEditRefresh does not rewrite this cell or the fixed action
                    // cell below.
                    dataGridViewRow.Cells["colSendGoodsTime"].Value = (order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Every row gets the same fixed action text 在线处理 (online handling).
                    dataGridViewRow.Cells["colZxcl"].Value = @"在线处理";
                    //只有在显示列表中的才进行绑定以及赋值
                    if (_allColumns.Contains("buyerNick"))
                    {
                        dataGridViewRow.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        dataGridViewRow.Cells["receiverPhone"].Value = order.Receiverphone;
                    }
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        dataGridViewRow.Cells["receiverMobile"].Value = order.Receivermobile;
                    }
                    if (_allColumns.Contains("payAcount"))
                    {
                        dataGridViewRow.Cells["payAcount"].Value = order.Payacount;
                    }
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        dataGridViewRow.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                                               ? ""
                                                                               : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    // The printed flags are rendered as text with the same zero versus nonzero
                    // rule as in BatchEditRefresh, so both paths show identical labels.
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        dataGridViewRow.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0
                                                                               ? "未打印"
                                                                               : "已打印";
                    }

                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        dataGridViewRow.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                                                ? ""
                                                                                : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        dataGridViewRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0
                                                                                ? "未打印"
                                                                                : "已打印";
                    }
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        dataGridViewRow.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0
                                                                                    ? "未打印"
                                                                                    : "已打印";
                    }

                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        dataGridViewRow.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        dataGridViewRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // As in the refresh path, an Undefine logistics type shows 无需物流 instead of
                        // the number.
                        if (order.Logisticstype != (int)LogisticsTypeEnum.Undefine)
                        {
                            dataGridViewRow.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            dataGridViewRow.Cells["logisticsNo"].Value = @"无需物流";
                        }
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        dataGridViewRow.Cells["receiverStreetAddress"].Value = (order.Receiverstreetaddress);
                    }
                    if (_allColumns.Contains("logisticsType"))
                    {
                        dataGridViewRow.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        // Shipping type 0 is seller delivery and anything else is Amazon delivery,
                        // matching BatchEditRefresh.
                        if (order.Shippingtype == 0)
                        {
                            dataGridViewRow.Cells["shippingType"].Value = @"卖家配送";
                        }
                        else
                        {
                            dataGridViewRow.Cells["shippingType"].Value = @"亚马逊配送";
                        }
                    }
                    if (_allColumns.Contains("receiverName"))
                    {
                        dataGridViewRow.Cells["receiverName"].Value = order.Receivername;
                    }
                    // Whenever the search condition is not the first entry, the receiver name cell,
                    // when the column is shown, is tinted green to mark the field being searched.
                    if (_allColumns.Contains("receiverName") && cmbSearchCondition.SelectedIndex != 0)
                    {
                        dataGridViewRow.Cells["receiverName"].Style.BackColor = Color.FromArgb(187, 227, 116);
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        dataGridViewRow.Cells["receiverDistrict"].Value = (order.Receiverdistrict);
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        dataGridViewRow.Cells["receiverZip"].Value = (order.Receiverzip);
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        dataGridViewRow.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        dataGridViewRow.Cells["buyerMessage"].Value = order.Buyermessage;
                    }
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        dataGridViewRow.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    if (_allColumns.Contains("refundState"))
                    {
                        dataGridViewRow.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        dataGridViewRow.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        dataGridViewRow.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        dataGridViewRow.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    // Print coloring runs only when the order-state box value converts to 0. The
                    // DGVBackColor user setting picks the style: ALL tints the whole row,
                    // SingleFirst only the first cell, and SinglePrint or an empty setting only
                    // the isLogisticsPrinted cell when that column is shown. Any other value adds
                    // no tint. In every style, unprinted orders (Islogisticsprinted 0) get one
                    // tint and all other orders the second.
                    if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                    {
                        // The setting is fetched inside the loop, once per order, so a list of
                        // 5000 orders reads it 5000 times.
                        string view = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                        if (view == "ALL")
                        {
                            // In the ALL style the row default color is overwritten. This happens
                            // after the first two rows' default colors were saved above, so the
                            // saved values stay untinted.
                            if (order.Islogisticsprinted == 0)
                            {
                                dataGridViewRow.DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                // The printed tint is the same color that marks the searched
                                // receiver name cell.
                                dataGridViewRow.DefaultCellStyle.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (view == "SingleFirst")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                // The first cell is addressed by index 0, so the tint lands on
                                // whichever column is first in the grid.
                                dataGridViewRow.Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                dataGridViewRow.Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (view == "SinglePrint" || string.IsNullOrEmpty(view))
                        {
                            // Without the isLogisticsPrinted column, this style adds no tint at
                            // all.
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    dataGridViewRow.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dataGridViewRow.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                        }
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        // The row is new, so pay types other than 3, 4 and 5 leave the cell empty
                        // here.
                        if (order.Payacounttype == 3)
                        {
                            dataGridViewRow.Cells["payAcountType"].Value = "货到付款";
                        }
                        else if (order.Payacounttype == 4)
                        {
                            dataGridViewRow.Cells["payAcountType"].Value = "在线支付";
                        }
                        else if (order.Payacounttype == 5)
                        {
                            dataGridViewRow.Cells["payAcountType"].Value = "便利店支付";
                        }
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        dataGridViewRow.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        dataGridViewRow.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                                         ? ""
                                                                         : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        dataGridViewRow.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                                     ? ""
                                                                     : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        dataGridViewRow.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                                          ? ""
                                                                          : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        dataGridViewRow.Cells["totalFee"].Value = order.Totalfee;
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        dataGridViewRow.Cells["postFee"].Value = order.Postfee;
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        dataGridViewRow.Cells["payment"].Value = order.Payment;
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        dataGridViewRow.Cells["nums"].Value = order.Nums;
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        dataGridViewRow.Cells["orderCode"].Value = order.Ordercode;
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        dataGridViewRow.Cells["outerCode"].Value = order.Outercode;
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        dataGridViewRow.Cells["productName"].Value = order.Productname;
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        dataGridViewRow.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                                       ? ""
                                                                       : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("printInvoice"))
                    {
                        // The invoice column uses the same yes/no rule as the refresh path: empty
                        // or 无需开发票 means 否, anything else 是.
                        if (string.IsNullOrEmpty(order.Invoicerequirement) || order.Invoicerequirement.Contains("无需开发票"))
                        {
                            dataGridViewRow.Cells["printInvoice"].Value = "否";
                        }
                        else
                        {
                            dataGridViewRow.Cells["printInvoice"].Value = "是";
                        }

                    }

                    if (_allColumns.Contains("shippingService"))
                    {
                        // As in BatchEditRefresh, the shippingService cell takes Buyerimaccount
                        // and the printCode cell takes Deliveryprintno.
                        dataGridViewRow.Cells["shippingService"].Value = order.Buyerimaccount;

                    }

                    if (_allColumns.Contains("printCode"))
                    {
                        dataGridViewRow.Cells["printCode"].Value = order.Deliveryprintno;

                    }
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        dataGridViewRow.Cells["productSellPropertys"].Value = order.ProductSellPropertys;

                    }
                }
                dgvOrderList.SortRowHeaderIndex();
                // The first row is deselected. The redownload and save buttons are then enabled
                // only if some row is still selected; with no selection left, both are turned off.
                dgvOrderList.Rows[0].Selected = false;
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    btnRedownloadOrder.Enabled = true;
                    btnSave.Enabled = true;
                }
                else
                {
                    btnRedownloadOrder.Enabled = false;
                    btnSave.Enabled = false;
                }
                // At 20000 rows or more the user is asked whether to delete old orders; for
                // example, 20000 rows trigger the prompt and 19999 do not. The check runs after
                // the grid is filled, so the large list is already on screen.
                if (dgvOrderList.Rows.Count >= 20000)
                {
                    if (XtraMessageBox.Show(@"当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", @"提示",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Information).Equals(DialogResult.Yes))
                    {
                        // On Yes, the presenter's batch delete runs for the shop id currently
                        // chosen in cmbShop, converted to an int by DataConvert.
                        int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                        OrderListPresenter.OnBatchDeleteOrderList(shopId);
                    }
                }
            }
        }

        /// <summary>
        /// 设置区域
        /// </summary>
        /// <param name="distinct"></param>
        /// <param name="distinctId"></param>
        public void SettingDistinct(string distinct, int distinctId)
        {
            // The district name is shown in txtCity and its id kept in the Tag, for code that
            // needs the id rather than the text.
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }

    }
}
