// OrderListView: the tool's main view; no part of this tool holds any view, so it is written in its plainest form after the other order tools'
// order list (the Beike and Renrendian tools' OrderListView): the shop choice with 添加网店, the tool's orders, the download conditions with
// 下载订单, the courier and waybill number with 发货 for the chosen order, and 打印设置, each calling the tool's ToolPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.MLSOrderPrint.DbEntity;
using jalrero.MLSOrderPrint.DbEntity.Enum;
using jalrero.MLSOrderPrint.DbEntity.ViewEntity;
using jalrero.MLSOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.MLSOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = NewCombo(150, "Name", "Value");
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly CheckBox chkModified = new CheckBox { Text = "按修改时间", AutoSize = true };
        private readonly ComboBox cmbState = NewCombo(100, "Name", "Value");
        private readonly TextBox txtOrderCodes = new TextBox { Width = 160 };
        private readonly ComboBox cmbShipCompany = NewCombo(150, "Name", "Id");
        private readonly TextBox txtLogisticsNo = new TextBox { Width = 160 };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false, MultiSelect = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel shopRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            shopRow.Controls.AddRange(new Control[] { Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), NewButton("查询", (s, e) => SearchData()),
                NewButton("打印设置", (s, e) => Presenter.ShowPrintSetView()) });
            FlowLayoutPanel downloadRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            downloadRow.Controls.AddRange(new Control[] { Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, chkModified, Caption("订单状态"), cmbState,
                Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click) });
            FlowLayoutPanel sendRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            sendRow.Controls.AddRange(new Control[] { Caption("快递公司"), cmbShipCompany, Caption("运单号"), txtLogisticsNo, NewButton("发货", btnSend_Click) });
            foreach (string header in new[] { "订单编号", "订单状态", "买家", "收货人", "收货地址", "商品名称", "数量", "实付金额", "下单时间", "快递公司", "运单号" })
            {
                gridOrders.Columns.Add(header, header);
            }
            Controls.Add(gridOrders);
            Controls.Add(sendRow);
            Controls.Add(downloadRow);
            Controls.Add(shopRow);
            Controls.Add(lblMessage);
            Name = "OrderListView";
            Size = new Size(965, 583);
        }

        public IToolPresenter Presenter { get; set; }

        private static ComboBox NewCombo(int width, string displayMember, string valueMember)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = displayMember, ValueMember = valueMember, Width = width };
        }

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
        /// 初始化：网店、快递公司、下载条件（最近7天，美丽说状态码，全部状态），再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            cmbShipCompany.DataSource = new List<Renrafen.ToolBox.DbEntity.Sys_shipCompany>(Presenter.GetShipCompanys());
            cmbState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "" }, new Bean { Name = "待付款", Value = "1" }, new Bean { Name = "待发货", Value = "2" },
                new Bean { Name = "已发货", Value = "3" }, new Bean { Name = "交易完成", Value = "4" }, new Bean { Name = "交易关闭", Value = "5" } };
            dtpEnd.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now.AddDays(-7);
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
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
            IList<Bill_order> orders = Presenter.GetOrderList(ShopId);
            gridOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                int row = gridOrders.Rows.Add(order.Ordercode, StateName(order.State), order.Buyernick, order.Receivername, order.Receiverdistrict + " " + order.Receiverstreetaddress,
                    order.Productname, order.Nums, order.Payment, order.Tradetime, order.Logisticscompany, order.Logisticsno);
                gridOrders.Rows[row].Tag = order;
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        private static string StateName(int state)
        {
            if (state == (int)OrderStateEnum.InRefund)
            {
                return "退款中";
            }
            return Enum.IsDefined(typeof(OrderStateEnum), state) ? ((OrderStateEnum)state).ToString() : state.ToString();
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
            condition.SysId = 15;
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.IsCoverProperty = true;
            condition.CreateOrUpdate = chkModified.Checked ? DownloadTypeEnum.UpdateTime.ToString() : DownloadTypeEnum.CreateTime.ToString();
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

        /// <summary>
        /// 发货：选中的订单，以选择的快递公司和填写的运单号
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            Bill_order order = gridOrders.CurrentRow == null ? null : gridOrders.CurrentRow.Tag as Bill_order;
            if (order == null)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string error = Presenter.SendOrder(order, DataConvert.ToInt(cmbShipCompany.SelectedValue), txtLogisticsNo.Text.Trim());
            if (string.IsNullOrEmpty(error))
            {
                XtraMessageBox.Show("订单" + order.Ordercode + "发货成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                XtraMessageBox.Show("订单" + order.Ordercode + "发货失败：" + error, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            SearchData();
        }
    }
}
