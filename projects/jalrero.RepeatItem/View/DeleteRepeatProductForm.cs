/*
 * Shows items found as duplicates in a grid where each row gets a keep-or-delete choice, and
 * passes the ids of rows marked delete to the presenter held in DeleteRepeatProductPresenter. The
 * presenter fills the grid through LoadRepeatItemList or LoadRepeatProductAndOpreationType, and
 * drives the progress bar through InitialView and SetCurrentProgress. Both load methods clear
 * existing rows, pre-select keep for the first item and delete for the others, and start one
 * asynchronous picture download per row when the list is small. The buttons call the presenter
 * without checking it, so the property must be set before the form is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.RepeatItem.IPresenter;
using jalrero.RepeatItem.IView;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.RepeatItem.DbEntity;
using Renrafen.CommonUtil;
using System.IO;
using System.Net;
using System.Drawing;
using jalrero.RepeatItem.Common;

namespace jalrero.RepeatItem.View
{
    public partial class DeleteRepeatProductForm : XtraForm, IDeleteRepeatProductView
    {
        public DeleteRepeatProductForm()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
            // Gives the progress bar an empty task text and a 0 to 100 range until the presenter
            // calls InitialView.
            renrafenProgressBar.Initial("", 100, 0);
            // Replaces the designer's columns with the ones that the load methods and
            // GetDeleteProductItemIdList look up by name.
            InitDataGridView();
        }

        /// <summary>
        /// 初始化表格列。
        /// </summary>
        private void InitDataGridView()
        {
            // Clearing first means only the columns added below exist, so every name lookup
            // elsewhere in the form finds exactly these cells.
            dgvRepeatItemList.Columns.Clear();
            // Rows are 40 pixels high so the zoomed pictures in colImg can be seen; the load
            // methods also set this height on each row.
            dgvRepeatItemList.RowTemplate.Height = 40;

            // Hidden column that holds the item id; GetDeleteProductItemIdList reads it back for
            // rows marked for deletion.
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colItemId", HeaderText = "", Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            dgvRepeatItemList.Columns.Add(new DataGridViewImageColumn() { Name = "colImg", HeaderText = "图片", ImageLayout = DataGridViewImageCellLayout.Zoom, Visible = true, Width = 40, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.TopCenter } });
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colProductName", HeaderText = "商品名称", Visible = true, Width = 120, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colProductCode", HeaderText = "商家编码", Visible = true, Width = 100, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colSaleNum", HeaderText = "销量", Visible = true, Width = 40, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colModifyTime", HeaderText = "最近修改时间", Visible = true, Width = 150, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colItemState", HeaderText = "商品状态", Visible = true, Width = 80, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvRepeatItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "colRule", HeaderText = "重复规则", Visible = true, Width = 120, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            // Per-row keep or delete choice; its items are bound cell by cell in the load methods,
            // not on the column.
            dgvRepeatItemList.Columns.Add(new DataGridViewComboBoxColumn() { Name = "colOpreationType", HeaderText = "处理方式", Width = 80, SortMode = DataGridViewColumnSortMode.Programmatic });

            // The grid itself must be editable for the combo box to change, so each other column
            // is locked one by one below.
            dgvRepeatItemList.ReadOnly = false;
            foreach (DataGridViewColumn column in dgvRepeatItemList.Columns)
            {
                if (column.Name != "colOpreationType")
                {
                    column.ReadOnly = true;
                }
            }
        }

        #region IDeleteRepeatProductView 成员

        public IDeleteRepeatProductPresenter DeleteRepeatProductPresenter { get; set; }

        /// <summary>
        /// Forwards to the progress bar; the argument order is task text, maximum, then minimum.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            // Re-initializes with the entity's task text and maximum on every update, minimum
            // fixed at 0, so one call can change the range and the position together.
            renrafenProgressBar.Initial(viewEntity.TaskInfo, viewEntity.MaxValue, 0);
            renrafenProgressBar.SetCurrentProgress(viewEntity.CurValue, viewEntity.ProgressInfo);
        }

        /// <summary>
        /// Each inner list is one group of duplicates; a null group is skipped, and a null outer
        /// list leaves the grid empty.
        /// </summary>
        public void LoadRepeatProductAndOpreationType(IList<IList<Sp_repeatItem>> allRepeateItemList)
        {
            // The progress bar is hidden and all earlier rows are removed before the new rows are
            // added.
            renrafenProgressBar.Visible = false;
            dgvRepeatItemList.Rows.Clear();
            if (allRepeateItemList != null)
            {
                foreach (IList<Sp_repeatItem> itemList in allRepeateItemList)
                {
                    if (itemList == null)
                    {
                        continue;
                    }
                    foreach (Sp_repeatItem item in itemList)
                    {
                        int i = dgvRepeatItemList.Rows.Add();
                        DataGridViewRow row = dgvRepeatItemList.Rows[i];
                        DataGridViewComboBoxCell comboBoxCell = row.Cells["colOpreationType"] as DataGridViewComboBoxCell;
                        // Each cell gets its own two-entry source: 保留 (keep) with value 1 and 删除
                        // (delete) with value 2; GetDeleteProductItemIdList treats value 2 as
                        // delete.
                        IList<Bean> cbSource = new List<Bean>();
                        cbSource.Add(new Bean("保留", "1"));
                        cbSource.Add(new Bean("删除", "2"));
                        comboBoxCell.DataSource = cbSource;
                        comboBoxCell.DisplayMember = "Name";
                        comboBoxCell.ValueMember = "Value";
                        // The first item of each group is kept and the rest are marked for
                        // deletion; for groups [A, B, C] and [D], A and D get 1 while B and C get
                        // 2. IndexOf returns the first equal entry, so an entry equal to the first
                        // also counts as index 0.
                        if (itemList.IndexOf(item) == 0)
                        {
                            comboBoxCell.Value = "1";
                        }
                        else
                        {
                            comboBoxCell.Value = "2";
                        }
                        comboBoxCell.ReadOnly = false;
                        row.Cells["colItemId"].Value = item.Id;
                        // The limit is compared with the number of groups, not rows: 100 groups of
                        // 3 items still load 300 pictures, while 101 groups hide the picture
                        // column.
                        if (allRepeateItemList.Count <= 100)//大于100张图片不显示
                        {
                            if (!String.IsNullOrEmpty(item.Picurl))
                            {
                                using(WebClient wc=new WebClient())
                                {
                                    wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                                    // The row is passed as the download's user state so
                                    // wc_DownloadDataCompleted knows which cell to fill; the Uri
                                    // constructor throws on a malformed address.
                                    wc.DownloadDataAsync(new Uri(item.Picurl), row);
                                }
                            }
                        }
                        else
                        {
                            dgvRepeatItemList.Columns["colImg"].Visible = false;
                        }
                        row.Cells["colProductCode"].Value = item.Itemcode;
                        row.Cells["colProductName"].Value = item.Itemname;
                        row.Cells["colSaleNum"].Value = item.Salesnum;
                        // The time is stored as it is here, while LoadRepeatItemList formats it
                        // and blanks 1970 values.
                        row.Cells["colModifyTime"].Value = item.Modifytime;
                        // State and rule codes are turned into display text by the helper lookups.
                        row.Cells["colItemState"].Value = ItemStateGetter.GetItemStateByValue(item.Itemstate);
                        row.Cells["colRule"].Value = RepeateTypeGetter.GetRepeatTypeByValue(item.Repeattype);
                        row.Height = 40;
                        row.ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the grid from one flat list; null or empty input just leaves the grid cleared.
        /// </summary>
        public void LoadRepeatItemList(IList<Sp_repeatItem> itemList)
        {
            renrafenProgressBar.Visible = false;
            dgvRepeatItemList.Rows.Clear();
            if (itemList != null && itemList.Count > 0)
            {
                foreach (Sp_repeatItem item in itemList)
                {
                    int i = dgvRepeatItemList.Rows.Add();
                    DataGridViewRow row = dgvRepeatItemList.Rows[i];
                    DataGridViewComboBoxCell comboBoxCell = row.Cells["colOpreationType"] as DataGridViewComboBoxCell;
                    IList<Bean> cbSource = new List<Bean>();
                    cbSource.Add(new Bean("保留", "1"));
                    cbSource.Add(new Bean("删除", "2"));
                    comboBoxCell.DataSource = cbSource;
                    comboBoxCell.DisplayMember = "Name";
                    comboBoxCell.ValueMember = "Value";
                    // Only a list with more than one item keeps its first row: with 3 items the
                    // first gets 1 and the others get 2, while a single item gets 2 and is marked
                    // for deletion.
                    if (itemList.IndexOf(item) == 0 && itemList.Count != 1)
                    {
                        comboBoxCell.Value = "1";
                    }
                    else
                    {
                        comboBoxCell.Value = "2";
                    }
                    comboBoxCell.ReadOnly = false;
                    row.ReadOnly = false;
                    row.Cells["colItemId"].Value = item.Id;
                    // Above 100 items no pictures are downloaded and the picture column is hidden.
                    if (itemList.Count <= 100)//大于100张图片不显示
                    {
                        if (!String.IsNullOrEmpty(item.Picurl))
                        {
                            using (WebClient wc = new WebClient())
                            {
                                wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                                wc.DownloadDataAsync(new Uri(item.Picurl), row);
                            }
                        }
                    }
                    else
                    {
                        dgvRepeatItemList.Columns["colImg"].Visible = false;
                    }
                    row.Cells["colProductCode"].Value = item.Itemcode;
                    row.Cells["colProductName"].Value = item.Itemname;
                    row.Cells["colSaleNum"].Value = item.Salesnum;
                    // A time in the year 1970 is shown as an empty cell; any other time is written
                    // as yyyy-MM-dd HH:mm:ss.
                    row.Cells["colModifyTime"].Value = item.Modifytime.Year == 1970 ? "" : item.Modifytime.ToString("yyyy-MM-dd HH:mm:ss");
                    row.Cells["colItemState"].Value = ItemStateGetter.GetItemStateByValue(item.Itemstate);
                    row.Cells["colRule"].Value = RepeateTypeGetter.GetRepeatTypeByValue(item.Repeattype);
                    row.Height = 40;
                }
            }
        }
        #endregion

        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // A failed or cancelled download leaves the picture cell empty. UserState is the row
            // passed to DownloadDataAsync; a row no longer in the grid is skipped.
            DataGridViewRow row = e.UserState as DataGridViewRow;
            if (e.Error == null && !e.Cancelled && row != null && row.DataGridView == dgvRepeatItemList)
            {
                // Stores the downloaded bytes as the picture cell's value.
                row.Cells["colImg"].Value = e.Result;
            }
        }

        /// <summary>
        /// 获取删除商品集合。
        /// </summary>
        /// <returns></returns>
        private IList<int> GetDeleteProductItemIdList()
        {
            // Walks every row and collects the id of each row whose choice converts to 2 (delete);
            // an empty grid gives an empty list.
            IList<int> deleteProductList = new List<int>();
            if (dgvRepeatItemList.Rows.Count > 0)
            {
                DataGridViewComboBoxCell comboBoxCell;
                foreach (DataGridViewRow row in dgvRepeatItemList.Rows)
                {
                    comboBoxCell=row.Cells["colOpreationType"] as DataGridViewComboBoxCell;
                    if (DataConvert.ToInt(comboBoxCell.Value) == 2)
                    {
                         deleteProductList.Add( DataConvert.ToInt(row.Cells["colItemId"].Value));
                    }
                }
            }
            return deleteProductList;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Asks for confirmation because deletion acts directly on the online shop's items;
            // choosing Cancel leaves the form unchanged.
            DialogResult dr = XtraMessageBox.Show("点击删除后会直接将网店中对应的商品删除，" + Environment.NewLine + "是否确定删除？", "操作提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                // The progress bar is shown before the presenter starts, so its updates can be
                // seen.
                renrafenProgressBar.Visible = true;
                IList<int> deleteProductList = GetDeleteProductItemIdList();
                // With nothing marked for deletion, the form closes without calling the presenter.
                if (deleteProductList.Count == 0)//没有需要删除的商品
                {
                    Close();
                    return;
                }
                DeleteRepeatProductPresenter.DeleteRepeateProductList(deleteProductList);
            }
            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling is left to the presenter; the form does not close itself here.
            DeleteRepeatProductPresenter.OnCancel();
        }

        /// <summary>
        /// 获取图片地址的响应流。
        /// </summary>
        /// <param name="photourl"></param>
        /// <returns></returns>
        private Stream BitmapToBytes(string photourl) 
        {
            // Opens a blocking request to the picture address and returns the response stream, or
            // null when creating the request or getting the response throws; the caller must close
            // the stream it gets back.
            Stream stream = null;
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(photourl);
                WebResponse response = req.GetResponse();
                stream = response.GetResponseStream();
                return stream;
            }
            catch (Exception)
            {
            }
            return null;
        }

        private void dgvRepeatItemList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event logs the message and stops the grid from showing its default
            // error dialog.
            Log.WriteLog(e.Exception.Message);
        }
    }
}
