/*
 * Handles the order grid's paging controls and many toolbar and menu actions for the order list
 * user control, most of which pass the selected rows to OrderListPresenter. Paging state lives in
 * shared fields: _pageSize, _pageNum, _pageCount, _orderCount and _isTurnPage. Each page button
 * changes _pageNum, raises _isTurnPage, calls SearchData and then rebuilds the status label from
 * those fields. Actions that work on a selection read each row's Tag as a Bill_order or its
 * "colOrderId" cell, filter the rows, and hand the survivors to the presenter. InitPage is meant
 * to run before paging so the page size and counters start from known values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.Tool;
using jalrero.Common;
using jalrero.Controls;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DbEntity;
using Jalrero.OrderCommon.Common;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.View.BaiShiExpress;
using Renrafen.ToolBox.DbEntity;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.View;
using jalrero.JdOrderPrint.View.KdnService;
using System.Text.RegularExpressions;


namespace jalrero.JdOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        //触发轮询函数
        public void OnStartPreferetialView(int secondTime)
        {
            // A new timer is created on every call, and its interval is given in milliseconds, so
            // secondTime 5 gives 5000.
            _timerStartPreferential = new System.Windows.Forms.Timer();
            _timerStartPreferential.Interval = secondTime * 1000;   //secondTime秒检查一次   
            _timerStartPreferential.Tick += new EventHandler(_timerStartPreferential_Tick);
            _timerStartPreferential.Start();
        }

        //回调轮询函数
        private void _timerStartPreferential_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes each Start fire the presenter call once, not on every
            // interval.
            _timerStartPreferential.Stop();
            OrderListPresenter.OnStartPreferentialView();
        }

        /// <summary>
        /// Stops and releases the timer, then nulls the field so a second call does nothing.
        /// </summary>
        public void DisposeTimer()
        {
            if (_timerStartPreferential != null)
            {
                _timerStartPreferential.Stop();
                _timerStartPreferential.Dispose();
                _timerStartPreferential = null;
            }
        }
        /// <summary>
        /// 设置京东的快运单号
        /// </summary>
        private void tsExpressTransferSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowExperessTransferSet();
        }

        /// <summary>
        /// 设置顺丰的设置
        /// </summary>
        private void tsSetSFAccount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSFSet();
        }

        /// <summary>
        /// 生成供应链Excel
        /// </summary>
        private void tsCreateGYLOrder_Click(object sender, EventArgs e)
        {
            // Nothing is built unless at least one row is selected.
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要创建的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string message = string.Empty;
            IList<int> orderIds = new List<int>();
            //检查选中的订单是否都是百世订单
            foreach (DataGridViewRow row in dgvOrderList.SelectedRows)
            {
                // Every selected row is checked, and a later failing row overwrites the message of
                // an earlier one, so only the last failure found is shown. The carrier test only
                // runs when the grid has a "logisticsCompany" column.
                if (dgvOrderList.Columns.Contains("logisticsCompany") && !DataConvert.ToString(row.Cells["logisticsCompany"].Value).Contains("汇通"))
                {
                    message = "当前订单中包含有非百世快递的订单，无法创建百世供应链订单！";
                }
                if (string.IsNullOrEmpty(DataConvert.ToString(row.Cells["collogisticsNo"].Value)))
                {
                    message = "当前订单没有运单号，无法创建百世供应链订单！";
                }
                // Ids are collected even for rows that fail a check, but the whole list is dropped
                // when any message was set.
                orderIds.Add(DataConvert.ToInt(row.Cells["colOrderId"].Value));
            }
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //按自定义Excel格式下载
            string filePath = OrderListPresenter.CreateBSOrder(orderIds);
            // An empty return from CreateBSOrder is treated as success; any other text is shown as
            // it is.
            if (string.IsNullOrEmpty(filePath))
            {
                XtraMessageBox.Show("创建百世供应链订单成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                XtraMessageBox.Show(filePath, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        /// <summary>
        /// 运单计数
        /// </summary>
        private void tsWaybillCount_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowWaybillCount();
        }


        public void InitPage(bool endable)
        {
            // The page size comes from the user config, and a missing or non-numeric value
            // converts to 0.
            _pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "JDPage", "JDPageCount", ""));
            // A page size of 0 is replaced by the default of 2000, which is also saved so later
            // loads read it back.
            if (_pageSize == 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "JDPage", "JDPageCount", "2000");
                _pageSize = 2000;
            }
            txtPage.Text = "";
            // The status label is built in three parts, giving for example
            // "共0页,当前第0页,每页显示2000条订单,总共0条订单".
            lblPageMessage.Text = "共0页,当前第0页,每页显示";
            lblPageMessage.Text = lblPageMessage.Text + _pageSize.ToString();
            lblPageMessage.Text = lblPageMessage.Text + "条订单,总共0条订单";
            _orderCount = 0;
            _pageCount = 0;
            // Paging restarts at page 1 with no known pages or orders; the previous button stays
            // off because there is no earlier page.
            _pageNum = 1;
            btnNext.Enabled = endable;
            btnPrev.Enabled = false; ;
            btnturn.Enabled = endable;
            txtPage.Enabled = endable;
        }

        /// <summary>
        /// Sets all four paging controls together, unlike InitPage, which always disables the
        /// previous button.
        /// </summary>
        public void SetPageEnable(bool enable)
        {
            btnNext.Enabled = enable;
            btnPrev.Enabled = enable;
            btnturn.Enabled = enable;
            txtPage.Enabled = enable;
        }
        /// <summary>
        /// 上一页
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Nothing happens before a search has produced at least one page, or when already on
            // page 1.
            if (_pageCount > 0)
            {
                if (_pageNum > 1)
                {
                    btnNext.Enabled = true;
                    _pageNum--;
                    // The flag is raised before SearchData runs, so the search that follows sees
                    // it as a page change.
                    _isTurnPage = true;
                    SearchData();
                    // The label is rebuilt after SearchData returns, so it shows the page and
                    // order counts as they stand after the search.
                    lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                    // Going back from page 2 to page 1 turns the previous button off; the next
                    // button was turned on above because a later page now exists.
                    if (_pageNum <= 1)
                    {
                        btnPrev.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_pageCount > 0)
            {
                // This mirrors btnPrev_Click. For example, with 3 pages, moving from page 2 to
                // page 3 turns the next button off.
                if (_pageNum < _pageCount)
                {
                    btnPrev.Enabled = true;
                    _pageNum++;
                    _isTurnPage = true;
                    SearchData();
                    lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
                    if (_pageNum >= _pageCount)
                    {
                        btnNext.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// 跳转页面
        /// </summary>
        private void btnturn_Click(object sender, EventArgs e)
        {
            string pageTemp = txtPage.Text.Trim();
            // Only an optional sign followed by digits gets past this check; anything else leaves
            // the page unchanged.
            if (string.IsNullOrEmpty(pageTemp) || !System.Text.RegularExpressions.Regex.IsMatch(pageTemp, @"^[+-]?\d*$"))
            {
                return;
            }
            // Asking for the current page does nothing, so no search runs.
            if (DataConvert.ToInt(pageTemp) == _pageNum)
            {
                return;
            }

            // The input is clamped before use. With 5 pages, "0" or "-3" gives page 1 and "9"
            // gives page 5. The "<= 1" test comes first, so with a single page an input of 0 or 1
            // goes to page 1.
            if (DataConvert.ToInt(pageTemp) <= 1)
            {
                _pageNum = 1;
                btnPrev.Enabled = false;
                btnNext.Enabled = true;
            }
            else if (DataConvert.ToInt(pageTemp) >= _pageCount)
            {
                _pageNum = _pageCount;
                btnNext.Enabled = false;
                btnPrev.Enabled = true;
            }
            else
            {
                _pageNum = DataConvert.ToInt(pageTemp);
                btnNext.Enabled = true;
                btnPrev.Enabled = true;
            }
            _isTurnPage = true;
            SearchData();
            lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" + _orderCount.ToString() + "条订单";
            // The box is cleared after a jump, so the same number can be typed again later.
            txtPage.Text = string.Empty;
        }

        /// <summary>
        /// 修改每次查询的订单个数
        /// </summary>
        private void btnResetPageSize_Click(object sender, EventArgs e)
        {
            // A new search runs only when the page size dialog returns OK.
            if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK)
            {
                SearchData();
            }
        }

        /// <summary>
        /// 输入的页数只能是数字
        /// </summary>
        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only numeric characters and backspace (code 8) are let through. Pasted text skips
            // this filter, which is why btnturn_Click checks the text again.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 批量打印货单
        /// </summary>
        private void tsdPrintDelivery_Click(object sender, EventArgs e)
        {
            BatchPrintDelivery();
        }
        /// <summary>
        /// 批量打印提货单
        /// </summary>
        private void tsPrintBillOfLoading_Click(object sender, EventArgs e)
        {
            bool isNotJDDC = false;
            //检查选中的订单中是否包含已作废的订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单打印。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Bill_order> orders = new List<Bill_order>();
            //不排序取订单信息
            IList<Bill_order> sortedOrderList = new List<Bill_order>();
            IList<Bill_order> unSortOrderList = new List<Bill_order>();
            // The dictionary's last pair is used. Its key is the sorted selection, and that key is
            // what gets printed.
            Dictionary<IList<Bill_order>, IList<Bill_order>> bills = GetSelectedOrderWithSort(true, false, false);
            if (bills != null)
            {
                foreach (var item in bills)
                {
                    sortedOrderList = item.Key;
                    unSortOrderList = item.Value;
                }
                //多选的订单里面，京东订单不能有京仓订单
                foreach (Bill_order order in sortedOrderList)
                {
                    // The flag ends up true only if no selected order has the type name "京仓订单";
                    // the first such order stops the loop with false.
                    if (order.OrderTypeName == "京仓订单")
                    {
                        isNotJDDC = false;
                        break;
                    }
                    else
                    {
                        isNotJDDC = true;
                    }
                }
                if (!isNotJDDC)
                {
                    XtraMessageBox.Show("已选中订单中有京仓订单,请选择非京仓订单进行打印。");
                    return;
                }
                IList<Bill_order> canOrders = new List<Bill_order>();
                // canOrders keeps the orders whose loading bill has not been printed yet, so a
                // smaller count means some were printed before.
                canOrders = BillOfLoadingNotPrented(sortedOrderList);//可以打印提货单的订单，已打印过的提货单的订单不可以打印
                if (sortedOrderList.Count == 0)
                {
                    XtraMessageBox.Show("请选择需要打印的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Already printed orders are not removed; after the user confirms, the whole
                // sorted list is printed.
                if (sortedOrderList.Count != canOrders.Count)
                {
                    DialogResult result = XtraMessageBox.Show("所选订单包含已打印过提货单的订单，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                OrderListPresenter.BillOfLoading(sortedOrderList);
                IList<string> orderCodeList = new List<string>();
                foreach (var order in sortedOrderList)
                {
                    orderCodeList.Add(order.Ordercode);
                }
                // Orders are fetched again by code after printing so the grid shows the printed
                // flag as it is now stored.
                IList<Bill_order> orderListNewList = OrderListPresenter.GetOrderListByOrderCodes(orderCodeList);
                for (int i = 0; i < dgvOrderList.Rows.Count; i++)
                {
                    foreach (var o in orderListNewList)
                    {
                        // Rows are matched to the fetched orders by id. The status cell is only
                        // written when the grid has that column, and a flag of 0 shows "未打印" while
                        // any other value shows "已打印".
                        if (DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value) == o.Id)
                        {
                            if (_allColumns.Contains("isBillOfLoadingPrinted"))
                            {
                                dgvOrderList.Rows[i].Cells["isBillOfLoadingPrinted"].Value = o.IsBillOfLoadingPrinted == 0 ? "未打印" : "已打印";
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 京东产地和重量设置
        /// </summary>
        private void tsSetAlphaInfo_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowSetAlphaInfoView();
        }

        /// <summary>
        /// 系统发货标识
        /// </summary>
        private void tsTMSInfoSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowTMSSetView();
        }

        /// <summary>
        /// 批量打印分拣
        /// </summary>
        private void tsShipSorting_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowShipSorting(SysHelper.CurrSysId);
        }

        /// <summary>
        /// 打印货单（发货扫描枪）
        /// </summary>
        private void tsPrintBottomSheet_Click(object sender, EventArgs e)
        {
            // The flag is true only while the bottom-sheet view is open and is set back to false
            // once it returns. Nothing happens without a current row with an order id.
            if (dgvOrderList.CurrentRow == null)
            {
                return;
            }
            // The current row is used, not the selection, and a missing or non-positive id stops
            // here.
            int orderId = DataConvert.ToInt(dgvOrderList.CurrentRow.Cells["colOrderId"].Value);
            if (orderId <= 0)
            {
                return;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "true");
            try
            {
                Bill_order order = OrderListPresenter.GetOrder(orderId);
                OrderListPresenter.ShowPrintBottomSheetView(order);
            }
            finally
            {
                // Because this is a finally block, the flag is also reset when loading the order
                // or showing the view throws an exception.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PrintBottomSheet", "BottomSheetValue", "false");
            }
        }

        /// <summary>
        /// 设置为已打印发货单
        /// </summary>
        private void tsSetInvoiceStatusPrinted_Click(object sender, EventArgs e)
        {
            // The stored state is updated first and then the grid text; the two handlers differ
            // only in the first argument and the label text.
            UpdateLogistiscNoOrDeliveryState(true, false, true);
            UpdateDgvInvoicePrintState("已打印");
        }

        /// <summary>
        /// 设置为未打印发货单
        /// </summary>
        private void tsSetInvoiceStatusNotPrinted_Click(object sender, EventArgs e)
        {
            UpdateLogistiscNoOrDeliveryState(false, false, true);
            UpdateDgvInvoicePrintState("未打印");
        }

        /// <summary>
        /// 快递鸟设置
        /// </summary>
        private void tsKdnServiceSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowKdnServiceView();
        }

        private void 订单数据迁移ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderListPresenter.ShowBackUpHistorySearchView();
        }




        private void btnSearchReciverInfo_Click(object sender, EventArgs e)
        {
            // Reads the last entry of SelectedRows and assumes it holds a Bill_order in its Tag.
            Bill_order bill = dgvOrderList.SelectedRows[dgvOrderList.SelectedRows.Count - 1].Tag as Bill_order;
            txtReceiver.Text = bill.Receivername;
            txtStreetAddress.Text = bill.Receiverstreetaddress;
            // A "*" in either number means it is masked. In that case a copy carrying only the
            // code, shop and masked fields is sent for decryption, and the presenter fills the
            // plain numbers into that copy.
            if (bill.Receivermobile.Contains("*") || bill.Receiverphone.Contains("*"))
            {
                string message = string.Empty;
                Bill_order order = new Bill_order();
                order.Ordercode = bill.Ordercode;
                order.Shopid = bill.Shopid;
                order.DesenMobile = bill.DesenMobile;
                order.DesenTelephone = bill.DesenTelephone;
                bool rlt = OrderListPresenter.GetOrderListDecrypt(order, ref message);
                // Any message from the presenter is shown, even when decryption succeeded.
                if (!string.IsNullOrEmpty(message))
                {
                    XtraMessageBox.Show(message, "提示");
                }
                if (rlt)
                {
                    txtCellPhone.Text = order.Receivermobile;
                    txtPhone.Text = order.Receiverphone;
                    // The plain numbers are also kept in the boxes' Tag values, alongside their
                    // displayed text.
                    txtCellPhone.Tag = order.Receivermobile;
                    txtPhone.Tag = order.Receiverphone;
                }
            }
            else
            {
                txtCellPhone.Text = bill.Receivermobile;
                txtPhone.Text = bill.Receiverphone;
            }

            // A log entry is written on every view of the receiver details, whether or not
            // decryption ran or succeeded.
            string url = "收件信息明文展示";
            //保存日志
            SaveLog(bill, url);
        }

        //保存日志
        private void SaveLog(Bill_order trade, string url)
        {
            Sys_sysLog log = new Sys_sysLog();
            // The log's user and shop come from the order's shop record, and the shop id string is
            // stored in the Userip field.
            Sys_shop shop = ToolServer.ShopData.GetShopById(trade.Shopid);
            log.Userid = shop.Username;
            log.Url = url;
            // The timestamp is stored as local-time text with 24-hour hours, for example
            // "2024-01-05 14:03:09".
            log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            log.Tradeids = trade.Ordercode;
            log.Method = "search";
            log.TouchFiles = "";
            log.ShopId = shop.Id;
            log.Userip = shop.Id.ToString();
            log.Ati = "jd";
            ToolServer.ShopData.AddNewLog(log);
        }
        /// <summary>
        /// 查询收件信息
        /// </summary>
        private void tsSearchReceiverInfo_Click(object sender, EventArgs e)
        {
            // The flag is set before SearchData so that search runs with receiver details shown.
            _isShowReceiver = true;
            SearchData();
        }

        private void tsExpressCheck_Click(object sender, EventArgs e)
        {
            OnStartButtonView onButton = new OnStartButtonView(true);
            onButton.ShowDialog();
            // A BtState of 0 submits waybills; any other value, including how the dialog was
            // closed, runs the tracking query.
            if (onButton.BtState == 0)
            {
                ZhuzhuExpressUpdate();
            }
            else
            {
                ZhuzhuExpressQuery();
            }
        }
        private void ZhuzhuExpressUpdate()
        {
            IList<Bill_order> selectlist = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> updataSendGoodsList = new Dictionary<int, IList<Bill_order>>();

            Bill_order updataSendOrder = null;

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    updataSendOrder = dgvOrderList.Rows[i].Tag as Bill_order;
                    // Selected rows are kept only when their Tag order has a waybill number and a
                    // positive carrier id. Other rows are skipped without notice, so the
                    // empty-selection message also appears when no selected row qualifies.
                    if (updataSendOrder != null && !string.IsNullOrEmpty(updataSendOrder.Logisticsno) && updataSendOrder.Logisticscompanyid > 0)
                    {
                        selectlist.Add(updataSendOrder);
                    }
                }
            }

            if (selectlist == null || selectlist.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要提交运单号的订单");
                return;
            }

            // A batch is capped at 10000 qualifying orders; 10001 is refused outright rather than
            // cut down.
            if (selectlist.Count > 10000)
            {
                XtraMessageBox.Show("每次最多只能选择10000条订单,请重新选择！");
                return;
            }

            OrderListPresenter.OnStartZhuzhuExpressCheck(selectlist);
        }
        private void ZhuzhuExpressQuery()
        {
            IList<Bill_order> selectlist = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> updataSendGoodsList = new Dictionary<int, IList<Bill_order>>();

            Bill_order updataSendOrder = null;

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    updataSendOrder = dgvOrderList.Rows[i].Tag as Bill_order;
                    // Uses the same filter and limit as ZhuzhuExpressUpdate; only the presenter
                    // call and the empty message differ.
                    if (updataSendOrder != null && !string.IsNullOrEmpty(updataSendOrder.Logisticsno) && updataSendOrder.Logisticscompanyid > 0)
                    {
                        selectlist.Add(updataSendOrder);
                    }
                }
            }

            if (selectlist == null || selectlist.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要查询物流信息的订单");
                return;
            }

            if (selectlist.Count > 10000)
            {
                XtraMessageBox.Show("每次最多只能选择10000条订单,请重新选择！");
                return;
            }

            OrderListPresenter.OnStartZhuzhuExpressQurey(selectlist);
        }

        /// <summary>
        /// datagridview显示超链接时读取超出text执行的方法
        /// </summary>
        private void dgvOrderProduct_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //当遇到错误时
            //禁止显示错误对话框
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            // The failing cell's value is replaced with the failure image when one is available.
            // An exception while setting it is logged, so no error escapes the handler.
            Image img = ToolServer.GetLoadPicFailImg();
            if (img != null)
            {
                try
                {
                    //将加载显示ColoumnImage类型的单元格值显示为“未加载成功”的图片（可加载一张事先设计好的图片，如：“此图片因格式错误无法加载”）。
                    dgvOrderList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = img;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
            }
        }

        private void tsBatchSendGoods_Click_1(object sender, EventArgs e)
        {
            BatchSendGoods();//批量发货
        }

        private void tsPageBatchSendGoods_Click(object sender, EventArgs e)
        {
            BatchSendGoods();
        }

        /// <summary>
        /// 发仓储--开启扫码枪
        /// </summary>
        private void tsPageScanCodeSendGoods_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnScanCodeSendItem();
        }

        /// <summary>
        /// Because this handler exists, the grid does not show its default error dialog; data
        /// errors in dgvOrderList are ignored.
        /// </summary>
        private void dgvOrderList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// 拆单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSplitOrder_Click(object sender, EventArgs e)
        {
            IList<Bill_orderProduct> orderProductList = new List<Bill_orderProduct>();
            // The selection is scanned inside the progress runner, and the lambda adds its results
            // to orderProductList, which is read once the runner returns.
            ExcuteUseProgessBar.Excute("加载数据", (object[] obj) =>
           {
               for (int i = 0; i < dgvOrderList.Rows.Count; i++)
               {
                   if (dgvOrderList.Rows[i].Selected)
                   {
                       Bill_order order = dgvOrderList.Rows[i].Tag as Bill_order;
                       if (order != null && !string.IsNullOrEmpty(order.Ordercode))
                       {
                           IList<Bill_orderProduct> productList = OrderListPresenter.GetProductByOrderCode(order.Ordercode);
                           bool isKittingOut = true;//默认当前订单商品都能拆单
                           foreach (Bill_orderProduct product in productList)
                           {
                               // If any product lacks a Skuonlinekey, the whole order is left out
                               // of the split rather than only that product.
                               if (string.IsNullOrEmpty(product.Skuonlinekey))
                               {
                                   isKittingOut = false;
                                   break;
                               }
                           }
                           if (isKittingOut)
                           {
                               foreach (Bill_orderProduct p in productList)
                               {
                                   // Each product takes its order's waybill, carrier and shop, so
                                   // the split view can work on products from several orders.
                                   p.Logisticsno = order.Logisticsno;
                                   p.Logisticscompanyid = DataConvert.ToString(order.Logisticscompanyid);
                                   p.Logisticscompany = order.Logisticscompany;
                                   p.ShopId = order.Shopid;
                                   // The Contains check keeps a product instance that is already
                                   // in the list from being added again.
                                   if (!orderProductList.Contains(p))
                                   {
                                       orderProductList.Add(p);
                                   }
                               }
                           }
                       }
                   }
               }
               return true;
           }, null);
            // The split view opens and the grid reloads only when at least one product qualified.
            if (orderProductList.Count > 0)
            {
                OrderListPresenter.SplitOrderShow(orderProductList);
                SearchData();
            }
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBatchUpdataSendGoods_Click(object sender, EventArgs e)
        {
            //检查选中的订单中是否包含已作废的订单
            if (DecideOrderContainsAbandonOrder())
            {
                XtraMessageBox.Show("选择的订单中包含有已作废的订单，请选择未作废的订单发货。", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int State = 0;
            IList<Bill_order> updataSendGoodsList = new List<Bill_order>();
            // The loader returns a dictionary with one entry. Its key is the number of selected
            // orders already past the unsent state, and its value is the unsent orders to ship.
            Dictionary<int, IList<Bill_order>> updataSendList = ExcuteUseProgessBar.Excute("加载数据", GetUpdataSendGoods) as Dictionary<int, IList<Bill_order>>;
            if (updataSendList != null)
            {
                foreach (var item in updataSendList)
                {
                    State = item.Key;
                    updataSendGoodsList = item.Value;
                }
                IList<Bill_order> unSendOrders = new List<Bill_order>();
                // Both lists are passed by ref, so GetLockedOrders can change the list that is
                // sent before the presenter sees it.
                GetLockedOrders(ref updataSendGoodsList, ref unSendOrders);
                // For example, with 5 orders selected and 2 already sent, State is 2 and 3 orders
                // go to OnBatchSendItem.
                OrderListPresenter.OnBatchSendItem(State, updataSendGoodsList,true);//发货
            }
        }
        /// <summary>
        /// 发货方法
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetUpdataSendGoods(params object[] parms)
        {
            int State = 0;
            IList<Bill_order> updataSendGoodsList = new List<Bill_order>();
            Dictionary<int, IList<Bill_order>> updataSendList = new Dictionary<int, IList<Bill_order>>();

            Bill_order updataSendOrder = null;

            for (int i = 0; i < dgvOrderList.Rows.Count; i++)
            {
                if (dgvOrderList.Rows[i].Selected)
                {
                    int orderId = DataConvert.ToInt(dgvOrderList.Rows[i].Cells["colOrderId"].Value);
                    string orderCode = DataConvert.ToString(dgvOrderList.Rows[i].Cells["orderCode"].Value);
                    // Each selected order's state is read again by id, so the check uses the
                    // stored state rather than the one cached in the row's Tag.
                    Bill_order oTemp = OrderListPresenter.GetBillOrderById(orderId);
                    updataSendOrder = dgvOrderList.Rows[i].Tag as Bill_order;
                    if (updataSendOrder != null)
                    {
                        // The fresh state is copied into the Tag order, so the grid's object is
                        // updated as a side effect.
                        updataSendOrder.State = oTemp.State;
                        if (updataSendOrder.State != (int)BillOrderState.UnSend
                            )
                        {
                            State++;
                        }
                        else
                        {
                            updataSendGoodsList.Add(updataSendOrder);
                        }
                    }
                }
            }
            if (updataSendGoodsList != null)
            {
                // The dictionary always holds exactly one entry, even when no order is unsent
                // (count key with an empty list).
                updataSendList.Add(State, updataSendGoodsList);
            }
            return updataSendList;
        }

        /// <summary>
        /// 偏远地区设置
        /// </summary>
        private void tsRemoteAreaSet_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnSetRemoteArea();
        }

        public void InitRemoteArea()
        {
            // The highlight and print-filter settings are read as raw strings, with an empty
            // default when they are not set.
            _highLight = ToolServer.ConfigData.GetUserConfig("AppConfig", "SetRemoteAreaHighLight", "SetRemoteAreaHighLightValue", "");
            _printFilter = ToolServer.ConfigData.GetUserConfig("AppConfig", "SetRemoteAreaPrintFilter", "SetRemoteAreaPrintFilterValue", "");
            // The special addresses and the remote area list are both loaded from the presenter
            // into fields. Call this again after changing the remote area settings so those fields
            // are refreshed.
            _specialAddress = OrderListPresenter.OnGetSpecialAddress();

            _remoteAreaList = OrderListPresenter.OnGetRemoteArea();
        }
        /// <summary>
        /// 打印日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsPrintLog_Click(object sender, EventArgs e)
        {
            // The current system id is passed so the print log is opened for that system, as
            // tsShipSorting_Click also does.
            OrderListPresenter.ShowPrintInfo(SysHelper.CurrSysId);
        }
    }
}
