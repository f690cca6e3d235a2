// OrderListView: the tool's main view; no part of this tool holds any view, so it is written in its plainest form after the 1号店 and Jingua
// tools' order list: the shop choice with 添加网店, the list of the tool's OrderListDao (订单状态, 关键字), and the download conditions with
// 下载订单 (DownloadOfBELTETRAOrderDetailService, by create time and state, or by order numbers), each calling the tool's ToolPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BELTETRAOrderPrint.DbEntity;
using jalrero.BELTETRAOrderPrint.DbEntity.ViewEntity;
using jalrero.BELTETRAOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.BELTETRAOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        /// <summary>
        /// 订单状态（OrderStateEnum）的名称
        /// </summary>
        private static readonly string[] StateNames = { "等待付款", "等待发货", "等待确认收货", "交易成功", "交易关闭", "退款中" };

        private readonly ComboBox cmbShop = NewCombo(150);
        private readonly ComboBox cmbOrderState = NewCombo(90);
        private readonly TextBox txtKeyword = new TextBox { Width = 130 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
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
            downloadRow.Controls.AddRange(new Control[] { Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, Caption("订单状态"), cmbDownState,
                Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click) });
            Controls.Add(gridOrders);
            Controls.Add(downloadRow);
            Controls.Add(listRow);
            Controls.Add(lblMessage);
            foreach (string column in new[] { "订单编号", "订单状态", "下单时间", "付款时间", "实付金额", "商品", "收货人", "手机", "收货地区", "收货地址", "买家留言" })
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

        private static List<Bean> Beans(params string[] nameValues)
        {
            List<Bean> beans = new List<Bean>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                beans.Add(new Bean { Name = nameValues[i], Value = nameValues[i + 1] });
            }
            return beans;
        }

        /// <summary>
        /// 初始化：网店、查询条件、下载条件（最近7天，全部状态；楚楚通的订单状态），再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            List<Bean> states = Beans("全部", "-1");
            for (int i = 0; i < StateNames.Length; i++)
            {
                states.Add(new Bean { Name = StateNames[i], Value = i.ToString() });
            }
            cmbOrderState.DataSource = states;
            cmbDownState.DataSource = Beans("全部", "", "待发货", "1", "待收货", "2", "已签收", "3", "已完成", "4", "已取消", "8");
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
                    order.Payment, order.Productname, order.Receivername, order.Receivermobile, order.Receiverdistrict, order.Receiverstreetaddress, order.Buyermessage);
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
            condition.IsCoverProperty = true;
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
