// BillOfLoadingView: the bill of loading dialog (提货单) of BillOfLoadingPresenter (part 169); no view of this name is in the first commit, so it is
// written in its plainest form from that presenter's calls: the chosen orders' products (same product and specification on one line), the
// printer (the delivery-note printer of the print settings by default, or one typed), 预览 and 打印 (the orders are then marked printed).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;

namespace jalrero.BRINERENOrderPrint.View
{
    public class BillOfLoadingView : XtraForm
    {
        private readonly DataGridView dgvProducts = new DataGridView { Location = new Point(12, 12), Size = new Size(560, 240), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly ComboBox cmbPrinter = new ComboBox { Location = new Point(70, 262), Width = 230 };
        private IList<Bill_orderProduct> _products = new List<Bill_orderProduct>();

        public IBillOfLoadingPresenter Presenter { get; set; }

        public BillOfLoadingView()
        {
            Text = "提货单";
            ClientSize = new Size(585, 300);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            foreach (string header in new[] { "商品名称", "规格", "商家编码", "数量", "单价" })
            {
                dgvProducts.Columns.Add(header, header);
            }
            SimpleButton btnView = new SimpleButton { Text = "预览", Location = new Point(330, 260), Size = new Size(75, 25) };
            SimpleButton btnPrint = new SimpleButton { Text = "打印", Location = new Point(413, 260), Size = new Size(75, 25) };
            SimpleButton btnClose = new SimpleButton { Text = "关闭", Location = new Point(496, 260), Size = new Size(75, 25) };
            btnView.Click += delegate
            {
                if (CheckPrinter())
                {
                    Presenter.PrintView(_products, cmbPrinter.Text.Trim());
                }
            };
            btnPrint.Click += delegate
            {
                if (CheckPrinter())
                {
                    Presenter.Print(_products, cmbPrinter.Text.Trim());
                    XtraMessageBox.Show("提货单已打印。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }
            };
            btnClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { dgvProducts, new Label { Text = "打印机", Location = new Point(12, 266), AutoSize = true }, cmbPrinter, btnView, btnPrint, btnClose });
        }

        private bool CheckPrinter()
        {
            if (cmbPrinter.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请选择打印机！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        public void BindView(IList<Bill_orderProduct> list)
        {
            _products = list;
            dgvProducts.Rows.Clear();
            foreach (Bill_orderProduct product in list)
            {
                dgvProducts.Rows.Add(product.Productname, product.Productsellproperty, product.Outercode, product.Nums, product.Price);
            }
        }

        public void InitialView(Bill_printSet billPrintSet)
        {
            cmbPrinter.Items.Clear();
            foreach (string printer in Presenter.GetPrinters())
            {
                cmbPrinter.Items.Add(printer);
            }
            if (billPrintSet != null && !string.IsNullOrEmpty(billPrintSet.Invoicetmpprinter))
            {
                cmbPrinter.Text = billPrintSet.Invoicetmpprinter;
            }
        }
    }
}
