// OrderListView: the tool's main view; its part (097) holds only the class's start, so this half is written in its plainest form after the other
// order tools' order list (the Kuaishou tool's OrderListView, part 127): the shop choice with 添加网店; the list (所有/待发货/已发货订单) with its
// columns as 列表字段设置 keeps them and its conditions (打印状态, 下单时间, 关键字); the download conditions with 下载订单; the delivery-note
// template and printer with 打印发货单 and 预览发货单; 打印快递单 and 打印快递单和发货单; 发货; the seller note and flag; 导出订单;
// 删除历史订单; and the settings dialogs, each calling the tool's OrderListPresenter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ZZPTOrderPrint.Common;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.Enum;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.ZZPTOrderPrint.View
{
    public partial class OrderListView
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 140 };
        private readonly ComboBox cmbGrid = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Gridname", ValueMember = "Gridcode", Width = 100 };
        private readonly ComboBox cmbPrintState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 90 };
        private readonly ComboBox cmbOrderTime = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 90 };
        private readonly TextBox txtKeyword = new TextBox { Width = 130 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly ComboBox cmbDownloadState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 80 };
        private readonly TextBox txtOrderCodes = new TextBox { Width = 150 };
        private readonly ComboBox cmbInvoiceTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Tmpname", Width = 110 };
        private readonly ComboBox cmbPrinter = new ComboBox { Width = 120 };
        private readonly TextBox txtRemark = new TextBox { Width = 130 };
        private readonly ComboBox cmbRemarkFlag = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
        private readonly DataGridView dgvOrderList = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            Row(Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), Caption("订单列表"), cmbGrid, Caption("打印状态"), cmbPrintState,
                Caption("下单时间"), cmbOrderTime, Caption("关键字"), txtKeyword, NewButton("查询", (s, e) => SearchData()));
            Row(Caption("下载：下单时间"), dtpStart, Caption("至"), dtpEnd, Caption("发货状态"), cmbDownloadState, Caption("订单编号"), txtOrderCodes,
                NewButton("下载订单", btnDownload_Click));
            Row(Caption("发货单模板"), cmbInvoiceTmp, Caption("打印机"), cmbPrinter, NewButton("打印发货单", (s, e) => PrintDelivery(false)),
                NewButton("预览发货单", (s, e) => PrintDelivery(true)), NewButton("打印快递单", btnPrintLogistics_Click),
                NewButton("打印快递单和发货单", btnPrintDeliveryAndLogistics_Click), NewButton("发货", btnBatchSendGoods_Click));
            Row(Caption("卖家备注"), txtRemark, cmbRemarkFlag, NewButton("修改备注", btnEditSellerNote_Click), NewButton("导出订单", btnExport_Click),
                NewButton("删除历史订单", (s, e) => OrderListPresenter.OnBatchDeleteOrderList(ShopId)),
                NewButton("列表字段设置", (s, e) => { if (OrderListPresenter.OnColumnShowSetting() == DialogResult.OK) SearchData(); }),
                NewButton("排序设置", (s, e) => OrderListPresenter.SetBillOrderSort()), NewButton("发货单模板管理", btnInvoiceTmpManage_Click),
                NewButton("商品简称", (s, e) => OrderListPresenter.OnManageShortTitle()), NewButton("京东商家编码设置", (s, e) => OrderListPresenter.OnEditMerchantCode()));
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            cmbGrid.SelectedIndexChanged += (s, e) => SearchData();
            Controls.Add(dgvOrderList);
            dgvOrderList.BringToFront();
            Controls.Add(lblMessage);
            Name = "OrderListView";
            Size = new Size(1100, 600);
        }

        public IOrderListPresenter OrderListPresenter { get; set; }

        private void Row(params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            row.Controls.AddRange(controls);
            Controls.Add(row);
            row.BringToFront();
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
        /// 初始化：网店、订单列表（待发货订单）、条件、发货单模板和打印机、下载条件（最近7天），再查询
        /// </summary>
        public void InitView()
        {
            IList<Bill_grid> grids = OrderListPresenter.GetBillGrids();
            cmbShop.DataSource = OrderListPresenter.GetAllShopWithImage();
            cmbPrintState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "-1" }, new Bean { Name = "未打印", Value = "0" }, new Bean { Name = "已打印", Value = "1" } };
            cmbOrderTime.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "-1" }, new Bean { Name = "一天内", Value = "1" }, new Bean { Name = "三天内", Value = "3" },
                new Bean { Name = "七天内", Value = "7" }, new Bean { Name = "十五天内", Value = "15" } };
            cmbDownloadState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "" }, new Bean { Name = "未发货", Value = "0;" }, new Bean { Name = "已发货", Value = "1;" } };
            cmbRemarkFlag.DataSource = Enum.GetNames(typeof(RemarkColorEnum));
            cmbInvoiceTmp.DataSource = OrderListPresenter.GetAllInvoiceTem();
            cmbPrinter.DataSource = OrderListPresenter.GetPrinters();
            dtpEnd.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now.AddDays(-7);
            cmbGrid.DataSource = grids;
            Bill_grid waitSend = grids.FirstOrDefault(g => g.Gridcode == "DFH");
            if (waitSend != null)
            {
                cmbGrid.SelectedItem = waitSend;
            }
            SearchData();
        }

        private int ShopId
        {
            get { return DataConvert.ToInt(cmbShop.SelectedValue); }
        }

        /// <summary>
        /// 订单列表的状态：所有（-1）、待发货、已发货
        /// </summary>
        private int GridState
        {
            get
            {
                switch (DataConvert.ToString(cmbGrid.SelectedValue))
                {
                    case "DFH":
                        return (int)OrderStateEnum.待发货;
                    case "YFH":
                        return (int)OrderStateEnum.已发货;
                    default:
                        return -1;
                }
            }
        }

        /// <summary>
        /// 按条件查询订单，按所选订单列表的字段显示
        /// </summary>
        public void SearchData()
        {
            if (OrderListPresenter == null || cmbGrid.SelectedValue == null)
            {
                return;
            }
            IList<Bill_gridColumn> columns = OrderListPresenter.GetGridColumns(DataConvert.ToString(cmbGrid.SelectedValue));
            IList<Bill_order> orders = OrderListPresenter.SearchColumnsAndData(new OrderListSearchConditionEntity
            {
                shopId = ShopId,
                orderState = GridState,
                printState = DataConvert.ToInt(cmbPrintState.SelectedValue),
                orderTimeValue = DataConvert.ToInt(cmbOrderTime.SelectedValue),
                keyWord = txtKeyword.Text
            });
            dgvOrderList.Rows.Clear();
            dgvOrderList.Columns.Clear();
            foreach (Bill_gridColumn column in columns)
            {
                dgvOrderList.Columns.Add(column.Columncode, column.Columnname);
            }
            foreach (Bill_order order in orders)
            {
                DataGridViewRow row = dgvOrderList.Rows[dgvOrderList.Rows.Add()];
                for (int i = 0; i < columns.Count; i++)
                {
                    row.Cells[i].Value = CellValue(order, columns[i].Columncode);
                }
                row.Tag = order;
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        private static object CellValue(Bill_order order, string columnCode)
        {
            if (string.Equals(columnCode, "state", StringComparison.OrdinalIgnoreCase))
            {
                return ((OrderStateEnum)order.State).ToString();
            }
            if (string.Equals(columnCode, "orderRemarkFlag", StringComparison.OrdinalIgnoreCase))
            {
                return ((RemarkColorEnum)order.Orderremarkflag).ToString();
            }
            return order.EntityCustom[columnCode];
        }

        /// <summary>
        /// 选中的订单
        /// </summary>
        private IList<Bill_order> SelectedOrders
        {
            get { return dgvOrderList.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => (Bill_order)r.Tag).ToList(); }
        }

        private IList<Bill_order> CheckedSelectedOrders(string message)
        {
            IList<Bill_order> orders = SelectedOrders;
            if (orders.Count == 0)
            {
                XtraMessageBox.Show(message, "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return orders;
        }

        private void btnCreateNewShop_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter.CreatNewShop())
            {
                cmbShop.DataSource = OrderListPresenter.GetAllShopWithImage();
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
            condition.CreateOrUpdate = DownloadTypeEnum.新订单.ToString();
            condition.StartTime = dtpStart.Value;
            condition.EndTime = dtpEnd.Value;
            condition.State = DataConvert.ToString(cmbDownloadState.SelectedValue);
            Cursor = Cursors.WaitCursor;
            DownloadMessage message;
            try
            {
                message = OrderListPresenter.DownloadOrder(condition);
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

        private void PrintDelivery(bool isView)
        {
            IList<Bill_order> orders = CheckedSelectedOrders("请选择需要打印的订单");
            if (orders.Count == 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(cmbInvoiceTmp.Text))
            {
                XtraMessageBox.Show("请选择发货单模板", "操作提示");
                return;
            }
            OrderListPresenter.PrintDelivery(orders, cmbPrinter.Text, cmbInvoiceTmp.Text.Trim(), isView);
        }

        private void btnPrintLogistics_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = CheckedSelectedOrders("请选择需要打印的订单");
            if (orders.Count > 0)
            {
                OrderListPresenter.PrintLogistics(orders);
            }
        }

        private void btnPrintDeliveryAndLogistics_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = CheckedSelectedOrders("请选择需要打印的订单");
            if (orders.Count > 0)
            {
                OrderListPresenter.PrintDeliveryAndLogistics(orders);
            }
        }

        /// <summary>
        /// 发货：所选订单中只发待发货的，它们须已有快递公司和运单号（打印快递单时分配）
        /// </summary>
        private void btnBatchSendGoods_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = CheckedSelectedOrders("请先选择操作的订单!");
            if (orders.Count == 0)
            {
                return;
            }
            IList<Bill_order> waitSend = orders.Where(o => o.State == (int)OrderStateEnum.待发货).ToList();
            Bill_order unset = waitSend.FirstOrDefault(o => string.IsNullOrEmpty(o.Logisticsno) || o.Logisticscompanyid <= 0);
            if (unset != null)
            {
                XtraMessageBox.Show("订单编号" + unset.Ordercode + "没有设置物流公司或运单号，无法发货，请先设置", "操作提示");
                return;
            }
            OrderListPresenter.OnBatchSendItem(orders.Count - waitSend.Count, waitSend);
        }

        private void btnEditSellerNote_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = CheckedSelectedOrders("请先选择操作的订单!");
            if (orders.Count > 0)
            {
                OrderListPresenter.OnBatchEditSellerNote(orders.Select(o => o.Id).ToList(), txtRemark.Text.Trim(), cmbRemarkFlag.SelectedIndex);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = CheckedSelectedOrders("请选择需要导出的订单！");
            if (orders.Count > 0)
            {
                OrderListPresenter.ShowExportView(orders.Select(o => o.Id).ToList());
            }
        }

        private void btnInvoiceTmpManage_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnInvoiceTmpManage();
            cmbInvoiceTmp.DataSource = OrderListPresenter.GetAllInvoiceTem();
        }
    }
}
