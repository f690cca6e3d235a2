// SMSBillMessageSendView: the order page of 订单通知 (催付 / 延迟发货 tabs) that SMSBillMessageSendPresenter shows; no part holds it (nor a copy in
// another tool), written in its plainest form from the presenter's calls: shop, period, order code, receiver and mobile, 查询 (GetBillOrderList),
// the orders with their shop (GetShopNameByShopId), and 发送短信 with the ticked orders (OnStartMessageSend).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.View
{
    public class SMSBillMessageSendView : XtraUserControl
    {
        private readonly ComboBox cmbShop = new ComboBox { Location = new Point(50, 9), Size = new Size(120, 21), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbShop" };
        private readonly ComboBox cmbTradeTime = new ComboBox { Location = new Point(220, 9), Size = new Size(90, 21), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbTradeTime" };
        private readonly TextBox txtOrderCode = new TextBox { Location = new Point(370, 9), Size = new Size(120, 21), Name = "txtOrderCode" };
        private readonly TextBox txtReceiverName = new TextBox { Location = new Point(50, 41), Size = new Size(120, 21), Name = "txtReceiverName" };
        private readonly TextBox txtMobile = new TextBox { Location = new Point(220, 41), Size = new Size(120, 21), Name = "txtMobile" };
        private readonly Label lblState = new Label { Location = new Point(560, 12), AutoSize = true, Name = "lblState" };
        private readonly DataGridView dgvBillOrderInfo = new DataGridView { Location = new Point(10, 75), Size = new Size(760, 330), Name = "dgvBillOrderInfo", AllowUserToAddRows = false, RowHeadersVisible = false, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
        private IList<Bill_order> _orders = new List<Bill_order>();

        public ISMSBillMessageSendPresenter Presenter { get; set; }

        public SMSBillMessageSendView()
        {
            Button btnQuery = new Button { Location = new Point(360, 39), Size = new Size(80, 25), Text = "查询", Name = "btnQuery" };
            Button btnSend = new Button { Location = new Point(450, 39), Size = new Size(80, 25), Text = "发送短信", Name = "btnSend" };
            btnQuery.Click += (s, e) => Query();
            btnSend.Click += new EventHandler(btnSend_Click);
            Controls.AddRange(new Control[] { Caption(10, 12, "店铺"), cmbShop, Caption(180, 12, "时间"), cmbTradeTime, Caption(320, 12, "订单号"), txtOrderCode,
                Caption(10, 44, "收货人"), txtReceiverName, Caption(180, 44, "手机"), txtMobile, lblState, btnQuery, btnSend, dgvBillOrderInfo });
            Name = "SMSBillMessageSendView";
            Size = new Size(780, 415);
        }

        private static Label Caption(int x, int y, string text)
        {
            return new Label { Location = new Point(x, y), AutoSize = true, Text = text };
        }

        /// <summary>
        /// 订单状态：0 等待付款（催付），1 等待发货（延迟发货）
        /// </summary>
        public void SetView(int orderState)
        {
            lblState.Text = orderState == 0 ? "等待付款的订单" : "等待发货的订单";
        }

        public void InitdgvBillOrderInfo()
        {
            dgvBillOrderInfo.Columns.Clear();
            dgvBillOrderInfo.Columns.Add(new DataGridViewCheckBoxColumn { Name = "check", HeaderText = "", Width = 30 });
            foreach (string[] column in new[] { new[] { "shopName", "店铺" }, new[] { "orderCode", "订单号" }, new[] { "receiverName", "收货人" }, new[] { "buyerNick", "买家" }, new[] { "mobile", "手机" }, new[] { "tradeTime", "下单时间" } })
            {
                dgvBillOrderInfo.Columns.Add(column[0], column[1]);
                dgvBillOrderInfo.Columns[column[0]].ReadOnly = true;
            }
            dgvBillOrderInfo.Columns["tradeTime"].Width = 140;
        }

        public void InitcmbShop(IList<BeanWithImg> shops)
        {
            cmbShop.DataSource = shops;
            cmbShop.DisplayMember = "Name";
            cmbShop.ValueMember = "Value";
        }

        public void InitcmbTradeTime(IList<Bean> days)
        {
            cmbTradeTime.DataSource = days;
            cmbTradeTime.DisplayMember = "Name";
            cmbTradeTime.ValueMember = "Value";
        }

        private void Query()
        {
            Bean days = cmbTradeTime.SelectedItem as Bean;
            string tradeTime = DateTime.Now.AddDays(-DataConvert.ToInt(days == null ? "1" : days.Value)).ToString("yyyy-MM-dd HH:mm:ss");
            Bean shop = cmbShop.SelectedItem as Bean;
            _orders = Presenter.GetBillOrderList(shop == null ? 0 : DataConvert.ToInt(shop.Value), txtOrderCode.Text.Trim(), txtReceiverName.Text.Trim(), tradeTime, Presenter.OrderState, txtMobile.Text.Trim());
            dgvBillOrderInfo.Rows.Clear();
            foreach (Bill_order order in _orders)
            {
                dgvBillOrderInfo.Rows.Add(false, Presenter.GetShopNameByShopId(order.Shopid), order.Ordercode, order.Receivername, order.Buyernick, order.Receivermobile, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            dgvBillOrderInfo.EndEdit();
            IList<Bill_order> chosen = _orders.Where((o, i) => Convert.ToBoolean(dgvBillOrderInfo.Rows[i].Cells["check"].Value)).ToList();
            if (chosen.Count == 0)
            {
                XtraMessageBox.Show("请选择要发送短信的订单", "提示", MessageBoxButtons.OK);
                return;
            }
            Presenter.OnStartMessageSend(chosen);
        }
    }
}
