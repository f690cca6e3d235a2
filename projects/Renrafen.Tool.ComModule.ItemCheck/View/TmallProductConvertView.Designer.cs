namespace Renrafen.Tool.ComModule.ItemCheck.View
{
    partial class TmallProductConvertView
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
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.btnCancel = new DevExpress.XtraEditors.BaseButton();
            this.SuspendLayout();
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(3, 25);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(627, 79);
            this.renrafenProgressBar.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(636, 49);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 21);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "停止转换";
            this.btnCancel.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // TmallProductConvertView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "TmallProductConvertView";
            this.Size = new System.Drawing.Size(733, 107);
            this.ResumeLayout(false);

        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.BaseButton btnCancel;
    }
}
