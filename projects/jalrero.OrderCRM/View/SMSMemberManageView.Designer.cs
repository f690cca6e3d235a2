namespace jalrero.OrderCRM.View
{
    partial class SMSMemberManageView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbMemberGrade = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbisblacklist = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtmemberName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtmembermobile = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtpage = new System.Windows.Forms.TextBox();
            this.btnTurn = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPre = new System.Windows.Forms.Button();
            this.lblTotalPage = new System.Windows.Forms.Label();
            this.btSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btGroupSet = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbgroupname = new System.Windows.Forms.ComboBox();
            this.cmbSendState = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnmemberexport = new System.Windows.Forms.Button();
            this.btnUpdateMember = new System.Windows.Forms.Button();
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.txtDay = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnGradeSet = new System.Windows.Forms.Button();
            this.dgvMemberInfo = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.memberId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memberName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memberNick = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memberGrade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.recenltyTradeTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.group = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isBlacklist = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.发送短信ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripGradeSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripGroupSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.批量会员分组ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.批量分组ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.批量删除分组会员ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.黑名单设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.批量设置黑名单ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.恢复ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.删除会员ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMemberInfo)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "会员等级";
            // 
            // cmbMemberGrade
            // 
            this.cmbMemberGrade.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMemberGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMemberGrade.FormattingEnabled = true;
            this.cmbMemberGrade.Location = new System.Drawing.Point(68, 4);
            this.cmbMemberGrade.Name = "cmbMemberGrade";
            this.cmbMemberGrade.Size = new System.Drawing.Size(113, 20);
            this.cmbMemberGrade.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(551, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "会员名称/昵称";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(296, 8);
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
            this.cmbisblacklist.Location = new System.Drawing.Point(367, 4);
            this.cmbisblacklist.Name = "cmbisblacklist";
            this.cmbisblacklist.Size = new System.Drawing.Size(165, 20);
            this.cmbisblacklist.TabIndex = 70;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(605, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 71;
            this.label4.Text = "来源";
            // 
            // txtmemberName
            // 
            this.txtmemberName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtmemberName, 3);
            this.txtmemberName.Location = new System.Drawing.Point(640, 33);
            this.txtmemberName.Name = "txtmemberName";
            this.txtmemberName.Size = new System.Drawing.Size(153, 21);
            this.txtmemberName.TabIndex = 73;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 74;
            this.label5.Text = "会员手机";
            // 
            // txtmembermobile
            // 
            this.txtmembermobile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.SetColumnSpan(this.txtmembermobile, 2);
            this.txtmembermobile.Location = new System.Drawing.Point(68, 62);
            this.txtmembermobile.Name = "txtmembermobile";
            this.txtmembermobile.Size = new System.Drawing.Size(190, 21);
            this.txtmembermobile.TabIndex = 75;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSearch.Location = new System.Drawing.Point(744, 61);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(49, 23);
            this.btnSearch.TabIndex = 76;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Window;
            this.groupBox1.Controls.Add(this.txtpage);
            this.groupBox1.Controls.Add(this.btnTurn);
            this.groupBox1.Controls.Add(this.btnNext);
            this.groupBox1.Controls.Add(this.btnPre);
            this.groupBox1.Controls.Add(this.lblTotalPage);
            this.groupBox1.Controls.Add(this.btSend);
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Controls.Add(this.dgvMemberInfo);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(811, 472);
            this.groupBox1.TabIndex = 77;
            this.groupBox1.TabStop = false;
            // 
            // txtpage
            // 
            this.txtpage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtpage.Location = new System.Drawing.Point(197, 434);
            this.txtpage.MaxLength = 12;
            this.txtpage.Name = "txtpage";
            this.txtpage.Size = new System.Drawing.Size(61, 21);
            this.txtpage.TabIndex = 93;
            this.txtpage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpage_KeyPress);
            // 
            // btnTurn
            // 
            this.btnTurn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTurn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTurn.Location = new System.Drawing.Point(134, 433);
            this.btnTurn.Name = "btnTurn";
            this.btnTurn.Size = new System.Drawing.Size(57, 23);
            this.btnTurn.TabIndex = 92;
            this.btnTurn.Text = "跳转";
            this.btnTurn.Click += new System.EventHandler(this.btnTurn_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Location = new System.Drawing.Point(71, 433);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(57, 23);
            this.btnNext.TabIndex = 91;
            this.btnNext.Text = "下一页";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPre
            // 
            this.btnPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPre.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPre.Location = new System.Drawing.Point(7, 434);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(58, 23);
            this.btnPre.TabIndex = 90;
            this.btnPre.Text = "上一页";
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // lblTotalPage
            // 
            this.lblTotalPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalPage.AutoSize = true;
            this.lblTotalPage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPage.Location = new System.Drawing.Point(264, 434);
            this.lblTotalPage.Name = "lblTotalPage";
            this.lblTotalPage.Size = new System.Drawing.Size(275, 19);
            this.lblTotalPage.TabIndex = 89;
            this.lblTotalPage.Text = "共0页,当前第0页,每页500条,总共0条 ";
            // 
            // btSend
            // 
            this.btSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSend.BackColor = System.Drawing.Color.DarkOrange;
            this.btSend.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btSend.Location = new System.Drawing.Point(684, 435);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(118, 26);
            this.btSend.TabIndex = 83;
            this.btSend.Text = "下一步，编辑短信";
            this.btSend.UseVisualStyleBackColor = false;
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 11;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.55925F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.49541F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.31511F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.31511F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.31511F));
            this.tableLayoutPanel2.Controls.Add(this.btGroupSet, 2, 1);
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
            this.tableLayoutPanel2.Controls.Add(this.btnmemberexport, 9, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnUpdateMember, 8, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtmemberName, 8, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmbShop, 8, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtDay, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.label8, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnGradeSet, 2, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(9, 21);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(796, 88);
            this.tableLayoutPanel2.TabIndex = 88;
            // 
            // btGroupSet
            // 
            this.btGroupSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btGroupSet.Location = new System.Drawing.Point(187, 32);
            this.btGroupSet.Name = "btGroupSet";
            this.btGroupSet.Size = new System.Drawing.Size(71, 23);
            this.btGroupSet.TabIndex = 86;
            this.btGroupSet.Text = "分组设置";
            this.btGroupSet.UseVisualStyleBackColor = false;
            this.btGroupSet.Click += new System.EventHandler(this.btGroupSet_Click);
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 78;
            this.label6.Text = "分组名";
            // 
            // cmbgroupname
            // 
            this.cmbgroupname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbgroupname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbgroupname.FormattingEnabled = true;
            this.cmbgroupname.Location = new System.Drawing.Point(68, 33);
            this.cmbgroupname.Name = "cmbgroupname";
            this.cmbgroupname.Size = new System.Drawing.Size(113, 20);
            this.cmbgroupname.TabIndex = 79;
            // 
            // cmbSendState
            // 
            this.cmbSendState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSendState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSendState.FormattingEnabled = true;
            this.cmbSendState.Location = new System.Drawing.Point(367, 33);
            this.cmbSendState.Name = "cmbSendState";
            this.cmbSendState.Size = new System.Drawing.Size(84, 20);
            this.cmbSendState.TabIndex = 82;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(284, 37);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 81;
            this.label7.Text = "已发短信过滤";
            // 
            // btnmemberexport
            // 
            this.btnmemberexport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnmemberexport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnmemberexport.Location = new System.Drawing.Point(692, 61);
            this.btnmemberexport.Name = "btnmemberexport";
            this.btnmemberexport.Size = new System.Drawing.Size(46, 24);
            this.btnmemberexport.TabIndex = 79;
            this.btnmemberexport.Text = "导入";
            this.toolTip1.SetToolTip(this.btnmemberexport, "从Excel表导入相关信息到会员列表中，以便发送营销短信");
            this.btnmemberexport.Click += new System.EventHandler(this.btnmemberexport_Click);
            // 
            // btnUpdateMember
            // 
            this.btnUpdateMember.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnUpdateMember.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUpdateMember.Location = new System.Drawing.Point(640, 61);
            this.btnUpdateMember.Name = "btnUpdateMember";
            this.btnUpdateMember.Size = new System.Drawing.Size(46, 24);
            this.btnUpdateMember.TabIndex = 78;
            this.btnUpdateMember.Text = "更新";
            this.toolTip1.SetToolTip(this.btnUpdateMember, "更新“网店助手中已下载订单信息”到会员列表中，以便发送营销短信");
            this.btnUpdateMember.Click += new System.EventHandler(this.btnUpdateMember_Click);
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
            this.cmbShop.Location = new System.Drawing.Point(640, 3);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(153, 22);
            this.cmbShop.TabIndex = 80;
            this.cmbShop.ValueMember = "Value";
            // 
            // txtDay
            // 
            this.txtDay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDay.Location = new System.Drawing.Point(457, 33);
            this.txtDay.MaxLength = 10;
            this.txtDay.Name = "txtDay";
            this.txtDay.Size = new System.Drawing.Size(36, 21);
            this.txtDay.TabIndex = 83;
            this.txtDay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDay_KeyPress);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(499, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 84;
            this.label8.Text = "天内";
            // 
            // btnGradeSet
            // 
            this.btnGradeSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGradeSet.Location = new System.Drawing.Point(187, 3);
            this.btnGradeSet.Name = "btnGradeSet";
            this.btnGradeSet.Size = new System.Drawing.Size(71, 23);
            this.btnGradeSet.TabIndex = 85;
            this.btnGradeSet.Text = "等级设置";
            this.btnGradeSet.UseVisualStyleBackColor = false;
            this.btnGradeSet.Click += new System.EventHandler(this.btnGradeSet_Click);
            // 
            // dgvMemberInfo
            // 
            this.dgvMemberInfo.AllowUserToAddRows = false;
            this.dgvMemberInfo.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvMemberInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMemberInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMemberInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMemberInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMemberInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMemberInfo.CheckBoxColumnVisible = true;
            this.dgvMemberInfo.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMemberInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMemberInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMemberInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.memberId,
            this.shopname,
            this.memberName,
            this.memberNick,
            this.mobile,
            this.PayCount,
            this.PayAccount,
            this.memberGrade,
            this.recenltyTradeTime,
            this.group,
            this.isBlacklist});
            this.dgvMemberInfo.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvMemberInfo.DispalyTotalInfo = true;
            this.dgvMemberInfo.Location = new System.Drawing.Point(9, 114);
            this.dgvMemberInfo.Margin = new System.Windows.Forms.Padding(2);
            this.dgvMemberInfo.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvMemberInfo.Name = "dgvMemberInfo";
            this.dgvMemberInfo.ReadOnly = true;
            this.dgvMemberInfo.RowHeadersWidth = 50;
            this.dgvMemberInfo.RowTemplate.Height = 18;
            this.dgvMemberInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMemberInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMemberInfo.Size = new System.Drawing.Size(796, 313);
            this.dgvMemberInfo.TabIndex = 77;
            this.dgvMemberInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMemberInfo_CellMouseDown);
            // 
            // memberId
            // 
            this.memberId.HeaderText = "memberId";
            this.memberId.Name = "memberId";
            this.memberId.ReadOnly = true;
            this.memberId.Visible = false;
            // 
            // shopname
            // 
            this.shopname.HeaderText = "网店";
            this.shopname.Name = "shopname";
            this.shopname.ReadOnly = true;
            // 
            // memberName
            // 
            this.memberName.HeaderText = "会员姓名";
            this.memberName.Name = "memberName";
            this.memberName.ReadOnly = true;
            // 
            // memberNick
            // 
            this.memberNick.HeaderText = "会员昵称";
            this.memberNick.Name = "memberNick";
            this.memberNick.ReadOnly = true;
            // 
            // mobile
            // 
            this.mobile.HeaderText = "手机";
            this.mobile.Name = "mobile";
            this.mobile.ReadOnly = true;
            // 
            // PayCount
            // 
            this.PayCount.HeaderText = "购物次数";
            this.PayCount.Name = "PayCount";
            this.PayCount.ReadOnly = true;
            // 
            // PayAccount
            // 
            this.PayAccount.HeaderText = "购物金额";
            this.PayAccount.Name = "PayAccount";
            this.PayAccount.ReadOnly = true;
            // 
            // memberGrade
            // 
            this.memberGrade.HeaderText = "会员等级";
            this.memberGrade.Name = "memberGrade";
            this.memberGrade.ReadOnly = true;
            // 
            // recenltyTradeTime
            // 
            this.recenltyTradeTime.HeaderText = "最近下单时间";
            this.recenltyTradeTime.Name = "recenltyTradeTime";
            this.recenltyTradeTime.ReadOnly = true;
            // 
            // group
            // 
            this.group.HeaderText = "所属分组";
            this.group.Name = "group";
            this.group.ReadOnly = true;
            // 
            // isBlacklist
            // 
            this.isBlacklist.HeaderText = "黑名单";
            this.isBlacklist.Name = "isBlacklist";
            this.isBlacklist.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.发送短信ToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripGradeSet,
            this.toolStripGroupSet,
            this.toolStripSeparator2,
            this.批量会员分组ToolStripMenuItem,
            this.黑名单设置ToolStripMenuItem,
            this.删除会员ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(173, 148);
            // 
            // 发送短信ToolStripMenuItem
            // 
            this.发送短信ToolStripMenuItem.Name = "发送短信ToolStripMenuItem";
            this.发送短信ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.发送短信ToolStripMenuItem.Text = "批量发送营销短信";
            this.发送短信ToolStripMenuItem.Click += new System.EventHandler(this.发送短信ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // toolStripGradeSet
            // 
            this.toolStripGradeSet.Name = "toolStripGradeSet";
            this.toolStripGradeSet.Size = new System.Drawing.Size(172, 22);
            this.toolStripGradeSet.Text = "等级设置";
            this.toolStripGradeSet.Click += new System.EventHandler(this.toolStripGradeSet_Click);
            // 
            // toolStripGroupSet
            // 
            this.toolStripGroupSet.Name = "toolStripGroupSet";
            this.toolStripGroupSet.Size = new System.Drawing.Size(172, 22);
            this.toolStripGroupSet.Text = "分组设置";
            this.toolStripGroupSet.Click += new System.EventHandler(this.toolStripGroupSet_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
            // 
            // 批量会员分组ToolStripMenuItem
            // 
            this.批量会员分组ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.批量分组ToolStripMenuItem,
            this.批量删除分组会员ToolStripMenuItem});
            this.批量会员分组ToolStripMenuItem.Name = "批量会员分组ToolStripMenuItem";
            this.批量会员分组ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.批量会员分组ToolStripMenuItem.Text = "会员分组";
            // 
            // 批量分组ToolStripMenuItem
            // 
            this.批量分组ToolStripMenuItem.Name = "批量分组ToolStripMenuItem";
            this.批量分组ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.批量分组ToolStripMenuItem.Text = "会员批量分组";
            this.批量分组ToolStripMenuItem.Click += new System.EventHandler(this.批量分组ToolStripMenuItem_Click);
            // 
            // 批量删除分组会员ToolStripMenuItem
            // 
            this.批量删除分组会员ToolStripMenuItem.Name = "批量删除分组会员ToolStripMenuItem";
            this.批量删除分组会员ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.批量删除分组会员ToolStripMenuItem.Text = "会员批量退出分组";
            this.批量删除分组会员ToolStripMenuItem.Click += new System.EventHandler(this.批量删除分组会员ToolStripMenuItem_Click);
            // 
            // 黑名单设置ToolStripMenuItem
            // 
            this.黑名单设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.批量设置黑名单ToolStripMenuItem1,
            this.恢复ToolStripMenuItem1});
            this.黑名单设置ToolStripMenuItem.Name = "黑名单设置ToolStripMenuItem";
            this.黑名单设置ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.黑名单设置ToolStripMenuItem.Text = "设置黑名单";
            // 
            // 批量设置黑名单ToolStripMenuItem1
            // 
            this.批量设置黑名单ToolStripMenuItem1.Name = "批量设置黑名单ToolStripMenuItem1";
            this.批量设置黑名单ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.批量设置黑名单ToolStripMenuItem1.Text = "批量设置黑名单";
            this.批量设置黑名单ToolStripMenuItem1.Click += new System.EventHandler(this.批量设置黑名单ToolStripMenuItem1_Click);
            // 
            // 恢复ToolStripMenuItem1
            // 
            this.恢复ToolStripMenuItem1.Name = "恢复ToolStripMenuItem1";
            this.恢复ToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.恢复ToolStripMenuItem1.Text = "恢复";
            this.恢复ToolStripMenuItem1.Click += new System.EventHandler(this.恢复ToolStripMenuItem1_Click);
            // 
            // 删除会员ToolStripMenuItem
            // 
            this.删除会员ToolStripMenuItem.Name = "删除会员ToolStripMenuItem";
            this.删除会员ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.删除会员ToolStripMenuItem.Text = "批量删除会员";
            this.删除会员ToolStripMenuItem.Click += new System.EventHandler(this.删除会员ToolStripMenuItem_Click);
            // 
            // SMSMemberManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SMSMemberManageView";
            this.Size = new System.Drawing.Size(811, 472);
            this.toolTip1.SetToolTip(this, "从网店助手本地同步订单信息，同时汇总收货人信息（即会员信息）更新到本系统中");
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMemberInfo)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbMemberGrade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbisblacklist;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtmemberName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtmembermobile;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnUpdateMember;
        private System.Windows.Forms.Button btnmemberexport;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvMemberInfo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 黑名单设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 批量设置黑名单ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 恢复ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 发送短信ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 批量会员分组ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 批量分组ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 批量删除分组会员ToolStripMenuItem;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbgroupname;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private System.Windows.Forms.Button btSend;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbSendState;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripGradeSet;
        private System.Windows.Forms.ToolStripMenuItem toolStripGroupSet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TextBox txtpage;
        private System.Windows.Forms.Button btnTurn;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPre;
        private System.Windows.Forms.Label lblTotalPage;
        private System.Windows.Forms.ToolStripMenuItem 删除会员ToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtDay;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberId;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopname;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberName;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberNick;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayAccount;
        private System.Windows.Forms.DataGridViewTextBoxColumn memberGrade;
        private System.Windows.Forms.DataGridViewTextBoxColumn recenltyTradeTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn group;
        private System.Windows.Forms.DataGridViewTextBoxColumn isBlacklist;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btGroupSet;
        private System.Windows.Forms.Button btnGradeSet;
    }
}
