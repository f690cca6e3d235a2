namespace jalrero.ToTaoBaoDataPackage.View
{
    partial class PicMoveView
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblSpaceUsedInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnMove = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.dgvMovePhotoList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.MoveState = new System.Windows.Forms.DataGridViewImageColumn();
            this.ItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Modify = new System.Windows.Forms.DataGridViewLinkColumn();
            this.RegainMove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MovedMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myGroupBox1 = new System.Windows.Forms.GroupBox();
            this.plweibozy = new System.Windows.Forms.Panel();
            this.txtWeiboToken5 = new System.Windows.Forms.TextBox();
            this.lkGetToken = new System.Windows.Forms.LinkLabel();
            this.txtWeiboUserName5 = new System.Windows.Forms.TextBox();
            this.btnGetToken = new DevExpress.XtraEditors.SimpleButton();
            this.label11 = new System.Windows.Forms.Label();
            this.txtWeiboToken2 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtWeiboUserName2 = new System.Windows.Forms.TextBox();
            this.txtWeiboToken4 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtWeiboUserName4 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lkSignUpWeibo = new System.Windows.Forms.LinkLabel();
            this.txtWeiboToken3 = new System.Windows.Forms.TextBox();
            this.txtWeiboToken1 = new System.Windows.Forms.TextBox();
            this.txtWeiboUserName3 = new System.Windows.Forms.TextBox();
            this.txtWeiboUserName1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.plTaoBao = new System.Windows.Forms.Panel();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.cobPicCategories = new System.Windows.Forms.ComboBox();
            this.cobSpaceType = new System.Windows.Forms.ComboBox();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblIntroduceInfo = new DevExpress.XtraEditors.LabelControl();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.cbxOpeStyle = new System.Windows.Forms.ComboBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblShowText = new System.Windows.Forms.Label();
            this.lblMoveFinish = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).BeginInit();
            this.myGroupBox1.SuspendLayout();
            this.plweibozy.SuspendLayout();
            this.plTaoBao.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSpaceUsedInfo
            // 
            this.lblSpaceUsedInfo.Location = new System.Drawing.Point(20, 97);
            this.lblSpaceUsedInfo.Name = "lblSpaceUsedInfo";
            this.lblSpaceUsedInfo.Size = new System.Drawing.Size(0, 14);
            this.lblSpaceUsedInfo.TabIndex = 0;
            // 
            // btnMove
            // 
            this.btnMove.Location = new System.Drawing.Point(583, 546);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(75, 23);
            this.btnMove.TabIndex = 4;
            this.btnMove.Text = "立即搬家";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(664, 544);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dgvMovePhotoList
            // 
            this.dgvMovePhotoList.AllowUserToAddRows = false;
            this.dgvMovePhotoList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvMovePhotoList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMovePhotoList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMovePhotoList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMovePhotoList.CheckBoxColumnVisible = false;
            this.dgvMovePhotoList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMovePhotoList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMovePhotoList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMovePhotoList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MoveState,
            this.ItemId,
            this.Remove,
            this.Modify,
            this.RegainMove,
            this.ItemName,
            this.MovedMsg});
            this.dgvMovePhotoList.DispalyTotalInfo = true;
            this.dgvMovePhotoList.Location = new System.Drawing.Point(12, 12);
            this.dgvMovePhotoList.Name = "dgvMovePhotoList";
            this.dgvMovePhotoList.ReadOnly = true;
            this.dgvMovePhotoList.RowHeadersWidth = 60;
            this.dgvMovePhotoList.RowTemplate.Height = 18;
            this.dgvMovePhotoList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMovePhotoList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMovePhotoList.Size = new System.Drawing.Size(727, 212);
            this.dgvMovePhotoList.TabIndex = 7;
            this.dgvMovePhotoList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMovePhotoList_CellContentClick);
            // 
            // MoveState
            // 
            this.MoveState.HeaderText = "";
            this.MoveState.Name = "MoveState";
            this.MoveState.ReadOnly = true;
            this.MoveState.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MoveState.Width = 30;
            // 
            // ItemId
            // 
            this.ItemId.HeaderText = "ItemId";
            this.ItemId.Name = "ItemId";
            this.ItemId.ReadOnly = true;
            this.ItemId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ItemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItemId.Visible = false;
            // 
            // Remove
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Remove.DefaultCellStyle = dataGridViewCellStyle3;
            this.Remove.HeaderText = "移除";
            this.Remove.Name = "Remove";
            this.Remove.ReadOnly = true;
            this.Remove.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Remove.Width = 50;
            // 
            // Modify
            // 
            this.Modify.HeaderText = "编辑";
            this.Modify.Name = "Modify";
            this.Modify.ReadOnly = true;
            this.Modify.Width = 50;
            // 
            // RegainMove
            // 
            this.RegainMove.HeaderText = "重新搬家";
            this.RegainMove.Name = "RegainMove";
            this.RegainMove.ReadOnly = true;
            this.RegainMove.Width = 80;
            // 
            // ItemName
            // 
            this.ItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ItemName.HeaderText = "商品名称";
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            // 
            // MovedMsg
            // 
            this.MovedMsg.HeaderText = "搬家结果";
            this.MovedMsg.Name = "MovedMsg";
            this.MovedMsg.ReadOnly = true;
            this.MovedMsg.Width = 150;
            // 
            // myGroupBox1
            // 
            this.myGroupBox1.Controls.Add(this.plweibozy);
            this.myGroupBox1.Controls.Add(this.plTaoBao);
            this.myGroupBox1.Controls.Add(this.renrafenProgressBar);
            this.myGroupBox1.Controls.Add(this.cbxOpeStyle);
            this.myGroupBox1.Controls.Add(this.labelControl1);
            this.myGroupBox1.Controls.Add(this.lblShowText);
            this.myGroupBox1.Controls.Add(this.lblSpaceUsedInfo);
            this.myGroupBox1.Location = new System.Drawing.Point(12, 230);
            this.myGroupBox1.Name = "myGroupBox1";
            this.myGroupBox1.Size = new System.Drawing.Size(727, 308);
            this.myGroupBox1.TabIndex = 8;
            this.myGroupBox1.TabStop = false;
            this.myGroupBox1.Text = "商品图片管理";
            // 
            // plweibozy
            // 
            this.plweibozy.Controls.Add(this.txtWeiboToken5);
            this.plweibozy.Controls.Add(this.lkGetToken);
            this.plweibozy.Controls.Add(this.txtWeiboUserName5);
            this.plweibozy.Controls.Add(this.btnGetToken);
            this.plweibozy.Controls.Add(this.label11);
            this.plweibozy.Controls.Add(this.txtWeiboToken2);
            this.plweibozy.Controls.Add(this.label12);
            this.plweibozy.Controls.Add(this.txtWeiboUserName2);
            this.plweibozy.Controls.Add(this.txtWeiboToken4);
            this.plweibozy.Controls.Add(this.label3);
            this.plweibozy.Controls.Add(this.txtWeiboUserName4);
            this.plweibozy.Controls.Add(this.label4);
            this.plweibozy.Controls.Add(this.label7);
            this.plweibozy.Controls.Add(this.label8);
            this.plweibozy.Controls.Add(this.lkSignUpWeibo);
            this.plweibozy.Controls.Add(this.txtWeiboToken3);
            this.plweibozy.Controls.Add(this.txtWeiboToken1);
            this.plweibozy.Controls.Add(this.txtWeiboUserName3);
            this.plweibozy.Controls.Add(this.txtWeiboUserName1);
            this.plweibozy.Controls.Add(this.label5);
            this.plweibozy.Controls.Add(this.label9);
            this.plweibozy.Controls.Add(this.label6);
            this.plweibozy.Controls.Add(this.label10);
            this.plweibozy.Location = new System.Drawing.Point(18, 44);
            this.plweibozy.Name = "plweibozy";
            this.plweibozy.Size = new System.Drawing.Size(682, 176);
            this.plweibozy.TabIndex = 24;
            // 
            // txtWeiboToken5
            // 
            this.txtWeiboToken5.Location = new System.Drawing.Point(368, 136);
            this.txtWeiboToken5.Name = "txtWeiboToken5";
            this.txtWeiboToken5.Size = new System.Drawing.Size(144, 21);
            this.txtWeiboToken5.TabIndex = 35;
            this.txtWeiboToken5.UseSystemPasswordChar = true;
            // 
            // lkGetToken
            // 
            this.lkGetToken.AutoSize = true;
            this.lkGetToken.Location = new System.Drawing.Point(558, 60);
            this.lkGetToken.Name = "lkGetToken";
            this.lkGetToken.Size = new System.Drawing.Size(103, 14);
            this.lkGetToken.TabIndex = 36;
            this.lkGetToken.TabStop = true;
            this.lkGetToken.Text = "如何获取授权码？";
            this.lkGetToken.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkGetToken_LinkClicked);
            // 
            // txtWeiboUserName5
            // 
            this.txtWeiboUserName5.Location = new System.Drawing.Point(105, 137);
            this.txtWeiboUserName5.Name = "txtWeiboUserName5";
            this.txtWeiboUserName5.Size = new System.Drawing.Size(167, 21);
            this.txtWeiboUserName5.TabIndex = 34;
            // 
            // btnGetToken
            // 
            this.btnGetToken.Location = new System.Drawing.Point(556, 22);
            this.btnGetToken.Name = "btnGetToken";
            this.btnGetToken.Size = new System.Drawing.Size(104, 30);
            this.btnGetToken.TabIndex = 12;
            this.btnGetToken.Text = "获取授权码";
            this.btnGetToken.Click += new System.EventHandler(this.btnGetToken_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 140);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(98, 14);
            this.label11.TabIndex = 32;
            this.label11.Text = "新浪微博账号5：";
            // 
            // txtWeiboToken2
            // 
            this.txtWeiboToken2.Location = new System.Drawing.Point(369, 56);
            this.txtWeiboToken2.Name = "txtWeiboToken2";
            this.txtWeiboToken2.Size = new System.Drawing.Size(144, 21);
            this.txtWeiboToken2.TabIndex = 11;
            this.txtWeiboToken2.UseSystemPasswordChar = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(286, 139);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 14);
            this.label12.TabIndex = 33;
            this.label12.Text = "新浪授权码5：";
            // 
            // txtWeiboUserName2
            // 
            this.txtWeiboUserName2.Location = new System.Drawing.Point(106, 57);
            this.txtWeiboUserName2.Name = "txtWeiboUserName2";
            this.txtWeiboUserName2.Size = new System.Drawing.Size(167, 21);
            this.txtWeiboUserName2.TabIndex = 10;
            // 
            // txtWeiboToken4
            // 
            this.txtWeiboToken4.Location = new System.Drawing.Point(368, 109);
            this.txtWeiboToken4.Name = "txtWeiboToken4";
            this.txtWeiboToken4.Size = new System.Drawing.Size(144, 21);
            this.txtWeiboToken4.TabIndex = 31;
            this.txtWeiboToken4.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 14);
            this.label3.TabIndex = 8;
            this.label3.Text = "新浪微博账号2：";
            // 
            // txtWeiboUserName4
            // 
            this.txtWeiboUserName4.Location = new System.Drawing.Point(105, 110);
            this.txtWeiboUserName4.Name = "txtWeiboUserName4";
            this.txtWeiboUserName4.Size = new System.Drawing.Size(167, 21);
            this.txtWeiboUserName4.TabIndex = 30;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(287, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 14);
            this.label4.TabIndex = 9;
            this.label4.Text = "新浪授权码2：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(98, 14);
            this.label7.TabIndex = 28;
            this.label7.Text = "新浪微博账号4：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(286, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 14);
            this.label8.TabIndex = 29;
            this.label8.Text = "新浪授权码4：";
            // 
            // lkSignUpWeibo
            // 
            this.lkSignUpWeibo.AutoSize = true;
            this.lkSignUpWeibo.Location = new System.Drawing.Point(11, 7);
            this.lkSignUpWeibo.Name = "lkSignUpWeibo";
            this.lkSignUpWeibo.Size = new System.Drawing.Size(227, 14);
            this.lkSignUpWeibo.TabIndex = 7;
            this.lkSignUpWeibo.TabStop = true;
            this.lkSignUpWeibo.Text = "还没有新浪微博帐号？现在加入,立即注册";
            this.lkSignUpWeibo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSignUpWeibo_LinkClicked);
            // 
            // txtWeiboToken3
            // 
            this.txtWeiboToken3.Location = new System.Drawing.Point(368, 82);
            this.txtWeiboToken3.Name = "txtWeiboToken3";
            this.txtWeiboToken3.Size = new System.Drawing.Size(144, 21);
            this.txtWeiboToken3.TabIndex = 27;
            this.txtWeiboToken3.UseSystemPasswordChar = true;
            // 
            // txtWeiboToken1
            // 
            this.txtWeiboToken1.Location = new System.Drawing.Point(369, 28);
            this.txtWeiboToken1.Name = "txtWeiboToken1";
            this.txtWeiboToken1.Size = new System.Drawing.Size(144, 21);
            this.txtWeiboToken1.TabIndex = 3;
            this.txtWeiboToken1.UseSystemPasswordChar = true;
            // 
            // txtWeiboUserName3
            // 
            this.txtWeiboUserName3.Location = new System.Drawing.Point(105, 83);
            this.txtWeiboUserName3.Name = "txtWeiboUserName3";
            this.txtWeiboUserName3.Size = new System.Drawing.Size(167, 21);
            this.txtWeiboUserName3.TabIndex = 26;
            // 
            // txtWeiboUserName1
            // 
            this.txtWeiboUserName1.Location = new System.Drawing.Point(105, 31);
            this.txtWeiboUserName1.Name = "txtWeiboUserName1";
            this.txtWeiboUserName1.Size = new System.Drawing.Size(167, 21);
            this.txtWeiboUserName1.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 14);
            this.label5.TabIndex = 24;
            this.label5.Text = "新浪微博账号3：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 34);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(98, 14);
            this.label9.TabIndex = 0;
            this.label9.Text = "新浪微博账号1：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(286, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 14);
            this.label6.TabIndex = 25;
            this.label6.Text = "新浪授权码3：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(286, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(86, 14);
            this.label10.TabIndex = 1;
            this.label10.Text = "新浪授权码1：";
            // 
            // plTaoBao
            // 
            this.plTaoBao.Controls.Add(this.btnUpdate);
            this.plTaoBao.Controls.Add(this.cobPicCategories);
            this.plTaoBao.Controls.Add(this.cobSpaceType);
            this.plTaoBao.Controls.Add(this.label2);
            this.plTaoBao.Controls.Add(this.label1);
            this.plTaoBao.Controls.Add(this.lblIntroduceInfo);
            this.plTaoBao.Location = new System.Drawing.Point(18, 43);
            this.plTaoBao.Name = "plTaoBao";
            this.plTaoBao.Size = new System.Drawing.Size(682, 179);
            this.plTaoBao.TabIndex = 20;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(263, 34);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(50, 23);
            this.btnUpdate.TabIndex = 15;
            this.btnUpdate.Text = "刷新";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // cobPicCategories
            // 
            this.cobPicCategories.FormattingEnabled = true;
            this.cobPicCategories.Location = new System.Drawing.Point(106, 34);
            this.cobPicCategories.Name = "cobPicCategories";
            this.cobPicCategories.Size = new System.Drawing.Size(143, 20);
            this.cobPicCategories.TabIndex = 13;
            // 
            // cobSpaceType
            // 
            this.cobSpaceType.FormattingEnabled = true;
            this.cobSpaceType.Location = new System.Drawing.Point(105, 6);
            this.cobSpaceType.Name = "cobSpaceType";
            this.cobSpaceType.Size = new System.Drawing.Size(144, 20);
            this.cobSpaceType.TabIndex = 14;
            this.cobSpaceType.SelectedIndexChanged += new System.EventHandler(this.cobSpaceType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 11;
            this.label2.Text = "图片存放分类：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(27, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 14);
            this.label1.TabIndex = 12;
            this.label1.Text = "图片保存到：";
            // 
            // lblIntroduceInfo
            // 
            this.lblIntroduceInfo.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblIntroduceInfo.Appearance.Options.UseForeColor = true;
            this.lblIntroduceInfo.Location = new System.Drawing.Point(14, 62);
            this.lblIntroduceInfo.Name = "lblIntroduceInfo";
            this.lblIntroduceInfo.Size = new System.Drawing.Size(556, 14);
            this.lblIntroduceInfo.TabIndex = 10;
            this.lblIntroduceInfo.Text = "图片搬家将会把存储在其他网站的图片复制到相册中,同时系统会把商品详情中的图片链接替换成相册地址";
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Location = new System.Drawing.Point(6, 228);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(715, 74);
            this.renrafenProgressBar.TabIndex = 23;
            // 
            // cbxOpeStyle
            // 
            this.cbxOpeStyle.FormattingEnabled = true;
            this.cbxOpeStyle.Location = new System.Drawing.Point(122, 18);
            this.cbxOpeStyle.Name = "cbxOpeStyle";
            this.cbxOpeStyle.Size = new System.Drawing.Size(148, 20);
            this.cbxOpeStyle.TabIndex = 19;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(32, 21);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "图片处理方式：";
            // 
            // lblShowText
            // 
            this.lblShowText.AutoSize = true;
            this.lblShowText.Location = new System.Drawing.Point(18, 128);
            this.lblShowText.Name = "lblShowText";
            this.lblShowText.Size = new System.Drawing.Size(0, 14);
            this.lblShowText.TabIndex = 17;
            // 
            // lblMoveFinish
            // 
            this.lblMoveFinish.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblMoveFinish.Appearance.Options.UseForeColor = true;
            this.lblMoveFinish.Location = new System.Drawing.Point(14, 439);
            this.lblMoveFinish.Name = "lblMoveFinish";
            this.lblMoveFinish.Size = new System.Drawing.Size(4, 14);
            this.lblMoveFinish.TabIndex = 9;
            this.lblMoveFinish.Text = ".";
            // 
            // PicMoveView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 575);
            this.Controls.Add(this.myGroupBox1);
            this.Controls.Add(this.lblMoveFinish);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.dgvMovePhotoList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PicMoveView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "描述图片处理";
            this.Load += new System.EventHandler(this.PicMoveView_Load);
            this.SizeChanged += new System.EventHandler(this.PicMoveView_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.PicMoveView_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PicMoveView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).EndInit();
            this.myGroupBox1.ResumeLayout(false);
            this.myGroupBox1.PerformLayout();
            this.plweibozy.ResumeLayout(false);
            this.plweibozy.PerformLayout();
            this.plTaoBao.ResumeLayout(false);
            this.plTaoBao.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblSpaceUsedInfo;
        private DevExpress.XtraEditors.SimpleButton btnMove;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvMovePhotoList;
        private System.Windows.Forms.GroupBox myGroupBox1;
        private DevExpress.XtraEditors.LabelControl lblMoveFinish;
        private System.Windows.Forms.DataGridViewImageColumn MoveState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemId;
        private System.Windows.Forms.DataGridViewLinkColumn Remove;
        private System.Windows.Forms.DataGridViewLinkColumn Modify;
        private System.Windows.Forms.DataGridViewLinkColumn RegainMove;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MovedMsg;
        private System.Windows.Forms.Label lblShowText;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.ComboBox cbxOpeStyle;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private System.Windows.Forms.TextBox txtWeiboUserName1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtWeiboToken1;
        private System.Windows.Forms.LinkLabel lkSignUpWeibo;
        private System.Windows.Forms.Panel plTaoBao;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private System.Windows.Forms.ComboBox cobPicCategories;
        private System.Windows.Forms.ComboBox cobSpaceType;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl lblIntroduceInfo;
        private System.Windows.Forms.Panel plweibozy;
        private System.Windows.Forms.TextBox txtWeiboToken5;
        private System.Windows.Forms.TextBox txtWeiboUserName5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtWeiboToken4;
        private System.Windows.Forms.TextBox txtWeiboUserName4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtWeiboToken3;
        private System.Windows.Forms.TextBox txtWeiboUserName3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtWeiboToken2;
        private System.Windows.Forms.TextBox txtWeiboUserName2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton btnGetToken;
        private System.Windows.Forms.LinkLabel lkGetToken;
    }
}
