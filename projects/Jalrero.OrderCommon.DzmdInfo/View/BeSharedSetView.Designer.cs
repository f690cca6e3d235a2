namespace Jalrero.OrderCommon.DzmdInfo.View
{
    partial class BeSharedSetView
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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new System.Windows.Forms.Label();
            this.txtssUserName = new System.Windows.Forms.TextBox();
            this.cmbAddress = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.txtssUserPass = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCheckss = new DevExpress.XtraEditors.SimpleButton();
            this.rdbOpen = new System.Windows.Forms.RadioButton();
            this.rdbStop = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblsurplusCount = new System.Windows.Forms.Label();
            this.cmbSourceFrom = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSearchPrintDetail = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearchRecoverDetail = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 14);
            this.label3.TabIndex = 89;
            this.label3.Text = "甩手账号";
            // 
            // txtssUserName
            // 
            this.txtssUserName.Location = new System.Drawing.Point(62, 70);
            this.txtssUserName.Name = "txtssUserName";
            this.txtssUserName.Size = new System.Drawing.Size(127, 21);
            this.txtssUserName.TabIndex = 90;
            // 
            // cmbAddress
            // 
            this.cmbAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAddress.FormattingEnabled = true;
            this.cmbAddress.Location = new System.Drawing.Point(62, 104);
            this.cmbAddress.Name = "cmbAddress";
            this.cmbAddress.Size = new System.Drawing.Size(314, 20);
            this.cmbAddress.TabIndex = 95;
            this.cmbAddress.SelectedIndexChanged += new System.EventHandler(this.cmbAddress_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 107);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 14);
            this.label5.TabIndex = 94;
            this.label5.Text = "发货信息";
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(268, 161);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 23);
            this.btnAdd.TabIndex = 96;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(380, 161);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.TabIndex = 97;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtssUserPass
            // 
            this.txtssUserPass.Location = new System.Drawing.Point(254, 70);
            this.txtssUserPass.Name = "txtssUserPass";
            this.txtssUserPass.PasswordChar = '*';
            this.txtssUserPass.Size = new System.Drawing.Size(127, 21);
            this.txtssUserPass.TabIndex = 99;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(198, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 98;
            this.label1.Text = "甩手密码";
            // 
            // btnCheckss
            // 
            this.btnCheckss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckss.Location = new System.Drawing.Point(388, 71);
            this.btnCheckss.Name = "btnCheckss";
            this.btnCheckss.Size = new System.Drawing.Size(98, 23);
            this.btnCheckss.TabIndex = 100;
            this.btnCheckss.Text = "验证甩手账号";
            this.btnCheckss.Click += new System.EventHandler(this.btnCheckss_Click);
            // 
            // rdbOpen
            // 
            this.rdbOpen.AutoSize = true;
            this.rdbOpen.Checked = true;
            this.rdbOpen.Location = new System.Drawing.Point(140, 41);
            this.rdbOpen.Name = "rdbOpen";
            this.rdbOpen.Size = new System.Drawing.Size(49, 18);
            this.rdbOpen.TabIndex = 101;
            this.rdbOpen.TabStop = true;
            this.rdbOpen.Text = "启用";
            this.rdbOpen.UseVisualStyleBackColor = true;
            this.rdbOpen.Click += new System.EventHandler(this.rdbOpen_Click);
            // 
            // rdbStop
            // 
            this.rdbStop.AutoSize = true;
            this.rdbStop.Location = new System.Drawing.Point(195, 41);
            this.rdbStop.Name = "rdbStop";
            this.rdbStop.Size = new System.Drawing.Size(49, 18);
            this.rdbStop.TabIndex = 102;
            this.rdbStop.Text = "停用";
            this.rdbStop.UseVisualStyleBackColor = true;
            this.rdbStop.Click += new System.EventHandler(this.rdbStop_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 14);
            this.label2.TabIndex = 103;
            this.label2.Text = "是否使用他人分享单号";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 14);
            this.label4.TabIndex = 104;
            this.label4.Text = "剩余单号：";
            // 
            // lblsurplusCount
            // 
            this.lblsurplusCount.AutoSize = true;
            this.lblsurplusCount.Location = new System.Drawing.Point(67, 136);
            this.lblsurplusCount.Name = "lblsurplusCount";
            this.lblsurplusCount.Size = new System.Drawing.Size(0, 14);
            this.lblsurplusCount.TabIndex = 105;
            // 
            // cmbSourceFrom
            // 
            this.cmbSourceFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceFrom.FormattingEnabled = true;
            this.cmbSourceFrom.Location = new System.Drawing.Point(62, 10);
            this.cmbSourceFrom.Name = "cmbSourceFrom";
            this.cmbSourceFrom.Size = new System.Drawing.Size(153, 20);
            this.cmbSourceFrom.TabIndex = 107;
            this.cmbSourceFrom.SelectedIndexChanged += new System.EventHandler(this.cmbSourceFrom_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 14);
            this.label6.TabIndex = 106;
            this.label6.Text = "面单来源";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(261, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(223, 14);
            this.label7.TabIndex = 108;
            this.label7.Text = "注：需先验证甩手账号才能获取发货信息";
            // 
            // btnSearchPrintDetail
            // 
            this.btnSearchPrintDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchPrintDetail.Location = new System.Drawing.Point(6, 161);
            this.btnSearchPrintDetail.Name = "btnSearchPrintDetail";
            this.btnSearchPrintDetail.Size = new System.Drawing.Size(100, 23);
            this.btnSearchPrintDetail.TabIndex = 109;
            this.btnSearchPrintDetail.Text = "查看打印详情";
            this.btnSearchPrintDetail.Click += new System.EventHandler(this.btnSearchPrintDetail_Click);
            // 
            // btnSearchRecoverDetail
            // 
            this.btnSearchRecoverDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchRecoverDetail.Location = new System.Drawing.Point(116, 161);
            this.btnSearchRecoverDetail.Name = "btnSearchRecoverDetail";
            this.btnSearchRecoverDetail.Size = new System.Drawing.Size(100, 23);
            this.btnSearchRecoverDetail.TabIndex = 110;
            this.btnSearchRecoverDetail.Text = "查看回收详情";
            this.btnSearchRecoverDetail.Click += new System.EventHandler(this.btnSearchRecoverDetail_Click);
            // 
            // BeSharedSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 191);
            this.Controls.Add(this.btnSearchRecoverDetail);
            this.Controls.Add(this.btnSearchPrintDetail);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbSourceFrom);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblsurplusCount);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rdbStop);
            this.Controls.Add(this.rdbOpen);
            this.Controls.Add(this.btnCheckss);
            this.Controls.Add(this.txtssUserPass);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.cmbAddress);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtssUserName);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeSharedSetView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "使用他人分享单号设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtssUserName;
        private System.Windows.Forms.ComboBox cmbAddress;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.TextBox txtssUserPass;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnCheckss;
        private System.Windows.Forms.RadioButton rdbOpen;
        private System.Windows.Forms.RadioButton rdbStop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblsurplusCount;
        private System.Windows.Forms.ComboBox cmbSourceFrom;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SimpleButton btnSearchPrintDetail;
        private DevExpress.XtraEditors.SimpleButton btnSearchRecoverDetail;
    }
}
