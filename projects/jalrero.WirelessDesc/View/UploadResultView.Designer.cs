namespace jalrero.WirelessDesc.View
{
    partial class UploadResultView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.grdUploadResult = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbShop = new DevExpress.XtraEditors.LookUpEdit();
            this.btnDeleteSelectItem = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbState = new DevExpress.XtraEditors.LookUpEdit();
            this.lnkUploadError = new System.Windows.Forms.LinkLabel();
            this.btnQuery = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.btnReUpload = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbShop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnBack.Location = new System.Drawing.Point(386, 590);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(108, 23);
            this.btnBack.TabIndex = 34;
            this.btnBack.Text = "重新开始";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // grdUploadResult
            // 
            this.grdUploadResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdUploadResult.DataName = null;
            this.grdUploadResult.InfoVisible = true;
            this.grdUploadResult.Location = new System.Drawing.Point(0, 80);
            this.grdUploadResult.MinimumSize = new System.Drawing.Size(298, 122);
            this.grdUploadResult.Name = "grdUploadResult";
            this.grdUploadResult.Size = new System.Drawing.Size(975, 491);
            this.grdUploadResult.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(18, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(257, 14);
            this.label4.TabIndex = 22;
            this.label4.Text = "共5步，当前第5步，查看手机详情上传结果";
            // 
            // cmbShop
            // 
            this.cmbShop.Location = new System.Drawing.Point(49, 46);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(130, 21);
            this.cmbShop.TabIndex = 15;
            // 
            // btnDeleteSelectItem
            // 
            this.btnDeleteSelectItem.Location = new System.Drawing.Point(614, 44);
            this.btnDeleteSelectItem.Name = "btnDeleteSelectItem";
            this.btnDeleteSelectItem.Size = new System.Drawing.Size(124, 23);
            this.btnDeleteSelectItem.TabIndex = 21;
            this.btnDeleteSelectItem.Text = "删除上传失败商品";
            this.btnDeleteSelectItem.Click += new System.EventHandler(this.btnDeleteSelectItem_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(744, 44);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(88, 23);
            this.btnExport.TabIndex = 20;
            this.btnExport.Text = "导出商品";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(185, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 14);
            this.label3.TabIndex = 14;
            this.label3.Text = "状态";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 13;
            this.label1.Text = "网店";
            // 
            // cmbState
            // 
            this.cmbState.Location = new System.Drawing.Point(215, 46);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(141, 21);
            this.cmbState.TabIndex = 16;
            // 
            // lnkUploadError
            // 
            this.lnkUploadError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkUploadError.AutoSize = true;
            this.lnkUploadError.Location = new System.Drawing.Point(865, 27);
            this.lnkUploadError.Name = "lnkUploadError";
            this.lnkUploadError.Size = new System.Drawing.Size(101, 12);
            this.lnkUploadError.TabIndex = 12;
            this.lnkUploadError.TabStop = true;
            this.lnkUploadError.Text = "上传失败怎么办？";
            this.lnkUploadError.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUploadError_LinkClicked);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(542, 44);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(55, 23);
            this.btnQuery.TabIndex = 19;
            this.btnQuery.Text = "搜索";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(362, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 14);
            this.label2.TabIndex = 17;
            this.label2.Text = "名称";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(392, 46);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(144, 21);
            this.txtName.TabIndex = 18;
            // 
            // btnReUpload
            // 
            this.btnReUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnReUpload.Location = new System.Drawing.Point(507, 590);
            this.btnReUpload.Name = "btnReUpload";
            this.btnReUpload.Size = new System.Drawing.Size(108, 23);
            this.btnReUpload.TabIndex = 35;
            this.btnReUpload.Text = "继续上传";
            this.btnReUpload.Click += new System.EventHandler(this.btnReUpload_Click);
            // 
            // UploadResultView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnReUpload);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.btnDeleteSelectItem);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbState);
            this.Controls.Add(this.lnkUploadError);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.grdUploadResult);
            this.Name = "UploadResultView";
            this.Size = new System.Drawing.Size(975, 629);
            ((System.ComponentModel.ISupportInitialize)(this.cmbShop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnBack;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton grdUploadResult;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.LookUpEdit cmbShop;
        private DevExpress.XtraEditors.SimpleButton btnDeleteSelectItem;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LookUpEdit cmbState;
        private System.Windows.Forms.LinkLabel lnkUploadError;
        private DevExpress.XtraEditors.SimpleButton btnQuery;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.SimpleButton btnReUpload;
    }
}
