namespace Renrafen.ToolBox.Business.View.Shop
{
    partial class ShopSupplierView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnOrder;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        private System.Windows.Forms.TextBox txtAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Windows.Forms.Label lblAuthCodeInfo;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private System.Windows.Forms.LinkLabel lnkGetAuthCodeHelp;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.CheckBox chkUseZGDD;
 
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
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.txtAuthCode = new System.Windows.Forms.TextBox();
            this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.lblAuthCodeInfo = new System.Windows.Forms.Label();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.chkUseZGDD = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(347, 239);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(261, 240);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(198, 202);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 58;
            this.label3.Text = "3.复制后，请单击";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(311, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 14);
            this.label2.TabIndex = 57;
            this.label2.Text = "2.已订购用户，请";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(314, 94);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(108, 23);
            this.btnOrder.TabIndex = 4;
            this.btnOrder.Text = "订购易掌柜";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(311, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 14);
            this.label4.TabIndex = 55;
            this.label4.Text = "1.首次配置，请先";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(309, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(120, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "输入天猫供销平台帐号";
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(309, 198);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(108, 23);
            this.btnPaste.TabIndex = 7;
            this.btnPaste.Text = "粘贴授权码";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // txtAuthCode
            // 
            this.txtAuthCode.Location = new System.Drawing.Point(88, 74);
            this.txtAuthCode.Multiline = true;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.PasswordChar = '*';
            this.txtAuthCode.Size = new System.Drawing.Size(212, 120);
            this.txtAuthCode.TabIndex = 3;
            // 
            // btnGetAuthCode
            // 
            this.btnGetAuthCode.Location = new System.Drawing.Point(314, 152);
            this.btnGetAuthCode.Name = "btnGetAuthCode";
            this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
            this.btnGetAuthCode.TabIndex = 5;
            this.btnGetAuthCode.Text = "获取并复制授权码";
            this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;  
            this.groupBox1.Controls.Add(this.chkUseZGDD);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnOrder);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.btnPaste);
            this.groupBox1.Controls.Add(this.txtAuthCode);
            this.groupBox1.Controls.Add(this.btnGetAuthCode); 
            this.groupBox1.Controls.Add(this.lblAuthCodeInfo);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 233);
            this.groupBox1.TabIndex = 14;
            // 
            // lblAuthCodeInfo
            // 
            this.lblAuthCodeInfo.AutoSize = true;
            this.lblAuthCodeInfo.ForeColor = System.Drawing.Color.Black;
            this.lblAuthCodeInfo.Location = new System.Drawing.Point(86, 202);
            this.lblAuthCodeInfo.Name = "lblAuthCodeInfo";
            this.lblAuthCodeInfo.Size = new System.Drawing.Size(0, 14);
            this.lblAuthCodeInfo.TabIndex = 41;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 232);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(28, 78);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "授权码*";
            // 
            // lnkGetAuthCodeHelp
            // 
            this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(311, 178);
            this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
            this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(115, 14);
            this.lnkGetAuthCodeHelp.TabIndex = 6;
            this.lnkGetAuthCodeHelp.TabStop = true;
            this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
            this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked);
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(5, 17);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "供应商账号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(18, 47);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "网店名称*";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(85, 14);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(86, 44);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(309, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // chkUseZGDD
            // 
            this.chkUseZGDD.AutoSize = true;
            this.chkUseZGDD.Checked = true;
            this.chkUseZGDD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseZGDD.Location = new System.Drawing.Point(88, 200);
            this.chkUseZGDD.Name = "chkUseZGDD";
            this.chkUseZGDD.Size = new System.Drawing.Size(98, 18);
            this.chkUseZGDD.TabIndex = 101;
            this.chkUseZGDD.Text = "使用掌柜打单";
            this.chkUseZGDD.UseVisualStyleBackColor = true;
            // 
            // ShopSupplierView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 261);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(452, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(452, 300);
            this.Name = "ShopSupplierView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "天猫供销平台 之 供应商账号配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);
            
        }

        #endregion
    }
}
