// BillOfLoadingView: the bill of loading (打印提货单) of this tool's BillOfLoadingPresenter; no part of this tool holds it, the Taobao tool's written
// one (projects/jalrero.OrderPrint/View/BillOfLoadingView.cs) in this tool's namespace: the summed products of the chosen orders, the printer (the
// delivery-note printer of the print settings first; it may be typed), 提货单模板 (the order module's template manager), 预览 and 打印.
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
    public class BillOfLoadingView : XtraForm
    {
        private readonly DataGridView dgvProducts = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly ComboBox cmbPrinter = new ComboBox { Name = "cmbPrinter", Location = new Point(60, 10), Width = 250 };
        private IList<Bill_orderProduct> _productList = new List<Bill_orderProduct>();

        public BillOfLoadingPresenter Presenter { get; set; }

        public BillOfLoadingView()
        {
            Text = "打印提货单";
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            dgvProducts.Columns.Add("itemName", "商品名称");
            dgvProducts.Columns.Add("productSellProperty", "销售属性");
            dgvProducts.Columns.Add("outerCode", "商家编码");
            dgvProducts.Columns.Add("nums", "数量");
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 45 };
            bottom.Controls.Add(new Label { Text = "打印机", Location = new Point(10, 13), AutoSize = true });
            bottom.Controls.Add(cmbPrinter);
            Button btnTemplate = new Button { Text = "提货单模板", Location = new Point(320, 9), Width = 90 };
            Button btnView = new Button { Text = "预览", Location = new Point(420, 9), Width = 65 };
            Button btnPrint = new Button { Text = "打印", Location = new Point(490, 9), Width = 65 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(560, 9), Width = 65 };
            btnTemplate.Click += delegate { Presenter.StartInvoiceTemplateManageView(); };
            btnView.Click += delegate { Presenter.PrintView(_productList, cmbPrinter.Text); };
            btnPrint.Click += btnPrint_Click;
            btnCancel.Click += delegate { Close(); };
            bottom.Controls.AddRange(new Control[] { btnTemplate, btnView, btnPrint, btnCancel });
            Controls.Add(dgvProducts);
            Controls.Add(bottom);
        }

        /// <summary>
        /// 打印机：打印设置中的发货单打印机在前
        /// </summary>
        public void InitialView(Bill_printSet printSet, IList<string> printers)
        {
            cmbPrinter.Items.Clear();
            foreach (string printer in printers)
            {
                cmbPrinter.Items.Add(printer);
            }
            if (printSet != null && !string.IsNullOrEmpty(printSet.Invoicetmpprinter))
            {
                cmbPrinter.Text = printSet.Invoicetmpprinter;
            }
            else if (cmbPrinter.Items.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
        }

        public void BindView(IList<Bill_orderProduct> productList)
        {
            _productList = productList ?? new List<Bill_orderProduct>();
            dgvProducts.Rows.Clear();
            foreach (Bill_orderProduct product in _productList)
            {
                dgvProducts.Rows.Add(product.Productname, product.Productsellproperty, product.Outercode, product.Nums);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbPrinter.Text))
            {
                XtraMessageBox.Show("请选择打印机!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Presenter.Print(_productList, cmbPrinter.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
