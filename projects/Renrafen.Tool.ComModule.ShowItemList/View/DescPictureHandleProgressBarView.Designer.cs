namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    partial class DescPictureHandleProgressBarView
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
            this.btnCancelDownload = new DevExpress.XtraEditors.BaseButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.SuspendLayout();
            // 
            // btnCancelDownload
            // 
            this.btnCancelDownload.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancelDownload.Location = new System.Drawing.Point(696, 101);
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.Size = new System.Drawing.Size(101, 23);
            this.btnCancelDownload.TabIndex = 7;
            this.btnCancelDownload.Text = "取消";
            this.btnCancelDownload.Click += new System.EventHandler(this.btnCancelDownload_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(1, 76);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(701, 74);
            this.renrafenProgressBar.TabIndex = 6;
            // 
            // DescPictureHandleProgressBarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancelDownload);
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "DescPictureHandleProgressBarView";
            this.Size = new System.Drawing.Size(811, 226);
            this.SizeChanged += new System.EventHandler(this.DescPictureHandleView_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.BaseButton btnCancelDownload;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
    }
}
