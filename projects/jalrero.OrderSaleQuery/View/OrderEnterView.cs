// OrderEnterView: the hand order entry (录入订单) that OrderEnterPresenter.showEnterView opens; no part of this tool holds it (the WeldeNo
// tool's, part 131, is that tool's refund form), written in its plainest form from the presenter's calls: the order's number, buyer and
// receiver, the receiver's city (SettingLocationCity), its goods from the goods store (ChooseProductView → getProductToBillDic) and 保存
// (InsertBillOrderAndProduct).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleQuery.View
{
    public class OrderEnterView : XtraForm
    {
        private readonly TextBox txtOrderCode = new TextBox { Width = 260 };
        private readonly TextBox txtBuyerNick = new TextBox { Width = 260 };
        private readonly TextBox txtReceiverName = new TextBox { Width = 260 };
        private readonly TextBox txtMobile = new TextBox { Width = 260 };
        private readonly TextBox txtCity = new TextBox { Width = 200, ReadOnly = true };
        private readonly TextBox txtAddress = new TextBox { Width = 260 };
        private readonly Label lblProducts = new Label { AutoSize = true };
        private int _distinctId;
        private IList<int> _productIds = new List<int>();

        public IOrderEnterPresenter Presenter { get; set; }

        public OrderEnterView()
        {
            Text = "录入订单";
            ClientSize = new Size(420, 330);
            StartPosition = FormStartPosition.CenterParent;
            Icon = ToolServer.ToolBoxIcon;
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            SimpleButton btnCity = new SimpleButton { Text = "设置" };
            SimpleButton btnProducts = new SimpleButton { Text = "选择商品" };
            btnCity.Click += delegate { txtCity.Text = Presenter.SettingLocationCity(out _distinctId); };
            btnProducts.Click += btnProducts_Click;
            FlowLayoutPanel city = new FlowLayoutPanel { AutoSize = true };
            city.Controls.AddRange(new Control[] { txtCity, btnCity });
            FlowLayoutPanel products = new FlowLayoutPanel { AutoSize = true };
            products.Controls.AddRange(new Control[] { btnProducts, lblProducts });
            AddRow(table, "订单编号", txtOrderCode);
            AddRow(table, "买家昵称", txtBuyerNick);
            AddRow(table, "收货人", txtReceiverName);
            AddRow(table, "手机", txtMobile);
            AddRow(table, "所在地区", city);
            AddRow(table, "详细地址", txtAddress);
            AddRow(table, "商品", products);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            SimpleButton btnCancel = new SimpleButton { Text = "取消" };
            SimpleButton btnSave = new SimpleButton { Text = "保存" };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            btnSave.Click += btnSave_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnSave });
            Controls.Add(table);
            Controls.Add(buttons);
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        private void btnProducts_Click(object sender, EventArgs e)
        {
            ChooseProductView view = new ChooseProductView { Presenter = Presenter };
            if (view.ShowView() == DialogResult.OK)
            {
                _productIds = view.ReturnValue;
                lblProducts.Text = "已选 " + _productIds.Count + " 件商品";
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string orderCode = txtOrderCode.Text.Trim();
            if (string.IsNullOrEmpty(orderCode) || string.IsNullOrEmpty(txtReceiverName.Text.Trim()))
            {
                XtraMessageBox.Show("请输入订单编号和收货人", "操作提示");
                return;
            }
            Bill_order order = new Bill_order
            {
                Ordercode = orderCode,
                Buyernick = txtBuyerNick.Text.Trim(),
                Receivername = txtReceiverName.Text.Trim(),
                Receivermobile = txtMobile.Text.Trim(),
                Receiverdistrict = txtCity.Text,
                Receiverdistrictid = _distinctId,
                Receiverstreetaddress = txtAddress.Text.Trim(),
                State = (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS,
                Tradetime = DateTime.Now,
                Modifytime = DateTime.Now
            };
            Presenter.InsertBillOrderAndProduct(new Dictionary<string, Bill_order> { { orderCode, order } }, Presenter.getProductToBillDic(orderCode, _productIds));
            DialogResult = DialogResult.OK;
        }
    }
}
