/*
 * A clickable tool title row: Initial fills the name link, the summary label and its tooltip, and
 * the image strip, and a click on the name is raised as ToolNameClick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    internal partial class ToolTitleUcl : DevExpress.XtraEditors.XtraUserControl
    {
        public ToolTitleUcl()
        {
            InitializeComponent();
        }

        public event EventHandler ToolNameClick;

        public void Initial(string toolName, string toolSummary, IList<Image> imgList)
        {
            lnkToolName.Text = toolName;
            lblToolSummary.Text = toolSummary;
            lblToolSummary.AutoEllipsis = true;
            lblToolSummary.ToolTip = toolSummary;
            imgTool.AddImages(imgList);
            // Runs after the name text is set, so the auto-sized link width is current and the
            // images sit 3 pixels past it.
            imgTool.Left = lnkToolName.Left + lnkToolName.Width + 3;
        }

        private void lnkToolName_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (ToolNameClick != null)
            {
                // The sender is this control, not the link label.
                ToolNameClick(this, new EventArgs());
            }
        }
    }
}
