// ChoosePrinterAndTmpView: the delivery-note printer and template chooser that ChoosePrinterAndTmpPresenter (part 065) drives; no part of this
// tool holds it. The 1688 tool's written one (projects/jalrero.IxvonexOrderPrint/View/PrintViews.cs), reading its lists through the presenter
// as this tool's presenter has it; 打印效果设置 (part 220's) opens the chosen template's layout settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.View
{
    /// <summary>
    /// 发货单打印机与发货单模板
    /// </summary>
    public class ChoosePrinterAndTmpView : XtraUserControl
    {
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, 5), Width = 290 };
        private readonly ComboBox cmbInvoiceTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(95, 33), Width = 290 };

        public IChoosePrinterAndTmpPresenter Presenter { get; set; }

        public ChoosePrinterAndTmpView()
        {
            Size = new Size(500, 62);
            Controls.Add(new Label { Text = "发货单打印机", Location = new Point(5, 8), AutoSize = true });
            Controls.Add(new Label { Text = "发货单模板", Location = new Point(5, 36), AutoSize = true });
            Controls.Add(cmbPrinter);
            Controls.Add(cmbInvoiceTmp);
            SimpleButton btnSetPrint = new SimpleButton { Text = "打印效果设置", Location = new Point(392, 31), Size = new Size(100, 25) };
            btnSetPrint.Click += btnSetPrint_Click;
            Controls.Add(btnSetPrint);
        }

        /// <summary>
        /// 打印效果设置：纸张大小、字体、页面边距、纵向横向（按模板名找 Tool\ORDERCOMMON\Report 下的 .grf）
        /// </summary>
        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbInvoiceTmp.Text))
            {
                XtraMessageBox.Show("请选择发货单模板", "操作提示");
                return;
            }
            string fileName = Path.Combine(AppConfig.CurrentDomainDirectory, "Tool", "ORDERCOMMON", "Report", cmbInvoiceTmp.Text.Trim() + ".grf");
            if (!File.Exists(fileName))
            {
                XtraMessageBox.Show("加载模板失败", "操作提示");
                return;
            }
            Presenter.ShowDeleverBillSetCntView(fileName);
        }

        public void InitialView(Bill_printSet printSet)
        {
            foreach (string printer in Presenter.GetPrinters())
            {
                cmbPrinter.Items.Add(printer);
            }
            cmbInvoiceTmp.DisplayMember = "Tmpname";
            cmbInvoiceTmp.ValueMember = "Id";
            cmbInvoiceTmp.DataSource = new List<Sys_invoiceTmp>(Presenter.GetAllSysInvoiceTmp());
            if (printSet != null)
            {
                cmbPrinter.SelectedItem = printSet.Invoicetmpprinter;
                cmbInvoiceTmp.SelectedValue = printSet.Defaultinvoicetmpid;
            }
            if (cmbPrinter.SelectedIndex < 0 && cmbPrinter.Items.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
        }

        public string Printer
        {
            get { return cmbPrinter.Text; }
        }

        public string InvoiceTmp
        {
            get { return cmbInvoiceTmp.Text; }
        }

        public int InvoiceTmpId
        {
            get { return DataConvert.ToInt(cmbInvoiceTmp.SelectedValue); }
        }

        /// <summary>
        /// 每单一个打印单号（已打印过发货单的沿用）
        /// </summary>
        public Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> orders)
        {
            Dictionary<string, IList<Bill_order>> result = new Dictionary<string, IList<Bill_order>>();
            long deliverPrintNo = DataConvert.ToLong(Presenter.GetLastDeliverPrintNo());
            foreach (Bill_order order in orders)
            {
                if (string.IsNullOrEmpty(order.Deliveryprintno))
                {
                    deliverPrintNo++;
                    order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                }
                if (!result.ContainsKey(order.Deliveryprintno))
                {
                    result[order.Deliveryprintno] = new List<Bill_order>();
                }
                result[order.Deliveryprintno].Add(order);
            }
            Presenter.SaveLastDeliverPrintNo(string.Format("{0:d9}", deliverPrintNo));
            return result;
        }

        /// <summary>
        /// 合并：收货人、手机、地区、地址都相同的订单共用一个打印单号
        /// </summary>
        public Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> orders)
        {
            Dictionary<string, string> printNoOfReceiver = new Dictionary<string, string>();
            foreach (Bill_order order in orders)
            {
                string key = order.Shopid + "_" + order.Receivername + "_" + order.Receivermobile + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress;
                if (printNoOfReceiver.ContainsKey(key))
                {
                    order.Deliveryprintno = printNoOfReceiver[key];
                }
                else
                {
                    order.Deliveryprintno = string.Empty;
                    SeperateOrderLogisticNo(new List<Bill_order> { order });
                    printNoOfReceiver[key] = order.Deliveryprintno;
                }
            }
            return SeperateOrderLogisticNo(orders);
        }
    }
}
