// OrderListView: the tool's main view; no part of this tool holds it (nor its designer half), written in its plainest form after the other order
// tools' order list (the Pinduoduo and Kuaishou tools' OrderListView and download view): the shop choice with 添加网店, the state and 查询, the
// download conditions with 下载订单, the tool's orders, and one button for each job of its presenters (修改备注, 打印信息, 发货人, 排序设置,
// 发货, 打印面单), each calling OrderListPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.DbEntity.Enum;
using jalrero.XPOrderPrint.DbEntity.ViewEntity;
using jalrero.XPOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.XPOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 150 };
        private readonly ComboBox cmbState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 90 };
        private readonly ComboBox cmbDownType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 110 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly TextBox txtOrderCodes = new TextBox { Width = 160 };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel shopRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            shopRow.Controls.AddRange(new Control[] { Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), Caption("订单状态"), cmbState,
                NewButton("查询", (s, e) => SearchData()) });
            FlowLayoutPanel downloadRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            downloadRow.Controls.AddRange(new Control[] { cmbDownType, dtpStart, Caption("至"), dtpEnd, Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click) });
            FlowLayoutPanel jobRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            jobRow.Controls.AddRange(new Control[] { NewButton("修改备注", btnEditSellerNote_Click), NewButton("打印信息", btnEditPrintInfo_Click),
                NewButton("发货人", btnSaler_Click), NewButton("排序设置", btnSortSetting_Click), NewButton("发货", btnSendItem_Click), NewButton("打印面单", btnPrintWaybill_Click) });
            gridOrders.Columns.Add(new DataGridViewTextBoxColumn { Name = "Id", Visible = false });
            foreach (string header in new[] { "订单编号", "订单状态", "买家", "收货人", "商品名称", "数量", "实付金额", "下单时间", "快递公司", "运单号", "卖家备注" })
            {
                gridOrders.Columns.Add(header, header);
            }
            Controls.Add(gridOrders);
            Controls.Add(jobRow);
            Controls.Add(downloadRow);
            Controls.Add(shopRow);
            Controls.Add(lblMessage);
            Name = "OrderListView";
            Size = new Size(965, 583);
        }

        public IOrderListPresenter Presenter { get; set; }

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
        /// 初始化：网店、状态（订单状态值见 OrderStateGetter）、下载条件（待发货订单，最近7天），再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShops();
            cmbState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "-1" }, new Bean { Name = "待付款", Value = "0" }, new Bean { Name = "待发货", Value = "1" },
                new Bean { Name = "已发货", Value = "2" }, new Bean { Name = "交易成功", Value = "3" }, new Bean { Name = "交易关闭", Value = "4" }, new Bean { Name = "售后订单", Value = "5" } };
            cmbDownType.DataSource = new List<Bean> { new Bean { Name = "待发货订单", Value = DownloadTypeEnum.WaitConsignment.ToString() },
                new Bean { Name = "下单时间内", Value = DownloadTypeEnum.All.ToString() }, new Bean { Name = "修改时间内", Value = DownloadTypeEnum.Update.ToString() } };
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
        /// 查询选中网店、状态的订单
        /// </summary>
        public void SearchData()
        {
            IList<Bill_order> orders = Presenter.GetOrderList(ShopId, DataConvert.ToInt(cmbState.SelectedValue));
            gridOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                gridOrders.Rows.Add(order.Id, order.Ordercode, StateName(order.State), order.Buyernick, order.Receivername, order.Productname, order.Nums,
                    order.Payment, order.Tradetime, order.Logisticscompany, order.Logisticsno, order.Orderremark);
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        private string StateName(int state)
        {
            foreach (Bean bean in (IList<Bean>)cmbState.DataSource)
            {
                if (bean.Value == state.ToString())
                {
                    return bean.Name;
                }
            }
            return state.ToString();
        }

        /// <summary>
        /// 选中的订单（无选中时提示）
        /// </summary>
        private IList<int> SelectedOrderIds()
        {
            List<int> ids = new List<int>();
            foreach (DataGridViewRow row in gridOrders.SelectedRows)
            {
                ids.Add(DataConvert.ToInt(row.Cells["Id"].Value));
            }
            if (ids.Count == 0)
            {
                XtraMessageBox.Show("请选择订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return ids;
        }

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            if (Presenter.CreateNewShop())
            {
                cmbShop.DataSource = Presenter.GetShops();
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
            condition.SysId = 45;
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.IsCoverProperty = true;
            condition.CreateOrUpdate = DataConvert.ToString(cmbDownType.SelectedValue);
            condition.State = "ALL";
            condition.StartTime = dtpStart.Value;
            condition.EndTime = dtpEnd.Value;
            Cursor = Cursors.WaitCursor;
            DownloadMessage message;
            try
            {
                message = Presenter.DownloadOrder(condition);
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

        private void btnEditSellerNote_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids.Count > 0 && Presenter.EditSellerNote(ids))
            {
                SearchData();
            }
        }

        private void btnEditPrintInfo_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids.Count > 0 && Presenter.EditPrintInfo(ids))
            {
                SearchData();
            }
        }

        private void btnSaler_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids.Count > 0)
            {
                XtraMessageBox.Show(Presenter.SetSaler(ids), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnSortSetting_Click(object sender, EventArgs e)
        {
            if (Presenter.SortSetting())
            {
                SearchData();
            }
        }

        private void btnSendItem_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids.Count > 0)
            {
                XtraMessageBox.Show(Presenter.SendItem(ids), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                SearchData();
            }
        }

        private void btnPrintWaybill_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids.Count > 0)
            {
                Presenter.PrintWaybill(ids);
                SearchData();
            }
        }
    }
}
