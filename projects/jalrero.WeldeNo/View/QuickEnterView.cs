// QuickEnterView: the 快速录入 dialog of the order entry (OrderEnterView.btnEnter_Click): pasted lines, one order address a line, handed back
// in ReturnValue after OK; no part of any tool holds it, written in the plainest form that call needs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.View
{
    public class QuickEnterView : XtraForm
    {
        private readonly TextBox txtAddress;

        /// <summary>
        /// 录入的地址（每行一条，空行不计）
        /// </summary>
        public IList<string> ReturnValue { get; private set; }

        public QuickEnterView()
        {
            Text = "快速录入";
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            ReturnValue = new List<string>();
            txtAddress = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(500, 240) };
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(435, 262), Size = new Size(75, 25) };
            btnOk.Click += delegate
            {
                foreach (string line in txtAddress.Lines)
                {
                    if (line.Trim().Length > 0) ReturnValue.Add(line.Trim());
                }
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.Add(txtAddress);
            Controls.Add(btnOk);
            Icon = ToolServer.ToolBoxIcon;
        }
    }
}
