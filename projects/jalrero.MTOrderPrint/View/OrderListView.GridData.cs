/*
 * Fills the order list grid from order records and reads selected orders back out of it for later
 * processing. LoadOrderListGridData writes one row per order, keeps the order object in the row's
 * Tag, and fills the optional columns named in _allColumns. It also colors rows by state and print
 * status and then updates the buttons from the grid's selection. InitFrozenColumn builds the fixed
 * columns that this loader and the selection readers depend on, such as colOrderId and colSate, so
 * it must run before any rows are loaded. The selection helpers walk the grid rows in display
 * order and return ids or order objects, and GetUniteBillOrderList looks up further orders from a
 * code list through the presenter.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.MTOrderPrint.DbEntity;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

#endregion

namespace jalrero.MTOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Rebuilds the grid from billOrderList. If the list is empty, the grid is just cleared and
        /// no buttons or detail controls change. Each optional column is written only when its name
        /// is in _allColumns, so the cell lookup by name matches a column that exists.
        /// </summary>
        public void LoadOrderListGridData(IList<Bill_order> billOrderList)
        {
            if (dgvOrderList.Rows.Count > 0)
            {
                dgvOrderList.Rows.Clear();
                GC.Collect();
            }
            // The remark and platform image columns are hidden here, before the loop, so the
            // Visible checks further down skip filling those image cells on this pass.
            dgvOrderList.Columns["colremark"].Visible = false;
            dgvOrderList.Columns["colSysType"].Visible = false;
            if (dgvOrderList.Columns.Contains("expressState"))
            {
                dgvOrderList.Columns["expressState"].Visible = false;
            }
            // The configured color mode is read once here and applied per row in the state-0 block
            // below. The values the code handles are "ALL" or empty, "SingleFirst" and
            // "SinglePrint"; any other value leaves rows uncolored.
            string backColor = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
            int position = 0;

            if (billOrderList.Count > 0)
            {
                // _orderCount is updated only when the second entry of cmbUnitestate is selected;
                // otherwise it keeps its previous value.
                if (cmbUnitestate.SelectedIndex == 1)
                {
                    _orderCount = billOrderList.Count;
                }
                DisableOrEnableDetailControls(true);
                foreach (var order in billOrderList)
                {
                    // Rows.Add returns the new row's index, so position counts from 0 in list
                    // order.
                    position = dgvOrderList.Rows.Add();
                    var dgvRow = dgvOrderList.Rows[position];
                    // The order object stays in the row's Tag; GetSelectedOrderWithsort later
                    // reads it back from here rather than rebuilding it from the cells.
                    dgvRow.Tag = order;
                    // Looks up the shop by the order's Shopid. When no shop matches, shop is null
                    // and the shop id, platform and shop name cells stay empty.
                    var shop = (_shopList as List<Sys_shop>).Find(p => p.Id == order.Shopid);
                    // The default back colors of the first two rows are recorded before any
                    // coloring below changes them.
                    if (position == 0)
                    {
                        defaultColorForFirst = dgvRow.DefaultCellStyle.BackColor;
                    }
                    else if (position == 1)
                    {
                        defaultColorForSecond = dgvRow.DefaultCellStyle.BackColor;
                    }
                    //当订单删除时添加灰色
                    if (order.Isdelete == 1 && cmbOrderState.SelectedValue.ToString() == "-1")
                    {
                        dgvRow.DefaultCellStyle.BackColor = Color.LightGray;
                    }
                    dgvRow.Cells["colOrderId"].Value = order.Id;
                    if (shop != null)
                    {
                        dgvRow.Cells["colSysId"].Value = shop.Sysid;
                        if (dgvOrderList.Columns["colSysType"].Visible)
                        {
                            dgvRow.Cells["colSysType"].Value = ToolServer.GetSysImg(shop.Sysid);
                        }

                        dgvRow.Cells["colShop"].Value = shop.Name;
                    }
                    dgvRow.Cells["colSate"].Value = order.State;
                    dgvRow.Cells["isDelete"].Value = order.Isdelete;
                    dgvRow.Cells["colAppraiseState"].Value = order.Appraisestate;

                    dgvRow.Cells["colbuyerNick"].Value = order.Buyernick;
                    if (dgvOrderList.Columns["colremark"].Visible)
                    {
                        dgvRow.Cells["colremark"].Value = GetRemarkImageByState(order.Orderremarkflag);
                        dgvRow.Cells["colremark"].ToolTipText = order.Orderremark;
                    }
                    dgvRow.Cells["collogisticsNo"].Value = order.Logisticsno;
                    dgvRow.Cells["colOrderShopId"].Value = order.Shopid;
                    // A DateTime left at its default formats as "0001-01-01 00:00:00", so the
                    // check shows such an unset time as an empty cell. The same pattern is used
                    // for the other time columns below.
                    dgvRow.Cells["colSendGoodsTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                    dgvRow.Cells["colZxcl"].Value = "在线处理";
                    if (_allColumns.Contains("buyerNick"))
                        dgvRow.Cells["buyerNick"].Value = order.Buyernick;

                    if (_allColumns.Contains("receiverPhone"))
                        dgvRow.Cells["receiverPhone"].Value = order.Receiverphone;

                    if (_allColumns.Contains("receiverMobile"))
                        dgvRow.Cells["receiverMobile"].Value = order.Receivermobile;

                    if (_allColumns.Contains("payAcount"))
                        dgvRow.Cells["payAcount"].Value = order.Payacount;

                    if (_allColumns.Contains("deliveryPrintTime"))
                        dgvRow.Cells["deliveryPrintTime"].Value = order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliveryprinttime.ToString("yyyy-MM-dd HH:mm:ss");

                    if (_allColumns.Contains("isDeliveryPrinted"))
                        dgvRow.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 0 ? "未打印" : "已打印";
                    if (_allColumns.Contains("isBillOfLoadingPrinted"))
                        dgvRow.Cells["isBillOfLoadingPrinted"].Value = order.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                    if (_allColumns.Contains("logisticsPrintTime"))
                        dgvRow.Cells["logisticsPrintTime"].Value = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");

                    if (_allColumns.Contains("isLogisticsPrinted"))
                        dgvRow.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 0 ? "未打印" : "已打印";

                    if (_allColumns.Contains("logisticsPrinter"))
                        dgvRow.Cells["logisticsPrinter"].Value = order.Logisticsprinter;

                    if (_allColumns.Contains("logisticsCompany"))
                        dgvRow.Cells["logisticsCompany"].Value = order.Logisticscompany;

                    // Orders with Logisticstype 1 show a fixed text in place of a tracking number;
                    // any other type shows Logisticsno as is.
                    if (_allColumns.Contains("logisticsNo"))
                    {
                        if (order.Logisticstype != 1)
                        {
                            dgvRow.Cells["logisticsNo"].Value = order.Logisticsno;
                        }
                        else
                        {
                            dgvRow.Cells["logisticsNo"].Value = "无需物流";
                        }


                    }


                    if (_allColumns.Contains("receiverStreetAddress"))
                        dgvRow.Cells["receiverStreetAddress"].Value = order.Receiverstreetaddress;

                    if (_allColumns.Contains("logisticsType"))
                        dgvRow.Cells["logisticsType"].Value = LogisticsTypeGetter.GetLogisticsType(order.Logisticstype);

                    if (_allColumns.Contains("shippingType"))
                        dgvRow.Cells["shippingType"].Value = jalrero.MTOrderPrint.DbEntity.Enum.ShippingTypeGetter.GetShipingTypeByCode((jalrero.MTOrderPrint.DbEntity.Enum.ShippingTypeEnum)(order.Shippingtype));

                    if (_allColumns.Contains("receiverName"))
                        dgvRow.Cells["receiverName"].Value = order.Receivername;

                    // When any search condition other than the first is chosen, the product sell
                    // properties cell is highlighted green, provided that column is shown.
                    if (cmbSearchCondition.SelectedIndex != 0)
                        if (_allColumns.Contains("productSellPropertys"))
                            dgvRow.Cells["productSellPropertys"].Style.BackColor= Color.FromArgb(187, 227, 116);

                    if (_allColumns.Contains("receiverDistrict"))
                        dgvRow.Cells["receiverDistrict"].Value = order.Receiverdistrict;


                    if (_allColumns.Contains("receiverZip"))
                        dgvRow.Cells["receiverZip"].Value = order.Receiverzip;

                    if (_allColumns.Contains("orderRemark"))
                        dgvRow.Cells["orderRemark"].Value = order.Orderremark;

                    // Joins the buyer message and the order remark with "/". For example, message
                    // "fast" and remark "gift" give "fast/gift/", and the trim turns that into
                    // "fast/gift". If only one is present, the trailing slash is trimmed off. Trim
                    // also strips any slashes at the ends of the texts themselves.
                    if (_allColumns.Contains("buyerMessage"))
                    {
                        var buyerMessage = string.Empty;
                        if (!string.IsNullOrEmpty(order.Buyermessage))
                        {
                            buyerMessage = order.Buyermessage + "/";
                        }
                        if (!string.IsNullOrEmpty(order.Orderremark))
                        {
                            buyerMessage = buyerMessage + order.Orderremark + "/";
                        }
                        if (!string.IsNullOrEmpty(buyerMessage))
                        {
                            buyerMessage = buyerMessage.Trim('/');
                        }
                        dgvRow.Cells["buyerMessage"].Value = buyerMessage;
                    }
                    if (_allColumns.Contains("salerCustom1"))
                        dgvRow.Cells["salerCustom1"].Value = order.Salercustom1;

                    if (_allColumns.Contains("refundState"))
                        dgvRow.Cells["refundState"].Value = jalrero.MTOrderPrint.DbEntity.Enum.RefundStateGetter.GetRefundStateNameByState(order.Refundstate);

                    if (_allColumns.Contains("deliveryState"))
                        dgvRow.Cells["deliveryState"].Value = GetSendGoodStateString(order.State);

                    if (_allColumns.Contains("appraiseState"))
                        dgvRow.Cells["appraiseState"].Value = GetAppraisestateString(order.Appraisestate);

                    if (_allColumns.Contains("state"))
                        dgvRow.Cells["state"].Value = OrderStateGetter.GetGetOrderStateByState(order.State);

                    // Print-status coloring applies only when the order state filter has value 0.
                    // Light red marks orders whose logistics slip is not printed
                    // (Islogisticsprinted 0), and green marks printed ones.
                    if (DataConvert.ToInt(cmbOrderState.SelectedValue) == 0)
                    {
                        // "ALL" or an unset config colors the whole row.
                        if (backColor == "ALL" || string.IsNullOrEmpty(backColor))
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                dgvRow.DefaultCellStyle.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                dgvRow.DefaultCellStyle.BackColor =  Color.FromArgb(187, 227, 116);
                            }
                        }

                        // "SingleFirst" colors only the first cell of the row.
                        if (backColor == "SingleFirst")
                        {
                            if (order.Islogisticsprinted == 0)
                            {
                                dgvRow.Cells[0].Style.BackColor = Color.FromArgb(241, 186, 186);
                            }
                            else
                            {
                                dgvRow.Cells[0].Style.BackColor = Color.FromArgb(187, 227, 116);
                            }
                        }

                        // "SinglePrint" colors only the isLogisticsPrinted cell, and only when
                        // that column is shown.
                        if (backColor == "SinglePrint")
                        {
                            if (_allColumns.Contains("isLogisticsPrinted"))
                            {                            
                                if (order.Islogisticsprinted == 0)
                                {
                                    dgvRow.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(241, 186, 186);
                                }
                                else
                                {
                                    dgvRow.Cells["isLogisticsPrinted"].Style.BackColor = Color.FromArgb(187, 227, 116);
                                }
                            }
                        }
                    }

                    if (_allColumns.Contains("payAcountType"))
                        dgvRow.Cells["payAcountType"].Value = jalrero.MTOrderPrint.DbEntity.Enum.PayTypeGetter.GetOrderStateNameByValue(order.Payacounttype);

                    if (_allColumns.Contains("tradeCode"))
                        dgvRow.Cells["tradeCode"].Value = order.Tradecode;

                    if (_allColumns.Contains("receiptTime"))
                        dgvRow.Cells["receiptTime"].Value = order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Receipttime.ToString("yyyy-MM-dd HH:mm:ss");

                    if (_allColumns.Contains("payTime"))
                        dgvRow.Cells["payTime"].Value = order.Paytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss");

                    if (_allColumns.Contains("deliveryTime"))
                        dgvRow.Cells["deliveryTime"].Value = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");

                    if (_allColumns.Contains("totalFee"))
                        dgvRow.Cells["totalFee"].Value = order.Totalfee;

                    if (_allColumns.Contains("postFee"))
                        dgvRow.Cells["postFee"].Value = order.Postfee;

                    if (_allColumns.Contains("payment"))
                        dgvRow.Cells["payment"].Value = order.Payment;

                    // Quantities above 1 get a pale yellow cell so multi-item orders stand out.
                    if (_allColumns.Contains("nums"))
                    {
                        dgvRow.Cells["nums"].Value = order.Nums;
                        if (order.Nums > 1)
                        {
                            dgvRow.Cells["nums"].Style.BackColor = Color.FromArgb(255, 255, 192);
                        }
                    }
                       
                        

                    if (_allColumns.Contains("orderCode"))
                        dgvRow.Cells["orderCode"].Value = order.Ordercode;

                    if (_allColumns.Contains("outerCode"))
                        dgvRow.Cells["outerCode"].Value = order.Outercode;

                    if (_allColumns.Contains("productName"))
                        dgvRow.Cells["productName"].Value = order.Productname;

                    if (_allColumns.Contains("TradeTime"))
                        dgvRow.Cells["TradeTime"].Value = order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");

                    if (_allColumns.Contains("ppcod"))
                        dgvRow.Cells["ppcod"].Value = order.PPCod;

                    if (_allColumns.Contains("productSellPropertys"))
                        dgvRow.Cells["productSellPropertys"].Value = order.ProductSellPropertys;

                    if (_allColumns.Contains("expressState"))
                        dgvRow.Cells["expressState"].Value = LogisticsStateGetter.GetLogisticsStateByInt(order.ExpressState);

                    if (_allColumns.Contains("printNo"))
                        dgvRow.Cells["printNo"].Value = order.Deliveryprintno;

                    if (_allColumns.Contains("downloadTime"))
                        dgvRow.Cells["downloadTime"].Value = order.Downloadtime;

                    if (_allColumns.Contains("printTimeGroup"))
                        dgvRow.Cells["printTimeGroup"].Value = order.PrintBatchTime;

                    // Shows the page index wrapped in a label, for example PrintPageIndex 3 gives
                    // "第3页".
                    if (_allColumns.Contains("printPage"))
                        dgvRow.Cells["printPage"].Value = "第" + order.PrintPageIndex + "页";

                    
                    if (_allColumns.Contains("printCount"))
                        dgvRow.Cells["printCount"].Value = order.PrintCount;

                    if (_allColumns.Contains("weight"))
                        dgvRow.Cells["weight"].Value = order.Weight;

                    if (_allColumns.Contains("outerCode"))
                        dgvRow.Cells["outerCode"].Value = order.Outercode;
                    if (_allColumns.Contains("lastShipTime"))
                        dgvRow.Cells["lastShipTime"].Value = order.LastShipTime;
                }
                dgvOrderList.SortRowHeaderIndex();
                // After loading, the first row is deselected. The redownload and save buttons are
                // enabled only if some other row is still selected.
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
                // Once the grid holds 20000 or more rows, the user is asked whether to delete
                // history. Answering Yes passes the shop id currently chosen in cmbShop to the
                // presenter's batch delete.
                if(dgvOrderList.Rows.Count >= 20000)
                {
                    if (XtraMessageBox.Show("当前订单数量过多，可能会导致内存不足或者查询速度缓慢，建议删除一部分历史数据，是否进行删除处理？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk).Equals(DialogResult.Yes))
                    {
                        int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                        OrderListPresenter.OnBatchDeleteOrderList(shopId);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the district name in txtCity and keeps its id in the Tag, so later code can read
        /// the id without parsing the text.
        /// </summary>
        public void SettingDistinct(string distinct, int distinctId)
        {
            txtCity.Text = distinct;
            txtCity.Tag = distinctId;
        }
        /// <summary>
        /// 初始化锁定列
        /// </summary>
        private void InitFrozenColumn()
        {

            // Adds the checkbox column and then the fixed columns, all with Frozen set, so they
            // stay at the left while the grid scrolls sideways. The hidden text columns carry
            // values that other code reads by name: colOrderId is read by the selection helpers
            // and colSate by GetSelectedOrderWithsort. LoadOrderListGridData writes to these names
            // without checking, so they must exist before any rows are loaded.
            dgvOrderList.AddCheckBoxColumn();
            dgvOrderList.CheckBoxColumnVisible = true;
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colOrderId",
                HeaderText = "colOrderId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colOrderShopId",
                HeaderText = "ShopId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSate",
                HeaderText = "OrderSate",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colAppraiseState",
                HeaderText = "AppraiseState",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSysId",
                HeaderText = "sysid",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colbuyerNick",
                HeaderText = "buyerNick",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSendGoodsTime",
                HeaderText = "colSendGoodsTime",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "collogisticsNo",
                HeaderText = "logisticsNo",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "isDelete",
                HeaderText = "isDelete",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            // The remark image column is created hidden, and LoadOrderListGridData also hides it
            // on every load.
            dgvOrderList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "colremark",
                HeaderText = "备注",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                Width = 40,
                SortMode = DataGridViewColumnSortMode.Automatic
            });

            // The platform column is created visible, but LoadOrderListGridData hides it again
            // before filling rows.
            dgvOrderList.Columns.Add(new DataGridViewImageColumn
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

            // A link column whose cells LoadOrderListGridData fills with fixed text on every row.
            dgvOrderList.Columns.Add(new DataGridViewLinkColumn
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

            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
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
        private IList<int> GetSelectCode()
        {
            // Collects the order ids of selected rows by walking all rows, so the ids follow grid
            // order and not selection order. With nothing selected, it shows a prompt and returns
            // null, so callers must check for null before using the result.
            List<int> selectList = new List<int>();
            foreach (DataGridViewRow dr in dgvOrderList.Rows)
            {
                if (dr.Selected)
                {
                    selectList.Add(DataConvert.ToInt(dr.Cells["colOrderId"].Value));
                }
            }
            if (selectList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return selectList;
        }
        /// <summary>
        /// 获取选中的订单
        /// </summary>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics,
            bool isDelivertAndLogistics,ref IList<Bill_order> billOrderListForNotPrinted)
        {
            // Runs GetSelectedOrderWithsort behind a progress bar, passing the three flags as its
            // params. The returned dictionary holds one entry: the key is every eligible selected
            // order and is returned, and the value is the flag-filtered subset, written to
            // billOrderListForNotPrinted. If the result is not a dictionary of that type, an empty
            // list is returned and the ref argument is left unchanged.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            var result = ExcuteUseProgessBar.Excute("加载数据", GetSelectedOrderWithsort,isDelivery,isLogistics,isDelivertAndLogistics) as Dictionary<
                IList<Bill_order>, IList<Bill_order>>;
            if (result != null)
            {
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> item in result)
                {
                    billOrderList = item.Key;
                    billOrderListForNotPrinted = item.Value;
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// 获取选中的订单
        /// </summary>
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            // parms[0], parms[1] and parms[2] are the delivery, logistics and combined flags from
            // GetSelectedOrderWithSort. Selected rows are read in grid order, and each order
            // object comes from the row's Tag.
            IList<Bill_order> billOrderList = new List<Bill_order>(); //返回的订单结果集
            IList<Bill_order> AllbillOrderList = new List<Bill_order>(); //所有的选中的订单集合
            Dictionary<IList<Bill_order>, IList<Bill_order>> result = new Dictionary<IList<Bill_order>, IList<Bill_order>>();
            Bill_order billOrder = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                //获取选中的订单
                if (dgvOrderList.Rows[i].Selected)
                {
                    int id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = dgvOrderList.Columns.Contains("orderCode") ? DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value) : string.Empty;
                    billOrder = dgvOrderList.Rows[i].Tag as Bill_order;
                    // The state shown in the hidden colSate cell is copied onto the Tag object, so
                    // the returned order carries the grid's state, and the shared object is
                    // changed in place.
                    billOrder.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                    // Orders with Logisticstype 1 are left out of both lists.
                    if (billOrder != null&&billOrder.Logisticstype!= 1)
                    {
                        AllbillOrderList.Add(billOrder);
                        // The flags are tested as an else-if chain, so an order enters the
                        // filtered list at most once. For example, with only the delivery flag
                        // set, an order whose delivery note is already printed fails the first
                        // test. It then also fails the next two because their flags are false, and
                        // lands only in the full list. With only the combined flag set, an order
                        // is kept only if neither its delivery nor its logistics print flag is
                        // set.
                        if (DataConvert.ToBoolean(parms[0]) && DataConvert.ToBoolean(billOrder.Isdeliveryprinted) == false)
                        {
                            billOrderList.Add(billOrder);
                        }
                        else if (DataConvert.ToBoolean(parms[1]) && DataConvert.ToBoolean(billOrder.Islogisticsprinted) == false)
                        {
                           
                            billOrderList.Add(billOrder);
                        }
                        else if (DataConvert.ToBoolean(parms[2]) && DataConvert.ToBoolean(billOrder.Islogisticsprinted) == false && DataConvert.ToBoolean(billOrder.Isdeliveryprinted) == false)
                        {
                            billOrderList.Add(billOrder);

                        }
                    }
                    
                }
            }
            // Both lists are created above, so this always adds exactly one entry. The lists are
            // the dictionary keys, compared by reference.
            if (AllbillOrderList != null && billOrderList != null)
            {
                result.Add(AllbillOrderList, billOrderList);
            }
            return result;
        }

        /// <summary>
        /// 获取需要进行合并的物流订单
        /// </summary>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            // OrderCodes is a semicolon-separated list that must contain at least one ";" to be
            // processed, so a single code without a separator gives an empty result. For example,
            // "A;B;C;" with ordercode "B" is trimmed to "A;B;C", and A and C are fetched. The
            // current order's own code and empty entries are skipped.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                string ordercodes = OrderCodes.Trim(';');
                string[] ordercodeList = ordercodes.Split(';');
                if (ordercodeList.Length > 0)
                {
                    foreach (string item in ordercodeList)
                    {
                        if (!string.IsNullOrEmpty(item)&&ordercode!=item)
                        {
                            Bill_order billOrder = OrderListPresenter.GetBillOrder(item);
                            // A fetched order is kept only if it exists and has no delivery print
                            // number yet.
                            if (billOrder != null&&string.IsNullOrEmpty(billOrder.Deliveryprintno))
                            {
                                billOrderList.Add(billOrder);
                            }
                        }
                    }
                }
            }
            return billOrderList;
        }

      

        /// <summary>
        /// 是否允许编辑操作
        /// </summary>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            // true enables the express company combo and the city button and makes the text
            // editors writable; false does the opposite. LoadOrderListGridData calls it with true
            // whenever the list it loads is not empty.
            cmbExpressCompany.Enabled = enbale;
            txtlogisticsNo.Properties.ReadOnly = !enbale;
            txtReceiver.Properties.ReadOnly = !enbale;
            txtCellPhone.Properties.ReadOnly = !enbale;
            btnSettingCity.Enabled = enbale;
            txtStreetAddress.Properties.ReadOnly = !enbale;
            txtSplitCode.Properties.ReadOnly = !enbale;
        }

        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            // Runs the batch-delete refresh with codeList only when the order state filter is not
            // "-1"; with "-1" selected, the method does nothing.
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                BatchDeleteRefresh(codeList);
                return;
            }
        }
    }
}
