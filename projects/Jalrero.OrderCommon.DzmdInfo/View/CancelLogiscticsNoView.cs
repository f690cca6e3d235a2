// The e-waybill number window that CancelLogiscticsNoPresenter opens for one order's number record (no part holds it): the numbers taken
// for the order, and for the chosen one cancel (回收), print again or preview again.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class CancelLogiscticsNoView : XtraForm
    {
        private readonly ListBox lstNumbers;
        private Bill_LogisticsNoCounts _count;
        private int _sysId;

        public ICancelLogiscticsNoPresenter Presenter;

        public CancelLogiscticsNoView()
        {
            this.Text = "电子面单号";
            this.ClientSize = new Size(360, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(new Label { Name = "lblOrderCode", Location = new Point(12, 12), AutoSize = true });
            lstNumbers = new ListBox { Name = "lstNumbers", Location = new Point(12, 35), Size = new Size(336, 210) };
            this.Controls.Add(lstNumbers);
            AddButton("btnCancel", "回收单号", 12, (order, no) => Presenter.CancelLogiscticsNo(order, no, _sysId));
            AddButton("btnRepeatPrint", "重新打印", 128, (order, no) => Presenter.RepeatPrint(order, _sysId));
            AddButton("btnRepeatView", "重新预览", 244, (order, no) => Presenter.RepeatView(order, _sysId));
        }

        private void AddButton(string name, string text, int left, Action<Bill_orders, string> action)
        {
            Button button = new Button { Name = name, Text = text, Location = new Point(left, 258), Width = 104 };
            button.Click += (s, e) =>
            {
                string number = lstNumbers.SelectedItem as string;
                if (string.IsNullOrEmpty(number))
                {
                    ShowErrorMsg("请先选择电子面单号");
                    return;
                }
                Bill_orders order = Presenter.GetOrder(_count.OrderCode, _sysId);
                if (order == null)
                {
                    ShowErrorMsg("找不到订单" + _count.OrderCode);
                    return;
                }
                action(order, number);
            };
            this.Controls.Add(button);
        }

        /// <summary>
        /// Shows the order's numbers, the comma-separated list the record keeps.
        /// </summary>
        public void InitialData(Bill_LogisticsNoCounts count, int sysId)
        {
            _count = count;
            _sysId = sysId;
            this.Controls["lblOrderCode"].Text = "订单编号：" + count.OrderCode;
            lstNumbers.Items.Clear();
            foreach (string number in (count.LogisticsNo ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                lstNumbers.Items.Add(number);
            }
        }

        public void ShowErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg, "提示");
        }

        public void CloseView()
        {
            this.Close();
        }
    }
}
