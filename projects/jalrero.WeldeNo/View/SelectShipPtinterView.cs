// The window that PrintSetView's 选择打印机 opens (no part holds it; the Taobao tool's copy in this namespace): the installed printers to check for printing express slips on several
// printers; printers holds the checked ones joined by ';' (as Bill_printSet.Logisticsprinters keeps them).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace jalrero.WeldeNo.View
{
    public class SelectShipPtinterView : XtraForm
    {
        private readonly CheckedListBox lstPrinter;

        public string printers;

        public SelectShipPtinterView()
        {
            this.Text = "选择打印机";
            this.ClientSize = new Size(320, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            lstPrinter = new CheckedListBox { Name = "lstPrinter", Location = new Point(12, 12), Size = new Size(296, 240), CheckOnClick = true };
            this.Controls.Add(lstPrinter);
            Button ok = new Button { Name = "btnOK", Text = "确定", Location = new Point(120, 262), Width = 80 };
            ok.Click += (s, e) =>
            {
                List<string> list = new List<string>();
                foreach (object item in lstPrinter.CheckedItems)
                {
                    list.Add(item.ToString());
                }
                printers = string.Join(";", list.ToArray());
                this.DialogResult = DialogResult.OK;
            };
            this.Controls.Add(ok);
        }

        public void InitalView(IList<string> listPrinter)
        {
            lstPrinter.Items.Clear();
            foreach (string printer in listPrinter)
            {
                lstPrinter.Items.Add(printer);
            }
        }
    }
}
