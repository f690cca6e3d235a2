/*
 * Shows orders with their tracking numbers in a grid, fetches courier tracking status through the
 * presenter, marks each row as shippable or not, and hands back the shippable orders once
 * after-sale ones are removed. InitView rebuilds the grid from the cached order list and the
 * optional tracking data. The search button runs GetExpressData, which groups the grid's tracking
 * numbers by courier, queries them under a progress bar, merges the results into _dataList and
 * rebuilds the grid. The state combo rebuilds the grid filtered by state. The ship button picks
 * shippable orders from _orderList and _dataList, drops after-sale ones, sets OrderList and
 * returns DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.Common.ServiceInterface;
using jalrero.PDDOrderPrint.Common.Services;
using jalrero.PDDOrderPrint.Common.AfterSaleService;

namespace jalrero.PDDOrderPrint.View
{
    public partial class ZhuzhuExpresQureyView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be assigned before InitView runs, because each row calls GetLogisticsCompanyName,
        /// and before searching or shipping.
        /// </summary>
        public IZhuzhuExpresCheckPresenter Presenter { get; set; }
        /// <summary>
        /// Result of the dialog: set by btCheckExpress_Click to the shippable, non-after-sale
        /// orders just before DialogResult becomes OK.
        /// </summary>
        public IList<Bill_order> OrderList { get; set; }
        /// <summary>
        /// 存储订单信息
        /// </summary>
        public IList<Bill_order> _orderList;
        /// <summary>
        /// 存储该视图的数据源
        /// </summary>
        public IList<ZhuzhuExpressMessageData> _dataList;

        public ZhuzhuExpresQureyView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 界面初始化显示
        /// </summary>
        /// <param name="orderList">订单列表</param>
        /// <param name="dataList">存储该视图的数据源</param>
        /// <param name="state">物流状态</param>
        public void InitView(IList<Bill_order> orderList, IList<ZhuzhuExpressMessageData> dataList, string state)
        {
            // Rows are cleared on every call, so InitView is a full rebuild used for the first
            // display, for each filter change and after each query.
            this.dgvOrders.Rows.Clear();
            int rowIndex = 0;
            // Only a call without tracking data replaces the cached order list. Later rebuilds
            // pass _orderList back in, so the list from the first call stays the base for every
            // refresh.
            if (dataList == null)
                _orderList = orderList;
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    // "全部" shows every order that has a courier name and an id above 0, whether or
                    // not tracking data exists. Any other value shows only orders whose tracking
                    // number has a data entry with exactly that state. Example: with state "异常件",
                    // an order "A1" with data {A1, 异常件} gets one row, and an order with no entry
                    // gets none.
                    if (state == "全部")
                    {
                        // Orders without a courier name or id are left out. GetExpressData builds
                        // its query from the hidden logisticsCompanyId cell and skips ids of 0 or
                        // below.
                        if ((order != null && !String.IsNullOrEmpty(order.Logisticscompany)) && order.Logisticscompanyid>0)
                        {
                            rowIndex = this.dgvOrders.Rows.Add();
                            DataGridViewRow newRow = this.dgvOrders.Rows[rowIndex];
                            newRow.Cells["orderCode"].Value = order.Ordercode;
                            Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                            if (shop != null)
                            {
                                newRow.Cells["shop"].Value = shop.Name;
                            }
                            newRow.Cells["logisticsNo"].Value = order.Logisticsno;
                            newRow.Cells["logisticsCompany"].Value = Presenter.GetLogisticsCompanyName(order.Logisticscompanyid);
                            // The hidden id column is what GetExpressData maps back to a courier
                            // name when it builds a query.
                            newRow.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                            // The first data entry with a matching tracking number wins. If data
                            // exists but none matches, the row keeps empty state, message and link
                            // cells and has no Tag.
                            if (dataList != null && dataList.Count > 0)
                            {
                                foreach (ZhuzhuExpressMessageData data in dataList)
                                {
                                    if (data.Logisticsno == order.Logisticsno)
                                    {
                                        newRow.Cells["ExpressState"].Value = data.ExpressState;
                                        // These four states mean not shippable, and any other
                                        // state, including unknown text, counts as shippable. The
                                        // same four strings appear in the filtered branch and in
                                        // btCheckExpress_Click and must stay in step.
                                        if (data.ExpressState == "无物流" || data.ExpressState == "疑似无物流" || data.ExpressState == "待查询" || data.ExpressState == "异常件")
                                        {
                                            newRow.Cells["state"].Value = "不可发货";
                                        }
                                        else
                                        {
                                            newRow.Cells["state"].Value = "可发货";
                                        }

                                        newRow.Cells["ExpressMessage"].Value = data.Message;
                                        newRow.Cells["search"].Value = "查看详情";
                                        newRow.Tag = order;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // With no tracking data at all, every row defaults to "无物流" and is
                                // not shippable until a query runs.
                                newRow.Cells["ExpressState"].Value = "无物流";
                                newRow.Cells["state"].Value = "不可发货";
                                newRow.Cells["ExpressMessage"].Value = "";
                                newRow.Cells["search"].Value = "查看详情";
                                newRow.Tag = order;
                            }
                        }
                    }
                    else//其它
                    {
                        // In filtered mode with no tracking data, the grid stays empty.
                        if (dataList != null && dataList.Count > 0)
                        {
                            foreach (ZhuzhuExpressMessageData data in dataList)
                            {
                                if (data.Logisticsno == order.Logisticsno && data.ExpressState == state)
                                {
                                    rowIndex = this.dgvOrders.Rows.Add();
                                    DataGridViewRow newRow = this.dgvOrders.Rows[rowIndex];
                                    newRow.Cells["orderCode"].Value = order.Ordercode;
                                    Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                                    if (shop != null)
                                    {
                                        newRow.Cells["shop"].Value = shop.Name;
                                    }
                                    newRow.Cells["logisticsNo"].Value = order.Logisticsno;
                                    newRow.Cells["logisticsCompany"].Value = Presenter.GetLogisticsCompanyName(order.Logisticscompanyid);
                                    newRow.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                                    newRow.Cells["ExpressState"].Value = data.ExpressState;
                                    if (data.ExpressState == "无物流" || data.ExpressState == "疑似无物流" || data.ExpressState == "待查询" || data.ExpressState == "异常件")
                                    {
                                        newRow.Cells["state"].Value = "不可发货";
                                    }
                                    else
                                    {
                                        newRow.Cells["state"].Value = "可发货";
                                    }
                                    newRow.Cells["ExpressMessage"].Value = data.Message;
                                    newRow.Cells["search"].Value = "查看详情";
                                    newRow.Tag = order;
                                    break;
                                }
                            }
                        }
                    }
                }
                this.dgvOrders.SortRowHeaderIndex();
            }

        }
        //初始化状态下拉框
        public void InitcmbExpressUnusualState(IList<Renrafen.CommonUtil.Bean> shopNameList)
        {
            // A null or empty list leaves the combo unchanged. The handler is detached while
            // rebinding, so setting DataSource and SelectedIndex does not trigger an InitView
            // rebuild. It is then reattached, so only user changes refresh the grid.
            if (shopNameList != null && shopNameList.Count > 0)
            {
                this.cmbExpressUnusualState.SelectedIndexChanged -= new EventHandler(cmbExpressUnusualState_SelectedIndexChanged);
                this.cmbExpressUnusualState.DataSource = new List<Renrafen.CommonUtil.Bean>();
                this.cmbExpressUnusualState.DataSource = shopNameList;
                this.cmbExpressUnusualState.DisplayMember = "Name";
                // Name is shown, and Value is the state string that InitView compares with "全部"
                // and with each entry's ExpressState.
                this.cmbExpressUnusualState.ValueMember = "Value";
                this.cmbExpressUnusualState.SelectedIndex = 0;
                this.cmbExpressUnusualState.SelectedIndexChanged += new EventHandler(cmbExpressUnusualState_SelectedIndexChanged);
            }

        }
        /// <summary>
        /// 物流状态下拉框值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbExpressUnusualState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds from the cached lists, so changing the filter never starts a new query.
            string state = DataConvert.ToString(this.cmbExpressUnusualState.SelectedValue);
            InitView(_orderList, _dataList, state);
        }
        /// <summary>
        ///  可发货订单的发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCheckExpress_Click(object sender, EventArgs e)
        {

            // Every cached order is checked against every data entry, regardless of the current
            // filter or row check marks. An order is added once for each matching shippable entry.
            IList<Bill_order> selectedOrders = new List<Bill_order>();
            //获取可发货的订单
            if (_dataList != null && _dataList.Count > 0 && _orderList != null && _orderList.Count > 0)
            {
                foreach (var item in _orderList)
                {
                    foreach (var data in _dataList)
                    {
                        if (data.Logisticsno == item.Logisticsno && data.ExpressState != "无物流" && data.ExpressState != "疑似无物流" && data.ExpressState != "待查询" && data.ExpressState != "异常件")
                        {
                            selectedOrders.Add(item);
                        }
                    }
                }
            }
            string orderCodes = string.Empty;
            // When nothing qualifies, a message is shown and the dialog stays open with
            // DialogResult unchanged.
            if (selectedOrders != null && selectedOrders.Count > 0)
            {
                //筛除售后订单
                GetAfterSaleOrders(ref selectedOrders, ref orderCodes);
                OrderList = selectedOrders;
                // The modal form closes only after this handler returns, so the refund notice
                // below still appears first.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                XtraMessageBox.Show("无可发货的订单");
            }
            // orderCodes is non-empty only if after-sale orders were actually removed from the
            // selection.
            if (!string.IsNullOrEmpty(orderCodes))
            {
                ShowLogisticsNoRecordView showLogisticsNoRecordView = new ShowLogisticsNoRecordView();
                string messageStr = "以下订单为已退款订单，无需发货：" + orderCodes;
                showLogisticsNoRecordView.Start(messageStr);
                showLogisticsNoRecordView.ShowDialog();
            }
        }

        /// <summary>
        /// 筛除售后订单编号,并弹窗提示
        /// </summary>
        /// <param name="selectedOrders">需要筛除售后订单的订单列表</param>
        /// <param name="orderCodes">存储售后订单编号</param>
        private void GetAfterSaleOrders(ref IList<Bill_order> selectedOrders, ref string orderCodes)
        {
            // The presenter decides which orders are after-sale. Only those also found in
            // selectedOrders by Contains are removed and recorded. The warning box appears
            // whenever the presenter returns any orders, even if none of them matched.
            IList<Bill_order> afterSaleOrders = this.Presenter.GetAfterSaleOrders(selectedOrders);
            if (afterSaleOrders != null && afterSaleOrders.Count > 0)
            {
                foreach (var item in afterSaleOrders)
                {
                    if (selectedOrders.Contains(item))
                    {
                        orderCodes += item.Ordercode + ",";
                        selectedOrders.Remove(item);
                    }
                }
                if (!string.IsNullOrEmpty(orderCodes))
                    orderCodes = orderCodes.Trim(new char[] { ',' });
                XtraMessageBox.Show("选择的订单中包含有售后订单，将会被自动过滤。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 查询物流运单信息
        /// </summary>
        private void GetExpressData()
        {
            // Tracking numbers are grouped by courier name, and duplicates within one courier are
            // dropped. Example: rows (3, "A1"), (3, "A1"), (5, "B2") give {name of 3: [A1], name
            // of 5: [B2]}. Only rows currently in the grid are queried, so the active filter
            // limits the query.
            Dictionary<string, IList<string>> expressNos = new Dictionary<string, IList<string>>();
            IList<ZhuzhuExpressMessageData> list = null;
            if (this.dgvOrders.Rows != null && this.dgvOrders.Rows.Count > 0)
            {
                foreach (DataGridViewRow row in this.dgvOrders.Rows)
                {
                    if (row != null)
                    {
                        int logisticsCompanyId = DataConvert.ToInt(row.Cells["logisticsCompanyId"].Value);
                        if (logisticsCompanyId > 0)
                        {
                            // Rows whose id maps to no name, or that have no tracking number, are
                            // silently skipped.
                            string logisticsCompanyName = LogisticsCompanyGetter.GetZhuzhuLogisticsCompanyById(logisticsCompanyId);
                            string expressNo = DataConvert.ToString(row.Cells["logisticsNo"].Value);
                            if (!string.IsNullOrEmpty(logisticsCompanyName) && !string.IsNullOrEmpty(expressNo))
                            {
                                if (expressNos.ContainsKey(logisticsCompanyName))
                                {
                                    if (!expressNos[logisticsCompanyName].Contains(expressNo))
                                    {
                                        expressNos[logisticsCompanyName].Add(expressNo);
                                    }
                                }
                                else
                                {
                                    expressNos[logisticsCompanyName] = new List<string>() { expressNo };
                                }
                            }
                        }
                    }
                }
                if (expressNos != null && expressNos.Count > 0)
                {
                    // GetExpress runs as the progress-bar callback, with the dictionary as its
                    // only parameter. The as-cast gives null if the result is not this list type.
                    list = ExcuteUseProgessBar.Excute("查询物流信息", new ExcuteDelegate(GetExpress), expressNos) as IList<ZhuzhuExpressMessageData>;
                    // The first result becomes the cache. A later, smaller result updates the four
                    // fields of matching cached entries in place and keeps the others. A result of
                    // equal or larger size replaces the cache. Example: a cache of 10 entries and
                    // a filtered query of 3 updates those 3 and keeps the other 7. A null result
                    // leaves an existing cache unchanged.
                    if (_dataList == null)
                    {
                        _dataList = list;
                    }
                    else if (list != null && _dataList != null)
                    {
                        if (list.Count < _dataList.Count)
                        {
                            foreach (ZhuzhuExpressMessageData data in _dataList)
                            {
                                foreach (ZhuzhuExpressMessageData qdata in list)
                                {
                                    if (qdata.Logisticsno == data.Logisticsno)
                                    {
                                        data.LongMessage = qdata.LongMessage;
                                        data.Message = qdata.Message;
                                        data.ExpressState = qdata.ExpressState;
                                        data.Time = qdata.Time;
                                    }
                                }
                            }
                        }
                        else
                        {
                            _dataList = list;
                        }

                    }
                    // Rebuilds with the current filter, so the new states show without resetting
                    // the combo.
                    this.InitView(_orderList, _dataList, DataConvert.ToString(cmbExpressUnusualState.SelectedValue));
                }
                else
                {
                    XtraMessageBox.Show("无符合查询的订单");
                }
            }
            else
            {
                // Reached only when the grid has no rows at all.
                XtraMessageBox.Show("请先选择需要查询的订单");
            }
        }
        /// <summary>
        /// 查询物流回调方法
        /// </summary>
        /// <param name="parms">按快递公司分组的运单号列表</param>
        /// <returns></returns>
        private object GetExpress(params object[] parms)
        {
            // parms[0] is the courier-to-numbers dictionary built in GetExpressData.
            return this.Presenter.GetZhuzhuExpressData(parms[0] as Dictionary<string, IList<string>>);
        }
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 重新查询物流按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSearch_Click(object sender, EventArgs e)
        {
            GetExpressData();
        }
        /// <summary>
        /// 查看详情事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrders_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on real cells count. Header clicks give negative row or column
            // indices.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // == on two objects compares references. It matches because the cell holds the same
            // "查看详情" literal that InitView assigned, so rows with an empty link cell never open
            // details.
            if (this.dgvOrders.Columns[e.ColumnIndex].Name == "search" && this.dgvOrders.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == (object)"查看详情")
            {
                // Details come from the first cached entry with this tracking number, not from the
                // grid row.
                string expressNo = DataConvert.ToString(this.dgvOrders.Rows[e.RowIndex].Cells["logisticsNo"].Value);
                if (this._dataList != null && _dataList.Count > 0)
                {
                    string longMessage = "";
                    foreach (ZhuzhuExpressMessageData data in _dataList)
                    {
                        if (data.Logisticsno == expressNo)
                        {
                            longMessage = data.LongMessage;
                            break;
                        }
                    }
                    if (!String.IsNullOrEmpty(longMessage))
                    {
                        StringBuilder sb = new StringBuilder();
                        // LongMessage is split on "<br>", <i> tags are removed, and "|" becomes
                        // ":". Example: "t1|x<br><i>t2</i>|y" becomes "t1:x" and "t2:y" on
                        // separate lines.
                        string[] message = longMessage.Split(new string[] { "<br>" }, System.StringSplitOptions.RemoveEmptyEntries);
                        if (message != null && message.Length > 0)
                        {
                            foreach (string me in message)
                            {
                                if (!string.IsNullOrEmpty(me))
                                {
                                    sb.Append(me.Replace("<i>", "").Replace("</i>", "").Replace("|", ":") + "\r\n");
                                }
                            }
                        }
                        longMessage = sb.ToString();
                    }
                    // The box appears even if no detail was found, with an empty body. Nothing is
                    // shown when the cache is empty.
                    XtraMessageBox.Show(string.IsNullOrEmpty(longMessage) ? "" : longMessage, "运单号:" + expressNo + "物流信息详情");
                }
            }
        }
    }
}
