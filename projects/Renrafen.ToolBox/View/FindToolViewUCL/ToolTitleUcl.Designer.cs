namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class ToolTitleUcl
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblToolSummary = new DevExpress.XtraEditors.LabelControl();
            this.imgTool = new Renrafen.ToolBox.View.FindToolViewUCL.ImagePanel();
            this.lnkToolName = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblToolSummary
            // 
            this.lblToolSummary.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.lblToolSummary.Appearance.Options.UseForeColor = true;
            this.lblToolSummary.AutoEllipsis = true;
            this.lblToolSummary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblToolSummary.Location = new System.Drawing.Point(3, 19);
            this.lblToolSummary.Name = "lblToolSummary";
            this.lblToolSummary.Size = new System.Drawing.Size(72, 14);
            this.lblToolSummary.TabIndex = 4;
            this.lblToolSummary.Text = "工具摘要描述";
            // 
            // imgTool
            // 
            this.imgTool.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.imgTool.Appearance.Options.UseBackColor = true;
            this.imgTool.Location = new System.Drawing.Point(62, 3);
            this.imgTool.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.imgTool.LookAndFeel.UseDefaultLookAndFeel = false;
            this.imgTool.Name = "imgTool";
            this.imgTool.Size = new System.Drawing.Size(1, 16);
            this.imgTool.TabIndex = 5;
            // 
            // lnkToolName
            // 
            this.lnkToolName.AutoSize = true;
            this.lnkToolName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkToolName.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkToolName.Location = new System.Drawing.Point(0, 1);
            this.lnkToolName.Name = "lnkToolName";
            this.lnkToolName.Size = new System.Drawing.Size(55, 14);
            this.lnkToolName.TabIndex = 7;
            this.lnkToolName.TabStop = true;
            this.lnkToolName.Text = "工具名称";
            this.lnkToolName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkToolName_LinkClicked);
            // 
            // ToolTitleUcl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lnkToolName);
            this.Controls.Add(this.imgTool);
            this.Controls.Add(this.lblToolSummary);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ToolTitleUcl";
            this.Size = new System.Drawing.Size(457, 39);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblToolSummary;
        private ImagePanel imgTool;
        private System.Windows.Forms.LinkLabel lnkToolName;
    }
}
