namespace jalrero.BBOrderPrint.View
{
    partial class DownloadOfOrderDetailView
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

        #region Windows Form Designer generated code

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
            this.rdDownloadbyLatestUpdateTime = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.comLatestUpdateTime = new System.Windows.Forms.DateTimePicker();
            this.btnDownFailOrder = new DevExpress.XtraEditors.SimpleButton();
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
            this.rdDownloadbyCondition.Checked = true;
            this.rdDownloadbyCondition.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadbyCondition.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDownloadbyCondition.Location = new System.Drawing.Point(19, 101);
            this.rdDownloadbyCondition.Name = "rdDownloadbyCondition";
            this.rdDownloadbyCondition.Size = new System.Drawing.Size(95, 16);
            this.rdDownloadbyCondition.TabIndex = 42;
            this.rdDownloadbyCondition.TabStop = true;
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
            this.labelControl1.Size = new System.Drawing.Size(438, 14);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "请在以下输入框中,输入订单编号.多个订单编号以分号(;)分隔,如：123456;234567";
            // 
            // plSetTmp
            // 
            this.plSetTmp.Location = new System.Drawing.Point(37, 123);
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
            // rdDownloadbyLatestUpdateTime
            // 
            this.rdDownloadbyLatestUpdateTime.AutoSize = true;
            this.rdDownloadbyLatestUpdateTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDownloadbyLatestUpdateTime.ForeColor = System.Drawing.Color.Black;
            this.rdDownloadbyLatestUpdateTime.Location = new System.Drawing.Point(19, 47);
            this.rdDownloadbyLatestUpdateTime.Name = "rdDownloadbyLatestUpdateTime";
            this.rdDownloadbyLatestUpdateTime.Size = new System.Drawing.Size(167, 16);
            this.rdDownloadbyLatestUpdateTime.TabIndex = 49;
            this.rdDownloadbyLatestUpdateTime.Text = "仅增量下载最近更新的订单";
            this.rdDownloadbyLatestUpdateTime.UseVisualStyleBackColor = true;
            this.rdDownloadbyLatestUpdateTime.CheckedChanged += new System.EventHandler(this.rdDownloadByOrderCodes_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 14);
            this.label1.TabIndex = 51;
            this.label1.Text = "订单最近更新时间";
            // 
            // comLatestUpdateTime
            // 
            this.comLatestUpdateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.comLatestUpdateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.comLatestUpdateTime.Location = new System.Drawing.Point(167, 70);
            this.comLatestUpdateTime.Name = "comLatestUpdateTime";
            this.comLatestUpdateTime.Size = new System.Drawing.Size(172, 21);
            this.comLatestUpdateTime.TabIndex = 54;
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
            // labelControl4
            // 
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(192, 47);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(358, 14);
            this.labelControl4.TabIndex = 59;
            this.labelControl4.Text = "下载“最近更新时间到当前时间”内，订单状态发生变化或新增的订单";
            // 
            // DownloadOfOrderDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 503);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.btnDownFailOrder);
            this.Controls.Add(this.comLatestUpdateTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rdDownloadbyLatestUpdateTime);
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
        private System.Windows.Forms.RadioButton rdDownloadbyLatestUpdateTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker comLatestUpdateTime;
        private DevExpress.XtraEditors.SimpleButton btnDownFailOrder;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
