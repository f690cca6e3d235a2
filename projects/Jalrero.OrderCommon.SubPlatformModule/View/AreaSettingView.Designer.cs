namespace Jalrero.OrderCommon.SubPlatformModule.View
{
    partial class AreaSettingView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.ucAreaSetting = new Jalrero.OrderCommon.SubPlatformModule.View.CustomizeControl.AreaSettingControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbFare = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbInsertPrice = new System.Windows.Forms.Label();
            this.txtInsertPrice = new System.Windows.Forms.TextBox();
            this.lbInsertNum = new System.Windows.Forms.Label();
            this.txtInsertNum = new System.Windows.Forms.TextBox();
            this.lbBasePrice = new System.Windows.Forms.Label();
            this.txtBasePrice = new System.Windows.Forms.TextBox();
            this.lbBaseNum = new System.Windows.Forms.Label();
            this.txtBaseNum = new System.Windows.Forms.TextBox();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            this.gbFare.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucAreaSetting
            // 
            this.ucAreaSetting.BackColor = System.Drawing.SystemColors.Window;
            this.ucAreaSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucAreaSetting.Location = new System.Drawing.Point(0, 0);
            this.ucAreaSetting.Name = "ucAreaSetting";
            this.ucAreaSetting.Size = new System.Drawing.Size(603, 303);
            this.ucAreaSetting.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.gbFare);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 303);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(603, 102);
            this.panel1.TabIndex = 2;
            // 
            // gbFare
            // 
            this.gbFare.BackColor = System.Drawing.Color.White;
            this.gbFare.Controls.Add(this.label3);
            this.gbFare.Controls.Add(this.lbInsertPrice);
            this.gbFare.Controls.Add(this.txtInsertPrice);
            this.gbFare.Controls.Add(this.lbInsertNum);
            this.gbFare.Controls.Add(this.txtInsertNum);
            this.gbFare.Controls.Add(this.lbBasePrice);
            this.gbFare.Controls.Add(this.txtBasePrice);
            this.gbFare.Controls.Add(this.lbBaseNum);
            this.gbFare.Controls.Add(this.txtBaseNum);
            this.gbFare.Location = new System.Drawing.Point(12, 6);
            this.gbFare.Name = "gbFare";
            this.gbFare.Size = new System.Drawing.Size(579, 57);
            this.gbFare.TabIndex = 57;
            this.gbFare.TabStop = false;
            this.gbFare.Text = "运费";
            this.gbFare.Paint += new System.Windows.Forms.PaintEventHandler(this.gbFare_Paint);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(177, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 14);
            this.label3.TabIndex = 64;
            this.label3.Text = "每加";
            // 
            // lbInsertPrice
            // 
            this.lbInsertPrice.AutoSize = true;
            this.lbInsertPrice.Location = new System.Drawing.Point(341, 24);
            this.lbInsertPrice.Name = "lbInsertPrice";
            this.lbInsertPrice.Size = new System.Drawing.Size(19, 14);
            this.lbInsertPrice.TabIndex = 63;
            this.lbInsertPrice.Text = "元";
            // 
            // txtInsertPrice
            // 
            this.txtInsertPrice.Location = new System.Drawing.Point(290, 21);
            this.txtInsertPrice.Name = "txtInsertPrice";
            this.txtInsertPrice.Size = new System.Drawing.Size(45, 21);
            this.txtInsertPrice.TabIndex = 62;
            // 
            // lbInsertNum
            // 
            this.lbInsertNum.AutoSize = true;
            this.lbInsertNum.Location = new System.Drawing.Point(265, 24);
            this.lbInsertNum.Name = "lbInsertNum";
            this.lbInsertNum.Size = new System.Drawing.Size(19, 14);
            this.lbInsertNum.TabIndex = 61;
            this.lbInsertNum.Text = "件";
            // 
            // txtInsertNum
            // 
            this.txtInsertNum.Location = new System.Drawing.Point(214, 21);
            this.txtInsertNum.Name = "txtInsertNum";
            this.txtInsertNum.Size = new System.Drawing.Size(45, 21);
            this.txtInsertNum.TabIndex = 60;
            // 
            // lbBasePrice
            // 
            this.lbBasePrice.AutoSize = true;
            this.lbBasePrice.Location = new System.Drawing.Point(142, 24);
            this.lbBasePrice.Name = "lbBasePrice";
            this.lbBasePrice.Size = new System.Drawing.Size(19, 14);
            this.lbBasePrice.TabIndex = 59;
            this.lbBasePrice.Text = "元";
            // 
            // txtBasePrice
            // 
            this.txtBasePrice.Location = new System.Drawing.Point(91, 21);
            this.txtBasePrice.Name = "txtBasePrice";
            this.txtBasePrice.Size = new System.Drawing.Size(45, 21);
            this.txtBasePrice.TabIndex = 58;
            // 
            // lbBaseNum
            // 
            this.lbBaseNum.AutoSize = true;
            this.lbBaseNum.Location = new System.Drawing.Point(66, 24);
            this.lbBaseNum.Name = "lbBaseNum";
            this.lbBaseNum.Size = new System.Drawing.Size(19, 14);
            this.lbBaseNum.TabIndex = 57;
            this.lbBaseNum.Text = "件";
            // 
            // txtBaseNum
            // 
            this.txtBaseNum.Location = new System.Drawing.Point(15, 21);
            this.txtBaseNum.Name = "txtBaseNum";
            this.txtBaseNum.Size = new System.Drawing.Size(45, 21);
            this.txtBaseNum.TabIndex = 56;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(435, 69);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(74, 25);
            this.btnOk.TabIndex = 55;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(515, 69);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 25);
            this.btnCancel.TabIndex = 58;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AreaSettingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 405);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucAreaSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaSettingView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "地区设置";
            this.panel1.ResumeLayout(false);
            this.gbFare.ResumeLayout(false);
            this.gbFare.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public IPresenter.IExpressReconciliationPresenter Present { get; set; }
        public string _unit = string.Empty;
        public string _fare = string.Empty;
        public string _provinceId = string.Empty;
        public string _provinceName = string.Empty;
        public string _reconciliationId = string.Empty;
        public string _settingMethodByArea = string.Empty;
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> _dicArea = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();//地区保存用的
        public System.Collections.Generic.IList<Renrafen.CommonUtil.Bean> _provinceList = new System.Collections.Generic.List<Renrafen.CommonUtil.Bean>();
        public int _sysId;

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private System.Windows.Forms.TextBox txtBaseNum;
        private System.Windows.Forms.GroupBox gbFare;
        private System.Windows.Forms.Label lbBaseNum;
        private System.Windows.Forms.Label lbBasePrice;
        private System.Windows.Forms.TextBox txtBasePrice;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbInsertPrice;
        private System.Windows.Forms.TextBox txtInsertPrice;
        private System.Windows.Forms.Label lbInsertNum;
        private System.Windows.Forms.TextBox txtInsertNum;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private CustomizeControl.AreaSettingControl ucAreaSetting;
    }
}
