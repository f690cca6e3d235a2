/*
 * A WinForms row showing one pending item as a numbered badge, a message and an image link.
 * ShowOperateInfo stores the tool code in the link's Tag and the parameter array in the message
 * label's Tag. Clicking the message or the link calls OpenTool, which reads both Tags back and
 * raises ToolClick.
 */
namespace Renrafen.ToolBox.Business.View.WaitOperateUCL
{
    using Renrafen.CommonUtil;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class WaitOperateInfo : UserControl
    {
        private IContainer components = null;
        private Label lblIndex;
        private Label lblInfo;
        private LinkLabel lnkGoOperate;

        /// <summary>
        /// Receives the stored tool code and parameter array; with no handler attached, clicks do
        /// nothing.
        /// </summary>
        public event ToolClickHandler ToolClick;

        public WaitOperateInfo()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.lblIndex = new Label();
            this.lnkGoOperate = new LinkLabel();
            base.SuspendLayout();
            this.lblInfo.AutoSize = true;
            this.lblInfo.Cursor = Cursors.Hand;
            this.lblInfo.Location = new Point(0x17, 5);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(0x1d, 12);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "信息";
            this.lblInfo.Click += new EventHandler(this.lblInfo_Click);
            this.lblInfo.SizeChanged += new EventHandler(this.lblInfo_SizeChanged);
            this.lblIndex.BackColor = Color.Peru;
            this.lblIndex.ForeColor = Color.White;
            this.lblIndex.Location = new Point(1, 4);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new Size(0x13, 13);
            this.lblIndex.TabIndex = 2;
            this.lblIndex.Text = "1";
            this.lblIndex.TextAlign = ContentAlignment.MiddleCenter;
            this.lnkGoOperate.Cursor = Cursors.Hand;
            this.lnkGoOperate.Image = Renrafen.ToolBox.Business.Properties.Resources.goOperate;
            this.lnkGoOperate.Location = new Point(0x7e, 3);
            this.lnkGoOperate.Margin = new Padding(0);
            this.lnkGoOperate.Name = "lnkGoOperate";
            this.lnkGoOperate.Size = new Size(0x41, 20);
            this.lnkGoOperate.TabIndex = 1;
            this.lnkGoOperate.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkGoOperate_LinkClicked);
            this.lnkGoOperate.Click += new EventHandler(this.lnkGoOperate_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.lblIndex);
            base.Controls.Add(this.lnkGoOperate);
            base.Controls.Add(this.lblInfo);
            base.Name = "WaitOperateInfo";
            base.Size = new Size(0xc0, 0x19);
            base.Load += new EventHandler(this.WaitOperateInfo_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void lblInfo_Click(object sender, EventArgs e)
        {
            this.OpenTool();
        }

        private void lblInfo_SizeChanged(object sender, EventArgs e)
        {
            // Re-aligns the message and link with the badge whenever new text resizes the message.
            this.lblInfo.Top = this.lblIndex.Top;
            this.lnkGoOperate.Top = this.lblInfo.Top;
        }

        private void lnkGoOperate_Click(object sender, EventArgs e)
        {
            this.OpenTool();
        }

        private void lnkGoOperate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OpenTool();
        }

        private void OpenTool()
        {
            // A null Tag means ShowOperateInfo has not run yet, so the click is ignored.
            if (this.lnkGoOperate.Tag != null)
            {
                string toolCode = DataConvert.ToString(this.lnkGoOperate.Tag);
                // The as cast gives null if the Tag holds anything but a string array.
                string[] parms = (this.lblInfo.Tag == null) ? null : (this.lblInfo.Tag as string[]);
                if (this.ToolClick != null)
                {
                    this.ToolClick(toolCode, parms);
                }
            }
        }

        public void ShowOperateInfo(string toolCode, int index, string info, int level, string[] parms)
        {
            this.lnkGoOperate.Tag = toolCode;
            this.lblIndex.Text = index.ToString() + " ";
            this.lblInfo.Text = info;
            this.lblInfo.Tag = parms;
            // Level 5 and above shows red; level 4 stays black.
            if (level >= 5)
            {
                this.lblInfo.ForeColor = Color.Red;
            }
            else
            {
                this.lblInfo.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Returns the message text last set by ShowOperateInfo, or the designer's initial text
        /// before that.
        /// </summary>
        public string Tips
        {
            get
            {
                return this.lblInfo.Text;
            }
        }

        private void WaitOperateInfo_Load(object sender, EventArgs e)
        {
        }
    }
}
