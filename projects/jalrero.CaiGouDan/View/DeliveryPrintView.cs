// DeliveryPrintView: the delivery-note print window (打印发货单) that OrdersPrintPresenter.StartDeliveryView opens; no part of this tool holds it,
// written in its plainest form after the Taobao tool's (its written projects/jalrero.OrderPrint/View/DeliveryPrintView.cs): the chosen purchase
// orders, the printer and template of ChoosePrinterAndTmpView (filled by the tool's ChoosePrinterAndTmpPresenter), 合并打印, 打印预览 and 立即打印.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.Presenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.View
{
    public class DeliveryPrintView : XtraForm
    {
        private readonly DataGridView dgvPrintInfo = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly CheckBox chkMergePrint = new CheckBox { Name = "chkMergePrint", Text = "合并打印（同一收货人的订单打一张）", Location = new Point(10, 12), AutoSize = true };
        private IList<Bill_order> _billOrderList = new List<Bill_order>();

        public OrdersPrintPresenter Presenter { get; set; }

        public ChoosePrinterAndTmpView ChoosePrinterAndTmpView1 { get; private set; }

        public DeliveryPrintView()
        {
            Name = "DeliveryPrintView";
            Text = "打印发货单";
            ClientSize = new Size(720, 420);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvPrintInfo.Columns.Add("orderCode", "订单编号");
            dgvPrintInfo.Columns.Add("receiverName", "收货人");
            dgvPrintInfo.Columns.Add("productName", "商品名称");
            ChoosePrinterAndTmpView1 = new ChoosePrinterAndTmpView { Dock = DockStyle.Bottom };
            Panel plButtons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            SimpleButton btnPrintView = new SimpleButton { Text = "打印预览", Location = new Point(450, 8), Size = new Size(80, 25) };
            SimpleButton btnPrint = new SimpleButton { Text = "立即打印", Location = new Point(540, 8), Size = new Size(80, 25) };
            SimpleButton btnCancle = new SimpleButton { Text = "取消", Location = new Point(630, 8), Size = new Size(80, 25) };
            btnPrintView.Click += btnPrintView_Click;
            btnPrint.Click += btnPrint_Click;
            btnCancle.Click += delegate { Close(); };
            plButtons.Controls.AddRange(new Control[] { chkMergePrint, btnPrintView, btnPrint, btnCancle });
            Controls.Add(dgvPrintInfo);
            Controls.Add(ChoosePrinterAndTmpView1);
            Controls.Add(plButtons);
        }

        public void InitView(IList<Bill_order> billOrderList)
        {
            _billOrderList = billOrderList;
            dgvPrintInfo.Rows.Clear();
            foreach (Bill_order order in billOrderList)
            {
                dgvPrintInfo.Rows.Add(order.Ordercode, order.Receivername, order.Productname);
            }
        }

        private void Print(bool isView)
        {
            string msg = Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked, isView);
            if (!string.IsNullOrEmpty(msg))
            {
                XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!isView)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(false);
        }
    }
}
