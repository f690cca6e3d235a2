// OrderListView: the tool's main view; no part of this tool holds it (only its chat context, IMContext, in part 129), written in its plainest form
// after the other order tools' order list (the Mengtui and Kuaishou tools' OrderListView and download view): the shop choice with 添加网店, the tool's
// orders, the download conditions with 下载订单, and the delivery-note template with 发货单设置, each calling the tool's ToolPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PelvoNo.DbEntity;
using jalrero.PelvoNo.DbEntity.Enum;
using jalrero.PelvoNo.DbEntity.ViewEntity;
using jalrero.PelvoNo.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.PelvoNo.View
{
    public partial class OrderListView
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 150 };
        private readonly ComboBox cmbInvoiceTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Tmpname", Width = 120 };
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
                Caption("发货单模板"), cmbInvoiceTmp, NewButton("发货单设置", btnSetPrint_Click) });
            FlowLayoutPanel downloadRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            downloadRow.Controls.AddRange(new Control[] { Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, chkModified, Caption("订单状态"), cmbState,
                Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click) });
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            gridOrders.Columns.Add(new DataGridViewImageColumn { HeaderText = "旺旺", Width = 40 });
            foreach (string header in new[] { "订单编号", "订单状态", "买家", "收货人", "收货地址", "商品名称", "数量", "实付金额", "下单时间", "发货单已打印" })
            {
                gridOrders.Columns.Add(header, header);
            }
            gridOrders.CellClick += gridOrders_CellClick;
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
        /// 初始化：网店、发货单模板、下载条件（最近7天，全部状态），再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            cmbInvoiceTmp.DataSource = Presenter.GetAllSysInvoiceTmp();
            cmbState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "" }, new Bean { Name = "等待付款", Value = "1" }, new Bean { Name = "未发货", Value = "2" },
                new Bean { Name = "已发货", Value = "3" }, new Bean { Name = "已收货", Value = "4" }, new Bean { Name = "付款后取消", Value = "5" } };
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
                int row = gridOrders.Rows.Add(null, order.Ordercode, StateName(order.State), order.Buyernick, order.Receivername, order.Receiverdistrict + " " + order.Receiverstreetaddress,
                    order.Productname, order.Nums, order.Payment, order.Tradetime, order.Isdeliveryprinted == 1 ? "是" : "否");
                IMContext context = new IMContext(order.Shopid, order.Buyernick);
                gridOrders.Rows[row].Cells[0].Value = context.GetBitmap();
                gridOrders.Rows[row].Cells[0].Tag = context;
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        private static string StateName(int state)
        {
            switch (state)
            {
                case (int)EOrderState.PendingPayment:
                    return "等待付款";
                case (int)EOrderState.WaitSend:
                    return "等待发货";
                case (int)EOrderState.Delivered:
                    return "已发货";
                case (int)EOrderState.AgoCancel:
                    return "交易关闭";
                default:
                    return state.ToString();
            }
        }

        private void gridOrders_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                IMContext context = gridOrders.Rows[e.RowIndex].Cells[0].Tag as IMContext;
                if (context != null)
                {
                    context.StartIM();
                }
            }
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
            condition.SysId = 47;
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

        /// <summary>
        /// 发货单模板设置按钮点击
        /// </summary>
        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbInvoiceTmp.Text))
            {
                XtraMessageBox.Show("请选择发货单模板", "操作提示");
                return;
            }
            Presenter.ShowDeleverBillSetCntView(AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + cmbInvoiceTmp.Text.Trim() + ".grf");
        }

        /// <summary>
        /// 用默认浏览器打开网址（聊天上下文 IMContext 调用）
        /// </summary>
        internal static void OpenUrlUseDefaultBrowser(string url)
        {
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
