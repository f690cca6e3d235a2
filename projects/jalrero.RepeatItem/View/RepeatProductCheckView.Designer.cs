namespace jalrero.RepeatItem.View
{
    partial class RepeatProductCheckView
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancelCheck = new DevExpress.XtraEditors.BaseButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.SuspendLayout();
            // 
            // btnCancelCheck
            // 
            this.btnCancelCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelCheck.Location = new System.Drawing.Point(708, 96);
            this.btnCancelCheck.Name = "btnCancelCheck";
            this.btnCancelCheck.Size = new System.Drawing.Size(96, 23);
            this.btnCancelCheck.TabIndex = 8;
            this.btnCancelCheck.Text = "取消检测";
            this.btnCancelCheck.Click += new System.EventHandler(this.btnCancelCheck_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(0, 72);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(692, 74);
            this.renrafenProgressBar.TabIndex = 7;
            // 
            // RepeatProductCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancelCheck);
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "RepeatProductCheckView";
            this.Size = new System.Drawing.Size(811, 226);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.BaseButton btnCancelCheck;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;

    }
}
