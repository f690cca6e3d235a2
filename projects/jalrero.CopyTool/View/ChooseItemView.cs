/*
 * Drives a two-grid picker: items bound into the left listing grid are checked and copied as rows
 * into the right chosen grid, and the chosen rows are finally turned into download records for the
 * presenter. The two grids are linked only through OnlineKey values, so every add, toggle, delete
 * or filter finds rows in the other grid by comparing those keys as strings. Search, advanced
 * search, the exclude-copied checkbox and history clearing all forward to the presenter, which can
 * refill the listing through BindGridView. After changes to row membership or order,
 * SortGridRowHeaderIndex rewrites the row header numbers, and the paint handler hooked by ShowView
 * draws the visible row count in each grid's header corner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.Common;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IView;

namespace jalrero.CopyTool.View
{
    public partial class ChooseItemView : XtraUserControl, IStop
    {

        #region  初始化
        public ChooseItemView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The button, key and checkbox handlers call this without a null check, so it has to be
        /// assigned before the user can search, go to the next step or clear history.
        /// </summary>
        public IChooseItemPresenter Presenter { get; set; }

        public void ShowView()
        {
           // The row-count caption only appears once this is called; the constructor does not
           // attach the paint handlers. Each call adds another subscription.
           dgvListingItem.Paint += dgv_Paint;
           dgvChooseItem.Paint += dgv_Paint;
        }

        /// <summary>
        /// Shared by both grids: it counts the visible rows and draws "共" plus that count centred
        /// in the top-left corner cell, where the row headers meet the column headers.
        /// </summary>
        private void dgv_Paint(object sender, PaintEventArgs e)
        {
            if (!(sender is DataGridView)) return;
            var dgv = sender as DataGridView;
            var count = 0;
            // Hidden rows are skipped, so the caption matches the numbering written by
            // SortGridRowHeaderIndex.
            foreach (DataGridViewRow Row in dgv.Rows)
            {
                if (Row.Visible)
                    count++;
            }
            var words = "共" + count;
            var strSzie = e.Graphics.MeasureString(words, Font);
            // Centres the text in the corner cell. For example, with RowHeadersWidth 60 and a
            // measured width of 30, startX = 15; the extra 2 on Y nudges the text down slightly.
            var startX = (dgv.RowHeadersWidth - strSzie.Width) / 2;
            var startY = (dgv.ColumnHeadersHeight - strSzie.Height) / 2 + 2;
            e.Graphics.DrawString(words, Font, new SolidBrush(ForeColor), startX, startY);
        }

        #endregion

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="shopItemsList"></param>
        /// <param name="isExcludeHistoryData"></param>
        /// <param name="nameOrCode"></param>
        public void BindGridView(IList<Shop_item> shopItemsList, bool isExcludeHistoryData,string nameOrCode)
        {
            // The checkbox and the name box are set back to the values that produced this result,
            // so the controls stay in step with the presenter's query.
            ckExcludeHistoryData.Checked = isExcludeHistoryData;
            tbName.Text = nameOrCode;
            // Null or empty input clears the listing and returns before the column and autosize
            // changes, leaving the chosen grid untouched.
            if (shopItemsList == null || shopItemsList.Count <= 0)
            {
                dgvListingItem.Rows.Clear();

                return;
            }
            // Only the first item is checked. When its Sysid is 9 the detail link column is
            // hidden, and this method never makes it visible again.
            if (shopItemsList[0] != null && shopItemsList[0].Sysid == 9)
            {
                dgvListingItem.Columns["url"].Visible = false;
            }

            dgvListingItem.Rows.Clear();
            dgvChooseItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            foreach (Shop_item shopItem in shopItemsList)
            {
                // Each row starts unchecked, even if its OnlineKey is already present in the
                // chosen grid, so the two grids can disagree until the user acts.
                int addIndex = dgvListingItem.Rows.Add();
                DataGridViewRow dgvRow = dgvListingItem.Rows[addIndex];
                dgvRow.Cells["SysIdListing"].Value = shopItem.Sysid;
                dgvRow.Cells["ItemNameListing"].Value = shopItem.Name;
                dgvRow.Cells["OnlineKeyListing"].Value = shopItem.Onlinekey;
                dgvRow.Cells["url"].Value = "查看";
                dgvRow.Cells["DetailurlListing"].Value = shopItem.Showurl;
                dgvRow.Cells["code"].Value = shopItem.Code;
                dgvRow.Cells["shopSortNamesListing"].Value = shopItem.Shopsortnames;
                // The numeric state is shown as a text label through GetSatate.
                dgvRow.Cells["stateListing"].Value = GetSatate(shopItem.State);
                dgvRow.Cells["checkBox"].Value = false;
            }
            SortGridRowHeaderIndex(dgvListingItem);
        }

        /// <summary>
        /// Maps state codes 0, 1, -1 and 9 to their display labels; any other code gives an empty
        /// cell.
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
                    return string.Empty;
            }
        }

        /// <summary>
        /// Satisfies IStop; there is nothing to halt, so the body is empty.
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// 排序。
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers the visible rows from 1 upward and leaves the header text of hidden rows as
            // it was. For rows visible, hidden, visible, the headers become "1", unchanged, "2".
            var rowNumber = 1;
            for (var i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = rowNumber.ToString();
                    rowNumber = rowNumber + 1;
                }
            }
        }

        #region button事件

        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Select-all rebuilds the chosen grid from scratch, so earlier chosen rows are
            // replaced rather than merged.
            dgvChooseItem.Rows.Clear();
            DataGridViewRow dgvRow = null;
            // Every row is copied, including hidden ones, because the loop checks neither
            // visibility nor the current checkbox.
            for (var i = 0; i < dgvListingItem.Rows.Count; i++)
            {
                dgvRow = dgvListingItem.Rows[i];
                dgvRow.Cells["checkBox"].Value = true;
                dgvRow.Selected = true;

                int addIndex = dgvChooseItem.Rows.Add();
                DataGridViewRow chooseRow = dgvChooseItem.Rows[addIndex];
                chooseRow.Cells["sysIdChoose"].Value = dgvRow.Cells["SysIdListing"].Value;
                chooseRow.Cells["ItemNameChoose"].Value = dgvRow.Cells["ItemNameListing"].Value;
                chooseRow.Cells["DetailurlChoose"].Value = dgvRow.Cells["DetailurlListing"].Value;
                chooseRow.Cells["OnlineKeyChoose"].Value = dgvRow.Cells["OnlineKeyListing"].Value;
                chooseRow.Cells["codeChoose"].Value = dgvRow.Cells["code"].Value;
                chooseRow.Cells["delete"].Value = "删除";
                // Rows alternate colour by insertion index: index 0 gets Info, 1 gets Window, 2
                // gets Info, and so on.
                chooseRow.DefaultCellStyle.BackColor = (addIndex % 2 == 0 ? SystemColors.Info : SystemColors.Window);
            }
            SortGridRowHeaderIndex(dgvChooseItem);
        }

        /// <summary>
        /// Toggles every listing row through Reverse. Only the chosen grid is renumbered, because
        /// the listing grid's membership does not change.
        /// </summary>
        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (DataGridViewRow dgvRow in dgvListingItem.Rows)
            {
                Reverse(dgvRow);
            }
            SortGridRowHeaderIndex(dgvChooseItem);
        }

        /// <summary>
        /// Only rows that are currently checked are touched. For each one, the first chosen row
        /// with the same OnlineKey is removed.
        /// </summary>
        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (var i = 0; i < dgvListingItem.Rows.Count; i++)
            {
                if (DataConvert.ToBoolean(dgvListingItem.Rows[i].Cells["checkBox"].Value))
                {
                    dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                    dgvListingItem.Rows[i].Selected = false;
                    var onlineKey = DataConvert.ToString(dgvListingItem.Rows[i].Cells["OnlineKeyListing"].Value);
                    for (var j = 0; j < dgvChooseItem.Rows.Count; j++)
                    {
                        if (DataConvert.ToString(dgvChooseItem.Rows[j].Cells["OnlineKeyChoose"].Value).Equals(onlineKey))
                        {
                            dgvChooseItem.Rows.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
            SortGridRowHeaderIndex(dgvChooseItem);
        }

        /// <summary>
        /// Unchecks and deselects every listing row, then empties the chosen grid in one step
        /// rather than matching rows by key.
        /// </summary>
        private void linkClearAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (var i = 0; i < dgvListingItem.Rows.Count; i++)
            {
                dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                dgvListingItem.Rows[i].Selected = false;
            }
            dgvChooseItem.Rows.Clear();
        }

        /// <summary>
        /// Flips one listing row's checkbox and mirrors the change in the chosen grid, matching
        /// rows by OnlineKey.
        /// </summary>
        private void Reverse(DataGridViewRow dgvRow)
        {
            var isState = DataConvert.ToBoolean(dgvRow.Cells["checkBox"].Value);
            dgvRow.Cells["checkBox"].Value = !isState;
            // The row was unchecked, so it is added. The checkbox has already flipped, so a key
            // that is already chosen returns early with the row shown checked and no duplicate
            // added.
            if (!isState)
            {
                for (var j = 0; j < dgvChooseItem.Rows.Count; j++)
                {
                    if (DataConvert.ToString(dgvChooseItem.Rows[j].Cells["OnlineKeyChoose"].Value).Equals(DataConvert.ToString(dgvRow.Cells["OnlineKeyListing"].Value))) return;
                }
                int addIndex = dgvChooseItem.Rows.Add();
                DataGridViewRow chooseRow = dgvChooseItem.Rows[addIndex];
                chooseRow.Cells["sysIdChoose"].Value = dgvRow.Cells["SysIdListing"].Value;
                chooseRow.Cells["ItemNameChoose"].Value = dgvRow.Cells["ItemNameListing"].Value;
                chooseRow.Cells["DetailurlChoose"].Value = dgvRow.Cells["DetailurlListing"].Value;
                chooseRow.Cells["OnlineKeyChoose"].Value = dgvRow.Cells["OnlineKeyListing"].Value;
                chooseRow.Cells["codeChoose"].Value = dgvRow.Cells["code"].Value;
                chooseRow.Cells["delete"].Value = "删除";
                chooseRow.DefaultCellStyle.BackColor = (addIndex % 2 == 0 ? SystemColors.Info : SystemColors.Window);
            }
            else
            {
                // The row was checked, so only the first chosen row with this OnlineKey is
                // removed.
                var OnlineKey = DataConvert.ToString(dgvRow.Cells["OnlineKeyListing"].Value);
                for (var j = 0; j < dgvChooseItem.Rows.Count; j++)
                {
                    if (DataConvert.ToString(dgvChooseItem.Rows[j].Cells["OnlineKeyChoose"].Value).Equals(OnlineKey))
                    {
                        dgvChooseItem.Rows.RemoveAt(j);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 下一步事情。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // The exclude-copied setting is saved before the empty check, so it persists even when
            // the user is told to pick items first.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, DataConvert.ToString(ckExcludeHistoryData.Checked));
            IList<Sp_waitDownloadItem> sp_waitDownloadItemList = new List<Sp_waitDownloadItem>();
            // Records are built only from the chosen grid, in its current order. Each starts with
            // Downloadstate 0 and the current local time.
            foreach (DataGridViewRow grdRow in dgvChooseItem.Rows)
            {
                var sp_waitDownloadItem = new Sp_waitDownloadItem
                {
                    Onlinekey = DataConvert.ToString(grdRow.Cells["OnlineKeyChoose"].Value),
                    Name = DataConvert.ToString(grdRow.Cells["ItemNameChoose"].Value),
                    Detailurl = DataConvert.ToString(grdRow.Cells["DetailurlChoose"].Value),
                    Downloadstate = 0,
                    Modifytime = DateTime.Now
                };
                sp_waitDownloadItemList.Add(sp_waitDownloadItem);
            }
            // With nothing chosen, a prompt is shown and the presenter is not called.
            if (sp_waitDownloadItemList == null || sp_waitDownloadItemList.Count <= 0)
            {
                XtraMessageBox.Show("请选择待复制的商品", "提示");
                return;
            }
            Presenter.OnNextStep(sp_waitDownloadItemList);
        }

        /// <summary>
        /// Runs on mouse-up so that the selection made on mouse-down, with FullRowSelect, is
        /// already in place.
        /// </summary>
        private void dgvListingItem_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // A click on the column header row may have re-sorted the grid, so the numbers are
            // rewritten and nothing else happens.
            if (e.RowIndex < 0)
            {
                SortGridRowHeaderIndex(dgvListingItem);
                return;
            }
            // A click on the checkbox cell with at most one selected row toggles just the clicked
            // row. Zero selected rows returns at once without renumbering.
            if (e.ColumnIndex >= 0 && dgvListingItem.Columns[e.ColumnIndex].Name.Equals("checkBox")
                && dgvListingItem.SelectedRows.Count < 2)
            {
                if (dgvListingItem.SelectedRows.Count == 0)
                {
                    return;
                }
                if (dgvListingItem.SelectedRows.Count == 1)
                {
                    Reverse(dgvListingItem.Rows[e.RowIndex]);
                }
            }
            else
            {
                // Other clicks, including checkbox clicks with two or more selected rows, only add
                // items. Keys already chosen are gathered first so each OnlineKey appears once;
                // already checked rows are left as they are.
                var onlinekeyDic = new Dictionary<string, int>();//键为onlienkey,值为占位符
                foreach (DataGridViewRow _dgvRow in dgvChooseItem.Rows)
                {
                    onlinekeyDic[DataConvert.ToString(_dgvRow.Cells["OnlineKeyChoose"].Value)] = 0;
                }
                DataGridViewRow dgvRow = null;
                for (var i = 0; i < dgvListingItem.SelectedRows.Count; i++)
                {
                    dgvRow = dgvListingItem.SelectedRows[i];
                    // For example, if a shift-click selects three rows and two are unchecked,
                    // those two are checked and appended, and the third is left alone.
                    if (!DataConvert.ToBoolean(dgvRow.Cells["checkBox"].Value))
                    {
                        dgvRow.Cells["checkBox"].Value = true;
                        dgvRow.Selected = true;
                        var onlineKey = DataConvert.ToString(dgvRow.Cells["OnlineKeyListing"].Value);
                        if (onlinekeyDic.ContainsKey(onlineKey)) continue;
                        onlinekeyDic[onlineKey] = 0;
                        var addIndex = dgvChooseItem.Rows.Add();
                        var chooseRow = dgvChooseItem.Rows[addIndex];
                        chooseRow.Cells["sysIdChoose"].Value = dgvRow.Cells["SysIdListing"].Value;
                        chooseRow.Cells["ItemNameChoose"].Value = dgvRow.Cells["ItemNameListing"].Value;
                        chooseRow.Cells["DetailurlChoose"].Value = dgvRow.Cells["DetailurlListing"].Value;
                        chooseRow.Cells["OnlineKeyChoose"].Value = dgvRow.Cells["OnlineKeyListing"].Value;
                        chooseRow.Cells["codeChoose"].Value = dgvRow.Cells["code"].Value;
                        chooseRow.Cells["delete"].Value = "删除";
                        chooseRow.DefaultCellStyle.BackColor = (addIndex % 2 == 0 ? SystemColors.Info : SystemColors.Window);
                    }
                }
            }
            SortGridRowHeaderIndex(dgvListingItem);
            SortGridRowHeaderIndex(dgvChooseItem);
        }

        /// <summary>
        /// 删除链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvChooseItem_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left click on a real cell acts; header clicks fall through to the mouse-up
            // handler.
            if (e.Button != MouseButtons.Left) return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (dgvChooseItem.Columns[e.ColumnIndex].Name == "delete")
            {
                // Every listing row with the matching key is unchecked before the chosen row is
                // removed, so the checkboxes follow the deletion.
                for (var i = 0; i < dgvListingItem.Rows.Count; i++)
                {
                    if (dgvListingItem.Rows[i].Cells["OnlineKeyListing"].Value.Equals(dgvChooseItem.Rows[e.RowIndex].Cells["OnlineKeyChoose"].Value))
                    {
                        dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                        dgvListingItem.Rows[i].Cells["checkBox"].Selected = false;
                    }
                }
                dgvChooseItem.Rows.Remove(dgvChooseItem.Rows[e.RowIndex]);
            }
            // Runs for any left click on a cell, not only deletes.
            SortGridRowHeaderIndex(dgvChooseItem);
        }

        private void dgvChooseItem_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Renumbers after a header click, which may have sorted the chosen grid.
            if (e.RowIndex < 0 && e.Button == MouseButtons.Left)
            {
                SortGridRowHeaderIndex(dgvChooseItem);
            }
        }

        /// <summary>
        /// Base search passes the exclude flag and the trimmed text; the presenter decides what to
        /// rebind.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Presenter.OnBaseSearch(ckExcludeHistoryData.Checked, tbName.Text.Trim());
        }

        private void dgvListingItem_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // Only the link column opens a page. The address comes from the hidden
            // DetailurlListing cell, and an empty address shows a message instead.
            if (dgvListingItem.Columns[e.ColumnIndex].Name == "url")
            {
                var url = DataConvert.ToString(dgvListingItem["DetailurlListing", e.RowIndex].Value);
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

        private void tbName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // An event already handled elsewhere is ignored. Enter, read as '\r', starts the same
            // search as the button.
            if (e.Handled) return;
            if (e.KeyChar == '\r')
            {
                Presenter.OnBaseSearch(ckExcludeHistoryData.Checked, tbName.Text.Trim());
            }
        }

        /// <summary>
        /// Advanced search receives the same two inputs as the base search.
        /// </summary>
        private void btnHiSearch_Click(object sender, EventArgs e)
        {
            Presenter.OnHighSearchClick(ckExcludeHistoryData.Checked, tbName.Text.Trim());
        }

        #endregion

        #region 已选择的商品...private

        /// <summary>
        /// Filters the chosen grid by a plain substring of OnlineKey or name. An empty box matches
        /// every row. Rows that do not match are removed from the grid, not hidden.
        /// </summary>
        private void btnChooseSearch_Click(object sender, EventArgs e)
        {
            var name = txtChooseName.Text;
            IList<DataGridViewRow> searchRows = new List<DataGridViewRow>();
            Dictionary<string, string> searchOnlineKey = new Dictionary<string, string>();
            foreach (DataGridViewRow dgvRow in dgvChooseItem.Rows)
            {
                if (DataConvert.ToString(dgvRow.Cells["OnlineKeyChoose"].Value).Contains(name) || DataConvert.ToString(dgvRow.Cells["ItemNameChoose"].Value).Contains(name))
                {
                    searchRows.Add(dgvRow);
                    searchOnlineKey[DataConvert.ToString(dgvRow.Cells["OnlineKeyChoose"].Value)] = "1";
                }
            }

            // The matching row objects are collected before Clear and then added back, so the grid
            // keeps only those rows in their original order.
            dgvChooseItem.Rows.Clear();
            if (searchRows.Count > 0)
            {//如果已选择的里面有数据，则显示这些数据。
                for (var i = 0; i < searchRows.Count; i++)
                {
                    dgvChooseItem.Rows.Add(searchRows[i]);
                }
                SortGridRowHeaderIndex(dgvChooseItem);
            }

            // Listing checkboxes are reset and then rechecked only for keys kept by the filter, so
            // removed items also lose their check.
            for (var i = 0; i < dgvListingItem.Rows.Count; i++)
            {
                dgvListingItem.Rows[i].Cells["checkBox"].Value = false;
                dgvListingItem.Rows[i].Selected = false;

                var onlinekey = DataConvert.ToString(dgvListingItem.Rows[i].Cells["OnlineKeyListing"].Value);
                if (searchOnlineKey.ContainsKey(onlinekey))
                {
                    dgvListingItem.Rows[i].Cells["checkBox"].Value = true;
                }

            }
        }
        #endregion

        private void txtChooseName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.Handled) return;
            if (e.KeyChar == '\r')
            {
                // Both arguments are null, which works because the filter handler reads neither of
                // them.
                btnChooseSearch_Click(null,null);
            }
        }

        private void ckExcludeHistoryData_Click(object sender, EventArgs e)
        {
            // Toggling the checkbox reruns the base search at once with the new state, instead of
            // waiting for the search button.
            Presenter.OnBaseSearch(ckExcludeHistoryData.Checked, tbName.Text.Trim());
        }

        private void btnClearHistory_Click(object sender, EventArgs e)
        {
            var dr = XtraMessageBox.Show("清除复制历史,会把曾经处理过的商品记录(只是记录)全部删除。\n" +
                                         "您确定要清除吗?", "提示信息", MessageBoxButtons.OKCancel);
            // Only OK clears the history. Cancel or closing the box does nothing, and this view
            // does not refresh the grids itself.
            if (dr == DialogResult.OK)
            {
                Presenter.ClearHistory();
            }
        }
    }
}
