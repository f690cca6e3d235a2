/*
 * Builds and reads the order grid for the order list view. The grid's hidden and visible frozen
 * columns are set up once. Other methods then read the hidden columns by name, so a column renamed
 * here must also be renamed at every `Cells["..."]` lookup. For printing, the selected rows are
 * collected on a progress bar into all selected orders and the unprinted subset. `GetUniteOrders`
 * can then add other unprinted orders with the same receiver. The rest toggles detail editing,
 * drops rows after state changes, loads logistics info for the first selected row, opens browser
 * pages and sorts the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.AmazonOrderPrint.DbEntity;

namespace jalrero.AmazonOrderPrint.View
{
    partial class OrderListView
    {
        #region 函数
        /// <summary>
        /// 初始化冻结列
        /// </summary>
        private void InitFrozenColumn()
        {
            // The checkbox column is added before any other column. All columns added below are
            // frozen, and a DataGridView keeps frozen columns as one block on the left that does
            // not scroll sideways.
            this.dgvOrderList.AddCheckBoxColumn();
            this.dgvOrderList.CheckBoxColumnVisible = true;
            #region 初始化增加的隐藏列
            // Each selected row's order id is read back from this hidden cell by `GetSelectCode`,
            // and every row's by `GetSelectedOrderWithsort`. The column name must stay exactly
            // "colOrderId".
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

            // `GetSelectedOrderWithsort` copies this hidden value into `Bill_order.State` for each
            // selected row.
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


            // The refresh button and the tab-change handler read this cell as a date and format it
            // before loading package info.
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

            // The logistics number is read from here. When it is empty, the package panel is
            // cleared instead of loaded.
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

            // `DecideOrderContainsAbandonOrder` and `DecideOrderContainsNormalOrder` test this
            // cell for 1 and 0. Any other value counts for neither.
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
            #endregion

            // The visible columns start here. Their widths are fixed because `Resizable` is false
            // and `AutoSizeMode` is None.
            this.dgvOrderList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "colremark",
                HeaderText = "备注",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                Width= 40,
                SortMode = DataGridViewColumnSortMode.Automatic,
            });

            this.dgvOrderList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "colSysType",
                HeaderText = "平台",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 40,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic,
            });

            // This link column has an empty header. `dgvOrderList_CellMouseDown_1` reacts to left
            // clicks on it by opening the order page for that row.
            this.dgvOrderList.Columns.Add(new DataGridViewLinkColumn
            {
                Name = "colZxcl",
                HeaderText = "",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Width = 70,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic,
            });
            
            this.dgvOrderList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colShop",
                HeaderText = "网店",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.Automatic,

            });
        }

        /// <summary>
        /// This method returns the order ids of the selected rows in grid row order. When nothing
        /// is selected, it shows a prompt and returns null rather than an empty list, so callers
        /// must check for null.
        /// </summary>
        private IList<int> GetSelectCode()
        {
            List<int> list = new List<int>();

            foreach (DataGridViewRow more in dgvOrderList.Rows)
            {
                if (more.Selected == true)
                {
                    list.Add(DataConvert.ToInt(more.Cells["colOrderId"].Value));
                }
            }

            // The check runs after the loop, so the message appears once, only when no row is
            // selected at all.
            if (list.Count < 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择操作的订单!", "操作提示", MessageBoxButtons.OK);
                return null;
            }

            return list;
        }

        /// <summary>
        /// 获取选中订单的代打印信息<isDeliveryPrint,isLogisticsPrint>
        /// </summary>
        /// <param name="isDelivery">发货单</param>
        /// <param name="isLogistics">快递单</param>
        /// <param name="isDelivertAndLogistics">发货单快递单</param>
        /// <returns></returns>
        private Dictionary<IList<Bill_order>, IList<Bill_order>> GetSelectedOrderWithSort(bool isDelivery, bool isLogistics, bool isDelivertAndLogistics = false)
        {
            // The worker runs inside the progress-bar helper, with its flags packed into an object
            // array. The array order (delivery, logistics, both) must match the indexes the worker
            // reads. The `as` cast gives null if the helper returns anything other than this
            // dictionary type.
            return Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("加载数据", GetSelectedOrderWithsort,
                                              new object[] { isDelivery, isLogistics, isDelivertAndLogistics }) as Dictionary<IList<Bill_order>, IList<Bill_order>>;
        }
        /// <summary>
        /// 获取选中订单的代打印信息<isDeliveryPrint,isLogisticsPrint>
        /// </summary>
        /// <param name="parms">0:发货单;1:快递单;2:发货单快递单</param>
        /// <returns></returns>
        
        private object GetSelectedOrderWithsort(params object[] parms)
        {
            // The method returns a dictionary with a single entry. The key holds every selected
            // order taken from the row tags, and the value holds the subset still needing the
            // requested print.
            IList<Bill_order> notPrint = new List<Bill_order>();
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            Dictionary<IList<Bill_order>,IList<Bill_order>> returnValues=new Dictionary<IList<Bill_order>,IList<Bill_order>>();

            Bill_order selectOrder = null;
            // Rows are scanned in grid order, so both lists keep the on-screen order of the
            // selection.
            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected == true)
                {
                    int code = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);

                    string ordercode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    OrderListPresenter.GetBillOrder(ordercode);

                    // The order object comes from the row's Tag. A selected row whose Tag is not a
                    // `Bill_order` is left out of both lists.
                    selectOrder = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (selectOrder != null)
                    {
                        // The state from the hidden column is written onto the tag object itself,
                        // so the grid value overrides whatever state the object held.
                        selectOrder.State = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colSate"].Value);
                        selectedOrders.Add(selectOrder);
                        // Only the first branch whose flag is set and whose condition holds adds
                        // the order. With flags (true, true, false) and an order whose delivery
                        // note is printed but whose label is not, the first test fails and the
                        // second adds it. With only the third flag set, the order is added only if
                        // both prints are still pending.
                        if (DataConvert.ToBoolean(parms[0]) == true && DataConvert.ToBoolean(selectOrder.Isdeliveryprinted) == false)
                        {
                            notPrint.Add(selectOrder);
                        }
                        else if (DataConvert.ToBoolean(parms[1]) == true && DataConvert.ToBoolean(selectOrder.Islogisticsprinted) == false)
                        {
                            notPrint.Add(selectOrder);
                        }
                        else if (DataConvert.ToBoolean(parms[2]) == true && DataConvert.ToBoolean(selectOrder.Islogisticsprinted) == false && DataConvert.ToBoolean(selectOrder.Isdeliveryprinted) == false)
                        {
                            notPrint.Add(selectOrder);
                        }
                    }
                }
            }

            // Both lists always exist at this point, so the entry is added even when they are
            // empty.
            if (selectedOrders != null && notPrint != null)
            {
                returnValues.Add(selectedOrders, notPrint);
            }
            return returnValues;
        }

        /// <summary>
        /// 获取打印合并订单的集合信息
        /// </summary>
        /// <param name="OrderCodes"></param>
        /// <returns></returns>
        private IList<Bill_order> GetUniteBillOrderList(string OrderCodes, string ordercode)
        {
            // `OrderCodes` is a semicolon-joined list of order codes. A string without any ';'
            // yields an empty list, even if it holds one code.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            if (!string.IsNullOrEmpty(OrderCodes) && OrderCodes.Contains(";"))
            {
                // Leading and trailing separators are stripped before splitting. For example,
                // ";A;B;" becomes "A;B" and then ["A","B"].
                string currCodes = OrderCodes.Trim(new char[] { ';' });
                string[] codes = currCodes.Split(';');
                if (codes.Length > 0)
                {
                    foreach (string code in codes)
                    {
                        // The caller's own order code is skipped. When called with ordercode "A",
                        // only "B" is fetched.
                        if (ordercode != code)
                        {
                            Bill_order unOrder = OrderListPresenter.GetBillOrder(code);
                            // Only orders that were found and have no delivery print number yet
                            // are returned, so already printed orders are never offered for
                            // merging.
                            if (unOrder != null && string.IsNullOrEmpty(unOrder.Deliveryprintno))
                            {
                                billOrderList.Add(unOrder);
                            }
                        }
                    }
                }
            }
            return billOrderList;
        }

        /// <summary>
        /// 说明：
        /// 1、获取当前选择的订单和可与其合并的订单 
        /// </summary>
        /// <param name="selectedOrders">当前选择的订单</param>
        /// <param name="selectedOrdersNotPrented">当前选择的未打印的订单</param>
        private void GetUniteOrders(ref IList<Bill_order> selectedOrders,ref IList<Bill_order> selectedOrdersNotPrented)
        {
            // Mergeable orders are found by receiver, where the key is receiver name, mobile and
            // address joined by ';'. Both lists are changed in place through `List<Bill_order>`
            // casts, so the caller's lists must really be `List<Bill_order>` instances.
            bool isContinue = false;
            // When `_isUnite` is false, every unprinted selected order is looked up on its own.
            // When it is true, the selection is first counted per receiver key.
            if (_isUnite == false)
            {
                IList<Bill_order> firstOrderList = new List<Bill_order>();
                foreach (Bill_order billorder in selectedOrdersNotPrented)
                {
                    // This key must be built exactly as the keys in `_dicUnite` are, or no lookup
                    // will match.
                    string key = billorder.Receivername + ";" + billorder.Receivermobile + ";" + billorder.Buyeraddress;
                    if (_dicUnite.ContainsKey(key))
                    {
                        IList<Bill_order> firstOrder = GetUniteBillOrderList(_dicUnite[key], billorder.Ordercode);
                        if (firstOrder != null && firstOrder.Count > 0)
                        {
                            foreach (Bill_order order in firstOrder)
                            {
                                // Candidates already in the unprinted selection are skipped by Id.
                                // Two selected orders with the same receiver can still add the
                                // same candidate twice here; the add loop below drops such
                                // repeats.
                                if (order != null && ((List<Bill_order>)selectedOrdersNotPrented).Find(p => p.Id == order.Id) == null)
                                {
                                    firstOrderList.Add(order);
                                }
                            }
                        }
                    }
                }
                if (firstOrderList != null && firstOrderList.Count > 0)
                {
                    // In this branch, any answer other than No merges the candidates into both
                    // lists.
                    DialogResult dresult = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    if (dresult == DialogResult.No)
                    {
                        isContinue = true;
                    }
                    if (!isContinue)
                    {
                        // Each candidate is added to each list only if no order with its Id is
                        // already there, so a list never gains a duplicate Id here.
                        foreach (Bill_order order in firstOrderList)
                        {
                            if (((List<Bill_order>)selectedOrdersNotPrented).Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if (((List<Bill_order>)selectedOrders).Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }

                    }
                }
            }
            else
            {
                IList<Bill_order> firstOrderList = new List<Bill_order>();
                // This dictionary counts how many unprinted selected orders share each receiver
                // key. The next one records the selected order codes, so candidates can be
                // excluded by code.
                Dictionary<string, int> dicCountOrder = new Dictionary<string, int>();
                Dictionary<string, string> dicOrderCodes = new Dictionary<string, string>();
                foreach (Bill_order billorder in selectedOrdersNotPrented)
                {
                    string key = billorder.Receivername + ";" + billorder.Receivermobile + ";" + billorder.Buyeraddress;
                    if (dicCountOrder.ContainsKey(key))
                    {
                        dicCountOrder[key] += 1;
                    }
                    else
                    {
                        dicCountOrder.Add(key, 1);
                    }
                    // The code is checked before adding, because `Dictionary.Add` throws on a
                    // repeated key.
                    if (!dicOrderCodes.ContainsKey(billorder.Ordercode))
                    {
                        dicOrderCodes.Add(billorder.Ordercode, billorder.Ordercode);
                    }
                }

                if (dicCountOrder != null && dicCountOrder.Count > 0)
                {
                    foreach (string key in dicCountOrder.Keys)
                    {
                        if (_dicUnite.ContainsKey(key))
                        {
                            string[] dicOrderCode = _dicUnite[key].Split(';');
                            // A receiver group is expanded only when the selection does not
                            // already hold as many orders as the stored code list. If `_dicUnite`
                            // holds "A;B;C" and only A is selected, the counts are 1 against 3, so
                            // the group is searched. With all three selected, it is skipped.
                            if (dicCountOrder[key] != dicOrderCode.Length)
                            {
                                // An empty `ordercode` excludes no code, so every unprinted order
                                // of the group is fetched. Selected ones are filtered out by order
                                // code just below.
                                IList<Bill_order> firstOrder1 = GetUniteBillOrderList(_dicUnite[key], "");
                                if (firstOrder1 != null && firstOrder1.Count > 0)
                                {
                                    foreach (Bill_order order in firstOrder1)
                                    {
                                        if (!dicOrderCodes.ContainsKey(order.Ordercode))
                                        {
                                            firstOrderList.Add(order);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (firstOrderList != null && firstOrderList.Count > 0)
                {
                    DialogResult dresult = OrderListPresenter.ShowUniteMessage("检测到其他待打印订单与当前选中订单可合并，是否合并打印？", false);
                    // In this branch, only a result of OK merges the candidates. Any other answer
                    // leaves both lists unchanged.
                    if (dresult == DialogResult.OK)
                    {
                        foreach (Bill_order order in firstOrderList)
                        {
                            if (((List<Bill_order>)selectedOrdersNotPrented).Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrdersNotPrented.Add(order);
                            }
                            if (((List<Bill_order>)selectedOrders).Find(p => p.Id == order.Id) == null)
                            {
                                selectedOrders.Add(order);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 根据类型启用或者禁用详细信息编辑统一方法
        /// </summary>
        /// <param name="enbale"></param>
        private void DisableOrEnableDetailControls(bool enbale)
        {
            // Buttons and the combo box are switched with `Enabled`, while text editors are
            // switched with `ReadOnly`, which is inverted. Passing true therefore makes every
            // listed control editable.
            this.lkTalkWithSeller.Enabled = enbale;

            this.cmbExpressCompany.Enabled = enbale;
            this.txtlogisticsNo.Properties.ReadOnly = !enbale;
            this.txtReceiver.Properties.ReadOnly = !enbale;
            this.txtCellPhone.Properties.ReadOnly = !enbale;
            this.btnSettingCity.Enabled = enbale;
            this.txtStreetAddress.Properties.ReadOnly = !enbale;
            this.txtPhone.Properties.ReadOnly = !enbale;
            this.txtZipCode.Properties.ReadOnly = !enbale;

            //发票信息
            this.txtCompany.Properties.ReadOnly = !enbale;
            this.txtInvoiceHead.Properties.ReadOnly = !enbale;
            this.txtInvoiceType.Properties.ReadOnly = !enbale;
            this.txtCustomer_1.Properties.ReadOnly = !enbale;
            this.txtCustomer_2.Properties.ReadOnly = !enbale;
            this.txtCustomer_3.Properties.ReadOnly = !enbale;
            this.txtSplitCode.Properties.ReadOnly = !enbale;
        }

        #endregion

        #region UI操作

        /// <summary>
        /// 刷新有效订单列表
        /// </summary>
        /// <param name="codeList"></param>
        public void RefreshUserfulOrderList(IList<int> codeList)
        {
            // The combo value is compared as a string. The value "-1" is the only one that keeps
            // the rows after a change.
            if (cmbOrderState.SelectedValue.ToString() != "-1")
            {//当前不是 全部订单，但是订单状态变更为已废弃， 所以需要移除。
                BatchDeleteRefresh(codeList);
            }
           
        }

        /// <summary>
        /// 刷新作废订单列表
        /// </summary>
        /// <param name="codeList"></param>
        public void RefreshAbandonOrderList(IList<int> codeList)
        {
            // Rows are removed only while the state filter is "5". Under any other filter, the
            // abandoned orders stay listed.
            if (cmbOrderState.SelectedValue.ToString()=="5")
            {//当前订单状态 处于已作废状态,所以需要移除列表。
                BatchDeleteRefresh(codeList);
            }
        }

        //跳转到网点查询
        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            // City and street are trimmed and joined with no separator. "CityA" and " Road 1 "
            // become "CityARoad 1".
            string addr = this.txtCity.Text.Trim() + this.txtStreetAddress.Text.Trim();
            OrderListPresenter.ShowOutletsSearchPage(addr, DataConvert.ToInt(cmbExpressCompany.SelectedValue));
        }

        //刷新物流信息
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // This reads the first selected row. Like the tab-change handler, it does nothing
            // when no row is selected.
            if (this.dgvOrderList.SelectedRows.Count < 1)
            {
                return;
            }
            // Only the first entry of `SelectedRows` is used, even when several rows are selected.
            string lNo = DataConvert.ToString(this.dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
            // The send time is formatted in 24-hour form, for example 2:05 PM becomes "14:05:00".
            // This happens before the logistics number is checked, so it runs even when the panel
            // is only cleared.
            string sendGoodsTime = DataConvert.ToDateTime(this.dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
            if (!string.IsNullOrEmpty(lNo))
            {
                LoadPackageOpreationInfo(lNo, sendGoodsTime);
            }
            else
            {
                ClearPackageOperationInfo();
            }
        }

        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The tracking info is loaded only when the express query tab becomes the active tab.
            // This uses the same first-selected-row logic as the refresh button, so a change to
            // one handler should be made in both.
            if (TabControl.SelectedTabPage==this.tabExpressQuery)
            {
                if (dgvOrderList.SelectedRows.Count > 0)
                {
                    string lNo = DataConvert.ToString(this.dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    string sendGoodsTime = DataConvert.ToDateTime(this.dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(lNo))
                    {
                        LoadPackageOpreationInfo(lNo, sendGoodsTime);
                    }
                    else
                    {
                        ClearPackageOperationInfo();
                    }
                }


            }
        }

        /// <summary>
        /// 物流跳转页链接
        /// </summary>
        private void btnGotoPageSearch_Click(object sender, EventArgs e)
        {
            // The target address is whatever was stored in the button's Tag before the click.
            string url = btnGotoPageSearch.Tag.ToString();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        #endregion


        #region 判断逻辑

        /// <summary>
        /// 判断选择订单是否包含废弃订单
        /// 包含返回true
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsAbandonOrder()
        {
            // The scan stops at the first abandoned row. With no rows selected, the result is
            // false.
            bool flag = false;
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 1)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 判断选择订单是否包含正常订单
        /// 包含返回true
        /// </summary>
        /// <returns></returns>
        public bool DecideOrderContainsNormalOrder()
        {
            // This mirrors the abandoned check but looks for a 0, so a selection holding both
            // kinds of row makes both methods return true.
            bool flag = false;
            foreach (DataGridViewRow row in this.dgvOrderList.SelectedRows)
            {
                if (DataConvert.ToInt(row.Cells["isDelete"].Value) == 0)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }


        private void dgvOrderList_CellMouseDown_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right and middle clicks are ignored, so only a left click opens a page.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Header cells report index -1, so clicks on column or row headers are ignored here.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // Only the link column opens a page. Clicks on other columns of the order grid do
            // nothing in this handler.
            if (dgvOrderList.Columns[e.ColumnIndex].Name == "colZxcl")
            {
                // The order code is read from the clicked row e.RowIndex, whatever the current
                // selection.
                string ordercode = this.dgvOrderList.Rows[e.RowIndex].Cells["orderCode"].Value.ToString();
                //打开订单处理
                string url = ConfigData.GetSysConfig("Url", "Amazon", "OrderUrl", "");
                string routingUrl = string.Empty;
                // The configured address is a format string whose {0} placeholder receives the
                // order code. When no address is configured, an empty string is passed to the
                // browser helper.
                if (!string.IsNullOrEmpty(url))
                {
                    routingUrl = string.Format(url, ordercode);
                }
                UrlUtil.OpenUrlUseDefaultBrowser(routingUrl);
            }
        }

        private void dgvOrderProduct_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            // This mirrors the order-grid handler for the product grid. A left click on the
            // product name cell opens that product's page.
            if (dgvOrderProduct.Columns[e.ColumnIndex].Name == "colProductName")
            {
                // The product code comes from the clicked row's `PrdASIN` cell, whichever row is
                // selected.
                string ASIN = this.dgvOrderProduct.Rows[e.RowIndex].Cells["PrdASIN"].Value.ToString();
                //打开商品页面
                string url = ConfigData.GetSysConfig("Url", "Amazon", "OrderProductUrl", "");
                string routingUrl = string.Empty;
                // The placeholder {0} in the configured `OrderProductUrl` is replaced with the
                // product code, in the same way the order URL is built.
                if (!string.IsNullOrEmpty(url))
                {
                    routingUrl = string.Format(url, ASIN);
                }
                UrlUtil.OpenUrlUseDefaultBrowser(routingUrl);
            }
        }

        #endregion

        public void cmbSearchCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of the search condition reruns the full query at once.
            SearchData();
        }

        /// <summary>
        /// 订单合并后，重新发起查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbUnite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the merge option reruns the query so that the grid is rebuilt.
            SearchData();
        }

        /// <summary>
        /// 订单进行排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>      
        private void cmbSorting_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The sort is chosen by comparing the selected value with fixed Chinese labels. Any
            // value outside these labels leaves the current order unchanged.
            string selectSortText = cmbSorting.SelectedValue.ToString();
            if (selectSortText == "按付款方式排序")//按付款方式排序
            {

                // Each target column may not exist in the grid. In that case the handler returns
                // without sorting, rather than passing a null column to `Sort`.
                if (dgvOrderList.Columns["payAcountType"] == null)
                {
                    return;
                }
                // Every option sorts ascending only, and choosing the same option again does not
                // reverse the order.
                dgvOrderList.Sort(dgvOrderList.Columns["payAcountType"], ListSortDirection.Ascending);
            }
            else if (selectSortText == "按配送方式排序")//按配送方式排序
            {
                if (dgvOrderList.Columns["shippingType"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["shippingType"], ListSortDirection.Ascending);
            }
            else if (selectSortText == "按快递单打印状态排序")//按快递单打印状态排序
            {
                if (dgvOrderList.Columns["isLogisticsPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isLogisticsPrinted"], ListSortDirection.Ascending);
            }
            else if (selectSortText == "按发货单打印状态排序")//按发货单打印状态排序
            {
                if (dgvOrderList.Columns["isDeliveryPrinted"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["isDeliveryPrinted"], ListSortDirection.Ascending);
            }
            else if (selectSortText == "按收货人所在地区排序")//按收货人所在地区排序
            {
                if (dgvOrderList.Columns["receiverDistrict"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["receiverDistrict"], ListSortDirection.Ascending);
            }
            else if (selectSortText == "按付款时间排序")//按付款时间排序
            {
                if (dgvOrderList.Columns["payTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["payTime"], ListSortDirection.Ascending);
            }
            else if (selectSortText == "按下单时间排序")//按下单时间排序
            {
                if (dgvOrderList.Columns["TradeTime"] == null)
                {
                    return;
                }
                dgvOrderList.Sort(dgvOrderList.Columns["TradeTime"], ListSortDirection.Ascending);
            }
        }
    }
}
