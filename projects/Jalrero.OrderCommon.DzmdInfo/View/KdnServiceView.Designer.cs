namespace Jalrero.OrderCommon.DzmdInfo.View
{
    partial class KdnServiceView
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
            this.cmbShipCompany = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.ucJD1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucJD();
            this.ucSURE1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSURE();
            this.ucDBKY1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucDBKY();
            this.ucANKY1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucANKY();
            this.ucYDKY1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucYDKY();
            this.ucSFKY1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSFKY();
            this.ucZTKY1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucZTKY();
            this.ucBSKY1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucBSKY();
            this.ucYMDD1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucYMDD();
            this.ucSXJD1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSXJD();
            this.ucSF1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSF();
            this.ucTDHY1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucTDHY();
            this.ucZTO1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucZTO();
            this.ucDEBANGWULIU1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucDEBANGWULIU();
            this.ucZTIEKY1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucZTIEKY();
            this.ucSuTeng1 = new Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSuTeng();
            this.SuspendLayout();
            // 
            // cmbShipCompany
            // 
            this.cmbShipCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipCompany.FormattingEnabled = true;
            this.cmbShipCompany.Location = new System.Drawing.Point(76, 12);
            this.cmbShipCompany.Name = "cmbShipCompany";
            this.cmbShipCompany.Size = new System.Drawing.Size(327, 20);
            this.cmbShipCompany.TabIndex = 27;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 14);
            this.label3.TabIndex = 26;
            this.label3.Text = "快递公司";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(363, 334);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 23);
            this.btnOK.TabIndex = 41;
            this.btnOK.Text = "保存";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(460, 334);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(74, 23);
            this.btnClose.TabIndex = 42;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ucJD1
            // 
            this.ucJD1._cpCode = null;
            this.ucJD1.Location = new System.Drawing.Point(0, 35);
            this.ucJD1.Name = "ucJD1";
            this.ucJD1.Size = new System.Drawing.Size(540, 290);
            this.ucJD1.TabIndex = 132;
            // 
            // ucSURE1
            // 
            this.ucSURE1._cpCode = null;
            this.ucSURE1.Location = new System.Drawing.Point(0, 35);
            this.ucSURE1.Name = "ucSURE1";
            this.ucSURE1.Size = new System.Drawing.Size(540, 290);
            this.ucSURE1.TabIndex = 131;
            // 
            // ucDBKY1
            // 
            this.ucDBKY1._cpCode = null;
            this.ucDBKY1.Location = new System.Drawing.Point(0, 35);
            this.ucDBKY1.Name = "ucDBKY1";
            this.ucDBKY1.Size = new System.Drawing.Size(540, 290);
            this.ucDBKY1.TabIndex = 130;
            // 
            // ucANKY1
            // 
            this.ucANKY1._cpCode = null;
            this.ucANKY1.Location = new System.Drawing.Point(0, 35);
            this.ucANKY1.Name = "ucANKY1";
            this.ucANKY1.Size = new System.Drawing.Size(540, 290);
            this.ucANKY1.TabIndex = 129;
            // 
            // ucYDKY1
            // 
            this.ucYDKY1._cpCode = null;
            this.ucYDKY1.Location = new System.Drawing.Point(0, 35);
            this.ucYDKY1.Name = "ucYDKY1";
            this.ucYDKY1.Size = new System.Drawing.Size(540, 290);
            this.ucYDKY1.TabIndex = 128;
            // 
            // ucSFKY1
            // 
            this.ucSFKY1._cpCode = null;
            this.ucSFKY1.Location = new System.Drawing.Point(0, 35);
            this.ucSFKY1.Name = "ucSFKY1";
            this.ucSFKY1.Size = new System.Drawing.Size(540, 290);
            this.ucSFKY1.TabIndex = 127;
            // 
            // ucZTKY1
            // 
            this.ucZTKY1._cpCode = null;
            this.ucZTKY1.Location = new System.Drawing.Point(0, 35);
            this.ucZTKY1.Name = "ucZTKY1";
            this.ucZTKY1.Size = new System.Drawing.Size(540, 290);
            this.ucZTKY1.TabIndex = 126;
            // 
            // ucBSKY1
            // 
            this.ucBSKY1._cpCode = null;
            this.ucBSKY1.Location = new System.Drawing.Point(0, 35);
            this.ucBSKY1.Name = "ucBSKY1";
            this.ucBSKY1.Size = new System.Drawing.Size(540, 290);
            this.ucBSKY1.TabIndex = 125;
            // 
            // ucYMDD1
            // 
            this.ucYMDD1._cpCode = null;
            this.ucYMDD1.Location = new System.Drawing.Point(0, 35);
            this.ucYMDD1.Name = "ucYMDD1";
            this.ucYMDD1.Size = new System.Drawing.Size(540, 290);
            this.ucYMDD1.TabIndex = 124;
            // 
            // ucSXJD1
            // 
            this.ucSXJD1._cpCode = null;
            this.ucSXJD1.Location = new System.Drawing.Point(0, 35);
            this.ucSXJD1.Name = "ucSXJD1";
            this.ucSXJD1.Size = new System.Drawing.Size(540, 290);
            this.ucSXJD1.TabIndex = 123;
            // 
            // ucSF1
            // 
            this.ucSF1._cpCode = null;
            this.ucSF1.Location = new System.Drawing.Point(0, 35);
            this.ucSF1.Name = "ucSF1";
            this.ucSF1.Size = new System.Drawing.Size(540, 290);
            this.ucSF1.TabIndex = 122;
            // 
            // ucTDHY1
            // 
            this.ucTDHY1._cpCode = null;
            this.ucTDHY1.Location = new System.Drawing.Point(0, 35);
            this.ucTDHY1.Name = "ucTDHY1";
            this.ucTDHY1.Size = new System.Drawing.Size(525, 290);
            this.ucTDHY1.TabIndex = 121;
            // 
            // ucZTO1
            // 
            this.ucZTO1._cpCode = null;
            this.ucZTO1.Location = new System.Drawing.Point(0, 35);
            this.ucZTO1.Name = "ucZTO1";
            this.ucZTO1.Size = new System.Drawing.Size(525, 290);
            this.ucZTO1.TabIndex = 120;
            // 
            // ucDEBANGWULIU1
            // 
            this.ucDEBANGWULIU1._cpCode = null;
            this.ucDEBANGWULIU1.Location = new System.Drawing.Point(0, 35);
            this.ucDEBANGWULIU1.Name = "ucDEBANGWULIU1";
            this.ucDEBANGWULIU1.Size = new System.Drawing.Size(527, 291);
            this.ucDEBANGWULIU1.TabIndex = 119;
            // 
            // ucZTIEKY1
            // 
            this.ucZTIEKY1._cpCode = null;
            this.ucZTIEKY1.Location = new System.Drawing.Point(0, 35);
            this.ucZTIEKY1.Name = "ucZTIEKY1";
            this.ucZTIEKY1.Size = new System.Drawing.Size(493, 270);
            this.ucZTIEKY1.TabIndex = 101;
            // 
            // ucSuTeng1
            // 
            this.ucSuTeng1._cpCode = null;
            this.ucSuTeng1.Location = new System.Drawing.Point(0, 35);
            this.ucSuTeng1.Name = "ucSuTeng1";
            this.ucSuTeng1.Size = new System.Drawing.Size(540, 290);
            this.ucSuTeng1.TabIndex = 133;
            // 
            // KdnServiceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 364);
            this.Controls.Add(this.ucSuTeng1);
            this.Controls.Add(this.ucJD1);
            this.Controls.Add(this.ucSURE1);
            this.Controls.Add(this.ucDBKY1);
            this.Controls.Add(this.ucANKY1);
            this.Controls.Add(this.ucYDKY1);
            this.Controls.Add(this.ucSFKY1);
            this.Controls.Add(this.ucZTKY1);
            this.Controls.Add(this.ucBSKY1);
            this.Controls.Add(this.ucYMDD1);
            this.Controls.Add(this.ucSXJD1);
            this.Controls.Add(this.ucSF1);
            this.Controls.Add(this.ucTDHY1);
            this.Controls.Add(this.ucZTO1);
            this.Controls.Add(this.ucDEBANGWULIU1);
            this.Controls.Add(this.ucZTIEKY1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.cmbShipCompany);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KdnServiceView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置网点服务";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbShipCompany;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucZTIEKY ucZTIEKY1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucDEBANGWULIU ucDEBANGWULIU1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucZTO ucZTO1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucTDHY ucTDHY1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSF ucSF1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSXJD ucSXJD1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucYMDD ucYMDD1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucBSKY ucBSKY1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucZTKY ucZTKY1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSFKY ucSFKY1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucYDKY ucYDKY1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucANKY ucANKY1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucDBKY ucDBKY1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSURE ucSURE1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucJD ucJD1;
        private Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings.ucSuTeng ucSuTeng1;
    }
}
