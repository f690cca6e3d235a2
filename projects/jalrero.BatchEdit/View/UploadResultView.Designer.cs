namespace jalrero.BatchEdit.View
{
    partial class UploadResultView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadResultView));
            this.grdUploadResult = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbShop = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.btnQuery = new DevExpress.XtraEditors.SimpleButton();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbMovePictures = new System.Windows.Forms.ToolStripButton();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbState = new DevExpress.XtraEditors.LookUpEdit();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lnkUploadError = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpload = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbState.Properties)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdUploadResult
            // 
            this.grdUploadResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdUploadResult.DataName = null;
            this.grdUploadResult.InfoVisible = true;
            this.grdUploadResult.Location = new System.Drawing.Point(0, 0);
            this.grdUploadResult.MinimumSize = new System.Drawing.Size(298, 122);
            this.grdUploadResult.Name = "grdUploadResult";
            this.grdUploadResult.Size = new System.Drawing.Size(958, 508);
            this.grdUploadResult.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "网店";
            // 
            // cmbShop
            // 
            this.cmbShop.Location = new System.Drawing.Point(53, 30);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(121, 21);
            this.cmbShop.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(349, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 14);
            this.label2.TabIndex = 3;
            this.label2.Text = "名称";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(379, 30);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(109, 21);
            this.txtName.TabIndex = 4;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(494, 29);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 5;
            this.btnQuery.Text = "搜索";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.toolStrip.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbMovePictures});
            this.toolStrip.Location = new System.Drawing.Point(702, 27);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(107, 25);
            this.toolStrip.TabIndex = 6;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tsbMovePictures
            // 
            this.tsbMovePictures.ForeColor = System.Drawing.Color.Blue;
            this.tsbMovePictures.Image = ((System.Drawing.Image)(resources.GetObject("tsbMovePictures.Image")));
            this.tsbMovePictures.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMovePictures.Name = "tsbMovePictures";
            this.tsbMovePictures.Size = new System.Drawing.Size(97, 22);
            this.tsbMovePictures.Text = "描述图片搬家";
            this.tsbMovePictures.Click += new System.EventHandler(this.tsbMovePictures_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(186, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 14);
            this.label3.TabIndex = 1;
            this.label3.Text = "状态";
            // 
            // cmbState
            // 
            this.cmbState.Location = new System.Drawing.Point(216, 30);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(121, 21);
            this.cmbState.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(18, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(48, 14);
            this.lblInfo.TabIndex = 7;
            this.lblInfo.Text = "上传成功";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnExport);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip);
            this.splitContainer1.Panel1.Controls.Add(this.lblInfo);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.cmbState);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.txtName);
            this.splitContainer1.Panel1.Controls.Add(this.lnkUploadError);
            this.splitContainer1.Panel1.Controls.Add(this.btnQuery);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.grdUploadResult);
            this.splitContainer1.Size = new System.Drawing.Size(958, 638);
            this.splitContainer1.SplitterDistance = 60;
            this.splitContainer1.TabIndex = 8;
            // 
            // lnkUploadError
            // 
            this.lnkUploadError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkUploadError.AutoSize = true;
            this.lnkUploadError.Location = new System.Drawing.Point(847, 10);
            this.lnkUploadError.Name = "lnkUploadError";
            this.lnkUploadError.Size = new System.Drawing.Size(103, 14);
            this.lnkUploadError.TabIndex = 0;
            this.lnkUploadError.TabStop = true;
            this.lnkUploadError.Text = "上传失败怎么办？";
            this.lnkUploadError.Click += new System.EventHandler(this.lnkUploadError_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnUpload);
            this.panel1.Location = new System.Drawing.Point(3, 514);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(947, 57);
            this.panel1.TabIndex = 15;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBack.Location = new System.Drawing.Point(365, 21);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(88, 23);
            this.btnBack.TabIndex = 14;
            this.btnBack.Text = "重新开始";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnUpload.Location = new System.Drawing.Point(471, 21);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(95, 23);
            this.btnUpload.TabIndex = 13;
            this.btnUpload.Text = "重新上传";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnExport.Location = new System.Drawing.Point(575, 29);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(88, 23);
            this.btnExport.TabIndex = 9;
            this.btnExport.Text = "导出选中商品";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // UploadResultView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.splitContainer1);
            this.Name = "UploadResultView";
            this.Size = new System.Drawing.Size(958, 638);
            this.Resize += new System.EventHandler(this.UploadResultView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.cmbShop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbState.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton grdUploadResult;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LookUpEdit cmbShop;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.SimpleButton btnQuery;
        private System.Windows.Forms.ToolStrip toolStrip;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LookUpEdit cmbState;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private System.Windows.Forms.ToolStripButton tsbMovePictures;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.LinkLabel lnkUploadError;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnBack;
        private DevExpress.XtraEditors.SimpleButton btnUpload;
        private DevExpress.XtraEditors.SimpleButton btnExport;
    }
}
