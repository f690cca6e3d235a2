/*
 * Fills the order grid from a list of Bill_order records and reads selected orders back out of it.
 * InitFrozenColumn builds the checkbox column and the fixed left-hand columns that
 * LoadOrderListGridData later fills by name. Optional columns are written only when their name is
 * in _allColumns. Each row keeps its Bill_order in Tag, and the selection helpers read ids from
 * the hidden colOrderId cells or take the tagged orders back, filtered by print state.
 * GetUniteBillOrderList fetches through the presenter the other orders named in a
 * semicolon-separated code string.
 */
namespace jalrero.SoldaFen.View
{
    using DevExpress.XtraEditors;
    using jalrero.SoldaFen.DbEntity;
    using jalrero.SoldaFen.DbEntity.Enum;
    using jalrero.SoldaFen.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Controls;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Rebuilds every row from billOrderList in list order, so the grid shows only the orders
        /// passed in. With an empty list the grid is simply cleared, and the detail controls,
        /// buttons and size check below are left untouched. Cells are addressed by column name, so
        /// every fixed column name used here must already exist (see InitFrozenColumn). Optional
        /// columns are written only when their name appears in _allColumns, because indexing a cell
        /// by a missing column name throws.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            this.dgvOrderList.Rows.Clear();
            // The platform image column is hidden on every load, so the image cell for colSysType
            // is not filled during this pass.
            this.dgvOrderList.Columns["colSysType"].Visible = false;
            int index = 0;
            if (billOrderList.Count > 0)
            {
                this.DisableOrEnableDetailControls(true);
                foreach (Bill_order order in billOrderList)
                {
                    // Rows.Add returns the new row's index, and the row is then configured through
                    // that index.
                    index = this.dgvOrderList.Rows.Add();
                    DataGridViewRow row = this.dgvOrderList.Rows[index];
                    // The Bill_order itself is kept on the row so GetSelectedOrderWithsort can
                    // hand the same objects back without reloading them.
                    row.Tag = order;
                    // The shop is matched by Id against the cached shop list; when no shop
                    // matches, the shop id, platform and shop name cells stay empty.
                    Sys_shop shop = (this._shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    // The untouched back colours of the first two rows are captured in fields
                    // before any of the highlighting below can change them.
                    if (index == 0)
                    {
                        this.defaultColorForFirst = row.DefaultCellStyle.BackColor;
                    }
                    else if (index == 1)
                    {
                        this.defaultColorForSecond = row.DefaultCellStyle.BackColor;
                    }
                    // Deleted orders are greyed only when the order-state filter is set to the
                    // value "-1"; under any other filter they keep the normal row colour.
                    if ((order.Isdelete == 1) && (this.cmbOrderState.SelectedValue.ToString() == "-1"))
                    {
                        row.DefaultCellStyle.BackColor = Color.LightGray;
                    }
                    row.Cells["colOrderId"].Value = order.Id;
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
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // A DateTime that was never set formats as year 0001 ("0001-01-01 00:00:00"),
                    // so any formatted value containing "0001" is shown as an empty cell. The same
                    // test is used for every date column below.
                    row.Cells["colSendGoodsTime"].Value = order.OutBoundDate.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.OutBoundDate.ToString("yyyy-MM-dd HH:mm:ss");
                    // The link column always shows the same fixed text; the row's order is
                    // identified through its hidden cells and Tag, not through this text.
                    row.Cells["colZxcl"].Value = "订单详情";
                    if (this._allColumns.Contains("buyerNick"))
                    {
                        row.Cells["buyerNick"].Value = order.Buyernick;
                    }
                    if (this._allColumns.Contains("receiverPhone"))
                    {
                        row.Cells["receiverPhone"].Value = order.Receiverphone;
                    }
                    if (this._allColumns.Contains("receiverMobile"))
                    {
                        row.Cells["receiverMobile"].Value = order.Receivermobile;
                    }
                    if (this._allColumns.Contains("payAcount"))
                    {
                        row.Cells["payAcount"].Value = order.Payacount;
                    }
                    if (this._allColumns.Contains("deliveryPrintTime"))
                    {
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("isDeliveryPrinted"))
                    {
                        // Print flags are turned into one of two fixed labels: a value of 0 gives
                        // the first label and any other value gives the second. The same mapping
                        // is used for the bill-of-loading and logistics flags.
                        row.Cells["isDeliveryPrinted"].Value = (order.Isdeliveryprinted == 0) ? "未打印" : "已打印";
                    }
                    if (this._allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = (order.IsBillOfLoadingPrinted == 0) ? "未打印" : "已打印";
                    }
                    if (this._allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 0) ? "未打印" : "已打印";
                    }
                    if (this._allColumns.Contains("logisticsPrinter"))
                    {
                        row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                    }
                    if (this._allColumns.Contains("logisticsCompany"))
                    {
                        row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                    }
                    if (this._allColumns.Contains("logisticsNo"))
                    {
                        // A logistics type of 1 replaces the tracking number with a fixed text;
                        // every other type shows the stored number.
                        if (order.Logisticstype != 1)
                        {
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            row.Cells["logisticsNo"].Value = "无需物流";
                        }
                    }
                    if (this._allColumns.Contains("receiverStreetAddress"))
                    {
                        row.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;
                    }
                    if (this._allColumns.Contains("logisticsType"))
                    {
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (this._allColumns.Contains("shippingType"))
                    {
                        // The stored integer is cast to ShippingTypeEnum before lookup, so a
                        // number with no matching member is still passed through as an enum value.
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)order.Shippingtype);
                    }
                    if (this._allColumns.Contains("receiverName"))
                    {
                        row.Cells["receiverName"].Value = order.Receivername;
                    }
                    // The receiver name cell is highlighted whenever the search condition is not
                    // the first entry. This happens only when the receiver name column is configured.
                    if (this._allColumns.Contains("receiverName") && (this.cmbSearchCondition.SelectedIndex != 0))
                    {
                        row.Cells["receiverName"].Style.BackColor = Color.FromArgb(0xbb, 0xe3, 0x74);
                    }
                    if (this._allColumns.Contains("receiverDistrict"))
                    {
                        row.Cells["receiverDistrict"].Value = order.Receiverdistrict;
                    }
                    if (this._allColumns.Contains("receiverZip"))
                    {
                        row.Cells["receiverZip"].Value = order.Receiverzip;
                    }
                    if (this._allColumns.Contains("orderRemark"))
                    {
                        row.Cells["orderRemark"].Value = order.Orderremark;
                    }
                    if (this._allColumns.Contains("buyerMessage"))
                    {
                        row.Cells["buyerMessage"].Value = order.Buyermessage;
                    }
                    if (this._allColumns.Contains("salerCustom1"))
                    {
                        row.Cells["salerCustom1"].Value = order.Salercustom1;
                    }
                    if (this._allColumns.Contains("refundState"))
                    {
                        row.Cells["refundState"].Value = RefundStateGetter.GetRefundStateNameByState(order.Refundstate);
                    }
                    if (this._allColumns.Contains("deliveryState"))
                    {
                        // The delivery-state column is built from order.State, the same field the
                        // state column below uses, through a different formatter.
                        row.Cells["deliveryState"].Value = this.GetSendGoodStateString(order.State);
                    }
                    if (this._allColumns.Contains("state"))
                    {
                        row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                    }
                    // Print-status colouring applies only when the order-state filter value
                    // converts to 1. The user setting DGVBackColor picks the target. "ALL" colours
                    // the whole row, "SingleFirst" colours the first cell, and "SinglePrint" or an
                    // empty setting colours the isLogisticsPrinted cell. Any other value leaves
                    // the row uncoloured. In every case an Islogisticsprinted of 0 gets
                    // RGB(241,186,186) and anything else gets RGB(187,227,116).
                    if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 1)
                    {
                        string str = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                        if (str == "ALL")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.DefaultCellStyle.BackColor = Color.FromArgb(0xf1, 0xba, 0xba);
                            }
                            else
                            {
                                row.DefaultCellStyle.BackColor = Color.FromArgb(0xbb, 0xe3, 0x74);
                            }
                        }
                        else if (str == "SingleFirst")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                row.Cells[0].Style.BackColor = Color.FromArgb(0xf1, 0xba, 0xba);
                            }
                            else
                            {
                                row.Cells[0].Style.BackColor = Color.FromArgb(0xbb, 0xe3, 0x74);
                            }
                        }
                        else if ((str == "SinglePrint") || string.IsNullOrEmpty(str))
                        {
                            // The cell can only be coloured when the logistics-print column is
                            // configured; otherwise this mode changes nothing for the row.
                            if (this._allColumns.Contains("isLogisticsPrinted"))
                            {
                                if (order.Islogisticsprinted == 0)
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(0xf1, 0xba, 0xba);
                                }
                                else
                                {
                                    row.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(0xbb, 0xe3, 0x74);
                                }
                            }
                        }
                    }
                    if (this._allColumns.Contains("payAcountType"))
                    {
                        row.Cells["payAcountType"].Value = order.Payacounttype;
                    }
                    if (this._allColumns.Contains("tradeCode"))
                    {
                        row.Cells["tradeCode"].Value = order.Tradecode;
                    }
                    if (this._allColumns.Contains("receiptTime"))
                    {
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("deliveryTime"))
                    {
                        // Both deliveryTime and sendTime are filled from the same Deliverytime
                        // value using the same year-0001 blanking.
                        row.Cells["deliveryTime"].Value = (order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").IndexOf("0001") >= 0) ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("totalFee"))
                    {
                        row.Cells["totalFee"].Value = order.Totalfee;
                    }
                    if (this._allColumns.Contains("postFee"))
                    {
                        row.Cells["postFee"].Value = order.Postfee;
                    }
                    if (this._allColumns.Contains("payment"))
                    {
                        row.Cells["payment"].Value = order.Payment;
                    }
                    if (this._allColumns.Contains("nums"))
                    {
                        row.Cells["nums"].Value = order.Nums;
                    }
                    if (this._allColumns.Contains("orderCode"))
                    {
                        row.Cells["orderCode"].Value = order.Ordercode;
                    }
                    if (this._allColumns.Contains("outerCode"))
                    {
                        row.Cells["outerCode"].Value = order.Outercode;
                    }
                    if (this._allColumns.Contains("productName"))
                    {
                        row.Cells["productName"].Value = order.Productname;
                    }
                    if (this._allColumns.Contains("TradeTime"))
                    {
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("discountPrice"))
                    {
                        // The two discount columns are filled from the coupon fields, CouponPrice
                        // and OtherCouponPrice, not from fields carrying the column names.
                        row.Cells["discountPrice"].Value = order.CouponPrice;
                    }
                    if (this._allColumns.Contains("discountInfo"))
                    {
                        row.Cells["discountInfo"].Value = order.OtherCouponPrice;
                    }
                    if (this._allColumns.Contains("orderType"))
                    {
                        row.Cells["orderType"].Value = order.OrderTypeDes;
                    }
                    if (this._allColumns.Contains("printCode"))
                    {
                        row.Cells["printCode"].Value = order.Deliveryprintno;
                    }
                    if (this._allColumns.Contains("sendTime"))
                    {
                        row.Cells["sendTime"].Value = (order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").IndexOf("0001") >= 0) ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (this._allColumns.Contains("printInvoice"))
                    {
                        // Only the exact string "0" counts as no invoice; null, empty or any other
                        // value shows the second label.
                        if (order.Invoicerequirement == "0")
                        {
                            row.Cells["printInvoice"].Value = "否";
                        }
                        else
                        {
                            row.Cells["printInvoice"].Value = "是";
                        }
                    }
                    if (this._allColumns.Contains("productSellPropertys"))
                    {
                        row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                    }
                }
                // Run once after all rows exist, so it covers the complete list.
                this.dgvOrderList.SortRowHeaderIndex();
                // The first row is explicitly deselected after loading, and the two buttons are
                // then enabled only if some row is still selected afterwards.
                this.dgvOrderList.Rows[0].Selected = false;
                if (this.dgvOrderList.SelectedRows.Count > 0)
                {
                    this.btnRedownloadOrder.Enabled = true;
                    this.btnSave.Enabled = true;
                }
                else
                {
                    this.btnRedownloadOrder.Enabled = false;
                    this.btnSave.Enabled = false;
                }
                // The message box is shown only when the row count reaches 0x4e20 (20,000),
                // because && evaluates the prompt second. If the user answers Yes, the presenter's
                // batch delete runs for the shop currently chosen in cmbShop, converted to an int.
                if ((this.dgvOrderList.Rows.Count >= 0x4e20) && XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk).Equals(DialogResult.Yes))
                {
                    int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
                    this.OrderListPresenter.OnBatchDeleteOrderList(shopId);
                }
            }
        }

        /// <summary>
        /// Shows the district text in txtCity and stores its id in the Tag, so later code can read
        /// the id without parsing the text.
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            this.txtCity.Text = distinct;
            this.txtCity.Tag = distinctId;
        }

        /// <summary>
        /// Adds the checkbox column and then twelve frozen columns, in a fixed order. WinForms
        /// keeps frozen columns on the left while the rest scroll horizontally. The first nine are
        /// hidden and only carry values such as the order id, shop id, state and logistics number,
        /// which other methods read back by name. The last three are visible: a 40-pixel platform
        /// image column, a 70-pixel link column and the shop name. This must run before
        /// LoadOrderListGridData, which writes to these columns by name without checking.
        /// </summary>
        private void InitFrozenColumn()
        {
            // The checkbox column is added before the frozen columns and is made visible right
            // away.
            this.dgvOrderList.AddCheckBoxColumn();
            this.dgvOrderList.CheckBoxColumnVisible = true;
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colOrderId",
                HeaderText = "colOrderId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colOrderShopId",
                HeaderText = "ShopId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSate",
                HeaderText = "OrderSate",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colAppraiseState",
                HeaderText = "AppraiseState",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSysId",
                HeaderText = "sysid",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colbuyerNick",
                HeaderText = "buyerNick",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSendGoodsTime",
                HeaderText = "colSendGoodsTime",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "collogisticsNo",
                HeaderText = "logisticsNo",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // This column is named "isDelete" with no "col" prefix, and LoadOrderListGridData
            // writes to it under that exact name.
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "isDelete",
                HeaderText = "isDelete",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // The platform column is an image column, so its cells expect an image such as the one
            // ToolServer.GetSysImg returns, not text.
            this.dgvOrderList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "colSysType",
                HeaderText = "平台",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 40,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            this.dgvOrderList.Columns.Add(new DataGridViewLinkColumn
            {
                Name = "colZxcl",
                HeaderText = "",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 70,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colShop",
                HeaderText = "网店",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
        }

        /// <summary>
        /// Collects the order ids of all selected rows in grid row order, converting each hidden
        /// colOrderId value with DataConvert.ToInt. When nothing is selected it shows a prompt and
        /// returns null instead of an empty list, so callers must test for null.
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> orderIdList = new List<int>();
            foreach (DataGridViewRow row in this.dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    orderIdList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (orderIdList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return orderIdList;
        }

        /// <summary>
        /// Runs GetSelectedOrderWithsort through ExcuteUseProgessBar with the three print flags and
        /// unpacks its one-entry dictionary. The returned list is the dictionary key, which holds
        /// every selected order. The ref parameter receives the value, which is the print-filtered
        /// list. If the result is null or not that dictionary type, an empty list is returned and
        /// the ref argument is left as the caller passed it.
        /// </summary>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> orders = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(this.GetSelectedOrderWithsort), new object[] { isDelivery, isLogistics, isDelivertAndLogistics }) as Dictionary<IList<Bill_order>, IList<Bill_order>>;
            if (orders != null)
            {
                // The dictionary holds at most one entry, so this loop runs once at most and
                // assigns both outputs from that entry.
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> item in orders)
                {
                    billOrderList = item.Key;
                    billOrderListForNotPrinted = item.Value;
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// Walks the rows in their current grid order and takes the Bill_order from each selected
        /// row's Tag. The params are the three flags in the order isDelivery, isLogistics,
        /// isDelivertAndLogistics. Every selected order goes into billOrderListForNotPrint. An
        /// order joins billOrderList through the first branch that matches, so it is added at most
        /// once.
        /// </summary>
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            IList<Bill_order> billOrderListForNotPrint = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicOrders = new Dictionary<IList<Bill_order>, IList<Bill_order>>();
            Bill_order order = null;
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    if (this._allColumns.Contains("orderCode"))
                    {
                        DataConvert.ToString(this.dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    }
                    order = this.dgvOrderList.Rows[i].Tag as Bill_order;
                    // The State shown in the hidden colSate cell is written back onto the tagged
                    // Bill_order. This changes the same object stored in the row, not a copy.
                    order.State = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colSate"].Value);
                    if (order != null)
                    {
                        billOrderListForNotPrint.Add(order);
                        // Worked case: flags (false, true, false) and an order with
                        // Isdeliveryprinted 1 and Islogisticsprinted 0. The first test fails on
                        // its flag, the second passes, and the order is added once. With flags
                        // (false, false, true), the same order is skipped because the third branch
                        // requires both print flags to be 0.
                        if (DataConvert.ToBoolean(parms[0]) && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                        {
                            billOrderList.Add(order);
                        }
                        else if (DataConvert.ToBoolean(parms[1]) && !DataConvert.ToBoolean(order.Islogisticsprinted))
                        {
                            billOrderList.Add(order);
                        }
                        else if (DataConvert.ToBoolean(parms[2]) && !DataConvert.ToBoolean(order.Islogisticsprinted) && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                        {
                            billOrderList.Add(order);
                        }
                    }
                }
            }
            if ((billOrderListForNotPrint != null) && (billOrderList != null))
            {
                // The all-selected list becomes the key and the filtered list the value.
                // GetSelectedOrderWithSort relies on this order when it unpacks the pair.
                dicOrders.Add(billOrderListForNotPrint, billOrderList);
            }
            return dicOrders;
        }

        /// <summary>
        /// Expands a semicolon-separated list of order codes into the other orders it names,
        /// skipping ordercode itself. Only orders the presenter finds and whose Deliveryprintno is
        /// empty are returned. A string without any ';', such as a single code, gives an empty
        /// list. For example, OrderCodes "A;B;C;" with ordercode "B" is trimmed to "A;B;C", and
        /// only A and C are looked up.
        /// </summary>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                // Leading and trailing semicolons are trimmed first so the split does not start or
                // end with an empty code. Empty entries from a doubled ';' in the middle are still
                // skipped by the check below.
                string orderCodeNew = OrderCodes.Trim(new char[] { ';' });
                string[] orderCodeArr = orderCodeNew.Split(new char[] { ';' });
                if (orderCodeArr.Length > 0)
                {
                    foreach (string code in orderCodeArr)
                    {
                        // The comparison with ordercode is an exact, case-sensitive string match,
                        // so the current order is excluded only when its code is written
                        // identically.
                        if (!string.IsNullOrEmpty(code) && (ordercode != code))
                        {
                            Bill_order otherOrder = this.OrderListPresenter.GetBillOrder(code);
                            // Orders that already carry a delivery print number are left out, so
                            // only unprinted orders are returned.
                            if ((otherOrder != null) && string.IsNullOrEmpty(otherOrder.Deliveryprintno))
                            {
                                orderList.Add(otherOrder);
                            }
                        }
                    }
                }
            }
            return orderList;
        }
    }
}
