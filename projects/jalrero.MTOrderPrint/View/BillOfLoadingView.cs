// BillOfLoadingView: the bill-of-loading window (提货单: the selected orders' goods summed per item) that BillOfLoadingPresenter opens; no part
// of any order tool holds it, written in its plainest form from the presenter's calls (Presenter, InitialView, BindView) and the presenter's
// members it offers: the printer (GetPrinters), 预览 (PrintView) and 打印 (Print).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.View
{
    public class BillOfLoadingView : XtraForm
    {
        private DataGridView dgvProduct;
        private ComboBox cmbPrinter;
        private Button btnPrintView;
        private Button btnPrint;
        private IList<Bill_orderProduct> _productList = new List<Bill_orderProduct>();

        public IBillOfLoadingPresenter Presenter { get; set; }

        public BillOfLoadingView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>列出提货单的商品</summary>
        public void BindView(IList<Bill_orderProduct> productList)
        {
            _productList = productList ?? new List<Bill_orderProduct>();
            dgvProduct.Rows.Clear();
            foreach (Bill_orderProduct product in _productList)
            {
                dgvProduct.Rows.Add(product.Productname, product.Outercode, product.Nums);
            }
        }

        /// <summary>打印机：可用打印机，默认选中打印设置中的发货单打印机</summary>
        public void InitialView(Bill_printSet printSet)
        {
            cmbPrinter.Items.Clear();
            foreach (string printer in Presenter.GetPrinters())
            {
                cmbPrinter.Items.Add(printer);
            }
            if (printSet != null && !string.IsNullOrEmpty(printSet.Invoicetmpprinter) && cmbPrinter.Items.Contains(printSet.Invoicetmpprinter))
            {
                cmbPrinter.SelectedItem = printSet.Invoicetmpprinter;
            }
            else if (cmbPrinter.Items.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
        }

        private bool Check()
        {
            if (_productList.Count == 0)
            {
                XtraMessageBox.Show("没有可打印的商品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                Presenter.PrintView(_productList, Convert.ToString(cmbPrinter.SelectedItem));
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (Check())
            {
                Presenter.Print(_productList, Convert.ToString(cmbPrinter.SelectedItem));
                Close();
            }
        }

        private void InitializeComponent()
        {
            dgvProduct = new DataGridView();
            cmbPrinter = new ComboBox();
            btnPrintView = new Button();
            btnPrint = new Button();
            SuspendLayout();
            dgvProduct.Location = new System.Drawing.Point(12, 12);
            dgvProduct.Size = new System.Drawing.Size(520, 300);
            dgvProduct.Name = "dgvProduct";
            dgvProduct.AllowUserToAddRows = false;
            dgvProduct.ReadOnly = true;
            dgvProduct.Columns.Add("colProductName", "商品名称");
            dgvProduct.Columns.Add("colOuterCode", "商家编码");
            dgvProduct.Columns.Add("colNums", "数量");
            cmbPrinter.Location = new System.Drawing.Point(12, 324);
            cmbPrinter.Size = new System.Drawing.Size(250, 22);
            cmbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrinter.Name = "cmbPrinter";
            btnPrintView.Text = "预览";
            btnPrintView.Name = "btnPrintView";
            btnPrintView.Location = new System.Drawing.Point(376, 322);
            btnPrintView.Click += btnPrintView_Click;
            btnPrint.Text = "打印";
            btnPrint.Name = "btnPrint";
            btnPrint.Location = new System.Drawing.Point(457, 322);
            btnPrint.Click += btnPrint_Click;
            ClientSize = new System.Drawing.Size(544, 358);
            Controls.Add(dgvProduct);
            Controls.Add(cmbPrinter);
            Controls.Add(btnPrintView);
            Controls.Add(btnPrint);
            Name = "BillOfLoadingView";
            Text = "打印提货单";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
