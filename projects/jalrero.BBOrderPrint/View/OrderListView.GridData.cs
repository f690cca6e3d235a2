/*
 * Fills and refreshes the order grid `dgvOrderList` from `Bill_order` entities, and fills the city
 * text box. `LoadOrderListGridData` clears the grid and rebuilds one row per order, keeping the
 * list in `sortingBillOrderList` and tagging each row with its order. `BatchEditRefresh` later
 * rewrites cells in place on rows whose hidden `colOrderId` matches an order in a new list, so
 * loading must come first and must write that id. Both methods look up shop names in the shared
 * `_shopList`. Both fill optional columns only when their names are in `_allColumns`.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.DbEntity.Enum;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Updates existing rows rather than adding any. Each row's `colOrderId` is matched against
        /// the given orders, and only rows with a match are rewritten. For example, if ids 5 and 9
        /// are passed but only a row for 5 is shown, only that row changes and order 9 is ignored.
        /// The row colouring, the `colSendGoodsTime` cell and the `colZxcl` cell that the loader
        /// sets are left as they were.
        /// </summary>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // The `as` cast means only a `List<Bill_order>` is processed. A null argument, or any
            // other `IList` implementation, falls through to the early return and leaves the grid
            // unchanged.
            List<Bill_order> billOrders = billOrderList as List<Bill_order>;

            if (null==billOrders)
            {
                return;
            }

            foreach (DataGridViewRow item in dgvOrderList.Rows)
            {
                // The id comes back from the hidden `colOrderId` cell written by
                // `LoadOrderListGridData`. `DataConvert.ToInt` turns the cell object back into an
                // int for comparison with `Bill_order.Id`.
                int id = DataConvert.ToInt(item.Cells["colOrderId"].Value);
                // `List.Find` returns the first order with this id, so if ids are duplicated in
                // the input, later duplicates never reach the grid.
                Bill_order order = billOrders.Find(p => p.Id == id);
                if (order != null)
                {
                    // Shop details come from `_shopList`, the same list the loader uses, keyed by
                    // the order's `Shopid`.
                    List<Sys_shop> shopEntity = _shopList as List<Sys_shop>;
                    var _shopEntitiy = shopEntity.Find(p => p.Id == order.Shopid);

                    // These prefixed cells (`colSate`, `isDelete`, `colAppraiseState`,
                    // `colbuyerNick`, and others) are written on every matched row, unlike the
                    // name-guarded columns further down.
                    item.Cells["colSate"].Value = order.State;
                    item.Cells["isDelete"].Value = order.Isdelete;
                    item.Cells["colAppraiseState"].Value = order.Appraisestate;
                    item.Cells["colbuyerNick"].Value = order.Buyernick;
                    // The remark image and tooltip are written here without checking column
                    // visibility. The loader hides `colremark` and only fills it when it is
                    // visible.
                    item.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                    item.Cells["colremark"].ToolTipText = order.Orderremark;

                    // When the order's shop id is not in `_shopList`, the three shop cells keep
                    // their previous values instead of being cleared.
                    if (_shopEntitiy != null)
                    {
                        item.Cells["colSysId"].Value = _shopEntitiy.Sysid;
                        item.Cells["colSysType"].Value = ToolServer.GetSysImg(_shopEntitiy.Sysid);
                        item.Cells["colShop"].Value = _shopEntitiy.Name;
                    }
                    
                    

                    item.Cells["collogisticsNo"].Value = order.Logisticsno;

                    item.Cells["colOrderShopId"].Value = order.Shopid;

                    // Each optional column is touched only if its name is in `_allColumns`.
                    // Indexing `Cells` by a column name the grid does not have throws an
                    // `ArgumentException`, so the guard must match the columns actually built.
                    if (_allColumns.Contains("buyerNick"))
                    {
                        item.Cells["buyerNick"].Value = order.Buyernick;
                    }

                    if (_allColumns.Contains("receiverPhone"))
                    {
                        item.Cells["receiverPhone"].Value = order.Receiverphone;
                    }


                    if (_allColumns.Contains("receiverMobile"))
                    {
                        item.Cells["receiverMobile"].Value = order.Receivermobile;
                    }

                    if (_allColumns.Contains("payAcount"))
                    {
                        item.Cells["payAcount"].Value = order.Payacount;
                    }

                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        // A `DateTime` left at its default (`DateTime.MinValue`) formats as
                        // "0001-01-01 00:00:00" and is shown as an empty string. With this format
                        // the substring "0001" can only come from the year, so real dates are not
                        // blanked. The same test is used for every timestamp column below.
                        item.Cells["deliveryPrintTime"].Value = (order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // A print flag of 0 maps to the first fixed label and any other value maps
                        // to the second. The same mapping is used for the logistics and
                        // bill-of-loading flags.
                        item.Cells["isDeliveryPrinted"].Value = (order.Isdeliveryprinted) == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        item.Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        item.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted) == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        item.Cells["isBillOfLoadingPrinted"].Value = (order.IsBillOfLoadingPrinted) == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        item.Cells["logisticsPrinter"].Value = (order.Logisticsprinter);
                    }

                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        item.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }


                    // An order with `Logisticstype` 1 shows a fixed text in place of its tracking
                    // number. The hidden `collogisticsNo` cell above still holds the raw number.
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        if (order.Logisticstype != 1)
                        {
                            item.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            item.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        item.Cells["receiverStreetAddress"].Value = (order.Receiverstreetaddress);
                    }
                    if (_allColumns.Contains("logisticsType"))
                    {
                        item.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }

                    if (_allColumns.Contains("shippingType"))
                    {
                        // The stored int is cast straight to `ShippingTypeEnum` before lookup. A
                        // value with no matching enum member is still passed through as that int.
                        item.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }

                    if (_allColumns.Contains("receiverName"))
                    {
                        item.Cells["receiverName"].Value = order.Receivername;
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        item.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        item.Cells["receiverZip"].Value = (order.Receiverzip);
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        item.Cells["orderRemark"].Value = order.Orderremark;
                    }

                    if (_allColumns.Contains("buyerMessage"))
                    {
                        item.Cells["buyerMessage"].Value = (order.Buyermessage);
                    }

                    if (_allColumns.Contains("salerCustom1"))
                    {
                        item.Cells["salerCustom1"].Value = (order.Salercustom1);
                    }

                    if (_allColumns.Contains("refundState"))
                    {
                        item.Cells["refundState"].Value = (RefundStateGetter.GetRefundStateNameByState(order.Refundstate));
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        item.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        item.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        item.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        item.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        item.Cells["tradeCode"].Value = (order.Tradecode);
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        item.Cells["receiptTime"].Value = (order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        item.Cells["payTime"].Value = (order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        item.Cells["deliveryTime"].Value = (order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        item.Cells["totalFee"].Value = (order.Totalfee);
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        item.Cells["postFee"].Value = (order.Postfee);
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        item.Cells["payment"].Value = (order.Payment);
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        item.Cells["nums"].Value = (order.Nums);
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        item.Cells["orderCode"].Value = (order.Ordercode);
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        item.Cells["outerCode"].Value = (order.Outercode);
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        item.Cells["productName"].Value = (order.Productname);
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        item.Cells["TradeTime"].Value = (order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("ppcod"))
                    {
                        item.Cells["ppcod"].Value = (order.PPCod);
                    }
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        item.Cells["productSellPropertys"].Value = (order.ProductSellPropertys);
                    }




                    // The row's `Tag` is replaced with the new entity, so code that reads the
                    // order from `Tag` sees the refreshed object.
                    item.Tag = order;          
                }
            }


            // Deselecting and reselecting the first selected row makes the grid raise its
            // selection-change notification again, so anything bound to the current row is shown
            // for the updated data.
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                var selectedRow = dgvOrderList.SelectedRows[0];
                selectedRow.Selected = false;
                selectedRow.Selected = true;
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch. It clears old rows, hides a few columns, then adds and
        /// fills one row per order in list order. After that it applies row-header sorting, clears
        /// the initial selection, sets the button states from the selection, and warns if 20000 or
        /// more rows were loaded. With an empty list only the clearing and column hiding happen.
        /// Detail controls, buttons and the size check are then left untouched.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
           
            if (dgvOrderList.Rows.Count > 0)
            {
                // All existing rows are removed before adding new ones, and a full garbage
                // collection is then forced.
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }

            // `colremark` and `colSysType` are hidden unconditionally, so the visibility checks in
            // the loop below are always false here. Their cells stay empty until
            // `BatchEditRefresh` writes them.
            dgvOrderList.Columns["colremark"].Visible = false;
            dgvOrderList.Columns["colSysType"].Visible =  false;
            // These optional columns are hidden when present, but their cells are still filled in
            // the loop.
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
            // The incoming list is kept in `sortingBillOrderList` before it is read. Its `Count`
            // is dereferenced immediately, so the argument must not be null.
            sortingBillOrderList = billOrderList;
            int rowIndex = 0;
            #region List
            if (sortingBillOrderList.Count > 0)
            {
                // Detail controls are enabled only when there is at least one order.
                DisableOrEnableDetailControls(true);
                foreach (Bill_order order in sortingBillOrderList)
                {
                    // `Rows.Add()` returns the index of the new blank row, which is then looked up
                    // to fill its cells.
                    rowIndex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowIndex];
                    // Each row carries its `Bill_order` in `Tag`, and the order id is also written
                    // to `colOrderId` so that `BatchEditRefresh` can match rows later.
                    row.Tag = order;
                    List<Sys_shop> shopEntity = _shopList as List<Sys_shop>;
                    var _shopEntitiy = shopEntity.Find(p => p.Id == order.Shopid);
                    // The default back colours of the first two rows are saved before any grey or
                    // print-status colour is applied to them.
                    if (rowIndex == 0)
                    {
                        this.defaultColorForFirst = row.DefaultCellStyle.BackColor;
                    }
                    else if (rowIndex == 1)
                    {
                        this.defaultColorForSecond = row.DefaultCellStyle.BackColor;
                    }
                    // Orders with `Isdelete` equal to 1 are greyed out only while the order-state
                    // combo's value is "-1". The print-status colouring further down runs only
                    // when that value is 0, so a row gets at most one of the two.
                    if (order.Isdelete == 1 && cmbOrderState.SelectedValue.ToString() == "-1")
                    {
                        row.DefaultCellStyle.BackColor = Color.LightGray;
                    }

                    row.Cells["colOrderId"].Value = order.Id;
                    // When no shop matches `Shopid`, the shop id, icon and name cells stay empty
                    // for this row.
                    if (_shopEntitiy != null)
                    {
                        row.Cells["colSysId"].Value = _shopEntitiy.Sysid;
                        if (dgvOrderList.Columns["colSysType"].Visible)
                        {
                            row.Cells["colSysType"].Value = ToolServer.GetSysImg(_shopEntitiy.Sysid);
                        }
                        row.Cells["colShop"].Value = _shopEntitiy.Name;
                    }
                    
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colAppraiseState"].Value = order.Appraisestate;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    if (dgvOrderList.Columns["colremark"].Visible)
                    {
                        row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                        row.Cells["colremark"].ToolTipText = order.Orderremark;
                    }
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // `colSendGoodsTime` shows the delivery time, or an empty string for the
                    // default date, and is set only here, not in `BatchEditRefresh`.
                    row.Cells["colSendGoodsTime"].Value = (order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");

                    // `colZxcl` gets the same fixed text on every row.
                    row.Cells["colZxcl"].Value = "在线处理";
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
                        row.Cells["deliveryPrintTime"].Value = (order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        row.Cells["isDeliveryPrinted"].Value = (order.Isdeliveryprinted) == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = (order.IsBillOfLoadingPrinted) == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = (order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted) == 0 ? "未打印" : "已打印";
                    }

                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = (order.Logisticsprinter);
                    }

                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }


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
                        row.Cells["receiverStreetAddress"].Value = (order.Receiverstreetaddress);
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
                    // Highlights the receiverName cell, when the column is shown, whenever the
                    // search condition is not the first entry.
                    if (_allColumns.Contains("receiverName") && cmbSearchCondition.SelectedIndex != 0)
                    {
                        // Only the cell is recoloured, with the same RGB value (187, 227, 116)
                        // used below for printed orders.
                        row.Cells["receiverName"].Style.BackColor = System.Drawing.Color.FromArgb(187, 227, 116);
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = (order.Receiverzip);
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = order.Orderremark;
                    }

                    if (_allColumns.Contains("buyerMessage"))
                    {
                        row.Cells["buyerMessage"].Value = (order.Buyermessage);
                    }

                    if (_allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = (order.Salercustom1);
                    }
                    
                    if (_allColumns.Contains("refundState"))
                    {
                        row.Cells["refundState"].Value = (RefundStateGetter.GetRefundStateNameByState(order.Refundstate));
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        row.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if(_allColumns.Contains("appraiseState"))
                    {
                        row.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }

                    // Print-status colouring applies only when the order-state combo's value
                    // converts to 0.
                    if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                    {
                        // The colouring mode is read from the user config, under the section
                        // "AppConfig" and the key "DGVBackColor", with an empty default.
                        var orderBackColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                        // In the "ALL" mode, or when no mode is configured, the whole row is
                        // coloured by `Islogisticsprinted`. A value of 0 gets (241, 186, 186) and
                        // any other value gets (187, 227, 116). A mode string other than the three
                        // checked values leaves the row uncoloured.
                        if (
                            orderBackColor== "ALL" || string.IsNullOrEmpty(orderBackColor))
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);

                            }
                            else
                            {
                                row.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if (orderBackColor == "SingleFirst")//第一列
                        {
                            // In this mode only the first cell, by index 0 whatever its column,
                            // gets the status colour.
                            if (order.Islogisticsprinted == 0)
                            {
                                row.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);

                            }
                            else
                            {
                                row.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(187, 227, 116);
                            }
                        }
                        else if(orderBackColor == "SinglePrint")//已打印列
                        {
                            // In this mode only the `isLogisticsPrinted` cell is coloured, and
                            // nothing is coloured when that column is not configured.
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.Cells["isLogisticsPrinted"].Style.BackColor = System.Drawing.Color.FromArgb(241, 186, 186);

                            }
                            else
                            {
                                row.Cells["isLogisticsPrinted"].Style.BackColor = System.Drawing.Color.FromArgb(187, 227, 116);
                            }
                            }

                        }

                    }
                    // `payAcountType`, `tradeCode` and `payAcount` are filled even though they
                    // were hidden at the start of the method.
                    if (_allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = (order.Tradecode);
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = (order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = (order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = (order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = (order.Totalfee);
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = (order.Postfee);
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = (order.Payment);
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = (order.Nums);
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = (order.Ordercode);
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = (order.Outercode);
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = (order.Productname);
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = (order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")) ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("ppcod"))
                    {
                        row.Cells["ppcod"].Value = (order.PPCod);
                    }
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = (order.ProductSellPropertys);
                    }
                    


                }

                // This call runs after all rows exist, so every row is covered.
                dgvOrderList.SortRowHeaderIndex();
                // The first row's selection is cleared after loading. With at most that row
                // selected, the check below then finds no selection and disables both buttons.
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

                //查询到20000以上的数据的时候莫认为内存溢出
                if (dgvOrderList.Rows.Count >= 20000)
                {
                    // At 20000 rows or more the user is asked to delete orders. Answering Yes
                    // passes the shop id currently chosen in `cmbShop` to the presenter's batch
                    // delete. The grid itself is not reloaded by this method.
                    DialogResult result = XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", "提示",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result.Equals(DialogResult.Yes))
                    {
                        int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                        OrderListPresenter.OnBatchDeleteOrderList(shopId);
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Shows the district name in `txtCity` and keeps its id in the box's `Tag`, so the id can
        /// be read back without parsing the text.
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }
    }
}
