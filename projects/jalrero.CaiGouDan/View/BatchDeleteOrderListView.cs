// BatchDeleteOrderListView: the order history dialog (删除历史订单) of BatchDeleteOrderListPresenter; no part of this tool holds it, as the Taobao
// tool's written copy (projects/jalrero.OrderPrint): a deadline, 删除 (OnDeleteOrderList), and the progress the service reports.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.View
{
    public class BatchDeleteOrderListView : XtraForm
    {
        private readonly DateTimePicker dtDeadLine = new DateTimePicker { Location = new Point(190, 17), Size = new Size(180, 21), Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss" };
        private readonly SimpleButton btnDelete = new SimpleButton { Text = "删除", Location = new Point(300, 150), Size = new Size(75, 25) };
        private readonly RenrafenProgressBar renrafenProgressBar = new RenrafenProgressBar { Location = new Point(15, 60), Size = new Size(445, 70), Visible = false };

        /// <summary>
        /// 正在删除
        /// </summary>
        public bool Flag;

        public jalrero.CaiGouDan.Presenter.BatchDeleteOrderListPresenter Presenter { get; set; }

        public BatchDeleteOrderListView()
        {
            Text = "删除历史订单";
            ClientSize = new Size(475, 190);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(385, 150), Size = new Size(75, 25) };
            btnDelete.Click += btnDelete_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.Add(new Label { Text = "删除该网店此时间之前的所有订单：", Location = new Point(15, 20), AutoSize = true });
            Controls.Add(dtDeadLine);
            Controls.Add(renrafenProgressBar);
            Controls.Add(btnDelete);
            Controls.Add(btnCancel);
            FormClosing += BatchDeleteOrderListView_FormClosing;
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化：默认删除三个月之前的订单
        /// </summary>
        public void InitialView()
        {
            dtDeadLine.Value = DateTime.Now.AddMonths(-3);
            renrafenProgressBar.Visible = false;
            setDeleteVisble(true);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string deadLine = dtDeadLine.Value.ToString("yyyy-MM-dd HH:mm:ss");
            if (XtraMessageBox.Show("确定要删除" + deadLine + "之前的所有订单吗？删除后不能恢复。", "操作提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            setDeleteVisble(false);
            renrafenProgressBar.Visible = true;
            Presenter.OnDeleteOrderList(deadLine);
        }

        public void InitialProgress(string taskInfo, int maxValue, int minValue)
        {
            OnUi(delegate { renrafenProgressBar.Initial(taskInfo, maxValue, minValue); });
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            OnUi(delegate { renrafenProgressBar.SetCurrentProgress(curValue, progressInfo); });
        }

        public void setDeleteVisble(bool visible)
        {
            OnUi(delegate { btnDelete.Enabled = visible; dtDeadLine.Enabled = visible; });
        }

        // The service reports from its own thread.
        private void OnUi(MethodInvoker action)
        {
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void BatchDeleteOrderListView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Flag)
            {
                return;
            }
            if (XtraMessageBox.Show("当前正在删除订单，关闭窗体后，将会停止删除。是否确定要关闭窗体？", "重要提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Presenter.Stop();
                Flag = false;
            }
            else
            {
                e.Cancel = true;
            }
        }
    }
}
