/*
 * Lets the user build a set of shop items to batch-edit: a searchable listing grid on the left and
 * a "chosen" grid on the right, with the chosen set finally handed to the presenter as download
 * records. The two grids are the only selection state, and the online key ties them together: a
 * listing row's checkbox is true exactly while a chosen row with the same key has been added by
 * these handlers. Presenter and TaskId must be set before any button is used. ShowView attaches
 * painting and displays the control, BindGridView refills the listing, and every search and
 * navigation request goes to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.IPresenter;
using Renrafen.ToolBox.Tool;


namespace jalrero.BatchEdit.View
{
    /// <summary>
    /// 查询一口价列表界面
    /// </summary>
    public partial class SecondStepSelectEditItemView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// All controls, columns and event wiring come from the designer part; the grid column
        /// names used as string keys below must match the names set there.
        /// </summary>
        public SecondStepSelectEditItemView()
        {
            InitializeComponent();
        }

        #region 公开属性和方法

        /// <summary>
        /// 批量修改任务ID
        /// </summary>
        public int TaskId { get; set; }

        /// <summary>
        /// 第二步的Presenter
        /// </summary>
        public ISecondStepSelectEditItemPresenter Presenter { get; set; }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void ShowView()
        {
            //注册表格事件，用于显示行标题
            dgvListingItem.Paint += dgv_Paint;
            // Each call attaches the handlers again, so calling ShowView once per instance keeps
            // one count drawn per paint.
            dgvChooseItem.Paint += dgv_Paint;

            //绑定界面
            ToolViewBase toolView = CommonData.ToolView;
            // With no tool view registered, the control is neither docked nor shown.
            if (toolView != null)
            {
                this.Dock = DockStyle.Fill;
                // Docking to Fill happens before the tool view receives the control, so it sizes
                // to whatever host that view places it in.
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 在表格左上角显示可见行数
        /// </summary>
        private void dgv_Paint(object sender, PaintEventArgs e)
        {
            // The same handler serves both grids, so the grid is taken from the sender rather than
            // from a field.
            if (sender is DataGridView)
            {
                DataGridView dgvGrid = sender as DataGridView;
                int visibleCount = 0;
                foreach (DataGridViewRow row in dgvGrid.Rows)
                {
                    // Hidden rows are skipped, so the count matches the row numbers written by
                    // SortGridRowHeaderIndex.
                    if (row.Visible)
                    {
                        visibleCount++;
                    }
                }
                // The text is centred in the top-left header cell. For example, with
                // RowHeadersWidth 60 and a measured width of 30, x = (60 - 30) / 2 = 15; y is
                // centred in the column header height and shifted down 2 pixels.
                string countText = "共" + visibleCount;
                SizeF textSize = e.Graphics.MeasureString(countText, this.Font);
                float x = (dgvGrid.RowHeadersWidth - textSize.Width) / 2f;
                float y = (dgvGrid.ColumnHeadersHeight - textSize.Height) / 2f + 2f;
                e.Graphics.DrawString(countText, this.Font, new SolidBrush(this.ForeColor), x, y);
            }
        }

        /// <summary>
        /// 绑定一口价数据列表
        /// </summary>
        /// <param name="shopItemsList">宝贝列表</param>
        /// <param name="isExcludeHistoryData">是否排除修改了的数据</param>
        public void BindGridView(IList<Shop_item> shopItemsList, bool isExcludeHistoryData)
        {
            //安该数据库中排除历史数据的默认配置选中
            ckExcludeHistoryData.Checked = isExcludeHistoryData;

            // An empty or null result clears only the listing grid; the chosen grid keeps its
            // rows, so earlier picks survive a search that finds nothing.
            if (shopItemsList == null || shopItemsList.Count == 0)
            {
                this.dgvListingItem.Rows.Clear();
                return;
            }
            
            this.dgvListingItem.Rows.Clear();

            this.dgvChooseItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Keys already in the chosen grid are collected first so that freshly loaded rows for
            // those items come back checked, keeping both grids consistent across searches.
            IList<string> alreadyChoosedKeys = new List<string>();
            foreach (DataGridViewRow row in this.dgvChooseItem.Rows)
            {
                alreadyChoosedKeys.Add(DataConvert.ToString(row.Cells["onlineKeyChoose"].Value));
            }

            //数据绑定表格--显示可修改
            int index;
            DataGridViewRow dgvRow;
            // Rows are added in the order of shopItemsList; each row keeps the hidden ids and URL
            // that the chosen grid copies later.
            foreach (Shop_item myitems in shopItemsList)
            {
                //--[商品列表信息表格]添加一行
                index = this.dgvListingItem.Rows.Add();
                dgvRow = this.dgvListingItem.Rows[index];

                dgvRow.Cells["SysIdListing"].Value = myitems.Sysid;
                dgvRow.Cells["ItemNameListing"].Value = myitems.Name; ;
                dgvRow.Cells["OnlineKeyListing"].Value = myitems.Onlinekey;
                dgvRow.Cells["url"].Value = "查看";
                dgvRow.Cells["DetailurlListing"].Value = myitems.Showurl;
                dgvRow.Cells["shopSortNamesListing"].Value = myitems.Shopsortnames; //分类
                // The numeric state becomes a display word through GetSatate; codes it does not
                // know show as an empty cell.
                dgvRow.Cells["stateListing"].Value = GetSatate(myitems.State); //商品状态
                dgvRow.Cells["ItemCodeListing"].Value = myitems.Code;   //编码                              
                dgvRow.Cells["checkBox"].Value = false;
                dgvRow.Cells["shopIdListing"].Value = myitems.Shopid;
                // Matching is by online key only, so the same key appearing twice in the listing
                // marks both rows checked.
                if (alreadyChoosedKeys.Contains(myitems.Onlinekey))
                {
                    dgvRow.Cells["checkBox"].Value = true;
                }
                else
                {
                    dgvRow.Cells["checkBox"].Value = false;
                }
            }
            // Rows are renumbered after the whole list is added so header numbers start at 1 for
            // the new result.
            this.SortGridRowHeaderIndex(this.dgvListingItem);
        }

        /// <summary>
        /// 获得状态
        /// </summary>
        /// <param name="stateNum"></param>
        /// <returns></returns>
        private string GetSatate(int stateNum)
        {
            // Maps item state codes to labels, e.g. 9 gives "已售完" and 1 gives "在售"; any other
            // value, such as 5, returns an empty string.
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
        /// 绑定表格头部序号显示
        /// </summary>
        /// <param name="dgvGrid">表格</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, counting up from 1. For rows visible, hidden, visible the
            // headers become "1", unchanged, "2"; hidden rows keep whatever header value they had.
            int index = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (!dgvGrid.Rows[i].Visible)
                {
                    continue;
                }
                dgvGrid.Rows[i].HeaderCell.Value = index.ToString();
                index++;
            }
        }

        #endregion
        #region 界面事件
        /// <summary>
        /// 全选
        /// </summary>
        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The chosen grid is emptied first and rebuilt from the listing, so nothing is
            // duplicated, but chosen items not present in the current listing are dropped.
            this.dgvChooseItem.Rows.Clear();
            DataGridViewRow row = null;
            for (int i = 0; i < this.dgvListingItem.Rows.Count; i++)
            {
                row = this.dgvListingItem.Rows[i];
                row.Cells["checkBox"].Value = true;
                // Rows are also selected so the grid highlights every checked row.
                row.Selected = true;
                //--添加一行到已选择
                //--[已选择数据表格]添加一行
                int index = this.dgvChooseItem.Rows.Add();
                DataGridViewRow dgvRow = this.dgvChooseItem.Rows[index];
                dgvRow.Cells["sysIdChoose"].Value = row.Cells["SysIdListing"].Value;
                dgvRow.Cells["ItemNameChoose"].Value = row.Cells["ItemNameListing"].Value;
                dgvRow.Cells["DetailurlChoose"].Value = row.Cells["DetailurlListing"].Value;
                dgvRow.Cells["OnlineKeyChoose"].Value = row.Cells["OnlineKeyListing"].Value;
                dgvRow.Cells["shopIdChoose"].Value = row.Cells["shopIdListing"].Value;
                // Back colours alternate by position in the chosen grid: indexes 0, 2, 4 get
                // SystemColors.Info and 1, 3, 5 get SystemColors.Window.
                dgvRow.Cells["delete"].Value = "删除";
                //偶数行高亮（Tip：{行,列}）
                dgvRow.DefaultCellStyle.BackColor = index % 2 == 0 ? SystemColors.Info : SystemColors.Window;
            }
            this.SortGridRowHeaderIndex(this.dgvChooseItem);
        }

        /// <summary>
        /// 反选
        /// </summary>
        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // 遍历当前页所有行
            foreach (DataGridViewRow row in this.dgvListingItem.Rows)
            {
                //--可修改列表中：选择或取消 一行到已选择列表
                this.Reverse(row);
            }
            // Reverse itself does not renumber, so the chosen grid is renumbered once after all
            // toggles; the listing grid's numbers do not change here.
            this.SortGridRowHeaderIndex(this.dgvChooseItem);
        }

        /// <summary>
        /// 全不选
        /// </summary>
        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only checked rows are touched; each one removes at most one chosen row with the same
            // key because the inner loop stops at the first match.
            for (int i = 0; i < this.dgvListingItem.Rows.Count; i++)
            {
                if (DataConvert.ToBoolean(this.dgvListingItem.Rows[i].Cells["checkBox"].Value))
                {
                    this.dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                    this.dgvListingItem.Rows[i].Selected = false;
                    string tempOnlineKey = DataConvert.ToString(this.dgvListingItem.Rows[i].Cells["OnlineKeyListing"].Value);
                    //如果在已选里
                    for (int j = 0; j < this.dgvChooseItem.Rows.Count; j++)
                    {
                        // Keys are compared as strings via DataConvert.ToString, so a null cell
                        // compares as whatever that method returns for null.
                        if (DataConvert.ToString(this.dgvChooseItem.Rows[j].Cells["OnlineKeyChoose"].Value).Equals(tempOnlineKey))
                        {
                            this.dgvChooseItem.Rows.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
            this.SortGridRowHeaderIndex(this.dgvChooseItem);
        }

        /// <summary>
        /// 清除
        /// </summary>
        private void linkClearAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Unchecks and deselects every listing row, then empties the chosen grid in one step,
            // which unlike linkAllFalse also removes chosen items not shown in the listing.
            for (int i = 0; i < this.dgvListingItem.Rows.Count; i++)
            {
                this.dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                this.dgvListingItem.Rows[i].Selected = false;
            }
            this.dgvChooseItem.Rows.Clear();
        }

        /// <summary>
        /// 单击可修改表格，如果原先未被选中，加入到可修改列表，如果原先已被选中，则从可修改列表移出
        /// </summary>
        private void Reverse(DataGridViewRow dgvRow)
        {
            // Toggles one listing row: the old checkbox value decides whether a chosen row is
            // appended (was unchecked) or the first chosen row with the same key is removed (was
            // checked).
            bool flag = DataConvert.ToBoolean(dgvRow.Cells["checkBox"].Value);
            dgvRow.Cells["checkBox"].Value = !flag;
            if (!flag)
            {
                //--[已选择数据表格]添加一行
                int index = this.dgvChooseItem.Rows.Add();
                DataGridViewRow dgvNewRow = this.dgvChooseItem.Rows[index];
                dgvNewRow.Cells["sysIdChoose"].Value = dgvRow.Cells["SysIdListing"].Value;
                dgvNewRow.Cells["ItemNameChoose"].Value = dgvRow.Cells["ItemNameListing"].Value;
                dgvNewRow.Cells["DetailurlChoose"].Value = dgvRow.Cells["DetailurlListing"].Value;
                dgvNewRow.Cells["OnlineKeyChoose"].Value = dgvRow.Cells["OnlineKeyListing"].Value;
                dgvNewRow.Cells["shopIdChoose"].Value = dgvRow.Cells["shopIdListing"].Value;
                dgvNewRow.Cells["delete"].Value = "删除";
                // Uses the same alternating colour rule as the other add paths, based on the index
                // of the new row.
                dgvNewRow.DefaultCellStyle.BackColor = index % 2 == 0 ? SystemColors.Info : SystemColors.Window;         //偶数行高亮（Tip：{行,列}）
                // Returning here keeps the removal search below from running for a row that was
                // just added.
                return;
            }//else单击之前的选中状态是选中，说明需要把该行从已经选中的中移除
            // Removal is by online key, not by position, because the two grids are ordered
            // independently.
            string tempOnlineKey = DataConvert.ToString(dgvRow.Cells["OnlineKeyListing"].Value);
            for (int i = 0; i < this.dgvChooseItem.Rows.Count; i++)
            {
                if (DataConvert.ToString(this.dgvChooseItem.Rows[i].Cells["OnlineKeyChoose"].Value).Equals(tempOnlineKey))
                {
                    this.dgvChooseItem.Rows.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// 此方法使得checkColumn需要SelectedChange一次后才能触发，分成CellPrintClick和CellPrintDown则会触发2次
        /// 可修改列表-鼠标单击选择：被选择的行以反色显示，行左边以√标注
        /// </summary>
        private void dgvListingItem_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            //左键是否按下
            if (e.Button != MouseButtons.Left)
            {
                // Only left-button releases change the selection; right or middle clicks do
                // nothing.
                return;
            }
            //当未点击表格行
            if (e.RowIndex < 0)
            {
                // A release on a column header can follow a re-sort of the rows, so the listing
                // numbers are recomputed.
                this.SortGridRowHeaderIndex(this.dgvListingItem);
                return;
            }
            //判断是否点击的是选择列并且没用键盘整体选择多行
            if (e.ColumnIndex >= 0 && dgvListingItem.Columns[e.ColumnIndex].Name.Equals("checkBox") && dgvListingItem.SelectedRows.Count < 2)
            {
                //--右边加上面的都未选中
                if (dgvListingItem.SelectedRows.Count == 0)
                {
                    // A click on the checkbox column with no selected row is ignored.
                    return;
                }
                // With full-row selection, clicking the checkbox cell of a single row selects that
                // row, so exactly one selected row means a plain click and the row is toggled on
                // or off.
                if (this.dgvListingItem.SelectedRows.Count == 1)
                {
                    // The clicked row index is used rather than SelectedRows[0]; both refer to the
                    // same row in this branch.
                    this.Reverse(this.dgvListingItem.Rows[e.RowIndex]);
                }
            }
            else
            {
                // Any other column, or a multi-row selection even on the checkbox column, only
                // adds: every selected row not yet checked is checked and appended, and
                // already-checked rows stay as they are. For example, three selected rows with one
                // already checked append two chosen rows.
                DataGridViewRow row = null;

                for (int i = 0; i < this.dgvListingItem.SelectedRows.Count; i++)
                {
                    row = this.dgvListingItem.SelectedRows[i];
                    if (!DataConvert.ToBoolean(row.Cells["checkBox"].Value))
                    {
                        row.Cells["checkBox"].Value = true;
                        row.Selected = true;
                        //--添加一行到已选择
                        //--[已选择数据表格]添加一行
                        int index = this.dgvChooseItem.Rows.Add();
                        DataGridViewRow dgvRow = this.dgvChooseItem.Rows[index];
                        dgvRow.Cells["sysIdChoose"].Value = row.Cells["SysIdListing"].Value;
                        dgvRow.Cells["ItemNameChoose"].Value = row.Cells["ItemNameListing"].Value;
                        dgvRow.Cells["DetailurlChoose"].Value = row.Cells["DetailurlListing"].Value;
                        dgvRow.Cells["OnlineKeyChoose"].Value = row.Cells["OnlineKeyListing"].Value;
                        dgvRow.Cells["shopIdChoose"].Value = row.Cells["shopIdListing"].Value;
                        dgvRow.Cells["delete"].Value = "删除";
                        //偶数行高亮（Tip：{行,列}）
                        dgvRow.DefaultCellStyle.BackColor = index % 2 == 0 ? SystemColors.Info : SystemColors.Window;
                    }
                }
            }
            // Both grids are renumbered because this handler may have added rows to the chosen
            // grid.
            this.SortGridRowHeaderIndex(this.dgvListingItem);
            this.SortGridRowHeaderIndex(this.dgvChooseItem);
        }

        /// <summary>
        /// 已选择表格选择（主要用于删除）
        /// </summary>
        private void dgvChooseItem_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //左键是否按下
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0) { return; }
            //判断是否点击的是删除
            if (this.dgvChooseItem.Columns[e.ColumnIndex].Name == "delete")
            {
                //--去掉可修改表格选择标记
                for (int i = 0; i < this.dgvListingItem.Rows.Count; i++)
                {
                    // Every listing row with the matching key is unchecked, not just the first,
                    // before the chosen row is removed.
                    if (this.dgvListingItem.Rows[i].Cells["OnlineKeyListing"].Value.Equals(this.dgvChooseItem.Rows[e.RowIndex].Cells["OnlineKeyChoose"].Value))
                    {
                        this.dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                        this.dgvListingItem.Rows[i].Cells["checkBox"].Selected = false;
                    }
                }
                // The chosen row is removed last because its key is read inside the loop above.
                this.dgvChooseItem.Rows.Remove(this.dgvChooseItem.Rows[e.RowIndex]);
            }
            // Renumbering runs on every left click in the chosen grid, not only after a delete.
            this.SortGridRowHeaderIndex(this.dgvChooseItem);
        }

        /// <summary>
        /// 当未点击表格行时
        /// </summary>
        private void dgvChooseItem_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A left release on the header area renumbers the chosen grid, matching the listing
            // grid's header handling.
            if (e.RowIndex < 0 && e.Button == MouseButtons.Left)
            {
                this.SortGridRowHeaderIndex(this.dgvChooseItem);
            }
        }
        /// <summary>
        /// 重新搜索
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Passes the trimmed name-or-code text and the exclude flag; rebinding the listing is
            // left to the presenter.
            Presenter.OnBaseSearch(tbName.Text.Trim(), ckExcludeHistoryData.Checked);
        }

        /// <summary>
        /// 详情
        /// </summary>
        private void dgvListingItem_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //左键是否按下
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // Only the "url" column opens a page; its link text is fixed, and the real address is
            // in the hidden DetailurlListing column of the same row.
            if (dgvListingItem.Columns[e.ColumnIndex].Name == "url")
            {
                string showUrl = DataConvert.ToString(dgvListingItem["DetailurlListing", e.RowIndex].Value);
                if (!string.IsNullOrEmpty(showUrl))
                {
                    // Opens the stored address as is in the system default browser.
                    UrlUtil.OpenUrlUseDefaultBrowser(showUrl);
                }
                else
                {
                    // Rows with a null or empty stored address show a message instead.
                    XtraMessageBox.Show("此商品无详情");
                }
            }
        }

        /// <summary>
        /// 回车确定 只有在查询框有效
        /// </summary>
        private void tbName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character KeyPress reports for Enter; already-handled key presses are
            // left alone.
            if (!e.Handled && e.KeyChar == '\r')
                Presenter.OnBaseSearch(tbName.Text.Trim(), ckExcludeHistoryData.Checked);
        }
        /// <summary>
        /// 高级查询
        /// </summary>
        private void btnHiSearch_Click(object sender, EventArgs e)
        {
            // The same two inputs as a basic search go to the presenter, but with the exclude flag
            // first and the trimmed name second.
            Presenter.OnHighSearchClick(ckExcludeHistoryData.Checked, this.tbName.Text.Trim());
        }
        /// <summary>
        /// 过滤查询 已经选中的
        /// </summary>
        private void btnChooseSearch_Click(object sender, EventArgs e)
        {
            // The text is not trimmed, and an empty string is contained in every string, so an
            // empty search box keeps all chosen rows.
            string searchStr = this.txtChooseName.Text;
            IList<DataGridViewRow> removeRows = new List<DataGridViewRow>();
            Dictionary<string, string> removedOnlineKeyList = new Dictionary<string, string>();
            // Despite its name, removeRows collects the rows that match and are kept;
            // removedOnlineKeyList records their keys for the listing update below.
            foreach (DataGridViewRow row in this.dgvChooseItem.Rows)
            {
                if (DataConvert.ToString(row.Cells["OnlineKeyChoose"].Value).Contains(searchStr)
                    || DataConvert.ToString(row.Cells["ItemNameChoose"].Value).Contains(searchStr))
                {
                    removeRows.Add(row);
                    removedOnlineKeyList[DataConvert.ToString(row.Cells["OnlineKeyChoose"].Value)] = "1";
                }
            }
            //清空以选择列表
            this.dgvChooseItem.Rows.Clear();

            //重新添加符合查询条件的已选择行
            if (removeRows.Count > 0)
            {
                for (int i = 0; i < removeRows.Count; i++)
                {
                    // Matching rows are added back in their original order; non-matching chosen
                    // items are dropped from the selection, not just hidden.
                    this.dgvChooseItem.Rows.Add(removeRows[i]);
                }
                // Renumbering runs only when rows remain; with no matches the chosen grid is
                // simply left empty.
                this.SortGridRowHeaderIndex(this.dgvChooseItem);
            }

            //使得上表中查询被过滤掉的转为未选中
            for (int i = 0; i < this.dgvListingItem.Rows.Count; i++)
            {
                // Every listing row is first unchecked and deselected, then rechecked only if its
                // key survived the filter. For example, with chosen keys "A1" and "B2" and the
                // search "A", only the listing row keyed "A1" stays checked.
                this.dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                this.dgvListingItem.Rows[i].Selected = false;
                string tempOnlineKey = DataConvert.ToString(this.dgvListingItem.Rows[i].Cells["OnlineKeyListing"].Value);
                if (removedOnlineKeyList.ContainsKey(tempOnlineKey))
                {
                    this.dgvListingItem.Rows[i].Cells["checkBox"].Value = true;
                }
            }

        }

        /// <summary>
        /// 回车执行过滤查询
        /// </summary>
        private void txtChooseName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the filter box runs the same filter as the button; null sender and
            // arguments are passed because that handler uses neither.
            if (!e.Handled && e.KeyChar == '\r')
                btnChooseSearch_Click(null, null);
        }

        /// <summary>
        /// 是否排除上次编辑过的数据
        /// </summary>
        private void ckExcludeHistoryData_Click(object sender, EventArgs e)
        {
            //保存状态
            ToolServer.ConfigData.GetUserConfig("obdatec", "batchEdit", "excludeHistoryData", ckExcludeHistoryData.Checked.ToString());

            // The click is treated as a new basic search with the current text, so the listing
            // reflects the new exclude setting immediately.
            Presenter.OnBaseSearch(tbName.Text.Trim(), ckExcludeHistoryData.Checked);
        }

        /// <summary>
        /// 清除历史数据
        /// </summary>
        private void btnClearHistory_Click(object sender, EventArgs e)
        {
            // The search list is only changed on OK; Cancel leaves history and both grids as they
            // are.
            DialogResult result = XtraMessageBox.Show("清除修改商品历史,会把曾经修改过的商品记录(只是记录)全部删除。\n您确定要清除吗?", "提示信息", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                Presenter.ClearHistoryData();
            }
        }

        /// <summary>
        /// 开始批量修改
        /// </summary>
        private void btnBatchEdit_Click(object sender, EventArgs e)
        {
            // Builds one download record per chosen row, whatever its visibility, copying the
            // hidden ids and URL from the chosen grid's cells.
            IList<Sp_waitDownloadItem> alreadyChosedSpItems = new List<Sp_waitDownloadItem>();
            Sp_waitDownloadItem spItem = null;
            foreach (DataGridViewRow row in this.dgvChooseItem.Rows)
            {
                spItem = new Sp_waitDownloadItem();
                spItem.Detailurl = DataConvert.ToString(row.Cells["DetailurlChoose"].Value);
                // Every record starts with download state 0 and the current TaskId, so TaskId must
                // be set before this button is used.
                spItem.Downloadstate = 0;
                spItem.Name = DataConvert.ToString(row.Cells["ItemNameChoose"].Value);
                spItem.Onlinekey = DataConvert.ToString(row.Cells["onlineKeyChoose"].Value);
                spItem.Shopid = DataConvert.ToInt(row.Cells["shopIdChoose"].Value);
                spItem.Sysid = DataConvert.ToInt(row.Cells["sysIdChoose"].Value);
                spItem.Taskid = this.TaskId;
                // All records get their own DateTime.Now reading, so timestamps can differ
                // slightly across a large selection.
                spItem.Modifytime = DateTime.Now;
                alreadyChosedSpItems.Add(spItem);
            }

            // With an empty chosen grid the user is prompted and the presenter is not called.
            if (alreadyChosedSpItems.Count == 0)
            {
                XtraMessageBox.Show("请选择要批量修改的商品", "操作提示");
                return;
            }
            // The whole list is handed over in one call; saving and starting the download are left
            // to the presenter.
            Presenter.SaveAndStartDownLoad(alreadyChosedSpItems);
        }

        /// <summary>
        /// 返回首页
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // The presenter is called only when the user confirms with OK; the grids are not
            // cleared here.
            if (XtraMessageBox.Show("重新开始时，当前修改进度将丢失。您确定要重新开始吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Presenter.GoHomePage();
            }
        }
        #endregion
    }
}
