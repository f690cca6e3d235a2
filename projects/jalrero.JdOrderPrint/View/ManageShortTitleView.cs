/*
 * A form for browsing, editing and clearing product short titles and weights, one shop or all
 * shops at a time. It works in one of three modes kept in user config ("byorder", "byitem",
 * "bysku"), and that config is re-read on every call, so a radio click takes effect at once. The
 * caller sets Present and then calls BindShop, which fills the shop list and runs the first
 * search. SearchOrder picks the presenter query for the current mode and fills the grid through
 * one of the two BindView overloads. Grid edits and delete clicks pass through UpdateShortName,
 * which builds an entity and hands it to Update inside a progress-bar call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using Renrafen.CommonUtil;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.JdOrderPrint.Common;
using System.Collections;

namespace jalrero.JdOrderPrint.View
{
    public partial class ManageShortTitleView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays false until BindShop has bound the shop combo. This keeps the SelectedIndexChanged
        /// events raised during binding from starting a search; BindShop runs its own search
        /// afterwards.
        /// </summary>
        private bool flag;

        public ManageShortTitleView()
        {
            // The icon is set before InitializeComponent, so the designer code does not replace
            // it.
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// Set by the caller before BindShop, because BindShop already queries through it. Every
        /// search, update and download uses it.
        /// </summary>
        public IManageShortTitlePresenter Present { get; set; }

        /// <summary>
        /// After BindShop this points to the same list that was bound to the combo, so it also
        /// holds the inserted "全部" entry with value "0".
        /// </summary>
        IList<BeanWithImg> _shopList = new List<BeanWithImg>();
        /// <summary>
        /// Paging state is used only in the item and sku modes. _pageCount and _orderCount come
        /// from the presenter's count calls; _pageNum is 1-based; _pageSize is 0 until InitPage
        /// sets it to 100.
        /// </summary>
        int _pageCount = 0;
        int _pageNum = 0;
        int _orderCount = 0;
        int _pageSize = 0;
        /// <summary>
        /// The text actually searched for. GetSearchValue sets it to "" while the box still shows a
        /// placeholder.
        /// </summary>
        string _searchValue = "";
        
        #region 初始化操作
        //简称管理页面加载
        public void InitPage()
        {
            // Resets paging to page 1 of an empty result before any query runs. "Previous" is
            // disabled and the other page controls stay enabled until SetPageEnable sees real
            // counts.
            _pageSize = 100;
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            txtPage.Text = "";
            lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
            lklNext.Enabled = true;
            lklLast.Enabled = false;
            lklTurn.Enabled = true;
            txtPage.Enabled = true;
            // Setting Checked raises chkDownloadBySkuId_CheckedChanged, which writes the same
            // value back to config. Any stored value other than "true", including an unset "",
            // leaves the box unchecked.
            if (GetDownLoadOrderType() == "true")
            {
                chkDownloadBySkuId.Checked = true;
            }
            else
            {
                chkDownloadBySkuId.Checked = false;
            }
        }

        /// <summary>
        /// 绑定下拉框网店信息
        /// </summary>
        /// <param name="shopList"></param>
        public void BindShop(IList<BeanWithImg> shopList)
        {
            // The bound list and _shopList share one reference. The Insert below therefore adds
            // "全部" to the caller's list as well as to _shopList.
            _shopList = shopList;
            txtSearch.Text = "名称/简称/商家编码";
            // Only a List<BeanWithImg> is bound. Any other IList implementation gives null here,
            // and the method does nothing more.
            var _bindDataList = shopList as List<BeanWithImg>;
            if (_bindDataList != null)
            {
                // The combo is cleared with an empty list first, so the "全部" insertion is not made
                // into a list the combo is still bound to.
                cmbShop.DataSource = new List<BeanWithImg>();
                _bindDataList.Insert(0, new BeanWithImg
                {
                    Name = "全部",
                    Value = "0"
                });
                cmbShop.DataSource = _bindDataList;
                // The flag is raised only after binding, so the index changes caused by binding
                // did not search; the search below is the first one.
                flag = true;
                int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                // The first entry is "全部" with Value "0", so shopId is normally 0, which stands
                // for all shops.
                if (shopId < 0)
                {
                    return;
                }
                // Order matters: paging is reset, the radios and columns are made to match the
                // stored mode, the placeholder is applied (firstFlag true), and only then does the
                // search run.
                InitPage();
                SetControlValue();
                GetSearchValue(true);
                SearchOrder(shopId, "");
            }
        }

        /// <summary>
        /// 绑定数据，展示到页面上
        /// </summary>
        /// <param name="billOrderProducts">订单商品集合</param>
        public void BindView(IList<Bill_orderProduct> billOrderProducts, Dictionary<string, string> dicShop)
        {
            // Order mode: a null product list or a null shop map leaves the grid as it was.
            if (billOrderProducts == null)
            {
                return;
            }

            if (dicShop == null)
            {
                return;
            }

            // Rows are rebuilt from scratch. The shopId, skuId, itemSpecName and code cells stay
            // empty in this mode, so an edit here sends shop id 0 to UpdateShortName.
            dgvShortTitle.Rows.Clear();

            foreach (var item in billOrderProducts)
            {
                int rowIndex = dgvShortTitle.Rows.Add();
                DataGridViewRow dataGirdViewRow = dgvShortTitle.Rows[rowIndex];
                dataGirdViewRow.Cells["id"].Value = item.Id;
                dataGirdViewRow.Cells["sort"].Value = "";
                // The shop name is looked up by the product's online key, so dicShop is expected
                // to hold a key for every product returned.
                dataGirdViewRow.Cells["shop"].Value = dicShop[item.Productonlinekey];
                dataGirdViewRow.Cells["productName"].Value = item.Productname;
                dataGirdViewRow.Cells["shortTitle"].Value = item.Shorttitle;
                dataGirdViewRow.Cells["weight"].Value = item.Weight;
                dataGirdViewRow.Cells["outerCode"].Value = item.Outercode;
                dataGirdViewRow.Cells["productOnlinekey"].Value = item.Productonlinekey;
                // The link text puts a "删除" button on every row; dgvShortTitle_CellMouseDown acts
                // on clicks in this column.
                dataGirdViewRow.Cells["delete"].Value = "删除";
            }
            //页面索引重排序
            this.SortGridRowHeaderIndex(dgvShortTitle);
        }
        /// <summary>
        /// Item and sku modes. Which list is read depends on the stored mode, not on which list is
        /// filled; the method returns early only when both are null.
        /// </summary>
        public void BindView(ItemShortNameType itemShortNameType)
        {
            IList<Bill_itemShortName> list_itemShortName = itemShortNameType.list_itemShortName as List<Bill_itemShortName>;
            IList<Bill_skuShortName> list_skuShortName = itemShortNameType.list_skuShortName as List<Bill_skuShortName>;
            // Both lists are cast with "as List<...>", so a non-List IList counts as null here.
            if (list_itemShortName == null && list_skuShortName == null)
            {
                return;
            }

            // The grid is cleared only after the null check, so a result with both lists null
            // keeps the old rows visible.
            dgvShortTitle.Rows.Clear();
            
            string type = this.getType();
            if (type == "byitem")
            {
                foreach (var item in list_itemShortName)
                {
                    // A shop id that has no shop record gives an empty shop-name cell instead of
                    // failing.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(item.Shopid);
                    int rowIndex = dgvShortTitle.Rows.Add();
                    DataGridViewRow dataGirdViewRow = dgvShortTitle.Rows[rowIndex];
                    dataGirdViewRow.Cells["id"].Value = item.Id;
                    dataGirdViewRow.Cells["sort"].Value = "";
                    dataGirdViewRow.Cells["shopId"].Value = item.Shopid;
                    if (shop == null)
                    {
                        dataGirdViewRow.Cells["shop"].Value = "";
                    }
                    else
                    {
                        dataGirdViewRow.Cells["shop"].Value = shop.Name;
                    }
                    dataGirdViewRow.Cells["productName"].Value = item.Itemname;
                    dataGirdViewRow.Cells["shortTitle"].Value = item.Itemshortname;
                    dataGirdViewRow.Cells["weight"].Value = item.Weight;
                    dataGirdViewRow.Cells["outerCode"].Value = item.Code;
                    // Item rows carry no online key, skuId or spec name. UpdateShortName then
                    // reads these as "" and builds a Bill_itemShortName with an empty Onlinekey.
                    dataGirdViewRow.Cells["productOnlinekey"].Value = "";
                    dataGirdViewRow.Cells["delete"].Value = "删除";
                }
            }
            else if (type == "bysku")
            {
                foreach (var item in list_skuShortName)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(item.ShopId);
                    int rowIndex = dgvShortTitle.Rows.Add();
                    DataGridViewRow dataGirdViewRow = dgvShortTitle.Rows[rowIndex];
                    dataGirdViewRow.Cells["id"].Value = item.Id;
                    // Sku rows keep the skuId and the shop id in hidden or sku-only columns, so
                    // UpdateShortName can rebuild the key of the record later.
                    dataGirdViewRow.Cells["skuId"].Value = item.SkuId;
                    dataGirdViewRow.Cells["sort"].Value = "";
                    dataGirdViewRow.Cells["shopId"].Value = item.ShopId;
                    if (shop == null)
                    {
                        dataGirdViewRow.Cells["shop"].Value = "";
                    }
                    else
                    {
                        dataGirdViewRow.Cells["shop"].Value = shop.Name;
                    }
                    dataGirdViewRow.Cells["productName"].Value = item.Itemname;
                    // Cells are looked up by the column's Name ("itemSpecName"), not by the
                    // designer field name ItemSpecName.
                    dataGirdViewRow.Cells["itemSpecName"].Value = item.ItemSpecName;
                    dataGirdViewRow.Cells["shortTitle"].Value = item.ItemShortName;
                    dataGirdViewRow.Cells["weight"].Value = item.Weight;
                    dataGirdViewRow.Cells["outerCode"].Value = item.Code;
                    // The same value goes into outerCode and code. Only one of the two columns is
                    // visible in sku mode, but UpdateShortName reads outerCode.
                    dataGirdViewRow.Cells["code"].Value = item.Code;
                    dataGirdViewRow.Cells["productOnlinekey"].Value = item.OnlineKey;
                    dataGirdViewRow.Cells["delete"].Value = "删除";
                }
            }
            //页面索引重排序
            this.SortGridRowHeaderIndex(dgvShortTitle);
        }

        /// <summary>
        /// Writes 1-based serial numbers into the "sort" column of visible rows only. For rows
        /// visible, hidden, visible the result is "1", unchanged, "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int sort = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].Cells["sort"].Value = sort.ToString();
                    sort++;
                }
            }

        }
        #endregion

        #region 事件
        //点击查询按钮，查询简称管理中对应的数据信息
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Reads the search text before the shop check. Unlike the combo handler, this path
            // rejects a negative shop id with a message.
            GetSearchValue(false);
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            if (shopId < 0)
            {
                XtraMessageBox.Show("请选择网店!", "操作提示");
                return;
            }
            // A new search always starts again at page 1.
            _pageNum = 1;
            SearchOrder(shopId, _searchValue);
        }

        //选中一家网店查询出订单信息
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored until BindShop has finished binding. After that, every change of shop
            // searches again from page 1 with the current text.
            if (flag)
            {
                _pageNum = 1;
                GetSearchValue(false);
                int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                SearchOrder(shopId, _searchValue);
            }
            
        }

        //单元格点击删除时触发的事件
        private void dgvShortTitle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report index -1, so only a left click on a real data cell in the delete
            // column counts as a delete.
            if ((e.Button == MouseButtons.Left) && (e.RowIndex > -1) && (e.ColumnIndex > -1))
            {
                if (dgvShortTitle.Columns[e.ColumnIndex].Name == "delete")
                {
                    UpdateShortName(sender, e, true);
                }
            }
        }

        //编辑完成更新商品简称
        private void dgvShortTitle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Fires for an edit in any column. UpdateShortName looks at the column name to decide
            // what was changed.
            UpdateShortName(sender, e, false);
        }

        /// <summary>
        /// 处理修改和删除事件
        /// </summary>
        /// <param name="sender">DataGridView</param>
        /// <param name="obj">事件类型</param>
        /// <param name="del">是否为删除</param>
        public void UpdateShortName(object sender, object obj, bool del)
        {
            // This local copy of the grid is used only for column lookups; the row values below
            // are read through the form's field.
            DataGridView dgvShortTitle = sender as DataGridView;
            string type = this.getType();
            string download = this.GetDownLoadOrderType();
            // The mode and the "match by skuId when downloading" option must agree. Sku mode needs
            // the option set to "true"; the other two modes need it not set to "true". Otherwise a
            // hint is shown and nothing is saved.
            if (type == "bysku" && download != "true")
            {
                XtraMessageBox.Show("当前未选择“下载订单时根据skuId匹配简称”，如需根据商品规格(skuId)设置简称，请先勾选“下载订单时根据skuId匹配简称”的选项，再进行设置", "操作提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (type != "bysku" && download == "true")
            {
                XtraMessageBox.Show("当前已选择“下载订单时根据skuId匹配简称”，如需根据订单或者商品设置简称，请先把“下载订单时根据skuId匹配简称”的选项去掉，再进行设置", "操作提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                object entity;
                string id = string.Empty,
                    shopId = string.Empty,
                    shortName = string.Empty,
                    weight = string.Empty,
                    outercode = string.Empty,
                    productOnlinekey = string.Empty,
                    skuId=string.Empty,
                    productName=string.Empty,
                    itemSpecName=string.Empty;
                // For a delete, shortName and weight stay "" and the row's short-title and weight
                // cells are cleared in the grid at once, before the save result is known.
                if (del)
                {
                    DataGridViewCellMouseEventArgs e = obj as DataGridViewCellMouseEventArgs;
                    id = this.dgvShortTitle.Rows[e.RowIndex].Cells["id"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["id"].Value.ToString();
                    shopId = this.dgvShortTitle.Rows[e.RowIndex].Cells["shopId"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["shopId"].Value.ToString();
                    outercode = this.dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value.ToString();
                    productOnlinekey = this.dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value.ToString();
                    skuId = this.dgvShortTitle.Rows[e.RowIndex].Cells["skuId"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["skuId"].Value.ToString();
                    productName = this.dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value.ToString();
                    itemSpecName = this.dgvShortTitle.Rows[e.RowIndex].Cells["itemSpecName"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["itemSpecName"].Value.ToString();
                    this.dgvShortTitle.Rows[e.RowIndex].Cells["shortTitle"].Value = "";
                    this.dgvShortTitle.Rows[e.RowIndex].Cells["weight"].Value = "";
                }
                else
                {
                    DataGridViewCellEventArgs e = obj as DataGridViewCellEventArgs;
                    // For an edit, only the edited field is taken from the cell. The other one of
                    // shortName and weight stays "". If neither column was edited, both stay ""
                    // and the row is still sent.
                    if (dgvShortTitle.Columns[e.ColumnIndex].Name == "shortTitle")
                    {
                        shortName = DataConvert.ToString(dgvShortTitle[e.ColumnIndex, e.RowIndex].Value);
                    }
                    else if (dgvShortTitle.Columns[e.ColumnIndex].Name == "weight")
                    {
                        weight = DataConvert.ToString(dgvShortTitle[e.ColumnIndex, e.RowIndex].Value);
                        // An empty weight skips validation and is sent as "". A non-empty value
                        // must pass Validator.Numeric and must not be the literal "0"; otherwise
                        // the method returns without saving.
                        if (!string.IsNullOrEmpty(weight))
                        {
                            if (!Validator.Numeric(weight) || weight == "0")
                            {
                                XtraMessageBox.Show("重量必须为数字且大于0，请重新输入", "操作提示",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                    id = this.dgvShortTitle.Rows[e.RowIndex].Cells["id"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["id"].Value.ToString();
                    shopId = this.dgvShortTitle.Rows[e.RowIndex].Cells["shopId"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["shopId"].Value.ToString();
                    outercode = this.dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value.ToString();
                    productOnlinekey = this.dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value.ToString();
                    skuId = this.dgvShortTitle.Rows[e.RowIndex].Cells["skuId"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["skuId"].Value.ToString();
                    productName = this.dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value.ToString();
                    itemSpecName = this.dgvShortTitle.Rows[e.RowIndex].Cells["itemSpecName"].Value == null ? "" : this.dgvShortTitle.Rows[e.RowIndex].Cells["itemSpecName"].Value.ToString();
                }
                // The entity type follows the mode. Sku entities get the fixed OnlineKey
                // "ezg_productSku" and item entities take the row's productOnlinekey. An empty
                // shop id becomes 0 in both.
                if (type == "bysku")
                {
                    entity = new Bill_skuShortName
                    {
                        ShopId = string.IsNullOrEmpty(shopId) ? 0 : DataConvert.ToInt(shopId),
                        Code = outercode,
                        SkuId = skuId,
                        OnlineKey = "ezg_productSku",
                        Itemname = productName,
                        ItemSpecName = itemSpecName,
                        ItemShortName = shortName,
                        Weight = weight
                    };
                }
                else
                {
                    entity = new Bill_itemShortName
                    {
                        Itemname = productName,
                        Itemshortname = shortName,
                        Code = outercode,
                        Onlinekey = productOnlinekey,
                        Shopid = string.IsNullOrEmpty(shopId) ? 0 : DataConvert.ToInt(shopId),
                        Weight = weight
                    };
                }
                
                // The arguments after the delegate reach Update as parms in the order type,
                // entity, del. A result that DataConvert.ToBoolean does not read as true shows
                // "修改失败".
                if (!DataConvert.ToBoolean(ExcuteUseProgessBar.Excute("修改商品简称", Update, type, entity, del)))
                {
                    XtraMessageBox.Show("修改失败", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Failures while reading the row or building the entity are only logged; the user
                // sees no message.
                Log.WriteLog("修改失败，原因：" + ex.Message.ToString());
            }
        }

        //更新商品简称
        public object Update(params object[] parms)
        {
            try
            {
                // The layout of parms is fixed by UpdateShortName: [0] the mode string, [1] the
                // entity, [2] the delete flag.
                string type = parms[0] as string;
                bool del = DataConvert.ToBoolean(parms[2]);
                // Sku mode goes to UpdateBySku and every other mode to Update, so order mode also
                // saves a Bill_itemShortName.
                if (type == "bysku")
                {
                    Bill_skuShortName sku = parms[1] as Bill_skuShortName;
                    Present.UpdateBySku(sku, del);
                }
                else
                {
                    Bill_itemShortName item = parms[1] as Bill_itemShortName;
                    Present.Update(item, del);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改失败，原因：" + ex.Message.ToString());
                // An exception from the presenter is logged and turned into false, which makes the
                // caller show its failure message.
                return false;
            }
        }

        //关闭弹出框的页面
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //点击搜索框将文字清楚，方便用户输入
        private void txtSearch_MouseClick(object sender, MouseEventArgs e)
        {
            // Both placeholders are checked because the text box may still show the other mode's
            // placeholder after a mode switch.
            if (txtSearch.Text == "名称/简称/商家编码" || txtSearch.Text == "名称/简称/商品id")
            {
                txtSearch.Text = "";
            }
        }

        //回车键搜索
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 13 is Enter. It searches just as the button does, including the check on
            // the shop.
            if (e.Handled == false && e.KeyChar == 13)
            {
                btnSearch_Click(this, EventArgs.Empty);
            }
        }

        //商品弹出右击事件
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // Copies the product name of the current row, which may differ from the row under the
            // mouse when the menu was opened.
            if (dgvShortTitle.CurrentRow != null)
            {
                Clipboard.SetText(dgvShortTitle.CurrentRow.Cells["productName"].Value.ToString());
            }
        }

        //订单详情右击事件
        private void dgvShortTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The context menu is attached on the first right click and stays attached after
                // that.
                dgvShortTitle.ContextMenuStrip = contextMenuOrderProduct;
            }
        }


        //单选选择操作类型：根据订单设置商品简称
        private void rdbByOrder_Click(object sender, EventArgs e)
        {
            // Switching to order mode unchecks the skuId option. This both raises CheckedChanged
            // and writes "false" directly, so the option matches what UpdateShortName needs in
            // this mode.
            _pageNum = 1;
            chkDownloadBySkuId.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "false");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "byorder");
            SetControlValue();
            GetSearchValue(false);
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }

        //单选选择操作类型：根据商品设置商品简称
        private void rdbByItem_Click(object sender, EventArgs e)
        {
            // Same as order mode, except that "byitem" is stored. Order mode hides the paging
            // controls; this mode shows them again in SearchOrder.
            _pageNum = 1;
            chkDownloadBySkuId.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "false");
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "byitem");
            SetControlValue();
            GetSearchValue(false);
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }

        /// <summary>
        /// Sku mode does not tick the skuId option. The user must tick it before editing, or
        /// UpdateShortName refuses to save.
        /// </summary>
        private void rbdBySku_Click(object sender, EventArgs e)
        {
            _pageNum = 1;
            // The mode is saved first, because SetControlValue, GetSearchValue and SearchOrder all
            // read it back from config.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "bysku");
            SetControlValue();
            GetSearchValue(false);
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }

        #region 分页
        /// <summary>
        /// Syncs the radios, the download button and the column visibility with the stored mode.
        /// Any value other than "bysku" or "byitem", including an unset "", is treated as order
        /// mode, which disables the download button.
        /// </summary>
        public void SetControlValue()
        {
            string type = this.getType();
            if (type == "bysku")
            {
                this.rdbByOrder.Checked = false;
                this.rdbByItem.Checked = false;
                this.rbdBySku.Checked = true;
                this.btnDownLoadAllGoods.Enabled = true;
                // Sku mode shows the sku columns and hides outerCode. The other modes do the
                // reverse.
                this.dgvShortTitle.Columns["outerCode"].Visible = false;
                this.dgvShortTitle.Columns["code"].Visible = true;
                this.dgvShortTitle.Columns["skuId"].Visible = true;
                this.dgvShortTitle.Columns["itemSpecName"].Visible = true;
            }
            else
            {
                this.dgvShortTitle.Columns["outerCode"].Visible = true;
                this.dgvShortTitle.Columns["code"].Visible = false;
                this.dgvShortTitle.Columns["skuId"].Visible = false;
                this.dgvShortTitle.Columns["itemSpecName"].Visible = false;
                if (type == "byitem")
                {
                    this.rdbByOrder.Checked = false;
                    this.rdbByItem.Checked = true;
                    this.rbdBySku.Checked = false;
                    this.btnDownLoadAllGoods.Enabled = true;
                }
                else
                {
                    this.rdbByOrder.Checked = true;
                    this.rdbByItem.Checked = false;
                    this.rbdBySku.Checked = false;
                    this.btnDownLoadAllGoods.Enabled = false;
                }
            }
        }

        public string getType()
        {
            // Unset config returns "", which every caller treats as order mode.
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "");
        }

        /// <summary>
        /// Picks the download type passed to the presenter's count, list and download calls. Sku
        /// mode always gives "ezg_productSku". Otherwise the JD IsCoverProperty setting picks
        /// "ezg_sku" when true and "ezg_name" when false or unset.
        /// </summary>
        public string GetDownLoadType()
        {
            string type = this.getType();
            string downType = string.Empty;
            bool isCoverProperty = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "JD", "IsCoverProperty", "false"));
            if (type == "bysku")
            {
                downType = "ezg_productSku";
            }
            else if (isCoverProperty)
            {
                downType = "ezg_sku";
            }
            else
            {
                downType = "ezg_name";
            }
            return downType;
        }

        public string GetDownLoadOrderType()
        {
            // Returns the stored string itself. Callers compare it with "true", so an unset value
            // counts as off.
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "");
        }

        /// <summary>
        /// Copies the box text into _searchValue, with either placeholder read as "". When
        /// firstFlag is true the box is reset to the placeholder of the current mode. Example: in
        /// sku mode with the box showing "名称/简称/商家编码", the search value becomes "" and the box
        /// switches to "名称/简称/商品id".
        /// </summary>
        public void GetSearchValue(bool firstFlag)
        {
            // The value is captured before the box is rewritten. BindShop sets the box to the
            // "商家编码" placeholder just before calling this with firstFlag true, so its first search
            // uses "".
            _searchValue = this.txtSearch.Text;
            if (this.getType() == "bysku")
            {
                this.txtSearch.Text = firstFlag ? "名称/简称/商品id" : this.txtSearch.Text;
                if (_searchValue == "名称/简称/商品id")
                {
                    _searchValue = "";
                }
                else if (_searchValue == "名称/简称/商家编码")
                {
                    _searchValue = "";
                    this.txtSearch.Text = "名称/简称/商品id";
                }
            }
            else
            {
                this.txtSearch.Text = firstFlag ? "名称/简称/商家编码" : this.txtSearch.Text;
                if (_searchValue == "名称/简称/商家编码")
                {
                    _searchValue = "";
                }
                else if (_searchValue == "名称/简称/商品id")
                {
                    _searchValue = "";
                    this.txtSearch.Text = "名称/简称/商家编码";
                }
            }
        }

        /// <summary>
        /// Shows or hides all five paging controls together. Only SearchOrder calls this, showing
        /// them for item and sku modes.
        /// </summary>
        public void SetPageVisible(bool visible)
        {
            this.lklNext.Visible = visible;
            this.lklLast.Visible = visible;
            this.lklTurn.Visible = visible;
            this.txtPage.Visible = visible;
            this.lblPageMessage.Visible = visible;
        }

        public void SetPageEnable()
        {
            // With at most one page every paging control is disabled. Otherwise "previous" needs
            // _pageNum above 1 and "next" needs _pageNum below _pageCount. Example: 5 pages on
            // page 5 turns previous on and next off.
            if (_pageCount <= 1)
            {
                this.lklLast.Enabled = false;
                this.lklNext.Enabled = false;
                this.lklTurn.Enabled = false;
                this.txtPage.Enabled = false;
            }
            else
            {
                if (_pageNum <= 1)
                {
                    this.lklLast.Enabled = false;
                    this.lklNext.Enabled = true;
                    this.lklTurn.Enabled = true;
                    this.txtPage.Enabled = true;
                }
                else if (_pageNum < _pageCount)
                {
                    this.lklLast.Enabled = true;
                    this.lklNext.Enabled = true;
                    this.lklTurn.Enabled = true;
                    this.txtPage.Enabled = true;
                }
                else if (_pageNum >= _pageCount)
                {
                    this.lklLast.Enabled = true;
                    this.lklNext.Enabled = false;
                    this.lklTurn.Enabled = true;
                    this.txtPage.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 通过店铺id和订单code查询订单信息
        /// </summary>
        /// <param name="shopId">店铺id</param>
        /// <param name="code">订单code</param>
        private void SearchOrder(int shopId, string code)
        {
            string type = this.getType();
            // Only item and sku modes are paged. Their count call returns the page count and fills
            // _orderCount through ref. The list call then fetches page _pageNum of size _pageSize,
            // both filtered by code and shopId.
            if (type == "byitem" || type == "bysku")
            {
                this.SetPageVisible(true);
                ItemShortNameType itemShortName = new ItemShortNameType();
                if (type == "byitem")
                {
                    _pageCount = this.Present.GetItemListCount(this.GetDownLoadType(), code, shopId, _pageSize, ref _orderCount);
                    itemShortName.list_itemShortName = this.Present.GetItemList(this.GetDownLoadType(), code, shopId, _pageNum, _pageSize);
                }
                else
                {
                    _pageCount = this.Present.GetSkuListCount(this.GetDownLoadType(), code, shopId, _pageSize, ref _orderCount);
                    itemShortName.list_skuShortName = this.Present.GetSkuList(this.GetDownLoadType(), code, shopId, _pageNum, _pageSize);
                }
                // Called after the count call, so the enabled state uses the fresh page count
                // together with the current _pageNum.
                this.SetPageEnable();
                if (_pageCount > 0)
                {
                    lblPageMessage.Text = "共" + _pageCount + "页,当前第" + _pageNum + "页,每页显示" + _pageSize + "条订单,总共" + _orderCount + "条订单";
                }
                else
                {
                    lblPageMessage.Text = "共0页,当前第0页,每页显示" + _pageSize + "条订单,总共0条订单";
                }
                // ItemShortNameType is filled for one mode only; BindView reads the list that
                // matches the stored mode.
                BindView(itemShortName);
            }
            else
            {
                // Order mode loads without paging. The presenter also returns the map from online
                // key to shop name that BindView needs.
                this.SetPageVisible(false);
                Dictionary<string, string> dicShop;
                IList<Bill_orderProduct> orderProducts = this.Present.GetBillOrderProducts(shopId, code, out dicShop);
                this.BindView(orderProducts, dicShop);
            }
        }

        /// <summary>
        /// 切换页数（上下页、跳转）
        /// </summary>
        /// <param name="turnPageType"></param>
        public void SetPageTurnning(string turnPageType)
        {
            // Re-reads the search box so that the new page keeps the current filter. Nothing
            // happens while no search has found any pages.
            this.GetSearchValue(false);
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            if (_pageCount > 0)
            {
                if (turnPageType == "last")
                {
                    // Previous and next are clamped to 1.._pageCount, and the query runs again
                    // even when the page did not change.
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
                    string text = txtPage.Text.Trim();
                    // The jump text must be optional sign plus digits. Otherwise the click is
                    // ignored and the text stays in the box.
                    if (!string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[+-]?\d*$"))
                    {
                        // Jumping to the page already shown returns without a new query and leaves
                        // the text in the box.
                        if (DataConvert.ToInt(text) == _pageNum)
                        {
                            return;
                        }
                        // Out-of-range targets are clamped. With 7 pages, "12" goes to page 7 and
                        // "-3" or "0" go to page 1.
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
                        // The box is cleared only after a valid jump.
                        txtPage.Text = "";
                    }
                    else
                    {
                        return;
                    }
                }
                SearchOrder(shopId, _searchValue);
            }
        }

        #endregion 
        //上一页
        private void lklLast_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.SetPageTurnning("last");
        }

        //下一页
        private void lklNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.SetPageTurnning("next");
        }

        //跳转页面
        private void lklTurn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.SetPageTurnning("skip");
        }

        private void chkDownloadBySkuId_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the option at once as the string "true" or "false", the values UpdateShortName
            // and InitPage compare against.
            if (this.chkDownloadBySkuId.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "false");
            }
        }

        private void btnDownLoadAllGoods_Click(object sender, EventArgs e)
        {
            IList<int> shopIds = new List<int>();
            // A specific shop downloads only that shop. With "全部" (value 0), every entry of
            // _shopList is sent, and that list also holds the inserted "全部" entry, so 0 comes
            // first.
            if (DataConvert.ToInt(this.cmbShop.SelectedValue.ToString()) > 0)
            {
                shopIds.Add(DataConvert.ToInt(this.cmbShop.SelectedValue.ToString()));
            }
            else
            {
                foreach (var item in this._shopList)
                {
                    shopIds.Add(DataConvert.ToInt(item.Value));
                }
            }
            // Downloads with the type that matches the current mode. The button is enabled only in
            // item and sku modes.
            Present.DownloadItemList(shopIds, this.GetDownLoadType());
            // Refreshes with the first id in the list, which is 0 when "全部" is selected, and with
            // no filter. Neither the page number nor the search box is reset.
            this.SearchOrder(shopIds[0], "");
        }

        #endregion 

    }
}
