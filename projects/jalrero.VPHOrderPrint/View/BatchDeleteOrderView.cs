// BatchDeleteOrderView: the order delete confirmation (删除订单) of BatchDeleteOrderPresenter (part 141); no part of any order tool holds it, written
// after the Kuaishou tool's copy (projects/jalrero.KSOrderPrint) with the members this tool's presenter also calls for a list of orders (the
// progress of the service's delete and the flag that it is running): on 确定 the chosen orders are deleted and the dialog closes with OK.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.View
{
    public class BatchDeleteOrderView : XtraForm
    {
        private readonly RenrafenProgressBar renrafenProgressBar = new RenrafenProgressBar { Location = new Point(15, 50), Size = new Size(310, 40), Visible = false };

        public IBatchDeleteOrderPresenter Presenter { get; set; }

        /// <summary>
        /// 按订单删除时的订单（Start 的订单列表重载）
        /// </summary>
        public IList<Bill_order> orderList { get; set; }

        /// <summary>
        /// 删除进行中
        /// </summary>
        public bool Flag { get; set; }

        public BatchDeleteOrderView()
        {
            Text = "删除订单";
            ClientSize = new Size(340, 130);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Label lblInfo = new Label { Text = "确定要删除选中的订单吗？订单删除后不能恢复，\r\n需要时可重新下载。", Location = new Point(15, 15), AutoSize = true };
            SimpleButton btnOk = new SimpleButton { Text = "确定", Location = new Point(165, 95), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(250, 95), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.Add(lblInfo);
            Controls.Add(renrafenProgressBar);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Presenter.OnDelete();
            DialogResult = DialogResult.OK;
        }

        public void InitialProgress(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Visible = true;
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(curValue, progressInfo);
        }
    }
}
