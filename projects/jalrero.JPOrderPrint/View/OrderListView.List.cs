// OrderListView: the tool's main view; no part of this tool holds it (only its chat context, IMContext, in part 214), written in its plainest form
// after the other order tools' order list (the Beike and Kuaishou tools' OrderListView and download view): the shop choice with 添加网店, the list
// (所有/待发货/已发货订单) with its columns as 列表字段设置 keeps them and an order-code query, the download conditions with 下载订单, and the
// delivery-note template with 发货单设置, each calling the tool's ToolPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JPOrderPrint.Common;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.DbEntity.Enum;
using jalrero.JPOrderPrint.DbEntity.ViewEntity;
using jalrero.JPOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.JPOrderPrint.View
{
    public partial class OrderListView
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 150 };
        private readonly ComboBox cmbGrid = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Gridname", ValueMember = "Gridcode", Width = 100 };
        private readonly TextBox txtKeyword = new TextBox { Width = 130 };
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
            FlowLayoutPanel listRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            listRow.Controls.AddRange(new Control[] { Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), Caption("订单列表"), cmbGrid,
                Caption("订单编号"), txtKeyword, NewButton("查询", (s, e) => SearchData()), NewButton("列表字段设置", btnColumnSet_Click) });
            FlowLayoutPanel downloadRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            downloadRow.Controls.AddRange(new Control[] { Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, chkModified, Caption("订单状态"), cmbState,
                Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click) });
            FlowLayoutPanel printRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            printRow.Controls.AddRange(new Control[] { Caption("发货单模板"), cmbInvoiceTmp, NewButton("发货单设置", btnSetPrint_Click) });
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            cmbGrid.SelectedIndexChanged += (s, e) => SearchData();
            gridOrders.CellClick += gridOrders_CellClick;
            Controls.Add(gridOrders);
            Controls.Add(printRow);
            Controls.Add(downloadRow);
            Controls.Add(listRow);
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
        /// 初始化：网店、订单列表、发货单模板、下载条件（最近7天，全部状态），再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            cmbGrid.DataSource = Presenter.GetBillGrids();
            cmbInvoiceTmp.DataSource = Presenter.GetAllInvoiceTem();
            // 卷皮的订单状态：2、9 待发货，3 已发货，5 交易完成，6 交易关闭（以逗号结尾的状态才按所选下载）
            cmbState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "" }, new Bean { Name = "待发货", Value = "2,9," },
                new Bean { Name = "已发货", Value = "3," }, new Bean { Name = "交易完成", Value = "5," }, new Bean { Name = "交易关闭", Value = "6," } };
            dtpEnd.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now.AddDays(-7);
            SearchData();
        }

        private int ShopId
        {
            get { return DataConvert.ToInt(cmbShop.SelectedValue); }
        }

        /// <summary>
        /// 查询选中网店、选中列表的订单，按该列表设置的字段显示
        /// </summary>
        public void SearchData()
        {
            if (Presenter == null)
            {
                return;
            }
            string gridCode = DataConvert.ToString(cmbGrid.SelectedValue);
            IList<Bill_gridColumn> columns = Presenter.GetGridColumns(gridCode);
            IList<Bill_order> orders = Presenter.GetOrderList(ShopId, gridCode, txtKeyword.Text);
            gridOrders.Rows.Clear();
            gridOrders.Columns.Clear();
            gridOrders.Columns.Add(new DataGridViewImageColumn { HeaderText = "旺旺", Width = 40 });
            foreach (Bill_gridColumn column in columns)
            {
                gridOrders.Columns.Add(column.Columncode, column.Columnname);
            }
            foreach (Bill_order order in orders)
            {
                int row = gridOrders.Rows.Add();
                for (int i = 0; i < columns.Count; i++)
                {
                    gridOrders.Rows[row].Cells[i + 1].Value = CellValue(order, columns[i].Columncode);
                }
                IMContext context = new IMContext(order.Shopid, order.Buyernick);
                gridOrders.Rows[row].Cells[0].Value = context.GetBitmap();
                gridOrders.Rows[row].Cells[0].Tag = context;
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        private static object CellValue(Bill_order order, string columnCode)
        {
            if (string.Equals(columnCode, "state", StringComparison.OrdinalIgnoreCase))
            {
                switch (order.State)
                {
                    case 1:
                        return "待发货";
                    case 2:
                        return "已发货";
                    case 3:
                        return "交易完成";
                    case 4:
                        return "交易关闭";
                    default:
                        return "其他";
                }
            }
            return order.EntityCustom[columnCode];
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

        private void btnColumnSet_Click(object sender, EventArgs e)
        {
            if (Presenter.ShowColumnShowsSetView())
            {
                SearchData();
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
            condition.SysId = SysHelper.CurrSysId;
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.IsCoverProperty = true;
            condition.CreateOrUpdate = chkModified.Checked ? DownloadTypeEnum.更新订单.ToString() : DownloadTypeEnum.下载订单.ToString();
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
