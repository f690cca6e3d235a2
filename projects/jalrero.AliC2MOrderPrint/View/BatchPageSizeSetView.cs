// BatchPageSizeSetView: no part of this tool holds it; written after the Taobao order tool's BatchPageSizeSetView (projects/jalrero.OrderPrint/View/BatchPageSizeSetView.cs), in this tool's namespace.
// The page size window that OrderListPresenter.OnStartPageSizeView opens (no part holds it): the orders shown per page, kept in the user setting
// (IxvonexPage/IxvonexPageCount) that OrderListView and the dao read, 2000 when unset.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    public class BatchPageSizeSetView : XtraForm
    {
        private readonly NumericUpDown numPageSize;

        public BatchPageSizeSetView()
        {
            this.Text = "每页显示条数";
            this.ClientSize = new Size(260, 100);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Text = "每页显示", Location = new Point(15, 20), AutoSize = true });
            numPageSize = new NumericUpDown { Name = "numPageSize", Location = new Point(80, 17), Width = 100, Minimum = 1, Maximum = 100000 };
            this.Controls.Add(numPageSize);
            Button ok = new Button { Name = "btnOK", Text = "确定", Location = new Point(90, 60), Width = 80 };
            ok.Click += (s, e) =>
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IxvonexPage", "IxvonexPageCount", numPageSize.Value.ToString());
                this.DialogResult = DialogResult.OK;
            };
            this.Controls.Add(ok);
        }

        public void InitView()
        {
            int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "IxvonexPage", "IxvonexPageCount", ""));
            numPageSize.Value = pageSize == 0 ? 2000 : pageSize;
        }
    }
}
