/*
 * Fills a grid with shop items, lets the user pick items and asks the presenter to delete them.
 * InitalData binds the sort, state and shop filters and then the item list. Search, delete and
 * restart all go through SelectDeleteItemPresenter, which must be set first. Deletion starts from
 * the per-row link or from the button for selected rows, and each path asks for confirmation. Both
 * pass onlinekey strings read from the hidden grid column. Web pictures are downloaded
 * asynchronously into their rows, so they can arrive after ShowTransDetailResult has returned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BatchDelete.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.IO;
using jalrero.BatchDelete.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using DevExpress.XtraEditors;

namespace jalrero.BatchDelete.View
{
    /// <summary>
    /// 选择需删除的宝贝
    /// </summary>
    public partial class SelectDeleteItemView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Must be assigned before the search, delete or restart controls are used, because their
        /// handlers call it without a null check.
        /// </summary>
        public jalrero.BatchDelete.IPresenter.ISelectDeleteItemPresenter SelectDeleteItemPresenter { get; set; }
        public jalrero.BatchDelete.IPresenter.IDeleteItemPresenter DeleteItemPresenter { get; set; }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public SelectDeleteItemView()
        {
            // InitializeComponent creates grdTransDetailResult, so it has to run before
            // InitialColumns touches the grid.
            InitializeComponent();

            InitialColumns();
        }

        /// <summary>
        /// 初始化列表列
        /// </summary>
        private void InitialColumns()
        {

            //设置默认行高
            this.grdTransDetailResult.RenrafenDataGridView.RowTemplate.Height = 40;
            //清空默认列设置
            this.grdTransDetailResult.RenrafenDataGridView.Columns.Clear();
            // The check box column is added after the clear, so it comes first, ahead of the named
            // columns below.
            this.grdTransDetailResult.RenrafenDataGridView.AddCheckBoxColumn();

            // This hidden column holds each row's onlinekey. The delete link,
            // GetSelectedOnlinekeys and DeleteRow all read the key from here, so renaming it
            // breaks all three.
            this.grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "onlinekey", HeaderText = "", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });
            this.grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewImageColumn { Name = "itemPic", HeaderText = "图片", Width = 100, ImageLayout = DataGridViewImageCellLayout.Zoom, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });
            // itemName is the only column set to Fill, so it takes up whatever width the
            // fixed-width columns leave.
            this.grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "itemName", HeaderText = "商品名称", MinimumWidth = 100, ReadOnly = true, Width = 750, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.Automatic });
            this.grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "itemCode", HeaderText = "商品编码", MinimumWidth = 70, Width = 150, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.Automatic });
            this.grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "itemState", HeaderText = "商品状态", AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.Automatic });
            this.grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn { Name = "shopSort", HeaderText = "自定义分类", MinimumWidth = 135, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.Automatic });
            // ShowTransDetailResult fills this link column's cells with text, and CellMouseDown
            // recognises it by the name "delete".
            this.grdTransDetailResult.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn { Name = "delete", HeaderText = "", Width = 100, MinimumWidth = 40, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable });

            this.grdTransDetailResult.RenrafenDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // Deleting a single row is handled on mouse down, not through a button column click
            // event.
            this.grdTransDetailResult.RenrafenDataGridView.CellMouseDown += RenrafenDataGridView_CellMouseDown;
            // Because a DataError handler is attached, the grid shows no default error dialog;
            // errors are only written to the log.
            this.grdTransDetailResult.RenrafenDataGridView.DataError += RenrafenDataGridView_DataError;
        }

        /// <summary>
        /// 列表行单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RenrafenDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative index means the click was on a row or column header, which has no item
            // behind it.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            //删除
            if (e.Button == MouseButtons.Left && this.grdTransDetailResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name == "delete")
            {
                if (XtraMessageBox.Show("删除商品时，会将选中商品从您的网店中彻底删除。您确定要删除吗？", "此删除不可恢复", MessageBoxButtons.YesNo) ==
                        DialogResult.Yes)
                {
                    // Only the row whose link was clicked is deleted.
                    this.SelectDeleteItemPresenter.DeleteItem(new List<string> { this.grdTransDetailResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["onlinekey"].Value.ToString() });
                }
            }
        }

        /// <summary>
        /// 列表行有错误时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RenrafenDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only the exception message is logged, and the grid carries on.
            Log.WriteLog(e.Exception.Message);
        }

        /// <summary>
        /// 展示列表数据
        /// </summary>
        /// <param name="listShopItem"></param>
        public void ShowTransDetailResult(IList<Shop_item> listShopItem)
        {
            // Reused for each local picture path inside the loop.
            string fileUserPicPath = string.Empty;

            try
            {
                int rowOK = 0;
                int rowError = 0;
                // Old rows are cleared first, so a null or empty list leaves the grid empty
                // instead of showing the previous results.
                if (grdTransDetailResult.RenrafenDataGridView.Rows.Count > 0)
                {
                    grdTransDetailResult.RenrafenDataGridView.Rows.Clear();
                }

                if (listShopItem == null || listShopItem.Count <= 0)
                {
                    return;
                }

                // Column autosizing is turned off while the rows are added and set back to Fill
                // after the loop.
                grdTransDetailResult.RenrafenDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                bool imgVisible = true;

                // Above 100 items the picture column is hidden and no picture is downloaded or
                // loaded. For example, 101 items give text-only rows, while exactly 100 still load
                // pictures.
                if (listShopItem.Count > 100)
                {
                    this.grdTransDetailResult.RenrafenDataGridView.Columns["itemPic"].Visible = false;
                    imgVisible = false;
                }
                else
                {
                    this.grdTransDetailResult.RenrafenDataGridView.Columns["itemPic"].Visible = true;
                }

                foreach (Shop_item shopItem in listShopItem)
                {
                    // An item with an Id of zero or less is counted as an error and gets no row.
                    // The grid can therefore have fewer rows than the list has items.
                    if (shopItem.Id > 0)
                    {
                        rowOK++;
                    }
                    else
                    {
                        rowError++;
                        continue;
                    }

                    int gridIndex = grdTransDetailResult.RenrafenDataGridView.Rows.Add();
                    DataGridViewRow dgvRow = grdTransDetailResult.RenrafenDataGridView.Rows[gridIndex];
                    dgvRow.Cells["onlinekey"].Value = shopItem.Onlinekey;
                    dgvRow.Cells["itemName"].Value = shopItem.Name;
                    dgvRow.Cells["itemCode"].Value = shopItem.Code;
                    // These codes match BindState: 0 is stock, 1 is on sale and 9 is sold out. Any
                    // other value, such as 2, is shown as "其他".
                    if (shopItem.State == 0)
                    {
                        dgvRow.Cells["itemState"].Value = "库存";
                    }
                    else if (shopItem.State == 1)
                    {
                        dgvRow.Cells["itemState"].Value = "在售";
                    }
                    else if (shopItem.State == 9)
                    {
                        dgvRow.Cells["itemState"].Value = "已售完";
                    }
                    else
                    {
                        dgvRow.Cells["itemState"].Value = "其他";
                    }
                    dgvRow.Cells["shopSort"].Value = shopItem.Shopsortnames;
                    dgvRow.Cells["delete"].Value = "删除";

                    //需要读取图片时先下载图片
                    if (!string.IsNullOrEmpty(shopItem.Photo))
                    {
                        if (imgVisible)
                        {
                            // Web addresses are downloaded. Any other non-empty Photo value is
                            // treated as a path relative to the application folder.
                            if (IsWebImage(shopItem.Photo))
                            {
                                using (System.Net.WebClient wc = new System.Net.WebClient())
                                {
                                    wc.DownloadDataCompleted += new System.Net.DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                                    // UserState carries the grid row itself, and the completion
                                    // handler writes into that row if it is still in the grid.
                                    // Each download runs asynchronously, so pictures can
                                    // arrive after this method has returned.
                                    wc.DownloadDataAsync(new Uri(shopItem.Photo), dgvRow);
                                }
                            }
                            else
                            {
                                // For example, a Photo of "pic/a.jpg" is looked up as StartupPath
                                // + "/pic/a.jpg". A missing file leaves the cell empty.
                                fileUserPicPath = Application.StartupPath + "/" + shopItem.Photo;
                                if (File.Exists(fileUserPicPath))
                                {
                                    try
                                    {
                                        using (System.Drawing.Image image = System.Drawing.Image.FromFile(fileUserPicPath))
                                        {
                                            // A 40x40 copy is stored to match the 40-pixel row
                                            // height. Because it is a separate Bitmap, the cell
                                            // keeps it after the loaded file image is disposed.
                                            dgvRow.Cells["itemPic"].Value = new System.Drawing.Bitmap(image, new System.Drawing.Size(40, 40));
                                            image.Dispose();
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }

                //待载入图片，行比较小
                grdTransDetailResult.RenrafenDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                grdTransDetailResult.RenrafenDataGridView.SortRowHeaderIndex();
            }
            catch (Exception ex)
            {
                // Any exception during binding is logged and not rethrown. The grid may then hold
                // only the rows added before the failure.
                Log.WriteLog("绑定数据时出现异常", ex);
            }
        }

        /// <summary>
        /// 是否网络图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 载入图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wc_DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            try
            {
                // Failed or cancelled downloads are ignored, and the picture cell stays empty.
                if ((e.Error == null) && (!e.Cancelled))
                {
                    DataGridViewRow dgvRow = e.UserState as DataGridViewRow;
                    // A row removed by a later Rows.Clear or DeleteRow no longer belongs to this
                    // grid. A late download is therefore dropped rather than written into a
                    // detached row.
                    if (dgvRow != null && dgvRow.DataGridView == grdTransDetailResult.RenrafenDataGridView)
                    {
                        // The raw downloaded bytes are stored, and the image column converts them
                        // into a picture when it displays the cell.
                        dgvRow.Cells["itemPic"].Value = e.Result;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取选中的onlinekey
        /// </summary>
        /// <returns></returns>
        private IList<string> GetSelectedOnlinekeys()
        {
            // An empty list is returned when nothing is selected. btnDelete_Click checks for this
            // case.
            IList<string> listTid = new List<string>();
            string onlinekey = string.Empty;

            // This uses the grid's row selection, which the check box column added in
            // InitialColumns shows (a row is ticked when selected).
            foreach (DataGridViewRow dgvRow in grdTransDetailResult.RenrafenDataGridView.SelectedRows)
            {
                onlinekey = dgvRow.Cells["onlinekey"].Value.ToString();
                listTid.Add(onlinekey);
            }

            return listTid;

        }

        /// <summary>
        /// 删除列表中某行
        /// </summary>
        /// <param name="onlinekey"></param>
        public void DeleteRow(string onlinekey)
        {
            foreach (DataGridViewRow dgvRow in grdTransDetailResult.RenrafenDataGridView.Rows)
            {
                // Only the first row with a matching key is removed, because of the break. If no
                // row matches, nothing is removed and the headers are still renumbered.
                if (dgvRow.Cells["onlinekey"].Value.ToString() == onlinekey)
                {
                    grdTransDetailResult.RenrafenDataGridView.Rows.Remove(dgvRow);
                    dgvRow.Dispose();
                    break;
                }
            }
            this.grdTransDetailResult.RenrafenDataGridView.SortRowHeaderIndex();
        }

        /// <summary>
        /// 展现主界面
        /// </summary>
        public void ShowView()
        {
            // If CommonData.ToolView is null, the view is not shown and nothing is reported.
            Renrafen.ToolBox.Tool.ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitalData(int shopId, IList<Shop_item> listShopItem, IList<Sys_shopSort> listShopSorts)
        {
            // Order: sort filter, state filter, shop, then the item rows. The filters are bound
            // before any results are displayed.
            BindShopSort(listShopSorts);

            BindState();

            BindShop(shopId);

            ShowTransDetailResult(listShopItem);
        }

        /// <summary>
        /// 绑定店铺
        /// </summary>
        public void BindShop(int shopId)
        {
            // Loads the requested shop, then filters the system's shop list down to the entry
            // whose Value equals that shop's Id as a string.
            var shop = ToolServer.ShopData.GetShopById(shopId);
            //获取所有的所有店铺
            var listShopImgs = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 1, 2 });//获取所有淘宝+拍拍
            //只保留选中的店铺
            for (var i = 0; i < listShopImgs.Count; i++)
            {
                if (listShopImgs[i].Value != shop.Id.ToString())
                {
                    // Stepping i back after RemoveAt keeps the next element from being skipped.
                    // For example, with values [2, 5, 8] and shop 5, index 0 is checked again
                    // after 2 is removed.
                    listShopImgs.RemoveAt(i);
                    i--;
                }
            }
            if (listShopImgs != null)
            {
                // Any previous binding is replaced by an empty list before the filtered list is
                // assigned.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = listShopImgs;
            }
        }

        /// <summary>
        /// 绑定状态
        /// </summary>
        public void BindState()
        {
            // Shop_item objects are used only as name/state pairs for the combo box. The -10 entry
            // stands for all states, and the others match the codes shown in the grid.
            IList<Shop_item> listShopItemState = new List<Shop_item>();
            listShopItemState.Clear();
            Shop_item emptyShopItemState = new Shop_item();
            emptyShopItemState.Name = "所有商品状态";
            emptyShopItemState.State = -10;
            listShopItemState.Add(emptyShopItemState);
            emptyShopItemState = new Shop_item();
            emptyShopItemState.Name = "库存";
            emptyShopItemState.State = 0;
            listShopItemState.Add(emptyShopItemState);
            emptyShopItemState = new Shop_item();
            emptyShopItemState.Name = "在售";
            emptyShopItemState.State = 1;
            listShopItemState.Add(emptyShopItemState);
            emptyShopItemState = new Shop_item();
            emptyShopItemState.Name = "已售完";
            emptyShopItemState.State = 9;
            listShopItemState.Add(emptyShopItemState);

            cmbState.ValueMember = "State";
            cmbState.DisplayMember = "Name";
            cmbState.DataSource = listShopItemState;
            // Index 0 is the "all states" entry, so a new binding starts unfiltered.
            cmbState.SelectedIndex = 0;

        }


        /// <summary>
        /// 绑定分组
        /// </summary>
        private void BindShopSort(IList<Sys_shopSort> listShopSorts)
        {
            //用于display的LIST
            IList<Sys_shopSort> displayListShopSorts = new List<Sys_shopSort>();

            //先添加默认
            Sys_shopSort emptySys_ShopSort = new Sys_shopSort();
            // Id -1 marks the "all sorts" entry at the top, and Id -2 marks "未分类" at the bottom.
            // SelectItem passes these Ids to the presenter as strings.
            emptySys_ShopSort.Sortname = "所有自定义分类";
            emptySys_ShopSort.Id = -1;
            displayListShopSorts.Add(emptySys_ShopSort);

            //加载优化后的菜单列表
            IList<Sys_shopSort> searchListShopSorts = SearchChidList(listShopSorts, 0);
            // Only two levels are listed: top-level sorts (Parentid 0), each followed by its
            // direct children. For example, A(Id 5, parent 0) and B(Id 7, parent 5) give: all, A,
            // " --B", 未分类. A grandchild of A does not appear.
            int oldId = 0;
            IList<Sys_shopSort> searchListShopSortsTemp = null;
            //替换或者添加节点
            for (int i = 0; i < searchListShopSorts.Count; i++)
            {
                displayListShopSorts.Add(searchListShopSorts[i]);
                oldId = searchListShopSorts[i].Id;
                searchListShopSortsTemp = SearchChidList(listShopSorts, oldId);
                for (int j = 0; j < searchListShopSortsTemp.Count; j++)
                {
                    displayListShopSorts.Add(searchListShopSortsTemp[j]);
                }
            }

            //添加末尾的默认项
            emptySys_ShopSort = new Sys_shopSort();
            emptySys_ShopSort.Sortname = "未分类";
            emptySys_ShopSort.Id = -2;
            displayListShopSorts.Add(emptySys_ShopSort);

            cmbShopSorts.ValueMember = "Id";
            cmbShopSorts.DisplayMember = "Sortname";
            cmbShopSorts.DataSource = displayListShopSorts;
            // The first entry, "all sorts", is selected by default.
            cmbShopSorts.SelectedIndex = 0;

        }

        /// <summary>
        /// 搜索子菜单
        /// </summary>
        /// <param name="listShopSort"></param>
        /// <param name="parentSortId"></param>
        private IList<Sys_shopSort> SearchChidList(IList<Sys_shopSort> listShopSort, int parentSortId)
        {
            IList<Sys_shopSort> sys_Shop_SortList = new List<Sys_shopSort>();
            if (listShopSort == null || listShopSort.Count <= 0)
            {
                return sys_Shop_SortList;
            }

            //搜索子菜单
            for (int i = 0; i < listShopSort.Count; i++)
            {
                // Matches keep their order from the input list.
                if (listShopSort[i].Parentid == parentSortId)
                {
                    if (parentSortId > 0)
                    {
                        // Child names get the " --" prefix written into the objects in the passed
                        // list, not into copies.
                        listShopSort[i].Sortname = " --" + listShopSort[i].Sortname;
                    }
                    sys_Shop_SortList.Add(listShopSort[i]);
                }
            }

            return sys_Shop_SortList;
        }

        /// <summary>
        /// 给行头排序
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, starting at 1. For example, rows that are visible,
            // hidden, visible get headers "1", unchanged, "2".
            int rowIndex = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible == true)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = rowIndex.ToString();
                    rowIndex++;
                }
            }
        }

        #region  页面点击事件

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            SelectItem();
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void SelectItem()
        {
            // The shop and state values are converted to int, while the sort Id is passed as a
            // string. The name text is only trimmed before it is passed on.
            this.SelectDeleteItemPresenter.SearchShopItem(Convert.ToInt32(this.cmbShop.SelectedValue.ToString()), Convert.ToInt32(cmbState.SelectedValue.ToString()), tbName.Text.Trim(), cmbShopSorts.SelectedValue.ToString());
        }

        /// <summary>
        /// 重新开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            // Navigation is left entirely to the presenter, and the view does not change itself
            // here.
            this.SelectDeleteItemPresenter.GoHomePage();
        }

        /// <summary>
        /// 删除选中的商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no selected rows, the user is told to select items and no confirmation is
            // shown.
            if (GetSelectedOnlinekeys() == null || GetSelectedOnlinekeys().Count == 0)
            {
                XtraMessageBox.Show("请先选择您要进行删除的商品！");
                return;
            }

            if (XtraMessageBox.Show("删除商品时，会将选中商品从您的网店中彻底删除。您确定要删除吗？", "此删除不可恢复", MessageBoxButtons.YesNo) ==
                        DialogResult.Yes)
            {
                // The keys are read again after the user confirms, so they reflect the selection
                // at that moment.
                this.SelectDeleteItemPresenter.DeleteItem(GetSelectedOnlinekeys());
            }
        }

        #endregion 页面点击事件

    }
}
