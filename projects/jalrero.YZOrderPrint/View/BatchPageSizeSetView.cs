// BatchPageSizeSetView: the order list's 每页订单数 dialog (InitView, ShowDialog; OK reloads the list, whose InitPage and dao read YZPage/YZPageCount);
// no part of any order tool holds it, written from those calls in its plainest form.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.View
{
    public class BatchPageSizeSetView : XtraForm
    {
        private NumericUpDown numPageSize;

        public BatchPageSizeSetView()
        {
            Text = "每页订单数";
            ClientSize = new Size(260, 100);
            StartPosition = FormStartPosition.CenterParent;
            Label lbl = new Label { Text = "每页订单数：", Location = new Point(12, 18), AutoSize = true };
            numPageSize = new NumericUpDown { Location = new Point(100, 15), Width = 140, Minimum = 1, Maximum = 100000 };
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(165, 60), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            Controls.Add(lbl);
            Controls.Add(numPageSize);
            Controls.Add(btnOk);
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitView()
        {
            int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "YZPage", "YZPageCount", ""));
            numPageSize.Value = pageSize > 0 ? pageSize : 2000;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YZPage", "YZPageCount", numPageSize.Value.ToString());
            DialogResult = DialogResult.OK;
        }
    }
}
