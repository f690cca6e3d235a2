// BatchMigrationOrderListView: copied from the PDD-factory (DDDD) tool's; there: the order migration dialog (淘宝、拼多多订单迁移) of BatchMigrationOrderListPresenter (part 171): its start
// (OnInsertOrderList), stop and the progress the service reports; no part of any tool holds it, written from the presenter's calls in its
// plainest form.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.IPresenter;

namespace jalrero.PDDOrderPrint.View
{
    public class BatchMigrationOrderListView : XtraForm
    {
        private readonly Label lblInfo = new Label { Location = new Point(15, 15), Size = new Size(360, 40) };
        private readonly ProgressBar progress = new ProgressBar { Location = new Point(15, 60), Size = new Size(360, 20) };
        private readonly Label lblProgress = new Label { Location = new Point(15, 88), Size = new Size(360, 20) };
        private readonly SimpleButton btnStart = new SimpleButton { Text = "开始迁移", Location = new Point(215, 115), Size = new Size(75, 25) };

        public IBatchMigrationOrderListPresenter Presenter { get; set; }

        public BatchMigrationOrderListView()
        {
            Text = "订单迁移";
            ClientSize = new Size(390, 150);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(lblInfo);
            Controls.Add(progress);
            Controls.Add(lblProgress);
            btnStart.Click += delegate
            {
                btnStart.Enabled = false;
                Presenter.OnInsertOrderList();
            };
            Controls.Add(btnStart);
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(300, 115), Size = new Size(75, 25) };
            btnClose.Click += delegate
            {
                Presenter.Stop();
                Close();
            };
            Controls.Add(btnClose);
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitialView()
        {
            lblInfo.Text = "将本工具的订单、商品、发货地址、商品简称和电子面单记录迁移到新的订单库（DB/nsdata.db）。";
            progress.Value = 0;
            lblProgress.Text = string.Empty;
            btnStart.Enabled = true;
        }

        public void InitialProgress(string taskInfo, int maxValue, int minValue = 0)
        {
            lblProgress.Text = taskInfo;
            progress.Minimum = minValue;
            progress.Maximum = System.Math.Max(maxValue, minValue);
            progress.Value = minValue;
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            progress.Value = System.Math.Min(System.Math.Max(curValue, progress.Minimum), progress.Maximum);
            lblProgress.Text = progressInfo;
        }
    }
}
