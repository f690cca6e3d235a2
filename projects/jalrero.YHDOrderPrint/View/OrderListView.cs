// OrderListView: the tool's main view; no part of this tool holds any of it, written in its plainest form after the other order tools' order
// list (the Juanpi and Beike tools' OrderListView and download view): the shop choice with 添加网店, the list of the tool's OrderListDao with its
// conditions (订单状态, 打印状态, 时间, 排序, 排列, 关键字) and the columns of its layout, the mergeable orders as 合并功能设置 turns them on, the
// download conditions with 下载订单, and 商品简称 and 合并功能设置, each calling the tool's ToolPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.DbEntity.Enum;
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;
using jalrero.YHDOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.YHDOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = NewCombo(150);
        private readonly ComboBox cmbOrderState = NewCombo(90);
        private readonly ComboBox cmbPrintState = NewCombo(110);
        private readonly ComboBox cmbTime = NewCombo(100);
        private readonly ComboBox cmbSort = NewCombo(90);
        private readonly ComboBox cmbUnit = NewCombo(80);
        private readonly TextBox txtKeyword = new TextBox { Width = 130 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly CheckBox chkModified = new CheckBox { Text = "按修改时间", AutoSize = true };
        private readonly ComboBox cmbDownState = NewCombo(100);
        private readonly TextBox txtOrderCodes = new TextBox { Width = 160 };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel listRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            listRow.Controls.AddRange(new Control[] { Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), Caption("订单状态"), cmbOrderState,
                Caption("打印状态"), cmbPrintState, Caption("时间"), cmbTime, Caption("排序"), cmbSort, Caption("排列"), cmbUnit });
            FlowLayoutPanel queryRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            queryRow.Controls.AddRange(new Control[] { Caption("关键字"), txtKeyword, NewButton("查询", (s, e) => SearchData()), NewButton("可合并订单", btnUnite_Click),
                NewButton("商品简称", (s, e) => Presenter.ShowManageShortTitleView()), NewButton("合并功能设置", (s, e) => { Presenter.SetBillOrderUnite(); SearchData(); }) });
            FlowLayoutPanel downloadRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            downloadRow.Controls.AddRange(new Control[] { Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, chkModified, Caption("订单状态"), cmbDownState,
                Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click) });
            Controls.Add(gridOrders);
            Controls.Add(downloadRow);
            Controls.Add(queryRow);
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
        /// 初始化：网店、查询条件（OrderListDao 的取值）、下载条件（最近7天，待发货），再查询订单；有可合并订单时按合并功能设置提示
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            cmbOrderState.DataSource = Beans("所有订单", "-1", "待付款", "0", "待发货", "1", "已发货", "2", "交易成功", "3", "交易关闭", "4", "退款中", "5");
            cmbPrintState.DataSource = Beans("全部", "-1", "未打印", "0", "已打印快递单", "1", "已打印发货单", "2", "都已打印", "3");
            cmbTime.DataSource = Beans("全部", "-1", "24小时内下单", "1", "3天内下单", "3", "一周内下单", "7", "半月内下单", "15",
                "24小时内付款", "2", "3天内付款", "6", "一周内付款", "14", "半月内付款", "30");
            cmbSort.DataSource = Beans("下单时间", "0", "付款时间", "1", "付款方式", "2", "省份", "3", "物流方式", "4", "快递单打印", "5", "发货单打印", "6", "发票抬头", "7");
            cmbUnit.DataSource = Beans("按订单", "0", "按收件人", "1", "按商品", "2");
            cmbDownState.DataSource = Beans("待发货", "ORDER_WAIT_SEND,ORDER_PAYED,", "待付款", "ORDER_WAIT_PAY,", "已发货", "ORDER_ON_SENDING,",
                "交易完成", "ORDER_RECEIVED,ORDER_FINISH,", "已取消", "ORDER_CANCEL,",
                "全部", "ORDER_WAIT_PAY,ORDER_PAYED,ORDER_WAIT_SEND,ORDER_ON_SENDING,ORDER_RECEIVED,ORDER_FINISH,ORDER_CANCEL,");
            dtpEnd.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now.AddDays(-7);
            SearchData();
            OrderGridColumnAndDataEntity unite = Presenter.GetUniteOrderList(ShopId);
            if (unite != null && unite.billOrderList.Count > 1 && Presenter.IsUniteShow
                && XtraMessageBox.Show("待发货订单中存在可合并订单，是否优先处理？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                BindOrders(unite, unite.billOrderList);
            }
        }

        private int ShopId
        {
            get { return DataConvert.ToInt(cmbShop.SelectedValue); }
        }

        private static int Selected(ComboBox combo)
        {
            return DataConvert.ToInt(combo.SelectedValue);
        }

        /// <summary>
        /// 按条件查询订单，按该状态列表设置的字段显示；合并功能开启时标出可合并的订单
        /// </summary>
        public void SearchData()
        {
            if (Presenter == null)
            {
                return;
            }
            OrderGridColumnAndDataEntity data = Presenter.GetOrderList(ShopId, Selected(cmbOrderState), Selected(cmbPrintState), txtKeyword.Text.Trim(),
                Selected(cmbTime), Selected(cmbSort), Selected(cmbUnit));
            OrderGridColumnAndDataEntity unite = Presenter.GetUniteOrderList(ShopId);
            BindOrders(data, unite != null && unite.billOrderList.Count > 1 ? unite.billOrderList : new List<Bill_order>());
        }

        private void btnUnite_Click(object sender, EventArgs e)
        {
            OrderGridColumnAndDataEntity unite = Presenter.GetUniteOrderList(ShopId);
            if (unite == null)
            {
                XtraMessageBox.Show("未开启自动分拣可合并订单功能，请在合并功能设置中开启。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            BindOrders(unite, unite.billOrderList);
        }

        private void BindOrders(OrderGridColumnAndDataEntity data, IList<Bill_order> uniteOrders)
        {
            IList<Bill_gridColumn> columns = data.billGridColumnList;
            IList<Bill_order> orders = data.billOrderList ?? new List<Bill_order>();
            gridOrders.Rows.Clear();
            gridOrders.Columns.Clear();
            gridOrders.Columns.Add("unite", "可合并");
            foreach (Bill_gridColumn column in columns)
            {
                gridOrders.Columns.Add(column.Columncode, column.Columnname);
            }
            foreach (Bill_order order in orders)
            {
                int row = gridOrders.Rows.Add();
                gridOrders.Rows[row].Cells[0].Value = uniteOrders.Any(o => o.Id == order.Id) ? "是" : "";
                for (int i = 0; i < columns.Count; i++)
                {
                    gridOrders.Rows[row].Cells[i + 1].Value = CellValue(order, columns[i].Columncode);
                }
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        private static object CellValue(Bill_order order, string columnCode)
        {
            if (string.Equals(columnCode, "state", StringComparison.OrdinalIgnoreCase))
            {
                return OrderStateGetter.GetGetOrderStateByState(order.State);
            }
            if (string.Equals(columnCode, "isLogisticsPrinted", StringComparison.OrdinalIgnoreCase) || string.Equals(columnCode, "isDeliveryPrinted", StringComparison.OrdinalIgnoreCase))
            {
                return DataConvert.ToInt(order.EntityCustom[columnCode]) == (int)PrintGridType.IsPrinted ? "已打印" : "未打印";
            }
            return order.EntityCustom[columnCode];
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
            condition.SysId = SysHelper.CurrSysId;
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.IsCoverProperty = true;
            condition.CreateOrUpdate = chkModified.Checked ? DownloadTypeEnum.UpdateOrder.ToString() : DownloadTypeEnum.CreateOrder.ToString();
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
