using System;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.View
{
    partial class OPLBTypeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnToSee;
        private DevExpress.XtraEditors.SimpleButton GotoURL;
        private System.Windows.Forms.RadioButton RB_Notpdddzmd;
        private System.Windows.Forms.RadioButton RB_third;
        private System.Windows.Forms.RadioButton RB_Manual;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox rtxTips;
        public int decrypt_report_type;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnToSee = new DevExpress.XtraEditors.SimpleButton();
            this.GotoURL = new DevExpress.XtraEditors.SimpleButton();
            this.RB_Notpdddzmd = new System.Windows.Forms.RadioButton();
            this.RB_third = new System.Windows.Forms.RadioButton();
            this.RB_Manual = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rtxTips = new System.Windows.Forms.RichTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnToSee
            // 
            this.btnToSee.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnToSee.Location = new System.Drawing.Point(510, 266);
            this.btnToSee.Name = "btnToSee";
            this.btnToSee.Size = new System.Drawing.Size(72, 22);
            this.btnToSee.TabIndex = 92;
            this.btnToSee.Text = "继续查看";
            this.btnToSee.Visible = false;
            this.btnToSee.Click += new System.EventHandler(this.btnToSee_Click);
            // 
            // GotoURL
            // 
            this.GotoURL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.GotoURL.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.GotoURL.Appearance.Options.UseForeColor = true;
            this.GotoURL.Location = new System.Drawing.Point(374, 266);
            this.GotoURL.Name = "GotoURL";
            this.GotoURL.Size = new System.Drawing.Size(120, 22);
            this.GotoURL.TabIndex = 93;
            this.GotoURL.Text = "去使用电子面单";
            this.GotoURL.Visible = false;
            this.GotoURL.Click += new System.EventHandler(this.GotoURL_Click);
            // 
            // RB_Notpdddzmd
            // 
            this.RB_Notpdddzmd.AutoSize = true;
            this.RB_Notpdddzmd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Notpdddzmd.Location = new System.Drawing.Point(51, 23);
            this.RB_Notpdddzmd.Name = "RB_Notpdddzmd";
            this.RB_Notpdddzmd.Size = new System.Drawing.Size(145, 18);
            this.RB_Notpdddzmd.TabIndex = 94;
            this.RB_Notpdddzmd.Text = "使用非拼电子面单发货";
            this.RB_Notpdddzmd.UseVisualStyleBackColor = true;
            this.RB_Notpdddzmd.CheckedChanged += new System.EventHandler(this.RB_Notpdddzmd_CheckedChanged);
            // 
            // RB_third
            // 
            this.RB_third.AutoSize = true;
            this.RB_third.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_third.Location = new System.Drawing.Point(229, 23);
            this.RB_third.Name = "RB_third";
            this.RB_third.Size = new System.Drawing.Size(109, 18);
            this.RB_third.TabIndex = 95;
            this.RB_third.Text = "需要第三方代发";
            this.RB_third.UseVisualStyleBackColor = true;
            this.RB_third.CheckedChanged += new System.EventHandler(this.RB_third_CheckedChanged);
            // 
            // RB_Manual
            // 
            this.RB_Manual.AutoSize = true;
            this.RB_Manual.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Manual.Location = new System.Drawing.Point(371, 23);
            this.RB_Manual.Name = "RB_Manual";
            this.RB_Manual.Size = new System.Drawing.Size(121, 18);
            this.RB_Manual.TabIndex = 96;
            this.RB_Manual.Text = "需要线下手动发货";
            this.RB_Manual.UseVisualStyleBackColor = true;
            this.RB_Manual.CheckedChanged += new System.EventHandler(this.RB_Manual_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(523, 17);
            this.label1.TabIndex = 97;
            this.label1.Text = "如需查看真实手机号，请如实根据实际情况选择查看用途。如与实际情况不符将会影响后续查看!";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RB_Notpdddzmd);
            this.groupBox1.Controls.Add(this.RB_third);
            this.groupBox1.Controls.Add(this.RB_Manual);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 54);
            this.groupBox1.TabIndex = 98;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "请选择查看用途";
            // 
            // rtxTips
            // 
            this.rtxTips.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.rtxTips.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxTips.Location = new System.Drawing.Point(13, 118);
            this.rtxTips.Name = "rtxTips";
            this.rtxTips.ReadOnly = true;
            this.rtxTips.Size = new System.Drawing.Size(569, 129);
            this.rtxTips.TabIndex = 99;
            this.rtxTips.Text = "";
            this.rtxTips.WordWrap = false;
            // 
            // OPLBTypeView
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 302);
            this.Controls.Add(this.rtxTips);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GotoURL);
            this.Controls.Add(this.btnToSee);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OPLBTypeView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看真实手机号码";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public OPLBTypeView()
        {
            InitializeComponent();
            this.rtxTips.BackColor = this.BackColor;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 使用非拼电子面单发货
        /// </summary>

        private void RB_Notpdddzmd_CheckedChanged(object sender, EventArgs e)
        {
            this.rtxTips.Text = "推荐使用【拼多多-电子面单】 \r\n专项权益:\r\n1.防恶意退款\r\n2.活动报名优先审批\r\n3.虚假发货流量免罚\r\n4.获得额外提现次数";
            this.GotoURL.Text = "去使用电子面单";
            this.rtxTips.Font = new System.Drawing.Font("Tahoma", 12);
            this.GotoURL.Visible = true;
            this.btnToSee.Visible = true;
            decrypt_report_type = 1;
        }
        /// <summary>
        /// 需要第三方代发
        /// </summary>
        
        private void RB_third_CheckedChanged(object sender, EventArgs e)
        {
            this.rtxTips.Text = "推荐使用【拼多多-代发管理】 \r\n专项权益:\r\n1.发货效率大幅提升\r\n2.信息同步减少资损\r\n3.电子面单特权加护\r\n4.厂家代发商家的必备工具";
            this.rtxTips.Font = new System.Drawing.Font("Tahoma", 12);
            this.GotoURL.Text = "去使用代发工具";
            this.GotoURL.Visible = true;
            this.btnToSee.Visible = true;
            decrypt_report_type = 2;
        }
        /// <summary>
        /// 需要线下手动发货
        /// </summary>
      
        private void RB_Manual_CheckedChanged(object sender, EventArgs e)
        {
            this.rtxTips.Text = "推荐使用【拼多多-在线下单】\r\n专项权益:\r\n1.一键呼叫快递员上门寄件\r\n2.免开通电子面单账户、无需购买打印机\r\n3.及时揽收，发货无忧\r\n4.快递自由选择，按线路、单量报价";
            this.rtxTips.Font = new System.Drawing.Font("Tahoma", 12);
            this.GotoURL.Text = "去一键呼叫小件员";
            this.GotoURL.Visible = true;
            this.btnToSee.Visible = true;
            decrypt_report_type = 3;
        }

        private void btnToSee_Click(object sender, EventArgs e)
        {
            if (decrypt_report_type <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选择查看用途!", "提示");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void GotoURL_Click(object sender, EventArgs e)
        {
            string url = "";
            if (this.decrypt_report_type == 1)
            {
                url = "https://fuwu.pinduoduo.com/redirect/columbine/isv/decrypt/report?type=0&clientId=YOUR_CLIENT_ID_1"; 
            }
            else if (this.decrypt_report_type == 2)
            {
                url = "https://fuwu.pinduoduo.com/redirect/columbine/isv/decrypt/report?type=1&clientId=YOUR_CLIENT_ID_2";
            }
            else if (this.decrypt_report_type == 3)
            {
                url = "https://fuwu.pinduoduo.com/redirect/columbine/isv/decrypt/report?type=2&clientId=YOUR_CLIENT_ID_1";
            }
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        /// <summary>
        /// 拦截关闭
        /// </summary>
        /// <param name="msg"></param>
        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            const int WM_SYSCOMMAND = 0x112;
            const int SC_CLOSE = 0xF060;
            if (msg.Msg == WM_SYSCOMMAND && (int)msg.WParam == SC_CLOSE)
            {
                decrypt_report_type = -1; 
            }
            base.WndProc(ref msg);
        }
    }
}
