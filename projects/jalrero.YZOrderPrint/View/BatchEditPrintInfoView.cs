// BatchEditPrintInfoView: the 打印信息 dialog of BatchEditPrintInfoPresenter; no part of this tool holds it (the Kuaishou tool's, part 127, is laid out for
// that tool's print choices), written in its plainest form from the presenter's calls, as the Suning tool's copy: the chosen orders, the sender and
// express-slip template choosers of the print dialogs, 合并打印 (kept, with its count), 预览结果 (the numbers shown, not saved), 确定 (saved to the orders, the
// printer and template to the print settings; with an e-waybill template the numbers are fetched and the slips printed by the template's courier, as
// part 220 and this tool's print dialogs) and 取消.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.View
{
    public class BatchEditPrintInfoView : XtraForm
    {
        private readonly DataGridView dgvOrders = new DataGridView { Dock = DockStyle.Top, Height = 180, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly CheckBox chkMergePrint = new CheckBox { Text = "合并打印", AutoSize = true };
        private IList<Bill_order> _billOrdersList = new List<Bill_order>();
        private Dictionary<int, string> _orderProductNames;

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
            dgvOrders.Columns.Add("productName", "商品");
            dgvOrders.Columns.Add("receiverName", "收货人");
            dgvOrders.Columns.Add("logisticsCompany", "快递公司");
            dgvOrders.Columns.Add("logisticsNo", "运单号");
            FlowLayoutPanel choosers = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            choosers.Controls.AddRange(new Control[] { ChooseSalerView1, ShipTmpAndLogisticNoView, chkMergePrint });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "取消", Width = 80 };
            Button btnOK = new Button { Text = "确定", Width = 80 };
            Button btnPreview = new Button { Text = "预览结果", Width = 80 };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            btnOK.Click += btnOK_Click;
            btnPreview.Click += btnPreview_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, btnPreview });
            Controls.Add(choosers);
            Controls.Add(buttons);
            Controls.Add(dgvOrders);
            Load += delegate { chkMergePrint.Checked = DataConvert.ToInt(Presenter.GetUserConfig("AppConfig", "HasCheckMerge", "HasCheck", "0")) == 1; };
            chkMergePrint.CheckedChanged += chkMergePrint_CheckedChanged;
        }

        public void BindView(IList<Bill_order> billOrdersList, Dictionary<int, string> orderProductNames)
        {
            _billOrdersList = billOrdersList;
            _orderProductNames = orderProductNames;
            dgvOrders.Rows.Clear();
            foreach (Bill_order order in billOrdersList)
            {
                string productName;
                orderProductNames.TryGetValue(order.Id, out productName);
                dgvOrders.Rows.Add(order.Ordercode, productName, order.Receivername, order.Logisticscompany, order.Logisticsno);
            }
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 合并或拆分后的打印张数；所选记为下次打开时的
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            chkMergePrint.Text = (chkMergePrint.Checked ? "合并打印(合并后共" : "拆分打印(拆分后共") + Presenter.GetTotalPrintCount(_billOrdersList, chkMergePrint.Checked) + ")单";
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
                    Presenter.LogisticsPrintedViewDzmd(ShipTmpAndLogisticNoView.CurrentShipTemplate.Shipcompanyname, _billOrdersList, chkMergePrint.Checked, false, true, false);
                }
                else
                {
                    Presenter.AutoCreateLogisticNo(_billOrdersList, chkMergePrint.Checked, out error);
                }
            }
            if (!string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show(error, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            BindView(_billOrdersList, _orderProductNames);
        }

        public void ShowTips()
        {
            XtraMessageBox.Show("只有待付款、待发货的订单才能修改订单打印信息\r\n由于没有符合条件的数据，因此不予显示!", "重要提示");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string error = Presenter.Check();
            if (string.IsNullOrEmpty(error) && Presenter.IsDzmd())
            {
                Presenter.LogisticsPrintedViewDzmd(ShipTmpAndLogisticNoView.CurrentShipTemplate.Shipcompanyname, _billOrdersList, chkMergePrint.Checked, false, false, false);
            }
            else if (string.IsNullOrEmpty(error))
            {
                error = Presenter.OnUpdateBill(_billOrdersList, chkMergePrint.Checked);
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
