namespace Renrafen.Tool.ComModule.UploadItemStep.View
{
    partial class ItemRepeatedCheckBarView
    {
        private System.ComponentModel.IContainer components = null;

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
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.btnCancle = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.renrafenProgressBar.Location = new System.Drawing.Point(3, 11);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(548, 74);
            this.renrafenProgressBar.TabIndex = 7;
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancle.Location = new System.Drawing.Point(553, 35);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(96, 24);
            this.btnCancle.TabIndex = 6;
            this.btnCancle.Text = "放弃检测";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // ItemRepeatedCheckBarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnCancle);
            this.Name = "ItemRepeatedCheckBarView";
            this.Size = new System.Drawing.Size(661, 97);
            this.SizeChanged += new System.EventHandler(this.ItemRepeatedCheckBarView_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private System.Windows.Forms.Button btnCancle;
    }
}
