// ScanCodeSendItemView: the order list's 扫码发货 (scan or type a waybill number; its order ships at once and the result is listed);
// no part of this tool holds it, written plain after the JD tool's copy (itself after part 236).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.View
{
    public class ScanCodeSendItemView : XtraForm
    {
        private readonly TextBox txtLogisticNo = new TextBox { Location = new Point(90, 15), Width = 250 };
        private readonly ListBox lstResult = new ListBox { Location = new Point(15, 50), Size = new Size(430, 200) };

        public IBatchSendItemPresenter Presenter { get; set; }

        public ScanCodeSendItemView()
        {
            Text = "扫码发货";
            ClientSize = new Size(460, 265);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "运单号", Location = new Point(15, 18), AutoSize = true });
            Controls.Add(txtLogisticNo);
            Controls.Add(lstResult);
            txtLogisticNo.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    SendItems();
                }
            };
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitalView()
        {
            txtLogisticNo.Text = string.Empty;
            lstResult.Items.Clear();
        }

        /// <summary>
        /// 发运单号对应的订单，结果列在下面
        /// </summary>
        public void SendItems()
        {
            string logisticNo = txtLogisticNo.Text.Trim();
            if (logisticNo.Length == 0)
            {
                return;
            }
            IList<Bill_order> orders = Presenter.GetOrderByLogisticNo(logisticNo);
            if (orders == null || orders.Count == 0)
            {
                lstResult.Items.Insert(0, logisticNo + "：没有该运单号的订单");
            }
            else
            {
                foreach (Bill_order order in orders)
                {
                    string result = Presenter.ScanCodeSendItem(order);
                    lstResult.Items.Insert(0, order.Ordercode + "：" + (string.IsNullOrEmpty(result) ? "发货成功" : result));
                }
            }
            txtLogisticNo.Text = string.Empty;
        }
    }
}
