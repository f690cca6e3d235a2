// OrderListView: the tool's main view; no part of this tool holds any view of it, so it is written in its plainest form after the Weimob
// tool's OrderListView: the shop choice with 添加网店, the tool's orders, and a button for each job its services do: 下载订单, 卖家备注, 发货,
// 导出订单 with 导出字段设置, 打印提货单, 打印快递单 (one report) and 批量打印快递单 (by printer), and 打印设置 (the print settings of the user
// configuration), each calling the tool's ToolPresenter; a dialog only where the job needs input the list cannot give.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;

namespace jalrero.MDOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 150 };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel toolRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
            toolRow.Controls.AddRange(new Control[] { new Label { Text = "网店", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, cmbShop,
                NewButton("添加网店", btnCreateNewShop_Click), NewButton("查询", (s, e) => SearchData()), NewButton("下载订单", btnDownload_Click),
                NewButton("卖家备注", btnSellerNote_Click), NewButton("发货", btnShip_Click), NewButton("导出订单", btnExport_Click),
                NewButton("导出字段设置", (s, e) => Presenter.ShowExportColumnSet()), NewButton("打印提货单", btnPrintGoods_Click),
                NewButton("打印快递单", (s, e) => PrintLogistics(false)), NewButton("批量打印快递单", (s, e) => PrintLogistics(true)),
                NewButton("打印设置", btnPrintSetting_Click) });
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            gridOrders.Columns.Add("id", "id");
            gridOrders.Columns["id"].Visible = false;
            foreach (string header in new[] { "订单编号", "订单状态", "收货人", "收货地址", "商品名称", "数量", "实收款", "下单时间", "快递公司", "运单号", "快递单", "买家留言", "卖家备注" })
            {
                gridOrders.Columns.Add(header, header);
            }
            Controls.Add(gridOrders);
            Controls.Add(toolRow);
            Controls.Add(lblMessage);
            Name = "OrderListView";
            Size = new Size(965, 583);
        }

        public IToolPresenter Presenter { get; set; }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// 初始化：网店，再查询订单
        /// </summary>
        public void InitView()
        {
            cmbShop.DataSource = Presenter.GetShop();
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
                gridOrders.Rows.Add(order.Id, order.Ordercode, OrderStateGetter.GetGetOrderStateByState(order.State), order.Receivername,
                    order.Receiverdistrict + " " + order.Receiverstreetaddress, order.Productname, order.Nums, order.Payment, order.Tradetime,
                    order.Logisticscompany, order.Logisticsno, order.Islogisticsprinted == 1 ? "已打印" : "未打印", order.Buyermessage, order.Orderremark);
            }
            lblMessage.Text = "共" + orders.Count + "条订单";
        }

        /// <summary>
        /// 选中订单的id；没有选中时提示并返回空表
        /// </summary>
        private List<int> SelectedIds()
        {
            List<int> ids = new List<int>();
            foreach (DataGridViewRow row in gridOrders.SelectedRows)
            {
                ids.Add(DataConvert.ToInt(row.Cells["id"].Value));
            }
            if (ids.Count < 1)
            {
                XtraMessageBox.Show("请选择订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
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
                XtraMessageBox.Show("请选择网店！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            using (DownloadView view = new DownloadView(Presenter, ShopId))
            {
                view.ShowDialog();
            }
            SearchData();
        }

        private void btnSellerNote_Click(object sender, EventArgs e)
        {
            List<int> ids = SelectedIds();
            if (ids.Count < 1)
            {
                return;
            }
            using (SellerNoteView view = new SellerNoteView())
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    Presenter.EditSellerNote(ids, view.Note, view.Flag, delegate
                    {
                        SearchData();
                        XtraMessageBox.Show("卖家备注已修改。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
                }
            }
        }

        private void btnShip_Click(object sender, EventArgs e)
        {
            List<int> ids = SelectedIds();
            if (ids.Count < 1)
            {
                return;
            }
            using (ShipView view = new ShipView(Presenter.GetShipCompanies(), Presenter.GetOrders(ids)))
            {
                if (view.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string failed = Presenter.Ship(view.Orders, view.ShipCompanyId);
                SearchData();
                XtraMessageBox.Show(failed.Length == 0 ? "发货成功！" : "发货失败的订单：\n" + failed, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 导出选中的订单：选择文件，写入Excel（第一行为字段名，其后每个商品一行）
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            List<int> ids = SelectedIds();
            if (ids.Count < 1)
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
                XtraMessageBox.Show("没有可导出的数据，请设置导出字段！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
            XtraMessageBox.Show("导出成功，共" + table.Rows.Count + "行。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnPrintGoods_Click(object sender, EventArgs e)
        {
            List<int> ids = SelectedIds();
            if (ids.Count < 1)
            {
                return;
            }
            using (PrintChooseView view = new PrintChooseView("打印提货单", Presenter.GetPrinters(), null))
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    Presenter.PrintGoods(ids, view.Printer, view.Preview);
                }
            }
        }

        private void PrintLogistics(bool plural)
        {
            List<int> ids = SelectedIds();
            if (ids.Count < 1)
            {
                return;
            }
            using (PrintChooseView view = new PrintChooseView(plural ? "批量打印快递单" : "打印快递单", Presenter.GetPrinters(), Presenter.GetShipTemplates()))
            {
                if (view.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string message = Presenter.PrintLogistics(ids, view.ShipTemplate, view.Printer, view.Preview, plural);
                SearchData();
                if (!string.IsNullOrEmpty(message))
                {
                    XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void btnPrintSetting_Click(object sender, EventArgs e)
        {
            using (PrintSettingView view = new PrintSettingView(Presenter.ReadPrintSetting()))
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    Presenter.SavePrintSetting(view.Setting);
                }
            }
        }
    }
}
