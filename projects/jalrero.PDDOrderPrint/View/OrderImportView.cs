// OrderImportView: 导入订单(物流单号更新), the dialog that OrderListPresenter.OnStartImportOrders opens (InitView(presenter), ShowDialog, then the
// list is searched again); no part of any order tool holds this one, written from the presenter's member that it serves, UpdateBillOrder (each
// order's waybill number, courier and courier id, by order code). It reads the file that 导出待发货订单 writes (.xls/.xlsx, or .csv in UTF-8):
// a first row naming the columns 订单号, 快递公司 and 快递单号, then a row an order.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NPOI.SS.UserModel;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;

namespace jalrero.PDDOrderPrint.View
{
    public class OrderImportView : XtraForm
    {
        private TextBox txtFileName;

        public IOrderListPresenter Presenter { get; private set; }

        public OrderImportView()
        {
            Text = "导入订单(物流单号更新)";
            ClientSize = new Size(460, 110);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = "文件", Location = new Point(15, 23), AutoSize = true });
            txtFileName = new TextBox { Location = new Point(60, 20), Width = 300 };
            Controls.Add(txtFileName);
            SimpleButton btnBrowse = new SimpleButton { Text = "浏览", Location = new Point(370, 18), Size = new Size(75, 25) };
            btnBrowse.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel文件和CSV文件(*.xls,*.xlsx,*.csv)|*.xls;*.xlsx;*.csv" })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        txtFileName.Text = dialog.FileName;
                    }
                }
            };
            Controls.Add(btnBrowse);
            SimpleButton btnImport = new SimpleButton { Text = "导入", Location = new Point(290, 70), Size = new Size(75, 25) };
            btnImport.Click += btnImport_Click;
            Controls.Add(btnImport);
            SimpleButton btnCancel = new SimpleButton { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(370, 70), Size = new Size(75, 25) };
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitView(IOrderListPresenter presenter)
        {
            Presenter = presenter;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            string extension = Path.GetExtension(txtFileName.Text).ToLower();
            if (!File.Exists(txtFileName.Text) || (extension != ".xls" && extension != ".xlsx" && extension != ".csv"))
            {
                XtraMessageBox.Show("请选择要导入的Excel或CSV文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<string[]> rows;
            try
            {
                rows = extension == ".csv" ? ReadCsv(txtFileName.Text) : ReadExcel(txtFileName.Text);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("读取文件失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string result = Import(rows);
            XtraMessageBox.Show(result, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Gives each order of the rows its courier and waybill number; the text to show (how many orders, and the rows left out and why).
        /// </summary>
        private string Import(IList<string[]> rows)
        {
            string[] header = rows.Count > 0 ? rows[0] : new string[0];
            int codeColumn = Array.FindIndex(header, h => h.StartsWith("订单号") || h.StartsWith("订单编号"));
            int companyColumn = Array.FindIndex(header, h => h.StartsWith("快递公司"));
            int numberColumn = Array.FindIndex(header, h => h.StartsWith("快递单号") || h.StartsWith("运单号"));
            if (codeColumn < 0 || companyColumn < 0 || numberColumn < 0)
            {
                return "文件的第一行须有订单号、快递公司、快递单号三列！";
            }
            IList<Sys_shipCompany> companies = ToolServer.BaseData.GetShipCompanyList() ?? new List<Sys_shipCompany>();
            List<Bill_order> orders = new List<Bill_order>();
            StringBuilder skipped = new StringBuilder();
            for (int i = 1; i < rows.Count; i++)
            {
                string[] row = rows[i];
                string code = Cell(row, codeColumn), companyName = Cell(row, companyColumn), number = Cell(row, numberColumn);
                if (code.Length == 0)
                {
                    continue;
                }
                Sys_shipCompany company = companies.FirstOrDefault(c => c.Name == companyName);
                Bill_order order = Presenter.GetBillOrder(code);
                if (order == null || company == null || number.Length == 0)
                {
                    skipped.AppendLine("第" + (i + 1) + "行 " + code + "：" + (order == null ? "订单不存在" : company == null ? "快递公司“" + companyName + "”不存在" : "快递单号为空"));
                    continue;
                }
                order.Logisticscompany = company.Name;
                order.Logisticscompanyid = company.Id;
                order.Logisticsno = number;
                orders.Add(order);
            }
            if (orders.Count > 0)
            {
                Presenter.UpdateBillOrder(orders);
            }
            return "导入完成，更新了" + orders.Count + "个订单的物流单号。" + (skipped.Length > 0 ? Environment.NewLine + "未导入：" + Environment.NewLine + skipped : string.Empty);
        }

        private static string Cell(string[] row, int column)
        {
            return column < row.Length && row[column] != null ? row[column].Trim() : string.Empty;
        }

        private static IList<string[]> ReadCsv(string fileName)
        {
            return File.ReadAllLines(fileName, Encoding.UTF8).Select(l => l.Split(',').Select(c => c.Trim('"', ' ', '\t')).ToArray()).ToList();
        }

        private static IList<string[]> ReadExcel(string fileName)
        {
            List<string[]> rows = new List<string[]>();
            DataFormatter formatter = new DataFormatter();
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                ISheet sheet = WorkbookFactory.Create(stream).GetSheetAt(0);
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    rows.Add(row == null ? new string[0] : Enumerable.Range(0, Math.Max(0, (int)row.LastCellNum)).Select(c => formatter.FormatCellValue(row.GetCell(c))).ToArray());
                }
            }
            return rows;
        }
    }
}
