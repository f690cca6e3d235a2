/*
 * Drives a dialog for maintaining product short titles and weights under one of three modes kept
 * in user configuration: by order, by item or by SKU. The mode string from getType decides which
 * presenter query SearchOrder runs, which grid columns SetControlValue shows and which entity
 * UpdateShortName builds, so the radio handlers write the mode to configuration before refreshing.
 * Item and SKU modes page through results using the shared fields _pageNum, _pageSize, _pageCount
 * and _orderCount, while order mode loads all rows and hides the paging controls. Grid edits and
 * delete clicks go through UpdateShortName, which packs row cells into an entity and hands it to
 * Update through a progress-bar runner; Update forwards it to the presenter. A separately stored
 * flag for matching short titles by skuId on order download has to agree with the mode before any
 * change is saved.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.View
{
    public partial class ManageShortTitleView : XtraForm
    {
        /// <summary>
        /// Guards cmbShop_SelectedIndexChanged. It stays false until BindShop has assigned the shop
        /// list, so selection changes raised while the data source is set do not start searches.
        /// </summary>
        bool flag = false;

        public ManageShortTitleView()
        {
            Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// Every query and save goes through this presenter, so it has to be assigned before
        /// BindShop or any handler runs.
        /// </summary>
        public IManageShortTitlePresenter Present { get; set; }
        /// <summary>
        /// Shops offered for download when the all-shops entry is selected. After BindShop it
        /// refers to the same list that received that entry at index 0.
        /// </summary>
        private IList<BeanWithImg> _shopList = new List<BeanWithImg>();



        /// <summary>
        /// Fills the dialog: binds the shop combo box, resets paging, syncs controls to the stored
        /// mode and runs the first search. Only a concrete List argument gets bound and searched;
        /// any other IList only resets the placeholder.
        /// </summary>
        public void BindShop(IList<BeanWithImg> shopList)
        {
            _shopList = shopList;
            txtSearch.Text = "名称/简称/商家编码";
            if (shopList is List<BeanWithImg>)
            {
                var listShop = shopList as List<BeanWithImg>;

                // Clears the previous binding before the list that now includes the all-shops
                // entry is assigned.
                cmbShop.DataSource = new List<BeanWithImg>();
                // The all-shops entry has value 0, so a selected id of 0 means no shop filter. The
                // entry is inserted into the caller's own list.
                listShop.Insert(0, new BeanWithImg() { Name = "全部", Value = "0" });
                cmbShop.DataSource = listShop;
                // Set only after binding, so the change events fired by the DataSource assignments
                // above are ignored.
                flag = true;

                // A negative id stops the initial load. The all-shops entry yields 0 and proceeds.
                var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                if (shopId < 0)
                {
                    return;
                }
                // Order matters here. Paging is reset first, then controls follow the stored mode,
                // then GetSearchValue(true) puts the mode's placeholder back in the search box and
                // turns it into an empty filter.
                InitPage();
                SetControlValue();
                GetSearchValue(true);

                SearchOrder(shopId, "");
            }
        }

        /// <summary>
        /// Runs the query for the stored mode and rebinds the grid. Item and SKU modes fetch page
        /// _pageNum of size _pageSize and refresh _pageCount and _orderCount from the count call.
        /// Order mode loads every matching order product together with a shop-name lookup.
        /// </summary>
        private void SearchOrder(int shopId, string code)
        {
            var type = getType();
            if (type == "byitem" || type == "bysku")
            {
                SetPageVisible(true);
                var itemShortNameType = new ItemShortNameType();
                if (type == "byitem")
                {
                    // The count call runs before the list call, so _pageCount and _orderCount are
                    // current for SetPageEnable and the status label.
                    _pageCount = Present.GetItemListCount(GetDownLoadType(),code, shopId, _pageSize, out _orderCount);
                    itemShortNameType.list_itemShortName = Present.GetItemList(GetDownLoadType(),code, shopId, _pageNum, _pageSize);
                }
                else
                {
                    _pageCount = Present.GetSkuListCount(GetDownLoadType(), code, shopId, _pageSize, out _orderCount);
                    itemShortNameType.list_skuShortName = Present.GetSkuList(GetDownLoadType(), code, shopId, _pageNum, _pageSize);
                }
                SetPageEnable();
                // For example, 250 records at page size 100 give 3 pages. On page 2 the label
                // reports 3 pages, current page 2, 100 per page and 250 in total.
                if (_pageCount > 0)
                {
                    lblPageMessage.Text = @"共" + _pageCount + @"页,当前第" + _pageNum + @"页,每页显示" +
                                          _pageSize + @"条订单,总共" + _orderCount + @"条订单";
                }
                else
                {
                    lblPageMessage.Text = @"共0页,当前第0页,每页显示" + _pageSize + @"条订单,总共0条订单";
                } 
                // Only one of the two lists in itemShortNameType is set. BindView picks it by
                // reading the mode again.
                BindView(itemShortNameType);
            }
            else
            {
                SetPageVisible(false);

                Dictionary<string, string> dicShop;
                var billOrderProducts = Present.GetBillOrderProducts(shopId, code, out dicShop);
                BindView(billOrderProducts, dicShop);
            } 
        }

        /// <summary>
        /// Fills the grid in order mode. A null list or dictionary leaves the existing rows
        /// untouched.
        /// </summary>
        public void BindView(IList<jalrero.OrderPrint.DbEntity.Bill_orderProduct> billOrderProducts, Dictionary<string, string> dicShop)
        {
            if (billOrderProducts == null)
            {
                return;
            }
            if (dicShop == null)
            {
                return;
            }
            dgvShortTitle.Rows.Clear();
            foreach (var item in billOrderProducts)
            {
                var index = dgvShortTitle.Rows.Add();
                var row = dgvShortTitle.Rows[index];

                row.Cells["id"].Value = item.Id;
                row.Cells["sort"].Value = "";
                // The shop name is looked up by the product online key, so dicShop has to hold an
                // entry for every key returned.
                row.Cells["shop"].Value = dicShop[item.Productonlinekey];
                row.Cells["productName"].Value = item.Productname;
                row.Cells["shortTitle"].Value = item.Shorttitle;
                row.Cells["weight"].Value = item.Weight;
                row.Cells["outerCode"].Value = item.Outercode;
                // productOnlinekey holds the value used to open the product page and sent as the
                // online key on save.
                row.Cells["productOnlinekey"].Value = item.Productonlinekey;
                row.Cells["delete"].Value = "删除";
            }

            // Numbering runs after all rows exist, so it counts the final visible set.
            SortGridRowHeaderIndex(dgvShortTitle);
        }

        /// <summary>
        /// Fills the grid in item or SKU mode. The as-casts succeed only for List instances; if
        /// both come back null, the method returns and the previous rows stay.
        /// </summary>
        public void BindView(ItemShortNameType itemShortNameType)
        {
            var itemShortNames = itemShortNameType.list_itemShortName as List<DbEntity.Bill_itemShortName>;
            var skuShortNams = itemShortNameType.list_skuShortName as List<DbEntity.Bill_skuShortName>;

            if (itemShortNames == null && skuShortNams == null)
            {
                return;
            }
            dgvShortTitle.Rows.Clear();
            // The mode read here has to match the one SearchOrder used, because only the list for
            // that mode was filled.
            var type = getType();
            if (type == "byitem")
            {
                foreach (var item in itemShortNames)
                {
                    // Shop names come from the shared shop data by id. An unknown id leaves the
                    // shop cell empty.
                    var shop =Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(item.Shopid);
                    var index = dgvShortTitle.Rows.Add();
                    var row = dgvShortTitle.Rows[index];

                    row.Cells["id"].Value = item.Id;
                    row.Cells["sort"].Value = "";
                    if (shop == null)
                    {
                        row.Cells["shop"].Value = "";
                    }
                    else
                    {
                        row.Cells["shop"].Value = shop.Name;
                    }

                    row.Cells["productName"].Value = item.Itemname;
                    row.Cells["shortTitle"].Value = item.Itemshortname;
                    row.Cells["weight"].Value = item.Weight;
                    row.Cells["outerCode"].Value = item.Code;
                    // In item mode the code fills both outerCode and productOnlinekey, so a save
                    // sends it both as code and as online key.
                    row.Cells["productOnlinekey"].Value = item.Code;
                    row.Cells["delete"].Value = "删除";
                }
            }
            else if (type == "bysku")
            {
                foreach (var item in skuShortNams)
                {
                    var shop =Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(item.ShopId);
                    var index = dgvShortTitle.Rows.Add();
                    var row = dgvShortTitle.Rows[index];

                    row.Cells["id"].Value = item.Id;
                    // SKU rows also keep skuId, shopId and code, which UpdateShortName reads back
                    // to build the SKU entity.
                    row.Cells["skuId"].Value = item.SkuId;
                    row.Cells["sort"].Value = "";
                    row.Cells["shopId"].Value = item.ShopId;
                    if (shop == null)
                    {
                        row.Cells["shop"].Value = "";
                    }
                    else
                    {
                        row.Cells["shop"].Value = shop.Name;
                    }

                    row.Cells["productName"].Value = item.Itemname;
                    row.Cells["itemSpecName"].Value = item.ItemSpecName;
                    row.Cells["shortTitle"].Value = item.ItemShortName;
                    row.Cells["weight"].Value = item.Weight;
                    row.Cells["outerCode"].Value = item.Code;
                    row.Cells["code"].Value = item.Code;
                    row.Cells["productOnlinekey"].Value = item.Code;
                    row.Cells["delete"].Value = "删除";
                }
            } 
           
          
            SortGridRowHeaderIndex(dgvShortTitle);
        }

        /// <summary>
        /// Writes a running number into the sort column for visible rows only, so the numbers stay
        /// contiguous. With rows visible, hidden, visible, the values are 1, empty, 2.
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            var sortNum = 1;
            for (var i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].Cells["sort"].Value = sortNum.ToString();
                    sortNum++;
                }
            }
        }

        /// <summary>
        /// Filter text from the last GetSearchValue call, with either placeholder turned into an
        /// empty string.
        /// </summary>
        private string _searchValue;

        /// <summary>
        /// Starts a new search from page 1. GetSearchValue runs first so the placeholder is not
        /// sent as search text.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            GetSearchValue(false);
            var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            if (shopId < 0)
            {
                XtraMessageBox.Show("请选择网店!", "操作提示");
                return;
            }
            _pageNum = 1;
            SearchOrder(shopId, _searchValue);
        }

        /// <summary>
        /// Re-queries from page 1 for the newly selected shop, but only once BindShop has finished
        /// binding.
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flag)
            {
                GetSearchValue(false);
                var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                _pageNum = 1;
                SearchOrder(shopId, _searchValue);
            }
        }

        /// <summary>
        /// Only left clicks on data cells act. A click in the delete column clears that row at once
        /// through UpdateShortName, with no confirmation. A click in the product name column opens
        /// the product page in the default browser.
        /// </summary>
        private void dgvShortTitle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dgvShortTitle.Columns[e.ColumnIndex].Name == "delete")
            {
                UpdateShortName(sender, e, true);
            }

            //跳转到商品详情
            if (dgvShortTitle.Columns[e.ColumnIndex].Name == "productName")
            {
                // The productOnlinekey cell supplies the item id in the product page address.
                var outCode = dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value.ToString();
                UrlUtil.OpenUrlUseDefaultBrowser("http://item.taobao.com/item.htm?id=" + outCode);
            }
        }

        /// <summary>
        /// Every finished cell edit triggers a save. UpdateShortName reads which column was edited
        /// from the event args.
        /// </summary>
        private void dgvShortTitle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            UpdateShortName(sender, e, false);
        }

        //是否删除数据
        public void UpdateShortName(object sender, object obj, bool del)
        {
            // Builds the entity for the stored mode from the clicked or edited row and saves it.
            // When del is true, obj is DataGridViewCellMouseEventArgs from a delete click; when it
            // is false, obj is DataGridViewCellEventArgs from a finished edit.
            var dataGridView = sender as DataGridView;
            var type =getType();
            var downLoadOrderType = GetDownLoadOrderType();
            // The skuId-match download flag has to agree with the mode. SKU mode needs it to be
            // "true", and item or order mode needs it not to be "true". Otherwise a message names
            // the option to change and nothing is saved.
            if( type=="bysku"&& downLoadOrderType!="true")
            {
                XtraMessageBox.Show("当前未选择“下载订单时根据skuId匹配简称”，如需根据商品规格(skuId)设置简称，请先勾选“下载订单时根据skuId匹配简称”的选项，再进行设置", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (type != "bysku" && downLoadOrderType == "true")
            {
                XtraMessageBox.Show("当前已选择“下载订单时根据skuId匹配简称”，如需根据订单或者商品设置简称，请先把“下载订单时根据skuId匹配简称”的选项去掉，再进行设置", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                var id = string.Empty;
                var shopId = string.Empty;
                var shortName = string.Empty;
                var onleKey = string.Empty;
                var skuId = string.Empty;
                var productName = string.Empty;
                var weight = string.Empty;
                var outerCode = string.Empty;
                var itemSpecName = string.Empty;
                // A delete reads the identifying cells from the row and blanks the short title and
                // weight in the grid. shortName and weight stay empty for the save.
                if (del)
                {
                    var tmp = obj as DataGridViewCellMouseEventArgs;
                    if (dgvShortTitle.Rows[tmp.RowIndex].Cells["id"].Value != null)
                    {
                        id = dgvShortTitle.Rows[tmp.RowIndex].Cells["id"].Value.ToString();
                    }
                    // shopId is only filled in SKU mode. Other modes read an empty value, which
                    // becomes 0 when the entity is built.
                    shopId = dgvShortTitle.Rows[tmp.RowIndex].Cells["shopId"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["shopId"].Value.ToString();
                    outerCode = dgvShortTitle.Rows[tmp.RowIndex].Cells["outerCode"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["outerCode"].Value.ToString();
                    onleKey = dgvShortTitle.Rows[tmp.RowIndex].Cells["productOnlinekey"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["productOnlinekey"].Value.ToString();
                    skuId = dgvShortTitle.Rows[tmp.RowIndex].Cells["skuId"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["skuId"].Value.ToString();
                    productName = dgvShortTitle.Rows[tmp.RowIndex].Cells["productName"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["productName"].Value.ToString();
                    itemSpecName = dgvShortTitle.Rows[tmp.RowIndex].Cells["itemSpecName"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["itemSpecName"].Value.ToString();
                    dgvShortTitle.Rows[tmp.RowIndex].Cells["shortTitle"].Value = "";
                    dgvShortTitle.Rows[tmp.RowIndex].Cells["weight"].Value = "";
                }
                else
                {
                    var tmp = obj as DataGridViewCellEventArgs;
                    // Only the edited column's value is captured. Editing the short title sends an
                    // empty weight, and editing the weight sends an empty short title.
                    if (dataGridView.Columns[tmp.ColumnIndex].Name == "shortTitle")
                    {
                        shortName = DataConvert.ToString(dataGridView[tmp.ColumnIndex, tmp.RowIndex].Value);
                    }
                    else if (dataGridView.Columns[tmp.ColumnIndex].Name == "weight")
                    {
                        weight = DataConvert.ToString(dataGridView[tmp.ColumnIndex, tmp.RowIndex].Value);
                        if (!string.IsNullOrEmpty(weight))
                        {
                            // The weight must be numeric and must not be the literal "0". An empty
                            // weight skips this check.
                            if (!Validator.Numeric(weight) || weight == "0")
                            {
                                XtraMessageBox.Show("重量必须为数字且大于0，请重新输入", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        } 
                    } 
                    if (dgvShortTitle.Rows[tmp.RowIndex].Cells["id"].Value != null)
                    {
                        id = dgvShortTitle.Rows[tmp.RowIndex].Cells["id"].Value.ToString();
                    }
                    shopId = dgvShortTitle.Rows[tmp.RowIndex].Cells["shopId"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["shopId"].Value.ToString();
                    outerCode = dgvShortTitle.Rows[tmp.RowIndex].Cells["outerCode"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["outerCode"].Value.ToString();
                    onleKey = dgvShortTitle.Rows[tmp.RowIndex].Cells["productOnlinekey"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["productOnlinekey"].Value.ToString();
                    skuId = dgvShortTitle.Rows[tmp.RowIndex].Cells["skuId"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["skuId"].Value.ToString();
                    productName = dgvShortTitle.Rows[tmp.RowIndex].Cells["productName"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["productName"].Value.ToString();
                    itemSpecName = dgvShortTitle.Rows[tmp.RowIndex].Cells["itemSpecName"].Value == null ? "" : dgvShortTitle.Rows[tmp.RowIndex].Cells["itemSpecName"].Value.ToString();
                   }

                object itemShortName;

                // SKU mode takes Code from productOnlinekey and uses a fixed online key. Item and
                // order modes take Code from outerCode and the online key from productOnlinekey.
                if (type == "bysku")
                {
                    itemShortName = new DbEntity.Bill_skuShortName()
                    {
                        ShopId = string.IsNullOrEmpty(shopId)?0:DataConvert.ToInt(shopId),
                        Code = onleKey,
                        SkuId =  skuId,
                        OnlineKey = "ezg_productSku",
                        Itemname = productName,
                        ItemSpecName = itemSpecName,
                        ItemShortName = shortName,
                        Weight = weight
                    };
                }
                else
                {
                    itemShortName = new DbEntity.Bill_itemShortName()
                    {
                        Itemname = productName,
                        Itemshortname = shortName,
                        Code = outerCode,
                        Onlinekey = onleKey,
                        Shopid = string.IsNullOrEmpty(shopId)?0:DataConvert.ToInt(shopId),
                        Weight = weight
                    };  
                }
                // Update runs through the progress-bar runner with its arguments in the order
                // type, entity, del, which Update reads back by index. A result that converts to
                // false shows a failure message.
                if (!DataConvert.ToBoolean(ExcuteUseProgessBar.Excute("修改商品简称", Update, type, itemShortName, del)))
                {
                    XtraMessageBox.Show("修改失败", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Exceptions while reading the row or building the entity are only logged, with no
                // message to the user.
                Log.WriteLog("修改失败，原因：" + ex.Message.ToString());
            }
           
        }

        /// <summary>
        /// Callback for the progress-bar runner: parms[0] is the mode, parms[1] the entity and
        /// parms[2] the delete flag. It returns true after the presenter call, or false with a log
        /// entry if anything throws.
        /// </summary>
        public object Update(params object[] parms)
        {
            try
            {
               var type=parms[0] as string;
               var del = DataConvert.ToBoolean(parms[2]);
               // The entity is cast with as, so its type has to match the mode or the presenter
               // receives null.
               if (type == "bysku")
               {
                   var bill_skuShortName = parms[1] as DbEntity.Bill_skuShortName;
                   Present.UpdateBySku(bill_skuShortName, del);
               }
               else
               {
                   var bill_itemShortName = parms[1] as DbEntity.Bill_itemShortName;
                   Present.Update(bill_itemShortName, del);
               } 
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改失败，原因：" + ex.Message.ToString());
                return false;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears either mode's placeholder on click so the user can type.
        /// </summary>
        private void txtSearch_MouseClick(object sender, MouseEventArgs e)
        {
            if (txtSearch.Text == "名称/简称/商家编码"||txtSearch.Text=="名称/简称/商品id")
            {
                txtSearch.Text = "";
            }
        }

        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key char 13 is Enter, which runs the same path as the search button.
            if (e.Handled == false && e.KeyChar == 13)
            {
                btnSearch_Click(this, EventArgs.Empty);
            }
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            if (dgvShortTitle.CurrentRow != null)
            {
                // Copies the product name of the current row to the clipboard.
                Clipboard.SetText(dgvShortTitle.CurrentRow.Cells["productName"].Value.ToString());
            }
        }

        private void dgvShortTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu is attached on the first right-click and then stays assigned to the
            // grid.
            if (e.Button == MouseButtons.Right)
            {
                dgvShortTitle.ContextMenuStrip = contextMenuOrderProduct;
            }
        }

        #region 按skuId匹配
        /// <summary>
        /// 获取下载订单时是否根据skuId匹配简称的设置
        /// </summary>
        /// <returns>配置值</returns>
        public string GetDownLoadOrderType()
        {
            // Returns "true" or "false" as written by the checkbox, or an empty string when never
            // set. Callers compare against "true", so an empty value counts as not set.
            return Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "");
        }
        #endregion

        #region
        /// <summary>
        /// 获取绑定方式 byorder,byitem
        /// </summary>
        /// <returns></returns>
        public string getType()
        {
            // An unset value gives an empty string, which the branches in this class handle like
            // order mode because it is neither byitem nor bysku.
            return Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", "");
        }
        #endregion

        #region 获取下载时的配置
        /// <summary>
        /// Sku mode wins over the Ixvonex setting. Otherwise IsCoverProperty picks "ezg_sku" over
        /// "ezg_name".
        /// </summary>
        public string GetDownLoadType()
        {
            var type = getType();
            string downLoadType = string.Empty;
            // A missing IsCoverProperty setting defaults to "false", which gives "ezg_name"
            // outside SKU mode.
            var isIxvonexCoverProperty = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Ixvonex", "IsCoverProperty", "false"));
            if (type == "bysku")
            {
                downLoadType = "ezg_productSku";
            }
            else if (isIxvonexCoverProperty == true)
            {
                downLoadType = "ezg_sku";
            }
            else
            {
                downLoadType = "ezg_name";
            }
            return downLoadType;
        }
        #endregion

        /// <summary>
        /// Syncs the radio buttons, the download button and column visibility to the stored mode.
        /// Only order mode disables downloading. Only SKU mode shows the code, skuId and spec
        /// columns in place of outerCode.
        /// </summary>
        public void SetControlValue()
        {
            var type = getType();
            if (type == "bysku")
            {
                rdbByOrder.Checked = false;
                rdbByItem.Checked = false;
                rbdBySku.Checked = true;
                btnDownLoadAllGoods.Enabled = true;
                dgvShortTitle.Columns["outerCode"].Visible = false;
                dgvShortTitle.Columns["code"].Visible = true;
                dgvShortTitle.Columns["skuId"].Visible = true;
                dgvShortTitle.Columns["itemSpecName"].Visible = true;  
            }
            else
            {
                dgvShortTitle.Columns["outerCode"].Visible =true;
                dgvShortTitle.Columns["code"].Visible =false;
                dgvShortTitle.Columns["skuId"].Visible = false;
                dgvShortTitle.Columns["itemSpecName"].Visible = false;
                if (type == "byitem")
                {
                    rdbByOrder.Checked = false;
                    rdbByItem.Checked = true;
                    rbdBySku.Checked = false;
                    btnDownLoadAllGoods.Enabled = true; 
                }
                else
                {
                    rdbByOrder.Checked = true;
                    rdbByItem.Checked = false;
                    rbdBySku.Checked = false;
                    btnDownLoadAllGoods.Enabled = false; 
                }
            }

        }

        /// <summary>
        /// Copies the search box into _searchValue and turns either mode's placeholder into an
        /// empty filter. With firstFlag, the box is reset to the current mode's placeholder.
        /// Otherwise the other mode's placeholder is swapped for this mode's, so after switching
        /// from item to SKU mode the box shows the SKU placeholder and the filter is empty.
        /// </summary>
        public void GetSearchValue(bool firstFlag)
        {
            _searchValue = txtSearch.Text;
            var type = getType();
            if (type == "bysku")
            {
                txtSearch.Text = firstFlag ? "名称/简称/商品id" : txtSearch.Text;
                if (_searchValue == "名称/简称/商品id")
                {
                    _searchValue = "";
                    return;
                }
                if (_searchValue == "名称/简称/商家编码")
                {
                    _searchValue = "";
                    txtSearch.Text = "名称/简称/商品id"; 
                    return;
                }
            }
            else
            {
                txtSearch.Text = firstFlag ? "名称/简称/商家编码" : txtSearch.Text;
                if (_searchValue == "名称/简称/商家编码")
                {
                    _searchValue = "";
                    return; 
                }
                if (_searchValue == "名称/简称/商品id")
                {
                     _searchValue = "";
                    txtSearch.Text = "名称/简称/商家编码"; 
                }
            }

        }

        private void rdbByOrder_Click(object sender, EventArgs e)
        {
            // Switching to order mode clears the skuId-match flag, both through the checkbox and
            // directly in configuration, so UpdateShortName's consistency check passes. The mode
            // is written before SetControlValue and SearchOrder, which both read it back.
            _pageNum = 1;
            chkDownloadBySkuId.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "false");
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", @"byorder");
            SetControlValue();
            GetSearchValue(false);
            var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }

        private void rdbByItem_Click(object sender, EventArgs e)
        {
            // Same sequence as order mode, with byitem stored as the mode.
            _pageNum = 1;
            chkDownloadBySkuId.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "false");
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", @"byitem");
            SetControlValue();
            GetSearchValue(false);
            var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }

        private void rbdBySku_Click(object sender, EventArgs e)
        {
            // Unlike the other two modes, the skuId-match checkbox is left as it is, so edits stay
            // blocked until the user ticks it.
            _pageNum = 1;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetShortNameType", "SetShortNameTypeValue", @"bysku");
            SetControlValue();
            GetSearchValue(false);
            var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            SearchOrder(shopId, _searchValue);
        }

        private void btnDownLoadAllGoods_Click(object sender, EventArgs e)
        {
            // Downloads items for the selected shop, or for every entry in _shopList when the
            // all-shops entry (value 0) is selected, then reloads the grid. After BindShop that
            // list starts with the 0 entry, so the follow-up search for downLoadShopIDs[0] covers
            // all shops.
            IList<int> downLoadShopIDs = new List<int>();
            if (DataConvert.ToInt(cmbShop.SelectedValue.ToString()) > 0)
            {
                downLoadShopIDs.Add(DataConvert.ToInt(cmbShop.SelectedValue.ToString()));
            }
            else
            {
                foreach (BeanWithImg shop in _shopList)
                {
                    downLoadShopIDs.Add(DataConvert.ToInt(shop.Value));
                }
            }
            // The download type comes from GetDownLoadType, so it depends on both the mode and the
            // cover-property setting.
            Present.DownloadItemList(downLoadShopIDs,GetDownLoadType());
            SearchOrder(downLoadShopIDs[0],"");
        }

        #region 分页

        /// <summary>
        /// Resets paging to page 1 with 100 rows per page and no totals, and enables next and jump
        /// but not previous. It also sets the skuId-match checkbox from configuration; that raises
        /// CheckedChanged, which writes the same value back.
        /// </summary>
        public void InitPage()
        {
            txtPage.Text = "";
            lblPageMessage.Text = @"共0页,当前第0页,每页显示" + _pageSize + @"条订单,总共0条订单";
            _pageSize = 100;
            _orderCount = 0;
            _pageCount = 0;
            _pageNum = 1;
            lklNext.Enabled = true;
            lklLast.Enabled = false;
            lklTurn.Enabled = true;
            txtPage.Enabled = true;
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
        /// Paging state shared by SearchOrder, SetPageEnable and SetPageTurnning. _pageNum is
        /// 1-based, and _pageCount comes from the presenter's count call.
        /// </summary>
        private int _pageCount;
        private int _pageNum;
        private bool _isTurnPage;
        private int _orderCount;
        private int _pageSize;

        /// <summary>
        /// Shows or hides all paging controls together. Order mode hides them because it loads
        /// every row at once.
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
        /// Enables the paging links from _pageNum and _pageCount. With one page or fewer,
        /// everything is disabled. With 5 pages, page 1 enables next but not previous, pages 2 to 4
        /// enable both, and page 5 enables previous but not next.
        /// </summary>
        public void SetPageEnable()
        {
            if (_pageCount <= 1)
            {
                lklLast.Enabled = false;
                lklNext.Enabled = false;
                lklTurn.Enabled = false;
                txtPage.Enabled = false;
            }
            else if (_pageNum <= 1)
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

        /// <summary>
        /// Moves _pageNum and reruns the search with the current filter and shop. With no pages
        /// nothing happens, and previous and next stop at the first and last page.
        /// </summary>
        public void SetPageTurnning(string turnPageType)
        {
            GetSearchValue(false);
            var shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            if (_pageCount > 0)
            {
                if (turnPageType == "last")
                {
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
                    // A jump target must be non-empty, match an optionally signed digit pattern
                    // and differ from the current page. It is then clamped to the valid range:
                    // with 7 pages, 12 becomes page 7, and anything at or below 1 becomes page 1.
                    var page = txtPage.Text.Trim();
                    if (string.IsNullOrEmpty(page))
                    {
                        return;
                    }

                    if (!Regex.IsMatch(page, "^[+-]?\\d*$"))
                    {
                        return;
                    }

                    if (DataConvert.ToInt(page) == _pageNum)
                    {
                        return;
                    }
                    if (DataConvert.ToInt(page) <= 1)
                    {
                        _pageNum = 1;
                    }
                    else if (DataConvert.ToInt(page) >= _pageCount)
                    {
                        _pageNum = _pageCount;
                    }
                    else
                    {
                        _pageNum = DataConvert.ToInt(page);
                    }

                    // The box is cleared only after an accepted jump, so rejected input stays for
                    // correction.
                    txtPage.Text = "";
                     
                }
                SearchOrder(shopId, _searchValue);
            }
        }

        #endregion

        private void chkDownloadBySkuId_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the flag as the string "true" or "false", which GetDownLoadOrderType returns
            // and UpdateShortName compares against.
            if (chkDownloadBySkuId.Checked)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "true");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "false");
            } 
        }
    }
}
