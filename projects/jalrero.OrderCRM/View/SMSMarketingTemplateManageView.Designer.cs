namespace jalrero.OrderCRM.View
{
    partial class SMSMarketingTemplateManageView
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.btImportNext = new System.Windows.Forms.Button();
            this.tabChange = new System.Windows.Forms.TabControl();
            this.tabpMemberInput = new System.Windows.Forms.TabPage();
            this.txtMobile = new DevExpress.XtraEditors.MemoEdit();
            this.lblinputMessage = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabpMemberImport = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.filenameText = new System.Windows.Forms.TextBox();
            this.txtImportMobiles = new DevExpress.XtraEditors.MemoEdit();
            this.lblmessage = new System.Windows.Forms.Label();
            this.btImport = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btAuditing = new System.Windows.Forms.Button();
            this.txtMessgaePreView = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblmessageCount = new System.Windows.Forms.Label();
            this.btnAddLink = new System.Windows.Forms.Button();
            this.cmbsignature = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTemplateMessage = new System.Windows.Forms.TextBox();
            this.btnSelected = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnRecharge = new System.Windows.Forms.Button();
            this.lblcountMessage = new System.Windows.Forms.Label();
            this.tabChange.SuspendLayout();
            this.tabpMemberInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobile.Properties)).BeginInit();
            this.tabpMemberImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportMobiles.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btImportNext
            // 
            this.btImportNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btImportNext.BackColor = System.Drawing.Color.DarkOrange;
            this.btImportNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btImportNext.ForeColor = System.Drawing.Color.Black;
            this.btImportNext.Location = new System.Drawing.Point(333, 464);
            this.btImportNext.Name = "btImportNext";
            this.btImportNext.Size = new System.Drawing.Size(140, 32);
            this.btImportNext.TabIndex = 3;
            this.btImportNext.Text = "发送短信";
            this.btImportNext.UseVisualStyleBackColor = false;
            this.btImportNext.Click += new System.EventHandler(this.btImportNext_Click);
            // 
            // tabChange
            // 
            this.tabChange.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabChange.Controls.Add(this.tabpMemberInput);
            this.tabChange.Controls.Add(this.tabpMemberImport);
            this.tabChange.Location = new System.Drawing.Point(10, 22);
            this.tabChange.Name = "tabChange";
            this.tabChange.SelectedIndex = 0;
            this.tabChange.Size = new System.Drawing.Size(786, 227);
            this.tabChange.TabIndex = 0;
            this.tabChange.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabChange_Selecting);
            // 
            // tabpMemberInput
            // 
            this.tabpMemberInput.BackColor = System.Drawing.SystemColors.Window;
            this.tabpMemberInput.Controls.Add(this.txtMobile);
            this.tabpMemberInput.Controls.Add(this.lblinputMessage);
            this.tabpMemberInput.Controls.Add(this.label8);
            this.tabpMemberInput.Location = new System.Drawing.Point(4, 22);
            this.tabpMemberInput.Name = "tabpMemberInput";
            this.tabpMemberInput.Padding = new System.Windows.Forms.Padding(3);
            this.tabpMemberInput.Size = new System.Drawing.Size(778, 201);
            this.tabpMemberInput.TabIndex = 1;
            this.tabpMemberInput.Text = "手动输入手机号";
            // 
            // txtMobile
            // 
            this.txtMobile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMobile.Location = new System.Drawing.Point(18, 39);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtMobile.Size = new System.Drawing.Size(740, 144);
            this.txtMobile.TabIndex = 1;
            this.txtMobile.EditValueChanged += new System.EventHandler(this.txtMobile_EditValueChanged);
            this.txtMobile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMobile_KeyDown);
            // 
            // lblinputMessage
            // 
            this.lblinputMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblinputMessage.AutoSize = true;
            this.lblinputMessage.ForeColor = System.Drawing.Color.Red;
            this.lblinputMessage.Location = new System.Drawing.Point(15, 186);
            this.lblinputMessage.Name = "lblinputMessage";
            this.lblinputMessage.Size = new System.Drawing.Size(383, 12);
            this.lblinputMessage.TabIndex = 2;
            this.lblinputMessage.Text = "共输入10个手机号，其中1个不符合！（系统自动过滤不符合的手机号）";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.DarkViolet;
            this.label8.Location = new System.Drawing.Point(15, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(287, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "可手动输入多个手机号，手机号之间用”;“进行隔开";
            // 
            // tabpMemberImport
            // 
            this.tabpMemberImport.BackColor = System.Drawing.SystemColors.Window;
            this.tabpMemberImport.Controls.Add(this.label1);
            this.tabpMemberImport.Controls.Add(this.linkLabel1);
            this.tabpMemberImport.Controls.Add(this.btnBrowse);
            this.tabpMemberImport.Controls.Add(this.filenameText);
            this.tabpMemberImport.Controls.Add(this.txtImportMobiles);
            this.tabpMemberImport.Controls.Add(this.lblmessage);
            this.tabpMemberImport.Controls.Add(this.btImport);
            this.tabpMemberImport.Location = new System.Drawing.Point(4, 22);
            this.tabpMemberImport.Name = "tabpMemberImport";
            this.tabpMemberImport.Size = new System.Drawing.Size(778, 201);
            this.tabpMemberImport.TabIndex = 2;
            this.tabpMemberImport.Text = "手机号导入";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkViolet;
            this.label1.Location = new System.Drawing.Point(569, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 12);
            this.label1.TabIndex = 77;
            this.label1.Text = "，按模板格式填写保存导入即可";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(486, 20);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(77, 12);
            this.linkLabel1.TabIndex = 76;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "下载模板文件";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btnBrowse
            // 
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Location = new System.Drawing.Point(318, 15);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 53;
            this.btnBrowse.Text = "浏览";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // filenameText
            // 
            this.filenameText.Location = new System.Drawing.Point(16, 17);
            this.filenameText.Name = "filenameText";
            this.filenameText.ReadOnly = true;
            this.filenameText.Size = new System.Drawing.Size(285, 21);
            this.filenameText.TabIndex = 10;
            // 
            // txtImportMobiles
            // 
            this.txtImportMobiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImportMobiles.Enabled = false;
            this.txtImportMobiles.Location = new System.Drawing.Point(16, 44);
            this.txtImportMobiles.Name = "txtImportMobiles";
            this.txtImportMobiles.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtImportMobiles.Properties.Appearance.Options.UseBackColor = true;
            this.txtImportMobiles.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtImportMobiles.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtImportMobiles.Size = new System.Drawing.Size(745, 105);
            this.txtImportMobiles.TabIndex = 1;
            // 
            // lblmessage
            // 
            this.lblmessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblmessage.AutoSize = true;
            this.lblmessage.ForeColor = System.Drawing.Color.Red;
            this.lblmessage.Location = new System.Drawing.Point(14, 152);
            this.lblmessage.Name = "lblmessage";
            this.lblmessage.Size = new System.Drawing.Size(371, 12);
            this.lblmessage.TabIndex = 3;
            this.lblmessage.Text = "共导入10个手机号，有1个不符合！（系统自动过滤不符合的手机号）";
            // 
            // btImport
            // 
            this.btImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btImport.Location = new System.Drawing.Point(399, 15);
            this.btImport.Name = "btImport";
            this.btImport.Size = new System.Drawing.Size(75, 23);
            this.btImport.TabIndex = 20;
            this.btImport.Text = "导入";
            this.btImport.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btAuditing);
            this.groupBox1.Controls.Add(this.txtMessgaePreView);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblmessageCount);
            this.groupBox1.Controls.Add(this.btnAddLink);
            this.groupBox1.Controls.Add(this.cmbsignature);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtTemplateMessage);
            this.groupBox1.Controls.Add(this.btnSelected);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(10, 251);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(786, 207);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "短信模板";
            // 
            // btAuditing
            // 
            this.btAuditing.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btAuditing.Location = new System.Drawing.Point(464, 63);
            this.btAuditing.Name = "btAuditing";
            this.btAuditing.Size = new System.Drawing.Size(75, 23);
            this.btAuditing.TabIndex = 43;
            this.btAuditing.Text = "提交审核";
            this.btAuditing.Click += new System.EventHandler(this.btAuditing_Click);
            // 
            // txtMessgaePreView
            // 
            this.txtMessgaePreView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessgaePreView.ForeColor = System.Drawing.Color.Blue;
            this.txtMessgaePreView.Location = new System.Drawing.Point(547, 36);
            this.txtMessgaePreView.Multiline = true;
            this.txtMessgaePreView.Name = "txtMessgaePreView";
            this.txtMessgaePreView.ReadOnly = true;
            this.txtMessgaePreView.Size = new System.Drawing.Size(233, 150);
            this.txtMessgaePreView.TabIndex = 42;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(545, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 41;
            this.label7.Text = "发送预览";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(295, 20);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(39, 23);
            this.button1.TabIndex = 37;
            this.button1.Text = "添加";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.DarkViolet;
            this.label4.Location = new System.Drawing.Point(8, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(281, 12);
            this.label4.TabIndex = 35;
            this.label4.Text = "如添加网址，请用“添加短信链接”功能，避免出错";
            // 
            // lblmessageCount
            // 
            this.lblmessageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblmessageCount.AutoSize = true;
            this.lblmessageCount.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblmessageCount.Location = new System.Drawing.Point(545, 190);
            this.lblmessageCount.Name = "lblmessageCount";
            this.lblmessageCount.Size = new System.Drawing.Size(131, 12);
            this.lblmessageCount.TabIndex = 31;
            this.lblmessageCount.Text = "约-0-个字符,约0条短信";
            // 
            // btnAddLink
            // 
            this.btnAddLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddLink.Location = new System.Drawing.Point(382, 63);
            this.btnAddLink.Name = "btnAddLink";
            this.btnAddLink.Size = new System.Drawing.Size(75, 23);
            this.btnAddLink.TabIndex = 30;
            this.btnAddLink.Text = "添加短链接";
            this.btnAddLink.Click += new System.EventHandler(this.btnAddLink_Click);
            // 
            // cmbsignature
            // 
            this.cmbsignature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsignature.FormattingEnabled = true;
            this.cmbsignature.Location = new System.Drawing.Point(96, 23);
            this.cmbsignature.Name = "cmbsignature";
            this.cmbsignature.Size = new System.Drawing.Size(192, 20);
            this.cmbsignature.TabIndex = 28;
            this.cmbsignature.SelectedIndexChanged += new System.EventHandler(this.cmbsignature_SelectedIndexChanged);
            this.cmbsignature.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbsignature_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 27;
            this.label2.Text = "短信签名";
            // 
            // txtTemplateMessage
            // 
            this.txtTemplateMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTemplateMessage.Location = new System.Drawing.Point(95, 92);
            this.txtTemplateMessage.Multiline = true;
            this.txtTemplateMessage.Name = "txtTemplateMessage";
            this.txtTemplateMessage.Size = new System.Drawing.Size(444, 94);
            this.txtTemplateMessage.TabIndex = 7;
            this.txtTemplateMessage.TextChanged += new System.EventHandler(this.txtTemplateMessage_TextChanged);
            this.txtTemplateMessage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTemplateMessage_KeyUp);
            this.txtTemplateMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtTemplateMessage_MouseDown);
            // 
            // btnSelected
            // 
            this.btnSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelected.Location = new System.Drawing.Point(295, 63);
            this.btnSelected.Name = "btnSelected";
            this.btnSelected.Size = new System.Drawing.Size(80, 23);
            this.btnSelected.TabIndex = 8;
            this.btnSelected.Text = "选择短信模板";
            this.btnSelected.Click += new System.EventHandler(this.btnSelected_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 92);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "短信发送内容";
            // 
            // btnRecharge
            // 
            this.btnRecharge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRecharge.BackColor = System.Drawing.Color.DarkOrange;
            this.btnRecharge.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRecharge.Location = new System.Drawing.Point(210, 464);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(87, 32);
            this.btnRecharge.TabIndex = 13;
            this.btnRecharge.Text = "充值";
            this.btnRecharge.UseVisualStyleBackColor = false;
            this.btnRecharge.Click += new System.EventHandler(this.btnRecharge_Click);
            // 
            // lblcountMessage
            // 
            this.lblcountMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblcountMessage.AutoSize = true;
            this.lblcountMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcountMessage.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblcountMessage.Location = new System.Drawing.Point(9, 469);
            this.lblcountMessage.Name = "lblcountMessage";
            this.lblcountMessage.Size = new System.Drawing.Size(185, 19);
            this.lblcountMessage.TabIndex = 12;
            this.lblcountMessage.Text = "短信余额不足，请先充值";
            // 
            // SMSMarketingTemplateManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.lblcountMessage);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabChange);
            this.Controls.Add(this.btImportNext);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "SMSMarketingTemplateManageView";
            this.Size = new System.Drawing.Size(806, 502);
            this.Load += new System.EventHandler(this.SMSMarketingTemplateManageView_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SMSMarketingTemplateManageView_Paint);
            this.tabChange.ResumeLayout(false);
            this.tabpMemberInput.ResumeLayout(false);
            this.tabpMemberInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMobile.Properties)).EndInit();
            this.tabpMemberImport.ResumeLayout(false);
            this.tabpMemberImport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportMobiles.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btImportNext;
        private System.Windows.Forms.TabControl tabChange;
        private System.Windows.Forms.TabPage tabpMemberInput;
        private System.Windows.Forms.TabPage tabpMemberImport;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btImport;
        private System.Windows.Forms.Label lblmessage;
        private System.Windows.Forms.Label lblinputMessage;
        private DevExpress.XtraEditors.MemoEdit txtMobile;
        private DevExpress.XtraEditors.MemoEdit txtImportMobiles;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox filenameText;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblmessageCount;
        private System.Windows.Forms.Button btnAddLink;
        private System.Windows.Forms.ComboBox cmbsignature;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTemplateMessage;
        private System.Windows.Forms.Button btnSelected;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRecharge;
        private System.Windows.Forms.Label lblcountMessage;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtMessgaePreView;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btAuditing;
    }
}
