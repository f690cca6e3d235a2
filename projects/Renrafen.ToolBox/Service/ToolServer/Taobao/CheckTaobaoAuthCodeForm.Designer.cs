namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    partial class CheckTaobaoAuthCodeForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lkLoginSub = new System.Windows.Forms.LinkLabel();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.btnManualGetToken = new DevExpress.XtraEditors.SimpleButton();
            this.lnkManualGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.txtToken = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lkLoginSub);
            this.splitContainer1.Panel2.Controls.Add(this.btnPaste);
            this.splitContainer1.Panel2.Controls.Add(this.btnManualGetToken);
            this.splitContainer1.Panel2.Controls.Add(this.lnkManualGetAuthCodeHelp);
            this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer1.Panel2.Controls.Add(this.btnOk);
            this.splitContainer1.Panel2.Controls.Add(this.txtToken);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Size = new System.Drawing.Size(746, 534);
            this.splitContainer1.SplitterDistance = 417;
            this.splitContainer1.TabIndex = 0;
            // 
            // lkLoginSub
            // 
            this.lkLoginSub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkLoginSub.AutoSize = true;
            this.lkLoginSub.Location = new System.Drawing.Point(368, 76);
            this.lkLoginSub.Name = "lkLoginSub";
            this.lkLoginSub.Size = new System.Drawing.Size(127, 14);
            this.lkLoginSub.TabIndex = 16;
            this.lkLoginSub.TabStop = true;
            this.lkLoginSub.Text = "子帐号如何登录授权？";
            this.lkLoginSub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkLoginSub_LinkClicked);
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(12, 69);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(147, 23);
            this.btnPaste.TabIndex = 15;
            this.btnPaste.Text = "从剪切板粘贴";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // btnManualGetToken
            // 
            this.btnManualGetToken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManualGetToken.Location = new System.Drawing.Point(500, 3);
            this.btnManualGetToken.Name = "btnManualGetToken";
            this.btnManualGetToken.Size = new System.Drawing.Size(108, 23);
            this.btnManualGetToken.TabIndex = 14;
            this.btnManualGetToken.Text = "手动获取授权码";
            this.btnManualGetToken.Click += new System.EventHandler(this.btnManualGetToken_Click);
            // 
            // lnkManualGetAuthCodeHelp
            // 
            this.lnkManualGetAuthCodeHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkManualGetAuthCodeHelp.AutoSize = true;
            this.lnkManualGetAuthCodeHelp.Location = new System.Drawing.Point(614, 8);
            this.lnkManualGetAuthCodeHelp.Name = "lnkManualGetAuthCodeHelp";
            this.lnkManualGetAuthCodeHelp.Size = new System.Drawing.Size(127, 14);
            this.lnkManualGetAuthCodeHelp.TabIndex = 13;
            this.lnkManualGetAuthCodeHelp.TabStop = true;
            this.lnkManualGetAuthCodeHelp.Text = "如何手动获取授权码？";
            this.lnkManualGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkManualGetAuthCodeHelp_LinkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(618, 69);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(504, 69);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(108, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtToken
            // 
            this.txtToken.Location = new System.Drawing.Point(12, 32);
            this.txtToken.Multiline = true;
            this.txtToken.Name = "txtToken";
            this.txtToken.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtToken.Size = new System.Drawing.Size(724, 31);
            this.txtToken.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(7, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(382, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请登录淘宝店，并完成授权。授权后，单击左下方的【确定】按钮";
            // 
            // CheckTaobaoAuthCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 534);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckTaobaoAuthCodeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "请登录淘宝店，并完成授权。授权后，单击左下方的【确定】按钮";
            this.Load += new System.EventHandler(this.CheckTokenForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckTokenForm_FormClosing);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtToken;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnManualGetToken;
        private System.Windows.Forms.LinkLabel lnkManualGetAuthCodeHelp;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        private System.Windows.Forms.LinkLabel lkLoginSub;
    }
}
