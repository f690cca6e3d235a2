namespace Renrafen.Tool.ComModule.Upload.View
{
    partial class ProgressBarView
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
            this.SuspendLayout();
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.renrafenProgressBar.Location = new System.Drawing.Point(0, 213);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(950, 95);
            this.renrafenProgressBar.TabIndex = 0;
            // 
            // ProgressBarView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "ProgressBarView";
            this.Size = new System.Drawing.Size(950, 535);
            this.ResumeLayout(false);

        }
        #endregion

        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
    }
}
