namespace jalrero.OrderCRM.View
{
    partial class SMSMassView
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

        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbMemberGrade = new System.Windows.Forms.ComboBox();
            this.cmbgroupname = new System.Windows.Forms.ComboBox();
            this.cmbSendState = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbisblacklist = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtmembermobile = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtmemberName = new System.Windows.Forms.TextBox();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDay = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtImportMobiles = new DevExpress.XtraEditors.MemoEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tagLblPanal = new System.Windows.Forms.FlowLayoutPanel();
            this.txtMessgaePreView = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btSetting = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.lblmessageCount = new System.Windows.Forms.Label();
            this.btnAddLink = new System.Windows.Forms.Button();
            this.cmbsignature = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTemplateMessage = new System.Windows.Forms.TextBox();
            this.btnSelected = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.btnRecharge = new System.Windows.Forms.Button();
            this.lblcountMessage = new System.Windows.Forms.Label();
            this.btSend = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btMemberManage = new System.Windows.Forms.Button();
            this.btAuditing = new System.Windows.Forms.Button();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportMobiles.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 11;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.55925F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.49541F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.31511F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.31511F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.31511F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmbMemberGrade, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbgroupname, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmbSendState, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.label7, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.label3, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbisblacklist, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtmembermobile, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnSearch, 10, 2);
            this.tableLayoutPanel2.Controls.Add(this.label4, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtmemberName, 8, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmbShop, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDay, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.label8, 6, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(805, 126);
            this.tableLayoutPanel2.TabIndex = 89;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "会员等级";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 57);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 78;
            this.label6.Text = "分组名";
            // 
            // cmbMemberGrade
            // 
            this.cmbMemberGrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMemberGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMemberGrade.FormattingEnabled = true;
            this.cmbMemberGrade.Location = new System.Drawing.Point(68, 11);
            this.cmbMemberGrade.Name = "cmbMemberGrade";
            this.cmbMemberGrade.Size = new System.Drawing.Size(130, 20);
            this.cmbMemberGrade.TabIndex = 2;
            // 
            // cmbgroupname
            // 
            this.cmbgroupname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbgroupname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbgroupname.FormattingEnabled = true;
            this.cmbgroupname.Location = new System.Drawing.Point(68, 53);
            this.cmbgroupname.Name = "cmbgroupname";
            this.cmbgroupname.Size = new System.Drawing.Size(130, 20);
            this.cmbgroupname.TabIndex = 79;
            // 
            // cmbSendState
            // 
            this.cmbSendState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSendState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSendState.FormattingEnabled = true;
            this.cmbSendState.Location = new System.Drawing.Point(341, 53);
            this.cmbSendState.Name = "cmbSendState";
            this.cmbSendState.Size = new System.Drawing.Size(96, 20);
            this.cmbSendState.TabIndex = 82;
            this.cmbSendState.SelectedIndexChanged += new System.EventHandler(this.cmbSendState_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(258, 57);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 81;
            this.label7.Text = "已发短信过滤";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(270, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 69;
            this.label3.Text = "是否黑名单";
            // 
            // cmbisblacklist
            // 
            this.cmbisblacklist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.cmbisblacklist, 3);
            this.cmbisblacklist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbisblacklist.FormattingEnabled = true;
            this.cmbisblacklist.Location = new System.Drawing.Point(341, 11);
            this.cmbisblacklist.Name = "cmbisblacklist";
            this.cmbisblacklist.Size = new System.Drawing.Size(177, 20);
            this.cmbisblacklist.TabIndex = 70;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 74;
            this.label5.Text = "会员手机";
            // 
            // txtmembermobile
            // 
            this.txtmembermobile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtmembermobile, 2);
            this.txtmembermobile.Location = new System.Drawing.Point(68, 94);
            this.txtmembermobile.Name = "txtmembermobile";
            this.txtmembermobile.Size = new System.Drawing.Size(175, 21);
            this.txtmembermobile.TabIndex = 75;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSearch.Location = new System.Drawing.Point(746, 93);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(56, 23);
            this.btnSearch.TabIndex = 76;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(591, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 71;
            this.label4.Text = "来源";
            // 
            // txtmemberName
            // 
            this.txtmemberName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtmemberName, 3);
            this.txtmemberName.Location = new System.Drawing.Point(626, 52);
            this.txtmemberName.Name = "txtmemberName";
            this.txtmemberName.Size = new System.Drawing.Size(176, 21);
            this.txtmemberName.TabIndex = 73;
            // 
            // cmbShop
            // 
            this.cmbShop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.cmbShop, 3);
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(626, 10);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(176, 22);
            this.cmbShop.TabIndex = 80;
            this.cmbShop.ValueMember = "Value";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(537, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "会员名称/昵称";
            // 
            // txtDay
            // 
            this.txtDay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDay.Location = new System.Drawing.Point(443, 52);
            this.txtDay.MaxLength = 10;
            this.txtDay.Name = "txtDay";
            this.txtDay.Size = new System.Drawing.Size(36, 21);
            this.txtDay.TabIndex = 83;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(485, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 84;
            this.label8.Text = "天内";
            // 
            // txtImportMobiles
            // 
            this.txtImportMobiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImportMobiles.Enabled = false;
            this.txtImportMobiles.Location = new System.Drawing.Point(3, 135);
            this.txtImportMobiles.Name = "txtImportMobiles";
            this.txtImportMobiles.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtImportMobiles.Properties.Appearance.Options.UseBackColor = true;
            this.txtImportMobiles.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtImportMobiles.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtImportMobiles.Size = new System.Drawing.Size(805, 52);
            this.txtImportMobiles.TabIndex = 90;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btAuditing);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tagLblPanal);
            this.groupBox1.Controls.Add(this.txtMessgaePreView);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.btSetting);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.lblmessageCount);
            this.groupBox1.Controls.Add(this.btnAddLink);
            this.groupBox1.Controls.Add(this.cmbsignature);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtTemplateMessage);
            this.groupBox1.Controls.Add(this.btnSelected);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Location = new System.Drawing.Point(3, 193);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(805, 226);
            this.groupBox1.TabIndex = 91;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "短信模板";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(32, 49);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 44;
            this.label13.Text = "模板标签";
            // 
            // tagLblPanal
            // 
            this.tagLblPanal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagLblPanal.Location = new System.Drawing.Point(96, 49);
            this.tagLblPanal.Name = "tagLblPanal";
            this.tagLblPanal.Size = new System.Drawing.Size(703, 29);
            this.tagLblPanal.TabIndex = 43;
            // 
            // txtMessgaePreView
            // 
            this.txtMessgaePreView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessgaePreView.ForeColor = System.Drawing.Color.Blue;
            this.txtMessgaePreView.Location = new System.Drawing.Point(566, 105);
            this.txtMessgaePreView.Multiline = true;
            this.txtMessgaePreView.Name = "txtMessgaePreView";
            this.txtMessgaePreView.ReadOnly = true;
            this.txtMessgaePreView.Size = new System.Drawing.Size(233, 100);
            this.txtMessgaePreView.TabIndex = 42;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(567, 84);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 41;
            this.label9.Text = "发送预览";
            // 
            // btSetting
            // 
            this.btSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btSetting.Location = new System.Drawing.Point(295, 20);
            this.btSetting.Name = "btSetting";
            this.btSetting.Size = new System.Drawing.Size(39, 23);
            this.btSetting.TabIndex = 37;
            this.btSetting.Text = "添加";
            this.btSetting.UseVisualStyleBackColor = true;
            this.btSetting.Click += new System.EventHandler(this.btSetting_Click);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.DarkViolet;
            this.label10.Location = new System.Drawing.Point(9, 85);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(281, 12);
            this.label10.TabIndex = 35;
            this.label10.Text = "如添加网址，请用“添加短信链接”功能，避免出错";
            // 
            // lblmessageCount
            // 
            this.lblmessageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblmessageCount.AutoSize = true;
            this.lblmessageCount.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblmessageCount.Location = new System.Drawing.Point(564, 209);
            this.lblmessageCount.Name = "lblmessageCount";
            this.lblmessageCount.Size = new System.Drawing.Size(131, 12);
            this.lblmessageCount.TabIndex = 31;
            this.lblmessageCount.Text = "约-0-个字符,约0条短信";
            // 
            // btnAddLink
            // 
            this.btnAddLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddLink.Location = new System.Drawing.Point(383, 79);
            this.btnAddLink.Name = "btnAddLink";
            this.btnAddLink.Size = new System.Drawing.Size(84, 23);
            this.btnAddLink.TabIndex = 30;
            this.btnAddLink.Text = "添加短链接";
            this.btnAddLink.Click += new System.EventHandler(this.btnAddLink_Click);
            // 
            // cmbsignature
            // 
            this.cmbsignature.FormattingEnabled = true;
            this.cmbsignature.Location = new System.Drawing.Point(96, 23);
            this.cmbsignature.Name = "cmbsignature";
            this.cmbsignature.Size = new System.Drawing.Size(192, 20);
            this.cmbsignature.TabIndex = 28;
            this.cmbsignature.SelectedIndexChanged += new System.EventHandler(this.cmbsignature_SelectedIndexChanged);
            this.cmbsignature.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbsignature_KeyDown);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(32, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 27;
            this.label11.Text = "短信签名";
            // 
            // txtTemplateMessage
            // 
            this.txtTemplateMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTemplateMessage.Location = new System.Drawing.Point(96, 105);
            this.txtTemplateMessage.Multiline = true;
            this.txtTemplateMessage.Name = "txtTemplateMessage";
            this.txtTemplateMessage.Size = new System.Drawing.Size(462, 100);
            this.txtTemplateMessage.TabIndex = 7;
            this.txtTemplateMessage.TextChanged += new System.EventHandler(this.txtTemplateMessage_TextChanged);
            this.txtTemplateMessage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTemplateMessage_KeyUp);
            this.txtTemplateMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtTemplateMessage_MouseDown);
            // 
            // btnSelected
            // 
            this.btnSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelected.Location = new System.Drawing.Point(293, 79);
            this.btnSelected.Name = "btnSelected";
            this.btnSelected.Size = new System.Drawing.Size(84, 23);
            this.btnSelected.TabIndex = 8;
            this.btnSelected.Text = "选择短信模板";
            this.btnSelected.Click += new System.EventHandler(this.btnSelected_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 105);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 6;
            this.label12.Text = "短信发送内容";
            // 
            // btnRecharge
            // 
            this.btnRecharge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRecharge.BackColor = System.Drawing.Color.DarkOrange;
            this.btnRecharge.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRecharge.Location = new System.Drawing.Point(208, 425);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(87, 32);
            this.btnRecharge.TabIndex = 94;
            this.btnRecharge.Text = "充值";
            this.btnRecharge.UseVisualStyleBackColor = false;
            this.btnRecharge.Visible = false;
            this.btnRecharge.Click += new System.EventHandler(this.btnRecharge_Click);
            // 
            // lblcountMessage
            // 
            this.lblcountMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblcountMessage.AutoSize = true;
            this.lblcountMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcountMessage.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblcountMessage.Location = new System.Drawing.Point(7, 430);
            this.lblcountMessage.Name = "lblcountMessage";
            this.lblcountMessage.Size = new System.Drawing.Size(185, 19);
            this.lblcountMessage.TabIndex = 93;
            this.lblcountMessage.Text = "短信余额不足，请先充值";
            this.lblcountMessage.Visible = false;
            // 
            // btSend
            // 
            this.btSend.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btSend.BackColor = System.Drawing.Color.DarkOrange;
            this.btSend.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btSend.ForeColor = System.Drawing.Color.Black;
            this.btSend.Location = new System.Drawing.Point(331, 425);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(140, 32);
            this.btSend.TabIndex = 92;
            this.btSend.Text = "发送短信";
            this.btSend.UseVisualStyleBackColor = false;
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.ForeColor = System.Drawing.Color.Blue;
            this.lblMessage.Location = new System.Drawing.Point(14, 154);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(153, 16);
            this.lblMessage.TabIndex = 95;
            this.lblMessage.Text = "当前选中0个会员。";
            // 
            // btMemberManage
            // 
            this.btMemberManage.BackColor = System.Drawing.Color.DarkOrange;
            this.btMemberManage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btMemberManage.Location = new System.Drawing.Point(173, 148);
            this.btMemberManage.Name = "btMemberManage";
            this.btMemberManage.Size = new System.Drawing.Size(104, 32);
            this.btMemberManage.TabIndex = 96;
            this.btMemberManage.Text = "立即会员管理";
            this.btMemberManage.UseVisualStyleBackColor = false;
            this.btMemberManage.Visible = false;
            this.btMemberManage.Click += new System.EventHandler(this.btMemberManage_Click);
            // 
            // btAuditing
            // 
            this.btAuditing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAuditing.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btAuditing.Location = new System.Drawing.Point(473, 79);
            this.btAuditing.Name = "btAuditing";
            this.btAuditing.Size = new System.Drawing.Size(84, 23);
            this.btAuditing.TabIndex = 45;
            this.btAuditing.Text = "提交审核";
            this.btAuditing.Click += new System.EventHandler(this.btAuditing_Click);
            // 
            // SMSMassView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btMemberManage);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.lblcountMessage);
            this.Controls.Add(this.btSend);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtImportMobiles);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "SMSMassView";
            this.Size = new System.Drawing.Size(811, 472);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SMSMassView_Paint);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportMobiles.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbMemberGrade;
        private System.Windows.Forms.ComboBox cmbgroupname;
        private System.Windows.Forms.ComboBox cmbSendState;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbisblacklist;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtmembermobile;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtmemberName;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDay;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.MemoEdit txtImportMobiles;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtMessgaePreView;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btSetting;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblmessageCount;
        private System.Windows.Forms.Button btnAddLink;
        private System.Windows.Forms.ComboBox cmbsignature;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtTemplateMessage;
        private System.Windows.Forms.Button btnSelected;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnRecharge;
        private System.Windows.Forms.Label lblcountMessage;
        private System.Windows.Forms.Button btSend;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.FlowLayoutPanel tagLblPanal;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btMemberManage;
        private System.Windows.Forms.Button btAuditing;
    }
}
