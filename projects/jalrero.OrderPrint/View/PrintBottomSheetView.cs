// PrintBottomSheetView: the 打印底单 dialog of the order list (print an order's express slip again with its waybill number, print time, short
// address and package place); no part holds this tool's, written from the Amazon order tool's copy (part 220) and OrderListPresenter's calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;

namespace jalrero.OrderPrint.View
{
    public class PrintBottomSheetView : XtraForm
    {
        private Bill_order _order = new Bill_order();
        public IOrderListPresenter Presenter;
        private TextBox txtLogisticsNo;
        private TextBox txtPrintTime;
        private TextBox txtShortAddress;
        private TextBox txtPackageName;

        public PrintBottomSheetView()
        {
            Text = "打印底单";
            ClientSize = new Size(323, 198);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            txtLogisticsNo = AddField("运单号", 15);
            txtPrintTime = AddField("打印时间", 45);
            txtShortAddress = AddField("大头笔", 75);
            txtPackageName = AddField("集包地", 105);
            AddButton("打印", 30, delegate { Presenter.RepeatPrint(ReadOrder()); Close(); });
            AddButton("预览", 125, delegate { Presenter.RepeatView(ReadOrder()); Close(); });
            AddButton("关闭", 220, delegate { Close(); });
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitialView(Bill_order order)
        {
            _order = order;
            txtLogisticsNo.Text = order.Logisticsno;
            txtShortAddress.Text = order.ShortAddress + order.KcSaleCheckInCode;
            txtPackageName.Text = order.KcSaleCheckCode.Trim(',');
            txtPrintTime.Text = order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss").Contains("0001") ? "" : order.Logisticsprinttime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// The order with what the dialog holds, printed through the cainiao component unless the user turned it off.
        /// </summary>
        private Bill_order ReadOrder()
        {
            _order.IsCaiNiaoPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true") != "false";
            _order.Logisticsno = txtLogisticsNo.Text.Trim();
            _order.Logisticsprinttime = DataConvert.ToDateTime(txtPrintTime.Text.Trim());
            string shortAddress = txtShortAddress.Text.Trim();
            _order.ShortAddress = !string.IsNullOrEmpty(_order.KcSaleCheckInCode) && shortAddress.EndsWith(_order.KcSaleCheckInCode) ? shortAddress.Substring(0, shortAddress.Length - _order.KcSaleCheckInCode.Length).Trim() : shortAddress;
            _order.KcSaleCheckCode = txtPackageName.Text.Trim();
            return _order;
        }

        private TextBox AddField(string label, int top)
        {
            Controls.Add(new Label { Text = label, Location = new Point(20, top + 3), AutoSize = true });
            TextBox box = new TextBox { Location = new Point(90, top), Width = 200 };
            Controls.Add(box);
            return box;
        }

        private void AddButton(string text, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(left, 150), Size = new Size(75, 25) };
            button.Click += click;
            Controls.Add(button);
        }
    }
}
