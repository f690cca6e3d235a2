/*
 * Lets the user move shop items from a listing grid into a chosen grid and then hand the chosen
 * ones on as download records. dgvListingItem holds the items passed to InitalData or
 * BindGridView, with a check column that marks what is chosen. dgvChooseItem mirrors the checked
 * rows, and the two grids are matched through the online key kept in hidden columns. Every
 * selection handler keeps the check marks and the chosen grid in step and renumbers the row
 * headers. Searching, clearing history, restarting and the final step all go through
 * SelectCreateDescItemPresenter, so it must be set before the user can press those buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.CreateVideo.View
{
    public partial class SelectCreateDescItemView : DevExpress.XtraEditors.XtraUserControl
    {
        public SelectCreateDescItemView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Receives every search, history-clear, restart and save request; the handlers call it
        /// without a null check, so it has to be assigned before the view is used.
        /// </summary>
        public jalrero.CreateVideo.IPresenter.ISelectCreateDescItemPresenter SelectCreateDescItemPresenter { get; set; }

        /// <summary>
        /// Copied into the Taskid of every record that btnCreateDesc_Click builds.
        /// </summary>
        public int TaskId { get; set; }

        /// <summary>
        /// Shows this control through the shared tool view when one exists, then hooks dgv_Paint on
        /// both grids so each draws its visible-row count in the corner header cell.
        /// </summary>
        public void ShowView()
        {
            Renrafen.ToolBox.Tool.ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            dgvListingItem.Paint += new PaintEventHandler(dgv_Paint);
            dgvChooseItem.Paint += new PaintEventHandler(dgv_Paint);
        }

        /// <summary>
        /// Counts only visible rows and centres the count text in the top-left header cell. For
        /// example, with RowHeadersWidth 60 and text 30 wide, x = (60 - 30) / 2 = 15; with a header
        /// 24 high and text 14 high, y = (24 - 14) / 2 + 2 = 7.
        /// </summary>
        private void dgv_Paint(object sender, PaintEventArgs e)
        {
            if (sender is DataGridView)
            {
                DataGridView dgv = sender as DataGridView;

                int vCount = 0;

                foreach (DataGridViewRow vRow in dgv.Rows)
                {
                    if (vRow.Visible)
                    {
                        vCount++;
                    }
                }

                // The count is prefixed with the character 共 and has no separator, so 12 visible
                // rows draw as 共12.
                string rowCountShow = "共" + vCount;

                SizeF vSize = e.Graphics.MeasureString(rowCountShow, this.Font);

                float vX = (dgv.RowHeadersWidth - vSize.Width) / 2;
                float vY = (dgv.ColumnHeadersHeight - vSize.Height) / 2 + 2;

                e.Graphics.DrawString(rowCountShow, this.Font, new SolidBrush(this.ForeColor), vX, vY);
            }
        }

        /// <summary>
        /// 初始化界面数据
        /// </summary>
        /// <param name="itemState">1-在售    0-仓库</param>
        /// <param name="listShopItem"></param>
        /// <param name="listShopSorts"></param>
        public void InitalData(int itemState, IList<Shop_item> listShopItem, IList<Sys_shopSort> listShopSorts)
        {
            // Only the value 1 gives the on-sale title; every other value, not just 0, gives the
            // warehouse title.
            if (itemState == 1)
            {
                this.groupBox1.Text = "在售商品";
            }
            else
            {
                this.groupBox1.Text = "库存商品";
            }

            //处理分类
            IList<Sys_shopSort> searchList = new List<Sys_shopSort>();

            // Sentinel entries bracket the real categories: Id -1 comes first and is selected by
            // default, Id -2 comes last. btnSearch_Click passes SelectedValue as a string, so
            // these reach the presenter as "-1" and "-2".
            Sys_shopSort vShopSort = new Sys_shopSort();
            vShopSort.Sortname = "全部分类";
            vShopSort.Id = -1;
            searchList.Add(vShopSort);

            // Builds a two-level list: roots are entries whose Parentid is 0, each followed
            // directly by its own children. Entries nested deeper than one level are never added.
            // With roots A (Id 1) and B (Id 2) and a child C under A, the combo reads: all, A,
            // --C, B, uncategorized.
            IList<Sys_shopSort> parentList = SearchChidList(listShopSorts, 0);
            int parentId = 0;
            IList<Sys_shopSort> childList = null;
            for (int i = 0; i < parentList.Count; i++)
            {
                searchList.Add(parentList[i]);

                parentId = parentList[i].Id;
                childList = SearchChidList(listShopSorts, parentId);

                for (int c = 0; c < childList.Count; c++)
                {
                    searchList.Add(childList[c]);
                }
            }
            vShopSort = new Sys_shopSort();
            vShopSort.Sortname = "未分类";
            vShopSort.Id = -2;
            searchList.Add(vShopSort);

            // ValueMember and DisplayMember are set before DataSource so the binding picks them up
            // when the list is attached; SelectedIndex 0 then selects the Id -1 entry.
            this.cmbShopSorts.ValueMember = "Id";
            this.cmbShopSorts.DisplayMember = "Sortname";
            this.cmbShopSorts.DataSource = searchList;
            this.cmbShopSorts.SelectedIndex = 0;

            //处理是否过滤已生成的商品
            this.ckExcludeHistoryData.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("jalrero", 
                "wirelessdesc", "excludeCreateDesc","false"));

            // Binding runs last, after the category combo and exclusion flag are set.
            BindGridView(listShopItem); 
        }

        /// <summary>
        /// Returns the entries whose Parentid equals parentSortId, in input order, or an empty list
        /// for null or empty input. For a positive parentSortId it prefixes " --" to Sortname on
        /// the caller's own objects, which is how children appear indented in the combo.
        /// </summary>
        private IList<Sys_shopSort> SearchChidList(IList<Sys_shopSort> listShopSort, int parentSortId)
        {
            IList<Sys_shopSort> childList = new List<Sys_shopSort>();

            if (listShopSort == null || listShopSort.Count <= 0)
            {
                return childList;
            }

            for (int i = 0; i < listShopSort.Count; i++)
            {
                if (listShopSort[i].Parentid == parentSortId)
                {
                    if (parentSortId > 0)
                    {
                        listShopSort[i].Sortname = " --" + listShopSort[i].Sortname;
                    }
                    childList.Add(listShopSort[i]);
                }
            }

            return childList;
        }

        /// <summary>
        /// 商品列表数据绑定
        /// </summary>
        /// <param name="listShopItem"></param>
        public void BindGridView(IList<Shop_item> listShopItem)
        {
            // Rebuilds only the listing grid; the chosen grid is left as it is. The online keys of
            // the chosen rows are collected first so that listed items that are already chosen
            // come back checked.
            this.dgvListingItem.Rows.Clear();

            //保存控件数据
            IList<string> onlineKeyList = new List<string>();

            foreach (DataGridViewRow vRow in this.dgvChooseItem.Rows)
            {
                onlineKeyList.Add(DataConvert.ToString(vRow.Cells["onlineKeyChoose"].Value));
            }

            if (listShopItem != null && listShopItem.Count > 0)
            {
                int rowIndex = 0;
                DataGridViewRow vRow = null;
                foreach (Shop_item vItem in listShopItem)
                {
                    rowIndex = this.dgvListingItem.Rows.Add();
                    vRow = this.dgvListingItem.Rows[rowIndex];
                    vRow.Cells["onlineKeyListing"].Value = vItem.Onlinekey;
                    vRow.Cells["shopIdListing"].Value = vItem.Shopid;
                    vRow.Cells["sysIdListing"].Value = vItem.Sysid;
                    vRow.Cells["ItemNameListing"].Value = vItem.Name;
                    vRow.Cells["ItemCodeListing"].Value = vItem.Code;
                    vRow.Cells["url"].Value = "查看";
                    vRow.Cells["DetailurlListing"].Value = vItem.Showurl;
                    vRow.Cells["shopSortNamesListing"].Value = vItem.Shopsortnames;
                    vRow.Cells["stateListing"].Value = GetSatate(vItem.State);

                    // A chosen item that is absent from the new listing stays in the chosen grid
                    // but has no row to show its check mark.
                    if (onlineKeyList.Contains(vItem.Onlinekey))
                    {
                        vRow.Cells["checkBox"].Value = true;
                    }
                    else
                    {
                        vRow.Cells["checkBox"].Value = false;
                    }
                }
                // Row numbers are only refreshed when at least one item was bound.
                SortGridRowHeaderIndex(this.dgvListingItem);
            }
        }

        /// <summary>
        /// Maps the item state code to its display label; any code other than 0, 1, -1 or 9 shows
        /// as an empty cell.
        /// </summary>
        private string GetSatate(int stateNum)
        {
            switch (stateNum)
            {
                case 0:
                    return "库存";
                case 1:
                    return "在售";
                case -1:
                    return "违规";
                case 9:
                    return "已售完";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 重新排序RowHeader.Index
        /// </summary>
        /// <param name="dgvGrid">数据表格实例</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers visible rows 1, 2, 3 in order. Hidden rows are skipped and keep whatever
            // header value they had, so the visible numbering has no gaps.
            int vIndex = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = vIndex.ToString();
                    vIndex++;
                }
            }
        }

        #region 商品选择
        /// <summary>
        /// 全部选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Empties the chosen grid before adding every listing row, so the chosen grid ends up
            // holding exactly the current listing in its order. Items chosen earlier that are not
            // in the current listing are dropped.
            dgvChooseItem.Rows.Clear();
            DataGridViewRow vRow = null;
            DataGridViewRow vSelectRow = null;
            for (int i = 0; i < this.dgvListingItem.Rows.Count; i++)
            {
                vRow = this.dgvListingItem.Rows[i];
                vRow.Cells["checkBox"].Value = true;

                vRow.Selected = true;
                //向已选商品中添加
                int rowIndex = this.dgvChooseItem.Rows.Add();
                vSelectRow = this.dgvChooseItem.Rows[rowIndex];
                vSelectRow.Cells["ItemNameChoose"].Value = vRow.Cells["ItemNameListing"].Value;
                vSelectRow.Cells["DetailurlChoose"].Value = vRow.Cells["DetailurlListing"].Value;
                vSelectRow.Cells["ItemCodeChoose"].Value = vRow.Cells["ItemCodeListing"].Value;
                vSelectRow.Cells["delete"].Value = "删除";
                vSelectRow.Cells["onlineKeyChoose"].Value = vRow.Cells["onlineKeyListing"].Value;
                vSelectRow.Cells["sysIdChoose"].Value = vRow.Cells["sysIdListing"].Value;
                vSelectRow.Cells["shopIdChoose"].Value = vRow.Cells["shopIdListing"].Value;
                // Chosen rows get alternating colours by index: rows 0 and 2 take
                // SystemColors.Info, rows 1 and 3 take SystemColors.Window.
                vSelectRow.DefaultCellStyle.BackColor = (rowIndex % 2) == 0 ? SystemColors.Info : SystemColors.Window;
            }

            SortGridRowHeaderIndex(dgvChooseItem);
        }
        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Flips each listing row through Reverse: checked rows leave the chosen grid,
            // unchecked rows are appended to it.
            foreach (DataGridViewRow vRow in this.dgvListingItem.Rows)
            {
                Reverse(vRow);
            }

            SortGridRowHeaderIndex(dgvChooseItem);
        }

        /// <summary>
        /// 全不选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataGridViewRow vRow = null;

            for (int i = 0; i < dgvListingItem.Rows.Count; i++)
            {
                vRow = dgvListingItem.Rows[i];

                // Only rows that are currently checked are touched, so unchecked rows cost no
                // search of the chosen grid.
                if (DataConvert.ToBoolean(vRow.Cells["checkBox"].Value))
                {
                    vRow.Cells["checkBox"].Value = false;
                    vRow.Selected = false;
                    string onlineKey = DataConvert.ToString(vRow.Cells["onlineKeyListing"].Value);
                    // Removes only the first chosen row carrying the same online key, then stops
                    // looking.
                    for (int c = 0; c < dgvChooseItem.Rows.Count; c++)
                    {
                        if (DataConvert.ToString(dgvChooseItem.Rows[c].Cells["onlineKeyChoose"].Value).Equals(onlineKey))
                        {
                            dgvChooseItem.Rows.RemoveAt(c);
                            break;
                        }
                    }
                }
            }

            SortGridRowHeaderIndex(dgvChooseItem);
        }

        /// <summary>
        /// Unchecks and deselects every listing row, then empties the chosen grid. No renumbering
        /// is needed because nothing is left in it.
        /// </summary>
        private void linkClearAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < dgvListingItem.Rows.Count; i++)
            {
                dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                dgvListingItem.Rows[i].Selected = false;
            }
            this.dgvChooseItem.Rows.Clear();
        }

        /// <summary>
        /// 反选单个商品
        /// </summary>
        /// <param name="dgvRow"></param>
        private void Reverse(DataGridViewRow dgvRow)
        {
            // Flips the row's check value and keeps the chosen grid in step with it. Going to
            // checked appends a copy of the row's visible and hidden cells; going to unchecked
            // removes the first chosen row with the same online key.
            bool isChecked = DataConvert.ToBoolean(dgvRow.Cells["checkBox"].Value);

            dgvRow.Cells["checkBox"].Value = (!isChecked);

            if (!isChecked)
            {
                //向已选商品中添加
                int vRowIndex = this.dgvChooseItem.Rows.Add();
                DataGridViewRow vSelectRow = this.dgvChooseItem.Rows[vRowIndex];

                vSelectRow.Cells["ItemNameChoose"].Value = dgvRow.Cells["ItemNameListing"].Value;
                vSelectRow.Cells["DetailurlChoose"].Value = dgvRow.Cells["DetailurlListing"].Value;
                vSelectRow.Cells["ItemCodeChoose"].Value = dgvRow.Cells["ItemCodeListing"].Value;
                vSelectRow.Cells["delete"].Value = "删除";
                vSelectRow.Cells["onlineKeyChoose"].Value = dgvRow.Cells["onlineKeyListing"].Value;
                vSelectRow.Cells["sysIdChoose"].Value = dgvRow.Cells["sysIdListing"].Value;
                vSelectRow.Cells["shopIdChoose"].Value = dgvRow.Cells["shopIdListing"].Value;
                // Uses the same alternating colours as linkAll_LinkClicked, based on the index of
                // the new row.
                vSelectRow.DefaultCellStyle.BackColor = (vRowIndex % 2) == 0 ? SystemColors.Info : SystemColors.Window;
            }
            else
            {
                string onlineKey = DataConvert.ToString(dgvRow.Cells["onlineKeyListing"].Value);
                for (int c = 0; c < dgvChooseItem.Rows.Count; c++)
                {
                    if (DataConvert.ToString(dgvChooseItem.Rows[c].Cells["onlineKeyChoose"].Value).Equals(onlineKey))
                    {
                        dgvChooseItem.Rows.RemoveAt(c);
                        break;
                    }
                }
            }
        }
        #endregion

        private void btnChooseSearch_Click(object sender, EventArgs e)
        {
            // Keeps only the chosen rows whose code or name contains the typed text as a
            // case-sensitive substring; the other chosen rows are discarded. An empty box matches
            // every row, so the chosen grid is kept whole. The listing check marks are then
            // rebuilt to match the rows that remain.
            string key = this.txtChooseName.Text;
            IList<DataGridViewRow> dataList = new List<DataGridViewRow>();
            Dictionary<string, string> hasSelectCode = new Dictionary<string, string>();

            foreach (DataGridViewRow vRow in dgvChooseItem.Rows)
            {
                if (DataConvert.ToString(vRow.Cells["ItemCodeChoose"].Value).Contains(key)
                    || DataConvert.ToString(vRow.Cells["ItemNameChoose"].Value).Contains(key))
                {
                    dataList.Add(vRow);
                    // The dictionary is used as a set of the online keys that survive the filter;
                    // its values are never read.
                    hasSelectCode[DataConvert.ToString(vRow.Cells["onlineKeyChoose"].Value)] = "1";
                }
            }


            // After Clear the saved row objects no longer belong to the grid, so Rows.Add can take
            // them back with their values and colours intact.
            dgvChooseItem.Rows.Clear();

            if (dataList.Count > 0)
            {
                for (int i = 0; i < dataList.Count; i++)
                {
                    dgvChooseItem.Rows.Add(dataList[i]);
                }

                SortGridRowHeaderIndex(dgvChooseItem);
            }

            // Every listing row is first unchecked and deselected, then re-checked only if its
            // online key survived the filter.
            for (int i = 0; i < this.dgvListingItem.Rows.Count; i++)
            {
                this.dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                this.dgvListingItem.Rows[i].Selected = false;

                string vSysCode = DataConvert.ToString(this.dgvListingItem.Rows[i].Cells["onlineKeyListing"].Value);
                if (hasSelectCode.ContainsKey(vSysCode))
                {
                    this.dgvListingItem.Rows[i].Cells["checkBox"].Value = true;
                }
            }
        }

        private void btnCreateDesc_Click(object sender, EventArgs e)
        {
           
            // Builds one record per chosen row, with Downloadstate 0, the current TaskId and the
            // current time. When the chosen grid is empty, a message is shown and the presenter is
            // not called.
            IList<Sp_waitDownloadItem> itemList = new List<Sp_waitDownloadItem>();
            Sp_waitDownloadItem vItem = null;
            foreach (DataGridViewRow vRow in this.dgvChooseItem.Rows)
            {
                vItem = new Sp_waitDownloadItem();
                vItem.Detailurl = DataConvert.ToString(vRow.Cells["DetailurlChoose"].Value);
                vItem.Downloadstate = 0;
                vItem.Name = DataConvert.ToString(vRow.Cells["ItemNameChoose"].Value);
                vItem.Onlinekey = DataConvert.ToString(vRow.Cells["onlineKeyChoose"].Value);
                // Shop and system ids come back from the hidden cells through DataConvert.ToInt,
                // because cells store them as plain objects.
                vItem.Shopid = DataConvert.ToInt(vRow.Cells["shopIdChoose"].Value);
                vItem.Sysid = DataConvert.ToInt(vRow.Cells["sysIdChoose"].Value);
                vItem.Taskid = this.TaskId;
                vItem.Modifytime = DateTime.Now;
                itemList.Add(vItem);
            }
            
            if (itemList.Count == 0)
            {
                XtraMessageBox.Show("请选择要制作主图视频的商品", "操作提示");
                return;
            }

            SelectCreateDescItemPresenter.SaveAndStartDownLoad(itemList);
        }

        /// <summary>
        /// 单元格鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvListingItem_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Acts only on a left press over a data cell. Pressing in the detail column opens the
            // row's hidden detail URL in the default browser, or shows a message when that URL is
            // empty.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (this.dgvListingItem.Columns[e.ColumnIndex].Name == "url")
            {
                string url = DataConvert.ToString(this.dgvListingItem["DetailurlListing", e.RowIndex].Value);

                if (!string.IsNullOrEmpty(url))
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(url);
                }
                else
                {
                    XtraMessageBox.Show("此商品无详情");
                }
            }
        }

        /// <summary>
        /// 单元格鼠标弹起事件(列表中选择商品)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvListingItem_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // Right and middle clicks are ignored. A release on a header row, for example after
            // clicking a column header to sort, only renumbers the listing.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                SortGridRowHeaderIndex(this.dgvListingItem);
                return;
            }

            // A plain click in the check column with a single row selected toggles that row
            // through Reverse. Any other release adds every selected, still-unchecked row to the
            // chosen grid and never removes a row. For example, shift-selecting three rows where
            // one is already checked appends two rows.
            if (e.ColumnIndex >= 0 && dgvListingItem.Columns[e.ColumnIndex].Name.Equals("checkBox") && this.dgvListingItem.SelectedRows.Count < 2)
            {
                // With no row selected the release is ignored and nothing is renumbered.
                if (this.dgvListingItem.SelectedRows.Count == 0)
                {
                    return;
                }
                else if (this.dgvListingItem.SelectedRows.Count == 1)
                {
                    Reverse(this.dgvListingItem.Rows[e.RowIndex]);
                }
            }
            else
            {
                Dictionary<string, int> exitList = new Dictionary<string, int>();

                foreach (DataGridViewRow vRow in this.dgvChooseItem.Rows)
                {
                    exitList[DataConvert.ToString(vRow.Cells["onlineKeyChoose"].Value)] = 0;
                }

                DataGridViewRow vSelectRow = null;
                DataGridViewRow vListRow = null;
                for (int i = 0; i < this.dgvListingItem.SelectedRows.Count; i++)
                {
                    vListRow = this.dgvListingItem.SelectedRows[i];

                    if (!DataConvert.ToBoolean(vListRow.Cells["checkBox"].Value))
                    {
                        vListRow.Cells["checkBox"].Value = true;
                        // The row stays selected so the highlight keeps matching the check marks.
                        vListRow.Selected = true;
                        //向已选商品中添加
                        int rowIndex = this.dgvChooseItem.Rows.Add();
                        vSelectRow = this.dgvChooseItem.Rows[rowIndex];
                        vSelectRow.Cells["ItemNameChoose"].Value = vListRow.Cells["ItemNameListing"].Value;
                        vSelectRow.Cells["DetailurlChoose"].Value = vListRow.Cells["DetailurlListing"].Value;
                        vSelectRow.Cells["ItemCodeChoose"].Value = vListRow.Cells["ItemCodeListing"].Value;
                        vSelectRow.Cells["delete"].Value = "删除";
                        vSelectRow.Cells["onlineKeyChoose"].Value = vListRow.Cells["onlineKeyListing"].Value;
                        vSelectRow.Cells["sysIdChoose"].Value = vListRow.Cells["sysIdListing"].Value;
                        vSelectRow.Cells["shopIdChoose"].Value = vListRow.Cells["shopIdListing"].Value;
                        vSelectRow.DefaultCellStyle.BackColor = (rowIndex % 2) == 0 ? SystemColors.Info : SystemColors.Window;
                    }
                }
            }

            // Both grids are renumbered because either may have gained rows in this handler.
            SortGridRowHeaderIndex(this.dgvListingItem);
            SortGridRowHeaderIndex(this.dgvChooseItem);
        }

        #region 已选择待制作主图视频的商品
        /// <summary>
        /// 单元格鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvChooseItem_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A left press in the delete column unchecks every listing row whose online key
            // matches, not just the first, and then removes that chosen row. The chosen grid is
            // renumbered after any left press on a data cell.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (this.dgvChooseItem.Columns[e.ColumnIndex].Name == "delete")
            {
                //遍历商品列表，取消与当前行相同商品的勾选
                for (int i = 0; i < this.dgvListingItem.Rows.Count; i++)
                {
                    if (this.dgvListingItem.Rows[i].Cells["onlineKeyListing"].Value.Equals(this.dgvChooseItem.Rows[e.RowIndex].Cells["onlineKeyChoose"].Value))
                    {
                        this.dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                        this.dgvListingItem.Rows[i].Cells["checkBox"].Selected = false;
                    }
                }

                this.dgvChooseItem.Rows.Remove(this.dgvChooseItem.Rows[e.RowIndex]);
            }

            SortGridRowHeaderIndex(this.dgvChooseItem);
        }

        private void dgvChooseItem_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A left release on a header row, such as after a sort, only renumbers the chosen
            // grid.
            if (e.RowIndex < 0 && e.Button == MouseButtons.Left)
            {
                SortGridRowHeaderIndex(this.dgvChooseItem);
                return;
            }
        }
        #endregion

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Sends the trimmed name text, the selected category Id as a string and the exclusion
            // flag to the presenter.
            SelectCreateDescItemPresenter.SearchShopItem(this.tbName.Text.Trim(), this.cmbShopSorts.SelectedValue.ToString(),this.ckExcludeHistoryData.Checked);
        }

        /// <summary>
        /// 清除制作历史
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkClearHistory_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // History is cleared only after the user confirms with OK; cancelling leaves it
            // untouched.
            DialogResult result = XtraMessageBox.Show("清除复制历史，会把曾经处理过的商品记录（只是记录）全部删除，您确定要清除吗?", "提示信息", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                SelectCreateDescItemPresenter.ClearHistoryData();
            }
        }

        /// <summary>
        /// 返回上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Restarting happens only after the user confirms with OK, because the current
            // progress is lost when it does.
            DialogResult vResult = DevExpress.XtraEditors.XtraMessageBox.Show("重新开始时，当前的生成进度将丢失。您确定要重新开始制作主图视频吗？", "操作提示", MessageBoxButtons.OKCancel);

            if (vResult == System.Windows.Forms.DialogResult.OK)
            {
                SelectCreateDescItemPresenter.GoHomePage();
            }
        }

        private void lkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed help page in the default browser.
            UrlUtil.OpenUrlUseDefaultBrowser("http://www.vendor-help.example/help/3952.html");
        }

        private void ckExcludeHistoryData_Click(object sender, EventArgs e)
        {
            // Runs the same search as btnSearch_Click, so toggling the box refreshes the listing
            // at once. Checked is read after the click has already flipped it, so the new state is
            // the one sent.
            SelectCreateDescItemPresenter.SearchShopItem(this.tbName.Text.Trim(), this.cmbShopSorts.SelectedValue.ToString(),this.ckExcludeHistoryData.Checked);
        }
    }
}
