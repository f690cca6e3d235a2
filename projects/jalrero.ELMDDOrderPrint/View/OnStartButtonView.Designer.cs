using System;
namespace jalrero.ELMDDOrderPrint.View
{
    partial class OnStartButtonView: DevExpress.XtraEditors.XtraForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPageMessage = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.radSearch = new System.Windows.Forms.RadioButton();
            this.radioCheck = new System.Windows.Forms.RadioButton();
            this.btnCheckExpress = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblPageMessage
            // 
            this.lblPageMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPageMessage.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblPageMessage.Appearance.Options.UseForeColor = true;
            this.lblPageMessage.Location = new System.Drawing.Point(12, 14);
            this.lblPageMessage.Name = "lblPageMessage";
            this.lblPageMessage.Size = new System.Drawing.Size(383, 14);
            this.lblPageMessage.TabIndex = 49;
            this.lblPageMessage.Text = "1、预发货检测:检测快递揽收信息，避免提前发货被平台误判为虚假发货";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DarkViolet;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 34);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(387, 28);
            this.labelControl1.TabIndex = 50;
            this.labelControl1.Text = "2、异常物流跟踪:查询物流超时未签收、超时无更新问题,方便及时跟踪，\r\n避免被平台误判为虚假发货";
            // 
            // radSearch
            // 
            this.radSearch.AutoSize = true;
            this.radSearch.Checked = true;
            this.radSearch.Location = new System.Drawing.Point(78, 78);
            this.radSearch.Name = "radSearch";
            this.radSearch.Size = new System.Drawing.Size(85, 18);
            this.radSearch.TabIndex = 51;
            this.radSearch.TabStop = true;
            this.radSearch.Text = "预发货检测";
            this.radSearch.UseVisualStyleBackColor = true;
            // 
            // radioCheck
            // 
            this.radioCheck.AutoSize = true;
            this.radioCheck.Location = new System.Drawing.Point(272, 78);
            this.radioCheck.Name = "radioCheck";
            this.radioCheck.Size = new System.Drawing.Size(97, 18);
            this.radioCheck.TabIndex = 52;
            this.radioCheck.Text = "异常物流跟踪";
            this.radioCheck.UseVisualStyleBackColor = true;
            // 
            // btnCheckExpress
            // 
            this.btnCheckExpress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckExpress.Location = new System.Drawing.Point(148, 124);
            this.btnCheckExpress.Name = "btnCheckExpress";
            this.btnCheckExpress.Size = new System.Drawing.Size(150, 23);
            this.btnCheckExpress.TabIndex = 47;
            this.btnCheckExpress.Text = "确定";
            this.btnCheckExpress.Click += new System.EventHandler(this.btnCheckExpress_Click);
            // 
            // OnStartButtonView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 174);
            this.Controls.Add(this.radioCheck);
            this.Controls.Add(this.radSearch);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblPageMessage);
            this.Controls.Add(this.btnCheckExpress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OnStartButtonView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "虚假发货预防";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCheckExpress;
        private DevExpress.XtraEditors.LabelControl lblPageMessage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.RadioButton radSearch;
        private System.Windows.Forms.RadioButton radioCheck;
    }
}
