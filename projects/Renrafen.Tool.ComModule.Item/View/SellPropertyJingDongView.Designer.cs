namespace Renrafen.Tool.ComModule.Item.View
{
    partial class SellPropertyJingDongView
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
            this.flpSellPro = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flpSellPro
            // 
            this.flpSellPro.AutoScroll = true;
            this.flpSellPro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSellPro.Location = new System.Drawing.Point(0, 0);
            this.flpSellPro.Name = "flpSellPro";
            this.flpSellPro.Size = new System.Drawing.Size(731, 465);
            this.flpSellPro.TabIndex = 0;
            // 
            // SellPropertyJingDongView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flpSellPro);
            this.Name = "SellPropertyJingDongView";
            this.Size = new System.Drawing.Size(731, 465);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpSellPro;
    }
}
