/*
 * Shows the result of a duplicate-item check in two grids: the upper grid lists repeat records and
 * the lower grid lists the items of the selected record. The presenter fills the grids through
 * LoadRepeatRecord and LoadRepeatItemList. Selecting a record row sends that row's hidden id to
 * the presenter's LoadRepeatItemDetail. The delete buttons and the link-column clicks send ids to
 * the presenter, and DeleteItem then prunes the matching rows. Pictures are downloaded with
 * WebClient and written into image cells when each download completes. CheckResultPresenter must
 * be set before any record row is selected, because the handlers call it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.RepeatItem.Common;
using jalrero.RepeatItem.DbEntity;
using jalrero.RepeatItem.IPresenter;
using jalrero.Tool;
using DevExpress.XtraEditors;
using System.Net;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Controls;

namespace jalrero.RepeatItem.View
{
    public partial class CheckResultView : UserControl
    {
        /// <summary>
        /// Builds the designer layout first and then adds the grid columns; InitColumn uses the
        /// grids that InitializeComponent creates, so the two calls cannot be swapped.
        /// </summary>
        public CheckResultView()
        {
            InitializeComponent();

            InitColumn();
        }

        #region 初始化

        /// <summary>
        /// Adds every column of both grids in code. All later cell reads and writes in this class
        /// go through the column Name strings set here, so renaming a column also means changing
        /// each Cells["..."] lookup that uses it.
        /// </summary>
        private void InitColumn()
        {
            #region 重复商品记录

            dgvRepeatRecordList.AddCheckBoxColumn();
            dgvRepeatRecordList.CheckBoxColumnVisible = true;
            // Hidden column holding the record id; SelectionChanged, the one-key delete and
            // DeleteItem read it back to know which record a row stands for.
            dgvRepeatRecordList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colRedordId",
                HeaderText = "colRedordId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,

                Frozen = true,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable

            });
            // Holds the platform picture that LoadRepeatRecord gets from ToolServer.GetSysImg for
            // each record.
            dgvRepeatRecordList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "colSys",
                HeaderText = "平台",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,

                Frozen = true,
                Width = 40,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable 
            });
            dgvRepeatRecordList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colShop",
                HeaderText = "网店",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,

                Frozen = true,
                Width = 120,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            // Left empty when the row is added and filled later by wc_DownloadRecordPicCompleted;
            // Zoom fits the whole picture into the 40-pixel cell.
            dgvRepeatRecordList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "colImg",
                HeaderText = "图片",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,

                Frozen = true,
                Resizable = DataGridViewTriState.False,
                Width = 40,
                ImageLayout = DataGridViewImageCellLayout.Zoom,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            dgvRepeatRecordList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colProductName",
                HeaderText = "商品名称",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.Automatic
            });

            dgvRepeatRecordList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colProductCode",
                HeaderText = "商家编码",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            });


            // Starts with the record's Repeatnum; DeleteItem later overwrites it with the number
            // of item rows that remain.
            dgvRepeatRecordList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colNums",
                HeaderText = "重复数量",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            });

            dgvRepeatRecordList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colRule",
                HeaderText = "重复规则",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            #endregion

            #region  重复商品列表
            dgvRepeatItemList.AddCheckBoxColumn();
            dgvRepeatItemList.CheckBoxColumnVisible = true;
            // Hidden item id column; batch delete, the link-column clicks and DeleteItem all read
            // the item id from here.
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colRepeateItemId",
                HeaderText = "colRepeateItemId",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable

            });
            dgvRepeatItemList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "colProductImg",
                HeaderText = "图片",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,

                Frozen = true,
                Resizable = DataGridViewTriState.False,
                Width = 40,
                ImageLayout = DataGridViewImageCellLayout.Zoom,
                SortMode = DataGridViewColumnSortMode.NotSortable

            });
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = "商品名称",
                Visible = true,
              
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.Automatic
            });
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colOutCode",
                HeaderText = "商家编码",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            });


            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colSellNums",
                HeaderText = "商品销量",
               
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic
            });

            // Made wider than the other columns so the full yyyy-MM-dd HH:mm:ss text written in
            // LoadRepeatItemList fits.
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colProductModifyTime",
                HeaderText = "商品最近修改时间",
                Width=160,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic

            });

            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colProductState",
                HeaderText = "商品状态",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic

            });

            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "colRepeatRule",
                HeaderText = "重复规则",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic

            });
            // The link text is written into each row when the list is loaded. A new row without it
            // shows an empty link. Each link column joins the grid before its colours are set (Mono sets them only on a column in a grid).
            DataGridViewLinkColumn checkColumn = new DataGridViewLinkColumn();
            // The three link columns are told apart in dgvRepeatItemList_CellMouseClick by these
            // Name values, not by their position.
            checkColumn.Name = "colDelete";
            checkColumn.HeaderText = "删除";
            dgvRepeatItemList.Columns.Add(checkColumn);
            checkColumn.ActiveLinkColor = Color.Red;
            checkColumn.LinkColor = Color.Blue;
            checkColumn.Width = 60;
            checkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            checkColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            DataGridViewLinkColumn checkColumnEditName = new DataGridViewLinkColumn();
            checkColumnEditName.Name = "colEditName";
            checkColumnEditName.HeaderText = "改名";
            dgvRepeatItemList.Columns.Add(checkColumnEditName);
            checkColumnEditName.ActiveLinkColor = Color.Red;
            checkColumnEditName.LinkColor = Color.Blue;
            checkColumnEditName.Width = 60;
            checkColumnEditName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            checkColumnEditName.SortMode = DataGridViewColumnSortMode.NotSortable;

            DataGridViewLinkColumn checkColumnEditCode = new DataGridViewLinkColumn();
            checkColumnEditCode.Name = "colEditCode";
            checkColumnEditCode.HeaderText = "改编码";
            dgvRepeatItemList.Columns.Add(checkColumnEditCode);
            checkColumnEditCode.ActiveLinkColor = Color.Red;
            checkColumnEditCode.LinkColor = Color.Blue;
            checkColumnEditCode.Width = 60;
            checkColumnEditCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            checkColumnEditCode.SortMode = DataGridViewColumnSortMode.NotSortable;





            #endregion
        }
        #endregion
        #region 公有属性
        /// <summary>
        /// 重复商品检测结果的Presenter
        /// </summary>
        public ICheckResultPresenter CheckResultPresenter { get; set; }

        #endregion

        /// <summary>
        /// 显示重复商品检测结果的视图
        /// </summary>
        public void ShowView()
        {
            //获取主容器窗体
            ToolViewBase toolView = CommonData.ToolView;
            // Without a main container the view is simply not shown, and no error is raised.
            if (toolView != null)
            {
                //把检测结果视图显示到主容器的内容面板上
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 加载重复商品记录列表
        /// </summary>
        /// <param name="repeatRecordList"></param>
        public void LoadRepeatRecord(IList<Sp_repeatRecord> repeatRecordList)
        {
            // Both grids are emptied so that item rows from an earlier result cannot stay visible
            // next to the new records.
            dgvRepeatRecordList.Rows.Clear();
            dgvRepeatItemList.Rows.Clear();
            lblMessage.Text = "重复商品检测完成，共检测发现" + repeatRecordList.Count.ToString() + "条商品记录";
            // Detached while the rows are filled, so adding rows does not call the presenter for
            // every intermediate selection; it is attached again only after ClearSelection.
            dgvRepeatRecordList.SelectionChanged -= dgvRepeatRecordList_SelectionChanged;
            if (repeatRecordList.Count == 0)
            {
                btnBatchDelete.Enabled = false;
                btnDeleteByOneKey.Enabled = false;
            }
            else
            {
                btnBatchDelete.Enabled = true;
                btnDeleteByOneKey.Enabled = true;
            }
            if (repeatRecordList != null && repeatRecordList.Count > 0)
            {
                int rownum;
                DataGridViewRow row;
                WebClient wc;
                foreach (Sp_repeatRecord record in repeatRecordList)
                {
                    rownum = dgvRepeatRecordList.Rows.Add();
                    //设置值
                    row = dgvRepeatRecordList.Rows[rownum];
                    row.Cells["colSys"].Value = ToolServer.GetSysImg(record.Sysid);
                    row.Cells["colShop"].Value = record.Shopaccount;
                    if (!string.IsNullOrEmpty(record.Picurl))
                    {
                        using (wc = new WebClient())
                        {
                            wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadRecordPicCompleted);
                            // The download runs in the background, and the row index is passed as
                            // UserState so the completion handler knows which row to fill.
                            wc.DownloadDataAsync(new Uri(record.Picurl), rownum);
                        }
                    }
                    row.Cells["colProductName"].Value = record.Itemname;
                    row.Cells["colProductCode"].Value = record.Itemcode;
                    row.Cells["colNums"].Value = record.Repeatnum;
                    // The repeat type is shown as the text returned by RepeateTypeGetter, not as
                    // the raw stored value.
                    row.Cells["colRule"].Value = RepeateTypeGetter.GetRepeatTypeByValue(record.Repeattype);
                    row.Cells["colRedordId"].Value = record.Id;
                    // Rows are made 40 pixels high, matching the 40-pixel width of the image
                    // columns.
                    row.Height = 40;
                }
            }
            //取消行选中状态
            dgvRepeatRecordList.ClearSelection();
            // Reattached before the first row is selected, so selecting row 0 raises
            // SelectionChanged and asks the presenter for that record's items;
            // CheckResultPresenter must already be set by this point.
            dgvRepeatRecordList.SelectionChanged += dgvRepeatRecordList_SelectionChanged;
            if (dgvRepeatRecordList.Rows.Count > 0)
            {
                //选中第一行
                dgvRepeatRecordList.Rows[0].Selected = true;

                btnDeleteByOneKey.Enabled = true;
                btnBatchDelete.Enabled = true;
            }
        }

        /// <summary>
        /// 加载重复商品列表
        /// </summary>
        /// <param name="repeateItemList"></param>
        public void LoadRepeatItemList(IList<Sp_repeatItem> repeateItemList)
        {
            // Clearing first means a null or empty list leaves an empty item grid.
            dgvRepeatItemList.Rows.Clear();
            if (repeateItemList != null && repeateItemList.Count > 0)
            {
                int rownum;
                DataGridViewRow row;
                WebClient wc;
                foreach (Sp_repeatItem item in repeateItemList)
                {
                    rownum = dgvRepeatItemList.Rows.Add();
                    //设置值
                    row = dgvRepeatItemList.Rows[rownum];
                    // Items without a picture URL start no download and keep an empty image cell.
                    if (!string.IsNullOrEmpty(item.Picurl))
                    {
                        using (wc = new WebClient())
                        {
                            wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                            // The row itself travels as UserState so the picture reaches the
                            // row it was requested for, even after sorting.
                            wc.DownloadDataAsync(new Uri(item.Picurl), row);
                        }
                    }
                    // The state is shown as the text from ItemStateGetter, not as the raw value.
                    row.Cells["colProductState"].Value = ItemStateGetter.GetItemStateByValue(item.Itemstate);
                    // A modification time whose year is 1970 is shown as an empty cell; any other
                    // time is formatted as yyyy-MM-dd HH:mm:ss.
                    row.Cells["colProductModifyTime"].Value = item.Modifytime.Year == 1970 ? "" : item.Modifytime.ToString("yyyy-MM-dd HH:mm:ss");
                    row.Cells["colName"].Value = item.Itemname;
                    row.Cells["colOutCode"].Value = item.Itemcode;
                    row.Cells["colSellNums"].Value = item.Salesnum;
                    row.Cells["colRepeatRule"].Value = RepeateTypeGetter.GetRepeatTypeByValue(item.Repeattype);
                    row.Cells["colRepeateItemId"].Value = item.Id;
                    row.Cells["colDelete"].Value = "删除";
                    row.Cells["colEditName"].Value = "改名";
                    row.Cells["colEditCode"].Value = "改编码";

                    row.Height = 40;
                }
                //取消选中状态
                dgvRepeatItemList.ClearSelection();
            }

        }

        /// <summary>
        /// Completion handler for item pictures. A failed or cancelled download leaves the cell
        /// empty, and any exception raised while writing the cell is swallowed by the empty catch.
        /// </summary>
        void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null && !e.Cancelled)
                {
                    // The grid may have been cleared or reloaded before the download ends, so a
                    // row no longer in the grid is ignored rather than throwing.
                    DataGridViewRow row = e.UserState as DataGridViewRow;
                    if (row != null && row.DataGridView == dgvRepeatItemList)
                    {
                        // The raw downloaded bytes become the cell value; the image column turns
                        // them into a picture when it formats the cell.
                        row.Cells["colProductImg"].Value = e.Result;
                    }

                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Completion handler for record pictures. Unlike the item handler, it has no try/catch,
        /// and it finds its row by the index passed as UserState.
        /// </summary>
        void wc_DownloadRecordPicCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                // An index past the end of the grid is skipped; for example, after a reload to 3
                // rows, a late result for index 5 is dropped.
                if ((int)e.UserState < dgvRepeatRecordList.Rows.Count)
                {
                    dgvRepeatRecordList.Rows[(int)e.UserState].Cells["colImg"].Value = e.Result;
                }
            }
        }

        /// <summary>
        /// Only the first entry of SelectedRows is used, so when several rows are selected the
        /// details shown belong to just one of them; an empty selection, as after ClearSelection,
        /// does nothing.
        /// </summary>
        private void dgvRepeatRecordList_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvRepeatRecordList.SelectedRows.Count > 0)
            {
                int recordId = dgvRepeatRecordList.SelectedRows[0].Cells["colRedordId"].Value.ToInt();
                // Hands the record id to the presenter; this view's item grid is refilled only
                // through LoadRepeatItemList.
                CheckResultPresenter.LoadRepeatItemDetail(recordId);
            }

        }
        /// <summary>
        /// 一键删除重复商品记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteByOneKey_Click(object sender, EventArgs e)
        {
            // Collects the hidden ids of every selected record row; the designer sets
            // FullRowSelect, so any selection is made of whole rows.
            IList<int> recorIdList = new List<int>();
            if (dgvRepeatRecordList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvRepeatRecordList.SelectedRows)
                {
                    recorIdList.Add(row.Cells["colRedordId"].Value.ToInt());
                }
            }
            if (recorIdList.Count > 0)
            {
                // The limit is strict: 2000 selected records still go to the presenter, while 2001
                // only show the warning and nothing is deleted.
                if (recorIdList.Count > 2000)
                {
                    XtraMessageBox.Show("您当前已选中数量超过2000条，可能会导致机器死机，为了能正常运行，请分批量处理!","提示消息",MessageBoxButtons.OK);
                    return;
                }
                CheckResultPresenter.AutoDelete(recorIdList);
            }
            else
            {
                XtraMessageBox.Show("请选择要删除的商品!", "提示消息", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// 批量删除重复商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBatchDelete_Click(object sender, EventArgs e)
        {
            // Same collection as the one-key delete but over item rows, and here no upper limit on
            // the selection is checked.
            IList<int> itemIdList = new List<int>();
            if (dgvRepeatItemList.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in dgvRepeatItemList.SelectedRows)
                {
                    itemIdList.Add(row.Cells["colRepeateItemId"].Value.ToInt());
                }
            }
            if (itemIdList.Count > 0)
            {
                CheckResultPresenter.BatchDelete(itemIdList);
            }
            else
            {
                XtraMessageBox.Show("请选择要删除的商品!", "提示消息", MessageBoxButtons.OK);
            }


        }

        /// <summary>
        /// 删除商品成功
        /// </summary>
        public void DeleteItem(IList<int> itemIdList)
        {
            // Each id removes at most one row: the scan runs from the last row upward and stops at
            // the first match. An id listed twice therefore removes two rows with that id if both
            // exist, and an id not found in the grid is ignored.
            if (itemIdList != null && itemIdList.Count > 0)
            {
                foreach (int itemId in itemIdList)
                {
                    for (int i = dgvRepeatItemList.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dgvRepeatItemList.Rows[i].Cells["colRepeateItemId"].Value.ToInt() == itemId)
                        {
                            dgvRepeatItemList.Rows.Remove(dgvRepeatItemList.Rows[i]);
                            break;
                        }
                    }
                }
            }
            //如果该记录的商品已不再重复，则同时删除对应的记录
            if (dgvRepeatItemList.Rows.Count <= 1)
            {
                // Removes the selected record row because its item grid now holds one row or none.
                if (dgvRepeatRecordList.SelectedRows.Count > 0)
                    dgvRepeatRecordList.Rows.Remove(dgvRepeatRecordList.SelectedRows[0]);
                // When the last record row goes, the remaining item row is cleared as well,
                // leaving both grids empty.
                if (dgvRepeatRecordList.Rows.Count <= 0)
                {
                    dgvRepeatItemList.Rows.Clear();
                }
            }
            else
            {
                if (dgvRepeatRecordList.SelectedRows.Count > 0)
                {
                    // Keeps the count in step with the item grid: a record showing 4 whose item
                    // grid drops from 4 rows to 3 now shows 3.
                    dgvRepeatRecordList.SelectedRows[0].Cells["colNums"].Value = dgvRepeatItemList.Rows.Count;
                }
            }

            // With no records left, both delete buttons are disabled; only LoadRepeatRecord
            // enables them again.
            if (dgvRepeatRecordList.Rows.Count == 0)
            {
                btnBatchDelete.Enabled = false;
                btnDeleteByOneKey.Enabled = false;
            }
            // The message is rebuilt from the record rows that remain; for example, 5 records with
            // one removed gives 4.
            lblMessage.Text = "重复商品检测完成，共检测发现" + dgvRepeatRecordList.Rows.Count.ToString() + "条商品记录";
        }


        /// <summary>
        /// 重新开始检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReStartCheck_Click(object sender, EventArgs e)
        {
            // The restart happens only on OK; Cancel or closing the box keeps the current results
            // on screen.
            DialogResult dr = XtraMessageBox.Show("重新检测时，将丢失当前未处理完的检测结果。您是否确定要重新开始检测？", "操作提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                CheckResultPresenter.OnRestart();

            }
        }

        private void dgvRepeatItemList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks with other mouse buttons and clicks on headers, where the index is -1, are
            // ignored, so only left clicks on cells can reach the presenter.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            IList<int> itemIdList = new List<int>();
            // The id is read before the column is checked, so a click on any cell reads the hidden
            // id even when no action follows.
            itemIdList.Add(dgvRepeatItemList.Rows[e.RowIndex].Cells["colRepeateItemId"].Value.ToInt());

            if (dgvRepeatItemList.Columns[e.ColumnIndex].Name == "colDelete")
            {
                // A single-row delete goes through the same presenter call as the batch button,
                // with a one-element list.
                CheckResultPresenter.BatchDelete(itemIdList);

            }
            else if (dgvRepeatItemList.Columns[e.ColumnIndex].Name == "colEditName")
            {
                // The second argument is 1 from the rename column and 2 from the recode column.
                CheckResultPresenter.EditNameOrCode(itemIdList[0], 1);
            }
            else if (dgvRepeatItemList.Columns[e.ColumnIndex].Name == "colEditCode")
            {
                CheckResultPresenter.EditNameOrCode(itemIdList[0], 2);
            }

        }

        private void splitContainer2_Paint(object sender, PaintEventArgs e)
        {
            // Recomputed on every paint so the bottom button panel keeps a fixed height when the
            // view is resized; a 248-pixel-high container gets a distance of 216, which leaves 31
            // pixels below the 1-pixel splitter.
            splitContainer2.SplitterDistance = splitContainer2.Height - 32;
        }

        /// <summary>
        /// Sends the request synchronously and returns the response stream, or null if creating or
        /// sending the request throws; the caller must close the returned stream.
        /// </summary>
        private Stream BitmapToBytes(string photourl)
        {
            Stream photo = null;
            try
            {

                HttpWebRequest r = (HttpWebRequest)WebRequest.Create(photourl);
                WebResponse w = r.GetResponse();
                photo = (w.GetResponseStream());
                return photo;

            }
            catch (Exception)
            {


            }
            return null;

        }

        private void dgvRepeatRecordList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError here stops the grid from showing its default error dialog; the
            // designer wires this handler to both grids, so data errors in either grid are only
            // logged.
            Log.WriteLog(e.Exception.Message);
        }
    }
}
