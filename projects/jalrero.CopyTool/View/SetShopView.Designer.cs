namespace jalrero.CopyTool.View
{
    partial class SetShopView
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
            this.btnCreatShopFrom = new DevExpress.XtraEditors.SimpleButton();
            this.btnCreatShopGo = new DevExpress.XtraEditors.SimpleButton();
            this.lblIntroduce = new DevExpress.XtraEditors.LabelControl();
            this.lblShopFrom = new DevExpress.XtraEditors.LabelControl();
            this.lblShopGo = new DevExpress.XtraEditors.LabelControl();
            this.lnkRenrafen = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cmbShopGo = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.cmbShopFrom = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCreatShopFrom
            // 
            this.btnCreatShopFrom.Location = new System.Drawing.Point(448, 29);
            this.btnCreatShopFrom.Name = "btnCreatShopFrom";
            this.btnCreatShopFrom.Size = new System.Drawing.Size(75, 23);
            this.btnCreatShopFrom.TabIndex = 5;
            this.btnCreatShopFrom.Text = "创建网店";
            this.btnCreatShopFrom.Click += new System.EventHandler(this.btnCreatShopFrom_Click);
            // 
            // btnCreatShopGo
            // 
            this.btnCreatShopGo.Location = new System.Drawing.Point(448, 102);
            this.btnCreatShopGo.Name = "btnCreatShopGo";
            this.btnCreatShopGo.Size = new System.Drawing.Size(75, 23);
            this.btnCreatShopGo.TabIndex = 6;
            this.btnCreatShopGo.Text = "创建网店";
            this.btnCreatShopGo.Click += new System.EventHandler(this.btnCreatShopGo_Click);
            // 
            // lblIntroduce
            // 
            this.lblIntroduce.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblIntroduce.Appearance.Options.UseForeColor = true;
            this.lblIntroduce.Location = new System.Drawing.Point(137, 69);
            this.lblIntroduce.Name = "lblIntroduce";
            this.lblIntroduce.Size = new System.Drawing.Size(332, 14);
            this.lblIntroduce.TabIndex = 7;
            this.lblIntroduce.Text = "本系统只支持复制自己网店的商品,若要复制他人网店商品,推荐";
            // 
            // lblShopFrom
            // 
            this.lblShopFrom.Location = new System.Drawing.Point(77, 34);
            this.lblShopFrom.Name = "lblShopFrom";
            this.lblShopFrom.Size = new System.Drawing.Size(48, 14);
            this.lblShopFrom.TabIndex = 8;
            this.lblShopFrom.Text = "从旧网店";
            // 
            // lblShopGo
            // 
            this.lblShopGo.Location = new System.Drawing.Point(52, 107);
            this.lblShopGo.Name = "lblShopGo";
            this.lblShopGo.Size = new System.Drawing.Size(72, 14);
            this.lblShopGo.TabIndex = 9;
            this.lblShopGo.Text = "复制到新网店";
            // 
            // lnkRenrafen
            // 
            this.lnkRenrafen.AutoSize = true;
            this.lnkRenrafen.Location = new System.Drawing.Point(472, 69);
            this.lnkRenrafen.Name = "lnkRenrafen";
            this.lnkRenrafen.Size = new System.Drawing.Size(247, 14);
            this.lnkRenrafen.TabIndex = 10;
            this.lnkRenrafen.TabStop = true;
            this.lnkRenrafen.Text = "使用其他软件：百宝工具箱抓取复制任意商品";
            this.lnkRenrafen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRenrafen_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(920, 30);
            this.panel1.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnNextStep);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 499);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(920, 51);
            this.panel2.TabIndex = 12;
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNextStep.Location = new System.Drawing.Point(382, 15);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(87, 23);
            this.btnNextStep.TabIndex = 0;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 30);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(920, 469);
            this.panel3.TabIndex = 13;
            // 
            // panel4
            // 
            this.panel4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel4.Controls.Add(this.btnCreatShopFrom);
            this.panel4.Controls.Add(this.cmbShopGo);
            this.panel4.Controls.Add(this.lblShopFrom);
            this.panel4.Controls.Add(this.cmbShopFrom);
            this.panel4.Controls.Add(this.lblIntroduce);
            this.panel4.Controls.Add(this.btnCreatShopGo);
            this.panel4.Controls.Add(this.lblShopGo);
            this.panel4.Controls.Add(this.lnkRenrafen);
            this.panel4.Location = new System.Drawing.Point(83, 69);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(755, 185);
            this.panel4.TabIndex = 12;
            // 
            // cmbShopGo
            // 
            this.cmbShopGo.DataSource = null;
            this.cmbShopGo.DisplayMember = "Name";
            this.cmbShopGo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShopGo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShopGo.FormattingEnabled = true;
            this.cmbShopGo.Location = new System.Drawing.Point(137, 104);
            this.cmbShopGo.Name = "cmbShopGo";
            this.cmbShopGo.Size = new System.Drawing.Size(287, 22);
            this.cmbShopGo.TabIndex = 11;
            this.cmbShopGo.ValueMember = "Value";
            // 
            // cmbShopFrom
            // 
            this.cmbShopFrom.DataSource = null;
            this.cmbShopFrom.DisplayMember = "Name";
            this.cmbShopFrom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShopFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShopFrom.FormattingEnabled = true;
            this.cmbShopFrom.Location = new System.Drawing.Point(137, 31);
            this.cmbShopFrom.Name = "cmbShopFrom";
            this.cmbShopFrom.Size = new System.Drawing.Size(287, 22);
            this.cmbShopFrom.TabIndex = 11;
            this.cmbShopFrom.ValueMember = "Value";
            // 
            // SetShopView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "SetShopView";
            this.Size = new System.Drawing.Size(920, 550);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCreatShopFrom;
        private DevExpress.XtraEditors.SimpleButton btnCreatShopGo;
        private DevExpress.XtraEditors.LabelControl lblIntroduce;
        private DevExpress.XtraEditors.LabelControl lblShopFrom;
        private DevExpress.XtraEditors.LabelControl lblShopGo;
        private System.Windows.Forms.LinkLabel lnkRenrafen;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private System.Windows.Forms.Panel panel3;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShopFrom;
        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShopGo;
        private System.Windows.Forms.Panel panel4;
    }
}
