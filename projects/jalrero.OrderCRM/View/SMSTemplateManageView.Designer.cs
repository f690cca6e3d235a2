namespace jalrero.OrderCRM.View
{
    partial class SMSTemplateManageView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabSMS;
        private System.Windows.Forms.TabPage tabFHpage;
        private System.Windows.Forms.TabPage tabHPpage;
        private System.Windows.Forms.TabPage tabCFpage;
        private System.Windows.Forms.TabPage tabYCpage;
        private System.Windows.Forms.TabPage tabXdpage;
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
            this.tabSMS = new System.Windows.Forms.TabControl();
            this.tabFHpage = new System.Windows.Forms.TabPage();
            this.tabHPpage = new System.Windows.Forms.TabPage();
            this.tabCFpage = new System.Windows.Forms.TabPage();
            this.tabYCpage = new System.Windows.Forms.TabPage();
            this.tabXdpage = new System.Windows.Forms.TabPage();
            this.tabSMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSMS
            // 
            this.tabSMS.Controls.Add(this.tabXdpage);
            this.tabSMS.Controls.Add(this.tabFHpage);
            this.tabSMS.Controls.Add(this.tabHPpage);
            this.tabSMS.Controls.Add(this.tabCFpage);
            this.tabSMS.Controls.Add(this.tabYCpage);
            this.tabSMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSMS.ItemSize = new System.Drawing.Size(100, 25);
            this.tabSMS.Location = new System.Drawing.Point(0, 0);
            this.tabSMS.Name = "tabSMS";
            this.tabSMS.SelectedIndex = 0;
            this.tabSMS.Size = new System.Drawing.Size(813, 449);
            this.tabSMS.TabIndex = 0;
            this.tabSMS.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabSMS_Selecting);
            // 
            // tabFHpage
            // 
            this.tabFHpage.Location = new System.Drawing.Point(4, 29);
            this.tabFHpage.Name = "tabFHpage";
            this.tabFHpage.Padding = new System.Windows.Forms.Padding(3);
            this.tabFHpage.Size = new System.Drawing.Size(805, 416);
            this.tabFHpage.TabIndex = 1;
            this.tabFHpage.Text = "发货短信";
            this.tabFHpage.UseVisualStyleBackColor = true;
            // 
            // tabHPpage
            // 
            this.tabHPpage.Location = new System.Drawing.Point(4, 29);
            this.tabHPpage.Name = "tabHPpage";
            this.tabHPpage.Padding = new System.Windows.Forms.Padding(3);
            this.tabHPpage.Size = new System.Drawing.Size(805, 416);
            this.tabHPpage.TabIndex = 2;
            this.tabHPpage.Text = "好评短信";
            this.tabHPpage.UseVisualStyleBackColor = true;
            // 
            // tabCFpage
            // 
            this.tabCFpage.Location = new System.Drawing.Point(4, 29);
            this.tabCFpage.Name = "tabCFpage";
            this.tabCFpage.Size = new System.Drawing.Size(805, 416);
            this.tabCFpage.TabIndex = 3;
            this.tabCFpage.Text = "催付提醒";
            this.tabCFpage.UseVisualStyleBackColor = true;
            // 
            // tabYCpage
            // 
            this.tabYCpage.Location = new System.Drawing.Point(4, 29);
            this.tabYCpage.Name = "tabYCpage";
            this.tabYCpage.Size = new System.Drawing.Size(805, 416);
            this.tabYCpage.TabIndex = 4;
            this.tabYCpage.Text = "延迟发货提醒";
            this.tabYCpage.UseVisualStyleBackColor = true;
            // 
            // tabXdpage
            // 
            this.tabXdpage.Location = new System.Drawing.Point(4, 29);
            this.tabXdpage.Name = "tabXdpage";
            this.tabXdpage.Padding = new System.Windows.Forms.Padding(3);
            this.tabXdpage.Size = new System.Drawing.Size(805, 416);
            this.tabXdpage.TabIndex = 5;
            this.tabXdpage.Text = "下单提醒";
            this.tabXdpage.UseVisualStyleBackColor = true;
            // 
            // SMSTemplateManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tabSMS);
            this.Name = "SMSTemplateManageView";
            this.Size = new System.Drawing.Size(813, 449);
            this.tabSMS.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
