// ExportOrderView: the export dialog that ExportOrderPresenter opens (订单导出); no part holds it (nor any other order tool's copy), so it is the
// plainest form of what the presenter hands it: choose the columns (SettintExportColumns) and export the chosen orders
// (GetExportOrderTableNew for the orders grouped by platform, GetExportOrderTable for a flat list) to an Excel file.
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using jalrero.WeldeNo.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.View
{
    public class ExportOrderView : XtraForm
    {
        private readonly SimpleButton btnColumnSet = new SimpleButton();
        private readonly SimpleButton btnExport = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();

        public IExportOrderPresenter ExportOrderPresenter { get; set; }

        public ExportOrderView()
        {
            this.Text = "订单导出";
            this.Icon = ToolServer.ToolBoxIcon;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(330, 70);
            btnColumnSet.Text = "设置导出列";
            btnColumnSet.SetBounds(15, 22, 90, 26);
            btnColumnSet.Click += (s, e) => ExportOrderPresenter.SettintExportColumns();
            btnExport.Text = "导出";
            btnExport.SetBounds(120, 22, 90, 26);
            btnExport.Click += btnExport_Click;
            btnCancel.Text = "关闭";
            btnCancel.SetBounds(225, 22, 90, 26);
            btnCancel.Click += (s, e) => this.Close();
            this.Controls.AddRange(new Control[] { btnColumnSet, btnExport, btnCancel });
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            DataTable table = ExportOrderPresenter.sysIdAndOrderIdList != null
                ? ExportOrderPresenter.GetExportOrderTableNew()
                : ExportOrderPresenter.GetExportOrderTable();
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel文件(*.xls)|*.xls";
                dialog.FileName = "订单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                Save(table, dialog.FileName);
            }
            XtraMessageBox.Show("导出成功！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 表格写入Excel：第一行为列名，其后每行一笔
        /// </summary>
        public static void Save(DataTable table, string fileName)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("订单");
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < table.Columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
            }
            for (int r = 0; r < table.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    row.CreateCell(c).SetCellValue(Convert.ToString(table.Rows[r][c]));
                }
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }
    }
}
