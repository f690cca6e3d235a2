namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    partial class OperationDescptionView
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMsg1 = new DevExpress.XtraEditors.LabelControl();
            this.lblMsg2 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.lblAntiMsg1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAntiMsg2 = new DevExpress.XtraEditors.LabelControl();
            this.lblAntiMsg3 = new DevExpress.XtraEditors.LabelControl();
            this.lblSinaBlogMsg1 = new DevExpress.XtraEditors.LabelControl();
            this.lblSinaBlogMsg2 = new DevExpress.XtraEditors.LabelControl();
            this.lblSinaBlogMsg3 = new DevExpress.XtraEditors.LabelControl();
            this.lblSinaBlogMsg4 = new DevExpress.XtraEditors.LabelControl();
            this.lblSinaBlogMsg5 = new DevExpress.XtraEditors.LabelControl();
            this.lblSinaBlogMsg6 = new DevExpress.XtraEditors.LabelControl();
            this.linklbl = new System.Windows.Forms.LinkLabel();
            this.userPanel = new System.Windows.Forms.Panel();
            this.txtWeiboPassword = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtWeiboUserName = new System.Windows.Forms.TextBox();
            this.userPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMsg1
            // 
            this.lblMsg1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg1.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMsg1.Appearance.Options.UseFont = true;
            this.lblMsg1.Appearance.Options.UseForeColor = true;
            this.lblMsg1.Location = new System.Drawing.Point(90, 182);
            this.lblMsg1.Name = "lblMsg1";
            this.lblMsg1.Size = new System.Drawing.Size(468, 14);
            this.lblMsg1.TabIndex = 21;
            this.lblMsg1.Text = "本功能可以帮您移除描述图片中的水印（注：仅能移除本次上传过程中成功添加的水印）";
            this.lblMsg1.Visible = false;
            // 
            // lblMsg2
            // 
            this.lblMsg2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg2.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMsg2.Appearance.Options.UseFont = true;
            this.lblMsg2.Appearance.Options.UseForeColor = true;
            this.lblMsg2.Location = new System.Drawing.Point(90, 209);
            this.lblMsg2.Name = "lblMsg2";
            this.lblMsg2.Size = new System.Drawing.Size(168, 14);
            this.lblMsg2.TabIndex = 22;
            this.lblMsg2.Text = "您确定要移除图片中的水印吗？";
            this.lblMsg2.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(543, 491);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 34);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(445, 491);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 34);
            this.btnOK.TabIndex = 23;
            this.btnOK.Text = "确定移除";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblAntiMsg1
            // 
            this.lblAntiMsg1.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAntiMsg1.Appearance.Options.UseForeColor = true;
            this.lblAntiMsg1.Location = new System.Drawing.Point(87, 53);
            this.lblAntiMsg1.Name = "lblAntiMsg1";
            this.lblAntiMsg1.Size = new System.Drawing.Size(380, 14);
            this.lblAntiMsg1.TabIndex = 25;
            this.lblAntiMsg1.Text = "功能作用: 保护您的商品描述图片，不能被右键保存和复制，防止盗图。";
            this.lblAntiMsg1.Visible = false;
            // 
            // lblAntiMsg2
            // 
            this.lblAntiMsg2.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAntiMsg2.Appearance.Options.UseForeColor = true;
            this.lblAntiMsg2.Location = new System.Drawing.Point(115, 95);
            this.lblAntiMsg2.Name = "lblAntiMsg2";
            this.lblAntiMsg2.Size = new System.Drawing.Size(289, 14);
            this.lblAntiMsg2.TabIndex = 26;
            this.lblAntiMsg2.Text = "注意：尺寸小于400*300的描述图片不会进行防盗处理";
            this.lblAntiMsg2.Visible = false;
            // 
            // lblAntiMsg3
            // 
            this.lblAntiMsg3.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAntiMsg3.Appearance.Options.UseForeColor = true;
            this.lblAntiMsg3.Location = new System.Drawing.Point(115, 257);
            this.lblAntiMsg3.Name = "lblAntiMsg3";
            this.lblAntiMsg3.Size = new System.Drawing.Size(204, 14);
            this.lblAntiMsg3.TabIndex = 27;
            this.lblAntiMsg3.Text = "您确定要对描述图片进行防盗处理吗？";
            this.lblAntiMsg3.Visible = false;
            // 
            // lblSinaBlogMsg1
            // 
            this.lblSinaBlogMsg1.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSinaBlogMsg1.Appearance.Options.UseForeColor = true;
            this.lblSinaBlogMsg1.Location = new System.Drawing.Point(87, 31);
            this.lblSinaBlogMsg1.Name = "lblSinaBlogMsg1";
            this.lblSinaBlogMsg1.Size = new System.Drawing.Size(454, 14);
            this.lblSinaBlogMsg1.TabIndex = 28;
            this.lblSinaBlogMsg1.Text = "功能作用: 通过微博转义, 解决上传商品时, 出现的”不能上传他人图片空间图片”的问题";
            this.lblSinaBlogMsg1.Visible = false;
            // 
            // lblSinaBlogMsg2
            // 
            this.lblSinaBlogMsg2.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSinaBlogMsg2.Appearance.Options.UseForeColor = true;
            this.lblSinaBlogMsg2.Location = new System.Drawing.Point(87, 78);
            this.lblSinaBlogMsg2.Name = "lblSinaBlogMsg2";
            this.lblSinaBlogMsg2.Size = new System.Drawing.Size(299, 14);
            this.lblSinaBlogMsg2.TabIndex = 29;
            this.lblSinaBlogMsg2.Text = "功能优点: 1,不需要搬家图片到淘宝图片空间，节约空间;";
            this.lblSinaBlogMsg2.Visible = false;
            // 
            // lblSinaBlogMsg3
            // 
            this.lblSinaBlogMsg3.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSinaBlogMsg3.Appearance.Options.UseForeColor = true;
            this.lblSinaBlogMsg3.Location = new System.Drawing.Point(143, 95);
            this.lblSinaBlogMsg3.Name = "lblSinaBlogMsg3";
            this.lblSinaBlogMsg3.Size = new System.Drawing.Size(191, 14);
            this.lblSinaBlogMsg3.TabIndex = 30;
            this.lblSinaBlogMsg3.Text = "2,不需购买第三方控件，节省成本。";
            this.lblSinaBlogMsg3.Visible = false;
            // 
            // lblSinaBlogMsg4
            // 
            this.lblSinaBlogMsg4.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSinaBlogMsg4.Appearance.Options.UseForeColor = true;
            this.lblSinaBlogMsg4.Location = new System.Drawing.Point(87, 134);
            this.lblSinaBlogMsg4.Name = "lblSinaBlogMsg4";
            this.lblSinaBlogMsg4.Size = new System.Drawing.Size(499, 14);
            this.lblSinaBlogMsg4.TabIndex = 31;
            this.lblSinaBlogMsg4.Text = "功能缺点: 1,描述图片实际还在他人空间中，别人删除该图片时，您的商品会也显示不了该图片";
            this.lblSinaBlogMsg4.Visible = false;
            // 
            // lblSinaBlogMsg5
            // 
            this.lblSinaBlogMsg5.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSinaBlogMsg5.Appearance.Options.UseForeColor = true;
            this.lblSinaBlogMsg5.Location = new System.Drawing.Point(143, 152);
            this.lblSinaBlogMsg5.Name = "lblSinaBlogMsg5";
            this.lblSinaBlogMsg5.Size = new System.Drawing.Size(215, 14);
            this.lblSinaBlogMsg5.TabIndex = 32;
            this.lblSinaBlogMsg5.Text = "2,只能转义网络图片，不能转义本地图片";
            this.lblSinaBlogMsg5.Visible = false;
            // 
            // lblSinaBlogMsg6
            // 
            this.lblSinaBlogMsg6.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSinaBlogMsg6.Appearance.Options.UseForeColor = true;
            this.lblSinaBlogMsg6.Location = new System.Drawing.Point(87, 192);
            this.lblSinaBlogMsg6.Name = "lblSinaBlogMsg6";
            this.lblSinaBlogMsg6.Size = new System.Drawing.Size(380, 14);
            this.lblSinaBlogMsg6.TabIndex = 33;
            this.lblSinaBlogMsg6.Text = "使用方法: 在下面的文本框中输入新浪微博账号和密码，再单击确定即可";
            this.lblSinaBlogMsg6.Visible = false;
            // 
            // linklbl
            // 
            this.linklbl.AutoSize = true;
            this.linklbl.Location = new System.Drawing.Point(124, 243);
            this.linklbl.Name = "linklbl";
            this.linklbl.Size = new System.Drawing.Size(235, 14);
            this.linklbl.TabIndex = 34;
            this.linklbl.TabStop = true;
            this.linklbl.Text = "还没有新浪微博账号？现在加入，立即注册";
            this.linklbl.Visible = false;
            this.linklbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklbl_LinkClicked);
            // 
            // userPanel
            // 
            this.userPanel.Controls.Add(this.txtWeiboPassword);
            this.userPanel.Controls.Add(this.label9);
            this.userPanel.Controls.Add(this.label10);
            this.userPanel.Controls.Add(this.txtWeiboUserName);
            this.userPanel.Location = new System.Drawing.Point(127, 260);
            this.userPanel.Name = "userPanel";
            this.userPanel.Size = new System.Drawing.Size(329, 100);
            this.userPanel.TabIndex = 35;
            this.userPanel.Visible = false;
            // 
            // txtWeiboPassword
            // 
            this.txtWeiboPassword.Location = new System.Drawing.Point(98, 57);
            this.txtWeiboPassword.Name = "txtWeiboPassword";
            this.txtWeiboPassword.Size = new System.Drawing.Size(167, 21);
            this.txtWeiboPassword.TabIndex = 7;
            this.txtWeiboPassword.UseSystemPasswordChar = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 27);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 14);
            this.label9.TabIndex = 4;
            this.label9.Text = "新浪微博账号*";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(86, 14);
            this.label10.TabIndex = 5;
            this.label10.Text = "新浪微博密码*";
            // 
            // txtWeiboUserName
            // 
            this.txtWeiboUserName.Location = new System.Drawing.Point(98, 24);
            this.txtWeiboUserName.Name = "txtWeiboUserName";
            this.txtWeiboUserName.Size = new System.Drawing.Size(167, 21);
            this.txtWeiboUserName.TabIndex = 6;
            // 
            // OperationDescptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userPanel);
            this.Controls.Add(this.linklbl);
            this.Controls.Add(this.lblSinaBlogMsg6);
            this.Controls.Add(this.lblSinaBlogMsg5);
            this.Controls.Add(this.lblSinaBlogMsg4);
            this.Controls.Add(this.lblSinaBlogMsg3);
            this.Controls.Add(this.lblSinaBlogMsg2);
            this.Controls.Add(this.lblSinaBlogMsg1);
            this.Controls.Add(this.lblAntiMsg3);
            this.Controls.Add(this.lblAntiMsg2);
            this.Controls.Add(this.lblAntiMsg1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMsg2);
            this.Controls.Add(this.lblMsg1);
            this.Name = "OperationDescptionView";
            this.Size = new System.Drawing.Size(672, 543);
            this.userPanel.ResumeLayout(false);
            this.userPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblMsg1;
        private DevExpress.XtraEditors.LabelControl lblMsg2;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.LabelControl lblAntiMsg1;
        private DevExpress.XtraEditors.LabelControl lblAntiMsg2;
        private DevExpress.XtraEditors.LabelControl lblAntiMsg3;
        private DevExpress.XtraEditors.LabelControl lblSinaBlogMsg1;
        private DevExpress.XtraEditors.LabelControl lblSinaBlogMsg2;
        private DevExpress.XtraEditors.LabelControl lblSinaBlogMsg3;
        private DevExpress.XtraEditors.LabelControl lblSinaBlogMsg4;
        private DevExpress.XtraEditors.LabelControl lblSinaBlogMsg5;
        private DevExpress.XtraEditors.LabelControl lblSinaBlogMsg6;
        private System.Windows.Forms.LinkLabel linklbl;
        private System.Windows.Forms.Panel userPanel;
        private System.Windows.Forms.TextBox txtWeiboPassword;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtWeiboUserName;
    }
}
