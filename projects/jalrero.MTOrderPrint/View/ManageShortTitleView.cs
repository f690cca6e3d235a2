/*
 * Lets the user view and edit product short titles and weights for one shop or all shops, in one
 * of two modes kept in user config: by order, where rows come from order products, or by item,
 * where rows come from stored item short-name records shown in pages. BindShop fills the shop list
 * and runs the first search. Later triggers (search button, Enter, shop change, mode radios, page
 * links, download) can each end in SearchOrder, which reads the mode from config again and fills
 * the grid through one of the two BindView overloads. Grid edits and deletes are written straight
 * back through Present. Paging state lives in fields shared by SearchOrder and the page-link
 * handlers.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.Controls;
using DevExpress.XtraBars;
using Renrafen.CommonUtil;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.MTOrderPrint.View
{
    public partial class ManageShortTitleView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the list last passed to BindShop; btnDownLoadAllGoods_Click walks it when no
        /// single shop is selected. When that list is a List, BindShop inserts its leading entry
        /// into this same object, so that entry is part of it too.
        /// </summary>
        IList<BeanWithImg> _shopList = new List<BeanWithImg>();

        public ManageShortTitleView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// Presenter behind every query and save in this form. It is never null-checked, so it must
        /// be assigned before BindShop or any grid or button handler runs.
        /// </summary>
        public jalrero.MTOrderPrint.IPresenter.IManageShortTitlePresenter Present
        {
            get;
            set;
        }

        #endregion

        #region 绑定

        public void BindShop(IList<BeanWithImg> shopList)
        {
            _shopList = shopList;
            txtSearch.Text = "名称/简称/商家编码";
            // Only a List<BeanWithImg> gets bound; any other IList leaves the combo box and grid
            // unchanged, though _shopList is still replaced.
            List<BeanWithImg> shops = shopList as List<BeanWithImg>;
            if (shops != null)
            {
                cmbShop.DataSource = new List<BeanWithImg>();

                // The leading entry with value "0" goes into the caller's list itself, so binding
                // the same list twice adds it twice.
                shops.Insert(0, new BeanWithImg()
                {
                    Name = "全部",
                    Value = "0"
                });
                cmbShop.DataSource = shops;

                // flag is still false while DataSource is being set, so the SelectedIndexChanged
                // raised by binding starts no search. From here on, every shop change re-queries.
                flag = true;
                // Only a negative id skips the mode setup and the first search.
                int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                if (shopId < 0)
                {
                    return;
                }

                // The radios and the download button follow the saved mode. Any value other than
                // "byitem", including the empty default, selects by-order mode with downloading
                // disabled.
                string setShortNameType = ToolServer.ConfigData.GetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "");
                if (setShortNameType == "byitem")
                {
                    rdbByItem.Checked = true;
                    rdbByOrder.Checked = false;

                    this.btnDownLoadAllGoods.Enabled = true;
                }
                else
                {
                    rdbByItem.Checked = false;
                    rdbByOrder.Checked = true;

                    this.btnDownLoadAllGoods.Enabled = false;
                }

                SearchOrder(shopId, "");
            }
        }

        /// <summary>
        /// Runs one search in the saved mode and refills the grid; code is the cleaned search text,
        /// with empty meaning no filter. In by-item mode a fresh search (_isTurnPage false) goes
        /// back to page 1 and reloads the page and row counts, while a page turn reuses them and
        /// fetches only page _pageNum.
        /// </summary>
        void SearchOrder(int shopId, string code)
        {
            string setShortNameType = ToolServer.ConfigData.GetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "");
            if (setShortNameType == "byitem") //根据商品名称配置
            {
                SetPageVisible(true);
                if (!_isTurnPage)
                {
                    InitPage(true);
                }
                // The same field goes to both the count query and the page query, so the page
                // totals match the rows fetched.
                string field = string.Empty;
                bool isProperty = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDD", "IsCoverProperty", "false"));
                if (isProperty)
                {
                    //如果名称覆盖属性选项为是则根据商品属性来查询
                    field = "ezg_sku";
                }
                else
                {
                    //如果名称覆盖属性选项为否则根据商品名称来查询
                    field = "ezg_name";
                }

                if (!_isTurnPage)
                {
                    // The total row count comes back through _orderCount; page size is read from
                    // ConfigData.PrintCommon.OrderPageSize on every call.
                    this._pageCount = this.Present.GetItemListCount(field, code, shopId, ConfigData.PrintCommon.OrderPageSize,out _orderCount);
                }
                // Cleared here so that only the one search right after a page-link click skips the
                // reset; the next search of any kind starts again from page 1.
                this._isTurnPage = false;

                var itemList = this.Present.GetItemList(field, code, shopId, _pageNum, ConfigData.PrintCommon.OrderPageSize);

                // InitPage has enabled Next and Turn, so with a single page (_pageCount 1) or no
                // rows (_pageCount 0) the links are switched off again here.
                if (this._pageCount > 0)
                {
                    this.lblPageMessage.Text = "共" + this._pageCount + "页,当前第" + this._pageNum + "页,每页显示" + this._pageSize + "条订单,总共" + this._orderCount + "条订单";
                    if (this._pageCount < 2)
                    {
                        SetPageEnable(false);
                    }
                }
                else
                {
                    this.lblPageMessage.Text = "共0页,当前第0页,每页显示" + this._pageSize + "条订单,总共0条订单";
                    SetPageEnable(false);
                }

                BindView(itemList);      
            }
            else  //根据订单
            {
                // By-order mode has no paging: the page controls are hidden and every matching
                // order product is bound at once.
                SetPageVisible(false);
                Dictionary<string, string> dicShop;
                // The presenter fills dicShop, whose values BindView shows as each row's shop
                // name, keyed by product online key.
                IList<Bill_orderProduct> billOrderProducts = this.Present.GetBillOrderProducts(shopId, code, out dicShop);

                this.BindView(billOrderProducts, dicShop);
            }

            return;
        }
        /// <summary>
        /// Set once BindShop has bound the shop list; until then cmbShop_SelectedIndexChanged
        /// ignores selection changes.
        /// </summary>
        bool flag;
        /// <summary>
        /// _pageCount and _orderCount hold the totals from the last fresh by-item search, _pageNum
        /// is the current 1-based page, and _isTurnPage marks the next SearchOrder call as a page
        /// turn.
        /// </summary>
        int _pageCount;
        int _pageNum;
        bool _isTurnPage;
        int _orderCount;
        int _pageSize;
        /// <summary>
        /// Rebuilds the grid from order products. A null list or null dictionary returns before
        /// clearing, so the old rows stay. Each product's online key must be a key of dicShop,
        /// because the indexer looks it up for the shop column.
        /// </summary>
        public void BindView(IList<Bill_orderProduct> billOrderProducts, Dictionary<string, string> dicShop)
        {
            if (billOrderProducts == null)
            {
                return;
            }
            if (dicShop == null)
            {
                return;
            }
            this.dgvShortTitle.Rows.Clear();
            foreach (Bill_orderProduct info in billOrderProducts)
            {
                int rownIndex = this.dgvShortTitle.Rows.Add();
                DataGridViewRow dgvRow = this.dgvShortTitle.Rows[rownIndex];
                dgvRow.Cells["id"].Value = info.Id;
                // The sort cell is blanked here and numbered after the loop by
                // SortGridRowHeaderIndex.
                dgvRow.Cells["sort"].Value = "";
                dgvRow.Cells["shop"].Value =dicShop[info.Productonlinekey];
                dgvRow.Cells["productName"].Value = info.Productname;
                dgvRow.Cells["shortTitle"].Value = info.Shorttitle;
                dgvRow.Cells["weight"].Value = info.Weight;
                dgvRow.Cells["outerCode"].Value = info.Outercode;
                // Kept in a hidden column so the delete and edit handlers can send it back to the
                // presenter.
                dgvRow.Cells["productOnlinekey"].Value = info.Productonlinekey;
                // This text is the link label of the delete column; clicks on it are handled in
                // dgvShortTitle_CellMouseDown.
                dgvRow.Cells["delete"].Value = "删除";
            }

            this.SortGridRowHeaderIndex(dgvShortTitle);                                       
        }

        /// <summary>
        /// Rebuilds the grid from item short-name records; a null list returns before clearing. The
        /// shop name is looked up per row by shop id and left blank when no shop is found. The
        /// online-key column is blank because these records carry no such key.
        /// </summary>
        public void BindView(IList<Bill_itemShortName> items)
        {
            if (items == null)
            {
                return;
            }
            this.dgvShortTitle.Rows.Clear();
            foreach (Bill_itemShortName info in items)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(info.Shopid);
                int rownIndex = this.dgvShortTitle.Rows.Add();
                DataGridViewRow dgvRow = this.dgvShortTitle.Rows[rownIndex];
                dgvRow.Cells["id"].Value = info.Id;
                dgvRow.Cells["sort"].Value = "";
                if (shop == null)
                {
                    dgvRow.Cells["shop"].Value = "";
                }
                else
                {
                    dgvRow.Cells["shop"].Value = shop.Name;
                }
                dgvRow.Cells["productName"].Value = info.Itemname;
                dgvRow.Cells["shortTitle"].Value = info.Itemshortname;
                dgvRow.Cells["weight"].Value = info.Weight;
                dgvRow.Cells["outerCode"].Value = info.Code;
                dgvRow.Cells["productOnlinekey"].Value = "";
                dgvRow.Cells["delete"].Value = "删除";
            }

            this.SortGridRowHeaderIndex(dgvShortTitle);
        }

        #endregion

        /// <summary>
        /// Numbers only visible rows, in order, in the sort column: rows visible, hidden, visible
        /// get "1", an unchanged value, and "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int sortIndex = 1;

            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].Cells["sort"].Value = sortIndex.ToString();
                    sortIndex++;
                }
            }
        }

        #region 控件事件

        /// <summary>
        /// A negative shop id shows a prompt and stops. Text equal to the placeholder counts as an
        /// empty search.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            if (shopId < 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择网店!", "操作提示");
                return;
            }
            string code = this.txtSearch.Text.Trim();
            // The placeholder is the text set by the designer and by BindShop; matching it means
            // nothing was typed.
            if (code == "名称/简称/商家编码")
            {
                code = "";
            }

            SearchOrder(shopId, code);
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored until BindShop has set flag, so binding the list does not trigger a query.
            if (flag)
            {
                int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                string code = this.txtSearch.Text.Trim();
                if (code == "名称/简称/商家编码")
                {
                    code = "";
                }

                SearchOrder(shopId, code);
            }
        }

        /// <summary>
        /// Reacts only to a left click on a real cell; header clicks carry index -1 and are
        /// ignored. A click on the delete link clears the short title and weight rather than
        /// removing the row: all short-name records with the row's outer code are blanked, the
        /// order product is updated with empty values, then the two grid cells are emptied. A row
        /// with no outer code does nothing.
        /// </summary>
        private void dgvShortTitle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0) return;

            if (this.dgvShortTitle.Columns[e.ColumnIndex].Name == "delete") //删除
            {
                string shortTitle = "";
                string weight = "";
                string productOnlinekey = Convert.ToString(this.dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value);
                string productName = Convert.ToString(this.dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value);
                string outercode = Convert.ToString(this.dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value);
                if (!string.IsNullOrEmpty(outercode))
                {
                    IList<Bill_itemShortName> items = Present.GetItemShortByCode(outercode);
                    if (items != null && items.Count > 0)
                    {
                        foreach (Bill_itemShortName item in items)
                        {
                            item.Itemshortname = shortTitle;
                            item.Weight = weight;
                            item.Modifytime = DateTime.Now;

                            Present.UpdateItemShort(item);
                        }
                    }

                    Bill_orderProduct cond = new Bill_orderProduct();
                    cond.Productname = productName;
                    cond.Outercode = outercode;                   
                    cond.Productonlinekey = productOnlinekey;
                    cond.Shorttitle = shortTitle;
                    cond.Weight = weight;

                    // Only this path passes true as the second argument; the edit path calls
                    // Update with cond alone.
                    this.Present.Update(cond, true);

                    this.dgvShortTitle.Rows[e.RowIndex].Cells["shortTitle"].Value = "";
                    this.dgvShortTitle.Rows[e.RowIndex].Cells["weight"].Value = "";
                }
            } 
        }

        /// <summary>
        /// Saves both current values of the row, not only the edited cell, so editing the weight
        /// also rewrites the short title. A null cell is saved as an empty string.
        /// </summary>
        private void dgvShortTitle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string shortTitle = this.dgvShortTitle.Rows[e.RowIndex].Cells["shortTitle"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["shortTitle"].Value.ToString();
            string weight = this.dgvShortTitle.Rows[e.RowIndex].Cells["weight"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["weight"].Value.ToString();
            string productOnlinekey = Convert.ToString(this.dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value);
            string productName = Convert.ToString(this.dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value);
            string outercode = Convert.ToString(this.dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value);

            // Every short-name record with this outer code is rewritten, whichever shop the row
            // belongs to. A row with no outer code rewrites none of them.
            IList<Bill_itemShortName> items = string.IsNullOrEmpty(outercode) ? null : Present.GetItemShortByCode(outercode);
            if (items != null && items.Count > 0)
            {
                foreach (Bill_itemShortName item in items)
                {
                    item.Itemshortname = shortTitle;
                    item.Weight = weight;
                    item.Modifytime = DateTime.Now;

                    Present.UpdateItemShort(item);
                }
            }

            // The order product is updated even when the outer code is empty, unlike the delete
            // path.
            Bill_orderProduct cond = new Bill_orderProduct();
            cond.Productname = productName;
            cond.Outercode = outercode;            
            cond.Productonlinekey = productOnlinekey;
            cond.Shorttitle = shortTitle;
            cond.Weight = weight;

            this.Present.Update(cond);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }       

        /// <summary>
        /// A click clears the box only while it still shows the placeholder; typed text is kept.
        /// </summary>
        private void txtSearch_MouseClick(object sender, MouseEventArgs e)
        {
            string code = this.txtSearch.Text.Trim();
            if (code == "名称/简称/商家编码")
            {
                this.txtSearch.Text = "";
            }
        }

        /// <summary>
        /// Enter runs the same path as the search button, shop check included; a key already marked
        /// handled is skipped.
        /// </summary>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }
            if (e.KeyChar == '\r')
            {
                this.btnSearch_Click(this, EventArgs.Empty);
            }
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // Copies the product name of the current row; with no current row nothing happens.
            if (this.dgvShortTitle.CurrentRow != null)
            {
                string productName = this.dgvShortTitle.CurrentRow.Cells["productName"].Value.ToString();
                Clipboard.SetText(productName);
            }
        }

        private void dgvShortTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click attaches the menu, and it stays attached for later clicks.
            if (e.Button == MouseButtons.Right)
            {
                dgvShortTitle.ContextMenuStrip = this.contextMenuOrderProduct;
            }
        }        

        /// <summary>
        /// Builds the shop id list from the selected id when it is positive, otherwise from every
        /// entry of _shopList. It downloads with the same field choice as SearchOrder, then
        /// refreshes from shopList[0] with no filter. Example: with the leading 0 entry selected
        /// and _shopList holding values 0, 3, 7, the list is [0, 3, 7] and the refresh searches
        /// shop 0.
        /// </summary>
        private void btnDownLoadAllGoods_Click(object sender, EventArgs e)
        {
            IList<int> shopList = new List<int>();
            if (DataConvert.ToInt(this.cmbShop.SelectedValue.ToString()) > 0)
            {
                shopList.Add(DataConvert.ToInt(this.cmbShop.SelectedValue.ToString()));
            }
            else
            {
                foreach (BeanWithImg item in this._shopList)
                {
                    shopList.Add(DataConvert.ToInt(item.Value));
                }
            }

            string field = string.Empty;
            bool isProperty = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PDD", "IsCoverProperty", "false"));
            if (isProperty)
            {
                //如果名称覆盖属性选项为是则根据商品属性来查询
                field = "ezg_sku";
            }
            else
            {
                //如果名称覆盖属性选项为否则根据商品名称来查询
                field = "ezg_name";
            }

            this.Present.DownloadItemList(shopList, field);

            SearchOrder(shopList[0], "");
        }

        /// <summary>
        /// The mode is saved before the search because SearchOrder reads it back from config; then
        /// the search runs with the current shop and filter.
        /// </summary>
        private void rdbByOrder_Click(object sender, EventArgs e)
        {
            this.rdbByOrder.Checked = true;
            this.rdbByItem.Checked = false;

            this.btnDownLoadAllGoods.Enabled = false;

            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "byorder");

            int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            string code = this.txtSearch.Text.Trim();
            if (code == "名称/简称/商家编码")
            {
                code = "";
            }

            SearchOrder(shopId, code);
        }

        /// <summary>
        /// Same as the by-order handler but saves "byitem". Because _isTurnPage is false, the
        /// search restarts at page 1 with fresh counts.
        /// </summary>
        private void rdbByItem_Click(object sender, EventArgs e)
        {
            this.rdbByOrder.Checked = false;
            this.rdbByItem.Checked = true;

            this.btnDownLoadAllGoods.Enabled = true;

            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "byitem");

            int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            string code = this.txtSearch.Text.Trim();
            if (code == "名称/简称/商家编码")
            {
                code = "";
            }

            SearchOrder(shopId, code);
        }

        #region 控制分页的事件

        /// <summary>
        /// Resets the counters to an empty state on page 1. Previous is always disabled since page
        /// 1 has none, while Next, Turn and the page box follow endable.
        /// </summary>
        public void InitPage(bool endable)
        {
            this.txtPage.Text = "";
            this.lblPageMessage.Text = "共0页,当前第0页,每页显示" + this._pageSize + "条订单,总共0条订单";
            this._orderCount = 0;
            this._pageCount = 0;
            this._pageNum = 1;
            this.lklNext.Enabled = endable;
            this.lklLast.Enabled = false;
            this.lklTurn.Enabled = endable;
            this.txtPage.Enabled = endable;
        }

        public void SetPageEnable(bool enable)
        {
            this.lklNext.Enabled = enable;
            this.lklLast.Enabled = enable;
            this.lklTurn.Enabled = enable;
            this.txtPage.Enabled = enable;
        }

        /// <summary>
        /// Hidden in by-order mode, where all rows are shown at once.
        /// </summary>
        public void SetPageVisible(bool visible)
        {
            this.lklNext.Visible = visible;
            this.lklLast.Visible = visible;
            this.lklTurn.Visible = visible;
            this.txtPage.Visible = visible;
            this.lblPageMessage.Visible = visible;
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lklLast_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Steps back one page only when counts are known and the page is above 1. _isTurnPage
            // keeps SearchOrder from resetting, and the message is rewritten afterwards. Example:
            // page 2 of 5 becomes page 1 and Previous is disabled.
            int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            string code = this.txtSearch.Text.Trim();
            if (code == "名称/简称/商家编码")
            {
                code = "";
            }

            if ((this._pageCount > 0) && (this._pageNum > 1))
            {
                this.lklNext.Enabled = true;
                this._pageNum = this._pageNum - 1;
                this._isTurnPage = true;
                SearchOrder(shopId, code);
                this.lblPageMessage.Text = "共" + this._pageCount + "页,当前第" + this._pageNum + "页,每页显示" + this._pageSize + "条订单,总共" + this._orderCount + "条订单";
                if (this._pageNum <= 1)
                {
                    this.lklLast.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lklNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            string code = this.txtSearch.Text.Trim();
            if (code == "名称/简称/商家编码")
            {
                code = "";
            }

            // Example: page 4 of 5 becomes page 5, and Next is then disabled because no later page
            // exists.
            if ((this._pageCount > 0) && (this._pageNum < this._pageCount))
            {
                this.lklLast.Enabled = true;
                this._pageNum = this._pageNum + 1;
                this._isTurnPage = true;
                SearchOrder(shopId, code);
                this.lblPageMessage.Text = "共" + this._pageCount + "页,当前第" + this._pageNum + "页,每页显示" + this._pageSize + "条订单,总共" + this._orderCount + "条订单";
                if (this._pageNum >= this._pageCount)
                {
                    this.lklNext.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lklTurn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Accepts an optional sign followed by digits and clamps the target: with 5 pages, "9"
            // goes to page 5, "-3" to page 1, and the current page number does nothing. The page
            // box is cleared after the jump.
            int shopId = DataConvert.ToInt(this.cmbShop.SelectedValue);
            string code = this.txtSearch.Text.Trim();
            if (code == "名称/简称/商家编码")
            {
                code = "";
            }

            string page = this.txtPage.Text.Trim();
            if (string.IsNullOrEmpty(page) || !System.Text.RegularExpressions.Regex.IsMatch(page, @"^[+-]?\d*$"))
            {
                return;
            }
            if (DataConvert.ToInt(page) == this._pageNum)
            {
                return;
            }
            if (DataConvert.ToInt(page) <= 1)
            {
                this._pageNum = 1;
                this.lklLast.Enabled = false;
                this.lklNext.Enabled = true;
            }
            else if (DataConvert.ToInt(page) >= this._pageCount)
            {
                this._pageNum = this._pageCount;
                this.lklNext.Enabled = false;
                this.lklLast.Enabled = true;
            }
            else
            {
                this._pageNum = DataConvert.ToInt(page);
                this.lklNext.Enabled = true;
                this.lklLast.Enabled = true;
            }
            this._isTurnPage = true;
            SearchOrder(shopId, code);
            this.lblPageMessage.Text = "共" + this._pageCount + "页,当前第" + this._pageNum + "页,每页显示" + this._pageSize + "条订单,总共" + this._orderCount + "条订单";

            this.txtPage.Text = "";
        }

        #endregion

        #endregion
    }
}
