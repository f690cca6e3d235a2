namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class DescriptionNewDescriptionTaobaoUC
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
            this.htmlEditor = new Renrafen.Tool.ComModule.Commom.HtmlEditor.HtmlEditor();
            this.htmlEditor1 = new Renrafen.Tool.ComModule.Commom.HtmlEditor.HtmlEditor();
            this.SuspendLayout();
            // 
            // htmlEditor
            // 
            this.htmlEditor.BodyHtml = null;
            this.htmlEditor.BodyText = null;
            this.htmlEditor.EditorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.htmlEditor.EditorForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.htmlEditor.FontSize = Renrafen.Tool.ComModule.Commom.HtmlEditor.FontSize.Size2;
            this.htmlEditor.Location = new System.Drawing.Point(0, 0);
            this.htmlEditor.Name = "htmlEditor";
            this.htmlEditor.Size = new System.Drawing.Size(604, 273);
            this.htmlEditor.TabIndex = 0;
            // 
            // htmlEditor1
            // 
            this.htmlEditor1.BodyHtml = null;
            this.htmlEditor1.BodyText = null;
            this.htmlEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlEditor1.EditorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.htmlEditor1.EditorForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.htmlEditor1.FontSize = Renrafen.Tool.ComModule.Commom.HtmlEditor.FontSize.Size2;
            this.htmlEditor1.Location = new System.Drawing.Point(0, 0);
            this.htmlEditor1.Name = "htmlEditor1";
            this.htmlEditor1.Size = new System.Drawing.Size(577, 214);
            this.htmlEditor1.TabIndex = 0;
            // 
            // DescriptionNewDescriptionTaobaoUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.htmlEditor1);
            this.Name = "DescriptionNewDescriptionTaobaoUC";
            this.Size = new System.Drawing.Size(577, 214);
            this.ResumeLayout(false);

        }

        #endregion

        private Commom.HtmlEditor.HtmlEditor htmlEditor;
        private Commom.HtmlEditor.HtmlEditor htmlEditor1;
    }
}
