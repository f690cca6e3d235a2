namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings {
    partial class ucJD {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.label30 = new System.Windows.Forms.Label();
            this.cmb_jdProductType = new System.Windows.Forms.ComboBox();
            this.cmb_jdTEMType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(15, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(53, 12);
            this.label30.TabIndex = 90;
            this.label30.Text = "产品类型";
            // 
            // cmb_jdProductType
            // 
            this.cmb_jdProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_jdProductType.FormattingEnabled = true;
            this.cmb_jdProductType.Location = new System.Drawing.Point(77, 17);
            this.cmb_jdProductType.Name = "cmb_jdProductType";
            this.cmb_jdProductType.Size = new System.Drawing.Size(168, 20);
            this.cmb_jdProductType.TabIndex = 83;
            // 
            // cmb_jdTEMType
            // 
            this.cmb_jdTEMType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_jdTEMType.FormattingEnabled = true;
            this.cmb_jdTEMType.Location = new System.Drawing.Point(77, 54);
            this.cmb_jdTEMType.Name = "cmb_jdTEMType";
            this.cmb_jdTEMType.Size = new System.Drawing.Size(154, 20);
            this.cmb_jdTEMType.TabIndex = 93;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 92;
            this.label1.Text = "温层";
            // 
            // ucJD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmb_jdTEMType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.cmb_jdProductType);
            this.Name = "ucJD";
            this.Size = new System.Drawing.Size(540, 290);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox cmb_jdProductType;
        private System.Windows.Forms.ComboBox cmb_jdTEMType;
        private System.Windows.Forms.Label label1;
    }
}
