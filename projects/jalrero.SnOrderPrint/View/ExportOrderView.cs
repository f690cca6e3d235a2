// ExportOrderView: the Suning tool's copy of the Vipshop tool's (projects/jalrero.VPHOrderPrint/View/ExportOrderView.cs); no Suning part holds it.
// ExportOrderView: the export dialog that the Vipshop tool's ExportOrderPresenter (part 141) opens; written after the Kuaishou tool's copy; no part of this tool holds it.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.SnOrderPrint.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.View
{
    public class ExportOrderView : XtraForm
    {
        public IExportOrderPresenter ExportOrderPresenter { get; set; }

        public ExportOrderView()
        {
            Text = "导出订单";
            ClientSize = new Size(340, 110);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Label lblInfo = new Label { Location = new Point(15, 20), AutoSize = true };
            SimpleButton btnSetColumns = new SimpleButton { Text = "设置导出字段", Location = new Point(15, 65), Size = new Size(100, 25) };
            SimpleButton btnExport = new SimpleButton { Text = "导出", Location = new Point(165, 65), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(250, 65), Size = new Size(75, 25) };
            btnSetColumns.Click += delegate { ExportOrderPresenter.SettintExportColumns(); };
            btnExport.Click += btnExport_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.Add(lblInfo);
            Controls.Add(btnSetColumns);
            Controls.Add(btnExport);
            Controls.Add(btnCancel);
            Icon = ToolServer.ToolBoxIcon;
            Load += delegate
            {
                int count = ExportOrderPresenter.ExportOrderIdList == null ? 0 : ExportOrderPresenter.ExportOrderIdList.Count;
                lblInfo.Text = "共选择了" + count + "个订单，导出为Excel文件。";
            };
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (ExportOrderPresenter.ExportOrderIdList == null || ExportOrderPresenter.ExportOrderIdList.Count < 1)
            {
                XtraMessageBox.Show("请选择要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel文件|*.xls", FileName = "订单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                DataTable table = ExportOrderPresenter.GetExportOrderTable();
                WriteExcel(table, dialog.FileName);
                XtraMessageBox.Show("导出成功，共" + table.Rows.Count + "行。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        /// <summary>
        /// 写入Excel：第一行为字段名，其后每行一条数据
        /// </summary>
        public static void WriteExcel(DataTable table, string fileName)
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
