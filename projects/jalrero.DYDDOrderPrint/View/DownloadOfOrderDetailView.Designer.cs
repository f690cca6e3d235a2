namespace jalrero.DYDDOrderPrint.View
{
    partial class DownloadOfOrderDetailView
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
            this.btnCreateNewShop = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.rdDownloadDistrOrderbyCondition = new System.Windows.Forms.RadioButton();
            this.rdDownloadDistrOrderByOrderCodes = new System.Windows.Forms.RadioButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnStart = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.plSetCondition = new System.Windows.Forms.Panel();
            this.txtOrderCodesByDistrOrder = new DevExpress.XtraEditors.MemoEdit();
            this.btnDownFailOrder = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenProgressBarByDistr = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbMaskShop = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCodesByDistrOrder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCreateNewShop
            // 
            this.btnCreateNewShop.Location = new System.Drawing.Point(453, 11);
            this.btnCreateNewShop.Name = "btnCreateNewShop";
            this.btnCreateNewShop.Size = new System.Drawing.Size(75, 23);
            this.btnCreateNewShop.TabIndex = 38;
            this.btnCreateNewShop.Text = "新建网店";
            this.btnCreateNewShop.Click += new System.EventHandler(this.btnCreateNewShop_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(19, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(120, 14);
            this.labelControl2.TabIndex = 39;
            this.labelControl2.Text = "请选择下载订单的网店";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(554, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "没有网店时，请新建网店";
            // 
            // rdDownloadDistrOrderbyCondition
            // 
            this.rdDownloadDistrOrderbyCondition.AutoSize = true;
            this.rdDownloadDistrOrderbyCondition.Checked = true;
            this.rdDownloadDistrOrderbyCondition.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadDistrOrderbyCondition.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDownloadDistrOrderbyCondition.Location = new System.Drawing.Point(19, 50);
            this.rdDownloadDistrOrderbyCondition.Name = "rdDownloadDistrOrderbyCondition";
            this.rdDownloadDistrOrderbyCondition.Size = new System.Drawing.Size(95, 16);
            this.rdDownloadDistrOrderbyCondition.TabIndex = 42;
            this.rdDownloadDistrOrderbyCondition.TabStop = true;
            this.rdDownloadDistrOrderbyCondition.Text = "根据条件下载";
            this.rdDownloadDistrOrderbyCondition.UseVisualStyleBackColor = true;
            this.rdDownloadDistrOrderbyCondition.CheckedChanged += new System.EventHandler(this.rdDownloadDistrOrderByOrderCodes_CheckedChanged);
            // 
            // rdDownloadDistrOrderByOrderCodes
            // 
            this.rdDownloadDistrOrderByOrderCodes.AutoSize = true;
            this.rdDownloadDistrOrderByOrderCodes.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadDistrOrderByOrderCodes.ForeColor = System.Drawing.Color.Black;
            this.rdDownloadDistrOrderByOrderCodes.Location = new System.Drawing.Point(19, 192);
            this.rdDownloadDistrOrderByOrderCodes.Name = "rdDownloadDistrOrderByOrderCodes";
            this.rdDownloadDistrOrderByOrderCodes.Size = new System.Drawing.Size(107, 16);
            this.rdDownloadDistrOrderByOrderCodes.TabIndex = 41;
            this.rdDownloadDistrOrderByOrderCodes.Text = "按订单编号下载";
            this.rdDownloadDistrOrderByOrderCodes.UseVisualStyleBackColor = true;
            this.rdDownloadDistrOrderByOrderCodes.CheckedChanged += new System.EventHandler(this.rdDownloadDistrOrderByOrderCodes_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(608, 490);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(494, 490);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(87, 23);
            this.btnStart.TabIndex = 43;
            this.btnStart.Text = "开始下载";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(37, 358);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(462, 14);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "请在以下输入框中,输入订单编号.多个订单编号以分号(; 或 ,)分隔,如：123456;234567";
            // 
            // plSetCondition
            // 
            this.plSetCondition.Location = new System.Drawing.Point(37, 77);
            this.plSetCondition.Name = "plSetCondition";
            this.plSetCondition.Size = new System.Drawing.Size(654, 80);
            this.plSetCondition.TabIndex = 47;
            // 
            // txtOrderCodesByDistrOrder
            // 
            this.txtOrderCodesByDistrOrder.Enabled = false;
            this.txtOrderCodesByDistrOrder.Location = new System.Drawing.Point(37, 242);
            this.txtOrderCodesByDistrOrder.Name = "txtOrderCodesByDistrOrder";
            this.txtOrderCodesByDistrOrder.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtOrderCodesByDistrOrder.Size = new System.Drawing.Size(654, 100);
            this.txtOrderCodesByDistrOrder.TabIndex = 48;
            // 
            // btnDownFailOrder
            // 
            this.btnDownFailOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownFailOrder.Location = new System.Drawing.Point(338, 490);
            this.btnDownFailOrder.Name = "btnDownFailOrder";
            this.btnDownFailOrder.Size = new System.Drawing.Size(125, 23);
            this.btnDownFailOrder.TabIndex = 55;
            this.btnDownFailOrder.Text = "下载失败订单";
            this.btnDownFailOrder.Click += new System.EventHandler(this.btnDownFailOrder_Click);
            // 
            // renrafenProgressBarByDistr
            // 
            this.renrafenProgressBarByDistr.Location = new System.Drawing.Point(19, 387);
            this.renrafenProgressBarByDistr.Name = "renrafenProgressBarByDistr";
            this.renrafenProgressBarByDistr.Size = new System.Drawing.Size(689, 90);
            this.renrafenProgressBarByDistr.TabIndex = 44;
            this.renrafenProgressBarByDistr.Visible = false;
            // 
            // cmbShop
            // 
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(150, 12);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(287, 22);
            this.cmbShop.TabIndex = 37;
            this.cmbShop.ValueMember = "Value";
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(132, 192);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(312, 14);
            this.labelControl3.TabIndex = 56;
            this.labelControl3.Text = "按订单编号下载时请先从下拉框中选择需要下载的代打店铺";
            // 
            // cmbMaskShop
            // 
            this.cmbMaskShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMaskShop.FormattingEnabled = true;
            this.cmbMaskShop.Items.AddRange(new object[] {
            "不限",
            "待上传商品",
            "上传失败商品"});
            this.cmbMaskShop.Location = new System.Drawing.Point(37, 213);
            this.cmbMaskShop.Name = "cmbMaskShop";
            this.cmbMaskShop.Size = new System.Drawing.Size(146, 20);
            this.cmbMaskShop.TabIndex = 74;
            // 
            // DownloadOfOrderDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.Controls.Add(this.cmbMaskShop);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.btnDownFailOrder);
            this.Controls.Add(this.txtOrderCodesByDistrOrder);
            this.Controls.Add(this.plSetCondition);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.renrafenProgressBarByDistr);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rdDownloadDistrOrderbyCondition);
            this.Controls.Add(this.rdDownloadDistrOrderByOrderCodes);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnCreateNewShop);
            this.Controls.Add(this.cmbShop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadOfOrderDetailView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载订单";
            this.Load += new System.EventHandler(this.DownloadOfOrderDetailView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadOfOrderDetailView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCodesByDistrOrder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCreateNewShop;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rdDownloadDistrOrderbyCondition;
        private System.Windows.Forms.RadioButton rdDownloadDistrOrderByOrderCodes;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnStart;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBarByDistr;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel plSetCondition;
        private DevExpress.XtraEditors.MemoEdit txtOrderCodesByDistrOrder;
        private DevExpress.XtraEditors.SimpleButton btnDownFailOrder;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.ComboBox cmbMaskShop;
    }
}
