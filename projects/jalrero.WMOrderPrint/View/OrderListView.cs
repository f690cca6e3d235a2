// OrderListView: the tool's main view; no part of this tool holds it (nor any other view of it but the download condition control), written in
// its plainest form after the other order tools' order list (the Mogujie and 1号店 tools' OrderListView): the shop choice with 添加网店, the
// tool's orders, and a button for each job its services do: 下载订单 (the condition dialog), 导出订单 (.xls of the chosen orders),
// 导出字段设置, 排序设置 and 打印设置, each calling the tool's ToolPresenter.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;

namespace jalrero.WMOrderPrint.View
{
    public class OrderListView : XtraUserControl
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Width = 150 };
        private readonly DataGridView gridOrders = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        private readonly Label lblMessage = new Label { Dock = DockStyle.Bottom };

        public OrderListView()
        {
            FlowLayoutPanel toolRow = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            toolRow.Controls.AddRange(new Control[] { new Label { Text = "网店", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, cmbShop,
                NewButton("添加网店", btnCreateNewShop_Click), NewButton("查询", (s, e) => SearchData()), NewButton("下载订单", btnDownload_Click),
                NewButton("导出订单", btnExport_Click), NewButton("导出字段设置", (s, e) => Presenter.ShowExportColumnSet()),
                NewButton("排序设置", (s, e) => { Presenter.ShowSortSetting(); SearchData(); }), NewButton("打印设置", (s, e) => Presenter.ShowPrintSet()) });
            cmbShop.SelectedIndexChanged += (s, e) => SearchData();
            gridOrders.Columns.Add("id", "id");
            gridOrders.Columns["id"].Visible = false;
            foreach (string header in new[] { "订单编号", "订单状态", "买家", "收货人", "收货地址", "商品名称", "数量", "实收款", "下单时间", "付款时间", "运单号", "买家留言" })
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
        /// 查询选中网店的订单（按排序设置）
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
                gridOrders.Rows.Add(order.Id, order.Ordercode, OrderStateGetter.GetGetOrderStateByState(order.State), order.Buyernick, order.Receivername,
                    order.Receiverdistrict + " " + order.Receiverstreetaddress, order.Productname, order.Nums, order.Payment, order.Tradetime, order.Paytime,
                    order.Logisticsno, order.Buyermessage);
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
            Presenter.ShowDownloadView(ShopId);
            SearchData();
        }

        /// <summary>
        /// 导出选中的订单：选择文件，写入Excel（第一行为字段名，其后每个商品一行）
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            List<int> ids = new List<int>();
            foreach (DataGridViewRow row in gridOrders.SelectedRows)
            {
                ids.Add(DataConvert.ToInt(row.Cells["id"].Value));
            }
            if (ids.Count < 1)
            {
                XtraMessageBox.Show("请选择要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
    }
}
