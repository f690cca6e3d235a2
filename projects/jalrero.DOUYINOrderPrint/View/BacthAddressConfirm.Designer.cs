namespace jalrero.DOUYINOrderPrint.View
{
    partial class BacthAddressConfirm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvSalerInfo;
        private DevExpress.XtraEditors.SimpleButton btnconsent;
        private DevExpress.XtraEditors.SimpleButton btnrefuse;
        private DevExpress.XtraEditors.LabelControl lblPageMessage;
        private System.Windows.Forms.DataGridViewImageColumn Sys;
        private System.Windows.Forms.DataGridViewTextBoxColumn shop;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phone;
        private System.Windows.Forms.DataGridViewTextBoxColumn address;
        private System.Windows.Forms.DataGridViewTextBoxColumn NewAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Approved;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblOrderCode;
        private DevExpress.XtraEditors.TextEdit txtOrderCode;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtOldAddress;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtNewAddress;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtState;
        private DevExpress.XtraEditors.LabelControl labmsg;
        private DevExpress.XtraEditors.LabelControl labReason;
        private DevExpress.XtraEditors.TextEdit txtNewName;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtNewPhone;
        private DevExpress.XtraEditors.LabelControl labelControl8;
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvSalerInfo = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Approved = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnconsent = new DevExpress.XtraEditors.SimpleButton();
            this.btnrefuse = new DevExpress.XtraEditors.SimpleButton();
            this.lblPageMessage = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblOrderCode = new DevExpress.XtraEditors.LabelControl();
            this.txtOrderCode = new DevExpress.XtraEditors.TextEdit();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtOldAddress = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtNewAddress = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtState = new DevExpress.XtraEditors.TextEdit();
            this.labmsg = new DevExpress.XtraEditors.LabelControl();
            this.labReason = new DevExpress.XtraEditors.LabelControl();
            this.txtNewName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtNewPhone = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalerInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPhone.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSalerInfo
            // 
            this.dgvSalerInfo.AllowUserToAddRows = false;
            this.dgvSalerInfo.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvSalerInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSalerInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSalerInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSalerInfo.CheckBoxColumnVisible = true;
            this.dgvSalerInfo.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSalerInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSalerInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSalerInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sys,
            this.shop,
            this.orderCode,
            this.ReName,
            this.Phone,
            this.address,
            this.NewAddress,
            this.Approved});
            this.dgvSalerInfo.DispalyTotalInfo = true;
            this.dgvSalerInfo.Location = new System.Drawing.Point(1, 50);
            this.dgvSalerInfo.Name = "dgvSalerInfo";
            this.dgvSalerInfo.ReadOnly = true;
            this.dgvSalerInfo.RowHeadersWidth = 65;
            this.dgvSalerInfo.RowTemplate.Height = 23;
            this.dgvSalerInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSalerInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSalerInfo.Size = new System.Drawing.Size(881, 297);
            this.dgvSalerInfo.TabIndex = 0;
            this.dgvSalerInfo.SelectionChanged += new System.EventHandler(this.dgvSalerInfo_SelectionChanged);
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Sys.Width = 40;
            // 
            // shop
            // 
            this.shop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.shop.HeaderText = "网店";
            this.shop.MinimumWidth = 60;
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.shop.Width = 60;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.MinimumWidth = 90;
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            this.orderCode.Width = 90;
            // 
            // ReName
            // 
            this.ReName.HeaderText = "姓名";
            this.ReName.MinimumWidth = 60;
            this.ReName.Name = "ReName";
            this.ReName.ReadOnly = true;
            this.ReName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ReName.Width = 60;
            // 
            // Phone
            // 
            this.Phone.HeaderText = "手机号";
            this.Phone.Name = "Phone";
            this.Phone.ReadOnly = true;
            // 
            // address
            // 
            this.address.HeaderText = "变更之前收货人地址";
            this.address.MinimumWidth = 200;
            this.address.Name = "address";
            this.address.ReadOnly = true;
            this.address.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.address.Width = 200;
            // 
            // NewAddress
            // 
            this.NewAddress.HeaderText = "变更之后收货人地址";
            this.NewAddress.MinimumWidth = 200;
            this.NewAddress.Name = "NewAddress";
            this.NewAddress.ReadOnly = true;
            this.NewAddress.Width = 200;
            // 
            // Approved
            // 
            this.Approved.HeaderText = "状态";
            this.Approved.Name = "Approved";
            this.Approved.ReadOnly = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(795, 519);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(76, 26);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "关闭";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnconsent
            // 
            this.btnconsent.Location = new System.Drawing.Point(12, 19);
            this.btnconsent.Name = "btnconsent";
            this.btnconsent.Size = new System.Drawing.Size(121, 23);
            this.btnconsent.TabIndex = 36;
            this.btnconsent.Text = "批量同意";
            this.btnconsent.Click += new System.EventHandler(this.btnconsent_Click);
            // 
            // btnrefuse
            // 
            this.btnrefuse.Location = new System.Drawing.Point(181, 19);
            this.btnrefuse.Name = "btnrefuse";
            this.btnrefuse.Size = new System.Drawing.Size(121, 23);
            this.btnrefuse.TabIndex = 37;
            this.btnrefuse.Text = "批量拒绝";
            this.btnrefuse.Click += new System.EventHandler(this.btnrefuse_Click);
            // 
            // lblPageMessage
            // 
            this.lblPageMessage.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblPageMessage.Appearance.Options.UseForeColor = true;
            this.lblPageMessage.Location = new System.Drawing.Point(325, 22);
            this.lblPageMessage.Name = "lblPageMessage";
            this.lblPageMessage.Size = new System.Drawing.Size(212, 14);
            this.lblPageMessage.TabIndex = 75;
            this.lblPageMessage.Text = "请勾选订单点击\"同意\"或者\"拒绝\"操作 ! ";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(20, 495);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(812, 14);
            this.labelControl1.TabIndex = 76;
            this.labelControl1.Text = "提示:以上订单为买家申请修改收货地址订单,需要进行审核 若\"同意\" 则使用变更之后的地址打印电子面单。若\"拒绝\" 则使用变更之前的地址打印电子面单!";
            // 
            // lblOrderCode
            // 
            this.lblOrderCode.Location = new System.Drawing.Point(35, 353);
            this.lblOrderCode.Name = "lblOrderCode";
            this.lblOrderCode.Size = new System.Drawing.Size(52, 14);
            this.lblOrderCode.TabIndex = 77;
            this.lblOrderCode.Text = "订单编号:";
            // 
            // txtOrderCode
            // 
            this.txtOrderCode.Location = new System.Drawing.Point(115, 350);
            this.txtOrderCode.Name = "txtOrderCode";
            this.txtOrderCode.Properties.ReadOnly = true;
            this.txtOrderCode.Size = new System.Drawing.Size(355, 21);
            this.txtOrderCode.TabIndex = 78;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(115, 378);
            this.txtName.Name = "txtName";
            this.txtName.Properties.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(121, 21);
            this.txtName.TabIndex = 80;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(23, 382);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(64, 14);
            this.labelControl2.TabIndex = 79;
            this.labelControl2.Text = "变更前姓名:";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(349, 379);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Properties.ReadOnly = true;
            this.txtPhone.Size = new System.Drawing.Size(121, 21);
            this.txtPhone.TabIndex = 82;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(256, 384);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(64, 14);
            this.labelControl3.TabIndex = 81;
            this.labelControl3.Text = "变更前电话:";
            // 
            // txtOldAddress
            // 
            this.txtOldAddress.Location = new System.Drawing.Point(115, 434);
            this.txtOldAddress.Name = "txtOldAddress";
            this.txtOldAddress.Properties.ReadOnly = true;
            this.txtOldAddress.Size = new System.Drawing.Size(731, 21);
            this.txtOldAddress.TabIndex = 84;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(11, 440);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(76, 14);
            this.labelControl4.TabIndex = 83;
            this.labelControl4.Text = "变更之前地址:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(11, 469);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(76, 14);
            this.labelControl5.TabIndex = 85;
            this.labelControl5.Text = "变更之后地址:";
            // 
            // txtNewAddress
            // 
            this.txtNewAddress.Location = new System.Drawing.Point(115, 462);
            this.txtNewAddress.Name = "txtNewAddress";
            this.txtNewAddress.Properties.ReadOnly = true;
            this.txtNewAddress.Size = new System.Drawing.Size(731, 21);
            this.txtNewAddress.TabIndex = 86;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(485, 380);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(52, 14);
            this.labelControl6.TabIndex = 87;
            this.labelControl6.Text = "审核状态:";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(552, 377);
            this.txtState.Name = "txtState";
            this.txtState.Properties.ReadOnly = true;
            this.txtState.Size = new System.Drawing.Size(121, 21);
            this.txtState.TabIndex = 88;
            // 
            // labmsg
            // 
            this.labmsg.Location = new System.Drawing.Point(485, 409);
            this.labmsg.Name = "labmsg";
            this.labmsg.Size = new System.Drawing.Size(52, 14);
            this.labmsg.TabIndex = 89;
            this.labmsg.Text = "拒绝理由:";
            // 
            // labReason
            // 
            this.labReason.Appearance.BackColor = System.Drawing.Color.White;
            this.labReason.Appearance.Options.UseBackColor = true;
            this.labReason.Location = new System.Drawing.Point(557, 408);
            this.labReason.Name = "labReason";
            this.labReason.Size = new System.Drawing.Size(12, 14);
            this.labReason.TabIndex = 91;
            this.labReason.Text = "无";
            // 
            // txtNewName
            // 
            this.txtNewName.Location = new System.Drawing.Point(115, 409);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Properties.ReadOnly = true;
            this.txtNewName.Size = new System.Drawing.Size(121, 21);
            this.txtNewName.TabIndex = 93;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(23, 412);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(64, 14);
            this.labelControl7.TabIndex = 92;
            this.labelControl7.Text = "变更后姓名:";
            // 
            // txtNewPhone
            // 
            this.txtNewPhone.Location = new System.Drawing.Point(349, 409);
            this.txtNewPhone.Name = "txtNewPhone";
            this.txtNewPhone.Properties.ReadOnly = true;
            this.txtNewPhone.Size = new System.Drawing.Size(121, 21);
            this.txtNewPhone.TabIndex = 95;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(257, 412);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(64, 14);
            this.labelControl8.TabIndex = 94;
            this.labelControl8.Text = "变更后电话:";
            // 
            // BacthAddressConfirm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 554);
            this.ControlBox = false;
            this.Controls.Add(this.txtNewPhone);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.txtNewName);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labReason);
            this.Controls.Add(this.labmsg);
            this.Controls.Add(this.txtState);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtNewAddress);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtOldAddress);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtOrderCode);
            this.Controls.Add(this.lblOrderCode);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblPageMessage);
            this.Controls.Add(this.btnrefuse);
            this.Controls.Add(this.btnconsent);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvSalerInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BacthAddressConfirm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量操作收货人地址变更信息";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSalerInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrderCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPhone.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
