// BillOfLoadingView: the pick list (提货单) dialog that BillOfLoadingPresenter (part 248) opens; no part of any tool holds it: written after the FCC tool's
// (projects/jalrero.SoldaFen) from the presenter's calls (Presenter, InitialView, BindView, ShowDialog; it calls GetPrinters, PrintView and Print).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;

namespace jalrero.AmazonOrderPrint.View
{
    public class BillOfLoadingView : Form
    {
        private IList<Bill_orderProduct> _productList = new List<Bill_orderProduct>();
        private DataGridView dgvProduct;
        private ComboBox cmbPrinter;
        private Button btnPreview;
        private Button btnPrint;
        private Button btnCancel;

        public BillOfLoadingView()
        {
            InitializeComponent();
        }

        public IBillOfLoadingPresenter Presenter { get; set; }

        /// <summary>
        /// 打印机：the saved delivery-note printer while it is installed, else the first one.
        /// </summary>
        public void InitialView(Bill_printSet printSet)
        {
            IList<string> printers = Presenter.GetPrinters();
            cmbPrinter.Items.Clear();
            foreach (string printer in printers)
            {
                cmbPrinter.Items.Add(printer);
            }
            if (printSet != null && !string.IsNullOrEmpty(printSet.Invoicetmpprinter) && printers.IndexOf(printSet.Invoicetmpprinter) >= 0)
            {
                cmbPrinter.Text = printSet.Invoicetmpprinter;
            }
            else if (printers.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 提货商品：one row per product the service summed.
        /// </summary>
        public void BindView(IList<Bill_orderProduct> productList)
        {
            _productList = productList;
            dgvProduct.Rows.Clear();
            foreach (Bill_orderProduct product in productList)
            {
                dgvProduct.Rows.Add(product.Productname, product.Productsellproperty, product.Outercode, product.Nums);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            Presenter.PrintView(_productList, cmbPrinter.Text);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Presenter.Print(_productList, cmbPrinter.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            dgvProduct = new DataGridView();
            cmbPrinter = new ComboBox();
            btnPreview = new Button();
            btnPrint = new Button();
            btnCancel = new Button();
            Label lblPrinter = new Label();

            dgvProduct.Location = new Point(12, 12);
            dgvProduct.Size = new Size(560, 260);
            dgvProduct.AllowUserToAddRows = false;
            dgvProduct.ReadOnly = true;
            dgvProduct.RowHeadersVisible = false;
            dgvProduct.Columns.Add("productName", "商品名称");
            dgvProduct.Columns.Add("productSellProperty", "销售属性");
            dgvProduct.Columns.Add("outerCode", "商家编码");
            dgvProduct.Columns.Add("nums", "数量");
            dgvProduct.Columns[0].Width = 220;

            lblPrinter.Text = "打印机";
            lblPrinter.Location = new Point(12, 287);
            lblPrinter.AutoSize = true;
            cmbPrinter.Location = new Point(70, 284);
            cmbPrinter.Size = new Size(200, 22);
            cmbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;

            btnPreview.Text = "打印预览";
            btnPreview.Location = new Point(300, 282);
            btnPreview.Size = new Size(85, 26);
            btnPreview.Click += btnPreview_Click;
            btnPrint.Text = "打印";
            btnPrint.Location = new Point(394, 282);
            btnPrint.Size = new Size(85, 26);
            btnPrint.Click += btnPrint_Click;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(488, 282);
            btnCancel.Size = new Size(85, 26);
            btnCancel.Click += btnCancel_Click;

            ClientSize = new Size(584, 320);
            Controls.AddRange(new Control[] { dgvProduct, lblPrinter, cmbPrinter, btnPreview, btnPrint, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "打印提货单";
        }
    }
}
