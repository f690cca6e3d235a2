/*
 * Builds and reads the order grid for the order list view and turns the user's row selection into
 * order lists for printing and merge checks. InitFrozenColumn adds hidden, frozen columns whose
 * cell values other handlers read back by column name (order id, logistics number, send time,
 * delete flag). Each row's Tag carries its Bill_order. GetSelectedOrderWithSort splits the
 * selection into all printable orders and those not yet printed, and GetUniteOrders can widen both
 * lists with other unprinted orders that share the same receiver. The remaining handlers sort the
 * grid, save column widths through the presenter, open order links and check the delete flag of
 * selected rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using jalrero.Controls.Winform.Control;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using DevExpress.XtraBars;
using jalrero.KSOrderPrint.Common.Config;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.DbEntity;
using jalrero.KSOrderPrint.Common.LogotonModle;
using jalrero.KSOrderPrint.DbEntity.ResponseCode;
using jalrero.KSOrderPrint.Common.Business;
using jalrero.Controls;
using Renrafen.ToolBox.Controls;
using DevExpress.Utils;
using jalrero.KSOrderPrint.DbEntity.ViewModel;
using Renrafen.Common.Business.BillOrders;
using Renrafen.ToolBox.Constants;
using jalrero.OrderCommon.Common.PublicControl;
using jalrero.Common;
using jalrero.KSOrderPrint.Common.LogisticsEnum;
using jalrero.KSOrderPrint.Common.Business.LogisticsEditor;
using Renrafen.Common;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using jalrero.OrderCommon.Common.Menu;
using jalrero.KSOrderPrint.Common.Action;
using Renrafen.Common.Business.NewOrderBLL;
using Renrafen.CommonUtil.Helper;
using Microsoft.Win32;
using jalrero.KSOrderPrint.Common.Business.LogisticsEditor.Printing;
using jalrero.KSOrderPrint.Common.Business.LogisticsEditor.Editor;
using jalrero.KSOrderPrint.IPresenter.Extension;
using Renrafen.Utility;
using jalrero.KSOrderPrint.Common.Business.Logistic;
using jalrero.KSOrderPrint.Common.Business.LogisticsEditor.Setting;
using jalrero.Tool;


namespace jalrero.KSOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        private void InitFrozenColumn()
        {
            // The checkbox column is added before the other columns, so it comes first and the
            // frozen block below follows it on the left.
            dgvOrderList.AddCheckBoxColumn();
            dgvOrderList.CheckBoxColumnVisible = true;


            // Hidden columns hold per-row values that are not shown but are read back by name;
            // colOrderId supplies the ids collected in GetSelectCode.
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

            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "colAppraiseState",
                HeaderText = "AppraiseState",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            //DW.WC.ISV -sysId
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
            // colSendGoodsTime and collogisticsNo are read from the first selected row in
            // btnRefresh_Click.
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

            // isDelete holds 1 for an abandoned order and 0 for a normal one; the two
            // DecideOrderContains methods test these values.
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
            //备注
            DataGridViewImageColumn colremark = new DataGridViewImageColumn();
            // Image column for remarks; it starts hidden and, unlike the hidden text columns, can
            // be sorted automatically.
            colremark.Name = "colremark";
            colremark.HeaderText = "备注";
            colremark.Visible = false;
            colremark.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colremark.Frozen = true;
            colremark.Resizable = DataGridViewTriState.False;
            colremark.Width = 40;
            colremark.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvOrderList.Columns.Add(colremark);
            //订单类型
            DataGridViewImageColumn colSysType = new DataGridViewImageColumn();
            // The platform image column and the shop column are the only columns here that start
            // visible; both stay frozen at the left while the grid scrolls sideways.
            colSysType.Name = "colSysType";
            colSysType.HeaderText = "平台";
            colSysType.Visible = true;
            colSysType.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colSysType.Frozen = true;
            colSysType.Width = 40;
            colSysType.Resizable = DataGridViewTriState.False;
            colSysType.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvOrderList.Columns.Add(colSysType);
            // Link column with an empty header that starts hidden; dgvOrderList_CellMouseDown_1
            // reacts to left clicks in it.
            DataGridViewLinkColumn colZxcl = new DataGridViewLinkColumn();
            colZxcl.Name = "colZxcl";
            colZxcl.HeaderText = "";
            colZxcl.Visible = false;
            colZxcl.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colZxcl.Frozen = true;
            colZxcl.Width = 70;
            colZxcl.Resizable = DataGridViewTriState.False;
            colZxcl.SortMode = DataGridViewColumnSortMode.Automatic;
            dgvOrderList.Columns.Add(colZxcl);
            //网店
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
        /// Returns the ids of all selected rows, taken from the hidden colOrderId cells. If nothing
        /// is selected it shows a prompt and returns null, so callers must check for null rather
        /// than for an empty list.
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> codeList = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    codeList.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            if (codeList.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return codeList;
        }

        /// <summary>
        /// 获取当前选中的订单并按指定的进行进行排序
        /// </summary>
        /// <param name="isDelivery">发货单是否已经打印</param>
        /// <param name="isLogistics">物流单是否已经打印</param>
        /// <param name="isDelivertAndLogistics">是印否发货单和快递单都都已经打印</param>
        /// <returns></returns>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();

            // The collection runs through the progress-bar helper with the three flags passed as
            // an object array. The result is cast with as, so any other return type leaves the
            // dictionary null, and the method then returns an empty list and leaves the caller's
            // not-printed list as it was.
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicBillOrder = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSelectedOrderWithsort), new object[] { isDelivery, isLogistics, isDelivertAndLogistics }) as Dictionary<IList<Bill_order>, IList<Bill_order>>;
            if (dicBillOrder != null)
            {
                // The dictionary holds at most one pair: the key is the list of all printable
                // orders and the value is the list of orders not yet printed.
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> keyvalue in dicBillOrder)
                {
                    billOrderList = keyvalue.Key;
                    billOrderListForNotPrinted = keyvalue.Value;
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// 获取当前选中的订单并按指定的进行进行排序
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            // Walks the grid rows in display order and keeps only selected rows whose Tag is a
            // Bill_order. parms[0], parms[1] and parms[2] are the delivery, logistics and
            // both-printed flags in that order.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            IList<Bill_order> billOrderListForNotPrinted = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> dicBillOrder = new Dictionary<IList<Bill_order>, IList<Bill_order>>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int Id = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (order != null)
                    {
                        if (order.Logisticstype != 1)//一号通订单不用打印单子
                        {
                            billOrderList.Add(order);
                            // The else-if chain adds an order to the not-printed list at most
                            // once, using the first flag that matches. Example: with flags (true,
                            // false, false), an order whose delivery note is printed but whose
                            // logistics note is not fails the first test, and the second test
                            // fails because parms[1] is false, so it is left out.
                            if (DataConvert.ToBoolean(parms[0]) && (!DataConvert.ToBoolean(order.Isdeliveryprinted)))
                            {
                                billOrderListForNotPrinted.Add(order);
                            }
                            else if (DataConvert.ToBoolean(parms[1]) && !DataConvert.ToBoolean(order.Islogisticsprinted))
                            {
                                billOrderListForNotPrinted.Add(order);
                            }
                            else if (DataConvert.ToBoolean(parms[2]) && !DataConvert.ToBoolean(order.Islogisticsprinted) && !DataConvert.ToBoolean(order.Isdeliveryprinted))
                            {
                                billOrderListForNotPrinted.Add(order);
                            }
                        }
                    }
                }
            }
            // Both lists are created above, so this check passes and the single pair is always
            // added.
            if (billOrderList != null && billOrderListForNotPrinted != null)
            {
                dicBillOrder.Add(billOrderList, billOrderListForNotPrinted);
            }
            return dicBillOrder;
        }
        /// <summary>
        /// Returns the orders named in a ';'-joined code string, leaving out ordercode itself and
        /// any order that already has a Deliveryprintno. A string with no ';' yields an empty list.
        /// Example: "A;B;C;" with ordercode "B" is trimmed to "A;B;C", then A and C are loaded
        /// through the presenter.
        /// </summary>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            IList<Bill_order> orderList = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                string[] ocodeList = OrderCodes.Trim(';').Split(';');
                if (ocodeList.Length > 0)
                {
                    foreach (string code in ocodeList)
                    {
                        if (!string.IsNullOrEmpty(code))
                        {
                            if (ordercode != code)
                            {
                                Bill_order bvo = OrderListPresenter.GetBillOrder(code);
                                if (bvo != null && string.IsNullOrEmpty(bvo.Deliveryprintno))
                                {
                                    orderList.Add(bvo);
                                }
                            }
                        }
                    }
                }
            }
            return orderList;
        }
        /// <summary>
        /// Adds other unprinted orders that can be merged with the selection to both lists, after
        /// the user agrees. Both lists must be List&lt;Bill_order&gt; instances, because the
        /// as-casts feed Find directly. _isUnite picks one of two ways to find the candidates.
        /// </summary>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            bool isCancel = false;//是否已经提示合并
            if (!_isUnite)//是否检测是否可以合并
            {
                IList<Bill_order> tempOrderList = new List<Bill_order>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    // The merge key is receiver name, mobile and buyer address joined by ';'.
                    // _dicUnite maps such a key to the ';'-joined codes of the orders that share
                    // it.
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (_dicUnite.ContainsKey(key))
                    {
                        IList<Bill_order> tlist = GetUniteBillOrderList(_dicUnite[key], order.Ordercode);
                        if (tlist != null && tlist.Count > 0)
                        {
                            foreach (Bill_order billorder in tlist)
                            {
                                // An order already in the not-printed list is skipped.
                                // tempOrderList can still hold the same order twice when two
                                // selected orders share a key, so the add loop below removes
                                // duplicates again by Id.
                                if (billorder != null && ((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == billorder.Id)) == null)
                                {
                                    tempOrderList.Add(billorder);
                                }
                            }
                        }

                    }

                }
                if (tempOrderList != null && tempOrderList.Count > 0)
                {
                    // In this branch only a No answer cancels; any other result of the prompt goes
                    // on to merge.
                    if (OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.No)
                    {
                        isCancel = true;
                    }
                    if (!isCancel)
                    {
                        // Each candidate goes into both lists when its Id is not already there, so
                        // the caller's print list and not-printed list stay in step.
                        foreach (Bill_order order in tempOrderList)
                        {
                            if (((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == order.Id)) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if (((selectedOrders as List<Bill_order>).Find(p => p.Id == order.Id)) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
            else
            {
                //用来存储需要合并打印的所有订单
                IList<Bill_order> tempUniteOrderList = new List<Bill_order>();
                //用来存储当前选中订单的收件人信息
                Dictionary<string, int> userinfocounts = new Dictionary<string, int>();
                // Selected order codes are kept here so that orders already in the selection are
                // left out when the full group is loaded below.
                Dictionary<string, string> selectedOrdercodes = new Dictionary<string, string>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    // Counts how many selected unprinted orders share each receiver key; these
                    // counts are compared with the stored group size.
                    if (userinfocounts.ContainsKey(key))
                        userinfocounts[key] += 1;
                    else
                        userinfocounts.Add(key, 1);
                    if (!selectedOrdercodes.ContainsKey(order.Ordercode))
                    {
                        selectedOrdercodes.Add(order.Ordercode, order.Ordercode);
                    }
                }
                //整理需要合并打印的单据
                if (userinfocounts != null && userinfocounts.Count > 0)
                {
                    foreach (string key in userinfocounts.Keys)
                    {
                        if (_dicUnite.ContainsKey(key))
                        {
                            string[] OrderCodes = _dicUnite[key].Split(';');// 拿到收件人信息 对应的多个订单号

                            // Example: if _dicUnite holds "A;B;C" for a key and only A and B are
                            // selected, the count is 2 against 3 segments, so the group is loaded
                            // and C becomes a candidate. The split is not trimmed, so any empty
                            // segment also counts toward the length.
                            if (userinfocounts[key] != OrderCodes.Length) //选中的多个订单收件人信息相同，但和数据库中不同
                            {
                                IList<Bill_order> tvo = GetUniteBillOrderList(_dicUnite[key], "");
                                if (tvo != null && tvo.Count > 0)
                                {
                                    foreach (Bill_order order in tvo)
                                    {
                                        if (!selectedOrdercodes.ContainsKey(order.Ordercode))
                                        {
                                            tempUniteOrderList.Add(order);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                // Unlike the first branch, this branch merges only when the prompt returns
                // DialogResult.OK.
                if (tempUniteOrderList != null && tempUniteOrderList.Count > 0 && OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false) == DialogResult.OK)
                {

                    foreach (Bill_order order in tempUniteOrderList)
                    {
                        if (((selectedOrdersNotPrented as List<Bill_order>).Find(p => p.Id == order.Id)) == null)
                        {
                            selectedOrdersNotPrented.Add(order);
                        }
                        if (((selectedOrders as List<Bill_order>).Find(p => p.Id == order.Id)) == null)
                        {
                            selectedOrders.Add(order);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 启用或者明细区
        /// </summary>
        /// <param name="enbale"></param>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            // Enabling turns on the combo box and the city button and clears ReadOnly on the text
            // fields; disabling does the reverse.
            cmbExpressCompany.Enabled = enbale;
            txtlogisticsNo.Properties.ReadOnly = !enbale;
            txtReceiver.Properties.ReadOnly = !enbale;
            txtCellPhone.Properties.ReadOnly = !enbale;
            btnSettingCity.Enabled = enbale;
            txtStreetAddress.Properties.ReadOnly = !enbale;
        }


        /// <summary>
        /// 手动刷新页面
        /// </summary>

        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            // Refreshes the removed rows for every order state except "-1". SelectedValue must not
            // be null here, because ToString is called on it.
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                BatchDeleteRefresh(codeList);
            }
        }

        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            // Refreshes the rows only while the state filter is "5".
            if (cmbOrderState.SelectedValue.ToString() == "5")
            {
                BatchDeleteRefresh(codeList);
            }

        }
        /// <summary>
        /// 查询分销面单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            //加城市是为了分销面单的搜索-20110702
            string address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
            // The city and street text are joined with no separator and sent with the selected
            // express company id to the outlet search.
            OrderListPresenter.ShowOutletsSearchPage(address, DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }


        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // SelectedRows[0] is read below, so the method stops when nothing is selected.
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            string trackingNumber = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            // The send time is formatted in 24-hour form down to seconds.
            string shippingDate = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 分页切换动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {

        }
        /// <summary>
        /// 分页搜索动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGotoPageSearch_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 判断选中的订单中是否有已经作废的订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsAbandonOrder()
        {
            // Stops at the first selected row whose isDelete value is 1.
            Boolean isContainsAbandonOrder = false;
            foreach (var item in dgvOrderList.SelectedRows)
            {
                //已作废订单
                if (DataConvert.ToInt((item as DataGridViewRow).Cells["isDelete"].Value) == 1)
                {
                    isContainsAbandonOrder = true;
                    break;
                }
            }
            return isContainsAbandonOrder;
        }
        /// <summary>
        ///  判断选中的订单中是否有正常的订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsNormalOrder()
        {
            // Stops at the first selected row whose isDelete value is 0. Rows with other values
            // count as neither, and a mixed selection makes both checks true.
            Boolean isContainsNormalOrder = false;
            foreach (var item in dgvOrderList.SelectedRows)
            {
                //正常订单
                if (DataConvert.ToInt((item as DataGridViewRow).Cells["isDelete"].Value) == 0)
                {
                    isContainsNormalOrder = true;
                    break;
                }
            }
            return isContainsNormalOrder;
        }

        /// <summary>
        /// IM打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbIM_Click(object sender, EventArgs e)
        {
            // This handler must be attached to a PictureBox, because the as-cast result is used
            // directly. A Tag that is not an IMContext ends the click without action.
            IMContext ctxt = (sender as PictureBox).Tag as IMContext;
            if (ctxt == null)
            {
                return;
            }
            ctxt.StartIM();
        }

        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on real cells are handled; a header row or header column gives an
            // index of -1.
            if (e.Button != MouseButtons.Left)
                return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
            {
                // The order code is read from the clicked row, e.RowIndex, and is then reloaded
                // through the presenter.
                string ordercode = dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value.ToString();
                // The order cell must not be null, because ToString is called on it. The reloaded
                // order's Detailurl is opened in the default browser only when it is non-empty.
                Bill_order order = OrderListPresenter.GetBillOrder(ordercode);
                if (order != null)
                {
                    String url = order.Detailurl;
                    if (!string.IsNullOrEmpty(url))
                        UrlUtil.OpenUrlUseDefaultBrowser(url);
                }

            }

        }
        //查看商品详情
        /// <summary>
        /// 查看商品详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

        }
        #region 查询，统一,排序

        // 联合查询

        public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the search condition runs the search again.
            SearchData();
        }


        // 合并选项改变
        private void cmbUnite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the merge option runs the search again.
            SearchData();
        }


        // 订单排序
        /// <summary>
        /// 排序改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each choice matches either its numeric value or its display text, so the combo box
            // works whether its value is bound to an index or to the text.
            string selectValue = cmbSorting.SelectedValue.ToString();

            if (selectValue == "0" || selectValue == "按下单时间排序")
            {
                // Each branch returns without sorting when the target column is absent. All sorts
                // are ascending.
                if (dgvOrderList.Columns["TradeTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["TradeTime"], ListSortDirection.Ascending);
            }
            else if (selectValue == "1" || selectValue == "按付款时间排序")
            {
                if (dgvOrderList.Columns["payTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payTime"], ListSortDirection.Ascending);
            }
            else if (selectValue == "2" || selectValue == "按交易类型排序")
            {
                if (dgvOrderList.Columns["payAcountType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payAcountType"], ListSortDirection.Ascending);
            }
            else if (selectValue == "3" || selectValue == "按收货人所在地区排序")
            {
                if (dgvOrderList.Columns["receiverDistrict"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["receiverDistrict"], ListSortDirection.Ascending);
            }
            else if (selectValue == "4" || selectValue == "按配送方式排序")
            {
                if (dgvOrderList.Columns["shippingType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["shippingType"], ListSortDirection.Ascending);
            }
            else if (selectValue == "5" || selectValue == "按快递单打印状态排序")
            {
                if (dgvOrderList.Columns["isLogisticsPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isLogisticsPrinted"], ListSortDirection.Ascending);
            }
            else if (selectValue == "6" || selectValue == "按发货单打印状态排序")
            {
                if (dgvOrderList.Columns["isDeliveryPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isDeliveryPrinted"], ListSortDirection.Ascending);
            }
        }
        /// <summary>
        /// 按照网店进行排序
        /// </summary>
        public void sortingByShop()
        {
            // colShop is one of the frozen columns added in InitFrozenColumn, so it is present
            // after that method has run.
            if (dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            dgvOrderList.Sort(dgvOrderList.Columns["colShop"], ListSortDirection.Ascending);
        }


        #endregion

        /// <summary>
        /// 格子宽度变化触发
        /// </summary>
        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            //获取变化后的列宽
            int colwidth = e.Column.Width;
            //获取列名
            string columnheadtext = e.Column.HeaderText;
            // The width is saved under the column's HeaderText, not its Name. It is saved on every
            // width change, so columns that share a header text, or that have an empty one such as
            // colZxcl, are saved under the same name.
            Bill_column billcolumn = new Bill_column();
            billcolumn.Columnname = columnheadtext;
            billcolumn.Width = colwidth;
            OrderListPresenter.UpdateBillColumn(billcolumn);
        }
        /// <summary>
        /// 点击菜单-->分销可打单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.CanDzmdManage();
        }
        /// <summary>
        /// 处理发货单打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void billToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Printing is refused while any selected row is marked abandoned, before any order
            // lists are built.
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> billOrderListForNotPrinted = new List<Bill_order>();
            // Only the delivery flag is set, so the not-printed list holds orders whose delivery
            // note is unprinted. The presenter, however, receives the full selection.
            IList<Bill_order> selectList = GetSelectedOrderWithSort(true, false, false, ref billOrderListForNotPrinted);
            if (selectList == null)
                return;
            // The list is empty when no rows are selected, or when every selected order has
            // Logisticstype 1 and was skipped.
            if (selectList.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderListPresenter.BillOfLoading(selectList);

        }
        /// <summary>
        /// 打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsdPrintLogistics_ButtonClick(object sender, EventArgs e)
        {
            BatchPrintLogistics();
        }
        /// <summary>
        /// Keeps, in their original order, the orders whose IsBillOfLoadingPrinted is 0; any other
        /// value counts as printed.
        /// </summary>
        private IList<Bill_order> BillOfLoadingNotPrented(IList<Bill_order> selectList)
        {
            IList<Bill_order> billOrderList = new List<Bill_order>();
            for (int index = 0; index < selectList.Count; index++)
            {
                if (selectList[index].IsBillOfLoadingPrinted == 0)
                {
                    billOrderList.Add(selectList[index]);
                }
            }
            return billOrderList;
        }
    }
}
