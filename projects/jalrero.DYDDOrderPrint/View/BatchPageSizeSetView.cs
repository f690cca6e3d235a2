// BatchPageSizeSetView: the dialog that sets how many orders a page of the order list shows (the user config AppConfig/BRINERENPage/BRINERENPageCount
// that OrderListView reads); no part of any tool holds it, written in the plainest form OrderListPresenter.OnStartPageSizeView needs.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.View
{
    public class BatchPageSizeSetView : XtraForm
    {
        private NumericUpDown numPageSize;

        public BatchPageSizeSetView()
        {
            Text = "设置每页显示条数";
            ClientSize = new Size(280, 100);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "每页显示：", Location = new Point(15, 20), AutoSize = true });
            numPageSize = new NumericUpDown { Minimum = 1, Maximum = 100000, Location = new Point(90, 17), Size = new Size(100, 21) };
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(115, 60), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(195, 60), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            btnOk.Click += delegate
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "BRINERENPage", "BRINERENPageCount", numPageSize.Value.ToString());
                DialogResult = DialogResult.OK;
            };
            Controls.Add(numPageSize);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 读出当前设置
        /// </summary>
        public void InitView()
        {
            int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "BRINERENPage", "BRINERENPageCount", "2000"));
            numPageSize.Value = pageSize > 0 ? pageSize : 2000;
        }
    }
}
