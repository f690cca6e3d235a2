/*
 * Lists the items that still have pictures to move, lets the user start those moves, and decides
 * whether the flow may go on to the next step. The view is driven from outside:
 * ShowNeedMovePicList receives the task and a map from item id to a "need,can" count string, keeps
 * both in fields, and fills the grid according to the state filter in the combo box. Changing the
 * filter rebuilds the grid from the same stored map. Every move action asks the presenter to
 * MovePic for a list of ids and then Start with the stored task, in that order. Navigation is also
 * delegated to the presenter: next step, previous step and home page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Properties;
using Renrafen.ToolBox.Controls;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    public partial class FourthPicMoveCheckView : XtraUserControl, IViewStop 
    {
        private IFourthPicMoveCheckPrensenter _fourthPicMoveCheckPrensenter = null;
        private int taskId = 0;
        /// <summary>
        /// Item id mapped to a string of the form "need,can", for example "2,5". It is shared by
        /// the grid fill, the filter change, CheckPicfinished and GetNeedMoveItemIdList, and it
        /// stays null until ShowNeedMovePicList runs.
        /// </summary>
        Dictionary<int, string> dicItemIdAndNeedMovePicCount = null;
        /// <summary>
        /// Task stored so it can be passed back to the presenter's Start after a move, and so a
        /// filter change can rebuild the list.
        /// </summary>
        private Sp_task _spTask = null;

        public FourthPicMoveCheckView()
        {
            // The designer must run first, because the two setup methods below work on the grid
            // and combo box it creates.
            InitializeComponent();
            IntianlDataGridView();
            InitialComBoBox();
        }

        /// <summary>
        /// Fills the filter with the four state names in enum order and preselects index 3, the
        /// "can and must move" entry.
        /// </summary>
        private void InitialComBoBox()
        {
            cmbMovePicState.Properties.Items.AddRange(new object[] { GetStateName(PictureMoveStateEnum.All), GetStateName(PictureMoveStateEnum.MustMove), GetStateName(PictureMoveStateEnum.CanMove), GetStateName(PictureMoveStateEnum.CanAndMustMove)});
            cmbMovePicState.SelectedIndex = 3;
            cmbMovePicState.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // The handler is attached only after SelectedIndex is set. That way the initial
            // selection does not call ShowNeedMovePicList while _spTask is still null, which would
            // fail on spTask.Id.
            cmbMovePicState.SelectedIndexChanged += new EventHandler(cmbMovePicState_SelectedIndexChanged);
        }

        /// <summary>
        /// Gives the display text for each filter state. ShowNeedMovePicList compares the combo box
        /// Text against these same strings to filter, so the list entries and the comparisons must
        /// stay identical. An unknown value returns an empty string.
        /// </summary>
        string GetStateName(PictureMoveStateEnum picMoveState)
        {
            switch (picMoveState)
            {
                case PictureMoveStateEnum.All:
                    return "全部状态";
                case PictureMoveStateEnum.MustMove :
                    return "必须搬家";
                case PictureMoveStateEnum.CanMove:
                    return "可搬家";
                case PictureMoveStateEnum.CanAndMustMove:
                    return "可搬家和必须搬家";
                default :
                    return string.Empty;
            }
        }

        public IFourthPicMoveCheckPrensenter FourthPicMoveCheckPrensenter
        {
            get { return _fourthPicMoveCheckPrensenter; }
            set { _fourthPicMoveCheckPrensenter = value; }
        }

        /// <summary>
        /// Rebuilds the grid from the map. Rows are cleared before the null-or-empty check, so an
        /// empty map leaves an empty grid, and the tool view is not redisplayed in that case.
        /// </summary>
        public void ShowNeedMovePicList(Sp_task spTask, Dictionary<int, string> dicItemIdAndNeedMovePicCount)
        {
            _spTask = spTask;
            taskId =spTask.Id;
            this.dicItemIdAndNeedMovePicCount = dicItemIdAndNeedMovePicCount;
            grdCheckPicNeedMoveList.Rows.Clear();
            if (dicItemIdAndNeedMovePicCount == null || dicItemIdAndNeedMovePicCount.Keys.Count <= 0)
                return;
            
            // Item names and photo paths come from the presenter for the ids in the map. Ids it
            // does not return get no name or photo lookup.
            IDictionary<int, Sp_item> dicItemIdAndState = _fourthPicMoveCheckPrensenter.GetDicItemIdAndSpItem(dicItemIdAndNeedMovePicCount);
            // Auto-sizing is switched off while rows are added and set to Fill once the loop ends,
            // so column widths are worked out once for the finished rows.
            grdCheckPicNeedMoveList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            string itemName = string.Empty;
            string photoUrl = string.Empty;
            int needMoveCount = 0;
            int canMoveCount = 0;

            Image imgMustMove = Resources.失败;
            Image imgUpload = Resources.成功;
            Image imgCanMove = Resources.可搬家;

            foreach (int itemId in dicItemIdAndNeedMovePicCount.Keys)
            {
                string numInfo = dicItemIdAndNeedMovePicCount[itemId];
                // The first number is the must-move count and the second is the can-move count.
                // For example, "0,3" gives need 0 and can 3.
                string[] arrayNumInfo = numInfo.Split(',');
                if (arrayNumInfo.Length == 2)
                {
                    needMoveCount = DataConvert.ToInt(arrayNumInfo[0]);
                    canMoveCount = DataConvert.ToInt(arrayNumInfo[1]);
                }

                // Filter rules: "must move" keeps need != 0, "can move" keeps need == 0 with can
                // != 0, and "can and must move" keeps any item with a nonzero count. "All" matches
                // none of these tests and keeps every item. Traced for "0,3": it is skipped under
                // "must move" and shown under the other three filters.
                if (cmbMovePicState.Text.Equals(GetStateName(PictureMoveStateEnum.MustMove)))
                {
                    if (needMoveCount == 0)
                        continue;
                }
                if (cmbMovePicState.Text.Equals(GetStateName(PictureMoveStateEnum.CanMove)))
                {
                    if (needMoveCount != 0 || (needMoveCount == 0 && canMoveCount == 0))
                        continue;
                }
                if (cmbMovePicState.Text.Equals(GetStateName(PictureMoveStateEnum.CanAndMustMove)))
                {
                    if (needMoveCount == 0 && canMoveCount == 0)
                        continue;
                }

                if (dicItemIdAndState.ContainsKey(itemId))
                    itemName = dicItemIdAndState[itemId].Name;
                if (dicItemIdAndState.ContainsKey(itemId))
                    photoUrl = dicItemIdAndState[itemId].Photo;
                int row = grdCheckPicNeedMoveList.Rows.Add();
                DataGridViewRow dgvRow = grdCheckPicNeedMoveList.Rows[row];
                dgvRow.Cells["ItemId"].Value = itemId.ToString();
                dgvRow.Cells["ItemName"].Value = itemName;
                // The status icon follows a priority: any must-move picture wins, then any
                // can-move picture, else the third icon.
                if (needMoveCount != 0)
                    dgvRow.Cells["img"].Value = Resources.失败;
                else if (canMoveCount != 0)
                    dgvRow.Cells["img"].Value = Resources.可搬家;
                else
                    dgvRow.Cells["img"].Value = Resources.成功;

                dgvRow.Cells["ItemNeedMovNums"].Value = needMoveCount.ToString();
                dgvRow.Cells["ItemCanMoveNums"].Value = canMoveCount.ToString();

                if (!string.IsNullOrEmpty(photoUrl))
                {
                    try
                    {
                        // The photo path is taken as relative to the application folder. A scaled
                        // 40x40 copy goes into the cell so the loaded source can be disposed
                        // straight away, releasing the file that Image.FromFile keeps open. Any
                        // load failure is ignored and leaves the cell empty.
                        Image image = Image.FromFile(Application.StartupPath + "/" + photoUrl);
                        dgvRow.Cells["Photo"].Value = new Bitmap(image, new Size(40, 40)); ;
                        image.Dispose();
                    }
                    catch
                    {
                    }
                }

                // The state text uses the same priority as the icon. Only the must-move case gets
                // a message, shown in red.
                if (needMoveCount == 0)
                {
                    if (canMoveCount == 0)
                    {
                        dgvRow.Cells["ItemPicMovState"].Value = "不需搬家";
                        dgvRow.Cells["ItemPicMovMsg"].Value = "";
                    }
                    else
                    {
                        dgvRow.Cells["ItemPicMovState"].Value = "可搬家";
                        dgvRow.Cells["ItemPicMovMsg"].Value = "";
                    }
                }
                else
                {
                    dgvRow.Cells["ItemPicMovState"].Value = "必须搬家";
                    dgvRow.Cells["ItemPicMovMsg"].Value = "请进行图片搬家";
                    DataGridViewTextBoxCell txtCell = dgvRow.Cells["ItemPicMovMsg"] as DataGridViewTextBoxCell;
                    txtCell.Style.ForeColor = Color.Red;
                }

                dgvRow.Cells["movPic"].Value = "图片搬家";

            }

            grdCheckPicNeedMoveList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdCheckPicNeedMoveList.SortRowHeaderIndex();
            // Once the grid is filled, the tool view registered under the presenter's tool code is
            // told to display this control, if one is found.
            ToolViewBase toolView = ToolInfo.GetToolView(this._fourthPicMoveCheckPrensenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// When some item still must move, the user either starts moving all of them now, which
        /// returns without advancing, or confirms a second prompt to advance anyway. Cancelling
        /// that second prompt stays on this step. With nothing left to move, OnNext is called
        /// directly.
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            bool isCanUpload = CheckPicfinished();
            if (!isCanUpload)
            {
                DialogResult dr = XtraMessageBox.Show("部分商品必须进行图片搬家后才能上传，否则图片将不显示。" + Environment.NewLine + "您确定现在就进行图片搬家吗？", "图片搬家提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.OK)
                {
                    // Uses the stored map, not the grid, so must-move items hidden by the current
                    // filter are moved as well.
                    IList<int> needMoveItemList = GetNeedMoveItemIdList();
                    _fourthPicMoveCheckPrensenter.MovePic(needMoveItemList);
                    _fourthPicMoveCheckPrensenter.Start(_spTask);
                    return;
                }
                else
                {
                    DialogResult dr2 = XtraMessageBox.Show("下一步将上传您的商品，请确定您的商品信息都已处理好。" + Environment.NewLine + "如还未处理好，请单击【取消】，如果立即上传，请单击【确定】" + Environment.NewLine + "您确定现在就开始上传商品吗？", "上传提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (dr2 == DialogResult.Cancel)
                        return;
                }
            }
            _fourthPicMoveCheckPrensenter.OnNext();
        }

        /// <summary>
        /// Returns true when the map is null, so the next step is not blocked before any data has
        /// been shown.
        /// </summary>
        private bool CheckPicfinished()
        {
            if (dicItemIdAndNeedMovePicCount == null)
                return true;
            foreach (string numInfo in dicItemIdAndNeedMovePicCount.Values)
            {
                // Each value is "need,can", so a need count of 0 means the item has nothing that
                // must move. Every item is checked, whatever the state filter shows.
                string[] arrayNumInfo = numInfo.Split(',');
                if (arrayNumInfo.Length == 2 && DataConvert.ToInt(arrayNumInfo[0]) != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces all grid columns with code-defined ones. The column Names are the keys used by
        /// the fill code, the id getters and the click handler, so renaming one requires changing
        /// those lookups too.
        /// </summary>
        private void IntianlDataGridView()
        {
            // The row height of 40 matches the 40x40 thumbnails placed in the Photo column.
            grdCheckPicNeedMoveList.RowTemplate.Height = 40;
            grdCheckPicNeedMoveList.Columns.Clear();
            grdCheckPicNeedMoveList.AddCheckBoxColumn();
            // Hidden column holding the item id as text. Every move action reads it back with
            // DataConvert.ToInt.
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemId",
                HeaderText = "",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "img",
                HeaderText = "",
                Width = 50,
                MinimumWidth = 40,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "Photo",
                HeaderText = "图片",
                ImageLayout = DataGridViewImageCellLayout.Zoom,
                Visible = true,
                Width = 50,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DefaultCellStyle=new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.TopCenter}
            });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemName",
                HeaderText = "商品名称",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemNeedMovNums",
                HeaderText = "必需搬家图片数量",
                Visible = true,
                Width=130,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DefaultCellStyle =new DataGridViewCellStyle() { Alignment =DataGridViewContentAlignment.MiddleCenter}
            });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemCanMoveNums",
                HeaderText = "可搬家图片数量",
                Visible = true,
                Width = 120,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter }
            });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemPicMovState",
                HeaderText = "搬家状态",
                Visible = true,
                Width = 100,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter }
            });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "ItemPicMovMsg",
                HeaderText = "搬家提示",
                Visible = true,
                Width = 200,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter }
            });
            // Link column whose cells carry the per-row move text. Clicks on it are handled in
            // CellMouseDown.
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "movPic",
                HeaderText = "",
                FillWeight = 12,
                Visible = true,
                Width = 80,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Programmatic
            });
        }

        /// <summary>
        /// This handler also requires at least one selected row. It then sends every row currently
        /// in the grid, which means only the items that pass the current filter, whether or not
        /// they are selected.
        /// </summary>
        private void btnPicMoveAll_Click(object sender, EventArgs e)
        {
            if (grdCheckPicNeedMoveList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要搬家的商品数据", "搬家商品提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> itemIdList = GetAllItemIdList();
            if (itemIdList.Count <= 0)
            {
                XtraMessageBox.Show("选中数据中，没有可搬家的商品数据", "搬家商品提示", MessageBoxButtons.OK);
                return;
            }
            _fourthPicMoveCheckPrensenter.MovePic(itemIdList);
            _fourthPicMoveCheckPrensenter.Start(_spTask);
        }

        /// <summary>
        /// Sends only the selected rows. An empty selection is stopped by the first check, so the
        /// second check only matters if the selected rows yield no ids.
        /// </summary>
        private void btnPicMoveSelected_Click(object sender, EventArgs e)
        {
            if (grdCheckPicNeedMoveList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要搬家的商品数", "导出商品提示", MessageBoxButtons.OK);
                return;
            }
            IList<int> itemIdList = GetItemIdList();
            if (itemIdList.Count <= 0)
            {
                XtraMessageBox.Show("选中数据中，没有可搬家的商品数据", "导出商品提示", MessageBoxButtons.OK);
                return;
            }
            _fourthPicMoveCheckPrensenter.MovePic(itemIdList);
            _fourthPicMoveCheckPrensenter.Start(_spTask);
        }

        private IList<int> GetAllItemIdList()
        {
            IList<int> itemIdList = new List<int>();
            // The grid has AllowUserToAddRows set to false, so there is no placeholder row here
            // and every row carries a real id.
            foreach (DataGridViewRow dgvRow in grdCheckPicNeedMoveList.Rows)
            {
                itemIdList.Add(DataConvert.ToInt(dgvRow.Cells["ItemId"].Value));
            }
            return itemIdList;
        }

        private IList<int> GetItemIdList()
        {
            IList<int> itemIdList = new List<int>();
            foreach (DataGridViewRow dgvRow in grdCheckPicNeedMoveList.SelectedRows)
            {
                itemIdList.Add(DataConvert.ToInt(dgvRow.Cells["ItemId"].Value));
            }
            return itemIdList;
        }

        private IList<int> GetNeedMoveItemIdList()
        {
            IList<int> itemIdList = new List<int>();
            if (dicItemIdAndNeedMovePicCount == null)
                return itemIdList;
            foreach (int itemId in dicItemIdAndNeedMovePicCount.Keys)
            {
                // Only items with at least one must-move picture are collected.
                string[] arrayNumInfo = dicItemIdAndNeedMovePicCount[itemId].Split(',');
                if (arrayNumInfo.Length == 2 && DataConvert.ToInt(arrayNumInfo[0]) > 0)
                    itemIdList.Add(itemId);
            }
            return itemIdList;
        }

        /// <summary>
        /// Negative indexes come from header clicks and are ignored. A left press on a row's link
        /// cell moves just that row's item, then starts the task.
        /// </summary>
        private void grdCheckPicNeedMoveList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            if (e.Button == MouseButtons.Left)
            {
                if (grdCheckPicNeedMoveList.Columns[e.ColumnIndex].Name == "movPic")
                {
                    IList<int> lstItemId = new List<int>();
                    lstItemId.Add(DataConvert.ToInt(grdCheckPicNeedMoveList.Rows[e.RowIndex].Cells["ItemId"].Value));
                    _fourthPicMoveCheckPrensenter.MovePic(lstItemId);
                    _fourthPicMoveCheckPrensenter.Start(_spTask);
                }
            }
        }

        private void linkAagin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (XtraMessageBox.Show("回到首页时，当前进度会自动保存，下次可继续操作。\n您确定要返回首页吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _fourthPicMoveCheckPrensenter.GoHomePage();
            }
        }

        private void btnBeforeStep_Click(object sender, EventArgs e)
        {
            _fourthPicMoveCheckPrensenter.GoBeforeStep();
        }

        private void lkSelectedAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            grdCheckPicNeedMoveList.SelectAll();
        }

        private void lkReverseSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            grdCheckPicNeedMoveList.ReverseSelect();
        }

        private void lkClearSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            grdCheckPicNeedMoveList.ClearSelect();
        }

        /// <summary>
        /// Asks for confirmation before going home. The prompt says progress is saved; the saving
        /// itself is left to the presenter's GoHomePage.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("回到首页时，当前进度会自动保存，下次可继续操作。\n您确定要返回首页吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _fourthPicMoveCheckPrensenter.GoHomePage();
            }
        }

        /// <summary>
        /// Rebuilds the list from the stored task and map under the new filter. The presenter is
        /// queried again for item names and photos.
        /// </summary>
        private void cmbMovePicState_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowNeedMovePicList(this._spTask, this.dicItemIdAndNeedMovePicCount);
        }

        /// <summary>
        /// Part of IViewStop; stopping is handed to the presenter.
        /// </summary>
        public void Stop()
        {
            _fourthPicMoveCheckPrensenter.Stop();
        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog; the message is
        /// only written to the log.
        /// </summary>
        private void grdCheckPicNeedMoveList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Log.WriteLog(e.Exception.Message);
        }
    }
}
