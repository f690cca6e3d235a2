/*
 * Fills and reads the order list grid of the order query view. InitFrozenColumn builds the pinned
 * left-hand columns, LoadOrderListGridData writes one row per Bill_order, and the other methods
 * read rows back by column name to collect selections, open platform pages, refresh tracking
 * details and report column widths to OrderListPresenter. Each row keeps its Bill_order in Tag,
 * and optional columns are filled only when their name is in _allColumns, so every named column
 * must exist before rows are written. The grid, sortingBillOrderList, _shopList and _sysId are
 * state shared with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using jalrero.Common;
using jalrero.Tool;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.DbEntity.Enum;
using grdesLib;
using grproLib;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.Common;

namespace jalrero.OrderSaleQuery.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region 物流详情
        /// <summary>
        /// Clears the grid and rebuilds it from billOrderList, keeping the list in
        /// sortingBillOrderList. With an empty list the grid is only cleared, and the detail
        /// controls and btnSave are left as they were. billOrderList must not be null, since its
        /// Count is read before anything else.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            // Existing rows are removed before the column toggle and the fill, so rows from an
            // earlier load never mix with the new ones.
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
            }
            // Above 3000 orders the two image columns are hidden, so no image is built per row.
            // For example, 3001 orders hide colSysType and colremark, while 3000 show them again.
            // The fill below checks Visible before writing those cells, so this toggle must come
            // first.
            if (billOrderList.Count > 3000)
            {
                if (dgvOrderList.Columns["colSysType"].Visible)
                {
                    dgvOrderList.Columns["colSysType"].Visible = false;
                }
                if (dgvOrderList.Columns["colremark"].Visible)
                {
                    dgvOrderList.Columns["colremark"].Visible = false;
                }
            }
            else
            {
                if (!dgvOrderList.Columns["colSysType"].Visible)
                {
                    dgvOrderList.Columns["colSysType"].Visible = true;
                }
                if (!dgvOrderList.Columns["colremark"].Visible)
                {
                    dgvOrderList.Columns["colremark"].Visible = true;
                }
            }
            sortingBillOrderList = billOrderList;

            int newRowIndex = 0;
            if (sortingBillOrderList.Count > 0)
            {
                // The detail editors are made editable only when there is at least one order to
                // show.
                DisableOrEnableDetailControls(true);
                foreach (Bill_order order in sortingBillOrderList)
                {
                    // Rows.Add returns the new row's index, which the color capture below also
                    // uses.
                    newRowIndex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[newRowIndex];
                    row.Tag = order;
                    // Find gives the first shop whose Id equals the order's Shopid, or null. In
                    // that case the platform id, platform image and shop name cells stay empty.
                    Sys_shop shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    // The back colors of rows 0 and 1 are read before a deleted order's gray is
                    // set, so they hold the grid's own colors for the first two rows.
                    if (newRowIndex == 0)
                    {
                        defaultColorForFirst = row.DefaultCellStyle.BackColor;
                    }
                    else if (newRowIndex == 1)
                    {
                        defaultColorForSecond = row.DefaultCellStyle.BackColor;
                    }
                    // Isdelete 1 marks an abandoned order, and its row is shown in light gray. The
                    // same flag goes into the hidden isDelete cell that the Decide methods read.
                    if (order.Isdelete == 1)
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                    }
                    // The hidden frozen cells below carry the order id, shop, state, delete flag,
                    // nick, tracking number and send time for the event handlers. The handlers
                    // read these values by cell name rather than from Tag.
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
                    // colSate holds the raw state code, while the optional state column further
                    // down shows its display name.
                    row.Cells["colSate"].Value = order.State;
                    row.Cells["isDelete"].Value = order.Isdelete;
                    row.Cells["colbuyerNick"].Value = order.Buyernick;
                    row.Cells["collogisticsNo"].Value = order.Logisticsno;
                    row.Cells["colOrderShopId"].Value = order.Shopid;
                    // The unset value DateTime.MinValue formats as 0001-01-01 00:00:00, so any
                    // text containing 0001 becomes an empty string. btnRefresh_Click later
                    // converts this text back into a date.
                    row.Cells["colSendGoodsTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                            ? ""
                                                            : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    // The link column shows a fixed caption, and clicking it is handled in
                    // dgvOrderList_CellMouseDown_1.
                    row.Cells["colZxcl"].Value = "在线处理";
                    if (dgvOrderList.Columns["colremark"].Visible)
                    {
                        // The remark image is chosen from Orderremarkflag, while the full remark
                        // text becomes the cell's tooltip.
                        row.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                        row.Cells["colremark"].ToolTipText = order.Orderremark;
                    }
                    
                    #region 
                    // Each optional column is written only if its name is in _allColumns, so a
                    // grid set up without a column never has that cell addressed.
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
                        // This uses the same 0001 check as the send time, so an unset print time
                        // shows as an empty cell.
                        row.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isDeliveryPrinted"))
                    {
                        // A flag of 0 shows 未打印, and any other value shows 已打印. The other two
                        // print flags below follow the same rule.
                        row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                    {
                        row.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    }
                    if (_allColumns.Contains("logisticsPrintTime"))
                    {
                        row.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("isLogisticsPrinted"))
                    {
                        row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";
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
                        // Logisticstype 1 replaces the tracking number with the text 无需物流. This
                        // applies only to this optional column; collogisticsNo above always holds
                        // the raw number.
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
                        // The getter classes turn codes into display names, and the shipping code
                        // is cast to ShippingTypeEnum first.
                        row.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);
                    }
                    if (_allColumns.Contains("shippingType"))
                    {
                        row.Cells["shippingType"].Value = ShippingTypeGetter.GetShipingTypeByCode((ShippingTypeEnum)(order.Shippingtype));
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
                        row.Cells["buyerMessage"].Value = order.Buyermessage;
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
                        // deliveryState is derived from the order state, not from a separate
                        // field.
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
                        // The receipt, pay, delivery and trade times all use the same 0001 check,
                        // so unset dates show blank.
                        row.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                           ? ""
                                                           : order.Receipttime.ToString(
                                                               "yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("payTime"))
                    {
                        row.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                           ? ""
                                                           : order.Paytime.ToString(
                                                               "yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("deliveryTime"))
                    {
                        row.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                           ? ""
                                                           : order.Deliverytime.ToString(
                                                               "yyyy-MM-dd HH:mm:ss");
                    }
                    // Money and count values are stored as they are, without formatting.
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
                        row.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001")
                                                           ? ""
                                                           : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    if (_allColumns.Contains("ppcod"))
                    {
                        row.Cells["ppcod"].Value = order.PPCod;
                    }
                    if (_allColumns.Contains("invoiceName"))
                    {
                        row.Cells["invoiceName"].Value = order.Invoicename;
                    }
                    #endregion
                }
                dgvOrderList.SortRowHeaderIndex();
                // After the fill the first row is deselected, so btnSave is enabled only if some
                // row is still selected.
                dgvOrderList.Rows[0].Selected = false;
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    btnSave.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Stores the chosen district name as text and its id in Tag. btnSearchOutlets_Click reads
        /// only the text.
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }


        #endregion

        #region 左侧共用冻结列

        /// <summary>
        /// 初始化冻结列
        /// </summary>
        private void InitFrozenColumn()
        {
            // Adds the checkbox column first and then the frozen columns in a fixed left-to-right
            // order. This must run before LoadOrderListGridData, which writes these cells by name.
            // Frozen keeps these columns pinned on the left while the optional columns scroll.
            dgvOrderList.AddCheckBoxColumn();
            dgvOrderList.CheckBoxColumnVisible = true;
            // The hidden columns store values the handlers need, such as the order id, shop id and
            // state. None of them can be resized or sorted.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colOrderId",
                HeaderText = "colOrderId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colOrderShopId",
                HeaderText = "ShopId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSate",
                HeaderText = "OrderSate",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
          
            // The first visible frozen column is a 70-pixel link column whose click opens the
            // order's platform page.
            dgvOrderList.Columns.Add(new DataGridViewLinkColumn()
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
            // colSysId holds the platform id used to build the order and product URLs and to look
            // up orders for printing.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSysId",
                HeaderText = "sysid",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colbuyerNick",
                HeaderText = "buyerNick",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colSendGoodsTime",
                HeaderText = "colSendGoodsTime",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "collogisticsNo",
                HeaderText = "logisticsNo",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // isDelete is read by the Decide methods to tell abandoned orders from normal ones.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "isDelete",
                HeaderText = "isDelete",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // Both image columns are 40 pixels wide. LoadOrderListGridData hides them when more
            // than 3000 orders are loaded.
            dgvOrderList.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "colremark",
                HeaderText = "备注",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                Width = 40,
                SortMode = DataGridViewColumnSortMode.Automatic
            });



            dgvOrderList.Columns.Add(new DataGridViewImageColumn()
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
            // This is the shop name column, and sortingByShop sorts on it.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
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
        /// 获得选择的订单编号列表
        /// </summary>
        /// <returns></returns>
        private IList<int> GetSelectCode()
        {
            // Walks every row and collects the colOrderId of the selected ones in grid order.
            List<int> codeList = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    codeList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }

            // With no selection the user is told to pick an order, and null is returned rather
            // than an empty list, so callers must test for null.
            if (codeList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }

            return codeList;
        }


        /// <summary>
        /// 获得选择的订单、按排序后的list
        /// </summary>
        /// <param name="isDelivery"></param>
        /// <param name="isLogistics"></param>
        /// <param name="isDelivertAndLogistics"></param>
        /// <param name="billOrderListForNotPrinted"></param>
        /// <returns></returns>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            // Orders are collected in current grid order, which is the sorted order, so printing
            // follows what the user sees. The state and printed-shop id are refreshed from the
            // presenter for each order. The order code is taken from the row's Bill_order in Tag,
            // so the optional orderCode column need not be present.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            Bill_order order = null;
            // billOrderListForNotPrinted must be created by the caller. It receives only the
            // selected orders not yet printed for the requested kind, while the returned list
            // holds every selected order.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string ordercode = DataConvert.ToString((dgvOrderList.Rows[i].Tag as Bill_order).Ordercode);
                    int sysid = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSysId"].Value);
                    // This makes one presenter lookup per selected row, keyed by platform id and
                    // order code.
                    Bill_order billorder = OrderListPresenter.GetBillOrder(sysid, ordercode);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    // The refreshed state and printed shop id are written into the row's own
                    // Bill_order, so the Tag objects in the grid are updated in place.
                    order.State = billorder.State;
                    order.PrintedShopId = billorder.PrintedShopId;
                    if (order != null)
                    {
                        billOrderList.Add(order);
                        // The checks form one else-if chain, so an order is added at most once.
                        // For example, with isDelivery and isLogistics both true, an order with
                        // delivery printed 1 and logistics printed 0 skips this branch and is
                        // added by the next.
                        if (isDelivery && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                        {
                            billOrderListForNotPrinted.Add(order);
                        }
                        else if (isLogistics && !DataConvert.ToBoolean(order.Islogisticsprinted))
                        {
                            billOrderListForNotPrinted.Add(order);
                        }
                        else if (isDelivertAndLogistics && (!DataConvert.ToBoolean(order.Islogisticsprinted)) && (!DataConvert.ToBoolean(order.Isdeliveryprinted)))
                        {
                            billOrderListForNotPrinted.Add(order);
                        }
                    }
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// Passing true makes the detail editors editable and enables the selectors and the city
        /// button; false makes them read-only or disabled. Text editors switch ReadOnly rather than
        /// Enabled.
        /// </summary>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            txtSellerRemark.Properties.ReadOnly = !enbale;
            cmbEvolateImage.Enabled = enbale;
            cmbExpressCompany.Enabled = enbale;
            txtlogisticsNo.Properties.ReadOnly = !enbale;
            txtReceiver.Properties.ReadOnly = !enbale;
            txtCellPhone.Properties.ReadOnly = !enbale;
            btnSettingCity.Enabled = enbale;
            txtStreetAddress.Properties.ReadOnly = !enbale;
            txtPhone.Properties.ReadOnly = !enbale;
            txtZipCode.Properties.ReadOnly = !enbale;
            txtCompany.Properties.ReadOnly = !enbale;
            txtInvoiceHead.Properties.ReadOnly = !enbale;
            txtInvoiceType.Properties.ReadOnly = !enbale;
            txtCustomer_1.Properties.ReadOnly = !enbale;
            txtCustomer_2.Properties.ReadOnly = !enbale;
            txtCustomer_3.Properties.ReadOnly = !enbale;
        }

        #endregion

        #region 刷新列表

        public void RefreshUserfulOrderList(IList<int> codeList)
        {

        }

        public void RefreshAbandonOrderList(IList<int> codeList)
        {

        }

        #endregion

        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            // City and street are joined with no separator, and the selected express company is
            // converted to an int id for the outlet search.
            string address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
            OrderListPresenter.ShowOutletsSearchPage(address,
                                                     DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }

        /// <summary>
        /// Reads from the first selected row, and does nothing if no row is selected. An empty send
        /// time converts to a date that is still formatted and passed on. Tracking is looked up
        /// with _sysId, not the row's colSysId.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            //刷新物流详情
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            // The tracking number comes from the hidden collogisticsNo cell, which holds the raw
            // number even when the optional column shows 无需物流.
            string LogisticsNO = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            string acceptTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
            if (!string.IsNullOrEmpty(LogisticsNO))
            {
                LoadPackageOpreationInfo(_sysId, LogisticsNO,acceptTime);
            }
            else
            {
                // With no tracking number, the tracking details are cleared instead of loaded.
                ClearPackageOperationInfo();
            }
        }

        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Tracking is loaded only when the express query tab becomes active while a row is
            // selected, using the same steps as btnRefresh_Click.
            if (TabControl.SelectedTabPage == tabExpressQuery && dgvOrderList.SelectedRows.Count > 0)
            {
                string LogisticsNO = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                string acceptTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                if (!string.IsNullOrEmpty(LogisticsNO))
                {
                    LoadPackageOpreationInfo(_sysId, LogisticsNO, acceptTime);
                }
                else
                {
                    ClearPackageOperationInfo();
                }
            }
        }

        /// <summary>
        /// 跳转到相应的平台页面进行查询订单相关信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGotoPageSearch_Click(object sender, EventArgs e)
        {
            // The target URL is taken from the button's Tag, which must be set before the click.
            string url = btnGotoPageSearch.Tag.ToString();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 决定订单中是否包含废弃订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsAbandonOrder()
        {
            // Stops at the first selected row whose isDelete cell is 1 and returns false if
            // nothing is selected. With a mixed selection, both this and
            // DecideOrderContainsNormalOrder return true.
            bool result = false;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 1)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        ///决定订单中是否包含正常订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsNormalOrder()
        {
            // Uses the same scan as DecideOrderContainsAbandonOrder but looks for an isDelete
            // value of 0.
            bool result = false;
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        private void pbIM_Click(object sender, EventArgs e)
        {
            // The picture box's Tag must hold an IMContext; without one the click does nothing.
            PictureBox pb = sender as PictureBox;
            IMContext context = pb.Tag as IMContext;
            if (context == null)
            {
                return;
            }
            context.StartIM();
        }



        #region 超链接相关

        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on data cells count. Header clicks give a row or column index of -1
            // and are ignored.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
            {
                // The link opens the order for the clicked row.
                // orderCode must be present and not null.
                string orderid = dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value.ToString();
                // The order URL is the platform base URL for sysid followed by the order code. For
                // sysid 26 the text #Orders/Detail is appended as well.
                int sysid = DataConvert.ToInt(dgvOrderList.Rows[e.RowIndex].Cells["colSysId"].Value);
                if (sysid == 26)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(UrlGetter.GetOrderUrlBySysId(sysid) + orderid + "#Orders/Detail");
                }
                else
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(UrlGetter.GetOrderUrlBySysId(sysid) + orderid);
                }
                
            }
        }

        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // The platform id comes from the first selected row of the order list, so an order row
            // must be selected when a product cell is clicked.
            int sysid = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
            // Only the product name column opens a page, built from the platform id and the row's
            // colOnlineKey value.
            if (dgvOrderProduct.Columns[e.ColumnIndex].Name == "colProductName")
            {
                string productId = dgvOrderProduct.Rows[e.RowIndex].Cells["colOnlineKey"].Value.ToString();
                UrlUtil.OpenUrlUseDefaultBrowser(UrlGetter.GetProductUrlBySysId(sysid, productId));
            }
        }
        #endregion

        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 按照店铺排序
        /// </summary>
        public void sortingByShop()
        {
            // Does nothing if colShop is missing; otherwise sorts the rows ascending by shop name.
            if (dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            dgvOrderList.Sort(dgvOrderList.Columns["colShop"], System.ComponentModel.ListSortDirection.Ascending);
        }

        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            int width = e.Column.Width;
            string columnname = e.Column.HeaderText;//新增列情况下读不到Name 改用HeaderText
            // Every width change sends a Bill_column carrying only the column name and its new
            // width to the presenter, so each resize is saved at once.
            Bill_column column = new Bill_column();
            column.Columnname = columnname;
            column.Width = width;
            OrderListPresenter.UpdateBillColumn(column);
        }

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            // Passes the click straight to the presenter.
            OrderListPresenter.CanDzmdManage();
        }

    }
}
