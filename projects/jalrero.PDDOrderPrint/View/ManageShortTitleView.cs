/*
 * Shows and edits product short titles, weights and storage locations in one of three modes kept
 * in user config: "byorder", "byitem" and "bysku". BindShop fills the shop list and then runs
 * InitPage, SetControlValue, GetSearchValue and SearchOrder in that order. After that, the search
 * button, shop combo, mode radios and paging links each run SearchOrder again. SearchOrder reads
 * the mode through getType every time, fetches data from the presenter, and hands it to one of the
 * BindView overloads. Grid edits and delete clicks go through UpdateShortName, which builds an
 * entity from the row and passes Update as a delegate to ExcuteUseProgessBar.Excute.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Text.RegularExpressions;

namespace jalrero.PDDOrderPrint.View
{
    /// <summary>
    /// 商品简称管理
    /// </summary>
    public partial class ManageShortTitleView : XtraForm
    {
        /// <summary>
        /// Stays false until BindShop has assigned the combo's data source, so
        /// cmbShop_SelectedIndexChanged ignores the selection changes raised while binding.
        /// </summary>
        bool _shopBound = false;
        /// <summary>
        /// Page count as returned by the presenter's count call. SetPageEnable and SetPageTurnning
        /// use it to clamp and enable the paging links.
        /// </summary>
        int _pageCount;
        /// <summary>
        /// Current page number, starting at 1. Search, shop change and mode change reset it to 1;
        /// SetPageTurnning moves it within 1.._pageCount.
        /// </summary>
        int _pageNum;
        /// <summary>
        /// Total row count, filled through the out parameter of the presenter's count call and
        /// shown in lblPageMessage.
        /// </summary>
        int _orderCount;
        /// <summary>
        /// Rows per page. It is 0 until InitPage sets it to 100.
        /// </summary>
        int _pageSize;
        /// <summary>
        /// Search filter with the placeholder hint texts mapped to an empty string, filled by
        /// GetSearchValue.
        /// </summary>
        string _searchValue;

        /// <summary>
        /// The list given to BindShop. The "全部" entry is inserted into this same list object, so
        /// after a successful bind it holds that entry first, with Value "0".
        /// </summary>
        IList<Renrafen.CommonUtil.BeanWithImg> _shopList = new List<Renrafen.CommonUtil.BeanWithImg>();

        public ManageShortTitleView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// 控制器
        /// </summary>
        public IManageShortTitlePresenter Present { get; set; }
        
        /// <summary>
        /// Only a List&lt;BeanWithImg&gt; is bound. Any other IList is stored in _shopList, then
        /// the method returns with the combo left unbound. The caller's list itself gains the "全部"
        /// entry at index 0.
        /// </summary>
        public void BindShop(IList<Renrafen.CommonUtil.BeanWithImg> shopList)
        {
            _shopList = shopList;
            List<Renrafen.CommonUtil.BeanWithImg> imgshopList = shopList as List<Renrafen.CommonUtil.BeanWithImg>;
            if (imgshopList == null) return;

            this.cmbShop.DataSource = new List<Renrafen.CommonUtil.BeanWithImg>();
            imgshopList.Insert(0, new BeanWithImg() { Name = "全部", Value = "0" });
            this.cmbShop.DataSource = imgshopList;
            _shopBound = true;
            // Right after binding, the selection is the inserted "全部" entry, so shopId is 0. A
            // negative value stops the initial load.
            int shopId = Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShop.SelectedValue);
            if (shopId < 0) return;
            // InitPage must run before SearchOrder so that _pageSize is 100 and _pageNum is 1.
            // GetSearchValue(true) resets the search box to the placeholder for the current mode.
            // The first search uses an empty filter.
            InitPage();
            SetControlValue();
            GetSearchValue(true);
            SearchOrder(shopId, string.Empty);
        }

        /// <summary>
        /// Modes "byitem" and "bysku" load one page: a count call sets _pageCount and _orderCount,
        /// then a page call uses _pageNum and _pageSize. Any other mode value, including an unset
        /// "", loads order products without paging and hides the paging controls.
        /// </summary>
        private void SearchOrder(int shopId, string code)
        {
              string type = getType();
            if (type == "byitem" || type == "bysku")
            {
                SetPageVisible(true);
            
                // Only one of the two lists is filled. BindView checks the mode again to decide
                // which list to read.
                ItemShortNameType itemShortNameType = new ItemShortNameType();
                if (type == "byitem")
                {
                    _pageCount = Present.GetItemListCount(GetDownLoadType(),code, shopId, _pageSize, out _orderCount);  //获取总页数
                    itemShortNameType.list_itemShortName = Present.GetItemList(GetDownLoadType(),code, shopId, _pageNum, _pageSize);
                }
                else
                {
                    _pageCount = Present.GetSkuListCount(GetDownLoadType(), code, shopId, _pageSize, out _orderCount);  //获取总页数
                    itemShortNameType.list_skuShortName = Present.GetSkuList(GetDownLoadType(),code, shopId, _pageNum, _pageSize);
                }
              
                // Runs after the count call so the link states match the new _pageCount and
                // _pageNum.
                SetPageEnable();
                if (_pageCount > 0)
                {
                    // Example: count call returns 3 pages and 250 rows while _pageNum is 2, so the
                    // label reads 共3页,当前第2页,每页显示100条订单,总共250条订单.
                    lblPageMessage.Text = "共" + _pageCount.ToString() + "页" + ",当前第" + _pageNum.ToString() + "页" + ",每页显示" + _pageSize.ToString() + "条订单" + ",总共" + _orderCount.ToString() + "条订单";
                }
                else
                {
                    lblPageMessage.Text = "共0页,当前第0页" + ",每页显示" + _pageSize.ToString() + "条订单" + ",总共0条订单";
                }
                BindView(itemShortNameType);
            }
            else
            {
                SetPageVisible(false);
                Dictionary<string, string> dicShop;
                IList<Bill_orderProduct> billOrderProducts = Present.GetBillOrderProducts(shopId, code, out dicShop);
                BindView(billOrderProducts, dicShop);
            }

        }

        /// <summary>
        /// Returns without clearing the grid when either argument is null. Every product's
        /// Productonlinekey must be a key in dicShop, or the dictionary indexer throws. The shopId
        /// cell is left empty in this mode, so UpdateShortName later sends Shopid 0.
        /// </summary>
        public void BindView(IList<Bill_orderProduct> billOrderProducts, Dictionary<string, string> dicShop)
        {
            if (billOrderProducts == null) return;
            if (dicShop == null) return;
            this.dgvShortTitle.Rows.Clear();
            foreach (var orderProduct in billOrderProducts)
            {
                int rowIndex = this.dgvShortTitle.Rows.Add();
                DataGridViewRow row = this.dgvShortTitle.Rows[rowIndex];
                row.Cells["id"].Value = orderProduct.Id;
                row.Cells["sort"].Value = "";
                row.Cells["shop"].Value = dicShop[orderProduct.Productonlinekey];
                row.Cells["productName"].Value = orderProduct.Productname;
                row.Cells["shortTitle"].Value = orderProduct.Shorttitle;
                row.Cells["weight"].Value = orderProduct.Weight;
                row.Cells["outerCode"].Value = orderProduct.Outercode;
                row.Cells["productOnlinekey"].Value = orderProduct.Productonlinekey;
                row.Cells["delete"].Value = "删除";
            }
            // Row numbers are written only after all rows exist, because numbering counts visible
            // rows across the whole grid.
            SortGridRowHeaderIndex(dgvShortTitle);
        }

        /// <summary>
        /// The as-casts give null for IList implementations that are not List&lt;T&gt;. The method
        /// returns early only when both lists are null, and then fills rows from the list that
        /// matches the current mode.
        /// </summary>
        public void BindView(ItemShortNameType itemShortNameType)
        {
            List<Bill_itemShortName> item = itemShortNameType.list_itemShortName as List<Bill_itemShortName>;
            List<Bill_skuShortName> sku = itemShortNameType.list_skuShortName as List<Bill_skuShortName>;
            if (item == null && sku == null) return;  
            this.dgvShortTitle.Rows.Clear();
            string type = getType();
            if (type == "byitem")
            {   
                foreach (var itemShortName in item)
                {
                    // A shop id that ShopData cannot resolve shows a blank shop name instead of
                    // failing.
                    Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(itemShortName.Shopid);
                    int rowIndex = this.dgvShortTitle.Rows.Add();
                    DataGridViewRow row = this.dgvShortTitle.Rows[rowIndex];
                    row.Cells["id"].Value = itemShortName.Id;
                    row.Cells["sort"].Value = "";
                    row.Cells["shopId"].Value = itemShortName.Shopid;
                    if (shop == null)
                    {
                        row.Cells["shop"].Value = "";
                    }
                    else
                    {
                        row.Cells["shop"].Value = shop.Name;
                    }
                    row.Cells["productName"].Value = itemShortName.Itemname;
                    row.Cells["shortTitle"].Value = itemShortName.Itemshortname;
                    row.Cells["weight"].Value = itemShortName.Weight;
                    row.Cells["outerCode"].Value = itemShortName.Code;
                    // Blank in item mode, so the Onlinekey later sent for these rows is an empty
                    // string.
                    row.Cells["productOnlinekey"].Value = "";
                    row.Cells["delete"].Value = "删除";
                }
            }
            else if (type == "bysku")
            {
                foreach (var skuShortName in sku)
                {
                    Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(skuShortName.ShopId);
                    int rowIndex = this.dgvShortTitle.Rows.Add();
                    DataGridViewRow row = this.dgvShortTitle.Rows[rowIndex];
                    row.Cells["id"].Value = skuShortName.Id;
                    row.Cells["skuId"].Value = skuShortName.SkuId;
                    row.Cells["sort"].Value = "";
                    row.Cells["shopId"].Value = skuShortName.ShopId;
                    if (shop == null)
                    {
                        row.Cells["shop"].Value = "";
                    }
                    else
                    {
                        row.Cells["shop"].Value = shop.Name;
                    }
                    row.Cells["productName"].Value = skuShortName.Itemname;
                    // DataGridView looks up columns by name without regard to case, so
                    // "itemSpecName" and "skuId" reach the columns the designer named itemSpecName
                    // and skuid.
                    row.Cells["itemSpecName"].Value = skuShortName.ItemSpecName;
                    
                    row.Cells["shortTitle"].Value = skuShortName.ItemShortName;
                    row.Cells["weight"].Value = skuShortName.Weight;
                    row.Cells["location"].Value = skuShortName.Location;
                    row.Cells["outerCode"].Value = skuShortName.Code;
                    // Code fills outerCode, code and productOnlinekey. UpdateShortName reads
                    // productOnlinekey back as the sku entity's Code, so the id shown and the id
                    // sent are the same value.
                    row.Cells["code"].Value =  skuShortName.Code;
                    row.Cells["productOnlinekey"].Value = skuShortName.Code;
                    row.Cells["delete"].Value = "删除";
                }
            }
            SortGridRowHeaderIndex(dgvShortTitle);
        }
        /// <summary>
        /// 初始化页码设置
        /// </summary>
        public void InitPage()
        {
            // Page size is fixed here. The previous-page link starts disabled because the view
            // begins on page 1.
            _pageSize = 100;
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            txtPage.Text = "";
            lblPageMessage.Text = "共0页" + ",当前第0页" + ",每页显示" + _pageSize.ToString() + "条订单" + ",总共0条订单";
            lklNext.Enabled = true;
            lklLast.Enabled = false;
            lklTurn.Enabled = true;
            txtPage.Enabled = true;
        }

        /// <summary>
        /// 获取简称设置类型
        /// </summary>
        /// <returns></returns>
        public string getType()
        {
            // Returns the stored mode string, or "" when none is stored. Callers treat "" like
            // "byorder".
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "");
        }

        /// <summary>
        /// 获取按规格设置简称时是否是根据skuId匹配
        /// </summary>
        /// <returns></returns>
        public string GetDownLoadOrderType()
        {
            // Holds "true" or "false", written by SetControlValue and by the checkbox handler.
            // UpdateShortName compares it with the mode before saving.
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "");

        }
        /// <summary>
        /// 获取下载类型
        /// </summary>
        /// <returns></returns>
        public string GetDownLoadType()
        {
            // The key is chosen from the mode and the IsCoverProperty flag. Example: mode "byitem"
            // with IsCoverProperty "true" gives "lorraro_sku", while mode "bysku" always gives
            // "lorraro_productSku".
            string type = getType();
            string onlinKey = string.Empty;
            bool isCoverProperty = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PDD", "IsCoverProperty", "false"));

            if (type == "bysku")
                onlinKey = "lorraro_productSku";
            else
            {
                if (isCoverProperty)
                    onlinKey = "lorraro_sku";
                else
                    onlinKey = "lorraro_name";
            }
            return onlinKey;
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        public void GetSearchValue(bool firstFlag)
        {
            // The box text is captured before it may be replaced, and either placeholder counts as
            // no filter. Example: switching from byitem to bysku while the box still shows
            // 名称/简称/商家编码 gives _searchValue "" and swaps the box to the sku placeholder. With
            // firstFlag true the placeholder is shown, but the old text was already captured.
            _searchValue = txtSearch.Text;
            if (getType() == "bysku")
            {
                txtSearch.Text = firstFlag ? "名称/简称/商品id" : txtSearch.Text;
                if (_searchValue == "名称/简称/商品id")
                    _searchValue = "";
                else if (_searchValue == "名称/简称/商家编码")
                {
                    _searchValue = "";
                    txtSearch.Text = "名称/简称/商品id";
                }
            }
            else
            {
                txtSearch.Text = firstFlag ? "名称/简称/商家编码" : txtSearch.Text;
                if (_searchValue == "名称/简称/商家编码")
                    _searchValue = "";
                else if (_searchValue == "名称/简称/商品id")
                {
                    _searchValue = "";
                    txtSearch.Text = "名称/简称/商家编码";
                }
            }
        }

        /// <summary>
        /// 设置控件值
        /// </summary>
        /// <returns></returns>
        public void SetControlValue()
        {
            // In "bysku" mode the download-by-skuId option and its config are forced to "true". In
            // every other mode they are forced to "false", which keeps the mode and the option in
            // the pairing UpdateShortName requires. Setting Checked also raises
            // chkDownloadBySkuId_CheckedChanged, which writes the same value again.
            string type = getType();
            if (type == "bysku")
            {
                rdbByOrder.Checked = false;
                rdbByItem.Checked = false;
                rbdBySku.Checked = true;
                this.btnDownLoadAllGoods.Enabled = true;
                chkDownloadBySkuId.Checked = true;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "true");
            
                //以商品ID匹配
                dgvShortTitle.Columns["outerCode"].Visible = false;
                dgvShortTitle.Columns["code"].Visible = true;
                dgvShortTitle.Columns["skuid"].Visible = true;
                dgvShortTitle.Columns["itemSpecName"].Visible = true;
                dgvShortTitle.Columns["location"].Visible = true; 
                // Returns early because the radios and the download button are already set for sku
                // mode. The code below only sorts out the two other modes.
                return;
            }
            else
            {
                chkDownloadBySkuId.Checked = false;
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "false");
                //以商家编码匹配
                dgvShortTitle.Columns["outerCode"].Visible = true;

                // Outside sku mode, matching is by merchant code, so the sku-only columns are
                // hidden.
                dgvShortTitle.Columns["code"].Visible = false;
                dgvShortTitle.Columns["skuid"].Visible = false;
                dgvShortTitle.Columns["itemSpecName"].Visible = false;
                dgvShortTitle.Columns["location"].Visible = false;

              
            }
            // Any mode other than "byitem" checks the order radio and disables product download,
            // including an unset mode.
            if (type == "byitem")
            {
                rdbByOrder.Checked = false;
                rdbByItem.Checked = true;
                rbdBySku.Checked = false;
                this.btnDownLoadAllGoods.Enabled = true;
            }
            else
            {
                rdbByOrder.Checked = true;
                rdbByItem.Checked = false;
                rbdBySku.Checked = false;
                this.btnDownLoadAllGoods.Enabled = false;
            }
           
        }

        #region 事件处理

        //复制商品名称
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            if (this.dgvShortTitle.CurrentRow != null)
            {
                // Copies the product name of the current row, which is not necessarily the row
                // under the mouse.
                Clipboard.SetText(this.dgvShortTitle.CurrentRow.Cells["productName"].Value.ToString());
            }
        }

        private void dgvShortTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu is attached on the first right-button press and stays attached
                // afterwards.
                dgvShortTitle.ContextMenuStrip = contextMenuOrderProduct;
            }
        }

        private void txtSearch_MouseClick(object sender, MouseEventArgs e)
        {
            // Clears either placeholder on click so the user starts typing in an empty box.
            if (txtSearch.Text == "名称/简称/商家编码" || txtSearch.Text == "名称/简称/商品id")
            {
                txtSearch.Text = "";
            }
        }
        //使用回车查询
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box does the same as clicking the search button.
            if (!e.Handled && e.KeyChar == '\r')
            {
                this.btnSearch_Click(this, EventArgs.Empty);
            }
        }
        #endregion

        //查询
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // With false, the typed text stays in the box. The filter is read before the shop
            // check, so it is kept even when the search is refused.
            GetSearchValue(false);
            int shopId = Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShop.SelectedValue);
            if (shopId < 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择网店!", "操作提示");
                return;
            }
            // A new filter always starts at the first page.
            _pageNum = 1;
            SearchOrder(shopId, _searchValue);
        }

        //网店下拉列表选择事件  
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike btnSearch_Click, this handler does not reject a negative shop id. It passes
            // the id straight to SearchOrder.
            if (_shopBound)
            {
                _pageNum = 1;
                GetSearchValue(false);
                int shopId = Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShop.SelectedValue);
                SearchOrder(shopId, _searchValue);
            }
        }

        private void chkDownloadBySkuId_CheckedChanged(object sender, EventArgs e)
        {
            // Only the config value changes here. UpdateShortName compares it with the mode on the
            // next edit.
            if (chkDownloadBySkuId.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "false");
            }
        }




        #region 页面事件处理

        //关闭按钮处理
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //下载全部商品
        private void btnDownLoadAllGoods_Click(object sender, EventArgs e)
        {


            IList<int> shopList = new List<int>();

            // A positive id downloads one shop. Otherwise every entry in _shopList is downloaded,
            // including the inserted "全部" entry with value 0.
            if (Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShop.SelectedValue.ToString()) > 0)
            {
                //下载单个网店的商品
                shopList.Add(Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShop.SelectedValue.ToString()));
            }
            else
            {
                //下载全部网店的商品
                foreach (Renrafen.CommonUtil.BeanWithImg shop in _shopList)
                {
                    shopList.Add(Renrafen.CommonUtil.DataConvert.ToInt(shop.Value));
                }
            }
            Present.DownloadItemList(shopList, GetDownLoadType());
            // The grid is refreshed with an empty filter at the current _pageNum. In the all-shops
            // case shopList[0] is the inserted 0 entry, so the grid shows all shops.
            SearchOrder(shopList[0], string.Empty);

        }
        #endregion
        #region GridView设置
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {

            // Numbers only visible rows, counting up from 1. Example: with the middle of three
            // rows hidden, the rows read 1, blank, 2, and the hidden row keeps the blank set by
            // BindView.
            int index = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                    index++;
                }
            }
        }

        private void dgvShortTitle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks on real cells count. Header clicks give a row or column index of -1
            // and are ignored.
            if (e.Button != MouseButtons.Left)
                return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (this.dgvShortTitle.Columns[e.ColumnIndex].Name == "delete")
            {
                UpdateShortName(sender, e, true);
            }

        }

        private void dgvShortTitle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Runs after every finished cell edit. Only the shortTitle, weight and location values
            // are read from the edited cell, and the other two of these fields are sent empty.
            UpdateShortName(sender, e, false);
        }

        public void UpdateShortName(object sender, object obj, bool del)
        {
            DataGridView dgvGrid = sender as DataGridView;
            string type = getType();
            string downloadType = GetDownLoadOrderType();
            // The mode and the download-by-skuId option must agree: "bysku" needs "true", and the
            // other modes need anything but "true". On a mismatch nothing is saved, although the
            // grid keeps the edited text.
            if (type == "bysku" && downloadType != "true")
            {
                XtraMessageBox.Show("当前未选择“下载订单时根据skuId匹配简称”，如需根据商品规格(skuId)设置简称，请先勾选“下载订单时根据skuId匹配简称”的选项，再进行设置", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (type != "bysku" && downloadType == "true")
            {
                XtraMessageBox.Show("当前已选择“下载订单时根据skuId匹配简称”，如需根据订单或者商品设置简称，请先把“下载订单时根据skuId匹配简称”的选项去掉，再进行设置", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            try
            {
                object shortName;
                string id = string.Empty;
                string shopId = string.Empty;
                string skuId = string.Empty;
                string itemShortName = string.Empty;
                string weight = string.Empty;
                string location = string.Empty;
                string outerCode = string.Empty;
                string onlinekey = string.Empty;
                string itemname = string.Empty;
                string itemSpecName = string.Empty;
                // Delete reads the identifying cells of the clicked row and blanks its shortTitle,
                // weight and location cells. The entity then carries empty values for all three,
                // and del is true.
                if (del)
                {
                    DataGridViewCellMouseEventArgs cellMouse = obj as DataGridViewCellMouseEventArgs;
                    
                    if (this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["id"].Value != null)
                    {
                        id = this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["id"].Value.ToString();
                    }
                    shopId = this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["shopId"].Value == null ? "" : this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["shopId"].Value.ToString();
                    outerCode = this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["outerCode"].Value == null ? "" : this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["outerCode"].Value.ToString();
                    onlinekey = this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["productOnlinekey"].Value == null ? "" : this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["productOnlinekey"].Value.ToString();
                    skuId = this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["skuId"].Value == null ? "" : this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["skuId"].Value.ToString();
                    itemname = this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["productName"].Value == null ? "" : this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["productName"].Value.ToString();
                    itemSpecName = this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["itemSpecName"].Value == null ? "" : this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["itemSpecName"].Value.ToString();
                    this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["shortTitle"].Value = "";
                    this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["weight"].Value = "";
                    this.dgvShortTitle.Rows[cellMouse.RowIndex].Cells["location"].Value = "";
                }
                else
                {
                    DataGridViewCellEventArgs cell = obj as DataGridViewCellEventArgs;


                    // Only the column that was edited supplies a value. Example: editing weight
                    // sends that weight with an empty short title and an empty location.
                    if (dgvGrid.Columns[cell.ColumnIndex].Name == "shortTitle")
                    {
                        itemShortName = DataConvert.ToString(dgvGrid[cell.ColumnIndex, cell.RowIndex].Value);
                    }
                    else if (dgvGrid.Columns[cell.ColumnIndex].Name == "weight")
                    {
                        weight = DataConvert.ToString(dgvGrid[cell.ColumnIndex, cell.RowIndex].Value);
                        // An empty weight is allowed. Any other value must pass Validator.Numeric
                        // and must not be "0", or the save stops with a message.
                        if (!string.IsNullOrEmpty(weight))
                        {
                            if (!Validator.Numeric(weight) || weight == "0")
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("重量必须为数字且大于0，请重新输入", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }

                        }

                    }
                    else if (dgvGrid.Columns[cell.ColumnIndex].Name == "location")
                    {
                        location = DataConvert.ToString(dgvGrid[cell.ColumnIndex, cell.RowIndex].Value);
                    }
                    if (this.dgvShortTitle.Rows[cell.RowIndex].Cells["id"].Value != null)
                    {
                        id = this.dgvShortTitle.Rows[cell.RowIndex].Cells["id"].Value.ToString();
                    }
                    shopId = this.dgvShortTitle.Rows[cell.RowIndex].Cells["shopId"].Value == null ? "" : this.dgvShortTitle.Rows[cell.RowIndex].Cells["shopId"].Value.ToString();
                    outerCode = this.dgvShortTitle.Rows[cell.RowIndex].Cells["outerCode"].Value == null ? "" : this.dgvShortTitle.Rows[cell.RowIndex].Cells["outerCode"].Value.ToString();
                    onlinekey = this.dgvShortTitle.Rows[cell.RowIndex].Cells["productOnlinekey"].Value == null ? "" : this.dgvShortTitle.Rows[cell.RowIndex].Cells["productOnlinekey"].Value.ToString();
                    skuId = this.dgvShortTitle.Rows[cell.RowIndex].Cells["skuId"].Value == null ? "" : this.dgvShortTitle.Rows[cell.RowIndex].Cells["skuId"].Value.ToString();
                    itemname = this.dgvShortTitle.Rows[cell.RowIndex].Cells["productName"].Value == null ? "" : this.dgvShortTitle.Rows[cell.RowIndex].Cells["productName"].Value.ToString();
                    itemSpecName = this.dgvShortTitle.Rows[cell.RowIndex].Cells["itemSpecName"].Value == null ? "" : this.dgvShortTitle.Rows[cell.RowIndex].Cells["itemSpecName"].Value.ToString();
                }

                // Sku rows use productOnlinekey as Code together with the fixed OnlineKey
                // "lorraro_productSku". Item rows use outerCode as Code and productOnlinekey as
                // Onlinekey. An empty shopId becomes 0 in both cases.
                if (type == "bysku")
                {
                    shortName = new Bill_skuShortName()   
                    {
                        ShopId = string.IsNullOrEmpty(shopId) ? 0 : DataConvert.ToInt(shopId),
                        Code = onlinekey,
                        SkuId = skuId,
                        OnlineKey = "lorraro_productSku",
                        Itemname = itemname,
                        ItemSpecName = itemSpecName,
                        ItemShortName = itemShortName,
                        Weight = weight,
                        Location = location
                    };
                }
                else
                {
                    shortName = new Bill_itemShortName() { Itemname = itemname, Itemshortname = itemShortName, Code = outerCode, Onlinekey = onlinekey, Shopid = string.IsNullOrEmpty(shopId) ? 0 : DataConvert.ToInt(shopId), Weight = weight };
                }
               

                // The Excute result is converted to bool, and false (Update caught an exception)
                // shows the failure message. Exceptions thrown while building the entity are only
                // logged.
                if (!DataConvert.ToBoolean(ExcuteUseProgessBar.Excute("修改商品简称", new ExcuteDelegate(Update), new object[] { type, shortName, del })))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("修改失败", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (System.Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("修改失败，原因：" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The array must hold the mode, the entity and the delete flag in that order, as built by
        /// UpdateShortName. The mode selects the sku or the item presenter call, and true means the
        /// call returned without throwing.
        /// </summary>
        public object Update(params object[] parms)
        {
            try
            {
                string type = parms[0] as string;
                bool del = DataConvert.ToBoolean(parms[2]);
                if (type == "bysku")
                {
                    Bill_skuShortName bill_skuShortName = parms[1] as Bill_skuShortName;
                    Present.UpdateBySku(bill_skuShortName, del);
                }
                else
                {
                    Bill_itemShortName bill_itemShortName = parms[1] as Bill_itemShortName;
                    Present.Update(bill_itemShortName, del);
                }
              
                return true;
            }
            catch (System.Exception ex)
            {
                 Renrafen.CommonUtil.Log.WriteLog("修改失败，原因：" + ex.Message.ToString());
                return false;
            }
          
        }
        #endregion
        //根据订单设置商品简称
        private void rdbByOrder_Click(object sender, EventArgs e)
        {
            // The mode is stored first because SetControlValue, GetSearchValue and SearchOrder all
            // read it back through getType.
            _pageNum = 1;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "byorder");
            SetControlValue();
            GetSearchValue(false);
            int shopId = Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }
        //根据商品设置商品简称
        private void rdbByItem_Click(object sender, EventArgs e)
        {
            _pageNum = 1;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "byitem");
            SetControlValue();
            GetSearchValue(false);
            int shopId = Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }

        private void rbdBySku_Click(object sender, EventArgs e)
        {
            _pageNum = 1;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "bysku");
            SetControlValue();
            GetSearchValue(false);
            int shopId = Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }
        /// <summary>
        /// 分页显示状态设置
        /// </summary>
        public void SetPageEnable()
        {
            // Example with _pageCount 3: page 1 disables only previous, page 2 enables all, page 3
            // disables next. With 0 or 1 pages every paging control is disabled.
            if (_pageCount <= 1)
            {
                lklLast.Enabled = false;
                lklNext.Enabled = false;
                lklTurn.Enabled = false;
                txtPage.Enabled = false;
                return;
            }
            if (_pageNum <= 1)
            {
                lklLast.Enabled = false;
                lklNext.Enabled = true;
                lklTurn.Enabled = true;
                txtPage.Enabled = true;
                return;
            }
            if (_pageNum < _pageCount)
            {
                lklLast.Enabled = true;
                lklNext.Enabled = true;
                lklTurn.Enabled = true;
                txtPage.Enabled = true;
                return;
            }
            if (_pageNum >= _pageCount)
            {
                lklLast.Enabled = true;
                lklNext.Enabled = false;
                lklTurn.Enabled = true;
                txtPage.Enabled = true;
                return;
            }


        }

        /// <summary>
        /// Hidden in order mode, because order products are loaded without paging.
        /// </summary>
        public void SetPageVisible(bool visible)
        {
            lklNext.Visible = visible;
            lklLast.Visible = visible;
            lklTurn.Visible = visible;
            txtPage.Visible = visible;
            lblPageMessage.Visible = visible;
        }
        /// <summary>
        /// 分页点击设置
        /// </summary>
        /// <param name="turnPageType"></param>
        public void SetPageTurnning(string turnPageType)
        {
            //分页操作
            GetSearchValue(false);
            int shopId = Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShop.SelectedValue);
            // Nothing happens when there are no pages. Previous and next never move outside
            // 1.._pageCount, but they still reload at a boundary.
            if (_pageCount <= 0) return;
            //上一页操作
            if (turnPageType == "last")
            {
                if (_pageNum > 1)
                {
                    _pageNum--;
                }

            }
            else if (turnPageType == "next")//下一页操作
            {
                if (_pageNum < _pageCount)
                {
                    _pageNum++;
                }
            }
            else//输入跳转操作
            {
                //输入跳转页
                string text = txtPage.Text.Trim();
                if (string.IsNullOrEmpty(text)) return;
                // The jump text must be an optional sign followed by digits, and a value equal to
                // the current page does nothing. Example: with 5 pages, "9" goes to page 5 and
                // "-2" to page 1.
                if (!Regex.IsMatch(text, @"^[+-]?\d*$")) return;
                if (DataConvert.ToInt(text) == _pageNum) return;
                if (DataConvert.ToInt(text) <= 1)
                {
                    _pageNum = 1;
                }
                else if (DataConvert.ToInt(text) >= _pageCount)
                {
                    _pageNum = _pageCount;
                }
                else
                {
                    _pageNum = DataConvert.ToInt(text);
                }
                // The jump box is cleared only after a jump, so the next jump does not reuse the
                // old number.
                txtPage.Text = "";
            }
            // Reloads with the shop and filter as they are now, not as they were when the page was
            // first loaded.
            SearchOrder(shopId, _searchValue);
        }

        //上一页
        private void lklLast_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetPageTurnning("last");
        }
        //下一页
        private void lklNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetPageTurnning("next");
        }
        //跳转
        private void lklTurn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetPageTurnning("skip");
        }

        /// <summary>
        /// Carries one page of results. SearchOrder fills only the list that matches the current
        /// mode and leaves the other null.
        /// </summary>
        public class ItemShortNameType {
            public IList<Bill_itemShortName> list_itemShortName;
            public IList<Bill_skuShortName> list_skuShortName;
        }

    }
}
