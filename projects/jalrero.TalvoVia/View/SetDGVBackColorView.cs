// SetDGVBackColorView: no part of this tool holds it; written after the Amazon tool's SetDGVBackColorView (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// SetDGVBackColorView: the 列表颜色设置 dialog of the order list (colour the whole row, the first cell, the print-state cell, or none, kept in
// the user config DGVBackColor); no part of this tool holds it, written plain after the BB order tool's copy (part 238).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.View
{
    public class SetDGVBackColorView : XtraForm
    {
        private readonly RadioButton rdbAll = new RadioButton { Text = "整行上色", Location = new Point(20, 15), AutoSize = true };
        private readonly RadioButton rdbSingleFirst = new RadioButton { Text = "首列上色", Location = new Point(20, 40), AutoSize = true };
        private readonly RadioButton rdbSinglePrint = new RadioButton { Text = "打印状态列上色", Location = new Point(20, 65), AutoSize = true };
        private readonly RadioButton rdbNo = new RadioButton { Text = "不上色", Location = new Point(20, 90), AutoSize = true };

        public SetDGVBackColorView()
        {
            Text = "列表颜色设置";
            ClientSize = new Size(260, 160);
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { rdbAll, rdbSingleFirst, rdbSinglePrint, rdbNo });
            SimpleButton btnCommit = new SimpleButton { Text = "确定", Location = new Point(60, 122), Size = new Size(75, 25) };
            btnCommit.Click += btnCommit_Click;
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(150, 122), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.Add(btnCommit);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 从配置文件中获取上色方式（空为整行上色）
        /// </summary>
        public void setRdb()
        {
            string sziyanse = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
            rdbAll.Checked = sziyanse == "ALL" || string.IsNullOrEmpty(sziyanse);
            rdbSingleFirst.Checked = sziyanse == "SingleFirst";
            rdbSinglePrint.Checked = sziyanse == "SinglePrint";
            rdbNo.Checked = sziyanse == "No";
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            string curSel = rdbAll.Checked ? "ALL" : rdbSingleFirst.Checked ? "SingleFirst" : rdbSinglePrint.Checked ? "SinglePrint" : rdbNo.Checked ? "No" : "";
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", curSel);
            DialogResult = DialogResult.OK;
        }
    }
}
