namespace jalrero.RepeatItem.View
{
    partial class EditProductName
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtOldName = new DevExpress.XtraEditors.MemoEdit();
            this.txtNewName = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.btnSubmitNewName = new DevExpress.XtraEditors.BaseButton();
            this.btnCancel = new DevExpress.XtraEditors.BaseButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "原名称：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 141);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "新名称：";
            // 
            // txtOldName
            // 
            this.txtOldName.Location = new System.Drawing.Point(66, 12);
            this.txtOldName.Name = "txtOldName";
            this.txtOldName.Properties.ReadOnly = true;
            this.txtOldName.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtOldName.Size = new System.Drawing.Size(299, 96);
            this.txtOldName.TabIndex = 2;
            // 
            // txtNewName
            // 
            this.txtNewName.Location = new System.Drawing.Point(66, 114);
            this.txtNewName.Name = "txtNewName";
            this.txtNewName.Properties.MaxLength = 60;
            this.txtNewName.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtNewName.Size = new System.Drawing.Size(299, 96);
            this.txtNewName.TabIndex = 3;
            this.txtNewName.TextChanged += new System.EventHandler(this.txtNewName_TextChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(371, 117);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(124, 14);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "限30个汉字或60个字符";
            // 
            // lblMessage
            // 
            this.lblMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lblMessage.Appearance.Options.UseForeColor = true;
            this.lblMessage.Location = new System.Drawing.Point(66, 217);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(201, 14);
            this.lblMessage.TabIndex = 48;
            this.lblMessage.Text = "已输入0个字符，还剩60个字符可输入";
            // 
            // btnSubmitNewName
            // 
            this.btnSubmitNewName.Location = new System.Drawing.Point(324, 251);
            this.btnSubmitNewName.Name = "btnSubmitNewName";
            this.btnSubmitNewName.Size = new System.Drawing.Size(90, 27);
            this.btnSubmitNewName.TabIndex = 49;
            this.btnSubmitNewName.Text = "提交新名称";
            this.btnSubmitNewName.Click += new System.EventHandler(this.btnSubmitNewName_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(420, 251);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 27);
            this.btnCancel.TabIndex = 50;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // EditProductName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 292);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmitNewName);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtNewName);
            this.Controls.Add(this.txtOldName);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditProductName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改商品名称";
            ((System.ComponentModel.ISupportInitialize)(this.txtOldName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.MemoEdit txtOldName;
        private DevExpress.XtraEditors.MemoEdit txtNewName;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraEditors.BaseButton btnSubmitNewName;
        private DevExpress.XtraEditors.BaseButton btnCancel;
    }
}
