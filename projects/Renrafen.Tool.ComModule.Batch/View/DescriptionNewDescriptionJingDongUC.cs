/*
 * Wraps one HTML editor, docked to fill, in a user control sized 577 by 214. The constructor
 * builds the editor and then exposes it through the control's Tag.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom.HtmlEditor;

namespace Renrafen.Tool.ComModule.Batch.View
{
    public class DescriptionNewDescriptionJingDongUC : UserControl
    {
        public DescriptionNewDescriptionJingDongUC()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates htmlEditor1; before that call
            // the field is null and the array would hold null.
            this.Tag = new Control[] { htmlEditor1 };
        }

        #region Component Designer generated code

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
            // Base disposal also disposes child controls in Controls, including the editor.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            htmlEditor1 = new Renrafen.Tool.ComModule.Commom.HtmlEditor.HtmlEditor();
            this.SuspendLayout();
            //
            // htmlEditor1
            //
            this.htmlEditor1.BodyHtml = null;
            this.htmlEditor1.BodyText = null;
            this.htmlEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htmlEditor1.EditorBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.htmlEditor1.EditorForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.htmlEditor1.FontSize = Renrafen.Tool.ComModule.Commom.HtmlEditor.FontSize.Three;
            this.htmlEditor1.Location = new System.Drawing.Point(0, 0);
            this.htmlEditor1.Name = "htmlEditor1";
            this.htmlEditor1.Size = new System.Drawing.Size(577, 214);
            this.htmlEditor1.TabIndex = 1;
            // 
            // DescriptionNewDescriptionJingDongUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.htmlEditor1);
            this.Name = "DescriptionNewDescriptionJingDongUC";
            this.Size = new System.Drawing.Size(577, 214);
            this.ResumeLayout(false);

        }

        #endregion
        private HtmlEditor htmlEditor1;

    }
}
