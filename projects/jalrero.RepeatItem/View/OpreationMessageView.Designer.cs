namespace jalrero.RepeatItem.View
{
    partial class OpreationMessageView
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
            this.btnReStart = new DevExpress.XtraEditors.SimpleButton();
            this.btnContinue = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblCheckMessage = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // btnReStart
            // 
            this.btnReStart.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnReStart.Location = new System.Drawing.Point(350, 486);
            this.btnReStart.Name = "btnReStart";
            this.btnReStart.Size = new System.Drawing.Size(100, 30);
            this.btnReStart.TabIndex = 16;
            this.btnReStart.Text = "重新开始";
            this.btnReStart.Click += new System.EventHandler(this.btnReStart_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnContinue.Location = new System.Drawing.Point(472, 486);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(100, 30);
            this.btnContinue.TabIndex = 17;
            this.btnContinue.Text = "继续处理";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl1.Location = new System.Drawing.Point(350, 175);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(144, 14);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "继续处理：请单击继续处理";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl2.Location = new System.Drawing.Point(350, 200);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(144, 14);
            this.labelControl2.TabIndex = 19;
            this.labelControl2.Text = "重新检测：请单击重新开始";
            // 
            // lblCheckMessage
            // 
            this.lblCheckMessage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCheckMessage.Location = new System.Drawing.Point(350, 122);
            this.lblCheckMessage.Name = "lblCheckMessage";
            this.lblCheckMessage.Size = new System.Drawing.Size(48, 14);
            this.lblCheckMessage.TabIndex = 20;
            this.lblCheckMessage.Text = "上次检测";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl4.Location = new System.Drawing.Point(350, 141);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(84, 14);
            this.labelControl4.TabIndex = 21;
            this.labelControl4.Text = "是否继续处理？";
            // 
            // OpreationMessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.lblCheckMessage);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnReStart);
            this.Name = "OpreationMessageView";
            this.Size = new System.Drawing.Size(920, 550);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnReStart;
        private DevExpress.XtraEditors.SimpleButton btnContinue;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lblCheckMessage;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
