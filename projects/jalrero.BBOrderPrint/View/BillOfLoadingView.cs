// BillOfLoadingView: the pick-list dialog (打印提货单) of BillOfLoadingPresenter (the Kuaishou tool's, part 222), written
// in its plainest form from the presenter's calls: no part or tool holds it. The merged products of the chosen orders
// (BindView), a printer (GetPrinters, the print settings' delivery printer first), 提货单模板管理, 打印预览 and 立即打印.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.View
{
    public class BillOfLoadingView : XtraForm
    {
        private readonly DataGridView dgvProducts = new DataGridView
        {
            Location = new Point(10, 10), Size = new Size(620, 300), AllowUserToAddRows = false, ReadOnly = true,
            AutoGenerateColumns = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        private readonly ComboBox cbPrinter = new ComboBox { Location = new Point(70, 322), Size = new Size(250, 20), DropDownStyle = ComboBoxStyle.DropDownList };
        private IList<Bill_orderProduct> _productList;

        public IBillOfLoadingPresenter Presenter { get; set; }

        public BillOfLoadingView()
        {
            Text = "打印提货单";
            ClientSize = new Size(640, 390);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品名称", DataPropertyName = "Productname", Width = 260 });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品销售属性", DataPropertyName = "Productsellproperty", Width = 180 });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商家编码", DataPropertyName = "Outercode", Width = 100 });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "数量", DataPropertyName = "Nums", Width = 60 });
            LabelControl lblPrinter = new LabelControl { Text = "打印机", Location = new Point(15, 325) };
            SimpleButton btnTemplate = new SimpleButton { Text = "提货单模板管理", Location = new Point(10, 355), Size = new Size(110, 25) };
            SimpleButton btnPreview = new SimpleButton { Text = "打印预览", Location = new Point(385, 355), Size = new Size(75, 25) };
            SimpleButton btnPrint = new SimpleButton { Text = "立即打印", Location = new Point(470, 355), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(555, 355), Size = new Size(75, 25) };
            btnTemplate.Click += delegate { Presenter.StartInvoiceTemplateManageView("提货单"); };
            btnPreview.Click += btnPreview_Click;
            btnPrint.Click += btnPrint_Click;
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            Controls.AddRange(new Control[] { dgvProducts, lblPrinter, cbPrinter, btnTemplate, btnPreview, btnPrint, btnCancel });
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 打印机列表，发货单打印机在前
        /// </summary>
        public void InitialView(Bill_printSet printSet)
        {
            cbPrinter.Items.Clear();
            foreach (string printer in Presenter.GetPrinters())
            {
                cbPrinter.Items.Add(printer);
            }
            if (printSet != null && !string.IsNullOrEmpty(printSet.Invoicetmpprinter) && cbPrinter.Items.Contains(printSet.Invoicetmpprinter))
            {
                cbPrinter.Text = printSet.Invoicetmpprinter;
            }
            else if (cbPrinter.Items.Count > 0)
            {
                cbPrinter.SelectedIndex = 0;
            }
        }

        public void BindView(IList<Bill_orderProduct> productList)
        {
            _productList = productList;
            dgvProducts.DataSource = new List<Bill_orderProduct>(productList);
        }

        private bool CheckPrint()
        {
            if (_productList == null || _productList.Count < 1)
            {
                XtraMessageBox.Show("没有需要打印的商品!", "提示信息");
                return false;
            }
            if (string.IsNullOrEmpty(cbPrinter.Text))
            {
                XtraMessageBox.Show("请选择打印机!", "提示信息");
                return false;
            }
            return true;
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            if (CheckPrint())
            {
                Presenter.PrintView(_productList, cbPrinter.Text);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (CheckPrint())
            {
                Presenter.Print(_productList, cbPrinter.Text);
                DialogResult = DialogResult.OK;
            }
        }
    }
}
