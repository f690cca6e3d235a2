/*
 * Builds the columns of the order grid dgvOrderList. InitFrozenColumn adds a leading block of
 * frozen columns, and LoadOrderListGridColumns keeps that block on every reload because it removes
 * only non-frozen columns. After that removal it adds scrollable columns: a fixed set from
 * LoadDistrColumns when the order-state combo holds "7", or otherwise one text column per
 * configured grid column. The codes of the scrollable columns added in the current load are
 * collected in _allColumns, which is cleared at the start of each reload.
 */
namespace jalrero.DOUYINOrderPrint.View
{
    using DevExpress.XtraEditors;
    using jalrero.DOUYINOrderPrint.DbEntity;
    using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
    using jalrero.DOUYINOrderPrint.IPresenter;
    using jalrero.OrderCommon.Common.PublicControl;
    using Renrafen.ToolBox.Controls;
    using Renrafen.ToolBox.DbEntity;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Adds the checkbox column and then thirteen columns, all marked Frozen. A frozen
        /// DataGridView column must have only frozen columns to its left, so this block has to be
        /// added before any scrollable column. The Frozen flag is also what
        /// LoadOrderListGridColumns uses to decide which columns to keep.
        /// </summary>
        private void InitFrozenColumn()
        {
            this.dgvOrderList.AddCheckBoxColumn();
            this.dgvOrderList.CheckBoxColumnVisible = true;
            // The first nine columns are hidden, fixed in size and not sortable, but rows can
            // still set their cells by column name.
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colOrderId", HeaderText = "colOrderId", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colOrderShopId", HeaderText = "ShopId", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colSate", HeaderText = "OrderSate", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colAppraiseState", HeaderText = "AppraiseState", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colSysId", HeaderText = "sysid", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colbuyerNick", HeaderText = "buyerNick", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colSendGoodsTime", HeaderText = "colSendGoodsTime", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "collogisticsNo", HeaderText = "logisticsNo", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "isDelete", HeaderText = "isDelete", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            // The remark, platform and colZxcl columns use image or link cells at fixed widths of
            // 40 or 70 pixels. Of these, only the platform column starts out visible.
            this.dgvOrderList.Columns.Add(new DataGridViewImageColumn() { Name = "colremark", HeaderText = "备注", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, Width = 40, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewImageColumn() { Name = "colSysType", HeaderText = "平台", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Width = 40, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewLinkColumn() { Name = "colZxcl", HeaderText = "", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Width = 70, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            // colShop is the last frozen column and the only one here that is text, visible and
            // left at the default width.
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colShop", HeaderText = "网店", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
        }

        /// <summary>
        /// Fixed layout of fifteen scrollable columns, used instead of the configured columns when
        /// the state filter is "7". Some columns get explicit widths, the rest keep the
        /// DataGridView default of 100 pixels, and several cannot be resized by the user.
        /// </summary>
        public void LoadDistrColumns()
        {
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "orderCode", HeaderText = "代发订单号", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 170, Resizable = DataGridViewTriState.True, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "parentOrderCode", HeaderText = "店铺订单号", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 170, Resizable = DataGridViewTriState.True, SortMode = DataGridViewColumnSortMode.Automatic });
            // This column is named "logisticsNo", which is distinct from the frozen hidden
            // "collogisticsNo", so lookups by name do not clash.
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "logisticsNo", HeaderText = "运单号", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 130, Resizable = DataGridViewTriState.True, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "logisticsCompany", HeaderText = "物流公司", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "state", HeaderText = "交易状态", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "appraiseState", HeaderText = "分配状态", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "expectedArriveTime", HeaderText = "分配时间", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "refundState", HeaderText = "售后状态", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "supplierShopName", HeaderText = "厂商店铺名称", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "receiverDistrict", HeaderText = "收货人所在地区", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 170, Resizable = DataGridViewTriState.True, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "receiverStreetAddress", HeaderText = "街道地址", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 330, Resizable = DataGridViewTriState.True, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "payTime", HeaderText = "支付时间", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 130, Resizable = DataGridViewTriState.True, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "orderRemark", HeaderText = "商家备注", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Resizable = DataGridViewTriState.True, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "productName", HeaderText = "商品名称", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = 200, Resizable = DataGridViewTriState.True, SortMode = DataGridViewColumnSortMode.Automatic });
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "nums", HeaderText = "商品数量", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
            // The same fifteen names are recorded in the same order as the columns added above, so
            // _allColumns matches the scrollable columns one for one. Any column added or renamed
            // above must be changed here as well.
            this._allColumns.Add("orderCode");
            this._allColumns.Add("parentOrderCode");
            this._allColumns.Add("logisticsNo");
            this._allColumns.Add("logisticsCompany");
            this._allColumns.Add("state");
            this._allColumns.Add("appraiseState");
            this._allColumns.Add("expectedArriveTime");
            this._allColumns.Add("refundState");
            this._allColumns.Add("supplierShopName");
            this._allColumns.Add("receiverDistrict");
            this._allColumns.Add("receiverStreetAddress");
            this._allColumns.Add("payTime");
            this._allColumns.Add("orderRemark");
            this._allColumns.Add("productName");
            this._allColumns.Add("nums");
        }

        /// <summary>
        /// Returns a static field, so the value is shared by every OrderListView instance rather
        /// than belonging to this one.
        /// </summary>
        public OrderAndProductDetailEntity getPreOrderEntity()
        {
            return OrderListView.preOrderEntity;
        }

        /// <summary>
        /// Rebuilds the scrollable part of the grid. It refreshes _shopList, drops all rows, clears
        /// _allColumns, removes non-frozen columns and then adds the new set. With state "7", both
        /// parameters are ignored.
        /// </summary>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {
            this._shopList = this.OrderListPresenter.GetAllShop();
            // Existing rows are dropped before the column set changes, and a collection is forced
            // only when there were rows to drop.
            if (this.dgvOrderList.Rows.Count > 0)
            {
                this.dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            this._allColumns.Clear();
            // Walks from the last index down because RemoveAt shifts later columns left. Counting
            // upward would skip the column that follows each removed one. Example: for [A frozen,
            // B, C], i=2 removes C, i=1 removes B and i=0 keeps A.
            for (int i = this.dgvOrderList.Columns.Count - 1; i > -1; i--)
            {
                if (!this.dgvOrderList.Columns[i].Frozen)
                {
                    this.dgvOrderList.Columns.RemoveAt(i);
                }
            }
            // The combo must have a selected value here, since ToString on a null SelectedValue
            // throws NullReferenceException. The comparison is made on the value's string form.
            if (this.cmbOrderState.SelectedValue.ToString() == "7")
            {
                this.LoadDistrColumns();
            }
            else
            {
                // Find belongs to List<T> and not to IList<T>, which is why the cast is made. The
                // lookup below only runs if the list passed in really is a List<Bill_column>,
                // because the as-cast yields null for any other IList.
                List<Bill_column> list = billColumnList as List<Bill_column>;
                Bill_column column2 = null;
                // When no grid columns are configured, the grid is left with only its frozen
                // columns and _allColumns stays empty.
                if (billGridColumnList.Count > 0)
                {
                    foreach (Bill_gridColumn column in billGridColumnList)
                    {
                        // Each configured code is recorded in configuration order, repeats
                        // included, whether or not a width is found for it.
                        this._allColumns.Add(column.Columncode);
                        // Takes the first Bill_column whose Columncode matches and uses its width
                        // only if that width is positive. For example, a match with Width 120
                        // gives a 120-pixel column, while Width 0 or no match falls through to the
                        // else branch.
                        if ((column2 = list.Find(p => p.Columncode == column.Columncode)) != null && column2.Width > 0)
                        {
                            // The header text comes from the grid-column entry, and only the width
                            // comes from the matching Bill_column.
                            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = column.Columncode, HeaderText = column.Columnname, Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Width = column2.Width, SortMode = DataGridViewColumnSortMode.Automatic });
                        }
                        else
                        {
                            // No width is set, so the column keeps the DataGridView default of 100
                            // pixels.
                            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = column.Columncode, HeaderText = column.Columnname, Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.Automatic });
                        }
                    }
                }
            }
        }
    }
}
