/*
 * Sets up the frozen columns of the order grid and collects the user's selected rows, either as
 * order ids or as Bill_order objects for printing. Each selected row's Bill_order sits in the row
 * Tag. Before filtering by print state, its state and print flags are refreshed from
 * OrderListPresenter, and this filtering runs behind a progress bar. GetUniteOrders can then add
 * other unprinted orders that share the receiver name, mobile and address, found through the code
 * lists held in _dicUnite. The remaining handlers sort the grid, save column widths, open detail
 * links and pass print and search requests to the presenter. The helpers read cells by column
 * name, so the columns added in InitFrozenColumn must exist before they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using jalrero.Controls;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using DevExpress.XtraTab;
using Renrafen.ToolBox.Common;
using jalrero.Common;

namespace jalrero.BBOrderPrint.View
{
    /// <summary>
    /// 订单列表界面
    /// </summary>
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 初始化冻结列
        /// </summary>
        private void InitFrozenColumn()
        {
            // The check box column is added first so it sits at the far left. Every column added
            // after it is frozen, so the whole block stays in place while the grid scrolls
            // sideways. Display order follows the order of these Add calls.
            dgvOrderList.AddCheckBoxColumn();
            dgvOrderList.CheckBoxColumnVisible = true;
            // The hidden text columns carry per-row values that other methods read back by name:
            // colOrderId in GetSelectCode, isDelete in the abandon checks, and collogisticsNo and
            // colSendGoodsTime in btnRefresh_Click. Renaming a column here means renaming every
            // Cells lookup that uses it.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colOrderId", HeaderText = "colOrderId", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colOrderShopId", HeaderText = "ShopId", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colSate", HeaderText = "OrderSate", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colAppraiseState", HeaderText = "AppraiseState", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colSysId", HeaderText = "sysid", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colbuyerNick", HeaderText = "buyerNick", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colSendGoodsTime", HeaderText = "colSendGoodsTime", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "collogisticsNo", HeaderText = "logisticsNo", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "isDelete", HeaderText = "isDelete", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.NotSortable });

            // The remark image column is created hidden, while the platform column below it is
            // visible. Both are 40 pixels wide and, unlike the hidden text columns, allow
            // automatic sorting.
            DataGridViewImageColumn gvImageColumnRemark = new DataGridViewImageColumn()
            {
                Name = "colremark",
                HeaderText = "备注",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic,
                Width = 40
            };
            DataGridViewImageColumn gvImageColumnSysType = new DataGridViewImageColumn()
            {
                Name = "colSysType",
                HeaderText = "平台",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 40,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic
            };
            dgvOrderList.Columns.Add(gvImageColumnRemark);
            dgvOrderList.Columns.Add(gvImageColumnSysType);
            
            // The link column is created hidden. When shown, a left click on one of its cells is
            // caught by dgvOrderList_CellMouseDown_1, which recognises it by the name colZxcl.
            DataGridViewLinkColumn gvLinkColumnZXCL = new DataGridViewLinkColumn()
            {
                Name = "colZxcl",
                HeaderText = "快递详单",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 70,
                Resizable = DataGridViewTriState.False, 
                SortMode = DataGridViewColumnSortMode.Automatic
            };
            dgvOrderList.Columns.Add(gvLinkColumnZXCL);
            
            // The shop column is the only visible text column added here, and sortingByShop finds
            // it by this name.
            dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colShop", HeaderText = "网店", Visible = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, Frozen = true, Resizable = DataGridViewTriState.False, SortMode = DataGridViewColumnSortMode.Automatic });
        }

        /// <summary>
        /// 获取选中订单ID
        /// </summary>
        /// <returns></returns>
        private IList<int> GetSelectCode()
        {
            // Every row is scanned and its Selected flag checked, so the ids come out in grid row
            // order, one per selected row.
            var ids = new List<int>();
            foreach (DataGridViewRow row in dgvOrderList.Rows)
            {
                if (row.Selected)
                {
                    ids.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
                }
            }
            // With nothing selected, the user is warned and null is returned instead of an empty
            // list, so callers must check for null before using the result.
            if (ids.Count < 1)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }
            return ids;
        }


        /// <summary>
        /// 获取选择的订单并排序
        /// </summary>
        /// <param name="isDelivery">是否按发货单排序</param>
        /// <param name="isLogistics">是否按快递单排序</param>
        /// <param name="isDelivertAndLogistics">按快递单和发货单排序</param>
        /// <returns></returns>
        private IList<Bill_order> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics, ref IList<Bill_order> billOrderListForNotPrinted)
        {
            // The worker GetSelectedOrderWithsort runs through ExcuteUseProgessBar with the three
            // flags packed into an object array, read there as parms[0], parms[1] and parms[2].
            // Its result is a dictionary holding one pair: the key lists every selected order with
            // a logistics type, and the value lists the subset that passed the print-state filter.
            IList<Bill_order> result = new List<Bill_order>();

            var dictionaryResult = ExcuteUseProgessBar.Excute("加载数据", new ExcuteDelegate(GetSelectedOrderWithsort), new object[] { isDelivery, isLogistics, isDelivertAndLogistics }) as Dictionary<IList<Bill_order>, IList<Bill_order>>;
            // If the call returns anything other than that dictionary type, the as cast yields
            // null. Result then stays an empty list and the ref argument keeps the caller's list.
            if (dictionaryResult != null)
            {
                foreach (KeyValuePair<IList<Bill_order>, IList<Bill_order>> keyAndValue in dictionaryResult)
                {
                    // The returned list takes the dictionary key (all selected orders with
                    // logistics) and the ref parameter takes the value (the filtered orders).
                    // Example: isDelivery true and two selected orders, one with its delivery note
                    // already printed, gives a return of two and a ref list of one.
                    result = keyAndValue.Key;
                    billOrderListForNotPrinted = keyAndValue.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// 获取选择的订单并排序
        /// </summary>
        /// <returns></returns>
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            // Rows are walked by index, so both lists keep grid row order and nothing is reordered
            // here.
            IList<Bill_order> result = new List<Bill_order>();
            IList<Bill_order> orderListForNotPrinted = new List<Bill_order>();
            Dictionary<IList<Bill_order>, IList<Bill_order>> dictionaryResult = new Dictionary<IList<Bill_order>, IList<Bill_order>>();
            Bill_order order = null;
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    // The order is looked up again by its orderCode cell, so the state and print
                    // flags used below come from the presenter rather than only from the object
                    // held in the row Tag.
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    Bill_order orderInDb = OrderListPresenter.GetBillOrder(orderCode);
                    order = dgvOrderList.Rows[i].Tag as Bill_order;
                    // Only State and the two printed flags are copied, and they are written onto
                    // the Tag object itself, so the grid row's object carries the new values too.
                    // Other fields keep what they had when the grid was loaded.
                    if (order != null && orderInDb != null)
                    {
                        order.State = orderInDb.State;
                        order.Isdeliveryprinted = orderInDb.Isdeliveryprinted;
                        order.Islogisticsprinted = orderInDb.Islogisticsprinted;
                    }

                    // Rows with no Bill_order in Tag, or whose Logisticstype is 暂无物流, are left out
                    // of both lists.
                    if (order != null && order.Logisticstype != (int)Bill_order.LogisticsType.暂无物流)
                    {
                        orderListForNotPrinted.Add(order);
                        // The flag checks form an else-if chain, so each order is added at most
                        // once. It passes if any requested flag finds its document unprinted, and
                        // the third flag needs both documents unprinted. Example: isDelivery and
                        // isLogistics both true, delivery printed, logistics not printed: the
                        // first test fails and the second adds the order.
                        if (DataConvert.ToBoolean(parms[0]) && DataConvert.ToBoolean(order.Isdeliveryprinted) == false)
                        {
                            result.Add(order);
                        }
                        else
                            if (DataConvert.ToBoolean(parms[1]) && DataConvert.ToBoolean(order.Islogisticsprinted) == false)
                            {
                                result.Add(order);
                            }
                            else
                                if (DataConvert.ToBoolean(parms[2]) && DataConvert.ToBoolean(order.Islogisticsprinted) == false && DataConvert.ToBoolean(order.Isdeliveryprinted) == false)
                                {
                                    result.Add(order);
                                }
                    }
                }
            }
            // Both lists are created above and never reassigned, so this test passes and the
            // dictionary holds exactly one pair, with the full list as key.
            if (orderListForNotPrinted != null && result != null)
            {
                dictionaryResult.Add(orderListForNotPrinted, result);
            }
            return dictionaryResult;
        }

        /// <summary>
        /// 获取可合并的订单
        /// </summary>
        /// <param name="OrderCodes"></param>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            // Returns an empty list unless the code string contains at least one ';', so a single
            // code without a separator yields nothing. Example: OrderCodes "A;B;" with ordercode
            // "A" trims to "A;B", splits into A and B, skips A and looks up only B.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                string uniteOrders = OrderCodes.Trim(new char[] { ';' });

                string[] uniteOrderArry = uniteOrders.Split(new char[] { ';' });
                if (uniteOrderArry.Length > 0)
                {
                    foreach (string currentorder in uniteOrderArry)
                    {
                        if (!string.IsNullOrEmpty(currentorder) && ordercode != currentorder)
                        {
                            Bill_order currentBillOrder = OrderListPresenter.GetBillOrder(currentorder);
                            // Codes the presenter cannot resolve are skipped, as are orders whose
                            // Deliveryprintno is already set. Only orders without a delivery print
                            // number are offered for merging.
                            if (currentBillOrder != null && String.IsNullOrEmpty(currentBillOrder.Deliveryprintno))
                            {
                                billOrderList.Add(currentBillOrder);
                            }
                        }
                    }
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// 获取合并后的订单
        /// </summary>
        /// <param name="selectedOrders">选中的订单</param>
        /// <param name="selectedOrdersNotPrented">未打印的订单</param>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders, ref IList<Bill_order> selectedOrdersNotPrented)
        {
            //是否合并
            bool isContinue = false;
            // Both branches key orders by receiver name, mobile and buyer address joined with ';',
            // and expect _dicUnite to map that key to a ';'-separated list of order codes. Both
            // lists are cast with as to List<Bill_order> for Exists, so callers must pass
            // List<Bill_order> instances; another IList makes the cast null and Exists throws.
            if (!_isUnite)
            {
                IList<Bill_order> theOtherOrders = new List<Bill_order>();
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;         
                    // For each selected order, every other code stored under its key is a
                    // candidate, and candidates already in the selection by Id are dropped. Two
                    // selected orders with the same key can add the same candidate twice; the
                    // Exists checks when merging absorb this.
                    if (_dicUnite.ContainsKey(key))
                    {
                        IList<Bill_order> orderList = GetUniteBillOrderList(_dicUnite[key], order.Ordercode);
                        if (orderList != null && orderList.Count > 0)
                        {
                            foreach (Bill_order billorder in orderList)
                            {
                                if (billorder != null)
                                {
                                    if (!(selectedOrdersNotPrented as List<Bill_order>).Exists(p => p.Id == billorder.Id))
                                    {
                                        theOtherOrders.Add(billorder);
                                    }
                                }
                            }
                        }
                    }
                }
                if (theOtherOrders != null && theOtherOrders.Count > 0)
                {
                    // In this branch any answer except No merges the candidates, whereas the
                    // branch below merges only when the dialog returns OK.
                    DialogResult dr = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    if (dr == DialogResult.No)
                    {
                        isContinue = true;
                    }
                    if (isContinue == false)
                    {
                        // Each candidate is appended to both lists unless an order with the same
                        // Id is already there, so a repeated candidate ends up in each list once.
                        foreach (Bill_order order in theOtherOrders)
                        {
                            if (!(selectedOrdersNotPrented as List<Bill_order>).Exists(p => p.Id == order.Id))
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if (!(selectedOrders as List<Bill_order>).Exists(p => p.Id == order.Id))
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
            else
            {
                IList<Bill_order> theOtherOrders = new List<Bill_order>();

                // dicConsigneeInfo counts the selected orders per receiver key, and dicOrdercode
                // records the selected order codes so that orders already chosen can be excluded
                // later.
                Dictionary<string, int> dicConsigneeInfo = new Dictionary<string, int>();
                Dictionary<string, string> dicOrdercode = new Dictionary<string, string>();
                // 获取已选择订单中相同收件人信息的订单
                foreach (Bill_order order in selectedOrdersNotPrented)
                {
                    string key = order.Receivername + ";" + order.Receivermobile + ";" + order.Buyeraddress;
                    if (dicConsigneeInfo.ContainsKey(key))                          
                    {
                        dicConsigneeInfo[key] += 1;                    
                    }
                    else
                    {
                        dicConsigneeInfo.Add(key, 1);                 
                    }

                    if (!dicOrdercode.ContainsKey(order.Ordercode))
                    {
                        dicOrdercode.Add(order.Ordercode, order.Ordercode);
                    }
                }

                // 判断订单是否可合并
                if (dicConsigneeInfo != null && dicConsigneeInfo.Count > 0)
                {
                    foreach (string key in dicConsigneeInfo.Keys)            
                    {                                                        
                        if (_dicUnite.ContainsKey(key))                      
                        {
                            // A lookup happens only when the number of selected orders for a key
                            // differs from the number of entries stored for it. Example: _dicUnite
                            // holds "A;B" and only A is selected, so 1 differs from 2; A and B are
                            // both looked up with no code excluded, and dicOrdercode filters A
                            // back out, leaving B. If both are selected, 2 equals 2 and the key is
                            // skipped.
                            string[] arrOrder = _dicUnite[key].Split(new char[] { ';' }); 
                            // 与已选择订单收件人信息相同的未打印状态订单                          
                            if (dicConsigneeInfo[key] != arrOrder.Length)    
                            {
                                IList<Bill_order> orderList = GetUniteBillOrderList(_dicUnite[key], "");                                

                                if (orderList != null && orderList.Count > 0)
                                {
                                    foreach (Bill_order billorder in orderList)
                                    {                                                                               
                                        if (!dicOrdercode.ContainsKey(billorder.Ordercode))
                                        {
                                            theOtherOrders.Add(billorder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //判断是否合并打印
                if (theOtherOrders != null && theOtherOrders.Count > 0)
                {
                    DialogResult dr = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    if (dr == DialogResult.OK)
                    {
                        foreach (Bill_order order in theOtherOrders)
                        {
                            if (!(selectedOrdersNotPrented as List<Bill_order>).Exists(p => p.Id == order.Id))
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if (!(selectedOrders as List<Bill_order>).Exists(p => p.Id == order.Id))
                            {
                                selectedOrders.Add(order);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 禁用明细区域控件
        /// </summary>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            // The combo box and the city button are switched through Enabled. The four text
            // editors stay enabled and are switched through ReadOnly, set to the inverse of the
            // argument.
            cmbExpressCompany.Enabled = enbale;
            txtlogisticsNo.Properties.ReadOnly = !enbale;
            txtReceiver.Properties.ReadOnly = !enbale;
            txtCellPhone.Properties.ReadOnly = !enbale;
            btnSettingCity.Enabled = enbale;
            txtStreetAddress.Properties.ReadOnly = !enbale;
        }

        /// <summary>
        /// 从全部订单这个Tab中批量删除了指定ID的订单以后刷新订单列表
        /// </summary>
        /// <param name="codeList"></param>
        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            // The combo value is compared as text, so the grid refresh runs for every state filter
            // whose value is not "-1".
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {
                this.BatchDeleteRefresh(codeList);
            }
        }

        /// <summary>
        /// 从作废订单这个Tab中批量删除了指定ID的订单以后刷新订单列表
        /// </summary>
        /// <param name="codeList"></param>
        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            // Deleted ids are removed from the grid only when the state filter equals the Abandon
            // enum's integer value, compared as text.
            if (cmbOrderState.SelectedValue.ToString() == ((int)Bill_order.OrderState.Abandon).ToString())
            {
                this.BatchDeleteRefresh(codeList);
            }
        }

        /// <summary>
        /// 查找网点订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            // City and street text are each trimmed and joined with no separator. The express
            // company id is converted from the combo's SelectedValue.
            string address = txtCity.Text.Trim() + txtStreetAddress.Text.Trim();
            int expressId = DataConvert.ToInt(cmbExpressCompany.SelectedValue);
            OrderListPresenter.ShowOutletsSearchPage(address, expressId);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // With no selected row nothing is read; otherwise only the first selected row's
            // logistics number and send time are taken.
            if (dgvOrderList.SelectedRows.Count == 0)
            {
                return;
            }
            string orderlogicCode = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            DateTime SendDataTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value);
            string str_time = SendDataTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 页签变化时刷新数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
        }

        private void btnGotoPageSearch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 判断选中的订单中是否包含作废的订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsAbandonOrder()
        {
            // Stops at the first selected row whose isDelete cell converts to 1. With no selection
            // it returns false.
            bool result = false;
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(dr.Cells["isDelete"].Value) == 1)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 判断选中的订单中是否包含非作废的订单
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsNormalOrder()
        {
            // Looks for an isDelete value of 0, the counterpart of the abandon check above. A row
            // holding neither 0 nor 1 counts for neither method, so both can return false for the
            // same selection.
            bool result = false;
            foreach (DataGridViewRow dr in dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(dr.Cells["isDelete"].Value) == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 买家留言图片单击事件(得到POP.OUT PlugIn的上下文执行IM)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbIM_Click(object sender, EventArgs e)
        {
            // The picture box's Tag is expected to carry the IMContext, and the click does nothing
            // when it holds none.
            PictureBox pb = sender as PictureBox;
            IMContext context = pb.Tag as IMContext;
            if (context == null)
            {
                return;
            }
            context.StartIM();
        }

        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on data cells count; a negative index means a header was clicked.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // The column is matched by name, so only the colZxcl link column reacts. The order is
            // fetched from the presenter by its orderCode cell, and the browser opens only for a
            // non-empty Detailurl.
            if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
            {
                // The URL is taken from the row under the mouse.
                string orderid =
                    DataConvert.ToString(dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value);
                Bill_order bill_Order = OrderListPresenter.GetBillOrder(orderid);
                if (bill_Order != null)
                {
                    string detailUrl = bill_Order.Detailurl;
                    if (!string.IsNullOrEmpty(detailUrl))
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser(detailUrl);
                    }
                }
            }
        }

        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        #region 切换订单分类

        /// <summary>
        /// 切换订单分类（包括全部订单，待发货，已发货，已完成等）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every change of the order category reruns SearchData.
            this.SearchData();
        }

        /// <summary>
        /// 合并发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbUnite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the merge option reruns the same search as the category combo.
            this.SearchData();
        }

        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            

            // Maps the chosen sorting text to a column name and sorts that column in ascending
            // order. If the column is missing from the grid, or the text matches none of the
            // cases, the grid is left as it is. SelectedValue is compared directly with these
            // display strings, so the combo's values must be exactly these texts.
            string txt = cmbSorting.SelectedValue.ToString();
            if (txt == "按交易类型排序")
            {
                if (dgvOrderList.Columns["payAcountType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payAcountType"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (txt == "按配送方式排序")
            {
                if (dgvOrderList.Columns["shippingType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["shippingType"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (txt == "按快递单打印状态排序")
            {
                if (dgvOrderList.Columns["isLogisticsPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isLogisticsPrinted"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (txt == "按发货单打印状态排序")
            {
                if (dgvOrderList.Columns["isDeliveryPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isDeliveryPrinted"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (txt == "按收货人所在地区排序")
            {
                if (dgvOrderList.Columns["receiverDistrict"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["receiverDistrict"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (txt == "按付款时间排序")
            {
                if (dgvOrderList.Columns["payTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payTime"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
            if (txt == "按下单时间排序")
            {
                if (dgvOrderList.Columns["TradeTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["TradeTime"], System.ComponentModel.ListSortDirection.Ascending);
                return;
            }
           
             
        }

        public void sortingByShop()
        {
            // Sorts in ascending order on the shop column added in InitFrozenColumn, and returns
            // quietly if that column is absent.
            if (dgvOrderList.Columns["colShop"] == null)
            {
                return;
            }
            dgvOrderList.Sort(dgvOrderList.Columns["colShop"], System.ComponentModel.ListSortDirection.Ascending);
        }

        #endregion



        private void dgvOrderList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Any change of a column's Width saves a Bill_column through the presenter. The entry
            // is keyed by the column's HeaderText, not its Name, and holds the new width in
            // pixels.
            int width = e.Column.Width;
            string status = e.Column.HeaderText;
            Bill_column billColumn = new Bill_column();
            billColumn.Columnname = status;
            billColumn.Width = width;
            OrderListPresenter.UpdateBillColumn(billColumn);

        }

        private void tsCanDzmdManage_Click(object sender, EventArgs e)
        {
            // Passed straight to the presenter without looking at the grid selection.
            this.OrderListPresenter.CanDzmdManage();
        }

        private void billToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Printing is refused when any selected row is marked abandoned (isDelete equal to 1).
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> ls_billorder = new System.Collections.Generic.List<Bill_order>();
            // Only the delivery flag is set. orders receives every selected order with a logistics
            // type, ls_billorder receives those whose delivery note is not yet printed, and
            // BillOfLoading is given orders.
            IList<Bill_order> orders = GetSelectedOrderWithSort(true, false, false, ref ls_billorder);
            if (orders == null)
            {
                return;
            }
            // An empty list means no selected row held a Bill_order with a logistics type, so the
            // user is asked to select orders.
            if (orders.Count == 0)
            {
                XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderListPresenter.BillOfLoading(orders);
        }

        private void tsdPrintLogistics_ButtonClick(object sender, EventArgs e)
        {
            // A click on the button part of the split button goes straight to BatchPrintLogistics.
            this.BatchPrintLogistics();
        }
    }

}
