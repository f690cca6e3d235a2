// PrintLogisticsView: the express-slip dialog of the order list's 打印快递单 (no part of this tool holds it), written in its plainest form after
// the other order tools' print dialogs: the input the list cannot give the print service, the express template (the order modules' templates)
// and the printer, with 预览 and 打印 calling the tool's ToolPresenter for the chosen orders.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.IPresenter;

namespace jalrero.Zhe800OrderPrint.View
{
    public class PrintLogisticsView : Form
    {
        private readonly ComboBox cmbShipTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ShipTemplateName", Width = 220 };
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly IToolPresenter _presenter;
        private readonly IList<Bill_order> _orders;

        public PrintLogisticsView(IToolPresenter presenter, IList<Bill_order> orders)
        {
            _presenter = presenter;
            _orders = orders;
            Text = "打印快递单（" + orders.Count + "个订单）";
            Width = 360;
            Height = 170;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            Button btnPreview = new Button { Text = "预览", AutoSize = true };
            Button btnPrint = new Button { Text = "打印", AutoSize = true };
            btnPreview.Click += (s, e) => Print(true);
            btnPrint.Click += (s, e) => Print(false);
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnPreview, btnPrint });
            panel.Controls.AddRange(new Control[] { cmbShipTemplate, cmbPrinter, buttons });
            Controls.Add(panel);
            cmbShipTemplate.DataSource = new List<Sys_shipTemplate>(presenter.GetShipTemplates());
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cmbPrinter.Items.Add(printer);
            }
            if (cmbPrinter.Items.Count > 0)
            {
                cmbPrinter.SelectedIndex = 0;
            }
        }

        private void Print(bool isPreview)
        {
            Sys_shipTemplate shipTemplate = cmbShipTemplate.SelectedItem as Sys_shipTemplate;
            if (shipTemplate == null || cmbPrinter.SelectedItem == null)
            {
                XtraMessageBox.Show("请选择快递单模板和打印机！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string message = _presenter.PrintLogistics(_orders, shipTemplate, cmbPrinter.SelectedItem.ToString(), isPreview);
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (!isPreview)
            {
                Close();
            }
        }
    }
}
