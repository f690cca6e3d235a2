namespace jalrero.RepeatItem.View
{
    partial class ChooseShopView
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
            this.cmbShop = new Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg();
            this.btnCreatShop = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.rdbCheckRulName = new System.Windows.Forms.RadioButton();
            this.rdbCheckRuleCode = new System.Windows.Forms.RadioButton();
            this.rdbCheckRuleNameAndCode = new System.Windows.Forms.RadioButton();
            this.groupBoxCheckRule = new System.Windows.Forms.GroupBox();
            this.groupBoxCheckRule.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbShop
            // 
            this.cmbShop.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbShop.DataSource = null;
            this.cmbShop.DisplayMember = "Name";
            this.cmbShop.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Location = new System.Drawing.Point(301, 197);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(271, 22);
            this.cmbShop.TabIndex = 13;
            this.cmbShop.ValueMember = "Value";
            // 
            // btnCreatShop
            // 
            this.btnCreatShop.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCreatShop.Location = new System.Drawing.Point(596, 196);
            this.btnCreatShop.Name = "btnCreatShop";
            this.btnCreatShop.Size = new System.Drawing.Size(75, 23);
            this.btnCreatShop.TabIndex = 12;
            this.btnCreatShop.Text = "创建网店";
            this.btnCreatShop.Click += new System.EventHandler(this.btnCreatShop_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl1.Location = new System.Drawing.Point(301, 167);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(168, 14);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "请选择您要检测重复商品的网店";
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNextStep.Location = new System.Drawing.Point(352, 490);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(182, 30);
            this.btnNextStep.TabIndex = 15;
            this.btnNextStep.Text = "下一步：检测并处理重复商品";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // rdbCheckRulName
            // 
            this.rdbCheckRulName.AutoSize = true;
            this.rdbCheckRulName.Checked = true;
            this.rdbCheckRulName.Location = new System.Drawing.Point(19, 31);
            this.rdbCheckRulName.Name = "rdbCheckRulName";
            this.rdbCheckRulName.Size = new System.Drawing.Size(95, 16);
            this.rdbCheckRulName.TabIndex = 17;
            this.rdbCheckRulName.TabStop = true;
            this.rdbCheckRulName.Text = "商品名称重复";
            this.rdbCheckRulName.UseVisualStyleBackColor = true;
            // 
            // rdbCheckRuleCode
            // 
            this.rdbCheckRuleCode.AutoSize = true;
            this.rdbCheckRuleCode.Location = new System.Drawing.Point(19, 65);
            this.rdbCheckRuleCode.Name = "rdbCheckRuleCode";
            this.rdbCheckRuleCode.Size = new System.Drawing.Size(95, 16);
            this.rdbCheckRuleCode.TabIndex = 18;
            this.rdbCheckRuleCode.Text = "商品编码重复";
            this.rdbCheckRuleCode.UseVisualStyleBackColor = true;
            // 
            // rdbCheckRuleNameAndCode
            // 
            this.rdbCheckRuleNameAndCode.AutoSize = true;
            this.rdbCheckRuleNameAndCode.Location = new System.Drawing.Point(19, 98);
            this.rdbCheckRuleNameAndCode.Name = "rdbCheckRuleNameAndCode";
            this.rdbCheckRuleNameAndCode.Size = new System.Drawing.Size(131, 16);
            this.rdbCheckRuleNameAndCode.TabIndex = 19;
            this.rdbCheckRuleNameAndCode.Text = "商品名称、编码重复";
            this.rdbCheckRuleNameAndCode.UseVisualStyleBackColor = true;
            // 
            // groupBoxCheckRule
            // 
            this.groupBoxCheckRule.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBoxCheckRule.Controls.Add(this.rdbCheckRulName);
            this.groupBoxCheckRule.Controls.Add(this.rdbCheckRuleNameAndCode);
            this.groupBoxCheckRule.Controls.Add(this.rdbCheckRuleCode);
            this.groupBoxCheckRule.Location = new System.Drawing.Point(301, 292);
            this.groupBoxCheckRule.Name = "groupBoxCheckRule";
            this.groupBoxCheckRule.Size = new System.Drawing.Size(246, 135);
            this.groupBoxCheckRule.TabIndex = 20;
            this.groupBoxCheckRule.TabStop = false;
            this.groupBoxCheckRule.Text = "检测规则设置";
            // 
            // ChooseShopView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxCheckRule);
            this.Controls.Add(this.btnNextStep);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.btnCreatShop);
            this.Name = "ChooseShopView";
            this.Size = new System.Drawing.Size(920, 550);
            this.groupBoxCheckRule.ResumeLayout(false);
            this.groupBoxCheckRule.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenComboBoxWithImg cmbShop;
        private DevExpress.XtraEditors.SimpleButton btnCreatShop;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private System.Windows.Forms.GroupBox groupBoxCheckRule;
        public System.Windows.Forms.RadioButton rdbCheckRulName;
        public System.Windows.Forms.RadioButton rdbCheckRuleCode;
        public System.Windows.Forms.RadioButton rdbCheckRuleNameAndCode;
    }
}
