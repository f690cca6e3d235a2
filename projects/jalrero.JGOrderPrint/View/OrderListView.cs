// OrderListView: the tool's main view; no part of this tool holds any view, so it is written in its plainest form after the 1号店 tool's
// order list: the shop choice with 添加网店, the list of the tool's OrderListDao (订单状态, 关键字), and the download conditions with 下载订单
// (DownloadOfOrderDetailService, by order time or update time and state, or by order numbers), each calling the tool's ToolPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JGOrderPrint.DbEntity;
using jalrero.JGOrderPrint.DbEntity.Enum;
using jalrero.JGOrderPrint.DbEntity.ViewEntity;
using jalrero.JGOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.JGOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 订单状态（OrderProductStatusEnum）的名称
        /// </summary>
        private static readonly string[] StateNames = { "待付款", "待发货", "已配货", "已出库", "已发货", "已完成", "退款中", "退款成功", "已取消" };

        private readonly ComboBox cmbShop = NewCombo(150);
        private readonly ComboBox cmbOrderState = NewCombo(90);
        private readonly TextBox txtKeyword = new TextBox { Width = 130 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly CheckBox chkModified = new CheckBox { Text = "按修改时间", AutoSize = true };
        private readonly ComboBox cmbDownState = NewCombo(90);
        private readonly TextBox txtOrderCodes = new TextBox { Width = 160 };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel listRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            listRow.Controls.AddRange(new Control[] { Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), Caption("订单状态"), cmbOrderState,
                Caption("关键字"), txtKeyword, NewButton("查询", (s, e) => SearchData()) });
            FlowLayoutPanel downloadRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            downloadRow.Controls.AddRange(new Control[] { Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, chkModified, Caption("订单状态"), cmbDownState,
                Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click) });
            Controls.Add(gridOrders);
            Controls.Add(downloadRow);
            Controls.Add(listRow);
            Controls.Add(lblMessage);
            foreach (string column in new[] { "订单编号", "订单状态", "下单时间", "付款时间", "实付金额", "收货人", "手机", "收货地址", "买家留言" })
            {
                gridOrders.Columns.Add(column, column);
            }
            Name = "OrderListView";
            Size = new Size(965, 583);
        }

        public IToolPresenter Presenter { get; set; }

        private static ComboBox NewCombo(int width)
        {
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = width };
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

        private static List<Bean> States(string allValue)
        {
            List<Bean> beans = new List<Bean> { new Bean { Name = "全部", Value = allValue } };
            for (int i = 0; i < StateNames.Length; i++)
            {
                beans.Add(new Bean { Name = StateNames[i], Value = i.ToString() });
            }
            return beans;
        }

        /// <summary>
        /// 初始化：网店、查询条件、下载条件（最近7天，全部状态），再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            cmbOrderState.DataSource = States("-1");
            cmbDownState.DataSource = States("");
            dtpEnd.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now.AddDays(-7);
            SearchData();
        }

        private int ShopId
        {
            get { return DataConvert.ToInt(cmbShop.SelectedValue); }
        }

        /// <summary>
        /// 按条件查询订单
        /// </summary>
        public void SearchData()
        {
            IList<Bill_order> orders = Presenter.GetOrderList(ShopId, DataConvert.ToInt(cmbOrderState.SelectedValue), txtKeyword.Text.Trim());
            gridOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                gridOrders.Rows.Add(order.Ordercode, order.State >= 0 && order.State < StateNames.Length ? StateNames[order.State] : order.State.ToString(),
                    order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"), order.Paytime == DateTime.MinValue ? "" : order.Paytime.ToString("yyyy-MM-dd HH:mm:ss"),
                    order.Payment, order.Receivername, order.Receivermobile, order.Buyeraddress, order.Buyermessage);
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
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
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.CreateOrUpdate = chkModified.Checked ? DownloadTypeEnum.Update.ToString() : DownloadTypeEnum.Create.ToString();
            condition.StartTime = dtpStart.Value;
            condition.EndTime = dtpEnd.Value;
            condition.State = DataConvert.ToString(cmbDownState.SelectedValue);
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
    }
}
