// OrderListView (paging): the pager of the Mengtui tool's first-commit list view (part 232, a copy of this tool's: its search in
// OrderListView.SearchAndContextMenu.cs, 上一页, 下一页, 跳转 and InitPage in OrderListView.WaybillAndPaging.cs), under the list as there. A new search goes to page 1 and
// counts the pages (OrderListPresenter.GetTotalPageCount, by the page size AppConfig/PDDPage/PDDPageCount that the tool's OrderListDao
// pages by); a page turn asks for its page of the same search. The high search is paged the same way: this tool's OrderListDao pages it
// too, and its presenter counts its pages (GetHighTotalPageCount). Merged orders (合并订单), which the presenter lists unpaged, show on one
// page, as part 232 shows them; the merge that the presenter's question turns on stops the pager (SetUniteView), as there.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.PDDOrderPrint.View
{
    public partial class OrderListView
    {
        private int _pageNum = 1;
        private int _pageCount;
        private int _orderCount;
        private int _pageSize;
        /// <summary>
        /// 翻页查询：不重新计算总页数
        /// </summary>
        private bool _isTurnPage;
        private SimpleButton btnPrev, btnNext, btnturn;
        private TextBox txtPage;
        private Label lblPageMessage;

        /// <summary>
        /// 上一页、下一页、页码、跳转和分页信息，在订单列表下方
        /// </summary>
        private void InitPaging()
        {
            FlowLayoutPanel pager = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(3) };
            btnPrev = AddButton(pager, "上一页", btnPrev_Click);
            btnNext = AddButton(pager, "下一页", btnNext_Click);
            txtPage = new TextBox { Width = 50 };
            txtPage.KeyPress += delegate (object sender, KeyPressEventArgs e) { e.Handled = !char.IsNumber(e.KeyChar) && e.KeyChar != '\b'; };
            pager.Controls.Add(txtPage);
            btnturn = AddButton(pager, "跳转", btnturn_Click);
            AddButton(pager, "重置每页显示数量", delegate { if (OrderListPresenter.OnStartPageSizeView() == DialogResult.OK) { SearchData(); } });
            lblPageMessage = new Label { AutoSize = true, ForeColor = Color.DarkViolet, Padding = new Padding(6, 6, 0, 0), Text = "共0页,当前第0页,每页0条订单,总共0条订单" };
            pager.Controls.Add(lblPageMessage);
            Controls.Add(pager);
            // docked after the detail pane, so it lies between the list and the detail
            Controls.SetChildIndex(pager, Controls.GetChildIndex(tabDetail));
        }

        private void SearchPage(OrderListSearchConditionEntity condition)
        {
            SearchPage(delegate { return OrderListPresenter.GetTotalPageCount(condition, out _orderCount); },
                delegate { condition.pageNum = _pageNum; OrderListPresenter.SearchColumnsAndData(condition); }, condition.unite == 1);
        }

        private void SearchPage(OrderListHighSearchConditionEntity condition)
        {
            SearchPage(delegate { return OrderListPresenter.GetHighTotalPageCount(condition, out _orderCount); },
                delegate { condition.pageNum = _pageNum; OrderListPresenter.SearchHighColumnsAndData(condition); }, false);
        }

        /// <summary>
        /// 新的查询从第一页开始并重新计算总页数，翻页时只查该页；合并订单（OrderListPresenter不分页查询）全部显示在一页
        /// </summary>
        private void SearchPage(Func<int> count, Action search, bool unite)
        {
            if (!_isTurnPage)
            {
                InitPage(true);
                _pageCount = unite ? 0 : count();
            }
            _isTurnPage = false;
            search();
            if (_pageCount > 0)
            {
                lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                if (_pageCount < 2)
                {
                    SetPageEnable(false);
                }
            }
            else
            {
                lblPageMessage.Text = unite ? "共1页,当前第1页,每页显示" + _orders.Count + "条订单,总共" + _orders.Count + "条订单"
                    : "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                SetPageEnable(false);
            }
            // the order history that the start's tip (ShowTooltip) tells of, counted after each search as part 232 counts it
            OrderListPresenter.GetBillOrderHistoryCount(ref _totalCount, ref _monthCount);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (_pageCount > 0 && _pageNum > 1)
            {
                btnNext.Enabled = true;
                _pageNum--;
                _isTurnPage = true;
                SearchData();
                btnPrev.Enabled = _pageNum > 1;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (_pageCount > 0 && _pageNum < _pageCount)
            {
                btnPrev.Enabled = true;
                _pageNum++;
                _isTurnPage = true;
                SearchData();
                btnNext.Enabled = _pageNum < _pageCount;
            }
        }

        /// <summary>
        /// 跳转：页码小于1时到第一页，大于总页数时到最后一页
        /// </summary>
        private void btnturn_Click(object sender, EventArgs e)
        {
            string text = txtPage.Text.Trim();
            if (string.IsNullOrEmpty(text) || !Regex.IsMatch(text, "^[+-]?\\d*$") || DataConvert.ToInt(text) == _pageNum)
            {
                return;
            }
            _pageNum = Math.Max(1, Math.Min(DataConvert.ToInt(text), _pageCount));
            btnPrev.Enabled = _pageNum > 1;
            btnNext.Enabled = _pageNum < _pageCount;
            _isTurnPage = true;
            SearchData();
            txtPage.Text = string.Empty;
        }

        /// <summary>
        /// 回到第一页，读取每页订单数（未设时设为2000）
        /// </summary>
        public void InitPage(bool enable)
        {
            _pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDPage", "PDDPageCount", ""));
            if (_pageSize == 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDPage", "PDDPageCount", "2000");
                _pageSize = 2000;
            }
            txtPage.Text = string.Empty;
            lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            SetPageEnable(enable);
            btnPrev.Enabled = false;
        }

        public void SetPageEnable(bool enable)
        {
            btnNext.Enabled = enable;
            btnPrev.Enabled = enable;
            btnturn.Enabled = enable;
            txtPage.Enabled = enable;
        }
    }
}
