// BatchEditPrintInfoView: the 打印信息 dialog of BatchEditPrintInfoPresenter; no part of this tool holds it (the Pinduoduo tool's copy, part 236, is
// that platform's page), written in its plainest form from the presenter's calls: the chosen orders, the sender and express-slip template
// choosers of the print dialogs, 合并打印 (kept, with its count), 预览结果 (the numbers shown, not saved), 确定 (saved to the orders, the printer
// and template to the print settings; with an e-waybill template the numbers are fetched and the slips printed, as part 220) and 取消.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.View
{
    public class BatchEditPrintInfoView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Top, Height = 180, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly CheckBox chkMergePrint = new CheckBox { Text = "合并打印", AutoSize = true };
        private IList<Bill_order> _orders = new List<Bill_order>();

        public readonly ChooseSalerView ChooseSalerView1 = new ChooseSalerView();
        public readonly ShipTmpAndLogisticNoView ShipTmpAndLogisticNoView = new ShipTmpAndLogisticNoView();

        public IBatchEditPrintInfoPresenter Presenter { get; set; }

        public BatchEditPrintInfoView()
        {
            Text = "修改打印信息";
            ClientSize = new Size(560, 460);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvOrders.Columns.Add("orderCode", "订单编号");
            dgvOrders.Columns.Add("receiverName", "收货人");
            dgvOrders.Columns.Add("logisticsCompany", "快递公司");
            dgvOrders.Columns.Add("logisticsNo", "运单号");
            FlowLayoutPanel choosers = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            choosers.Controls.AddRange(new Control[] { ChooseSalerView1, ShipTmpAndLogisticNoView, chkMergePrint });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "取消", Width = 80 };
            Button btnOk = new Button { Text = "确定", Width = 80 };
            Button btnPreview = new Button { Text = "预览结果", Width = 80 };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            btnOk.Click += btnOk_Click;
            btnPreview.Click += btnPreview_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk, btnPreview });
            Controls.Add(choosers);
            Controls.Add(buttons);
            Controls.Add(dgvOrders);
            Load += delegate { chkMergePrint.Checked = DataConvert.ToInt(Presenter.GetUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0")) == 1; };
            chkMergePrint.CheckedChanged += chkMergePrint_CheckedChanged;
        }

        public void BindView(IList<Bill_order> orders)
        {
            _orders = orders;
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                dgvOrders.Rows.Add(order.Ordercode, order.Receivername, order.Logisticscompany, order.Logisticsno);
            }
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 合并或拆分后的打印张数；所选记为下次打开时的
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            chkMergePrint.Text = (chkMergePrint.Checked ? "合并打印(合并后共" : "拆分打印(拆分后共") + Presenter.GetTotalPrintCount(_orders, chkMergePrint.Checked) + ")单";
            Presenter.SaveUserConfig("AppConfig", "HasCheckMerge", "HasCheck", chkMergePrint.Checked ? "1" : "0");
        }

        /// <summary>
        /// 预览结果：电子面单模板取号预览；其他模板把生成的运单号显示在列表中（不保存）
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            string error = Presenter.Check();
            if (string.IsNullOrEmpty(error))
            {
                if (Presenter.IsDzmd())
                {
                    error = Presenter.LogisticsPrintedDzmd(_orders, chkMergePrint.Checked, true);
                }
                else
                {
                    Presenter.AutoCreateLogisticNo(_orders, chkMergePrint.Checked, out error);
                }
            }
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            BindView(_orders);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string error = Presenter.Check();
            if (string.IsNullOrEmpty(error))
            {
                error = Presenter.IsDzmd() ? Presenter.LogisticsPrintedDzmd(_orders, chkMergePrint.Checked, false) : Presenter.OnUpdateBill(_orders, chkMergePrint.Checked);
            }
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Presenter.SavePrintSet();
            DialogResult = DialogResult.OK;
        }
    }
}
