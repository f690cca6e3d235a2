namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    partial class ConfirmRestoreNameView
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
            this.lblSinaBlogMsg1 = new DevExpress.XtraEditors.LabelControl();
            this.lblAntiMsg1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSinaBlogMsg1
            // 
            this.lblSinaBlogMsg1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblSinaBlogMsg1.Appearance.Options.UseForeColor = true;
            this.lblSinaBlogMsg1.Location = new System.Drawing.Point(24, 17);
            this.lblSinaBlogMsg1.Name = "lblSinaBlogMsg1";
            this.lblSinaBlogMsg1.Size = new System.Drawing.Size(408, 14);
            this.lblSinaBlogMsg1.TabIndex = 30;
            this.lblSinaBlogMsg1.Text = "本功能可以对您所选择的商品名称进行还原（注：商品名称将回到最初状态）";
            // 
            // lblAntiMsg1
            // 
            this.lblAntiMsg1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblAntiMsg1.Appearance.Options.UseForeColor = true;
            this.lblAntiMsg1.Location = new System.Drawing.Point(24, 82);
            this.lblAntiMsg1.Name = "lblAntiMsg1";
            this.lblAntiMsg1.Size = new System.Drawing.Size(144, 14);
            this.lblAntiMsg1.TabIndex = 29;
            this.lblAntiMsg1.Text = "您确定要还原商品名称嘛？";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(555, 490);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 34);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(457, 490);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 34);
            this.btnOK.TabIndex = 31;
            this.btnOK.Text = "确定还原";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblAntiMsg1);
            this.panel1.Controls.Add(this.lblSinaBlogMsg1);
            this.panel1.Location = new System.Drawing.Point(107, 125);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(463, 143);
            this.panel1.TabIndex = 33;
            // 
            // ConfirmRestoreNameView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "ConfirmRestoreNameView";
            this.Size = new System.Drawing.Size(672, 543);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblSinaBlogMsg1;
        private DevExpress.XtraEditors.LabelControl lblAntiMsg1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Panel panel1;
    }
}
