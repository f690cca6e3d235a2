/*
 * Shows the results of one upload task in a grid and lets the user filter them, delete failed
 * rows, export, re-upload failed items or start over. The constructor builds the grid and lookup
 * columns. ShowUploadResult fills the rows and takes the shop and task id from the first detail.
 * InitialView then builds the shop and state filters from that shop, so it must run after
 * ShowUploadResult for a shop to appear. The handlers read grid cells by column name and pass the
 * work to UploadResultPresenter, so the "uploadStateDisplay" text in each row decides whether that
 * row can be deleted or re-uploaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Controls;
using Resource = jalrero.WirelessDesc.Common.Resource1;

namespace jalrero.WirelessDesc.View
{
    public partial class UploadResultView : UserControl
    {
        /// <summary>
        /// Holds the "name" column built in InitialColumns, which adds the same instance to the
        /// grid.
        /// </summary>
        private DataGridViewTextBoxColumn _dgvcName;
        /// <summary>
        /// Set from outside; the handlers and the "opt" cell click call it with no null check, so
        /// it must be assigned before the user can click anything.
        /// </summary>
        public IUploadResultPresenter UploadResultPresenter { get; set; }

        /// <summary>
        /// Shop of the first detail passed to ShowUploadResult; while it is null, IntialShops
        /// leaves the shop filter unbound.
        /// </summary>
        private Sys_shop _shop;

        /// <summary>
        /// Task id of the first shown detail, sent with every query so searches stay inside that
        /// task; it stays 0 until a non-empty list has been shown.
        /// </summary>
        private int _taskId;
        /// <summary>
        /// InitializeComponent must run first because InitialColumns and the lookup setup use the
        /// controls it creates. Each lookup shows the Bean "Name" field and keeps "Value" in a
        /// hidden column. The mouse-down hook on the inner grid drives the "opt" link cells.
        /// </summary>
        public UploadResultView() 
        {
            InitializeComponent();
            InitialColumns();
            this.cmbShop.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "网店"));
            this.cmbShop.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "id") { Visible = false });
            this.cmbState.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "状态"));
            this.cmbState.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "id") { Visible = false });
            this.grdUploadResult.RenrafenDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.RenrafenDataGridView_CellMouseDown);
        }

        /// <summary>
        /// Nothing is displayed when no host ToolView has been set.
        /// </summary>
        public void ShowView()
        {
            if (CommonData.ToolView != null)
            {
                CommonData.ToolView.DisplayView(this);
            }
        }

        public void InitialView()
        {
            IntialShops();
            IntialUploadStates();
        }

        /// <summary>
        /// Binds a one-item list built from _shop. Setting DataSource to null first makes the
        /// lookup rebind even if the list is the same. DropDownRows is set to the count only when
        /// it is under 7, so one shop gives a one-row drop-down.
        /// </summary>
        private void IntialShops()
        {
            if (_shop == null) return;
            IList<Bean> beans = new List<Bean>();
            var shopBean = new Bean();
            shopBean.Name = _shop.Name;
            shopBean.Value = _shop.Id.ToString();
            beans.Add(shopBean);
            this.cmbShop.Properties.DataSource = null;
            this.cmbShop.Properties.DataSource = beans;
            
            this.cmbShop.Properties.ValueMember = "Value";
            this.cmbShop.Properties.DisplayMember = "Name";
            if (beans.Count > 0)
            {
                this.cmbShop.EditValue = beans[0].Value;
            }
            if (beans.Count < 7)
            {
                this.cmbShop.Properties.DropDownRows = beans.Count;
            }
        }

        /// <summary>
        /// The values "1", "0" and "-1" are converted to int in btnQuery_Click and passed as the
        /// state filter. Preselecting beans[1] picks the failed state "0", so the first search
        /// shows failures.
        /// </summary>
        private void IntialUploadStates()
        {
            IList<Bean> beans = new List<Bean>();
            var successBean = new Bean();
            successBean.Name = "成功";
            successBean.Value = "1";
            beans.Add(successBean);
            var failBean = new Bean();
            failBean.Name = "失败";
            failBean.Value = "0";
            beans.Add(failBean);
            var allBean = new Bean();
            allBean.Name = "全部状态";
            allBean.Value = "-1";
            beans.Add(allBean);
            
            this.cmbState.Properties.DataSource = null;
            this.cmbState.Properties.DataSource = beans;

            this.cmbState.Properties.ValueMember = "Value";
            this.cmbState.Properties.DisplayMember = "Name"; 
            if (beans.Count < 7)
            {
                this.cmbState.Properties.DropDownRows = beans.Count;
            }
            this.cmbState.EditValue = beans[1].Value;
        }

        /// <summary>
        /// Every cell is later read or written by these column names in ShowUploadResult, DeleteRow
        /// and the handlers, so renaming a column here breaks those lookups. GetSelectedItemIds
        /// reads a "checkBox" cell, which must come from AddCheckBoxColumn.
        /// </summary>
        private void InitialColumns()
        {

            this.grdUploadResult.RenrafenDataGridView.Columns.Clear();
            this.grdUploadResult.RenrafenDataGridView.AddCheckBoxColumn();
            grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "id",
                    HeaderText = "",
                    Visible = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                });
            grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "sysId",
                    HeaderText = "",
                    Visible = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                });

            grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "shopId",
                    HeaderText = "",
                    Visible = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                });

            // Holds the item id (Itemid). Viewing and re-uploading use this column, while deletion
            // uses the detail id held in "id".
            grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "uploadEntityId",
                    HeaderText = "",
                    Visible = false,
                    MinimumWidth = 120,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                });
            grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewImageColumn()
                {
                    Name = "img",
                    HeaderText = "",
                    Width = 40,
                    Resizable = DataGridViewTriState.False,
                    MinimumWidth = 120,
                    SortMode = DataGridViewColumnSortMode.NotSortable,

                });

            grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "shopName",
                    HeaderText = "网店名称",
                    Width = 100,
                    MinimumWidth = 85,

                    SortMode = DataGridViewColumnSortMode.Automatic,
                });

            _dgvcName = new DataGridViewTextBoxColumn()
                {
                    Name = "name",
                    HeaderText = "名称",
                    Width = 200,
                    MinimumWidth = 60,
                    SortMode = DataGridViewColumnSortMode.Automatic
                };
            grdUploadResult.RenrafenDataGridView.Columns.Add(_dgvcName);
            grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "uploadTypeName",
                    HeaderText = "上传类型",
                    Width = 135,
                    MinimumWidth = 60,
                    SortMode = DataGridViewColumnSortMode.Automatic,
                });

            grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "uploadStateDisplay",
                    HeaderText = "上传状态",
                    Width = 87,
                    Resizable = DataGridViewTriState.False,
                    MinimumWidth = 120,
                    SortMode = DataGridViewColumnSortMode.Automatic,
                });

            var uploadFailMsgTextBoxColumn = new DataGridViewTextBoxColumn()
            {
                Name = "uploadFailMsg",
                HeaderText = "上传失败原因",
                Width = 150,
                MinimumWidth = 120,
                SortMode = DataGridViewColumnSortMode.Automatic,
            };
            grdUploadResult.RenrafenDataGridView.Columns.Add(uploadFailMsgTextBoxColumn);

            // Link cells show "查看" only for rows of upload type 1; ShowUploadResult decides
            // whether this column is shown.
            grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewLinkColumn()
                {
                    Name = "opt",
                    HeaderText = "",
                    MinimumWidth = 50,
                    Width = 100,
                    Resizable = DataGridViewTriState.False,
                    SortMode = DataGridViewColumnSortMode.NotSortable,                    
                });
            
        }

        /// <summary>
        /// Negative indexes mean a header cell was pressed, so those clicks are skipped. Only the
        /// "查看" text opens a view; link cells left null on other upload types do nothing. The id
        /// passed to the presenter is the item id taken from the hidden column.
        /// </summary>
        private void RenrafenDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex>=0&&e.ColumnIndex >= 0 && this.grdUploadResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("opt"))
            {
                if (this.grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    string temp = this.grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    int itemId = DataConvert.ToInt(this.grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["uploadEntityId"].Value);
                    if (temp == "查看")
                    {
                        this.UploadResultPresenter.OnViewItem(itemId);
                    }
                }
            }
        }

        /// <summary>
        /// Passes true for showMovePhoto.
        /// </summary>
        public void ShowUploadResult(IList<Sp_uploadTaskDetail> uploadTaskDetails)
        {
            ShowUploadResult(uploadTaskDetails,true);
        }

        /// <summary>
        /// Clears the grid, then refills it. The shop and task id come from the first detail alone.
        /// With an empty list the grid is left empty and _shop and _taskId keep the values from
        /// earlier calls.
        /// </summary>
        public void ShowUploadResult(IList<Sp_uploadTaskDetail> uploadTaskDetails,bool showMovePhoto)
        {
            bool isShowOpt = false;
            if (this.grdUploadResult.RenrafenDataGridView.Rows.Count > 0)
            {
                this.grdUploadResult.RenrafenDataGridView.Rows.Clear();
            } 
            // The three images are read once per call and shared by every row.
            Image waitImg = Resource.等待上传;
            Image finishImg = Resource.完成;
            Image failImg = Resource.失败;
            if (uploadTaskDetails.Count > 0)
            {
                int shopId = uploadTaskDetails[0].Shopid;
                _shop = ToolServer.ShopData.GetShopById(shopId);
                _taskId = uploadTaskDetails[0].Taskid;
                foreach (Sp_uploadTaskDetail uploadTaskDetail in uploadTaskDetails)
                {
                    int rowIndex = grdUploadResult.RenrafenDataGridView.Rows.Add();
                    var row = grdUploadResult.RenrafenDataGridView.Rows[rowIndex];
                    row.Cells["id"].Value = uploadTaskDetail.Id;
                    row.Cells["sysId"].Value = uploadTaskDetail.Sysid;
                    row.Cells["shopId"].Value = uploadTaskDetail.Shopid;
                    row.Cells["uploadEntityId"].Value =
                        uploadTaskDetail.Itemid;
                    row.Cells["img"].Value = GetImageByUploadState(uploadTaskDetail.Uploadstate,waitImg, finishImg, failImg);
                    // Only Uploadstate 0 reads "上传失败"; any other value, including 2 which gets the
                    // waiting icon, reads "上传成功". The delete and re-upload handlers match on this
                    // exact text.
                    row.Cells["uploadStateDisplay"].Value = uploadTaskDetail.Uploadstate == 0
                                                                ? "上传失败"
                                                                : "上传成功";
                    row.Cells["shopName"].Value = uploadTaskDetail.Shopname;
                    row.Cells["uploadTypeName"].Value = uploadTaskDetail.Uploadtypename;
                    row.Cells["name"].Value = uploadTaskDetail.Itemname;
                    row.Cells["uploadFailMsg"].Value = uploadTaskDetail.Uploadfailmsg;
                    if (uploadTaskDetail.Uploadtype == 1)
                    {
                        row.Cells["opt"].Value = "查看";
                        isShowOpt = true;
                    }
                    else
                    {
                        row.Cells["opt"].Value = null;
                    }
                    // Row headers are 1-based, so rowIndex 0 shows "1"; DeleteRow renumbers them
                    // after removals.
                    row.HeaderCell.Value = (rowIndex + 1).ToString();
                }

                if(uploadTaskDetails.Count>0)
                {
                    // Clears the first row's default selection so delete and re-upload, which act
                    // on SelectedRows, do not pick it up without a user choice.
                    this.grdUploadResult.RenrafenDataGridView.Rows[0].Selected = false;   
                }
                
            }
            // If any row has a "查看" link, the "opt" column fills the spare width with centred
            // text. Otherwise it is hidden and the failure reason column fills the width instead.
            if (isShowOpt)
            {
                grdUploadResult.RenrafenDataGridView.Columns["opt"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                grdUploadResult.RenrafenDataGridView.Columns["opt"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grdUploadResult.RenrafenDataGridView.Columns["opt"].Visible = true;
            }
            else
            {
                grdUploadResult.RenrafenDataGridView.Columns["uploadFailMsg"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                grdUploadResult.RenrafenDataGridView.Columns["opt"].Visible = false;
            }
        }

        /// <summary>
        /// Maps 0 to the fail image, 1 to the finish image and 2 to the wait image; any other state
        /// gives null and leaves an empty image cell.
        /// </summary>
        private Image GetImageByUploadState(int uploadState, Image waitUplaodImg, Image finishImg, Image failImg)
        {
            switch (uploadState)
            {
                case 0:
                    return failImg;
                case 1:
                    return finishImg;
                case 2:
                    return waitUplaodImg;
                default:
                    return null;
            }
        }

        /// <summary>
        /// For each id, scans the rows comparing the "id" cell text and removes the first match
        /// only. The break stops the foreach right after Remove, so the changed Rows collection is
        /// not enumerated further. An id with no matching row removes nothing.
        /// </summary>
        public void DeleteRow(IList<int> itemIds)
        {
            for(int i=0;i<itemIds.Count;i++)
            {
                foreach (DataGridViewRow row in this.grdUploadResult.RenrafenDataGridView.Rows)
                {
                    if(row.Cells["id"].Value.ToString()==itemIds[i].ToString())
                    {
                        this.grdUploadResult.RenrafenDataGridView.Rows.Remove(row);
                        row.Dispose();
                        break;
                    }
                }
            }
            // Rebuilds the numbering in the row headers after removals, for example 1,3 becomes
            // 1,2.
            grdUploadResult.RenrafenDataGridView.SortRowHeaderIndex();
        }

        /// <summary>
        /// Collects the item ids of rows whose "checkBox" cell converts to true.
        /// </summary>
        private IList<int> GetSelectedItemIds()
        {
            IList<int> ids = new List<int>();
            foreach (DataGridViewRow row in this.grdUploadResult.RenrafenDataGridView.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells["checkBox"].Value) == true)
                {
                    int itemId = DataConvert.ToInt(row.Cells["uploadEntityId"].Value);
                    ids.Add(itemId);
                }
            }
            return ids;
        }

        /// <summary>
        /// A state of -1 comes from the "全部状态" choice. The name is trimmed, and _taskId keeps the
        /// query inside the shown task.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            int shopId = DataConvert.ToInt(this.cmbShop.EditValue);
            int success = DataConvert.ToInt(this.cmbState.EditValue);
            string name = this.txtName.Text.Trim();
            this.UploadResultPresenter.OnQueryUploadResult(shopId,success,name,_taskId);
        }

        /// <summary>
        /// Collects the detail ids from the "id" column of selected failed rows and skips
        /// successful ones. For example, with 3 rows selected and 1 failed, one id is deleted after
        /// confirmation. If none of the selected rows failed, only a message is shown.
        /// </summary>
        private void btnDeleteSelectItem_Click(object sender, EventArgs e)
        {
            IList<int> ids = new List<int>();
            int successCount = 0;
            // Delete and re-upload act on highlighted rows (SelectedRows), which the checkbox
            // column shows ticked.
            if (grdUploadResult.RenrafenDataGridView.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要删除的商品数据", "删除商品提示", MessageBoxButtons.OK);
            }
            else
            {
                foreach (DataGridViewRow row in grdUploadResult.RenrafenDataGridView.SelectedRows)
                {
                    // ShowUploadResult fills this cell in every row, so ToString has a value to
                    // read.
                    string uploadStateStr =
                        row.Cells["uploadStateDisplay"].Value.ToString();
                    if (uploadStateStr == "上传失败")
                    {
                        int id = DataConvert.ToInt(row.Cells["id"].Value);

                        ids.Add(id);
                    }
                    else
                    {
                        successCount++;
                    }
                }
                if (ids.Count > 0)
                {
                            if (XtraMessageBox.Show("您确定要删除吗？", "此删除不可恢复", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // The presenter deletes first and the grid rows are removed only
                                // after it returns, so the grid never drops rows the presenter was
                                // not asked to delete.
                                UploadResultPresenter.DeleteItem(ids);
                                DeleteRow(ids);
                            }
                }
                else
                {
                    XtraMessageBox.Show("只可删除上传失败的商品，目前选中商品中没有失败商品，请重新选择", "删除商品提示", MessageBoxButtons.OK);
                }
            }
            
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            UploadResultPresenter.ShowExportCSV();
        }

        private void lnkUploadError_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reads the help page address from the configuration; when it comes back null or
            // empty, no browser is opened.
            string errorHelpPage = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "UploadFail", "");

            // 调用浏览器打开链接
            if (!string.IsNullOrEmpty(errorHelpPage))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(errorHelpPage);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // GoHomePage runs only after the user confirms with OK.
            if (XtraMessageBox.Show("您确定要重新开始吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                UploadResultPresenter.GoHomePage();
            }
        }

        /// <summary>
        /// Unlike delete, this uses item ids from "uploadEntityId" and refuses the whole selection
        /// if any selected row succeeded. For example, 2 failed rows plus 1 successful row give the
        /// refusal message, while 2 failed rows alone give two item lookups. With no rows selected,
        /// ids stays empty and the "no failed items" message appears.
        /// </summary>
        private void btnReUpload_Click(object sender, EventArgs e)
        {
            IList<int> ids = new List<int>();
            List<string> ids2 = new List<string>();
            int successCount = 0;
            foreach (DataGridViewRow row in grdUploadResult.RenrafenDataGridView.SelectedRows)
            {
                string uploadStateStr = row.Cells["uploadStateDisplay"].Value.ToString();
                if (uploadStateStr == "上传失败")
                {
                    int id = DataConvert.ToInt(row.Cells["uploadEntityId"].Value);

                    ids.Add(id);
                }
                else
                {
                    successCount++;
                }
            }
            if (ids.Count > 0)
            {
                if (successCount > 0)
                {
                    XtraMessageBox.Show("只可上传失败的商品，目前选中商品中有已经成功上传的商品，请重新选择", "上传商品提示", MessageBoxButtons.OK);
                }
                else
                {
                    // Turns each item id into its Onlinekey. Ids whose item lookup returns null
                    // are skipped, so the list passed on can be shorter than ids, or even empty.
                    foreach (int id in ids)
                    {
                        Sp_item item = UploadResultPresenter.GetSpItemById(id);
                        if (item != null)
                        {
                            string item2 = item.Onlinekey;
                            ids2.Add(item2);
                        }
                    }
                    UploadResultPresenter.IncrementUpdate(ids2);
                }
               
               
            }
            else
            {
                XtraMessageBox.Show("只可上传失败的商品，目前选中商品中没有失败商品，请重新选择", "上传商品提示", MessageBoxButtons.OK);
            }
            
        }
    }
}
