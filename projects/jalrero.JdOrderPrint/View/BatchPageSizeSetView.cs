// BatchPageSizeSetView: the 每页订单数 dialog of the order list (the user config JDPage/JDPageCount that the list and its Dao page by);
// no part of any order tool holds it, written from OrderListPresenter.OnStartPageSizeView and those readers in its plainest form.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.View
{
    public class BatchPageSizeSetView : XtraForm
    {
        private readonly NumericUpDown numPageSize = new NumericUpDown { Location = new Point(110, 18), Width = 100, Minimum = 1, Maximum = 100000 };

        public BatchPageSizeSetView()
        {
            Text = "分页设置";
            ClientSize = new Size(260, 100);
            StartPosition = FormStartPosition.CenterParent;
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(90, 62), Size = new Size(75, 25) };
            btnOk.Click += delegate(object sender, EventArgs e)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "JDPage", "JDPageCount", DataConvert.ToString((int)numPageSize.Value));
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { new Label { Text = "每页订单数", Location = new Point(20, 21), AutoSize = true }, numPageSize, btnOk });
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 显示当前每页订单数（未设置时 2000）
        /// </summary>
        public void InitView()
        {
            int pageSize = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "JDPage", "JDPageCount", ""));
            numPageSize.Value = pageSize == 0 ? 2000 : pageSize;
        }
    }
}
