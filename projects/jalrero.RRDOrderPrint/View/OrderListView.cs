// OrderListView: the tool's main view; no part of this tool holds any view, so it is written in its plainest form after the other order tools'
// order list (the Beike and Yihaodian tools' OrderListView): the shop choice with 添加网店, the orders of the list dao with its state and keyword
// conditions, the download conditions with 下载订单, and the list service's jobs on the chosen orders (保存备注, 作废订单, 恢复订单) and
// 清空订单数据 (the orders of shops no longer bound), each calling the tool's ToolPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.RRDOrderPrint.DbEntity;
using jalrero.RRDOrderPrint.DbEntity.Enum;
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;
using jalrero.RRDOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.RRDOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = NewCombo(150);
        private readonly ComboBox cmbState = NewCombo(100);
        private readonly TextBox txtKeyword = new TextBox { Width = 130 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly CheckBox chkModified = new CheckBox { Text = "按修改时间", AutoSize = true };
        private readonly ComboBox cmbDownState = NewCombo(100);
        private readonly TextBox txtOrderCodes = new TextBox { Width = 160 };
        private readonly TextBox txtNote = new TextBox { Width = 220 };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel listRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            listRow.Controls.AddRange(new Control[] { Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), Caption("订单状态"), cmbState,
                Caption("关键字"), txtKeyword, NewButton("查询", (s, e) => SearchData()) });
            FlowLayoutPanel downloadRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            downloadRow.Controls.AddRange(new Control[] { Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, chkModified, Caption("订单状态"), cmbDownState,
                Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click) });
            FlowLayoutPanel jobRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            jobRow.Controls.AddRange(new Control[] { Caption("卖家备注"), txtNote, NewButton("保存备注", btnSaveNote_Click), NewButton("作废订单", btnAbandon_Click),
                NewButton("恢复订单", btnRecovery_Click), NewButton("清空订单数据", btnDelOrder_Click) });
            foreach (string header in new[] { "订单编号", "订单状态", "买家", "收货人", "收货地址", "商品名称", "数量", "实付金额", "下单时间", "卖家备注", "作废" })
            {
                gridOrders.Columns.Add(header, header);
            }
            gridOrders.SelectionChanged += (s, e) => txtNote.Text = SelectedOrders().Count == 1 ? SelectedOrders()[0].Orderremark : string.Empty;
            Controls.Add(gridOrders);
            Controls.Add(jobRow);
            Controls.Add(downloadRow);
            Controls.Add(listRow);
            Controls.Add(lblMessage);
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

        /// <summary>
        /// 初始化：网店、列表状态（列表条件值见 OrderListDao：0 等待发货，1 等待审核）、下载条件（最近7天，人人店状态码），再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            cmbState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "-1" }, new Bean { Name = "等待发货", Value = "0" }, new Bean { Name = "等待审核", Value = "1" },
                new Bean { Name = "等待确认收货", Value = "2" }, new Bean { Name = "交易成功", Value = "3" }, new Bean { Name = "交易关闭", Value = "4" }, new Bean { Name = "退款中", Value = "5" } };
            cmbDownState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "" }, new Bean { Name = "等待审核", Value = "20" }, new Bean { Name = "等待发货", Value = "30" },
                new Bean { Name = "已发货", Value = "40" }, new Bean { Name = "交易成功", Value = "50" } };
            dtpEnd.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now.AddDays(-7);
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            cmbState.SelectedIndexChanged += (s, e) => SearchData();
            SearchData();
        }

        private int ShopId
        {
            get { return DataConvert.ToInt(cmbShop.SelectedValue); }
        }

        /// <summary>
        /// 查询选中网店、状态、关键字的订单
        /// </summary>
        public void SearchData()
        {
            IList<Bill_order> orders = Presenter.GetOrderList(ShopId, DataConvert.ToInt(cmbState.SelectedValue), txtKeyword.Text.Trim());
            gridOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                int row = gridOrders.Rows.Add(order.Ordercode, StateName(order.State), order.Buyernick, order.Receivername, order.Receiverdistrict + " " + order.Receiverstreetaddress,
                    order.Productname, order.Nums, order.Payment, order.Tradetime, order.Orderremark, order.Isdelete == 1 ? "是" : "否");
                gridOrders.Rows[row].Tag = order;
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        private static string StateName(int state)
        {
            if (state == 5)
            {
                return "退款中";
            }
            return Enum.IsDefined(typeof(Jalrero.OrderCommon.Common.OrderStateType), state) ? ((Jalrero.OrderCommon.Common.OrderStateType)state).ToString() : state.ToString();
        }

        private IList<Bill_order> SelectedOrders()
        {
            List<Bill_order> orders = new List<Bill_order>();
            foreach (DataGridViewRow row in gridOrders.SelectedRows)
            {
                if (row.Tag != null)
                {
                    orders.Add((Bill_order)row.Tag);
                }
            }
            return orders;
        }

        /// <summary>
        /// 选中订单的主键；没有选中订单时提示并返回null
        /// </summary>
        private IList<int> SelectedOrderIds()
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders.Count == 0)
            {
                XtraMessageBox.Show("请先选择操作的订单!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            return new List<Bill_order>(orders).ConvertAll(o => o.Id);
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
            condition.SysId = Common.SysHelper.CurrSysId;
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.IsCoverProperty = true;
            condition.CreateOrUpdate = chkModified.Checked ? DownloadTypeEnum.修改.ToString() : DownloadTypeEnum.创建.ToString();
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

        private void btnSaveNote_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders.Count != 1)
            {
                XtraMessageBox.Show("请选择一个订单!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Presenter.SaveSellerNote(orders[0], txtNote.Text.Trim());
            SearchData();
        }

        private void btnAbandon_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids != null)
            {
                Presenter.AbandonOrder(ids);
                SearchData();
            }
        }

        private void btnRecovery_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedOrderIds();
            if (ids != null)
            {
                Presenter.RecoveryOrder(ids);
                SearchData();
            }
        }

        /// <summary>
        /// 清空订单数据：删除已不再绑定的网店的订单
        /// </summary>
        private void btnDelOrder_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("确定删除已解除绑定的网店的订单吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Presenter.DelOrder();
                SearchData();
            }
        }
    }
}
