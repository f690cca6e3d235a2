// OrderListView: the tool's main view; no part of this tool holds it (nor any other view of it), written in its plainest form after the other
// order tools' order list (the Zhe800 and Weimob tools' OrderListView): the shop choice with 添加网店, the list of the tool's orders (OrderListService)
// with its state and keyword, the download conditions with 下载订单, and one button for each other job of its services on the chosen orders, each
// calling the tool's ToolPresenter; small dialogs (Ask) only for the input the list cannot give (courier and waybill, note and flag, delivery-note
// template and printer, the history date, the sort columns, the export fields).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.Enum;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using jalrero.SelveFenOrderPrint.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;

namespace jalrero.SelveFenOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 150 };
        private readonly ComboBox cmbListState = NewCombo(100, "全部", "0", "待发货", "1", "已发货", "2", "已放弃", "3", "已完成", "4", "退款中", "5");
        private readonly TextBox txtKeyWord = new TextBox { Width = 140 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 140 };
        private readonly ComboBox cmbDownloadState = NewCombo(100, "全部", "", "待付款", "unpay", "待发货", "pay", "已发货", "ship", "退款中", "refunding", "已完成", "finish", "已关闭", "close");
        private readonly TextBox txtOrderCodes = new TextBox { Width = 160 };
        private readonly CheckBox chkBuyerMessage = new CheckBox { Text = "显示买家留言", AutoSize = true };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel shopRow = NewRow(Caption("网店"), cmbShop, NewButton("添加网店", btnCreateNewShop_Click), Caption("订单状态"), cmbListState,
                Caption("关键字"), txtKeyWord, NewButton("查询", (s, e) => SearchData()), chkBuyerMessage);
            FlowLayoutPanel downloadRow = NewRow(Caption("下单时间"), dtpStart, Caption("至"), dtpEnd, Caption("状态"), cmbDownloadState,
                Caption("订单编号"), txtOrderCodes, NewButton("下载订单", btnDownload_Click));
            FlowLayoutPanel jobRow = NewRow(NewButton("打印信息", btnPrintInfo_Click), NewButton("发货", btnSendItem_Click), NewButton("卖家备注", btnSellerNote_Click),
                NewButton("设为默认发货人", btnDefaultSaler_Click), NewButton("打印发货单", btnPrintDelivery_Click), NewButton("提货单", btnBillOfLoading_Click),
                NewButton("导出订单", btnExport_Click), NewButton("删除订单", btnDelete_Click), NewButton("作废订单", (s, e) => Abandon(false)),
                NewButton("恢复订单", (s, e) => Abandon(true)), NewButton("删除历史订单", btnDeleteHistory_Click), NewButton("排序设置", btnSortSetting_Click),
                NewButton("导出字段设置", btnExportField_Click));
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            chkBuyerMessage.CheckedChanged += (s, e) => Presenter.SetBuyerMessage(chkBuyerMessage.Checked);
            foreach (string header in new[] { "订单编号", "订单状态", "买家", "收货人", "收货地址", "商品名称", "数量", "实付金额", "下单时间", "物流公司", "运单号", "发货人", "发货单", "卖家备注", "买家留言" })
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

        public IToolPresenter Presenter { get; set; }

        private static FlowLayoutPanel NewRow(params Control[] controls)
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

        /// <summary>
        /// 下拉框：名称与值成对给出
        /// </summary>
        private static ComboBox NewCombo(int width, params string[] nameValues)
        {
            List<Bean> items = new List<Bean>();
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                items.Add(new Bean { Name = nameValues[i], Value = nameValues[i + 1] });
            }
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = width, DataSource = items };
        }

        /// <summary>
        /// 小对话框：每行一个标题和输入控件，确定返回 true
        /// </summary>
        private bool Ask(string title, params object[] captionControls)
        {
            int height = 110;
            for (int i = 1; i < captionControls.Length; i += 2)
            {
                height += Math.Max(32, ((Control)captionControls[i]).Height + 8);
            }
            using (Form form = new Form { Text = title, Width = 420, Height = height, StartPosition = FormStartPosition.CenterParent })
            {
                TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
                for (int i = 0; i + 1 < captionControls.Length; i += 2)
                {
                    table.Controls.Add(Caption((string)captionControls[i]));
                    table.Controls.Add((Control)captionControls[i + 1]);
                }
                Button btnOk = new Button { Text = "确定", DialogResult = DialogResult.OK };
                Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
                table.Controls.Add(btnOk);
                table.Controls.Add(btnCancel);
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;
                form.Controls.Add(table);
                return form.ShowDialog(this) == DialogResult.OK;
            }
        }

        private static void Tell(string message)
        {
            XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 初始化：网店、下载时间（最近7天），再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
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
            IList<Bill_order> orders = Presenter.GetOrderList(ShopId, DataConvert.ToInt(cmbListState.SelectedValue), txtKeyWord.Text);
            gridOrders.Rows.Clear();
            foreach (Bill_order order in orders)
            {
                int row = gridOrders.Rows.Add(order.Ordercode, OrderStateGetter.GetOrderStateByState(order.State), order.Buyernick, order.Receivername,
                    order.Receiverdistrict + " " + order.Receiverstreetaddress, order.Productname, order.Nums, order.Payment, order.Tradetime, order.Logisticscompany,
                    order.Logisticsno, order.Deliveryaddress, order.Isdeliveryprinted == 1 ? "已打印" : "未打印", order.Orderremark, order.Buyermessage);
                gridOrders.Rows[row].Tag = order;
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        /// <summary>
        /// 后台任务（发货、备注、删除历史订单）结束：刷新列表并显示结果
        /// </summary>
        public void ShowJobMessage(string message)
        {
            SearchData();
            lblMessage.Text = message;
        }

        /// <summary>
        /// 选中订单的id；没有选中时提示并返回 null
        /// </summary>
        private IList<int> SelectedIds()
        {
            List<int> ids = new List<int>();
            foreach (DataGridViewRow row in gridOrders.SelectedRows)
            {
                ids.Add(((Bill_order)row.Tag).Id);
            }
            if (ids.Count == 0)
            {
                Tell("请先选择操作的订单!");
                return null;
            }
            ids.Reverse();
            return ids;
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
                Tell("请选择网店！");
                return;
            }
            OrderConditionEntity condition = new OrderConditionEntity();
            condition.ShopId = ShopId;
            condition.SysId = 18;
            condition.IsSearchByCode = txtOrderCodes.Text.Trim().Length > 0;
            condition.OrderCodes = txtOrderCodes.Text.Trim();
            condition.CreateOrUpdate = DownloadTypeEnum.Create.ToString();
            condition.StartTime = dtpStart.Value;
            condition.EndTime = dtpEnd.Value;
            condition.State = DataConvert.ToString(cmbDownloadState.SelectedValue);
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
            Tell(message.IsOk ? "下载完成，共" + message.TotalResults + "个订单。" : "下载订单失败！" + message.ErrorMessage);
            SearchData();
        }

        private void btnPrintInfo_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids == null)
            {
                return;
            }
            ComboBox cmbCompany = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 200, DataSource = Presenter.GetAllExpressCompany() };
            TextBox txtLogisticsNo = new TextBox { Width = 200 };
            if (!Ask("打印信息（" + ids.Count + "个订单）", "物流公司", cmbCompany, "运单号（起始）", txtLogisticsNo))
            {
                return;
            }
            Bean company = cmbCompany.SelectedItem as Bean;
            if (company == null || txtLogisticsNo.Text.Trim().Length == 0)
            {
                Tell("请选择物流公司并填写运单号！");
                return;
            }
            Presenter.SetPrintInfo(ids, DataConvert.ToInt(company.Value), company.Name, txtLogisticsNo.Text.Trim());
            SearchData();
        }

        private void btnSendItem_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids != null)
            {
                lblMessage.Text = "正在发货...";
                Presenter.SendItem(ids);
            }
        }

        private void btnSellerNote_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids == null)
            {
                return;
            }
            TextBox txtNote = new TextBox { Width = 240 };
            ComboBox cmbFlag = NewCombo(100, "无", "0", "红", "1", "黄", "2", "绿", "3", "蓝", "4", "紫", "5");
            if (Ask("卖家备注（" + ids.Count + "个订单）", "备注", txtNote, "旗帜", cmbFlag))
            {
                Presenter.SetSellerNote(ids, txtNote.Text, DataConvert.ToInt(cmbFlag.SelectedValue));
            }
        }

        private void btnDefaultSaler_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids == null)
            {
                return;
            }
            if (Presenter.SetDefaultSaler(ids) == null)
            {
                Tell("没有默认发货人！");
                return;
            }
            SearchData();
        }

        private void btnPrintDelivery_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids == null)
            {
                return;
            }
            ComboBox cmbTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Tmpname", Width = 220, DataSource = new List<Sys_invoiceTmp>(Presenter.GetInvoiceTemplates()) };
            ComboBox cmbPrinter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220, DataSource = new List<string>(Presenter.GetPrinters()) };
            CheckBox chkPreview = new CheckBox { Text = "预览", AutoSize = true };
            if (Presenter.GetDeliveryPrinter() != null)
            {
                cmbPrinter.SelectedItem = Presenter.GetDeliveryPrinter();
            }
            if (!Ask("打印发货单（" + ids.Count + "个订单）", "发货单模板", cmbTemplate, "打印机", cmbPrinter, "", chkPreview))
            {
                return;
            }
            Sys_invoiceTmp template = cmbTemplate.SelectedItem as Sys_invoiceTmp;
            if (template == null || cmbPrinter.SelectedItem == null)
            {
                Tell("请选择发货单模板和打印机！");
                return;
            }
            Presenter.PrintDelivery(ids, template.Tmpname, cmbPrinter.SelectedItem.ToString(), chkPreview.Checked);
            SearchData();
        }

        private void btnBillOfLoading_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids != null)
            {
                Tell("提货单：\r\n" + string.Join("\r\n", Presenter.GetBillOfLoading(ids).Select(p => p.Productname + " " + p.Productsellproperty + " × " + p.Nums).ToArray()));
            }
        }

        /// <summary>
        /// 导出选中的订单：选择文件，写入Excel（第一行为字段名，其后每个订单一行）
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
                Tell("没有可导出的数据，请设置导出字段！");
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
            Tell("导出成功，共" + table.Rows.Count + "行。");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            IList<int> ids = SelectedIds();
            if (ids != null && XtraMessageBox.Show("确定删除选中的" + ids.Count + "个订单吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Presenter.DeleteOrders(ids);
                SearchData();
            }
        }

        private void Abandon(bool recover)
        {
            IList<int> ids = SelectedIds();
            if (ids != null)
            {
                Presenter.AbandonOrders(ids, recover);
                SearchData();
            }
        }

        private void btnDeleteHistory_Click(object sender, EventArgs e)
        {
            DateTimePicker dtpBefore = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Width = 160, Value = DateTime.Now.AddMonths(-3) };
            if (Ask("删除历史订单（" + cmbShop.Text + "）", "下单时间早于", dtpBefore))
            {
                int count = Presenter.DeleteHistoryOrders(dtpBefore.Value, ShopId);
                lblMessage.Text = count > 0 ? "正在删除" + count + "个订单..." : "没有该时间前的订单。";
            }
        }

        /// <summary>
        /// 排序设置：勾选排序的列及排序方式；列表按其排列
        /// </summary>
        private void btnSortSetting_Click(object sender, EventArgs e)
        {
            CheckedListBox lstColumns = new CheckedListBox { DisplayMember = "Columnname", Width = 240, Height = 200, CheckOnClick = true };
            Dictionary<string, string> sortColumns = Presenter.GetSortColumn();
            foreach (Bill_column column in Presenter.GetAllColumn())
            {
                lstColumns.Items.Add(column, sortColumns.ContainsKey(column.Columncode));
            }
            ComboBox cmbSortType = NewCombo(100, "升序", "ASC", "降序", "DESC");
            cmbSortType.CreateControl();
            cmbSortType.SelectedValue = Presenter.GetSortType() == "DESC" ? "DESC" : "ASC";
            if (Ask("排序设置", "排序的列", lstColumns, "排序方式", cmbSortType))
            {
                Presenter.SaveSort(string.Join(",", lstColumns.CheckedItems.Cast<Bill_column>().Select(c => c.Columncode).ToArray()), DataConvert.ToString(cmbSortType.SelectedValue));
                SearchData();
            }
        }

        /// <summary>
        /// 导出字段设置：勾选导出的字段
        /// </summary>
        private void btnExportField_Click(object sender, EventArgs e)
        {
            CheckedListBox lstFields = new CheckedListBox { DisplayMember = "Fieldname", Width = 240, Height = 260, CheckOnClick = true };
            foreach (Bill_exportField field in Presenter.GetAllExportField())
            {
                lstFields.Items.Add(field, field.Canexport);
            }
            if (Ask("导出字段设置", "导出的字段", lstFields))
            {
                List<Bill_exportField> chosen = lstFields.CheckedItems.Cast<Bill_exportField>().ToList();
                Presenter.SaveExportField(lstFields.Items.Cast<Bill_exportField>().Except(chosen).ToList(), chosen);
            }
        }
    }
}
