/*
 * Rebuilds and refreshes the order-list grid. LoadOrderListGridColumns caches the shop list,
 * clears all rows and the non-frozen columns, then adds one text column per configured grid column
 * and records each column code in _allColumns. BatchDeleteRefresh removes the rows whose
 * colOrderId is in the given id list. BatchEditRefresh rewrites the cells of matching rows from
 * updated orders, using the cached shop list and writing a configured column only when _allColumns
 * holds its code. So LoadOrderListGridColumns has to run before an edit refresh, because the edit
 * refresh depends on the shop cache and column set that it fills.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region Public Methods
        // 加载订单列表GRID列设置信息
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList,
            IList<Bill_column> billColumnList)
        {
            // 初使化数据
            _shopList = OrderListPresenter.GetAllShop();

            // 清除所有行
            if (dgvOrderList.Rows.Count > 0)
            {
                // Rows are cleared before any column is removed, so the grid is left with no rows
                // and no dynamic columns before the new columns are added.
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            _allColumns.Clear();

            // 清除所有列
            for (var i = dgvOrderList.Columns.Count - 1; i >= 0; i--)
            {
                // Walking backwards keeps the remaining indexes valid after each RemoveAt. Frozen
                // columns are kept, and only the unfrozen, dynamically added ones are dropped.
                if (dgvOrderList.Columns[i].Frozen == false)
                {
                    dgvOrderList.Columns.RemoveAt(i);
                }
            }
            // After this reset, _allColumns lists exactly the codes added below, which
            // BatchEditRefresh checks before it writes to a cell.
            _allColumns.Clear();

            // 动态添加列
            var billColumnArray = billColumnList as List<Bill_column>;
            Bill_column curColumn = null;

            // An empty configuration list leaves only the frozen columns and an empty _allColumns.
            if (billGridColumnList.Count > 0)
            {
                foreach (var column in billGridColumnList)
                {
                    // The code is recorded even if no width match is found below, because every
                    // configured column is added in one of the two branches.
                    _allColumns.Add(column.Columncode);

                    // The width comes from the Bill_column with the same Columncode. Example: code
                    // "payTime" matching a Bill_column with Width 120 gives a 120-pixel column.
                    curColumn = billColumnArray.Find((p) => { return p.Columncode == column.Columncode; });
                    // A width of 0 or below, or no matching Bill_column, falls through to the
                    // branch that leaves Width at the grid default.
                    if (curColumn != null && curColumn.Width > 0)
                    {
                        dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
                        {
                            Name = column.Columncode,
                            HeaderText = column.Columnname,
                            Visible = true,
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                            Width = curColumn.Width,
                            SortMode = DataGridViewColumnSortMode.Automatic
                        });
                    }
                    else
                    {
                        // This is the same column without an explicit Width, so the DataGridView
                        // default width applies.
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

        // 批量
        public void BatchDeleteRefresh(IList<int> orderIds)
        {
            // Matching rows are collected first and removed afterwards, because removing rows from
            // dgvOrderList.Rows while a foreach walks it would break the enumeration.
            var removeRowArray = new List<DataGridViewRow>();
            foreach (DataGridViewRow dgvr in dgvOrderList.Rows)
            {
                // DataConvert.ToInt turns the colOrderId cell value into the order id, which is
                // then compared with the ids passed in.
                var orderId = DataConvert.ToInt(dgvr.Cells["colOrderId"].Value);
                if (orderIds.Contains(orderId))
                {
                    removeRowArray.Add(dgvr);
                }
            }
            // Each collected row object is removed directly, so index shifts caused by earlier
            // removals do not matter.
            foreach (var dgvr in removeRowArray)
            {
                dgvOrderList.Rows.Remove(dgvr);
            }

            // 序列化行号
            dgvOrderList.SortRowHeaderIndex();
        }

        /// <summary>
        /// Pushes edited orders back into the grid. A row is matched by comparing its colOrderId
        /// cell with Bill_order.Id, and rows with no match are left unchanged. Fixed cells are
        /// always written. Each configured column is written only when _allColumns contains its
        /// code, so cells the current layout does not have are never looked up.
        /// </summary>
        public void BatchEditRefresh(IList<Bill_order> billOrderList)
        {
            // The cast yields null both for a null argument and for an IList that is not a
            // List<Bill_order>. In either case nothing is refreshed.
            var orderArray = billOrderList as List<Bill_order>;
            if (orderArray == null)
            {
                return;
            }
            // The loop is over grid rows and does a linear Find in the order list for each row, so
            // the cost is rows × orders.
            foreach (DataGridViewRow dgvr in dgvOrderList.Rows)
            {
                var id = DataConvert.ToInt(dgvr.Cells["colOrderId"].Value);
                // If the list holds several orders with the same Id, Find returns the first one.
                var order = orderArray.Find((p) => { return p.Id == id; });
                if (order != null)
                {
                    // _shopList is the cache filled by LoadOrderListGridColumns. When the order's
                    // Shopid has no shop there, the three shop cells keep their old values.
                    var shop = (_shopList as List<Sys_shop>).Find((p) => { return p.Id == order.Shopid; });

                    dgvr.Cells["colSate"].Value = order.State;
                    dgvr.Cells["isDelete"].Value = order.Isdelete;
                    dgvr.Cells["colAppraiseState"].Value = order.Appraisestate;
                    dgvr.Cells["colbuyerNick"].Value = order.Buyernick;
                    dgvr.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                    dgvr.Cells["colremark"].ToolTipText = order.Orderremark;
                    // Only the shop-derived cells depend on the lookup. Every other fixed cell is
                    // overwritten whether or not the shop was found.
                    if (shop != null)
                    {
                        dgvr.Cells["colSysId"].Value = shop.Sysid;
                        dgvr.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        dgvr.Cells["colShop"].Value = shop.Name;
                    }
                    dgvr.Cells["collogisticsNo"].Value = order.Logisticsno;
                    dgvr.Cells["colOrderShopId"].Value = order.Shopid;
                    #region 更新列
                    // Each code checked here matches the Columncode used as the column Name in
                    // LoadOrderListGridColumns, so the cell lookup by name succeeds.
                    if (_allColumns.Contains("buyerNick"))
                    {
                        dgvr.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    if (_allColumns.Contains("receiverPhone"))
                    {
                        dgvr.Cells["receiverPhone"].Value = order.Receiverphone;
                    }
                    if (_allColumns.Contains("receiverMobile"))
                    {
                        dgvr.Cells["receiverMobile"].Value = order.Receivermobile;
                    }
                    if (_allColumns.Contains("payAcount"))
                    {
                        dgvr.Cells["payAcount"].Value = order.Payacount;
                    }
                    if (_allColumns.Contains("deliveryPrintTime"))
                    {
                        // An unset DateTime (DateTime.MinValue) formats as "0001-01-01 00:00:00",
                        // so the "0001" test shows it as an empty cell. Any other time is shown as
                        // yyyy-MM-dd HH:mm:ss. The same rule is used for every time column below.
                        dgvr.Cells["deliveryPrintTime"].Value =
                            order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                ? ""
                                : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // A flag of 0 gives one label and any other value gives the other. The two
                        // print-flag columns that follow work the same way.
                        dgvr.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        dgvr.Cells["logisticsPrintTime"].Value =
                            order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                ? ""
                                : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        dgvr.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        dgvr.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrinter"))
                    {
                        dgvr.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    if (_allColumns.Contains("logisticsCompany"))
                    {
                        dgvr.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        // When Logisticstype is 1, a fixed label replaces the tracking number in
                        // this column. The fixed collogisticsNo cell above still receives the raw
                        // Logisticsno.
                        dgvr.Cells["logisticsNo"].Value = order.Logisticstype == 1 ? "无需物流" : order.Logisticsno;
                    }
                    if (_allColumns.Contains("receiverStreetAddress"))
                    {
                        dgvr.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
                    }
                    if (_allColumns.Contains("logisticsType"))
                    {
                        dgvr.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        // The stored int is cast to ShippingTypeEnum before it is mapped to
                        // display text.
                        dgvr.Cells["shippingType"].Value =
                            ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }
                    if (_allColumns.Contains("receiverName"))
                    {
                        dgvr.Cells["receiverName"].Value = order.Receivername;
                    }
                    if (_allColumns.Contains("receiverDistrict"))
                    {
                        dgvr.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (_allColumns.Contains("receiverZip"))
                    {
                        dgvr.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    if (_allColumns.Contains("orderRemark"))
                    {
                        dgvr.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        dgvr.Cells["buyerMessage"].Value = order.Buyermessage;
                    }
                    if (_allColumns.Contains("salerCustom1"))
                    {
                        dgvr.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    if (_allColumns.Contains("refundState"))
                    {
                        dgvr.Cells["refundState"].Value =
                            RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    if (_allColumns.Contains("deliveryState"))
                    {
                        dgvr.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);
                    }
                    if (_allColumns.Contains("appraiseState"))
                    {
                        dgvr.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);
                    }
                    if (_allColumns.Contains("state"))
                    {
                        dgvr.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    if (_allColumns.Contains("payAcountType"))
                    {
                        dgvr.Cells["payAcountType"].Value =
                            PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
                    }
                    if (_allColumns.Contains("tradeCode"))
                    {
                        dgvr.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    if (_allColumns.Contains("receiptTime"))
                    {
                        dgvr.Cells["receiptTime"].Value =
                            order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                ? ""
                                : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        dgvr.Cells["payTime"].Value =
                            order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                ? ""
                                : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        dgvr.Cells["deliveryTime"].Value =
                            order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                ? ""
                                : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("totalFee"))
                    {
                        dgvr.Cells["totalFee"].Value = order.Totalfee;
                    }
                    if (_allColumns.Contains("postFee"))
                    {
                        dgvr.Cells["postFee"].Value = order.Postfee;
                    }
                    if (_allColumns.Contains("payment"))
                    {
                        dgvr.Cells["payment"].Value = order.Payment;
                    }
                    if (_allColumns.Contains("nums"))
                    {
                        dgvr.Cells["nums"].Value = order.Nums;
                    }
                    if (_allColumns.Contains("orderCode"))
                    {
                        dgvr.Cells["orderCode"].Value = order.Ordercode;
                    }
                    if (_allColumns.Contains("outerCode"))
                    {
                        dgvr.Cells["outerCode"].Value = order.Outercode;
                    }
                    if (_allColumns.Contains("productName"))
                    {
                        dgvr.Cells["productName"].Value = order.Productname;
                    }
                    if (_allColumns.Contains("TradeTime"))
                    {
                        dgvr.Cells["TradeTime"].Value =
                            order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                ? ""
                                : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("ppcod"))
                    {
                        dgvr.Cells["ppcod"].Value = order.PPCod;
                    }
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        dgvr.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                    if (_allColumns.Contains("productSellPropertys"))
                    {
                        dgvr.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                    if (_allColumns.Contains("billType"))
                    {
                        // The type name is written first. After that, only two specific names
                        // change the cell's background colour.
                        var text = OrderTypeGetter.GetOrderTypeNameByInt(order.Billtype);
                        dgvr.Cells["billType"].Value = text;
                        if (!String.IsNullOrEmpty(text))
                        {
                            // A name other than these two leaves the cell's existing style colour
                            // as it was, so a row whose type changes can keep a colour set by an
                            // earlier refresh.
                            if (text == "代销订单")
                            {
                                dgvr.Cells["billType"].Style.BackColor = Color.FromArgb(187, 227, 116);
                            }
                            if (text == "微供订单")
                            {
                                dgvr.Cells["billType"].Style.BackColor = Color.FromArgb(241, 186, 186);
                            }
                        }
                    }
                    if (_allColumns.Contains("printCount"))
                    {
                        dgvr.Cells["printCount"].Value = order.PrintCount;
                    }
                    #endregion

                    // Storing the updated entity in Tag gives any code that reads the row's Tag
                    // the refreshed order and not the one that was loaded earlier.
                    dgvr.Tag = order;
                }
            }

            // Only the first selected row is toggled. Setting Selected to false and then true
            // makes the grid report a selection change again, so selection handlers run once more
            // against the refreshed cell values.
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                var r = dgvOrderList.SelectedRows[0];
                r.Selected = false;
                r.Selected = true;
            }
        }
        #endregion
    }
}
