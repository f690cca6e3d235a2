namespace Renrafen.Tool.ComModule.RefreshItemList.View
{
    partial class RefreshItemListView
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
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
            this.btnCancelUpdate = new DevExpress.XtraEditors.BaseButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.SuspendLayout();
            // 
            // btnCancelUpdate
            // 
            this.btnCancelUpdate.Location = new System.Drawing.Point(708, 96);
            this.btnCancelUpdate.Name = "btnCancelUpdate";
            this.btnCancelUpdate.Size = new System.Drawing.Size(96, 23);
            this.btnCancelUpdate.TabIndex = 6;
            this.btnCancelUpdate.Text = "取消刷新";
            this.btnCancelUpdate.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar.Location = new System.Drawing.Point(0, 72);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(706, 74);
            this.renrafenProgressBar.TabIndex = 5;
            this.renrafenProgressBar.SizeChanged += new System.EventHandler(this.renrafenProgressBar_SizeChanged);
            // 
            // RefreshItemListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancelUpdate);
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "RefreshItemListView";
            this.Size = new System.Drawing.Size(811, 226);
            this.SizeChanged += new System.EventHandler(this.RefreshItemListView_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.BaseButton btnCancelUpdate;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
    }
}
