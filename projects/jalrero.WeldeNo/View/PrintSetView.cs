// PrintSetView: the print settings window (打印设置) that PrintSetPresenter opens, holding the settings panel UCPrintSetView (part 131); no part
// of this tool holds it. Written in its plainest form: the panel, 保存 (SaveSetData, which closes it once saved: PrintSetPresenter.SavePrintSet) and
// 取消 (CancelSet); it opens in the middle of the screen, as the sister tools' PrintSetView (part 127).
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;

namespace jalrero.WeldeNo.View
{
    public class PrintSetView : XtraForm
    {
        private readonly UCPrintSetView ucPrintSetView = new UCPrintSetView { Dock = DockStyle.Fill };

        public PrintSetView()
        {
            this.Text = "打印设置";
            this.ClientSize = new System.Drawing.Size(ucPrintSetView.Width, ucPrintSetView.Height + 40);
            this.StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            SimpleButton btnCancel = new SimpleButton { Text = "取消" };
            SimpleButton btnSave = new SimpleButton { Text = "保存" };
            bar.Controls.AddRange(new Control[] { btnCancel, btnSave });
            this.Controls.Add(ucPrintSetView);
            this.Controls.Add(bar);
            btnSave.Click += delegate { ucPrintSetView.SaveSetData(); };
            btnCancel.Click += delegate { ucPrintSetView.CancelSet(); this.Close(); };
        }

        public IPrintSetPresenter Presenter
        {
            set { ucPrintSetView.Presenter = value; }
        }

        public IManageDeleveryPresenter ManDeleveryPresenter
        {
            set { ucPrintSetView.ManDeleveryPresenter = value; }
        }

        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter
        {
            set { ucPrintSetView.InvoiceTmpPresenter = value; }
        }

        public void InitalView(Bill_printSet printSet, IList<Bill_deliveryAddress> listDelivers, IList<Sys_shipTemplate> listShipTemplate, IList<string> listPrinters,
            IList<Bill_printerToTemplate> listPrinterToTem, IList<Sys_invoiceTmp> listInvoiceTmp)
        {
            ucPrintSetView.InitalView(printSet, listDelivers, listShipTemplate, listPrinters, listPrinterToTem, listInvoiceTmp);
        }
    }
}
