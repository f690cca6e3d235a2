// OrderListView: the tool's main view; no part of this tool holds it (nor any other view of it), written in its plainest form after the other order
// tools' order list (the Zhe800 and Weimob tools' OrderListView): the shop choice with 添加网店, the order state and keyword of the tool's list
// (OrderListService), the download conditions with 下载订单, the printer and templates of the print jobs, and one button for each other job of its
// services on the chosen orders, each calling the tool's ToolPresenter; 发货 and 备注 ask in a small dialog for what the list cannot give.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.Enum;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;

namespace jalrero.CCJOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 150 };
        private readonly ComboBox cmbListState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 90 };
        private readonly TextBox txtKeyWord = new TextBox { Width = 120 };
        private readonly ComboBox cmbSort = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Columnname", ValueMember = "Columncode", Width = 100 };
        private readonly CheckBox chkDesc = new CheckBox { Text = "降序", AutoSize = true };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly CheckBox chkModified = new CheckBox { Text = "按修改时间", AutoSize = true };
        private readonly ComboBox cmbState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 90 };
        private readonly TextBox txtOrderCodes = new TextBox { Width = 140 };
        private readonly ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
        private readonly ComboBox cmbDeliveryTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private readonly ComboBox cmbShipTmp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ShipTemplateName", Width = 120 };
        private readonly CheckBox chkPreview = new CheckBox { Text = "预览", AutoSize = true };
        private readonly NumericUpDown numCopies = new NumericUpDown { Minimum = 1, Maximum = 4, Width = 40 };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel shopRow = Row(Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), Caption("状态"), cmbListState, Caption("关键字"), txtKeyWord,
                NewButton("查询", (s, e) => SearchData()), Caption("排序"), cmbSort, chkDesc, NewButton("保存排序", btnSaveSort_Click));
            FlowLayoutPanel downloadRow = Row(Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, chkModified, Caption("订单状态"), cmbState, Caption("订单编号"), txtOrderCodes,
                NewButton("下载订单", btnDownload_Click));
            FlowLayoutPanel jobRow = Row(NewButton("发货", btnSendItem_Click), NewButton("备注", btnSellerNote_Click), NewButton("导出", btnExport_Click),
                NewButton("删除", btnDelete_Click), NewButton("作废", (s, e) => Abandon(true)), NewButton("恢复", (s, e) => Abandon(false)),
                NewButton("添加发货人", btnAddSender_Click), NewButton("设为默认发货人", btnDefaultSaler_Click), NewButton("好评", btnTradeRate_Click),
                NewButton("商品简称", btnShortTitle_Click), NewButton("删除起始时间前的订单", btnDeleteBefore_Click));
            FlowLayoutPanel printRow = Row(Caption("打印机"), cmbPrinter, chkPreview, Caption("发货单"), cmbDeliveryTmp, NewButton("打印发货单", btnPrintDelivery_Click),
                Caption("份数"), numCopies, NewButton("打印拣货单", btnPrintGoods_Click), Caption("快递单"), cmbShipTmp, NewButton("打印快递单", btnPrintLogistics_Click));
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            foreach (string header in new[] { "订单编号", "订单状态", "买家", "收货人", "收货地址", "商品名称", "数量", "实付金额", "下单时间", "物流单号", "发货单", "快递单", "卖家备注", "作废" })
            {
                gridOrders.Columns.Add(header, header);
            }
            Controls.Add(gridOrders);
            Controls.Add(printRow);
            Controls.Add(jobRow);
            Controls.Add(downloadRow);
            Controls.Add(shopRow);
            Controls.Add(lblMessage);
            Name = "OrderListView";
            Size = new Size(965, 583);
        }

        public IToolPresenter Presenter { get; set; }

        private static FlowLayoutPanel Row(params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            row.Controls.AddRange(controls);
            return row;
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

        private static void ShowInfo(string text)
        {
            XtraMessageBox.Show(text, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 初始化：网店、列表状态（OrderStats）、下载条件（最近7天，全部状态）、打印机与模板，再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
            cmbListState.DataSource = Enum.GetValues(typeof(OrderStats)).Cast<OrderStats>().Select(s => new Bean { Name = s.ToString(), Value = ((int)s).ToString() }).ToList();
            cmbListState.SelectedValue = ((int)OrderStats.全部订单).ToString();
            cmbState.DataSource = new List<Bean> { new Bean { Name = "全部", Value = "" }, new Bean { Name = "待付款", Value = "0" }, new Bean { Name = "待发货", Value = "1" },
                new Bean { Name = "已发货", Value = "2" }, new Bean { Name = "已完成", Value = "4" } };
            dtpEnd.Value = DateTime.Now;
            dtpStart.Value = DateTime.Now.AddDays(-7);
            cmbPrinter.DataSource = Presenter.GetPrinters().ToList();
            cmbDeliveryTmp.DataSource = new List<string> { "发货单", "简洁发货单" };
            cmbShipTmp.DataSource = Presenter.GetShipTemplates().ToList();
            cmbSort.DataSource = Presenter.GetSortColumns().ToList();
            numCopies.Value = Math.Max(1, Math.Min(4, Presenter.GetPrintCopies()));
            numCopies.ValueChanged += (s, e) => Presenter.SetPrintCopies((int)numCopies.Value);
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
            if (Presenter == null || cmbListState.SelectedValue == null)
            {
                return;
            }
            IList<Bill_order> orders = Presenter.GetOrderList(ShopId, DataConvert.ToInt(cmbListState.SelectedValue), txtKeyWord.Text.Trim());
            gridOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                int row = gridOrders.Rows.Add(order.Ordercode, OrderStateGetter.GetGetOrderStateByState(order.State), order.Buyernick, order.Receivername,
                    order.Receiverdistrict + " " + order.Receiverstreetaddress, order.Productname, order.Nums, order.Payment, order.Tradetime, order.Logisticsno,
                    order.Isdeliveryprinted == 1 ? "已打印" : "未打印", order.Islogisticsprinted == 1 ? "已打印" : "未打印", order.Orderremark, order.Isdelete == 1 ? "已作废" : "");
                gridOrders.Rows[row].Tag = order;
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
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
                ShowInfo("请选择订单！");
                return null;
            }
            orders.Reverse();
            return orders;
        }

        private IList<int> SelectedIds()
        {
            IList<Bill_order> orders = SelectedOrders();
            return orders == null ? null : orders.Select(o => o.Id).ToList();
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
                ShowInfo("请选择网店！");
                return;
            }
            OrderConditionEntity condition = new OrderConditionEntity();
            condition.ShopId = ShopId;
            condition.SysId = SysHelper.CurrSysId;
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
            ShowInfo(message.IsOk ? "下载完成，共下载" + message.TotalResults + "个订单。" : "下载订单失败！" + message.ErrorMessage);
            SearchData();
        }

        private void btnSendItem_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders == null)
            {
                return;
            }
            using (ShipInfoView view = new ShipInfoView(Presenter.GetAllExpressCompany(), orders.Count == 1 ? orders[0].Logisticsno : string.Empty))
            {
                if (view.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Presenter.SendItem(orders, view.CompanyId, view.LogisticsNo, states =>
                {
                    int failed = states.Count(s => !s.Success);
                    string errors = string.Join("；", states.Where(s => !s.Success).Select(s => s.Errors).Distinct().ToArray());
                    ShowInfo("发货完成：成功" + (states.Count - failed) + "个，失败" + failed + "个。" + errors);
                    SearchData();
                });
            }
        }

        private void btnSellerNote_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders == null)
            {
                return;
            }
            using (SellerNoteView view = new SellerNoteView(orders.Count == 1 ? orders[0].Orderremark : string.Empty, orders[0].Orderremarkflag))
            {
                if (view.ShowDialog(this) == DialogResult.OK)
                {
                    Presenter.EditSellerNote(orders, view.Note, view.Flag, () => SearchData());
                }
            }
        }

        /// <summary>
        /// 导出选中的订单：选择文件，写入Excel（第一行为字段名，其后每个商品一行）
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids == null)
            {
                return;
            }
            string fileName;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel文件|*.xls", FileName = "订单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                fileName = dialog.FileName;
            }
            DataTable table = Presenter.GetExportOrderTable(ids);
            if (table == null)
            {
                ShowInfo("没有可导出的数据，请设置导出字段！");
                return;
            }
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("订单");
            for (int r = -1; r < table.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    row.CreateCell(c).SetCellValue(r < 0 ? table.Columns[c].ColumnName : Convert.ToString(table.Rows[r][c]));
                }
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
            ShowInfo("导出成功，共" + table.Rows.Count + "行。");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids == null || XtraMessageBox.Show("确定删除选中的" + ids.Count + "个订单吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            Presenter.DeleteOrders(ids);
            SearchData();
        }

        private void Abandon(bool abandon)
        {
            IList<int> ids = SelectedIds();
            if (ids == null)
            {
                return;
            }
            Presenter.AbandonOrders(ids, abandon);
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
                ShowInfo("没有默认发货人！");
                return;
            }
            SearchData();
        }

        private void btnAddSender_Click(object sender, EventArgs e)
        {
            using (SenderView view = new SenderView())
            {
                if (view.ShowDialog(this) == DialogResult.OK)
                {
                    Presenter.AddSender(view.Address);
                }
            }
        }

        private void btnSaveSort_Click(object sender, EventArgs e)
        {
            if (cmbSort.SelectedValue != null)
            {
                Presenter.SaveSort(cmbSort.SelectedValue.ToString(), chkDesc.Checked);
                SearchData();
            }
        }

        private void btnShortTitle_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders == null)
            {
                return;
            }
            using (ShortTitleView view = new ShortTitleView())
            {
                if (view.ShowDialog(this) == DialogResult.OK && view.ShortTitle.Length > 0)
                {
                    Presenter.SetShortTitle(orders, view.ShortTitle);
                }
            }
        }

        private void btnDeleteBefore_Click(object sender, EventArgs e)
        {
            string question = "确定删除" + (ShopId > 0 ? cmbShop.Text : "全部网店") + "下单时间早于" + dtpStart.Text + "的订单吗？";
            if (XtraMessageBox.Show(question, "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            if (Presenter.DeleteOrdersBefore(dtpStart.Value, ShopId, (count, info) => SearchData()) == 0)
            {
                ShowInfo("没有要删除的订单！");
            }
        }

        private void btnTradeRate_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders == null)
            {
                return;
            }
            Presenter.TradeRate(orders, "好评", states =>
            {
                ShowInfo("已评价" + states.Count(s => s.Success) + "个订单。");
                SearchData();
            });
        }

        private void btnPrintDelivery_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders == null)
            {
                return;
            }
            Presenter.PrintDelivery(orders, cmbPrinter.Text, cmbDeliveryTmp.Text, chkPreview.Checked);
            SearchData();
        }

        private void btnPrintGoods_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders != null)
            {
                Presenter.PrintGoods(orders, cmbPrinter.Text, chkPreview.Checked);
            }
        }

        private void btnPrintLogistics_Click(object sender, EventArgs e)
        {
            IList<Bill_order> orders = SelectedOrders();
            if (orders == null)
            {
                return;
            }
            Sys_shipTemplate template = cmbShipTmp.SelectedItem as Sys_shipTemplate;
            if (template == null)
            {
                ShowInfo("请选择快递单模板！");
                return;
            }
            string message = Presenter.PrintLogistics(orders, template, cmbPrinter.Text, chkPreview.Checked);
            if (!string.IsNullOrEmpty(message))
            {
                ShowInfo(message);
            }
            SearchData();
        }
    }
}
