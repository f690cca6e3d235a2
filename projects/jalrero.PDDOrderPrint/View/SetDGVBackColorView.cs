// SetDGVBackColorView: the list's 列表背景色标识设置 dialog (the 待发货 rows' print-state colour on the whole row, the first cell, the express
// print-state cell or none, kept as AppConfig/DGVBackColor); no part of this tool holds it, written plain with the texts of the BB tool's (part 238).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    public class SetDGVBackColorView : XtraForm
    {
        private readonly RadioButton rdbAll = new RadioButton { Text = "整行标识", AutoSize = true };
        private readonly RadioButton rdbSingleFirst = new RadioButton { Text = "仅首列标识", AutoSize = true };
        private readonly RadioButton rdbSinglePrint = new RadioButton { Text = "仅快递单打印列标识", AutoSize = true };
        private readonly RadioButton rdbNo = new RadioButton { Text = "不标识", AutoSize = true };

        public SetDGVBackColorView()
        {
            Text = "设置列表底色";
            ClientSize = new Size(430, 132);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "注：此标识仅对待发货订单有效", ForeColor = Color.DarkViolet, Location = new Point(10, 19), AutoSize = true });
            FlowLayoutPanel choices = new FlowLayoutPanel { Location = new Point(10, 45), Size = new Size(410, 40) };
            choices.Controls.AddRange(new Control[] { rdbAll, rdbSingleFirst, rdbSinglePrint, rdbNo });
            Controls.Add(choices);
            SimpleButton btnCommit = new SimpleButton { Text = "确定", Location = new Point(240, 95), Size = new Size(77, 25) };
            btnCommit.Click += btnCommit_Click;
            Controls.Add(btnCommit);
            Controls.Add(new SimpleButton { Text = "取消", Location = new Point(333, 95), Size = new Size(77, 25), DialogResult = DialogResult.Cancel });
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 从配置中读取标识方式（空为整行标识）
        /// </summary>
        public void setRdb()
        {
            string kept = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
            rdbAll.Checked = kept == "ALL" || string.IsNullOrEmpty(kept);
            rdbSingleFirst.Checked = kept == "SingleFirst";
            rdbSinglePrint.Checked = kept == "SinglePrint";
            rdbNo.Checked = kept == "No";
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            string chosen = rdbAll.Checked ? "ALL" : rdbSingleFirst.Checked ? "SingleFirst" : rdbSinglePrint.Checked ? "SinglePrint" : rdbNo.Checked ? "No" : "";
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", chosen);
            DialogResult = DialogResult.OK;
        }
    }
}
