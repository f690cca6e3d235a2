/*
 * Shows saved item short names for one shop or all shops, 100 records per page, and lets the user
 * edit or clear them. BindShop fills the shop list, resets paging and runs the first query. Later
 * queries come from search, shop change, mode switch, page links and goods update, and all go
 * through SearchOrder, which asks Present for a count and one page of records and then fills the
 * grid with BindView. The short-name mode ("bysku" or anything else, meaning by item) is kept in
 * user config and re-read through getType on every call. The search, paging and edit paths all
 * read it from there. Cell edits and delete clicks go through UpdateShortName to Present.Update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Text.RegularExpressions;


namespace jalrero.ELMDDOrderPrint.View
{
    /// <summary>
    /// 商品简称管理窗口
    /// </summary>
    public partial class ManageShortTitleView : XtraForm
    {
        //网店列表
        IList<BeanWithImg> _shopList = new List<BeanWithImg>();
        /// <summary>
        /// Stays false until BindShop has bound the real shop list, so the SelectedIndexChanged
        /// events raised while DataSource is assigned do not start a query.
        /// </summary>
        bool flag = false;
        /// <summary>
        /// _pageNum is 1-based and _orderCount is the total number of matching records. _pageSize
        /// is 0 until InitPage sets it to 100, and GetPageCount divides by it, so InitPage must run
        /// before the first SearchOrder.
        /// </summary>
        private int _pageCount = 0, _pageNum = 0, _orderCount = 0, _pageSize;
        /// <summary>
        /// The search text with any placeholder prompt turned into an empty string, filled by
        /// GetSearchValue.
        /// </summary>
        private string _searchValue;

        public ManageShortTitleView()
        {
            Icon = ToolServer.ToolBoxIcon; //获取icon;
            InitializeComponent();
        }

        //获取或设置商品简称管理的主持对象
        public IManageShortTitlePresenter Present { get; set; }

        //绑定网店名称
        public void BindShop(IList<BeanWithImg> shopList)
        {
            _shopList = shopList;
            // Only a List<BeanWithImg> is loaded; any other IList implementation is stored in
            // _shopList but leaves the combo and grid untouched.
            var pics = shopList as List<BeanWithImg>;
            if (pics != null)
            {
                // Binds an empty list before the changed list is bound.
                cmbShop.DataSource = new List<BeanWithImg>();
                // Inserts into the caller's own list, so the "全部" entry with value "0" becomes its
                // first item and is selected by default.
                pics.Insert(0, new BeanWithImg() { Name = "全部", Value = "0" });
                cmbShop.DataSource = pics;
                flag = true;
                // With "全部" selected this is 0; a negative value stops the first load.
                var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                if (shopId < 0)
                    return;
                InitPage();
                SetControlValue();
                // Passing true puts the prompt text for the current mode into the search box, and
                // the search value passed below is empty.
                GetSearchValue(true);
                SearchOrder(shopId, "");
            }
        }


        private void SearchOrder(int shopId, string code)
        {
            SetPageVisible(true);
            IList<Bill_itemShortName> data = new List<Bill_itemShortName>();
            // The total is fetched before the page so that _pageCount and the link states are
            // known for the label; for example, 250 records give 3 pages.
            _orderCount = Present.GetItemListCount(getType(), code, shopId);
            _pageCount = GetPageCount(_orderCount);
            data = Present.GetItemList(getType(), code, shopId, _pageNum, _pageSize);
            SetPageEnable();
            if (_pageCount > 0)
            {
                //显示文字信息
                lblPageMessage.Text = "共" + _pageCount.ToString() + "页,当前第" + _pageNum.ToString() + "页,每页显示" + _pageSize.ToString() + "条订单,总共" +
                                      _orderCount.ToString() + "条订单";
            }
            else
            {
                lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize.ToString() + "条订单,总共0条订单";
            }
            BindView(data);
        }

        //初始化绑定数据
        public void BindView(IList<Bill_itemShortName> itemShortNameList)
        {
            if (itemShortNameList == null)
                return;
            // Rows are cleared only after the null check, so a null list keeps the previous page
            // on screen.
            dgvShortTitle.Rows.Clear();

            foreach (var m in itemShortNameList)
            {
                var shop = ToolServer.ShopData.GetShopById(m.Shopid);
                int rowIndex = dgvShortTitle.Rows.Add();
                var row = dgvShortTitle.Rows[rowIndex];
                row.Cells["id"].Value = m.Id;
                row.Cells["sort"].Value = "";
                if (shop != null)
                    row.Cells["shop"].Value = shop.Name; //网店列
                row.Cells["itemName"].Value = m.Itemname; //商品名称
                row.Cells["itemMainShortName"].Value = m.itemMainShortName; //商品需要打印的简称
                row.Cells["itemShortName"].Value = m.Itemshortname; //商品需要打印的简称
                row.Cells["code"].Value = m.Code; //Code

                row.Cells["productId"].Value = m.productId;
                row.Cells["onlineKey"].Value = m.Onlinekey;

                // The link text that dgvShortTitle_CellMouseDown treats as a delete button.
                row.Cells["delete"].Value = "删除";
            }
            // The numbers restart at 1 on every page.
            SortGridRowHeaderIndex(dgvShortTitle);

        }


        //重新为gvGrid(GridView)的表头(sort)排序
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, so hidden rows are skipped; with rows visible, hidden,
            // visible the sort cells read "1", "" and "2".
            int j = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible == true)
                {
                    dgvGrid.Rows[i].Cells["sort"].Value = j.ToString();
                    j++;
                }
            }
        }

        //初始化分页
        public void InitPage()
        {
            // Resets to page 1 of an empty result. Previous is disabled, while Next and jump stay
            // enabled until SearchOrder calls SetPageEnable.
            _pageSize = 100;
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            txtPage.Text = "";
            lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize.ToString() + "条订单,总共0条订单";
            lklNext.Enabled = true;
            lklLast.Enabled = false;
            lklTurn.Enabled = true;
            txtPage.Enabled = true;
        }

        public string getType()
        {
            // Returns "" when the key is not set, and every caller treats any value other than
            // "bysku" as by-item mode.
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "");
        }

        public void SetControlValue()
        {
            // Sku mode shows the skuId and spec short-name columns and hides the item short name.
            // Item mode does the reverse, and productId is visible in both.
            if (getType() == "bysku")
            {
                rdbByItem.Checked = false;
                rbdBySku.Checked = true;
                dgvShortTitle.Columns["productId"].Visible = true;
                dgvShortTitle.Columns["itemMainShortName"].Visible = false;
                dgvShortTitle.Columns["onlineKey"].Visible = true;
                dgvShortTitle.Columns["itemShortName"].Visible = true;
            }
            else
            {
                rdbByItem.Checked = true;
                rbdBySku.Checked = false;
                dgvShortTitle.Columns["productId"].Visible = true;
                dgvShortTitle.Columns["itemMainShortName"].Visible = true;
                dgvShortTitle.Columns["onlineKey"].Visible = false;
                dgvShortTitle.Columns["itemShortName"].Visible = false;
            }
        }

        public void GetSearchValue(bool firstFlag)
        {
            // The box text is captured before it may be replaced below, so _searchValue is always
            // the user's text or "" when it was a prompt.
            _searchValue = txtSearch.Text;
            if (getType() == "bysku")
            {
                // firstFlag true puts this mode's prompt into the box; false leaves the text as
                // typed.
                txtSearch.Text = (firstFlag ? "名称/简称/商家编码/商品Id/商品skuId" : txtSearch.Text);
                if (_searchValue == "名称/简称/商家编码/商品Id/商品skuId")
                {
                    _searchValue = "";
                }
                else if (_searchValue == "名称/简称/商家编码/商品Id")
                {
                    // The other mode's prompt counts as an empty search and is swapped for this
                    // mode's prompt, which happens after a mode switch.
                    _searchValue = "";
                    txtSearch.Text = "名称/简称/商家编码/商品Id/商品skuId";
                }
            }
            else
            {
                txtSearch.Text = (firstFlag ? "名称/简称/商家编码/商品Id" : txtSearch.Text);
                if (_searchValue == "名称/简称/商家编码/商品Id")
                {
                    _searchValue = "";
                }
                else if (_searchValue == "名称/简称/商家编码/商品Id/商品skuId")
                {
                    _searchValue = "";
                    txtSearch.Text = "名称/简称/商家编码/商品Id";
                }
            }
        }


        #region 事件
        //复制商品名称
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            if (dgvShortTitle.CurrentRow != null)
            {
                Clipboard.SetText(dgvShortTitle.CurrentRow.Cells["itemName"].Value.ToString());
            }
        }

        private void dgvShortTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The context menu is attached on the first right click and stays attached.
                dgvShortTitle.ContextMenuStrip = contextMenuOrderProduct;
            }
        }

        //搜索时鼠标点击的提示
        private void txtSearch_MouseClick(object sender, MouseEventArgs e)
        {
            // Clears the box only when it shows one of the two prompts, so typed text is kept.
            if (txtSearch.Text == "名称/简称/商家编码/商品Id" || txtSearch.Text == "名称/简称/商家编码/商品Id/商品skuId")
            {
                txtSearch.Text = "";
            }
        }

        //主页面的回车键搜索
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key; pressing it runs the same search as the button.
            if (!e.Handled && e.KeyChar == '\r')
            {
                btnSearch_Click(this, EventArgs.Empty);
            }
        }

        //查询订单
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Must run before the query so the prompt text is not sent as a search term.
            GetSearchValue(false);
            var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            if (shopId < 0)
            {
                XtraMessageBox.Show("请选择网店!", "操作提示");
                return;
            }
            // Any new search starts again at page 1.
            _pageNum = 1;
            SearchOrder(shopId, _searchValue);
        }


        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while BindShop is still binding; after that, every shop change searches page
            // 1 with the current text.
            if (flag)
            {
                GetSearchValue  (false);
                _pageNum = 1;
                var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                SearchOrder(shopId, _searchValue);
            }
        }

        private void dgvShortTitle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells give -1 indexes, and only left clicks on real cells act as a delete.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvShortTitle.Columns[e.ColumnIndex].Name == "delete")
            {
                UpdateShortName(e, true);
            }

        }


        private void dgvShortTitle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            UpdateShortName(e, false);
        }

        /// <summary>
        /// del true expects DataGridViewCellMouseEventArgs from a delete click; del false expects
        /// DataGridViewCellEventArgs from CellEndEdit. Any exception is written to the log only, so
        /// the user sees no failure message.
        /// </summary>
        public void UpdateShortName(object obj, bool del)
        {
            try
            {
                var type = getType();
                var tempproductId = string.Empty;
                var tempOnlinekey = string.Empty;
                var tempItemName = string.Empty;

                var tempItemMainShortName = string.Empty;
                var tempItemShortName = string.Empty;

                if (del)
                {
                    var eCell = obj as DataGridViewCellMouseEventArgs;//这是处理删除按钮的
                    tempItemName = dgvShortTitle.Rows[eCell.RowIndex].Cells["itemName"].Value == null ? "" : dgvShortTitle.Rows[eCell.RowIndex].Cells["itemName"].Value.ToString();
                    tempproductId = dgvShortTitle.Rows[eCell.RowIndex].Cells["productId"].Value == null ? "" : dgvShortTitle.Rows[eCell.RowIndex].Cells["productId"].Value.ToString();
                    tempOnlinekey = dgvShortTitle.Rows[eCell.RowIndex].Cells["onlineKey"].Value == null ? "" : dgvShortTitle.Rows[eCell.RowIndex].Cells["onlineKey"].Value.ToString();
                    // A delete clears both short-name cells in the grid and saves the record with
                    // both short names empty, with no confirmation.
                    dgvShortTitle.Rows[eCell.RowIndex].Cells["itemMainShortName"].Value = "";
                    dgvShortTitle.Rows[eCell.RowIndex].Cells["itemShortName"].Value = "";
                }
                else
                {
                    var eCell = obj as DataGridViewCellEventArgs;//处理简称的修改

                    // An edit that leaves the cell empty returns without saving, so short names
                    // are cleared only through the delete link.
                    if (string.IsNullOrEmpty(DataConvert.ToString(dgvShortTitle[eCell.ColumnIndex, eCell.RowIndex].EditedFormattedValue)))
                    {
                        return;
                    }

                    tempItemName = dgvShortTitle.Rows[eCell.RowIndex].Cells["itemName"].Value == null ? "" : dgvShortTitle.Rows[eCell.RowIndex].Cells["itemName"].Value.ToString();
                    tempproductId = dgvShortTitle.Rows[eCell.RowIndex].Cells["productId"].Value == null ? "" : dgvShortTitle.Rows[eCell.RowIndex].Cells["productId"].Value.ToString();
                    tempOnlinekey = dgvShortTitle.Rows[eCell.RowIndex].Cells["onlineKey"].Value == null ? "" : dgvShortTitle.Rows[eCell.RowIndex].Cells["onlineKey"].Value.ToString();


                    tempItemMainShortName = dgvShortTitle.Rows[eCell.RowIndex].Cells["itemMainShortName"].Value == null ? "" : dgvShortTitle.Rows[eCell.RowIndex].Cells["itemMainShortName"].Value.ToString();
                    tempItemShortName = dgvShortTitle.Rows[eCell.RowIndex].Cells["itemShortName"].Value == null ? "" : dgvShortTitle.Rows[eCell.RowIndex].Cells["itemShortName"].Value.ToString();


                    //判断不同的修改方式做不同的逻辑处理
                    if (type == "bysku")
                    {
                        // In sku mode, an existing item-level short name for this productId
                        // triggers a Yes/No prompt, and No cancels the save.
                        if (Present.GetItemShortForitemMainShortName(tempproductId) != null)
                        {
                            if (XtraMessageBox.Show("当前商品已按商品名称设置了商品简称，如按商品规格设置了商品贵规格简称，下载\r\n订单时将会按商品规格匹配商品简称，是否设置商品规格简称？",
                                "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // In item mode, an existing sku-level short name only triggers a warning,
                        // and the save still goes ahead.
                        if (Present.GetItemShortForItemShortName(tempproductId) != null)
                        {
                            XtraMessageBox.Show("当前商品已按商品规格设置了商品规格简称，下载订单时如需按商品名称匹配商品简称，请先把商品规格简称去掉！",
                                "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }

                }
                // The record carries only the names and keys read from the row; the grid's hidden
                // id and the shop are not set on it.
                var row = new Bill_itemShortName
                {
                    Itemname = tempItemName,
                    productId = tempproductId,
                    Onlinekey = tempOnlinekey,
                    itemMainShortName = tempItemMainShortName,
                    Itemshortname = tempItemShortName
                };


                Present.Update(row, type);
            }
            catch (Exception exception)
            {
                Log.WriteLog("修改失败，原因：" + exception.Message);
            }
        }

        private void rdbByItem_Click(object sender, EventArgs e)
        {
            _pageNum = 1;
            // The mode is saved first because SetControlValue and GetSearchValue both read it back
            // through getType.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "byitem");
            SetControlValue();
            GetSearchValue(false);
            var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }

        private void rbdBySku_Click(object sender, EventArgs e)
        {
            _pageNum = 1;
            // Same sequence as rdbByItem_Click, with the mode set to "bysku".
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "bysku");
            SetControlValue();
            GetSearchValue(false);
            var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }

        private void btnUpdateGoods_Click(object sender, EventArgs e)
        {

            // Runs UpdateItemShort under a progress bar, then reloads the current page with an
            // empty search term, though the box text is left as it is.
            ExcuteUseProgessBar.Excute("更新商品", UpdateItemShort, null);
            SearchOrder(DataConvert.ToInt(cmbShop.SelectedValue.ToString()), "");

        }

        /// <summary>
        /// Refreshes goods for the selected shop through Present and returns true on success. On
        /// any exception it logs the error and returns false.
        /// </summary>
        public object UpdateItemShort(params Object[] parms)
        {
            try
            {
                Present.UpdateItemShort(DataConvert.ToInt(cmbShop.SelectedValue.ToString()));
                return  true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新商品出错，原因"+ex);
                return false;
            }
        }

        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region////分页商品代码
        //是否可见
        public void SetPageVisible(bool visible)
        {
            // SearchOrder calls this with true before each query.
            lklNext.Visible = visible;
            lklLast.Visible = visible;
            lklTurn.Visible = visible;
            txtPage.Visible = visible;
            lblPageMessage.Visible = visible;
        }

        public void SetPageEnable()
        {
            //设置分页按鈕是否可用
            if (_pageCount > 1)
            {
                if (_pageNum <= 1)
                {
                    lklLast.Enabled = false;
                    lklNext.Enabled = true;
                    lklTurn.Enabled = true;
                    txtPage.Enabled = true;
                }
                else if (_pageNum < _pageCount)
                {
                    lklLast.Enabled = true;
                    lklNext.Enabled = true;
                    lklTurn.Enabled = true;
                    txtPage.Enabled = true;
                }
                else if (_pageNum >= _pageCount)
                {
                    lklLast.Enabled = true;
                    lklNext.Enabled = false;
                    lklTurn.Enabled = true;
                    txtPage.Enabled = true;
                }
            }
            else
            {
                lklLast.Enabled = false;
                lklNext.Enabled = false;
                lklTurn.Enabled = false;
                txtPage.Enabled = false;
            }
        }

        //设置翻页参数
        public void SetPageTurnning(string turnPageType)
        {
            // The search box is read again, so text changed since the last search applies to the
            // page that loads next.
            GetSearchValue(false);
            var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            // Nothing happens while the last query found no pages.
            if (_pageCount > 0)
            {
                if (turnPageType == "last")
                {
                    // "last" and "next" stay within 1.._pageCount and still reload the page when
                    // already at a limit.
                    if (_pageNum > 1)
                    {
                        _pageNum--;
                    }
                }
                else if (turnPageType == "next")
                {
                    if (_pageNum < _pageCount)
                    {
                        _pageNum++;
                    }
                }
                else
                {
                    // Any other value jumps to the typed page; empty or non-numeric input, or the
                    // current page number, returns without a reload.
                    string tempPageNum = txtPage.Text.Trim();
                    if (string.IsNullOrEmpty(tempPageNum))
                        return;
                    if (!Regex.IsMatch(tempPageNum, @"^[+-]?\d*$"))
                    {
                        return;
                    }
                    if (DataConvert.ToInt(tempPageNum) == _pageNum)
                    {
                        return;
                    }
                    // The typed number is kept within range: with 3 pages, "7" gives page 3 and
                    // "-2" gives page 1.
                    if (DataConvert.ToInt(tempPageNum) <= 1)
                    {
                        _pageNum = 1;
                    }
                    else if (DataConvert.ToInt(tempPageNum) >= _pageCount)
                    {
                        _pageNum = _pageCount;
                    }
                    else
                    {
                        _pageNum = DataConvert.ToInt(tempPageNum);
                    }
                    // The box is cleared only after a jump that changes the page.
                    txtPage.Text = "";
                }
                SearchOrder(shopId, _searchValue);
            }
        }

        private void lklLast_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetPageTurnning("last");
        }

        private void lklNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetPageTurnning("next");
        }

        private void lklTurn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetPageTurnning("skip");
        }

        //获取新的页数
        public int GetPageCount(int orderCount)
        {
            // Rounds up so a partial last page counts: 250 records at 100 per page gives 2.5, so 3
            // pages; 200 gives 2 and 0 gives 0.
            int pageCount = 0;
            pageCount = DataConvert.ToInt(Math.Ceiling((decimal)orderCount / (decimal)Convert.ToInt32(_pageSize)));
            return pageCount;
        }
        #endregion

    }
}
