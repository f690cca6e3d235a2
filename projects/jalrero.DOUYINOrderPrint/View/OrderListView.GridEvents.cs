/*
 * Handles events for the order list control. Filter combos re-run SearchData, the sorting combo
 * re-sorts the grid already loaded, and the order-product grid saves short-name and sales-property
 * edits. Selecting a grid row loads that order into the detail panel and records its ids in
 * _orderId and _sysId. The row's Tag holds its Bill_order, which show-plaintext reads and save
 * changes in place, writes to the database and puts back. Show-plaintext stores decrypted values
 * in the text boxes' Tag properties, and btnSave_Click compares against them to tell which
 * receiver fields the user actually edited.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using Renrafen.ToolBox.Tool.MyTransparentPanal;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.OrderCommon.DeliveryTmp;
using jalrero.DOUYINOrderPrint.DbEntity.intf;
using grproLib;
using jalrero.Controls;
using jalrero.DouYinOrderCommon;
namespace jalrero.DOUYINOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// A null list leaves the combo as it is. Binding an empty list first makes the combo drop
        /// its previous binding, because assigning the same list instance again would not rebind
        /// it. The items then show Name and return Value.
        /// </summary>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                this.cmbExpressCompany.DataSource = new List<Bean>();
                cmbExpressCompany.DataSource = expressCompanyList;
                this.cmbExpressCompany.DisplayMember = "Name";
                this.cmbExpressCompany.ValueMember = "Value";
                // Setting SelectedIndex to 0 on an empty list would throw, so an empty list is
                // bound with no selection.
                if (expressCompanyList.Count > 0)
                {
                    this.cmbExpressCompany.SelectedIndex = 0;
                }
                // Suggestions come from the bound items, which lets the user type part of a
                // company name to find it (see the tooltip below).
                this.cmbExpressCompany.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
                this.cmbExpressCompany.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            }
        }

        /// <summary>
        /// The state value "6" turns off batch edit, both print buttons, combined print and batch
        /// send. "7" switches distributor permissions on. Any other value switches them off and
        /// turns those five buttons back on. The comparisons use the string form of SelectedValue.
        /// </summary>
        private void cmbOrderState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbOrderState.SelectedValue.ToString() == "6")  //屏蔽物流打印、发货单打印
            {
                tsdBatchEdit.Enabled = false;
                tsdPrintLogistics.Enabled = false;
                tsdPrintDelivery.Enabled = false;
                tsdPrintTogher.Enabled = false;
                tsbBatchSendGoods.Enabled = false;
            }
            else if (cmbOrderState.SelectedValue.ToString() == "7")  //分销订单列表特殊处理
            {
                // In the "7" branch this handler leaves the five toolbar buttons' Enabled flags
                // unchanged.
                SetDistrControlPermissions(true);
            }
            else
            {
                SetDistrControlPermissions(false);
                tsdBatchEdit.Enabled = true;
                tsdPrintLogistics.Enabled = true;
                tsdPrintDelivery.Enabled = true;
                tsdPrintTogher.Enabled = true;
                tsbBatchSendGoods.Enabled = true;
            }
            // Runs after every branch, so each state change reloads the list with the new filter.
            SearchData();
        }

        /// <summary>
        /// Like the other filter combos in this file, a change only re-runs the search with the
        /// current filter values.
        /// </summary>
        private void cmbship_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void cmbPrintState_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        /// <summary>
        /// The sort option matches either its numeric value or its Chinese display label, so it
        /// works whichever one SelectedValue returns. Each option sorts the rows already in the
        /// grid ascending by one column; nothing is re-queried. An unmatched value does nothing.
        /// </summary>
        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            string val = cmbSorting.SelectedValue.ToString();
            if (val == "0" || val == "按下单时间排序")
            {
                // Columns[name] returns null when the grid has no column with that name, so an
                // option for a missing column returns without sorting instead of passing null to
                // Sort.
                if (this.dgvOrderList.Columns["TradeTime"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["TradeTime"], ListSortDirection.Ascending);
            }
            else if (val == "1" || val == "按付款时间排序")
            {
                if (this.dgvOrderList.Columns["payTime"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["payTime"], ListSortDirection.Ascending);
            }
            else if (val == "2" || val == "按交易类型排序")
            {
                if (this.dgvOrderList.Columns["payAcountType"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["payAcountType"], ListSortDirection.Ascending);
            }
            else if (val == "3" || val == "按收货人所在地区排序")
            {
                if (this.dgvOrderList.Columns["receiverDistrict"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["receiverDistrict"], ListSortDirection.Ascending);
            }
            else if (val == "4" || val == "按配送方式排序")
            {
                if (this.dgvOrderList.Columns["shippingType"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["shippingType"], ListSortDirection.Ascending);
            }
            else if (val == "5" || val == "按快递单打印状态排序")
            {
                if (this.dgvOrderList.Columns["isLogisticsPrinted"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["isLogisticsPrinted"], ListSortDirection.Ascending);
            }
            else if (val == "6" || val == "按发货单打印状态排序")
            {
                if (this.dgvOrderList.Columns["isDeliveryPrinted"] == null)
                {
                    return;
                }
                this.dgvOrderList.Sort(this.dgvOrderList.Columns["isDeliveryPrinted"], ListSortDirection.Ascending);
            }
        }

        private void cmbOrderTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        private void cmbUnite_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }

        /// <summary>
        /// The value "-2" opens the district screening view instead of searching. Any other value
        /// searches at once, and a null selected item does nothing.
        /// </summary>
        public void cmbDistrictScreening_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bean districtScreening = this.cmbDistrictScreening.SelectedItem as Bean;
            if (districtScreening != null)
            {
                if (districtScreening.Value != "-2")
                {
                    this.SearchData();
                    return;
                }
                this.OrderListPresenter.ShowDistrictScreeningView();
            }
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();

        }


        /// <summary>
        /// 搜索框下拉列表改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SearchData();
        }

        /// <summary>
        /// Keeps the lower panel 250 pixels tall; for example, a height of 700 gives a
        /// SplitterDistance of 450. If that would fall below Panel1MinSize, the splitter is left
        /// where it is. Because this runs on every paint, a resize re-applies it and a manual drag
        /// is reset.
        /// </summary>
        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            if (this.splitContainerForAll.Height - 250 >= this.splitContainerForAll.Panel1MinSize)
            {
                this.splitContainerForAll.SplitterDistance = this.splitContainerForAll.Height - 250;
            }
        }

        /// <summary>
        /// Clears the box only when it still holds the exact hint text, so anything the user typed
        /// is kept.
        /// </summary>
        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            if (this.txtSearchCondition.Text == "订单编号/运单号/商品名称/商家编码/收货人/买家昵称/手机号/多个订单号(运单号)用,分割")
            {
                this.txtSearchCondition.Text = string.Empty;
            }
        }

        #region 订单列表事件
        /// <summary>
        /// 快递公司下拉框鼠标进入时显示提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbExpressCompany_MouseEnter(object sender, EventArgs e)
        {
            // One ToolTip is created on the first hover and reused on later hovers.
            if (this._toolTip == null)
            {
                this._toolTip = new ToolTip();
            }
            this._toolTip.Show("可输入快递公司名称进行快速搜索、选择", this.cmbExpressCompany);
        }

        /// <summary>
        /// 鼠标离开时隐藏提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbExpressCompany_MouseLeave(object sender, EventArgs e)
        {
            // Relies on the MouseEnter handler above having created _toolTip.
            this._toolTip.Hide(this.cmbExpressCompany);
        }

        #region dgvOrderList Event
        /// <summary>
        /// While the grid's NotCauseSelectionChanged flag is set, this handler does nothing, not
        /// even updating the selected-count label.
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvOrderList.NotCauseSelectionChanged)
            {
                return;
            }
            SetDataGridViewSelectedCount();

            // _orderId is reset so that with no selection it stays 0. _sysId keeps its previous
            // value in that case.
            this._orderId = 0;
            if (this.dgvOrderList.SelectedRows.Count > 0)
            {
                // The first entry of SelectedRows drives the detail panel. Its ids are kept for
                // btnSave_Click and btnSettingCity_Click.
                this._orderId = DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
                this.OrderListPresenter.LoadOrderDetails(this._orderId);
                // The detail controls are editable only when the state column is 1 or 2 and the
                // row's isDelete is not 1.
                if ((DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 1 || DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 2) && DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) != 1)
                {
                    this.DisableOrEnableDetailControls(true);
                }
                else
                {
                    this.DisableOrEnableDetailControls(false);
                }

                // Save and redownload are enabled for any selected row, even when the detail
                // controls are disabled.
                this.btnSave.Enabled = true;
                this.btnRedownloadOrder.Enabled = true;
            }
        }

        /// <summary>
        /// Right-aligns the count label with the grid's right edge. For a grid at X 10 with width
        /// 800 and a label 120 wide, the label moves to X 690.
        /// </summary>
        private void SetDataGridViewSelectedCount()
        {
            int count = this.dgvOrderList.SelectedRows.Count;
            this.lblSelectCount.Text = "当前选中 " + count.ToString() + " 条订单";
            int selectCountX = this.dgvOrderList.Location.X + this.dgvOrderList.Width;
            this.lblSelectCount.Location = new System.Drawing.Point(selectCountX - this.lblSelectCount.Width, this.lblSelectCount.Location.Y);
        }

        /// <summary>
        /// The context-menu item visibility follows the state filter. "6" shows only recovery, "7"
        /// hides both items, "-1" shows both, and any other value shows only abandon. The final
        /// else-if covers the one case left.
        /// </summary>
        private void dgvOrderList_MouseDown(object sender, MouseEventArgs e)
        {

            if (cmbOrderState.SelectedValue.ToString() == "6")
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = false;
            }
            else if (cmbOrderState.SelectedValue.ToString() == "7")
            {
                tsRecoveryOrder.Visible = false;
                tsAbandonOrder.Visible = false;
            }
            else if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                tsRecoveryOrder.Visible = false;
                tsAbandonOrder.Visible = true;
            }
            else if (cmbOrderState.SelectedValue.ToString() == "-1")
            {
                tsRecoveryOrder.Visible = true;
                tsAbandonOrder.Visible = true;
            }

            // Only a right click assigns the order context menu to the grid.
            if (e.Button == MouseButtons.Right)
            {
                //设定当前鼠标右键为订单表右键菜单
                this.dgvOrderList.ContextMenuStrip = this.contextMenuOrder;
            }
        }

        private void dgvOrderList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells have index -1, so clicks on them and any non-left click are ignored.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (this.dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl") // 当选中的为 客管标签时执行
            {
                // The order code comes from the clicked row.
                string id = this.dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value.ToString();

                // The order is looked up by its order code. If no order is found or it has no
                // detail URL, the click does nothing.
                Bill_order order = this.OrderListPresenter.GetBillOrder(id);
                if (order != null)
                {
                    string detailUrl = order.Detailurl;

                    if (!string.IsNullOrEmpty(detailUrl))
                        UrlUtil.OpenUrlUseDefaultBrowser(detailUrl);
                }

            }
            
        }

        /// <summary>
        /// Each width change saves the new width through the presenter. The Bill_column is keyed by
        /// the column's header text, not its Name.
        /// </summary>
        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            int width = e.Column.Width;
            string columnName = e.Column.HeaderText;

            Bill_column billColumn = new Bill_column();
            billColumn.Columnname = columnName;
            billColumn.Width = width;
            this.OrderListPresenter.UpdateBillColumn(billColumn);
        }

        //商品简称、销售属性修改
        private void dgvOrderProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The product grid has two editable columns: short name and sales property. Header
            // cells (index -1) are skipped.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }

            DataGridView dgv = sender as DataGridView;
            if (dgv.Columns[e.ColumnIndex].Name == "colProductShortName")
            {
                // When the order row selected in the order grid has isDelete 1, a non-empty edit
                // is refused. A message is shown and the cell is cleared. Clearing a cell to empty
                // is still allowed.
                if (this.dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改商品简称，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }


                // EditedFormattedValue is written into Value so that the reads below see the text
                // just entered.
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                // The same text is stored as both Itemshortname and itemMainShortName. The record
                // carries the product's name, code, product id, online key and shop id from the
                // same row.
                Bill_itemShortName itemShortName = new Bill_itemShortName();
                itemShortName.Itemname = DataConvert.ToString(dgv["colProductName", e.RowIndex].Value);
                itemShortName.itemMainShortName = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                itemShortName.Itemshortname = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                itemShortName.Code = DataConvert.ToString(dgv["colProductCode", e.RowIndex].Value);
                itemShortName.productId = DataConvert.ToString(dgv["colProductonlinekey", e.RowIndex].Value);
                itemShortName.Onlinekey = DataConvert.ToString(dgv["colOnlineKey", e.RowIndex].Value);
                itemShortName.Shopid = DataConvert.ToInt(dgv["colShopId", e.RowIndex].Value);
                this.OrderListPresenter.SaveProductShortName(itemShortName);
            }

            if (dgv.Columns[e.ColumnIndex].Name == "colSellProp")
            {
                if (this.dgvOrderList.SelectedRows.Count > 0 && DataConvert.ToInt(this.dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) == 1 && !string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    XtraMessageBox.Show("该商品是废弃订单的商品，不允许修改销售属性，请重新选择订单。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dgv[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                    return;
                }

                // The sales property is saved on the order-product record identified by the colId
                // cell.
                dgv[e.ColumnIndex, e.RowIndex].Value = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                Bill_orderProduct orderProduct = new Bill_orderProduct();
                orderProduct.Id = DataConvert.ToInt(dgv["colId", e.RowIndex].Value);
                orderProduct.Productsellproperty = DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].Value);
                this.OrderListPresenter.SaveProductDetail(orderProduct);
                // After the product is saved, the order's combined ProductSellPropertys is rebuilt
                // from all of its products, joined with commas. For example, properties "" and "L"
                // give ",L,", which Trim(',') turns into "L". Only the outer commas are trimmed,
                // so an empty property in the middle leaves ",,". If bill_orderId converts to 0 or
                // less, this step is skipped.
                int orderId = DataConvert.ToInt(dgv["bill_orderId", e.RowIndex].Value);
                if (orderId > 0)
                {
                    OrderAndProductDetailEntity productDetail = this.OrderListPresenter.GetOrderDetailInfoByOrderId(orderId);
                    if (productDetail.billOrderProductList != null && productDetail.billOrderProductList.Count > 0)
                    {
                        IList<Bill_orderProduct> productList = productDetail.billOrderProductList;
                        string orderProductSellProperty = string.Empty;
                        foreach (Bill_orderProduct product in productList)
                        {
                            orderProductSellProperty += product.Productsellproperty + ",";
                        }
                        orderProductSellProperty = orderProductSellProperty.Trim(',');
                        // This Bill_order is built fresh with only Id and ProductSellPropertys
                        // set.
                        Bill_order upOrder = new Bill_order();
                        upOrder.Id = orderId;
                        upOrder.ProductSellPropertys = orderProductSellProperty;
                        this.OrderListPresenter.SaveOrder(upOrder);

                    }
                }
            }
        }

        /// <summary>
        /// Handling DataError stops the grid's default error dialog. The failing cell is given a
        /// system image from ToolServer, and any exception from that assignment is logged rather
        /// than thrown.
        /// </summary>
        private void dgvOrderProduct_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            Image img = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(50, false);
            if (img != null)
            {
                try
                {
                    this.dgvOrderList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = img;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }


        #endregion

        #region 工具栏事件
        /// <summary>
        /// tsbSortSetting 排序设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSortSetting_Click(object sender, EventArgs e)
        {
            // The sort settings are handled entirely by the presenter.
            this.OrderListPresenter.SetBillOrderSort();
        }
        #endregion

        #region 上面工具条事件

        /// <summary>
        /// 订单编码 按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the search box runs the same search as the search button.
            if (e.KeyCode == Keys.Enter)//刷新
            {
                this.SearchData();
            }
        }
        // 点击搜索进行搜索
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }
        // 点击高级搜索
        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            // After the advanced search view is shown, the product detail area is cleared if no
            // order row is selected.
            this.OrderListPresenter.ShowHighSearchView();
            if (this.dgvOrderList.SelectedRows.Count <= 0)
            {
                this.ClearOrderProductDetail();
            }
        }
        // 点击丢货订单查询
        private void btnSearchMissedOrder_Click(object sender, EventArgs e)
        {
            this.OrderListPresenter.MissedOrderSearchView();
        }
        #endregion
        #region 订单信息

        /// <summary>
        /// 设置配送区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // Uses the _sysId recorded by the last row selection.
            this.OrderListPresenter.SettingLocationCity(this._sysId);
        }

        /// <summary>
        /// 设置所属区域
        /// </summary>
        /// <param name="distinct">区域名称</param>
        /// <param name="distinctId">区域ID</param>
        public void SettingDistinct(string distinct, int distinctId)
        {
            // The text box shows the district name, and its Tag keeps the district id.
            // btnSave_Click reads that Tag into Receiverdistrictid.
            this.txtCity.Text = distinct;
            this.txtCity.Tag = distinctId; //保存时，用做原区域ID使用
        }

        /// <summary> 
        /// 显示明文按钮 只解密最后选中的订单 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        private void btnShowPlaintext_Click(object sender, EventArgs e)
        { 
            // The row that drives the detail panel is decrypted; its Tag holds the order bound to that row.
            Bill_order selectedOrder = this.dgvOrderList.SelectedRows[0].Tag as jalrero.DOUYINOrderPrint.DbEntity.Bill_order; 

            //先将显示密文赋值
            this.txtReceiver.Text = selectedOrder.Receivername; 
            // The masked values from the row's order are shown first, so the fields show something
            // even if decryption fails.
            this.txtStreetAddress.Text = selectedOrder.Receiverstreetaddress;

            // Decryption is attempted only when the mobile or phone number contains '*'. Otherwise
            // the stored values are shown as they are.
            if (selectedOrder.Receivermobile.Contains("*") || selectedOrder.Receiverphone.Contains("*"))
            {
                string returnMessage = string.Empty;
                // Decryption works on a new Bill_order that holds only the fields it needs.
                // selectedOrder is not passed, so the order in the row's Tag keeps its masked
                // values.
                Bill_order decryptOrder = new Bill_order();
                decryptOrder.Ordercode = selectedOrder.Ordercode;
                decryptOrder.Shopid = selectedOrder.Shopid;
                decryptOrder.Receivername = selectedOrder.Receivername;
                decryptOrder.Receivermobile = selectedOrder.Receivermobile;
                decryptOrder.Receiverphone = selectedOrder.Receiverphone;
                decryptOrder.Receiverstreetaddress = selectedOrder.Receiverstreetaddress;
                decryptOrder.ReceiverStreeName = selectedOrder.ReceiverStreeName;
                decryptOrder.EncryptReceiverName = selectedOrder.EncryptReceiverName;
                decryptOrder.EncryptReceiverPhone = selectedOrder.EncryptReceiverPhone;
                decryptOrder.EncryptReceiverAddress = selectedOrder.EncryptReceiverAddress;
                bool success = this.OrderListPresenter.GetOrderListDecrypt(decryptOrder, ref returnMessage);
               
               
                // The presenter's message is shown whether or not decryption succeeded.
                if (!string.IsNullOrEmpty(returnMessage))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(returnMessage, "提示");
                }
                if (success)
                {
                    // Removes the street name and everything before its first occurrence from the
                    // decrypted address. With street "Elm St" and address "Elm St 12 Oak Rd", the
                    // result is " 12 Oak Rd". An empty street name matches at index 0 and leaves
                    // the address whole.
                    string endStr = selectedOrder.ReceiverStreeName;
                    string address = decryptOrder.Receiverstreetaddress;
                    if (address.Contains(endStr))
                    {
                        address = address.Substring(address.IndexOf(endStr) + endStr.Length, address.Length - address.IndexOf(endStr) - endStr.Length);
                    }
                    this.txtReceiver.Text = decryptOrder.Receivername;
                    this.txtCellPhone.Text = decryptOrder.Receivermobile;
                    this.txtStreetAddress.Text = address;

                    //重新给Tag赋值
                    this.txtReceiver.Tag = decryptOrder.Receivername;
                    this.txtCellPhone.Tag = decryptOrder.Receivermobile;
                    this.txtStreetAddress.Tag = address;
                }
            }
            else
            {
                // In the unmasked branch the Tags are not updated.
                this.txtReceiver.Text = selectedOrder.Receivername; 
                this.txtCellPhone.Text = selectedOrder.Receivermobile; 
                this.txtStreetAddress.Text = selectedOrder.Receiverstreetaddress; 
            }
            // Both branches report a DECRYPT operation for this one order through LogOrderQuery.
            LogOrderQuery logOrderQuery = new LogOrderQuery();
            IList<Bill_order> listOrder = new List<Bill_order>() { selectedOrder };
            logOrderQuery.antispamStartThread(listOrder, JALDATRO.Request.AntispamOrderQueryRequest.OperationType.DECRYPT);
         
        } 
        #endregion
        /// <summary>
        /// 保存收货人姓名，地址和手机号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no selected row there is nothing to save.
            if (this.dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // The row's Bill_order is changed in place. UpdateListInfo later stores it back into
            // the row's Tag.
            Bill_order order = this.dgvOrderList.SelectedRows[0].Tag as jalrero.DOUYINOrderPrint.DbEntity.Bill_order;
            // The id and the order object both come from the row that drives the detail panel.
            order.Id = this._orderId;
            order.Orderremark = txtSellerRemark.Text.Trim();
            // The company id comes from SelectedValue. The company name is overwritten only when
            // that value is not empty.
            order.Logisticscompanyid = DataConvert.ToInt(this.cmbExpressCompany.SelectedValue);
            if (!string.IsNullOrEmpty(DataConvert.ToString(this.cmbExpressCompany.SelectedValue)))
            {
                order.Logisticscompany = (this.cmbExpressCompany.SelectedItem as Bean).Name;
            }
            order.Logisticsno = this.txtlogisticsNo.Text.Trim();
            order.Receiverdistrict = this.txtCity.Text.Trim();
            // The district id was put in the Tag by SettingDistinct.
            order.Receiverdistrictid = DataConvert.ToInt(this.txtCity.Tag);
            // Removes the street-name prefix from the stored address, as btnShowPlaintext_Click
            // does. The prefix is put back after the presenter call, using the street name text
            // box.
            string removeStreetStr = order.ReceiverStreeName;
            string streetaddress = order.Receiverstreetaddress;
            if (streetaddress.Contains(removeStreetStr))
            {
                order.Receiverstreetaddress = streetaddress.Substring(streetaddress.IndexOf(removeStreetStr) + removeStreetStr.Length, streetaddress.Length - streetaddress.IndexOf(removeStreetStr) - removeStreetStr.Length);
            }
            string receivername = string.Empty;
            string receiverMobile = string.Empty;
            string receiverstreetaddress = string.Empty;
            // A receiver field is sent only when it is non-empty, contains no '*', and differs
            // from its Tag (the last decrypted value). An empty string means the field did not
            // change.
            if (!string.IsNullOrEmpty(txtReceiver.Text.Trim()) && (!txtReceiver.Text.Trim().Contains("*")) && txtReceiver.Text.Trim() != DataConvert.ToString(txtReceiver.Tag))
            {
                receivername = txtReceiver.Text.Trim(); 
            }
            if (!string.IsNullOrEmpty(txtCellPhone.Text.Trim()) && (!txtCellPhone.Text.Trim().Contains("*")) && txtCellPhone.Text.Trim() != DataConvert.ToString(txtCellPhone.Tag))
            {
                receiverMobile = txtCellPhone.Text.Trim(); 
            }
            if (!string.IsNullOrEmpty(txtStreetAddress.Text.Trim()) && (!txtStreetAddress.Text.Trim().Contains("*")) && txtStreetAddress.Text.Trim() != DataConvert.ToString(txtStreetAddress.Tag))
            {
                receiverstreetaddress = txtStreetAddress.Text.Trim(); 
            }
            bool canUpdate = true;
            // Changed receiver fields require order State 1. Any other state stops the save with a
            // message. Edits to remarks, logistics or district alone pass for any state.
            if (!string.IsNullOrEmpty(receivername) || !string.IsNullOrEmpty(receiverMobile) || !string.IsNullOrEmpty(receiverstreetaddress))
            {
                if (order.State != 1)
                {
                    canUpdate = false;
                }
            }
            if (!canUpdate)
            {
                XtraMessageBox.Show("只允许更新待发货订单的收件人信息", "提示");
                return;
            }
            string err = string.Empty;
            // The order is passed by ref, and the presenter's error text is shown whenever it is
            // non-empty, even on success. A false result stops the save here.
            bool isSucc = this.OrderListPresenter.UpdateReceiverMsg(ref order, receivername, receiverMobile, receiverstreetaddress, ref err);
            if (!string.IsNullOrEmpty(err))
            {
                XtraMessageBox.Show(err, "提示");
            }
            if (!isSucc)
            {
                return;
            }
            // Rebuilds the full address as street name plus remainder. For example, "Elm St" + "
            // 12 Oak Rd" gives "Elm St 12 Oak Rd".
            order.ReceiverStreeName = this.txtStreetName.Text.Trim();
            order.Receiverstreetaddress = order.ReceiverStreeName + order.Receiverstreetaddress;
            // The success message and the grid-row refresh happen only when SaveOrderDetail
            // returns true.
            if (OrderListPresenter.SaveOrderDetail(order))
            {
                XtraMessageBox.Show("保存成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.UpdateListInfo(order);
                return;
            }
            XtraMessageBox.Show("保存出错！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// 保存之后更新订单列表信息
        /// </summary>
        /// <param name="order">要更新的订单</param>
        private void UpdateListInfo(Bill_order order)
        {
            // Writes the saved values into those CurrentRow cells whose column names are in
            // _allColumns, masking receiver data before display.
            if (this._allColumns.Contains("receiverName"))
            {
                string receiverName = order.Receivername;
                if (!string.IsNullOrEmpty(receiverName))
                {
                    // Names longer than two characters are masked with arguments (1, 1), and
                    // shorter names with (1, 0).
                    if (receiverName.Length > 2)
                    {
                        receiverName = TextHelper.ReplaceWithSpecialChar(receiverName, 1, 1, '*');
                    }
                    else
                    {
                        receiverName = TextHelper.ReplaceWithSpecialChar(receiverName, 1, 0, '*');
                    }
                }
                this.dgvOrderList.CurrentRow.Cells["receiverName"].Value = receiverName;
            }
            if (this._allColumns.Contains("receiverPhone"))
            {
                string receiverPhone = order.Receiverphone;
                if (!string.IsNullOrEmpty(receiverPhone))
                {
                    receiverPhone = TextHelper.ReplaceWithSpecialChar(receiverPhone, 2, 2, '*');
                }
                this.dgvOrderList.CurrentRow.Cells["receiverPhone"].Value = receiverPhone;
            }
            if (this._allColumns.Contains("receiverMobile"))
            {
                string receiverMobile = order.Receivermobile;
                if (!string.IsNullOrEmpty(receiverMobile))
                {
                    receiverMobile = TextHelper.ReplaceWithSpecialChar(receiverMobile, 2, 2, '*');
                }
                this.dgvOrderList.CurrentRow.Cells["receiverMobile"].Value = receiverMobile;
            }
            if (this._allColumns.Contains("receiverStreetAddress"))
            {
                string receiverstreetaddress = order.Receiverstreetaddress;
                if (!string.IsNullOrEmpty(receiverstreetaddress))
                {
                    string vars = receiverstreetaddress;
                    // Every digit, upper- or lower-case letter, and the characters 村, 镇 and 号
                    // become '*', while other characters stay. For example, "Oak Rd 12" becomes
                    // "*** ** **". The loop walks the original string, and each Replace changes
                    // every occurrence of that character.
                    foreach (char c in vars)
                    {
                        if (Char.IsNumber(c) || Char.IsLower(c) || Char.IsUpper(c) || c.ToString() == "村" || c.ToString() == "镇" || c.ToString() == "号")
                        {
                            receiverstreetaddress = receiverstreetaddress.Replace(c, '*');
                        }
                    }
                }
                this.dgvOrderList.CurrentRow.Cells["receiverStreetAddress"].Value = receiverstreetaddress;
            }
            if (this._allColumns.Contains("receiverZip"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverZip"].Value = order.Receiverzip;
            }
            if (this._allColumns.Contains("logisticsNo"))
            {
                this.dgvOrderList.CurrentRow.Cells["logisticsNo"].Value = order.Logisticsno;
            }
            if (this._allColumns.Contains("logisticsCompany"))
            {
                this.dgvOrderList.CurrentRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
            }
            if (this._allColumns.Contains("receiverDistrict"))
            {
                this.dgvOrderList.CurrentRow.Cells["receiverDistrict"].Value = order.Receiverdistrict;
            }
            if (this._allColumns.Contains("orderRemark"))
            {
                this.dgvOrderList.CurrentRow.Cells["orderRemark"].Value = order.Orderremark;
            }
            if (this._allColumns.Contains("buyerMessage"))
            {
                this.dgvOrderList.CurrentRow.Cells["buyerMessage"].Value = order.Orderremark;
            }

            // Storing the updated order back in the Tag means the next plaintext display or save
            // starts from the saved values.
            this.dgvOrderList.SelectedRows[0].Tag = order;
        }
        /// <summary>
        /// 重新下载订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRedownloadOrder_Click(object sender, EventArgs e)
        {
            // The order code comes from the detail text box, and the shop id from the current
            // row's colOrderShopId. An empty code downloads nothing.
            int shopId = 0;
            string orderIds = this.txtOrderCode.Text.Trim();
            shopId = DataConvert.ToInt(this.dgvOrderList.CurrentRow.Cells["colOrderShopId"].Value);
            if (orderIds.Length > 0)
            {
                this.OrderListPresenter.DownloadOrder(orderIds, shopId, true);
            }
        }
        #region 列表右键菜单事件
        /// <summary>
        /// 订单列表右键任务分配
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDistributeOrder_Click(object sender, EventArgs e)
        {
            // Every selected order is passed to the distribute view as one list.
            IList<Bill_order> orderList = this.GetSelectedOrder();
            this.OrderListPresenter.ShowDistributeOrderView(orderList);
        }
        #endregion
        #endregion
    }
}
