namespace jalrero.RepeatItem.View
{
    partial class EditProductCode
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
            this.btnCancel = new DevExpress.XtraEditors.BaseButton();
            this.btnSubmitNewCode = new DevExpress.XtraEditors.BaseButton();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtNewCode = new DevExpress.XtraEditors.MemoEdit();
            this.txtOldCode = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(416, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 27);
            this.btnCancel.TabIndex = 59;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSubmitNewCode
            // 
            this.btnSubmitNewCode.Location = new System.Drawing.Point(307, 245);
            this.btnSubmitNewCode.Name = "btnSubmitNewCode";
            this.btnSubmitNewCode.Size = new System.Drawing.Size(88, 27);
            this.btnSubmitNewCode.TabIndex = 58;
            this.btnSubmitNewCode.Text = "提交新编码";
            this.btnSubmitNewCode.Click += new System.EventHandler(this.btnSubmitNewCode_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lblMessage.Appearance.Options.UseForeColor = true;
            this.lblMessage.Location = new System.Drawing.Point(62, 211);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(208, 14);
            this.lblMessage.TabIndex = 57;
            this.lblMessage.Text = "已输入0个字符，还剩100个字符可输入";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(367, 111);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(69, 14);
            this.labelControl3.TabIndex = 55;
            this.labelControl3.Text = "限100个字符";
            // 
            // txtNewCode
            // 
            this.txtNewCode.Location = new System.Drawing.Point(62, 108);
            this.txtNewCode.Name = "txtNewCode";
            this.txtNewCode.Properties.MaxLength = 100;
            this.txtNewCode.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtNewCode.Size = new System.Drawing.Size(299, 96);
            this.txtNewCode.TabIndex = 54;
            this.txtNewCode.TextChanged += new System.EventHandler(this.txtNewCode_TextChanged);
            // 
            // txtOldCode
            // 
            this.txtOldCode.Location = new System.Drawing.Point(62, 6);
            this.txtOldCode.Name = "txtOldCode";
            this.txtOldCode.Properties.ReadOnly = true;
            this.txtOldCode.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtOldCode.Size = new System.Drawing.Size(299, 96);
            this.txtOldCode.TabIndex = 53;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 135);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 52;
            this.labelControl2.Text = "新编码：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 34);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 51;
            this.labelControl1.Text = "原编码：";
            // 
            // EditProductCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 282);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmitNewCode);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtNewCode);
            this.Controls.Add(this.txtOldCode);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditProductCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改商品编码";
            ((System.ComponentModel.ISupportInitialize)(this.txtNewCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldCode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.BaseButton btnCancel;
        private DevExpress.XtraEditors.BaseButton btnSubmitNewCode;
        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.MemoEdit txtNewCode;
        private DevExpress.XtraEditors.MemoEdit txtOldCode;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
