// The window that PrintSetView's 打印机分配 opens (no part holds it; the Taobao tool's copy in this namespace): for each chosen printer, the express template it prints;
// listPrinterToTemplate holds the assignment (one Bill_printerToTemplate per printer with a template) after OK.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.WeldeNo.IPresenter;

namespace jalrero.WeldeNo.View
{
    public class PrinterToShipTemplateView : XtraForm
    {
        private readonly List<KeyValuePair<string, ComboBox>> _rows = new List<KeyValuePair<string, ComboBox>>();

        public IPrintSetPresenter Presenter;
        public IList<Bill_printerToTemplate> listPrinterToTemplate;

        public PrinterToShipTemplateView()
        {
            this.Text = "打印机与快递单模板";
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public void InitalView(string[] printers, IList<Sys_shipTemplate> listShipTemplate, IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            int top = 12;
            foreach (string printer in printers)
            {
                if (string.IsNullOrEmpty(printer))
                {
                    continue;
                }
                this.Controls.Add(new Label { Text = printer, Location = new Point(12, top + 3), Size = new Size(150, 20) });
                ComboBox cmb = new ComboBox { Location = new Point(170, top), Width = 180, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ShipTemplateName", ValueMember = "Id" };
                cmb.BindingContext = new BindingContext();
                cmb.DataSource = new List<Sys_shipTemplate>(listShipTemplate);
                cmb.SelectedIndex = -1;
                foreach (Bill_printerToTemplate p in listPrinterToTmp ?? new List<Bill_printerToTemplate>())
                {
                    if (p.Printers == printer)
                    {
                        cmb.SelectedValue = p.Logisticstmpid;
                    }
                }
                this.Controls.Add(cmb);
                _rows.Add(new KeyValuePair<string, ComboBox>(printer, cmb));
                top += 30;
            }
            Button ok = new Button { Name = "btnOK", Text = "确定", Location = new Point(140, top + 10), Width = 80 };
            ok.Click += (s, e) =>
            {
                listPrinterToTemplate = new List<Bill_printerToTemplate>();
                foreach (KeyValuePair<string, ComboBox> row in _rows)
                {
                    Sys_shipTemplate template = row.Value.SelectedItem as Sys_shipTemplate;
                    if (template != null)
                    {
                        listPrinterToTemplate.Add(new Bill_printerToTemplate { Printers = row.Key, Logisticstmpid = template.Id, Logisticstmpname = template.ShipTemplateName });
                    }
                }
                this.DialogResult = DialogResult.OK;
            };
            this.Controls.Add(ok);
            this.ClientSize = new Size(370, top + 50);
        }
    }
}
