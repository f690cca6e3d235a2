/*
 * Fills the order grid from a list of Bill_order records and turns the selected rows back into
 * order lists for the printing and editing actions. InitFrozenColumn must run before
 * LoadOrderListGridData, because the loader writes cells by column name and a missing name throws.
 * LoadOrderListGridData stores each Bill_order in its row's Tag and copies selected fields into
 * cells, masking receiver data as it goes. _allColumns decides which optional cells are written.
 * GetSelectCode, GetSelectedOrderWithSort and GetSelectedOrderWithsort later read the row
 * selection, the order-id cell and the Tag.
 */
namespace jalrero.YZOrderPrint.View
{
    using DevExpress.XtraEditors;
    using jalrero.OrderCommon.Common.PublicControl;
    using jalrero.YZOrderPrint.Common;
    using jalrero.YZOrderPrint.DbEntity;
    using jalrero.YZOrderPrint.DbEntity.Enum;
    using jalrero.YZOrderPrint.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Controls;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Rebuilds every row from billOrderList and then updates the Tag, colours, buttons and
        /// row-count prompt. An empty list clears the grid and stops there: _orderCount, the
        /// buttons and the colour fields keep their old values.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            // Clearing the old rows first means a reload never mixes stale orders with new ones.
            // GC.Collect is then called to reclaim the released rows, which matters on large
            // lists.
            if (this.dgvOrderList.Rows.Count > 0)
            {
                this.dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            if (billOrderList.Count > 3000)
            {
                if (this.dgvOrderList.Columns["colremark"].Visible)
                {
                    this.dgvOrderList.Columns["colremark"].Visible = false;
                }
            }
            else if (!this.dgvOrderList.Columns["colremark"].Visible)
            {
                this.dgvOrderList.Columns["colremark"].Visible = true;
            }
            // The platform column is hidden on every load, before the per-row check of its Visible
            // flag.
            this.dgvOrderList.Columns["colSysType"].Visible = false;
            int index = 0;
            if (billOrderList.Count > 0)
            {
                // The total is recorded only when the second entry of cmbUnite is selected.
                // Otherwise _orderCount keeps its previous value.
                if (this.cmbUnite.SelectedIndex == 1)
                {
                    this._orderCount = billOrderList.Count;
                }
                this.DisableOrEnableDetailControls(true);
                using (IEnumerator<Bill_order> enumerator = billOrderList.GetEnumerator())
                {
                    Bill_order order;
                    while (enumerator.MoveNext())
                    {
                        order = enumerator.Current;
                        // Rows.Add returns the new row's index. The same index is used to fetch
                        // the row and to tell the first two rows apart below.
                        index = this.dgvOrderList.Rows.Add();
                        DataGridViewRow row = this.dgvOrderList.Rows[index];
                        // Tag holds the full order object. GetSelectedOrderWithsort reads it back,
                        // so every row built here must keep it.
                        row.Tag = order;
                        // The cast assumes _shopList really is a List<Sys_shop>. When no shop Id
                        // matches order.Shopid, Find returns null and the shop id and shop name
                        // cells stay empty.
                        Sys_shop shop = ((List<Sys_shop>) this._shopList).Find(delegate (Sys_shop p) {
                            return p.Id == order.Shopid;
                        });
                        // The first two rows' default back colours are captured here, before the
                        // gray or print-state colouring further down changes them.
                        if (index == 0)
                        {
                            this.defaultColorForFirst = row.DefaultCellStyle.BackColor;
                        }
                        else if (index == 1)
                        {
                            this.defaultColorForSecond = row.DefaultCellStyle.BackColor;
                        }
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
                        if (this.dgvOrderList.Columns["colremark"].Visible)
                        {
                            row.Cells["colremark"].Value = this.GetRemarkImageByState(order.Orderremarkflag);
                            row.Cells["colremark"].ToolTipText = order.Orderremark;
                        }
                        row.Cells["collogisticsNo"].Value = order.Logisticsno;
                        row.Cells["colOrderShopId"].Value = order.Shopid;
                        // A DateTime left at its default formats with year 0001, so this test
                        // shows such dates as an empty cell instead. The same test is used for
                        // every time column below.
                        row.Cells["colSendGoodsTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                        row.Cells["colZxcl"].Value = "在线处理";
                        // _allColumns holds the names of the optional columns that actually exist
                        // in the grid. Each cell below is written only when its name is present,
                        // because indexing Cells by an unknown name throws.
                        if (this._allColumns.Contains("buyerNick"))
                        {
                            row.Cells["buyerNick"].Value = order.Buyernick;
                        }
                        if (this._allColumns.Contains("receiverPhone"))
                        {
                            // Null or empty phone values are stored unchanged. Only a non-empty
                            // value goes through ReplaceWithSpecialChar.
                            string receiverPhone = order.Receiverphone;
                            if (!string.IsNullOrEmpty(receiverPhone))
                            {
                                receiverPhone = ReplaceWithSpecialChar(receiverPhone, 0, 4, '*');
                            }
                            row.Cells["receiverPhone"].Value = receiverPhone;
                        }
                        if (this._allColumns.Contains("receiverMobile"))
                        {
                            string receiverMobile = order.Receivermobile;
                            if (!string.IsNullOrEmpty(receiverMobile))
                            {
                                receiverMobile = ReplaceWithSpecialChar(receiverMobile, 4, 4, '*');
                            }
                            row.Cells["receiverMobile"].Value = receiverMobile;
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
                            row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                        }
                        if (this._allColumns.Contains("isBillOfLoadingPrinted"))
                        {
                            row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                        }
                        if (this._allColumns.Contains("logisticsPrintTime"))
                        {
                            row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (this._allColumns.Contains("isLogisticsPrinted"))
                        {
                            row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
                        }
                        if (this._allColumns.Contains("logisticsPrinter"))
                        {
                            row.Cells["logisticsPrinter"].Value = order.Logisticsprinter;
                        }
                        if (this._allColumns.Contains("logisticsCompany"))
                        {
                            row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                        }
                        // Orders whose Logisticstype is 1 show fixed text here instead of a
                        // tracking number. Every other type shows Logisticsno.
                        if (this._allColumns.Contains("logisticsNo"))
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
                        if (this._allColumns.Contains("receiverStreetAddress"))
                        {
                            // The foreach walks the original address, because it captured that
                            // string before the variable is reassigned. Each digit, ASCII or other
                            // letter, and Chinese numeral from one to ten or zero is replaced
                            // everywhere by Replace, while other characters stay. For example,
                            // "Room 12B" becomes "**** ***".
                            string receiverStreetAddress = order.Receiverstreetaddress;
                            foreach (char ch in receiverStreetAddress)
                            {
                                if (!char.IsNumber(ch) && !char.IsLower(ch) && !char.IsUpper(ch) && (ch != '一') && (ch != '二') && (ch != '三') && (ch != '四') && (ch != '五') && (ch != '六') && (ch != '七') && (ch != '八') && (ch != '九') && (ch != '十') && (ch != '零'))
                                {
                                    continue;
                                }
                                receiverStreetAddress = receiverStreetAddress.Replace(ch, '*');
                            }
                            row.Cells["receiverStreetAddress"].Value = receiverStreetAddress;
                        }
                        if (this._allColumns.Contains("logisticsType"))
                        {
                            row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                        }
                        if (this._allColumns.Contains("shippingType"))
                        {
                            row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum) order.Shippingtype);
                        }
                        if (this._allColumns.Contains("receiverName"))
                        {
                            // The branch depends on the name's length: "Smith" (5 characters)
                            // takes the (1, 1) arguments, and a two-character name takes (1, 0).
                            // The Length access assumes Receivername is not null.
                            string receiverName = order.Receivername;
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
                        // Whenever a search condition other than the first is chosen and the column
                        // exists, the receiver name cell gets the same green used for printed orders.
                        if ((this.cmbSearchCondition.SelectedIndex != 0) && this._allColumns.Contains("receiverName"))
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
                            row.Cells["deliveryState"].Value = this.GetSendGoodStateString(order.State);
                        }
                        if (this._allColumns.Contains("appraiseState"))
                        {
                            row.Cells["appraiseState"].Value = this.GetAppraisestateString(order.Appraisestate);
                        }
                        if (this._allColumns.Contains("state"))
                        {
                            row.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);
                        }
                        // Print-state colouring runs only when the order state filter's value
                        // converts to 0. The colour target comes from the user setting
                        // DGVBackColor: "ALL" colours the whole row, and "SingleFirst" colours
                        // cell 0, which is the check box column added first by InitFrozenColumn.
                        // "SinglePrint" or an empty setting colours only the isLogisticsPrinted
                        // cell. Any other value leaves the colours alone.
                        if (DataConvert.ToInt(this.cmbOrderState.SelectedValue) == 0)
                        {
                            string userConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
                            if (userConfig == "ALL")
                            {
                                // Pink marks orders whose logistics slip has not been printed.
                                // Green marks those that have.
                                if (order.Islogisticsprinted == 0)
                                {
                                    row.DefaultCellStyle.BackColor = Color.FromArgb(0xf1, 0xba, 0xba);
                                }
                                else
                                {
                                    row.DefaultCellStyle.BackColor = Color.FromArgb(0xbb, 0xe3, 0x74);
                                }
                            }
                            else if (userConfig == "SingleFirst")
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
                            else if ((userConfig == "SinglePrint") || string.IsNullOrEmpty(userConfig))
                            {
                                // In this mode the colour needs the isLogisticsPrinted cell. If
                                // that column is absent, nothing is coloured.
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
                            row.Cells["payAcountType"].Value = PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);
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
                            row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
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
                        if (this._allColumns.Contains("payAcountType"))
                        {
                            row.Cells["payAcountType"].Value = PayTypeGetter.GetPayAccountTypeByTypeValue(order.Payacounttype);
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
                        if (this._allColumns.Contains("ppcod"))
                        {
                            row.Cells["ppcod"].Value = order.PPCod;
                        }
                        if (this._allColumns.Contains("productSellPropertys"))
                        {
                            row.Cells["productSellPropertys"].Value = order.ProductSellPropertys;
                        }
                    }
                }
                // Rows[0] exists at this point because this branch only runs for a non-empty list.
                this.dgvOrderList.SortRowHeaderIndex();
                // First the grid's default selection of row 0 is cleared. The two buttons are then
                // enabled only if some row is still selected.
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
                // 0x4e20 is 20,000 rows. At that size the user is warned that memory use and
                // search speed may suffer and is asked whether to delete older data. Only a Yes
                // answer triggers a batch delete for the shop currently chosen in cmbShop.
                if ((this.dgvOrderList.Rows.Count >= 0x4e20) && XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk).Equals(DialogResult.Yes))
                {
                    int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
                    this.OrderListPresenter.OnBatchDeleteOrderList(shopId);
                }
            }
        }

        /// <summary>
        /// The district text is shown in txtCity and its id is stored in the box's Tag. Code that
        /// reads the id should take it from Tag, not parse the text.
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            this.txtCity.Text = distinct;
            this.txtCity.Tag = distinctId;
        }

        /// <summary>
        /// Creates the fixed left-hand columns that LoadOrderListGridData writes by name, so it
        /// must run before the first load. The check box column is added first and becomes cell 0.
        /// Next come hidden columns carrying order id, shop id, state, appraise state, platform id,
        /// buyer nick, send time, logistics number and delete flag. Last come the visible remark
        /// image, platform image, link and shop name columns. All are frozen, so they stay in place
        /// when the grid scrolls sideways.
        /// </summary>
        private void InitFrozenColumn()
        {
            this.dgvOrderList.AddCheckBoxColumn();
            this.dgvOrderList.CheckBoxColumnVisible = true;
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colOrderId", HeaderText = "colOrderId", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colOrderShopId", HeaderText = "ShopId", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colSate", HeaderText = "OrderSate", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colAppraiseState", HeaderText = "AppraiseState", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colSysId", HeaderText = "sysid", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colbuyerNick", HeaderText = "buyerNick", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colSendGoodsTime", HeaderText = "colSendGoodsTime", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable }); ;
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "collogisticsNo", HeaderText = "logisticsNo", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "isDelete", HeaderText = "isDelete", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewImageColumn { Name = "colremark", HeaderText = "备注", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, Width = 40, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewImageColumn { Name = "colSysType", HeaderText = "平台", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Width = 40, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewLinkColumn { Name = "colZxcl", HeaderText = "", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Width = 70, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn { Name = "colShop", HeaderText = "网店", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
        }

        /// <summary>
        /// Collects the order ids from the colOrderId cell of each selected row, in grid order.
        /// When nothing is selected, the user is told to pick an order first and null is returned
        /// instead of an empty list, so callers must check for null.
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> list = new List<int>();
            foreach (DataGridViewRow row in (IEnumerable) this.dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    list.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (list.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return list;
        }

        /// <summary>
        /// Runs GetSelectedOrderWithsort behind a progress bar and unpacks its single-entry
        /// dictionary. The key (every selected order) is returned, and the value (the
        /// not-yet-printed subset) is passed out through billOrderListForNotPrinted. If the call
        /// yields no dictionary, an empty list is returned and the ref argument keeps whatever the
        /// caller passed in.
        /// </summary>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            IList<Bill_order> list = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> dictionary = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(this.GetSelectedOrderWithsort), new object[] { isDelivery, isLogistics, isDelivertAndLogistics }) as Dictionary<IList<Bill_order>, IList<Bill_order>>;
            if (dictionary != null)
            {
                // The loop body runs once, since GetSelectedOrderWithsort adds exactly one pair.
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> pair in dictionary)
                {
                    list = pair.Key;
                    billOrderListForNotPrinted = pair.Value;
                }
            }
            return list;
        }

        /// <summary>
        /// parms[0], parms[1] and parms[2] are the delivery, logistics and delivery-and-logistics
        /// flags, in the order GetSelectedOrderWithSort passes them. It walks the rows by index and
        /// gathers the Tag order of each selected row.
        /// </summary>
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            IList<Bill_order> list = new List<Bill_order>();
            IList<Bill_order> list2 = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> dictionary = new Dictionary<IList<Bill_order>, IList<Bill_order>>();
            Bill_order tag = null;
            for (int i = 0; i < this.dgvOrderList.Rows.Count; i++)
            {
                if (this.dgvOrderList.Rows[i].Selected)
                {
                    int num2 = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string ordercode = DataConvert.ToString(this.dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    tag = this.dgvOrderList.Rows[i].Tag as Bill_order;
                    // The state shown in the hidden colSate cell is copied back onto the order, so
                    // the returned objects carry the grid's value.
                    tag.State = DataConvert.ToInt(this.dgvOrderList.Rows[i].Cells["colSate"].Value);
                    if (tag != null)
                    {
                        list2.Add(tag);
                        // The flags are tested in order, and an order is added to the not-printed
                        // list at most once. With the delivery flag set, the first branch takes
                        // orders whose delivery slip is unprinted. An order whose delivery slip is
                        // already printed can still be added by a later branch whose flag is set.
                        // The third branch requires both slips to be unprinted.
                        if (DataConvert.ToBoolean(parms[0]) && !DataConvert.ToBoolean(tag.Isdeliveryprinted))
                        {
                            list.Add(tag);
                        }
                        else if (DataConvert.ToBoolean(parms[1]) && !DataConvert.ToBoolean(tag.Islogisticsprinted))
                        {
                            list.Add(tag);
                        }
                        else if (((DataConvert.ToBoolean(parms[2]) && !DataConvert.ToBoolean(tag.Islogisticsprinted)) && !DataConvert.ToBoolean(tag.Isdeliveryprinted)))
                        {
                            list.Add(tag);
                        }
                    }
                }
            }
            if ((list2 != null) && (list != null))
            {
                // The single pair has all selected orders as its key and the not-printed subset as
                // its value. A dictionary is used so both lists come back through the one object
                // returned by the progress-bar call.
                dictionary.Add(list2, list);
            }
            return dictionary;
        }

        /// <summary>
        /// Splits a ';'-separated code list and loads, through the presenter, every order except
        /// ordercode. It keeps only orders that load and have no Deliveryprintno yet. A list
        /// without any ';' returns empty, so a lone code yields nothing.
        /// </summary>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            IList<Bill_order> list = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                // Leading and trailing ';' are trimmed before splitting, and empty pieces are
                // skipped below. For example, "A;B;C;" with ordercode "B" looks up A and C only.
                string[] strArray = OrderCodes.Trim(new char[] { ';' }).Split(new char[] { ';' });
                if (strArray.Length > 0)
                {
                    foreach (string str2 in strArray)
                    {
                        if (!string.IsNullOrEmpty(str2) && (ordercode != str2))
                        {
                            Bill_order billOrder = this.OrderListPresenter.GetBillOrder(str2);
                            if ((billOrder != null) && string.IsNullOrEmpty(billOrder.Deliveryprintno))
                            {
                                list.Add(billOrder);
                            }
                        }
                    }
                }
            }
            return list;
        }
    }
}
