namespace jalrero.OrderCRM.View
{
    partial class MemberGroupPositionInfoView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTradeCount;
        private System.Windows.Forms.Label lblTradeAccount;
        private System.Windows.Forms.Label lbltime;
        private System.Windows.Forms.Label lblgrade;
         private DevExpress.XtraEditors.SimpleButton btnExit;
         private System.Windows.Forms.Label lblGroupName;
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTradeCount = new System.Windows.Forms.Label();
            this.lblTradeAccount = new System.Windows.Forms.Label();
            this.lbltime = new System.Windows.Forms.Label();
            this.lblgrade = new System.Windows.Forms.Label();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTradeCount
            // 
            this.lblTradeCount.AutoSize = true;
            this.lblTradeCount.Location = new System.Drawing.Point(41, 56);
            this.lblTradeCount.Name = "lblTradeCount";
            this.lblTradeCount.Size = new System.Drawing.Size(38, 14);
            this.lblTradeCount.TabIndex = 0;
            this.lblTradeCount.Text = "label1";
            // 
            // lblTradeAccount
            // 
            this.lblTradeAccount.AutoSize = true;
            this.lblTradeAccount.Location = new System.Drawing.Point(201, 56);
            this.lblTradeAccount.Name = "lblTradeAccount";
            this.lblTradeAccount.Size = new System.Drawing.Size(38, 14);
            this.lblTradeAccount.TabIndex = 1;
            this.lblTradeAccount.Text = "label2";
            // 
            // lbltime
            // 
            this.lbltime.AutoSize = true;
            this.lbltime.Location = new System.Drawing.Point(41, 91);
            this.lbltime.Name = "lbltime";
            this.lbltime.Size = new System.Drawing.Size(38, 14);
            this.lbltime.TabIndex = 2;
            this.lbltime.Text = "label3";
            // 
            // lblgrade
            // 
            this.lblgrade.AutoSize = true;
            this.lblgrade.Location = new System.Drawing.Point(201, 22);
            this.lblgrade.Name = "lblgrade";
            this.lblgrade.Size = new System.Drawing.Size(38, 14);
            this.lblgrade.TabIndex = 3;
            this.lblgrade.Text = "label4";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(178, 121);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "关闭";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Location = new System.Drawing.Point(41, 22);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(38, 14);
            this.lblGroupName.TabIndex = 5;
            this.lblGroupName.Text = "label4";
            // 
            // MemberGroupPositionInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 156);
            this.Controls.Add(this.lblGroupName);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblgrade);
            this.Controls.Add(this.lbltime);
            this.Controls.Add(this.lblTradeAccount);
            this.Controls.Add(this.lblTradeCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MemberGroupPositionInfoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动分组条件";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
