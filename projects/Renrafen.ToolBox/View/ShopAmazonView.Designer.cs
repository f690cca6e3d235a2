using System.Windows.Forms;
namespace Renrafen.ToolBox.View
{
    partial class ShopAmazonView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.TextEdit txtAppSecret;
        private DevExpress.XtraEditors.TextEdit txtAppKey;
        private Controls.RenrafenLabel renrafenLabel4;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private Controls.RenrafenLabel renrafenLabel3;
        private Controls.RenrafenLabel renrafenLabel1;
        private Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.TextEdit txtAwsSecret;
        private Controls.RenrafenLabel renrafenLabel5;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SimpleButton btnGetSellerNumer;
        private DevExpress.XtraEditors.TextEdit txtSsAcount;
        private Controls.RenrafenLabel renrafenLabel6;
        private DevExpress.XtraEditors.TextEdit txtSsPwD;
        private Controls.RenrafenLabel renrafenLabel7;
        private DevExpress.XtraEditors.SimpleButton txtRegister;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopAmazonView));
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.txtAppSecret = new DevExpress.XtraEditors.TextEdit();
            this.txtAppKey = new DevExpress.XtraEditors.TextEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.txtRegister = new DevExpress.XtraEditors.SimpleButton();
            this.txtSsPwD = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel7 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtSsAcount = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel6 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.btnGetSellerNumer = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtAwsSecret = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel5 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel4 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtAppSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAppKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSsPwD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSsAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAwsSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(401, 195);
            this.label5.Margin = new System.Windows.Forms.Padding(4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 18);
            this.label5.TabIndex = 16;
            this.label5.Text = "亚马逊接口密钥";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(349, 359);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 29);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtAppSecret
            // 
            this.txtAppSecret.Location = new System.Drawing.Point(133, 191);
            this.txtAppSecret.Margin = new System.Windows.Forms.Padding(4);
            this.txtAppSecret.Name = "txtAppSecret";
            this.txtAppSecret.Properties.PasswordChar = '*';
            this.txtAppSecret.Size = new System.Drawing.Size(260, 25);
            this.txtAppSecret.TabIndex = 14;
            this.txtAppSecret.ToolTip = "填入亚马逊接口的AWS 密钥";
            // 
            // txtAppKey
            // 
            this.txtAppKey.Location = new System.Drawing.Point(133, 121);
            this.txtAppKey.Margin = new System.Windows.Forms.Padding(4);
            this.txtAppKey.Name = "txtAppKey";
            this.txtAppKey.Size = new System.Drawing.Size(260, 25);
            this.txtAppKey.TabIndex = 13;
            this.txtAppKey.ToolTip = "填入亚马逊接口的Seller ID（即卖家编号）";
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.simpleButton1);
            this.groupBox1.Controls.Add(this.txtRegister);
            this.groupBox1.Controls.Add(this.txtSsPwD);
            this.groupBox1.Controls.Add(this.renrafenLabel7);
            this.groupBox1.Controls.Add(this.txtSsAcount);
            this.groupBox1.Controls.Add(this.renrafenLabel6);
            this.groupBox1.Controls.Add(this.btnGetSellerNumer);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtAwsSecret);
            this.groupBox1.Controls.Add(this.renrafenLabel5);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtAppSecret);
            this.groupBox1.Controls.Add(this.txtAppKey);
            this.groupBox1.Controls.Add(this.renrafenLabel4);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(584, 346);
            this.groupBox1.TabIndex = 14;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(77, 241);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(390, 18);
            this.labelControl2.TabIndex = 30;
            this.labelControl2.Text = "以下两个参数是甩手账号，订购易掌柜亚马逊版本时会用到";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(77, 95);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(450, 18);
            this.labelControl1.TabIndex = 29;
            this.labelControl1.Text = "以下三个参数请先【单击右边按钮】，然后根据打开的帮助文档获取";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(401, 300);
            this.simpleButton1.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(177, 29);
            this.simpleButton1.TabIndex = 28;
            this.simpleButton1.Text = "找回甩手密码";
            this.simpleButton1.ToolTip = "单击后，可以通过甩手账号和注册邮箱找回对应的甩手密码";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // txtRegister
            // 
            this.txtRegister.Location = new System.Drawing.Point(404, 266);
            this.txtRegister.Margin = new System.Windows.Forms.Padding(4);
            this.txtRegister.Name = "txtRegister";
            this.txtRegister.Size = new System.Drawing.Size(177, 29);
            this.txtRegister.TabIndex = 26;
            this.txtRegister.Text = "立即注册甩手账号";
            this.txtRegister.ToolTip = "没有甩手账号时，可单击本按钮，立即注册甩手账号";
            this.txtRegister.Click += new System.EventHandler(this.txtRegister_Click);
            // 
            // txtSsPwD
            // 
            this.txtSsPwD.Location = new System.Drawing.Point(133, 301);
            this.txtSsPwD.Margin = new System.Windows.Forms.Padding(4);
            this.txtSsPwD.Name = "txtSsPwD";
            this.txtSsPwD.Properties.PasswordChar = '*';
            this.txtSsPwD.Size = new System.Drawing.Size(260, 25);
            this.txtSsPwD.TabIndex = 25;
            // 
            // renrafenLabel7
            // 
            this.renrafenLabel7.AutoSize = true;
            this.renrafenLabel7.Location = new System.Drawing.Point(39, 305);
            this.renrafenLabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel7.Name = "renrafenLabel7";
            this.renrafenLabel7.ShowSuffix = true;
            this.renrafenLabel7.Size = new System.Drawing.Size(76, 18);
            this.renrafenLabel7.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel7.SuffixText = "*";
            this.renrafenLabel7.TabIndex = 24;
            this.renrafenLabel7.Text = "甩手密码*";
            // 
            // txtSsAcount
            // 
            this.txtSsAcount.Location = new System.Drawing.Point(133, 266);
            this.txtSsAcount.Margin = new System.Windows.Forms.Padding(4);
            this.txtSsAcount.Name = "txtSsAcount";
            this.txtSsAcount.Size = new System.Drawing.Size(260, 25);
            this.txtSsAcount.TabIndex = 23;
            // 
            // renrafenLabel6
            // 
            this.renrafenLabel6.AutoSize = true;
            this.renrafenLabel6.Location = new System.Drawing.Point(39, 270);
            this.renrafenLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel6.Name = "renrafenLabel6";
            this.renrafenLabel6.ShowSuffix = true;
            this.renrafenLabel6.Size = new System.Drawing.Size(76, 18);
            this.renrafenLabel6.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel6.SuffixText = "*";
            this.renrafenLabel6.TabIndex = 22;
            this.renrafenLabel6.Text = "甩手账号*";
            // 
            // btnGetSellerNumer
            // 
            this.btnGetSellerNumer.Location = new System.Drawing.Point(401, 120);
            this.btnGetSellerNumer.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetSellerNumer.Name = "btnGetSellerNumer";
            this.btnGetSellerNumer.Size = new System.Drawing.Size(177, 29);
            this.btnGetSellerNumer.TabIndex = 17;
            this.btnGetSellerNumer.Text = "获取卖家编号及密钥";
            this.btnGetSellerNumer.ToolTip = "单击本按钮，将打开帮助链接。请根据帮助获取卖家编码及密钥";
            this.btnGetSellerNumer.Click += new System.EventHandler(this.btnGetSellerNumer_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 345);
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(584, 1);
            this.pictureEdit1.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(401, 161);
            this.label2.Margin = new System.Windows.Forms.Padding(4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 18);
            this.label2.TabIndex = 19;
            this.label2.Text = "AWS访问键编号";
            // 
            // txtAwsSecret
            // 
            this.txtAwsSecret.Location = new System.Drawing.Point(133, 155);
            this.txtAwsSecret.Margin = new System.Windows.Forms.Padding(4);
            this.txtAwsSecret.Name = "txtAwsSecret";
            this.txtAwsSecret.Properties.PasswordChar = '*';
            this.txtAwsSecret.Size = new System.Drawing.Size(260, 25);
            this.txtAwsSecret.TabIndex = 18;
            this.txtAwsSecret.ToolTip = "填入亚马逊接口的AWS 访问键编号";
            // 
            // renrafenLabel5
            // 
            this.renrafenLabel5.AutoSize = true;
            this.renrafenLabel5.Location = new System.Drawing.Point(23, 161);
            this.renrafenLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel5.Name = "renrafenLabel5";
            this.renrafenLabel5.ShowSuffix = true;
            this.renrafenLabel5.Size = new System.Drawing.Size(91, 18);
            this.renrafenLabel5.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel5.SuffixText = "*";
            this.renrafenLabel5.TabIndex = 17;
            this.renrafenLabel5.Text = "访问键编号*";
            // 
            // renrafenLabel4
            // 
            this.renrafenLabel4.AutoSize = true;
            this.renrafenLabel4.Location = new System.Drawing.Point(73, 194);
            this.renrafenLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel4.Name = "renrafenLabel4";
            this.renrafenLabel4.ShowSuffix = true;
            this.renrafenLabel4.Size = new System.Drawing.Size(46, 18);
            this.renrafenLabel4.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel4.SuffixText = "*";
            this.renrafenLabel4.TabIndex = 12;
            this.renrafenLabel4.Text = "密钥*";
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(39, 125);
            this.renrafenLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(76, 18);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "卖家编号*\r\n";
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(24, 18);
            this.renrafenLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(91, 18);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "亚马逊账号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(39, 54);
            this.renrafenLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(76, 18);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "网店名称*";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(133, 14);
            this.txtAcount.Margin = new System.Windows.Forms.Padding(4);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(260, 25);
            this.txtAcount.TabIndex = 3;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(133, 50);
            this.txtShopName.Margin = new System.Windows.Forms.Padding(4);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(260, 25);
            this.txtShopName.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(401, 54);
            this.label1.Margin = new System.Windows.Forms.Padding(4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 18);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(464, 358);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ShopAmazonView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 396);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(598, 429);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(598, 429);
            this.Name = "ShopAmazonView";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "亚马逊网店配置";
            ((System.ComponentModel.ISupportInitialize)(this.txtAppSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAppKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSsPwD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSsAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAwsSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
