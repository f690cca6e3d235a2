namespace jalrero.AliC2MOrderPrint.View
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.btnCreateNewShop = new DevExpress.XtraEditors.SimpleButton();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.rdDownloadbyCondition = new System.Windows.Forms.RadioButton();
            this.rdDownloadByOrderCodes = new System.Windows.Forms.RadioButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnStart = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.plSetTmp = new System.Windows.Forms.Panel();
            this.txtOrderCodes = new DevExpress.XtraEditors.MemoEdit();
            this.rdDownloadbyall = new System.Windows.Forms.RadioButton();
            this.btnDownFailOrder = new DevExpress.XtraEditors.SimpleButton();
            this.chkIsCoverProperty = new System.Windows.Forms.CheckBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.ckbNeedSellProName = new System.Windows.Forms.CheckBox();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCodes.Properties)).BeginInit();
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
            // rdDownloadbyCondition
            // 
            this.rdDownloadbyCondition.AutoSize = true;
            this.rdDownloadbyCondition.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadbyCondition.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDownloadbyCondition.Location = new System.Drawing.Point(19, 96);
            this.rdDownloadbyCondition.Name = "rdDownloadbyCondition";
            this.rdDownloadbyCondition.Size = new System.Drawing.Size(95, 16);
            this.rdDownloadbyCondition.TabIndex = 42;
            this.rdDownloadbyCondition.Text = "根据条件下载";
            this.rdDownloadbyCondition.UseVisualStyleBackColor = true;
            this.rdDownloadbyCondition.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // rdDownloadByOrderCodes
            // 
            this.rdDownloadByOrderCodes.AutoSize = true;
            this.rdDownloadByOrderCodes.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadByOrderCodes.ForeColor = System.Drawing.Color.Black;
            this.rdDownloadByOrderCodes.Location = new System.Drawing.Point(19, 205);
            this.rdDownloadByOrderCodes.Name = "rdDownloadByOrderCodes";
            this.rdDownloadByOrderCodes.Size = new System.Drawing.Size(107, 16);
            this.rdDownloadByOrderCodes.TabIndex = 41;
            this.rdDownloadByOrderCodes.Text = "按订单编号下载";
            this.rdDownloadByOrderCodes.UseVisualStyleBackColor = true;
            this.rdDownloadByOrderCodes.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(608, 468);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(494, 468);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(87, 23);
            this.btnStart.TabIndex = 43;
            this.btnStart.Text = "开始下载";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Location = new System.Drawing.Point(19, 386);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(689, 70);
            this.renrafenProgressBar.TabIndex = 44;
            this.renrafenProgressBar.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(37, 232);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(562, 14);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "请在以下输入框中,输入订单编号.多个订单编号以分号(; 或 ,)分隔,如：123456;234567或123456,234567";
            // 
            // plSetTmp
            // 
            this.plSetTmp.Location = new System.Drawing.Point(37, 118);
            this.plSetTmp.Name = "plSetTmp";
            this.plSetTmp.Size = new System.Drawing.Size(654, 73);
            this.plSetTmp.TabIndex = 47;
            // 
            // txtOrderCodes
            // 
            this.txtOrderCodes.Enabled = false;
            this.txtOrderCodes.Location = new System.Drawing.Point(37, 253);
            this.txtOrderCodes.Name = "txtOrderCodes";
            this.txtOrderCodes.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtOrderCodes.Size = new System.Drawing.Size(654, 100);
            this.txtOrderCodes.TabIndex = 48;
            // 
            // rdDownloadbyall
            // 
            this.rdDownloadbyall.AutoSize = true;
            this.rdDownloadbyall.Checked = true;
            this.rdDownloadbyall.Enabled = false;
            this.rdDownloadbyall.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadbyall.ForeColor = System.Drawing.Color.Black;
            this.rdDownloadbyall.Location = new System.Drawing.Point(19, 57);
            this.rdDownloadbyall.Name = "rdDownloadbyall";
            this.rdDownloadbyall.Size = new System.Drawing.Size(143, 16);
            this.rdDownloadbyall.TabIndex = 49;
            this.rdDownloadbyall.TabStop = true;
            this.rdDownloadbyall.Text = "仅下载全部待发货订单";
            this.rdDownloadbyall.UseVisualStyleBackColor = true;
            this.rdDownloadbyall.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // btnDownFailOrder
            // 
            this.btnDownFailOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownFailOrder.Location = new System.Drawing.Point(338, 468);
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
            this.chkIsCoverProperty.Location = new System.Drawing.Point(469, 364);
            this.chkIsCoverProperty.Name = "chkIsCoverProperty";
            this.chkIsCoverProperty.Size = new System.Drawing.Size(170, 18);
            this.chkIsCoverProperty.TabIndex = 56;
            this.chkIsCoverProperty.Text = "下载时，覆盖商品销售属性";
            this.chkIsCoverProperty.UseVisualStyleBackColor = true;
            this.chkIsCoverProperty.Visible = false;
            this.chkIsCoverProperty.CheckedChanged += new System.EventHandler(this.chkIsCoverProperty_CheckedChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(122, 96);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(252, 14);
            this.labelControl3.TabIndex = 58;
            this.labelControl3.Text = "下载选定时间内订单状态发生变化或新增的订单";
            // 
            // ckbNeedSellProName
            // 
            this.ckbNeedSellProName.AutoSize = true;
            this.ckbNeedSellProName.Location = new System.Drawing.Point(38, 364);
            this.ckbNeedSellProName.Name = "ckbNeedSellProName";
            this.ckbNeedSellProName.Size = new System.Drawing.Size(252, 18);
            this.ckbNeedSellProName.TabIndex = 59;
            this.ckbNeedSellProName.Text = "下载时，销售属性中不含“颜色分类、尺码”";
            this.ckbNeedSellProName.UseVisualStyleBackColor = true;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(168, 57);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(228, 14);
            this.labelControl4.TabIndex = 60;
            this.labelControl4.Text = "为避免下载不全，建议使用本条件进行下载";
            // 
            // DownloadOfOrderDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 503);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.ckbNeedSellProName);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.chkIsCoverProperty);
            this.Controls.Add(this.btnDownFailOrder);
            this.Controls.Add(this.rdDownloadbyall);
            this.Controls.Add(this.txtOrderCodes);
            this.Controls.Add(this.plSetTmp);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rdDownloadbyCondition);
            this.Controls.Add(this.rdDownloadByOrderCodes);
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
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCodes.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCreateNewShop;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rdDownloadbyCondition;
        private System.Windows.Forms.RadioButton rdDownloadByOrderCodes;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnStart;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel plSetTmp;
        private DevExpress.XtraEditors.MemoEdit txtOrderCodes;
        private System.Windows.Forms.RadioButton rdDownloadbyall;
        private DevExpress.XtraEditors.SimpleButton btnDownFailOrder;
        private System.Windows.Forms.CheckBox chkIsCoverProperty;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.CheckBox ckbNeedSellProName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
