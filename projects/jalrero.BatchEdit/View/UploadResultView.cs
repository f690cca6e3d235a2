/*
 * A results screen for upload tasks: it lists one grid row per task detail, lets the user filter
 * by shop, state and name, and hands every action to IUploadResultPresenter. InitialView fills the
 * two lookups and keeps the batch-edit types. ShowMsg keeps the failure count, which a later
 * ShowUploadResult call reads when it rebuilds the rows and the toolbar, so ShowMsg must run first
 * for the toolbar to appear. Every handler reads row data back through the column names set up in
 * InitialColumns. Picture moving and batch editing use the ticked check-box column, while export
 * uses the grid's highlighted SelectedRows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace jalrero.BatchEdit.View
{
    public partial class UploadResultView : DevExpress.XtraEditors.XtraUserControl
    {

        /// <summary>
        /// Set by InitialView and passed to the batch-edit presenter in ShowUploadResult; it stays
        /// null if InitialView has not run.
        /// </summary>
        private IList<int> _batchEditTypeList = null;
        /// <summary>
        /// Kept so the Resize handler can give this one column all the width left over.
        /// </summary>
        private DataGridViewTextBoxColumn _dgvcName;
        /// <summary>
        /// Written only by ShowMsg. ShowUploadResult shows the toolbar only when this is above 0,
        /// so it stays hidden while ShowMsg has not been called.
        /// </summary>
        private int _failCount = 0;


        /// <summary>
        /// Must be assigned before the user can click anything, because the handlers call it with
        /// no null check.
        /// </summary>
        public IUploadResultPresenter Presenter { get; set; }

        public UploadResultView()
        {
            // InitialColumns needs the grid that InitializeComponent creates. The column names it
            // defines are the keys every row write and read below depends on.
            InitializeComponent();

            this.InitialColumns();

            // The shop lookup shows Name and hides Value; IntialShops binds ValueMember to
            // "Value", so EditValue holds the Bean's Value.
            this.cmbShop.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo() { FieldName = "Name", Caption = "网店" });
            this.cmbShop.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo() { FieldName = "Value", Caption = "id", Visible = false });

            this.cmbState.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo() { FieldName = "Name", Caption = "状态" });
            this.cmbState.Properties.Columns.Add( new DevExpress.XtraEditors.Controls.LookUpColumnInfo() { FieldName = "Value", Caption = "id", Visible = false });

            // Links are handled on mouse-down over the opt column rather than through a link-click
            // event.
            this.grdUploadResult.RenrafenDataGridView.CellMouseDown += new DataGridViewCellMouseEventHandler(RenrafenDataGridView_CellMouseDown);
        }
        void RenrafenDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row or column index -1 means a header. Only cells in the opt column that hold link
            // text go on.
            if (e.RowIndex>=0 && e.ColumnIndex >= 0 && this.grdUploadResult.RenrafenDataGridView.Columns[e.ColumnIndex].Name.Equals("opt") && this.grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                string optValue= this.grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                // uploadEntityId holds the item id taken from Itemid, not the task detail id.
                int uploadEntityId=DataConvert.ToInt(this.grdUploadResult.RenrafenDataGridView.Rows[e.RowIndex].Cells["uploadEntityId"].Value);
                // "编辑" (edit) is set on rows whose state is not 1. Clicking one sends every edit
                // row in the grid, not only the clicked one, together with the clicked item's id.
                if (optValue == "编辑")
                {
                    IList<ItemEditObjForUpload> itemEditList =GetAllItemNeedEdit();
                    Presenter.OnModifyItemList(itemEditList,uploadEntityId);
                }
                else if (optValue == "查看")
                {
                    // "查看" (view) appears only on rows whose upload state is 1.
                    Presenter.OnViewItem(uploadEntityId);
                }
            }
        }

        /// <summary>
        /// 获得商品列表中所有需要修改的商品
        /// </summary>
        /// <returns></returns>
        private IList<ItemEditObjForUpload> GetAllItemNeedEdit()
        {
            // Gathers one entry per row whose opt text is "编辑". For example, rows with states 1, 2
            // and 0 give two entries, because the state-1 row shows "查看".
            IList<ItemEditObjForUpload> resultList = new List<ItemEditObjForUpload>();
            int itemId = 0;
            int uploadTaskId = 0;
            int sysId = 0;
            string errMsg = string.Empty;
            string optValue = string.Empty;
            foreach (DataGridViewRow dr in this.grdUploadResult.RenrafenDataGridView.Rows)
            {
                optValue = DataConvert.ToString(dr.Cells["opt"].Value);
                if (optValue != "编辑")
                {
                    continue;
                }
                itemId = DataConvert.ToInt(dr.Cells["uploadEntityId"].Value);
                // The "id" column holds the task detail Id, which is the same key
                // ShowUploadResult(int, string) matches on.
                uploadTaskId = DataConvert.ToInt(dr.Cells["id"].Value);
                sysId = DataConvert.ToInt(dr.Cells["sysId"].Value);
                errMsg = DataConvert.ToString(dr.Cells["uploadFailMsg"].Value);
                ItemEditObjForUpload temp = new ItemEditObjForUpload()
                {
                    ErrMsg = errMsg,
                    ItemId = itemId,
                    SysId = sysId,
                    UploadTaskId = uploadTaskId
                };
                resultList.Add(temp);
            }
            return resultList;
        }

        /// <summary>
        /// 初始化网店和上传状态
        /// </summary>
        /// <param name="shops"></param>
        /// <param name="uploadStates"></param>
        public void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<int> batchEditTypeList)
        {
            // Must be stored before ShowUploadResult runs, because that method passes it to the
            // batch-edit presenter.
            _batchEditTypeList = batchEditTypeList;
            this.IntialShops(shops);

            this.IntialUploadStates(uploadStates);
        }

        /// <summary>
        /// 显示上传成功和失败的数量
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        public void ShowMsg(int successCount, int failCount)
        {
            // Builds the summary line from both counts; for example, 5 and 2 give "上传成功5条，失败2条；".
            _failCount = failCount;

            this.lblInfo.Text = "上传成功" + successCount + "条，失败" + failCount + "条；";
        }
        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails)
        {
            // This short overload always includes the picture-move button in the rebuilt toolbar.
            ShowUploadResult(shopId, uploadState, uploadTaskDetails, true);
        }

        /// <summary>
        /// 获得Grid上得行数，用于判断本次是否有批量修改的上传任务
        /// </summary>
        /// <returns></returns>
        public int GetRowsCount()
        {
            // Guards against a grid or inner grid that is null, so callers get 0 rows instead of
            // an exception.
            if (grdUploadResult == null || grdUploadResult.RenrafenDataGridView == null)
            {
                return 0;
            }
            return grdUploadResult.RenrafenDataGridView.Rows.Count;
        }

        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails, bool showMovePhoto)
        {
            // Becomes true only once at least one detail has been added; it decides below whether
            // the opt column is shown.
            bool hasRows = false;
            if (grdUploadResult.RenrafenDataGridView.Rows.Count > 0)
            {
                DataGridViewRow dr = null;
                // The update step subtracts one and then adds one, so i stays at 0. Each pass
                // removes the row that is first at that moment and disposes it, and the loop ends
                // when Rows.Count reaches 0.
                for (int i = 0; i < grdUploadResult.RenrafenDataGridView.Rows.Count; i--,i++ )
                {
                    dr = grdUploadResult.RenrafenDataGridView.Rows[i];
                    grdUploadResult.RenrafenDataGridView.Rows.Remove(dr);
                    dr.Dispose();
                }
                grdUploadResult.RenrafenDataGridView.Rows.Clear();
            }
            // The toolbar is emptied on every call and its items are added again below. With no
            // details, it stays empty and is hidden.
            toolStrip.Items.Clear();
            // Distinct sysId values across the new rows; the count decides where the batch-edit
            // system id comes from.
            List<int> sysIds = new List<int>();

            System.Drawing.Image waitUplaodImg = Resource.等待上传;
            System.Drawing.Image finishImg = Resource.完成;
            System.Drawing.Image failImg = Resource.失败;
            // A null or empty list leaves the grid empty, the toolbar hidden and the opt column
            // hidden.
            if (uploadTaskDetails != null && uploadTaskDetails.Count > 0)
            {
                foreach (Sp_uploadTaskDetail uploadTaskDetail in uploadTaskDetails)
                {
                    int rowIndex = grdUploadResult.RenrafenDataGridView.Rows.Add();
                    DataGridViewRow row = grdUploadResult.RenrafenDataGridView.Rows[rowIndex];
                    row.Cells["id"].Value = uploadTaskDetail.Id;
                    row.Cells["sysId"].Value = uploadTaskDetail.Sysid;
                    if (!sysIds.Contains(uploadTaskDetail.Sysid))
                    {
                        sysIds.Add(uploadTaskDetail.Sysid);
                    }
                    row.Cells["shopId"].Value = uploadTaskDetail.Shopid;
                    row.Cells["uploadEntityId"].Value = uploadTaskDetail.Itemid;
                    // State 0, 1 or 2 picks one of the three images. Any other state leaves the
                    // image cell null.
                    row.Cells["img"].Value =GetImageByUploadState(uploadTaskDetail.Uploadstate,waitUplaodImg,finishImg,failImg);
                    //失败原因为“该商品未发生任何变更”时，统一显示为 取消上传状态
                    if (uploadTaskDetail.Uploadfailmsg == "该商品未发生任何变更")
                    {
                        row.Cells["uploadStateDisplay"].Value ="取消上传";
                    }
                    else
                    {
                        row.Cells["uploadStateDisplay"].Value = uploadTaskDetail.UploadstateDisplay;
                    }

                    row.Cells["shopName"].Value = uploadTaskDetail.Shopname;
                    row.Cells["uploadTypeName"].Value = uploadTaskDetail.Uploadtypename;
                    row.Cells["name"].Value = uploadTaskDetail.Itemname;
                    row.Cells["uploadFailMsg"].Value = uploadTaskDetail.Uploadfailmsg;
                    // CellMouseDown, GetAllItemNeedEdit and GetExportViewEntityList compare
                    // against these two exact strings, so changing the wording here means changing
                    // them too.
                    row.Cells["opt"].Value = uploadTaskDetail.Uploadstate == 1 ? "查看" : "编辑";//1表示成功
                    hasRows = true;
                    // Row headers count from 1, so the row at index 0 shows "1".
                    row.HeaderCell.Value = (rowIndex + 1).ToString();
                }
                // The batch-edit presenter is fetched on every call. The += below runs again on
                // each call that reaches it.
                IBatchEditPresenter batchEditPresenter = ObjectGetter.GetPresenter<IBatchEditPresenter>();
                if (showMovePhoto)
                {
                    toolStrip.Items.Add(tsbMovePictures);
                }
                // If every row shares one sysId, that value is used; for example, rows with 1 and
                // 1 give 1. If the rows mix values such as 1 and 2, the sysid of the shop for
                // shopId is used, and an unknown shop leaves sysId null, so no batch-edit button
                // is added.
                int? sysId = null;
                if (sysIds!=null && sysIds.Count==1)
                {
                    sysId = sysIds[0];
                }
                else
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    if (shop!=null)
                    {
                        sysId = shop.Sysid;
                    }
                }
                if (sysId.HasValue)
                {
                    // The presenter is initialised before its view is read. Its drop-down is added
                    // only when that view is not null and GetVisible returns true.
                    batchEditPresenter.InitializeView(sysId.Value, _batchEditTypeList);
                    batchEditPresenter.GetSelectedItemIdList += this.batchEditPresenter_GetSelectedItemIdList;
                    var dropBtn = batchEditPresenter.BatchEditView;
                    batchEditPresenter.ToolCode = CommonData.ToolCode;
                    if (dropBtn != null && batchEditPresenter.GetVisible())
                    {
                        toolStrip.Items.Add(dropBtn);
                    }
                }
            }
            // The toolbar needs both a reported failure and at least one item. For example, if
            // _failCount is 0, it stays hidden even when the picture-move button was added.
            if (_failCount > 0 && toolStrip.Items.Count > 0)
            {
                toolStrip.Visible = true;
            }
            else
            {
                toolStrip.Visible = false;
            }
            // The link column is shown only when rows exist, and its text is centred.
            if (hasRows)
            {
                this.grdUploadResult.RenrafenDataGridView.Columns["opt"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.grdUploadResult.RenrafenDataGridView.Columns["opt"].Visible = true;
            }
            else
            {
                this.grdUploadResult.RenrafenDataGridView.Columns["opt"].Visible = false;
            }
            // Sets the state filter to the state that produced these rows, written as the state
            // number in text form.
            this.cmbState.EditValue = uploadState.ToString();
        }

        /// <summary>
        /// Handed to the batch-edit presenter, so it gets item ids from the ticked check-box
        /// column.
        /// </summary>
        private IList<int> batchEditPresenter_GetSelectedItemIdList()
        {
            return this.GetSelectedItemIds();
        }

        /// <summary>
        /// 0 is waiting, 1 is done and 2 is failed, matching the state numbers used elsewhere in
        /// this class.
        /// </summary>
        private Image GetImageByUploadState(int uploadState, Image waitUplaodImg, Image finishImg, Image failImg)
        {
            switch (uploadState)
            {
                case 0:
                    return waitUplaodImg;
                   
                case 1:
                    return finishImg;

                case 2:
                    return failImg;
                  
                default:
                    return null;
            }
        }

        /// <summary>
        /// 显示重新上传结果
        /// </summary>
        /// <param name="uploadTaskId"></param>
        /// <param name="uploadMsg"></param>
        public void ShowUploadResult(int uploadTaskId, string uploadMsg)
        {
            // Updates only the fail message of the first row whose id matches. If no row matches,
            // nothing changes.
            foreach (DataGridViewRow row in this.grdUploadResult.RenrafenDataGridView.Rows)
            {
                if (DataConvert.ToInt(row.Cells["id"].Value) == uploadTaskId)
                {
                    row.Cells["uploadFailMsg"].Value = uploadMsg;
                    break;
                }
            }
        }


        /// <summary>
        /// 绑定查询事件，将查询的条件回传给PRESENTER
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Reads the Value of the selected shop Bean as an int.
            int shopId = DataConvert.ToInt(this.cmbShop.EditValue);
            Sp_uploadTaskDetail.UploadStateEnum uploadState = Sp_uploadTaskDetail.UploadStateEnum.全部任务;
            // The state lookup's value is mapped to the enum. 3 and any value not listed both mean
            // all tasks; for example, a value of 2 gives UploadFail.
            switch (DataConvert.ToInt(this.cmbState.EditValue))
            {
                case 0: uploadState = Sp_uploadTaskDetail.UploadStateEnum.WaitUpload;
                    break;
                case 1: uploadState = Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess;
                    break;
                case 2: uploadState = Sp_uploadTaskDetail.UploadStateEnum.UploadFail;
                    break;
                case 3: uploadState = Sp_uploadTaskDetail.UploadStateEnum.全部任务;
                    break;
                default:uploadState = Sp_uploadTaskDetail.UploadStateEnum.全部任务;
                    break;
            }
            // The name filter is trimmed, so a name of only spaces is sent as empty.
            string name = this.txtName.Text.Trim();
            Presenter.OnQueryUploadResult(shopId, uploadState, name);
        }


        /// <summary>
        /// 添加搬家工具栏按钮的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbMovePictures_Click(object sender, EventArgs e)
        {

            // Uses the ticked check boxes, so the list can be empty; it is passed to the presenter
            // even then.
            IList<int> itemIds = GetSelectedItemIds();

            Presenter.OnPictureMove(itemIds);
        }

        /// <summary>
        /// Reads the check-box column, which shows the highlighted selection that export uses.
        /// </summary>
        private IList<int> GetSelectedItemIds()
        {
            IList<int> itemIds = new List<int>();
            foreach (DataGridViewRow row in this.grdUploadResult.RenrafenDataGridView.Rows)
            {
                // The "checkBox" column comes from AddCheckBoxColumn in InitialColumns. Rows whose
                // cell does not convert to true are skipped.
                if (DataConvert.ToBoolean(row.Cells["checkBox"].Value))
                {
                    int itemId = DataConvert.ToInt(row.Cells["uploadEntityId"].Value);
                    itemIds.Add(itemId);
                }
            }
            return itemIds;
        }

        /// <summary>
        /// 初始化表格的结构
        /// </summary>
        private void InitialColumns()
        {
            // Clearing first leaves exactly this column set. Its Name values are the keys every
            // other method indexes cells by.
            this.grdUploadResult.RenrafenDataGridView.Columns.Clear();
            this.grdUploadResult.RenrafenDataGridView.AddCheckBoxColumn();
            // id, sysId, shopId and uploadEntityId are hidden data columns. The Resize handler
            // skips them because it counts only visible columns.
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "id",
                HeaderText = "",
                Visible = false,
                SortMode = DataGridViewColumnSortMode.NotSortable
            }
            );
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "sysId",
                HeaderText = "",
                Visible = false,
                SortMode = DataGridViewColumnSortMode.NotSortable
            }
            );
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "shopId",
                HeaderText = "",
                Visible = false,
                SortMode = DataGridViewColumnSortMode.NotSortable
            }
            );
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "uploadEntityId",
                HeaderText = "",
                Visible = false,
                MinimumWidth = 120,
                SortMode = DataGridViewColumnSortMode.NotSortable
            }
            );
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewImageColumn()
            {
                Name = "img",
                HeaderText = "",
                Width = 40,
                Resizable = DataGridViewTriState.False,
                MinimumWidth = 40
            }
            );
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "shopName",
                HeaderText = "网店名称",
                Width = 100,
                MinimumWidth = 85,
                SortMode = DataGridViewColumnSortMode.Automatic
            }
            );
            // The name column fills the space left over and is kept in _dgvcName for the Resize
            // handler.
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                this._dgvcName = new DataGridViewTextBoxColumn()
                {
                    Name = "name",
                    HeaderText = "名称",
                    Width = 200,
                    MinimumWidth = 60,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
                }
            );
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "uploadTypeName",
                HeaderText = "上传类型",
                Width = 150,
                MinimumWidth = 100
            }
            );
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "uploadStateDisplay",
                HeaderText = "上传状态",
                Width = 87,
                Resizable = DataGridViewTriState.False,
                MinimumWidth = 120,
                SortMode = DataGridViewColumnSortMode.Automatic
            }
            );
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "uploadFailMsg",
                    HeaderText = "上传失败原因",
                    Width = 200,
                    MinimumWidth = 200,
                    SortMode = DataGridViewColumnSortMode.Automatic
                }
            );
            // The link column's cell text, "编辑" or "查看", is set per row by ShowUploadResult and
            // handled in CellMouseDown.
            this.grdUploadResult.RenrafenDataGridView.Columns.Add(new DataGridViewLinkColumn()
            {
                Name = "opt",
                HeaderText = "",
                MinimumWidth = 50,
                Width = 100,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable
            }
            );
        }

        /// <summary>
        /// 初始化网店
        /// </summary>
        /// <param name="shops"></param>
        private void IntialShops(IList<Bean> shops)
        {
            // A null list keeps whatever binding the lookup already has.
            if (shops == null)
            {
                return;
            }

            // Setting the source to null before assigning it makes the lookup bind to the new
            // list, even if it is the same one.
            this.cmbShop.Properties.DataSource = null;
            this.cmbShop.Properties.DataSource = shops;
            this.cmbShop.Properties.ValueMember = "Value";
            this.cmbShop.Properties.DisplayMember = "Name";
            // Selects the first shop when there is at least one.
            if (shops.Count >= 1)
            {
                this.cmbShop.EditValue = shops[0].Value;
            }
            // With fewer than 7 entries, the drop-down is sized to the count; for example, 3 shops
            // show 3 rows. With 7 or more, the default row count is kept.
            if (shops.Count < 7)
            {
                cmbShop.Properties.DropDownRows = shops.Count;
            }
        }

        /// <summary>
        /// 初始化上传状态
        /// </summary>
        /// <param name="uploadStates"></param>
        private void IntialUploadStates(IList<Bean> uploadStates)
        {
            if (uploadStates == null)
            {
                return;
            }

            this.cmbState.Properties.DataSource = null;
            this.cmbState.Properties.DataSource = uploadStates;
            this.cmbState.Properties.ValueMember = "Value";
            this.cmbState.Properties.DisplayMember = "Name";

            if (uploadStates.Count < 7)
            {
                cmbState.Properties.DropDownRows = uploadStates.Count;
            }


            // Selects the third entry, index 2, when at least three states are supplied.
            // Otherwise, the lookup's current value is left alone.
            if (uploadStates.Count >= 3)
            {
                this.cmbState.EditValue = uploadStates[2].Value;
            }
        }

        /// <summary>
        /// Resets every visible column to its minimum width, then gives the name column what
        /// remains. For example, with a 958 grid, a 41 row header and other minimums adding up to
        /// 600, the name column gets 958 - 17 - 641 = 300.
        /// </summary>
        private void UploadResultView_Resize(object sender, EventArgs e)
        {
            int dataWidth = this.grdUploadResult.RenrafenDataGridView.Width;
            int otherWidth = 0;
            foreach (DataGridViewColumn dgc in this.grdUploadResult.RenrafenDataGridView.Columns)
            {
                if (dgc.Visible)
                {
                    dgc.Width = dgc.MinimumWidth;
                    otherWidth += dgc.Width;
                }
            }
            otherWidth += this.grdUploadResult.RenrafenDataGridView.RowHeadersWidth;
            this._dgvcName.Width = this._dgvcName.MinimumWidth;
            // Name's width was just set to its minimum, so this is the grid width minus 17 minus every
            // other visible column's minimum width and the row header width.
            this._dgvcName.Width = dataWidth + this._dgvcName.Width - 17 - otherWidth; 
        }

        //帮助链接
        private void lnkUploadError_Click(object sender, EventArgs e)
        {
            // The help address comes from system config. An empty result opens nothing.
            String url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "UploadFail", "");
            if (!String.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }
        //导出链接
        private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }
        #region  重新上传按钮，重新开始按钮事件
        /// <summary>
        /// Restarting goes straight to the home page only when the current task has no failed
        /// details. If it has any, the user must confirm first.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Asks for only the failed details of the current task, using CommonData.Task's shop
            // id and task id.
            IList<Sp_uploadTaskDetail> fialDetails = this.Presenter.GetUploadResult(CommonData.Task.Shopid,
                Sp_uploadTaskDetail.UploadStateEnum.UploadFail, string.Empty, CommonData.Task.Id);

            if (fialDetails != null && fialDetails.Count > 0)
            {
                // The prompt warns that restarting discards the batch-edit results of items not
                // uploaded successfully. Only OK goes on.
                if(XtraMessageBox.Show("重新开始后，将放弃未成功上传商品的批量修改结果\r\n您确定要重新开始吗？", "操作提示", MessageBoxButtons.OKCancel)==DialogResult.OK)
                {
                    this.Presenter.GoHomePage();
                }
            }
            else
            {
                this.Presenter.GoHomePage();
            }
        }

        /// <summary>
        /// Re-uploading is left entirely to the presenter.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            this.Presenter.ReUpload();
        }
        #endregion

        #region 导出选中商品按钮

        /// <summary>
        /// 导出选中的商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export uses the grid's highlighted rows (SelectedRows), not the check-box column
            // that picture moving and batch editing read.
            if (this.grdUploadResult.RenrafenDataGridView.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要导出的商品数据", "导出商品提示", MessageBoxButtons.OK);
                return;
            }
            IList<ExportViewEntity> exportEntityList = GetExportViewEntityList();
            // The selection can still give an empty list when none of the highlighted rows has an
            // edit or view link.
            if (exportEntityList.Count <= 0)
            {
                XtraMessageBox.Show("选中数据中，没有可导出的商品数据", "导出商品提示", MessageBoxButtons.OK);
                return;
            }
            this.Presenter.OnExportItem(exportEntityList);
        }

        private IList<ExportViewEntity> GetExportViewEntityList()
        {
            IList<ExportViewEntity> exportEntityList = new List<ExportViewEntity>();
            // Uses the grid's highlighted rows (shown ticked). Rows with no edit or view
            // link are skipped, so a selection can still yield an empty list.
            foreach (DataGridViewRow row in this.grdUploadResult.RenrafenDataGridView.SelectedRows)
            {
                if (DataConvert.ToString(row.Cells["opt"].Value).Equals("编辑") || DataConvert.ToString(row.Cells["opt"].Value).Equals("查看"))
                {
                    ExportViewEntity item = new ExportViewEntity();
                    item.ItemId = DataConvert.ToInt(row.Cells["uploadEntityId"].Value);
                    item.ItemName = DataConvert.ToString(row.Cells["name"].Value);
                    // A sysId of 1 gets the first platform label, and any other value gets the
                    // second.
                    item.SysInfo = (DataConvert.ToInt(row.Cells["sysId"].Value) == 1 ? "淘宝" : "拍拍");
                    exportEntityList.Add(item);
                }
            }
            return exportEntityList;
        }
        #endregion
    }
   
}
