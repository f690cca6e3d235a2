// OrderListView: the tool's main view; no part of this tool holds it (nor any other view of it), written in its plainest form after the other order
// tools' order list (the Mogujie and Beike youpin tools' OrderListView and download view): the shop choice with 添加网店, the tool's orders, the
// download conditions with 下载订单, and one button for each other job of its services and daos on the chosen orders (打印快递单 through the
// express-slip dialog, 设为默认发货人, 评价), each calling the tool's ToolPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.DbEntity.Enum;
using jalrero.Zhe800OrderPrint.DbEntity.ViewEntity;
using jalrero.Zhe800OrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.Zhe800OrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 150 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly CheckBox chkModified = new CheckBox { Text = "按修改时间", AutoSize = true };
        private readonly ComboBox cmbState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 100 };
        private readonly TextBox txtOrderCodes = new TextBox { Width = 160 };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel shopRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            shopRow.Controls.AddRange(new Control[] { Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), NewButton("查询", (s, e) => SearchData()),
                NewButton("打印快递单", btnPrintLogistics_Click), NewButton("设为默认发货人", btnDefaultSaler_Click), NewButton("评价", btnTradeRate_Click) });
            FlowLayoutPanel downloadRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            downloadRow.Controls.AddRange(new Control[] { Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, chkModified, Caption("订单状态"), cmbState,
                Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click) });
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            foreach (string header in new[] { "订单编号", "订单状态", "买家", "收货人", "收货地址", "商品名称", "数量", "实付金额", "下单时间", "发货人", "快递单", "评价", "卖家备注" })
            {
                gridOrders.Columns.Add(header, header);
            }
            Controls.Add(gridOrders);
            Controls.Add(downloadRow);
            Controls.Add(shopRow);
            Controls.Add(lblMessage);
            Name = "OrderListView";
            Size = new Size(965, 583);
        }

        public IToolPresenter Presenter { get; set; }

        private static Label Caption(string text)
        {
            return new Label { Text = text, AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// 初始化：网店、下载条件（最近7天，全部状态；状态值为本工具的订单状态，见 OrderStateGetter），再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            cmbState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "" }, new Bean { Name = "等待付款", Value = "0" }, new Bean { Name = "等待发货", Value = "1" },
                new Bean { Name = "等待确认收货", Value = "2" }, new Bean { Name = "交易成功", Value = "3" }, new Bean { Name = "交易关闭", Value = "4" }, new Bean { Name = "退款中", Value = "5" } };
            dtpEnd.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now.AddDays(-7);
            SearchData();
        }

        private int ShopId
        {
            get { return DataConvert.ToInt(cmbShop.SelectedValue); }
        }

        /// <summary>
        /// 查询选中网店的订单
        /// </summary>
        public void SearchData()
        {
            if (Presenter == null)
            {
                return;
            }
            IList<Bill_order> orders = Presenter.GetOrderList(ShopId);
            gridOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                int row = gridOrders.Rows.Add(order.Ordercode, StateName(order.State), order.Buyernick, order.Receivername, order.Receiverdistrict + " " + order.Receiverstreetaddress,
                    order.Productname, order.Nums, order.Payment, order.Tradetime, order.Deliveryaddress, order.Islogisticsprinted == 1 ? "已打印" : "未打印",
                    AppraiseName(order.Appraisestate), order.Orderremark);
                gridOrders.Rows[row].Tag = order;
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        private static string StateName(int state)
        {
            return state == (int)OrderStateEnum.InRefund ? "退款中" : Enum.GetName(typeof(OrderStateEnum), state) ?? state.ToString();
        }

        private static string AppraiseName(int appraiseState)
        {
            switch (appraiseState)
            {
                case 1:
                    return "买家已评";
                case 2:
                    return "卖家已评";
                case 3:
                    return "双方已评";
                default:
                    return "双方未评";
            }
        }

        /// <summary>
        /// 选中的订单；没有选中时提示并返回 null
        /// </summary>
        private IList<Bill_order> SelectedOrders()
        {
            List<Bill_order> orders = new List<Bill_order>();
            foreach (DataGridViewRow row in gridOrders.SelectedRows)
            {
                orders.Add((Bill_order)row.Tag);
            }
            if (orders.Count == 0)
            {
                XtraMessageBox.Show("请选择订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            orders.Reverse();
            return orders;
        }

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            if (Presenter.CreateNewShop())
            {
                cmbShop.DataSource = Presenter.GetShop();
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (ShopId <= 0)
            {
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            OrderConditionEntity condition = new OrderConditionEntity();
            condition.ShopId = ShopId;
            condition.SysId = 21;
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.IsCoverProperty = true;
            condition.CreateOrUpdate = chkModified.Checked ? DownloadTypeEnum.Update.ToString() : DownloadTypeEnum.Create.ToString();
            condition.StartTime = dtpStart.Value;
            condition.EndTime = dtpEnd.Value;
            condition.State = DataConvert.ToString(cmbState.SelectedValue);
            Cursor = Cursors.WaitCursor;
            DownloadMessage message;
            try
            {
                message = Presenter.DownLoadOfOrderDetail(condition);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (message.IsOk)
            {
                XtraMessageBox.Show("下载完成，共下载" + message.TotalResults + "个订单。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                XtraMessageBox.Show("下载订单失败！" + message.ErrorMessage, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            SearchData();
        }

        private void btnPrintLogistics_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders == null)
            {
                return;
            }
            using (PrintLogisticsView printView = new PrintLogisticsView(Presenter, orders))
            {
                printView.ShowDialog(this);
            }
            SearchData();
        }

        private void btnDefaultSaler_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders == null)
            {
                return;
            }
            if (Presenter.SetDefaultSaler(orders) == null)
            {
                XtraMessageBox.Show("没有默认发货人！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            SearchData();
        }

        private void btnTradeRate_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders == null)
            {
                return;
            }
            List<int> orderIds = new List<int>();
            foreach (Bill_order order in orders)
            {
                orderIds.Add(order.Id);
            }
            XtraMessageBox.Show("已评价" + Presenter.TradeRate(orderIds) + "个订单。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            SearchData();
        }
    }
}
