// OnStartButtonView: the 物流信息查询 / 虚假发货预防 choice of the order list's express check (BtState 0: the first job, 1: the second);
// no part of this tool holds it, written plain after the KS order tool's copy (part 127).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class OnStartButtonView : XtraForm
    {
        private readonly RadioButton radSearch = new RadioButton { Location = new Point(20, 15), AutoSize = true, Checked = true };
        private readonly RadioButton radioCheck = new RadioButton { Location = new Point(20, 45), AutoSize = true };

        public int BtState { get; set; }

        public OnStartButtonView(bool isZhuzhu)
        {
            Text = isZhuzhu ? "物流信息查询" : "虚假发货预防";
            radSearch.Text = isZhuzhu ? "物流单号批量提交" : "预发货检测";
            radioCheck.Text = isZhuzhu ? "物流单号批量查询及发货" : "异常物流跟踪";
            ClientSize = new Size(300, 120);
            StartPosition = FormStartPosition.CenterParent;
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(110, 82), Size = new Size(75, 25) };
            btnOk.Click += delegate(object sender, EventArgs e)
            {
                BtState = radSearch.Checked ? 0 : 1;
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { radSearch, radioCheck, btnOk });
            Icon = ToolServer.ToolBoxIcon;
        }
    }
}
