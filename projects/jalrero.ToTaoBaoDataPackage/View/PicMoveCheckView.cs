/*
 * A wizard-step control that lists the items whose pictures still need processing and lets the
 * user process one item, the selected items or every item before moving on to export.
 * ShowNeedMovePicList stores the task and the itemId-to-info map, then rebuilds the grid. It
 * builds each row from the item's count, item data fetched through the presenter, and a preview
 * image loaded from the web or from a local file. Each processing action calls the presenter's
 * MovePic and then RefreshPicMoveItem with the stored task, and the next and back buttons hand
 * control to the presenter. The presenter must be assigned through PicMoveCheckPrensenter before
 * ShowNeedMovePicList or any handler runs, since they dereference it without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.View;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.View
{
    /// <summary>
    /// Implementing IViewStop makes this control usable wherever a stoppable step view is expected;
    /// its Stop method does nothing.
    /// </summary>
    public class PicMoveCheckView : DevExpress.XtraEditors.XtraUserControl, IViewStop
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnPicMoveSelected;
        private DevExpress.XtraEditors.SimpleButton btnPicMoveAll;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox grdCheckPicNeedMoveList;
        private System.Windows.Forms.LinkLabel lkClearSelect;
        private System.Windows.Forms.LinkLabel lkReverseSelect;
        private System.Windows.Forms.LinkLabel lkSelectedAll;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;

        /// <summary>
        /// Backing field of PicMoveCheckPrensenter; every button, link-cell click and
        /// ShowNeedMovePicList goes through it.
        /// </summary>
        private jalrero.ToTaoBaoDataPackage.IPresenter.IPicMoveCheckPrensenter _picMoveCheckPrensenter;
        private int taskId;
        /// <summary>
        /// itemId,所需要搬家的图片数,完成图片数
        /// </summary>
        private Dictionary<int, string> dicItemIdAndNeedMovePicCount;
        /// <summary>
        /// Kept from the last ShowNeedMovePicList call so that every refresh after processing can
        /// pass the same task back to the presenter.
        /// </summary>
        private Sp_task _spTask;

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer,
        /// then lets the base control release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout built from two horizontal split containers: a fixed 40-pixel header with
        /// the step label, a middle panel holding the grid and the two processing buttons, and a
        /// fixed bottom bar holding the selection links and the back and next buttons. Each
        /// BeginInit and SuspendLayout here is closed by the EndInit and ResumeLayout calls at the
        /// end, so layout runs once. Click and grid events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grdCheckPicNeedMoveList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.btnPicMoveSelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnPicMoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.lkClearSelect = new System.Windows.Forms.LinkLabel();
            this.lkReverseSelect = new System.Windows.Forms.LinkLabel();
            this.lkSelectedAll = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCheckPicNeedMoveList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnNextStep.Location = new System.Drawing.Point(463, 15);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(132, 23);
            this.btnNextStep.TabIndex = 0;
            this.btnNextStep.Text = "下一步：导出数据包";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Size = new System.Drawing.Size(950, 1);
            this.pictureEdit2.TabIndex = 11;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1MinSize = 40;
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(950, 600);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 2;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 39);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(950, 1);
            this.pictureEdit1.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(23, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "共6步，当前第5步，描述图片处理";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.Controls.Add(this.simpleButton1);
            this.splitContainer2.Panel2.Controls.Add(this.lkClearSelect);
            this.splitContainer2.Panel2.Controls.Add(this.lkReverseSelect);
            this.splitContainer2.Panel2.Controls.Add(this.lkSelectedAll);
            this.splitContainer2.Panel2.Controls.Add(this.btnNextStep);
            this.splitContainer2.Panel2.Controls.Add(this.pictureEdit2);
            this.splitContainer2.Panel2MinSize = 50;
            this.splitContainer2.Size = new System.Drawing.Size(950, 556);
            this.splitContainer2.SplitterDistance = 499;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grdCheckPicNeedMoveList);
            this.panel1.Controls.Add(this.btnPicMoveSelected);
            this.panel1.Controls.Add(this.btnPicMoveAll);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(950, 499);
            this.panel1.TabIndex = 34;
            // 
            // grdCheckPicNeedMoveList
            // 
            this.grdCheckPicNeedMoveList.AllowUserToAddRows = false;
            this.grdCheckPicNeedMoveList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.grdCheckPicNeedMoveList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdCheckPicNeedMoveList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdCheckPicNeedMoveList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdCheckPicNeedMoveList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdCheckPicNeedMoveList.CheckBoxColumnVisible = true;
            this.grdCheckPicNeedMoveList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdCheckPicNeedMoveList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdCheckPicNeedMoveList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdCheckPicNeedMoveList.DispalyTotalInfo = true;
            this.grdCheckPicNeedMoveList.Location = new System.Drawing.Point(3, 43);
            this.grdCheckPicNeedMoveList.Name = "grdCheckPicNeedMoveList";
            this.grdCheckPicNeedMoveList.ReadOnly = true;
            this.grdCheckPicNeedMoveList.RowHeadersWidth = 65;
            this.grdCheckPicNeedMoveList.RowTemplate.Height = 18;
            this.grdCheckPicNeedMoveList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdCheckPicNeedMoveList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdCheckPicNeedMoveList.Size = new System.Drawing.Size(937, 446);
            this.grdCheckPicNeedMoveList.TabIndex = 30;
            this.grdCheckPicNeedMoveList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdCheckPicNeedMoveList_CellMouseDown);
            this.grdCheckPicNeedMoveList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdCheckPicNeedMoveList_DataError);
            // 
            // btnPicMoveSelected
            // 
            this.btnPicMoveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPicMoveSelected.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPicMoveSelected.Appearance.Options.UseFont = true;
            this.btnPicMoveSelected.Location = new System.Drawing.Point(684, 14);
            this.btnPicMoveSelected.Name = "btnPicMoveSelected";
            this.btnPicMoveSelected.Size = new System.Drawing.Size(125, 23);
            this.btnPicMoveSelected.TabIndex = 29;
            this.btnPicMoveSelected.Text = "选中商品图片处理";
            this.btnPicMoveSelected.Click += new System.EventHandler(this.btnPicMoveSelected_Click);
            // 
            // btnPicMoveAll
            // 
            this.btnPicMoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPicMoveAll.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPicMoveAll.Appearance.Options.UseFont = true;
            this.btnPicMoveAll.Location = new System.Drawing.Point(815, 14);
            this.btnPicMoveAll.Name = "btnPicMoveAll";
            this.btnPicMoveAll.Size = new System.Drawing.Size(125, 23);
            this.btnPicMoveAll.TabIndex = 28;
            this.btnPicMoveAll.Text = "所有商品图片处理";
            this.btnPicMoveAll.Click += new System.EventHandler(this.btnPicMoveAll_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(5, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(245, 12);
            this.label3.TabIndex = 26;
            this.label3.Text = "请对这些商品进行图片处理后再点击(下一步)";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.simpleButton1.Location = new System.Drawing.Point(369, 15);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 16;
            this.simpleButton1.Text = "上一步";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // lkClearSelect
            // 
            this.lkClearSelect.AutoSize = true;
            this.lkClearSelect.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkClearSelect.Location = new System.Drawing.Point(95, 24);
            this.lkClearSelect.Name = "lkClearSelect";
            this.lkClearSelect.Size = new System.Drawing.Size(43, 14);
            this.lkClearSelect.TabIndex = 15;
            this.lkClearSelect.TabStop = true;
            this.lkClearSelect.Text = "全不选";
            this.lkClearSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkClearSelect_LinkClicked);
            // 
            // lkReverseSelect
            // 
            this.lkReverseSelect.AutoSize = true;
            this.lkReverseSelect.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkReverseSelect.Location = new System.Drawing.Point(55, 24);
            this.lkReverseSelect.Name = "lkReverseSelect";
            this.lkReverseSelect.Size = new System.Drawing.Size(31, 14);
            this.lkReverseSelect.TabIndex = 14;
            this.lkReverseSelect.TabStop = true;
            this.lkReverseSelect.Text = "反选";
            this.lkReverseSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkReverseSelect_LinkClicked);
            // 
            // lkSelectedAll
            // 
            this.lkSelectedAll.AutoSize = true;
            this.lkSelectedAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkSelectedAll.Location = new System.Drawing.Point(13, 24);
            this.lkSelectedAll.Name = "lkSelectedAll";
            this.lkSelectedAll.Size = new System.Drawing.Size(31, 14);
            this.lkSelectedAll.TabIndex = 13;
            this.lkSelectedAll.TabStop = true;
            this.lkSelectedAll.Text = "全选";
            this.lkSelectedAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSelectedAll_LinkClicked);
            // 
            // PicMoveCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PicMoveCheckView";
            this.Size = new System.Drawing.Size(950, 600);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCheckPicNeedMoveList)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The order matters: InitializeComponent creates the grid, and IntianlDataGridView then
        /// replaces its columns and row height. Calling them the other way round would touch a null
        /// grid.
        /// </summary>
        public PicMoveCheckView()
        {
            InitializeComponent();
            IntianlDataGridView();
        }

        /// <summary>
        /// Any state other than ALL or NECESSARY maps to an empty string.
        /// </summary>
        private string GetStateName(PictureMoveStateEnum picMoveState)
        {
            switch (picMoveState)
            {
                case PictureMoveStateEnum.ALL:
                    return "全部状态";
                case PictureMoveStateEnum.NECESSARY:
                    return "必须搬家";
                default:
                    return  string.Empty;
            }
        }

        /// <summary>
        /// This must be set before the view is used; the handlers read the field behind it, not
        /// Present.
        /// </summary>
        public jalrero.ToTaoBaoDataPackage.IPresenter.IPicMoveCheckPrensenter PicMoveCheckPrensenter
        {
            get { return _picMoveCheckPrensenter; }
            set { _picMoveCheckPrensenter = value; }
        }

        /// <summary>
        /// The scheme is searched anywhere in the string, case-insensitively, not only at its
        /// start. Null or empty returns false.
        /// </summary>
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
        /// Because DownloadDataAsync was started on the UI thread, WebClient raises this event back
        /// on that thread, so the cell can be written directly without Invoke.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // Reading e.Result when the download failed or was cancelled throws, so this check
                // has to come before the result is touched.
                if (e.Error == null && !e.Cancelled)
                {
                    // UserState carries the row passed to DownloadDataAsync, which maps the
                    // downloaded bytes back to the row that asked for them. Download errors,
                    // cancellation, a row the list no longer shows and any exception here leave
                    // the photo cell empty.
                    DataGridViewRow row = e.UserState as DataGridViewRow;
                    // A row removed by Rows.Clear no longer belongs to the grid, so a download
                    // that finishes after the list was rebuilt is dropped instead of being written
                    // into a detached row.
                    if (row != null && row.DataGridView == grdCheckPicNeedMoveList)
                    {
                        // Column lookup by name ignores case, so "photo" finds the "Photo" column.
                        row.Cells["photo"].Value = e.Result;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 展现需要搬家的图片
        /// </summary>
        /// <param name="spTask"></param>
        /// <param name="dicItemIdAndNeedMovePicCount">itemId,所需要搬家的图片数</param>
        public void ShowNeedMovePicList(Sp_task spTask,Dictionary<int, string> dicItemIdAndNeedMovePicCount)
        {
            // Stored before the grid is rebuilt because the buttons and link cells send this task
            // back when they refresh.
            this._spTask = spTask;
            this.taskId = spTask.Id;
            this.dicItemIdAndNeedMovePicCount = dicItemIdAndNeedMovePicCount;
            // Rows are cleared first, so each call replaces the list instead of appending to it.
            this.grdCheckPicNeedMoveList.Rows.Clear();
            // Names and photo paths come from the presenter, looked up by the same item ids as the
            // keys of the incoming map.
            Dictionary<int, Sp_item> dicItemIdAndSpItem = this._picMoveCheckPrensenter.GetDicItemIdAndSpItem(dicItemIdAndNeedMovePicCount);
            // Auto-sizing is off while rows are added, so column widths aren't recomputed for
            // every row. It is switched back to Fill once the list is complete.
            this.grdCheckPicNeedMoveList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            string itemName = string.Empty;
            string itemPreviewPic = string.Empty;  //商品预览图片
            string imgFilePath = string.Empty;

            int num = 0;
            foreach (int itemId in dicItemIdAndNeedMovePicCount.Keys)
            {
                // Each value is a comma-separated string whose first field is the count still to
                // process, e.g. "3,1" gives 3. Items whose count parses to 0 get no row, so the
                // grid only ever lists items with work left.
                String[] strInfo = dicItemIdAndNeedMovePicCount[itemId].Split(',');
                if (strInfo.Length > 0)
                {
                num = DataConvert.ToInt(strInfo[0]);
                }
                // Only zero is skipped, so a negative count still gets a row. That row gets no
                // state or message text, because those texts are set below only for counts above
                // zero.
                if (num != 0)
                {
                    if (dicItemIdAndSpItem.ContainsKey(itemId))
                    {
                        itemName = dicItemIdAndSpItem[itemId].Name;
                    }
                    if (dicItemIdAndSpItem.ContainsKey(itemId))
                    {
                        itemPreviewPic = dicItemIdAndSpItem[itemId].Photo;
                    }
                    // Rows.Add() builds the new row from RowTemplate, so it gets the 40-pixel
                    // height set in IntianlDataGridView.
                    int rowIndex = grdCheckPicNeedMoveList.Rows.Add();
                    DataGridViewRow row = grdCheckPicNeedMoveList.Rows[rowIndex];

                    row.Cells["ItemId"].Value = itemId.ToString();
                    row.Cells["ItemName"].Value = itemName;
                    if (num!=0)
                    {
                        row.Cells["img"].Value = PicMoveResource.失败;
                    }
                    else
                    {
                        row.Cells["img"].Value = PicMoveResource.成功;
                    }
      
                    // Written as num.ToString(), so a count of 0 would appear as exactly "0", the
                    // text CheckPicfinished treats as done.
                    row.Cells["ItemNeedMovNums"].Value = num.ToString();

                    // An item with no preview path is still listed, with an empty photo cell.
                    if (!string.IsNullOrEmpty(itemPreviewPic))
                    {
                        if (IsWebImage(itemPreviewPic))
                        {
                            using (WebClient wc = new WebClient())
                            {
                                wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                                // The row is passed as the user token so the completion
                                // handler can find it, also after the rows were cleared.
                                wc.DownloadDataAsync(new Uri(itemPreviewPic), row);
                            }
                        }
                        else
                        {
                            // Non-web paths are taken as relative to the application folder. A
                            // missing file or a load failure leaves the cell empty.
                            imgFilePath = Application.StartupPath + "/" + itemPreviewPic;
                            if (File.Exists(imgFilePath))
                            {
                                try
                                {
                                    // Image.FromFile keeps the file open until the image is
                                    // disposed. Copying it into a new 40x40 bitmap first lets the
                                    // source be disposed while the cell keeps the copy.
                                    Image imgToDis = Image.FromFile(imgFilePath);
                                    // 40x40 matches the 40-pixel row height set in
                                    // IntianlDataGridView.
                                    row.Cells["Photo"].Value = new Bitmap(imgToDis, new Size(40, 40));
                                    imgToDis.Dispose();
                                }
                                catch
                                {

                                }
                            }
                        }
                    }

                    // Example: a count of 3 gives the state 必须处理 and the message 请进行图片处理, with the
                    // message drawn in red.
                    if (num > 0)
                    {
                        row.Cells["ItemPicMovState"].Value = "必须处理";
                        row.Cells["ItemPicMovMsg"].Value = "请进行图片处理";

                        DataGridViewTextBoxCell t = row.Cells["ItemPicMovMsg"] as DataGridViewTextBoxCell;
                        t.Style.ForeColor = System.Drawing.Color.Red;
                    }
                    // Every listed row gets the link text; a left click on it is handled in
                    // grdCheckPicNeedMoveList_CellMouseDown.
                    row.Cells["movPic"].Value = "图片处理";
                }
            }
            // Columns that set their own AutoSizeMode to None keep their fixed widths, and
            // ItemName, set to Fill, takes whatever width is left.
            this.grdCheckPicNeedMoveList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grdCheckPicNeedMoveList.SortRowHeaderIndex();

            // The view is shown only when a tool view has been set; otherwise the rows are filled
            // but nothing is displayed.
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }



        /// <summary>
        /// 导出数据包
        /// </summary>
        private void btnNextStep_Click(object sender, EventArgs e)
        {
            // Choosing OK processes every listed item and reloads the list without advancing.
            // Choosing Cancel advances to the export despite unprocessed items.
            if (!CheckPicfinished())
            {
                // OK is the default button, so pressing Enter starts processing rather than
                // skipping ahead.
                DialogResult result = XtraMessageBox.Show("部分商品必须进行图片处理后才能导出，否则，制作的数据包将会丢失图片或不能上传。" + Environment.NewLine + "您确定现在就进行描述图片处理吗？", "图片搬家提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.OK)
                {
                    // Every listed row is sent here. Since rows exist only for items with a
                    // non-zero count, this is the same set of items that made the check fail.
                    IList<int> itemIdList = GetAllItemIdList();
                    this._picMoveCheckPrensenter.MovePic(itemIdList);
                    // The refresh comes after MovePic so the reloaded list reflects the processed
                    // images.
                    this._picMoveCheckPrensenter.RefreshPicMoveItem(_spTask);
                }
                else
                {
                    // Cancel, or closing the dialog, advances to the export even though some items
                    // are unprocessed.
                    _picMoveCheckPrensenter.OnNext();
                }
            }
            else
            {
                // Reached only when the grid has no row with a count other than "0", including
                // when the grid is empty.
                _picMoveCheckPrensenter.OnNext();
            }
        }

        /// <summary>
        /// True when no row has a count other than "0". An empty grid counts as finished, because
        /// items with nothing to do never get a row.
        /// </summary>
        private bool CheckPicfinished()
        {
            foreach (DataGridViewRow row in this.grdCheckPicNeedMoveList.Rows)
            { 
                    // This compares the cell text, so the count must be written as the plain
                    // string "0" to count as done.
                    if (DataConvert.ToString(row.Cells["ItemNeedMovNums"].Value) != "0")
                    {
                        return false;
                    }
            }
            return true;
        }


        /// <summary>
        /// Builds the fixed column set once. Cells elsewhere are read by these names, so renaming a
        /// column here means changing every Cells["..."] lookup in this class.
        /// </summary>
        private void IntianlDataGridView()
        {
            // The row height has to be set before any row exists to apply to all rows. It
            // overrides the designer's 18.
            grdCheckPicNeedMoveList.RowTemplate.Height = 40;
            grdCheckPicNeedMoveList.Columns.Clear();
            // Added first, so the check-box column sits to the left of the data columns.
            this.grdCheckPicNeedMoveList.AddCheckBoxColumn();

            // ItemId is hidden but holds the key every action reads back. Cells are always looked
            // up by name, so column order only affects layout.
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "ItemId",
                HeaderText = "",
                Visible = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            }); 

            // Status-icon column, filled with a resource image per row; it can't be sorted, since
            // images have no useful order.
            this.grdCheckPicNeedMoveList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "img",
                HeaderText = "",
                Width = 50,
                MinimumWidth = 40,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            // Zoom layout scales the stored picture to fit the cell while keeping its aspect
            // ratio. This covers downloaded images, which are not resized the way local files are.
            this.grdCheckPicNeedMoveList.Columns.Add(new DataGridViewImageColumn
            {
                Name = "Photo",
                HeaderText = "图片",
                ImageLayout = DataGridViewImageCellLayout.Zoom,
                Visible = true,
                Width = 50,
                DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.TopCenter },
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });

            this.grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "ItemName",
                HeaderText = "商品名称",
                Visible = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            });


            // Holds the remaining count as text. CheckPicfinished and GetNeedMoveItemIdList both
            // read this column.
            this.grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "ItemNeedMovNums",
                HeaderText = "图片处理数量",
                Visible = true,
                Width = 130,
                DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter },
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });

            // Left empty for rows whose count isn't above zero.
            this.grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "ItemPicMovState",
                HeaderText = "处理状态",
                Visible = true,
                Width = 100,
                DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter },
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });

            this.grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "ItemPicMovMsg",
                HeaderText = "处理提示",
                Visible = true,
                Width = 200,
                DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter },
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });

            // Link column whose left clicks trigger processing of a single item in
            // grdCheckPicNeedMoveList_CellMouseDown.
            DataGridViewLinkColumn dgvLinkCol = new DataGridViewLinkColumn();
            dgvLinkCol.Name = "movPic";
            dgvLinkCol.HeaderText = "";
            dgvLinkCol.FillWeight = 12F;
            dgvLinkCol.Visible = true;
            dgvLinkCol.Width = 80;
            dgvLinkCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            // Programmatic sort mode shows a sortable header but never sorts on a header click
            // unless code calls Sort.
            dgvLinkCol.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.grdCheckPicNeedMoveList.Columns.Add(dgvLinkCol);
        }

        /// <summary>
        /// 全部图片搬家
        /// </summary>
        private void btnPicMoveAll_Click(object sender, EventArgs e)
        {
            if (this.grdCheckPicNeedMoveList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要图片处理的商品数据", "搬家商品提示", MessageBoxButtons.OK);
                return;
            }
            // Every row is sent here, not only the selected ones. The selection check above only
            // gates whether the button does anything.
            IList<int> itemIdList = GetAllItemIdList();
            // Reached only when the grid has rows but none yields an id, since the list is taken
            // from every row.
            if (itemIdList.Count <= 0)
            {
                XtraMessageBox.Show("选中数据中，没有可处理的商品数据", "搬家商品提示", MessageBoxButtons.OK);
                return;
            }
            // MovePic runs before the refresh so that the reloaded list reflects the processed
            // items.
            this._picMoveCheckPrensenter.MovePic(itemIdList);
            this._picMoveCheckPrensenter.RefreshPicMoveItem(_spTask);
        }



        /// <summary>
        /// 部分图片搬家
        /// </summary>
        private void btnPicMoveSelected_Click(object sender, EventArgs e)
        {
            // The check reads the grid's row selection, which the three selection links change.
            if (this.grdCheckPicNeedMoveList.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请先选择需要图片处理的商品数", "导出商品提示", MessageBoxButtons.OK);
                return;
            }
            // Only the selected rows are sent, each as its ItemId cell parsed to int.
            IList<int> itemIdList = GetItemIdList();
            if (itemIdList.Count <= 0)
            {
                XtraMessageBox.Show("选中数据中，没有可处理的商品数据", "导出商品提示", MessageBoxButtons.OK);
                return;
            }

            // Same order as the other actions: process first, then refresh with the stored task.
            this._picMoveCheckPrensenter.MovePic(itemIdList);
            this._picMoveCheckPrensenter.RefreshPicMoveItem(_spTask);
        }


        /// <summary>
        /// One id per grid row, in display order. Ids are unique because each row came from a
        /// distinct dictionary key.
        /// </summary>
        private IList<int> GetAllItemIdList()
        {
            IList<int> itemIdList = new List<int>();
            foreach (DataGridViewRow row in this.grdCheckPicNeedMoveList.Rows)
            {
                itemIdList.Add(DataConvert.ToInt(row.Cells["ItemId"].Value));
            }
            return itemIdList;
        }

        /// <summary>
        /// Returns the ids in the order of the SelectedRows collection, which need not match
        /// display order. Callers here pass the list on unchanged.
        /// </summary>
        private IList<int> GetItemIdList()
        {
            IList<int> itemIdList = new List<int>();
            foreach (DataGridViewRow row in this.grdCheckPicNeedMoveList.SelectedRows)
            {
                itemIdList.Add(DataConvert.ToInt(row.Cells["ItemId"].Value));
            }
            return itemIdList;
        }

        /// <summary>
        /// Example: rows with counts "2", "-1" and "4" give the ids of the first and third rows
        /// only.
        /// </summary>
        private IList<int> GetNeedMoveItemIdList()
        {
            IList<int> itemIdList = new List<int>();
            foreach (DataGridViewRow row in this.grdCheckPicNeedMoveList.Rows)
            {
                // Unlike GetAllItemIdList, rows whose count is not above zero are skipped.
                if (DataConvert.ToInt(row.Cells["ItemNeedMovNums"].Value) > 0)
                {
                itemIdList.Add(DataConvert.ToInt(row.Cells["ItemId"].Value));
            }
            }
            return itemIdList;
        }


        /// <summary>
        /// Handled on mouse down rather than on click, so processing starts as soon as the button
        /// is pressed on the link cell.
        /// </summary>
        private void grdCheckPicNeedMoveList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative index means the header row or the row-header column was clicked. These
            // have no cell to read.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // A left click on the "movPic" link column processes only that row's item, then
            // reloads the list.
            if (e.Button == MouseButtons.Left && this.grdCheckPicNeedMoveList.Columns[e.ColumnIndex].Name == "movPic")
            {
                IList<int> itemIdList = new List<int>();
                // The item id comes from the hidden ItemId cell of the clicked row, not from the
                // visible text.
                itemIdList.Add(DataConvert.ToInt(this.grdCheckPicNeedMoveList.Rows[e.RowIndex].Cells["ItemId"].Value));
                this._picMoveCheckPrensenter.MovePic(itemIdList);
                this._picMoveCheckPrensenter.RefreshPicMoveItem(_spTask);
            }
        }


        /// <summary>
        /// The three selection links only change the grid's row selection; btnPicMoveSelected later
        /// reads that selection through SelectedRows.
        /// </summary>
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

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Goes back to the previous wizard step.
            _picMoveCheckPrensenter.StartLastStep();
        }

        /// <summary>
        /// Required by IViewStop; this step has nothing to stop.
        /// </summary>
        public void Stop()
        {
            return;
        }

        /// <summary>
        /// The grid raises this when it can't display or convert a cell value, for example a photo
        /// value it can't turn into an image.
        /// </summary>
        private void grdCheckPicNeedMoveList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are logged and not rethrown, so the grid's default error dialog
            // doesn't appear.
            Log.WriteLog(e.Exception.Message);
        }

        /// <summary>
        /// A separate auto-property, not tied to _picMoveCheckPrensenter; setting it has no effect
        /// on the handlers in this class.
        /// </summary>
        public jalrero.ToTaoBaoDataPackage.IPresenter.IPicMoveCheckPrensenter Present
        {
            get;
            set;
        }
    }
}
