/*
 * Shows a paged grid of order and electronic waybill records for one system id, and lets the user
 * search, number, select, export, copy, delete and recycle those records. Every data request goes
 * through the injected Presenter, so it must be set before InitialData stores the system id and
 * runs the first Search. Search is the one refresh path. The paging links change _pageNum and set
 * the one-shot _isTurnPage flag before they call it, so it keeps the current page and does not
 * recount. Every other caller gets page 1 with a fresh page count. Each row's Tag holds its
 * Bill_LogisticsNoCounts entity, and the cell handlers and Zxcl read it back from there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public partial class LogisticsNoCountView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Total page count from Presenter.GetTotalPageCount; 0 means nothing to page, and InitPage
        /// resets it to 0.
        /// </summary>
        private int _pageCount = 0;
        /// <summary>
        /// Current 1-based page, kept between 1 and _pageCount by the paging handlers and reset to
        /// 1 by InitPage.
        /// </summary>
        private int _pageNum;
        /// <summary>
        /// One-shot flag set by the paging handlers so the next Search keeps _pageNum and skips
        /// recounting; Search clears it again.
        /// </summary>
        private bool _isTurnPage = false;
        /// <summary>
        /// Receives the total order count through the out parameter of GetTotalPageCount and is
        /// zeroed by InitPage.
        /// </summary>
        private int _orderCount = 0;
        /// <summary>
        /// System id passed to every Presenter call, and the value Zxcl branches on.
        /// </summary>
        private int _sysId;

        public LogisticsNoCountView()
        {
            InitializeComponent();
            // Replaces the form icon after InitializeComponent has built the controls.
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be assigned before InitialData or any handler runs, because Search and the handlers
        /// call it directly.
        /// </summary>
        public ILogisticsNoCountPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void InitialData(int sysId)
        {
            // The id is stored before Search, because Search and the count query both read _sysId.
            _sysId = sysId;
            Search();

        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="countList">数据源</param>
        public void BindData(int sysId, IList<Bill_LogisticsNoCounts> countList)
        {
            // Rows are cleared first, so each bind replaces the grid instead of appending to it.
            dgvDzmdInfo.Rows.Clear();
            foreach (var countInfo in countList)
            {
                int index = dgvDzmdInfo.Rows.Add();
                var rowInfo = dgvDzmdInfo.Rows[index];
                rowInfo.Cells["shopId"].Value = countInfo.ShopId.ToString();
                // Left blank here; SortGridRowHeaderIndex fills the sequence numbers once every
                // row has been added.
                rowInfo.Cells["sort"].Value = "";
                rowInfo.Cells["shop"].Value = countInfo.ShopName;
                rowInfo.Cells["orderCode"].Value = countInfo.OrderCode;
                rowInfo.Cells["waybillCode"].Value = countInfo.LogisticsNo;
                rowInfo.Cells["cancelWaybillCode"].Value = "回收单号";
                rowInfo.Cells["zxcl"].Value = "在线处理";
                // The entity kept in Tag is what the cell click handlers and Zxcl read later, so
                // it must match the row's visible cells.
                rowInfo.Tag = countInfo;
            }
            SortGridRowHeaderIndex(dgvDzmdInfo);
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void Search()
        {

            // A normal search resets the page controls to page 1 and recounts. A page turn has
            // already set _pageNum and the link states, so both steps are skipped.
            if (!_isTurnPage)
            {
                InitPage(true);
                _pageCount = Presenter.GetTotalPageCount(_sysId, out _orderCount);
            }

            // Cleared right away, so only the single Search that follows a page turn keeps the
            // page.
            _isTurnPage = false;

            IList<Bill_LogisticsNoCounts> countList = new List<Bill_LogisticsNoCounts>();
            // With both text boxes empty the current page is loaded. If either box has text, the
            // filtered query is used and _pageNum is not passed.
            if (string.IsNullOrEmpty(txtOrderCode.Text) && string.IsNullOrEmpty(txtlogisticsno.Text))
            {
                countList = Presenter.GetLogisticsNoCountList(_sysId, _pageNum);
            }
            else
            {
                countList = Presenter.GetLogisticsNoCountByOrderCodeList(txtOrderCode.Text, _sysId,txtlogisticsno.Text);
            }
            // With 0 or 1 pages every paging control is disabled. With 2 or more, the states set
            // by InitPage or by the paging handlers stay as they are.
            if (_pageCount > 0)
            {
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                SetPageEnable(false);
            }

            BindData(_sysId, countList);
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only the visible rows, starting at 1. For visible, hidden, visible rows the
            // sort cells become "1", unchanged (blank after BindData), "2".
            int idx = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = idx.ToString();
                        idx++;
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dgvDzmdInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks are handled here; right clicks go to dgvDzmdInfo_MouseDown for the
            // context menu.
            if (e.Button == MouseButtons.Left)
            {
                // A header or row-header click gives a negative index, so it is ignored.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                if (dgvDzmdInfo.Columns[e.ColumnIndex].Name == "zxcl")
                {
                    // The order code comes from the row's Tag entity, not from the grid cell.
                    var countInfo = dgvDzmdInfo.Rows[e.RowIndex].Tag as Bill_LogisticsNoCounts;
                    string orderCode = countInfo.OrderCode;
                    Zxcl(orderCode);

                }
                if (dgvDzmdInfo.Columns[e.ColumnIndex].Name == "cancelWaybillCode")
                {
                    var countInfo = dgvDzmdInfo.Rows[e.RowIndex].Tag as Bill_LogisticsNoCounts;
                    // A row with no waybill number only shows a message, and the presenter is
                    // never asked to recycle it.
                    if(string.IsNullOrEmpty(countInfo.LogisticsNo))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("当前没有可回收的电子面单号");
                        return;
                    }
                    Presenter.ShowLogistcsSelect(countInfo,_sysId);

                    //判断电子面单是否能够回收之后刷新电子面单号
                    for (int i = 0; i < dgvDzmdInfo.Rows.Count; i++)
                    {
                        string orderCode = dgvDzmdInfo.Rows[i].Cells["orderCode"].Value.ToString();
                        if (orderCode == countInfo.OrderCode)
                        {
                            var tempInfo = Presenter.GetLogisticsNoCountByOrderCode(_sysId, orderCode);
                            dgvDzmdInfo.Rows[i].Cells["waybillCode"].Value = tempInfo.LogisticsNo;
                            dgvDzmdInfo.Rows[i].Tag = tempInfo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Branches on _sysId to open an order page in the default browser or show a message; an id
        /// that matches no branch does nothing.
        /// </summary>
        public void Zxcl(string orderCode)
        {
            if (_sysId == 26)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://mms.pinduoduo.com/Pdd.html?sn=" + orderCode + "#Orders/order_detail/index");
            }
            else if (_sysId == 7)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://trade.1688.com/order/unify_seller_detail.htm?orderId=" + orderCode);
            }
            else if (_sysId == 5)
            {
                // The page address is a format template read from the system configuration. If the
                // setting is empty, amazonWorkOrderUrl stays empty and is passed as it is.
                string amazonOrderUrl = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("Url", "Amazon", "OrderUrl", "");
                string amazonWorkOrderUrl = string.Empty;
                if (!string.IsNullOrEmpty(amazonOrderUrl))
                {
                    amazonWorkOrderUrl = string.Format(amazonOrderUrl, orderCode);
                }
                UrlUtil.OpenUrlUseDefaultBrowser(amazonWorkOrderUrl);
            }
            else if (_sysId == 11)
            {
                // This id builds its link from the FenxiaoId of the order that the presenter finds
                // by order code, not from the order code itself.
                string orderId = this.Presenter.GetOrderByOrderCode(_sysId, orderCode).FenxiaoId.ToString();
                UrlUtil.OpenUrlUseDefaultBrowser("http://gongxiao.tmall.com/supplier/order/order_detail.htm?orderId=" + orderId);
            }
            else if (_sysId == 13)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://mt.dangdang.com/order/detail/search?orderId=" + orderCode);
            }
            else if (_sysId == 31)
            {
                string fcc9Weburl = "http://api.fcc9.cn";

                UrlUtil.OpenUrlUseDefaultBrowser(string.Concat(fcc9Weburl, "/Supplier/Trade/OderDetails?sn=", orderCode));
            }
            else if (_sysId == 9)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://order.shop.jd.com/order/order_orderInfoPage.action?orderId=" + orderCode);
            }
            else if (_sysId == 32)
            {
                // This branch looks the order up first and opens a browser only if the order has a
                // non-empty Detailurl.
                var orderInfo = Presenter.GetOrderByOrderCode(_sysId, orderCode);

                if (orderInfo != null&&!string.IsNullOrEmpty(orderInfo.Detailurl))
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("http://zs.mengdian.com/main");
                }
            }
            else if (_sysId == 20)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("蘑菇街不支持在线处理");
            }
            else if (_sysId == 15)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://xd.meilishuo.com/pc/trade/order/detail/detail4seller?orderId=" + orderCode);
            }
            else if (_sysId == 1)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://trade.taobao.com/trade/detail/trade_item_detail.htm?spm=a1z09.1.11.15.wCcFS2&bizOrderId=" + orderCode);
            }
            else if (_sysId == 12)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://moms.suning.com/moms/delivery/orderdetails.action?b2corderno=" + orderCode + "&tabtype=");
            }
            else if (_sysId == 19)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("https://shop.meilishuo.com/deal/order/#/detail/" + orderCode);
            }
            else if (_sysId == 18)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://d.weidian.com/vshop/1/CPC/order_detail.php?o=" + orderCode);
            }
            else if (_sysId == 28)
            {
                // Here the order's Detailurl, not the order code, is appended to the link, and
                // nothing opens if the order or its Detailurl is missing.
                var orderInfo = this.Presenter.GetOrderByOrderCode(_sysId, orderCode);
                if (orderInfo != null)
                {
                    var detailUrl = orderInfo.Detailurl;
                    if (!string.IsNullOrEmpty(detailUrl))
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("http://www.weimob.com/vshop/Order/OrderDetailNew/" + detailUrl);
                    }
                }
            }
            else if (_sysId == 10)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://shangjia.yhd.com/order/merchantSale/merchantSoDetail.action?soRpcDto.orderId=" + orderCode);
            }
            else if (_sysId == 22)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("https://koudaitong.com/v2/trade/order/detail.html?order_no=" + orderCode);
            }
            else if (_sysId == 21)
            {
                UrlUtil.OpenUrlUseDefaultBrowser("http://seller.zhe800.com/orders/" + orderCode);
            }
            else if (_sysId == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("自由订单不支持在线处理");
            }
        }

        private void dgvDzmdInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Once attached, the context menu stays on the grid, because nothing here detaches
                // it.
                dgvDzmdInfo.ContextMenuStrip = contextMenuOrder;
            }
        }

        private void tsCopyWaybillCode_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows; an empty waybill cell also copies
            // nothing.
            if (dgvDzmdInfo.CurrentRow != null)
            {
                string value = Convert.ToString(dgvDzmdInfo.CurrentRow.Cells["waybillCode"].Value);
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                // If the first clipboard write throws, the clipboard is cleared and the write is
                // tried once more; an exception from that second attempt is not caught.
                try
                {
                    Clipboard.SetText(value);
                }
                catch (Exception)
                {
                    Clipboard.Clear();
                    Clipboard.SetText(value);
                }
            }
        }

        private void btnSearchByOrdercode_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void tsCopyOrderCode_Click(object sender, EventArgs e)
        {
            if (dgvDzmdInfo.CurrentRow != null)
            {
                // This copy has no empty check and calls ToString on the cell value directly.
                string value = dgvDzmdInfo.CurrentRow.Cells["orderCode"].Value.ToString();
                try
                {
                    Clipboard.SetText(value);
                }
                catch (Exception)
                {
                    Clipboard.Clear();
                    Clipboard.SetText(value);
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportOrderView exportOrderView = new ExportOrderView();
            Dictionary<string, string> dicDetail = new Dictionary<string, string>();
            // Set once at least one row is ticked, so an export with nothing selected stops at the
            // message below.
            bool flag = false;
            foreach (DataGridViewRow item in this.dgvDzmdInfo.Rows)
            {
                bool select = DataConvert.ToBoolean(item.Cells["select"].Value);
                if (select)
                {
                    flag = true;
                    string orderCode = DataConvert.ToString(item.Cells["orderCode"].Value);
                    // Keyed by order code, so if two ticked rows share an order code, the later
                    // row's waybill number replaces the earlier one.
                    dicDetail[orderCode] = DataConvert.ToString(item.Cells["waybillCode"].Value);
                }
            }

            if (!flag)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先勾选要导出的订单");
                return;
            }

            exportOrderView.exportIdDic = dicDetail;
            exportOrderView.ShowDialog();

        }

        /// <summary>
        /// Ticks every row, hidden ones included.
        /// </summary>
        private void selectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (System.Windows.Forms.DataGridViewRow item in dgvDzmdInfo.Rows)
            {
                item.Cells["select"].Value = true;
            }
        }

        private void selectDiff_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (System.Windows.Forms.DataGridViewRow item in dgvDzmdInfo.Rows)
            {
                // DataConvert.ToBoolean turns an unset cell into a boolean before it is inverted,
                // so rows never touched become ticked.
                item.Cells["select"].Value = !DataConvert.ToBoolean(item.Cells["select"].Value);
            }
        }

        private void allSelectFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (System.Windows.Forms.DataGridViewRow item in dgvDzmdInfo.Rows)
            {
                item.Cells["select"].Value = false;
            }
        }

        private void lkLastPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Does nothing on page 1. After the move it disables "previous" once page 1 is reached
            // and re-enables "next".
            if (_pageCount > 0 && _pageNum > 1)
            {
                lkNextPage.Enabled = true;
                _pageNum--;
                _isTurnPage = true;
                Search();

                if (_pageNum <= 1)
                {
                    lkLastPage.Enabled = false;
                }
            }
        }

        private void lkNextPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Example with 5 pages: on page 4, a click loads page 5 and then disables "next".
            if (_pageCount > 0 && _pageNum < _pageCount)
            {
                lkLastPage.Enabled = true;
                _pageNum++;
                _isTurnPage = true;
                Search();
                if (_pageNum >= _pageCount)
                {
                    lkNextPage.Enabled = false;
                }
            }
        }

        private void txtTurnPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digit keys and backspace (character code 8) reach the box. Pasted text is not
            // filtered here, and lkTurn checks the text again.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        private void lkTurn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string pageNum = txtTurnPage.Text.Trim();
            // The pattern allows an optional sign followed by digits. Text that does not match is
            // ignored, and so is a request for the current page.
            if (string.IsNullOrEmpty(pageNum) || !Regex.IsMatch(pageNum, @"^[+-]?\d*$"))
            {
                return;
            }
            if (DataConvert.ToInt(pageNum) == _pageNum)
            {
                return;
            }
            // The target is clamped to the range 1.._pageCount. With 5 pages, "0" goes to page 1,
            // "9" goes to page 5 with "next" disabled, and "3" enables both links.
            if (DataConvert.ToInt(pageNum) <= 1)
            {
                _pageNum = 1;
                lkLastPage.Enabled = false;
                lkNextPage.Enabled = true;
            }
            else if (DataConvert.ToInt(pageNum) >= _pageCount)
            {
                _pageNum = _pageCount;
                lkNextPage.Enabled = false;
                lkLastPage.Enabled = true;
            }
            else
            {
                _pageNum = DataConvert.ToInt(pageNum);
                lkNextPage.Enabled = true;
                lkLastPage.Enabled = true;
            }
            _isTurnPage = true;
            Search();
            // The box is cleared only after the jump has been made.
            txtTurnPage.Text = "";
        }

        /// <summary>
        /// Resets the counters and moves to page 1. "Previous" is always disabled, and the other
        /// paging controls follow the argument.
        /// </summary>
        public void InitPage(bool endable)
        {
            this.txtTurnPage.Text = "";
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            lkNextPage.Enabled = endable;
            lkLastPage.Enabled = false;
            lkTurn.Enabled = endable;
            txtTurnPage.Enabled = endable;
        }

        /// <summary>
        /// Switches all four paging controls at once. Search uses it to turn them off when there is
        /// at most one page.
        /// </summary>
        public void SetPageEnable(bool enable)
        {
            lkNextPage.Enabled = enable;
            lkLastPage.Enabled = enable;
            lkTurn.Enabled = enable;
            txtTurnPage.Enabled = enable;
        }

        private void tsDelete_Click(object sender, EventArgs e)
        {
            string orderCodes = string.Empty;
            // Builds a comma-joined list of the order codes in the selected rows, so rows "A" and
            // "B" give "A,B" once the trailing comma is trimmed. The designer sets MultiSelect to
            // false, so at most one row is selected.
            if (dgvDzmdInfo.SelectedRows.Count > 0)
            {
                foreach (var item in dgvDzmdInfo.SelectedRows)
                {
                    var tag = (item as DataGridViewRow);
                    orderCodes += tag.Cells["orderCode"].Value + ",";
                }
            }
            orderCodes = orderCodes.TrimEnd(',');

            Presenter.Delete(_sysId, orderCodes);

            // Search is called with _isTurnPage false, so after a delete the grid returns to page
            // 1 with a fresh page count.
            Search();
        }

        private void tsBatchDelete_Click(object sender, EventArgs e)
        {
            // Only the system id is passed here, so which records this overload deletes is decided
            // by the presenter; the grid then reloads from page 1.
            Presenter.Delete(_sysId);
            Search();
        }

    }
}
