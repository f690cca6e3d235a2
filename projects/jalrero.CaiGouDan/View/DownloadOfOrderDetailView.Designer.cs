namespace jalrero.CaiGouDan.View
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

        private void InitializeComponent()
        {
            this.btnCreateNewShop = new DevExpress.XtraEditors.SimpleButton();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.rdDownloadbyCondition = new System.Windows.Forms.RadioButton();
            this.rdDownloadByFenxiaoOrderCodes = new System.Windows.Forms.RadioButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnStart = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.plSetTmp = new System.Windows.Forms.Panel();
            this.txtFenxiaoOrderCodes = new DevExpress.XtraEditors.MemoEdit();
            this.txtOrderCodes = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.rdDownloadByOrderCodes = new System.Windows.Forms.RadioButton();
            this.txtDealOrderCodes = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.rdDownloadByDealCode = new System.Windows.Forms.RadioButton();
            this.btnDownFailOrder = new DevExpress.XtraEditors.SimpleButton();
            this.chkIsCoverProperty = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtFenxiaoOrderCodes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCodes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDealOrderCodes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCreateNewShop
            // 
            this.btnCreateNewShop.Location = new System.Drawing.Point(379, 11);
            this.btnCreateNewShop.Name = "btnCreateNewShop";
            this.btnCreateNewShop.Size = new System.Drawing.Size(75, 23);
            this.btnCreateNewShop.TabIndex = 38;
            this.btnCreateNewShop.Text = "新建网店";
            this.btnCreateNewShop.Click += new System.EventHandler(this.btnCreateNewShop_Click);
            // 
            // cmbShop
            // 
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(160, 12);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(205, 22);
            this.cmbShop.TabIndex = 37;
            this.cmbShop.ValueMember = "Value";
            this.cmbShop.SelectedIndexChanged += new System.EventHandler(this.cmbShop_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(19, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(132, 14);
            this.labelControl2.TabIndex = 39;
            this.labelControl2.Text = "请选择下载采购单的网店";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(468, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(233, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "没有网店时，请新建天猫供应商平台的网店";
            // 
            // rdDownloadbyCondition
            // 
            this.rdDownloadbyCondition.AutoSize = true;
            this.rdDownloadbyCondition.Checked = true;
            this.rdDownloadbyCondition.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadbyCondition.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDownloadbyCondition.Location = new System.Drawing.Point(19, 39);
            this.rdDownloadbyCondition.Name = "rdDownloadbyCondition";
            this.rdDownloadbyCondition.Size = new System.Drawing.Size(95, 16);
            this.rdDownloadbyCondition.TabIndex = 42;
            this.rdDownloadbyCondition.TabStop = true;
            this.rdDownloadbyCondition.Text = "根据条件下载";
            this.rdDownloadbyCondition.UseVisualStyleBackColor = true;
            this.rdDownloadbyCondition.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // rdDownloadByFenxiaoOrderCodes
            // 
            this.rdDownloadByFenxiaoOrderCodes.AutoSize = true;
            this.rdDownloadByFenxiaoOrderCodes.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadByFenxiaoOrderCodes.ForeColor = System.Drawing.Color.Black;
            this.rdDownloadByFenxiaoOrderCodes.Location = new System.Drawing.Point(19, 155);
            this.rdDownloadByFenxiaoOrderCodes.Name = "rdDownloadByFenxiaoOrderCodes";
            this.rdDownloadByFenxiaoOrderCodes.Size = new System.Drawing.Size(155, 16);
            this.rdDownloadByFenxiaoOrderCodes.TabIndex = 41;
            this.rdDownloadByFenxiaoOrderCodes.Text = "按代销采购单流水号下载";
            this.rdDownloadByFenxiaoOrderCodes.UseVisualStyleBackColor = true;
            this.rdDownloadByFenxiaoOrderCodes.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(608, 464);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(494, 464);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(87, 23);
            this.btnStart.TabIndex = 43;
            this.btnStart.Text = "开始下载";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Location = new System.Drawing.Point(19, 381);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(689, 73);
            this.renrafenProgressBar.TabIndex = 44;
            this.renrafenProgressBar.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(185, 155);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(486, 14);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "请在以下输入框中,输入代销采购单编号.多个采购单编号以分号(;)分隔,如：123456;234567";
            // 
            // plSetTmp
            // 
            this.plSetTmp.Location = new System.Drawing.Point(37, 60);
            this.plSetTmp.Name = "plSetTmp";
            this.plSetTmp.Size = new System.Drawing.Size(654, 91);
            this.plSetTmp.TabIndex = 47;
            // 
            // txtFenxiaoOrderCodes
            // 
            this.txtFenxiaoOrderCodes.Enabled = false;
            this.txtFenxiaoOrderCodes.Location = new System.Drawing.Point(37, 175);
            this.txtFenxiaoOrderCodes.Name = "txtFenxiaoOrderCodes";
            this.txtFenxiaoOrderCodes.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtFenxiaoOrderCodes.Size = new System.Drawing.Size(654, 35);
            this.txtFenxiaoOrderCodes.TabIndex = 48;
            // 
            // txtOrderCodes
            // 
            this.txtOrderCodes.Enabled = false;
            this.txtOrderCodes.Location = new System.Drawing.Point(37, 242);
            this.txtOrderCodes.Name = "txtOrderCodes";
            this.txtOrderCodes.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtOrderCodes.Size = new System.Drawing.Size(654, 35);
            this.txtOrderCodes.TabIndex = 51;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(185, 220);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(462, 14);
            this.labelControl3.TabIndex = 50;
            this.labelControl3.Text = "请在以下输入框中,输入代销订单编号.多个订单编号以分号(;)分隔,如：123456;234567";
            // 
            // rdDownloadByOrderCodes
            // 
            this.rdDownloadByOrderCodes.AutoSize = true;
            this.rdDownloadByOrderCodes.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadByOrderCodes.ForeColor = System.Drawing.Color.Black;
            this.rdDownloadByOrderCodes.Location = new System.Drawing.Point(19, 220);
            this.rdDownloadByOrderCodes.Name = "rdDownloadByOrderCodes";
            this.rdDownloadByOrderCodes.Size = new System.Drawing.Size(131, 16);
            this.rdDownloadByOrderCodes.TabIndex = 49;
            this.rdDownloadByOrderCodes.Text = "按代销订单编号下载";
            this.rdDownloadByOrderCodes.UseVisualStyleBackColor = true;
            // 
            // txtDealOrderCodes
            // 
            this.txtDealOrderCodes.Enabled = false;
            this.txtDealOrderCodes.Location = new System.Drawing.Point(37, 308);
            this.txtDealOrderCodes.Name = "txtDealOrderCodes";
            this.txtDealOrderCodes.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtDealOrderCodes.Size = new System.Drawing.Size(654, 35);
            this.txtDealOrderCodes.TabIndex = 54;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(185, 286);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(474, 14);
            this.labelControl4.TabIndex = 53;
            this.labelControl4.Text = "请在以下输入框中,输入经销采购单编号.多个订单编号以分号(;)分隔,如：123456;234567";
            // 
            // rdDownloadByDealCode
            // 
            this.rdDownloadByDealCode.AutoSize = true;
            this.rdDownloadByDealCode.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadByDealCode.ForeColor = System.Drawing.Color.Black;
            this.rdDownloadByDealCode.Location = new System.Drawing.Point(19, 286);
            this.rdDownloadByDealCode.Name = "rdDownloadByDealCode";
            this.rdDownloadByDealCode.Size = new System.Drawing.Size(143, 16);
            this.rdDownloadByDealCode.TabIndex = 52;
            this.rdDownloadByDealCode.Text = "按经销采购单编号下载";
            this.rdDownloadByDealCode.UseVisualStyleBackColor = true;
            this.rdDownloadByDealCode.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // btnDownFailOrder
            // 
            this.btnDownFailOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownFailOrder.Location = new System.Drawing.Point(341, 464);
            this.btnDownFailOrder.Name = "btnDownFailOrder";
            this.btnDownFailOrder.Size = new System.Drawing.Size(125, 23);
            this.btnDownFailOrder.TabIndex = 55;
            this.btnDownFailOrder.Text = "下载失败订单";
            this.btnDownFailOrder.Click += new System.EventHandler(this.btnDownFailOrder_Click);
            // 
            // chkIsCoverProperty
            // 
            this.chkIsCoverProperty.AutoSize = true;
            this.chkIsCoverProperty.Checked = true;
            this.chkIsCoverProperty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsCoverProperty.Location = new System.Drawing.Point(19, 357);
            this.chkIsCoverProperty.Name = "chkIsCoverProperty";
            this.chkIsCoverProperty.Size = new System.Drawing.Size(170, 18);
            this.chkIsCoverProperty.TabIndex = 57;
            this.chkIsCoverProperty.Text = "下载时，覆盖商品销售属性";
            this.chkIsCoverProperty.UseVisualStyleBackColor = true;
            // 
            // DownloadOfOrderDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 497);
            this.Controls.Add(this.chkIsCoverProperty);
            this.Controls.Add(this.btnDownFailOrder);
            this.Controls.Add(this.txtDealOrderCodes);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.rdDownloadByDealCode);
            this.Controls.Add(this.txtOrderCodes);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.rdDownloadByOrderCodes);
            this.Controls.Add(this.txtFenxiaoOrderCodes);
            this.Controls.Add(this.plSetTmp);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rdDownloadbyCondition);
            this.Controls.Add(this.rdDownloadByFenxiaoOrderCodes);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnCreateNewShop);
            this.Controls.Add(this.cmbShop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadOfOrderDetailView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载采购单";
            this.Load += new System.EventHandler(this.DownloadOfOrderDetailView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadOfOrderDetailView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtFenxiaoOrderCodes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCodes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDealOrderCodes.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.SimpleButton btnCreateNewShop;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rdDownloadbyCondition;
        private System.Windows.Forms.RadioButton rdDownloadByFenxiaoOrderCodes;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnStart;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel plSetTmp;
        private DevExpress.XtraEditors.MemoEdit txtFenxiaoOrderCodes;
        private DevExpress.XtraEditors.MemoEdit txtOrderCodes;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.RadioButton rdDownloadByOrderCodes;
        private DevExpress.XtraEditors.MemoEdit txtDealOrderCodes;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.RadioButton rdDownloadByDealCode;
        private DevExpress.XtraEditors.SimpleButton btnDownFailOrder;
        private System.Windows.Forms.CheckBox chkIsCoverProperty;
    }
}
