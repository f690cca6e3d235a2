// Written from its callers (ExportLogPresenter, IExportLogPresenter): the export of print records to an Excel file (.xls), 65533 records a sheet as ExportLogDao pages them.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.PrintInfo.View
{
    /// <summary>
    /// 导出打印记录
    /// </summary>
    public class ExportLogView : XtraForm
    {
        private string _exportSource;
        private TextBox txtExcelPath = new TextBox();

        public IExportLogPresenter ExportLogPresenter { get; set; }

        public ExportLogView()
        {
            this.Text = "导出打印记录";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.ClientSize = new Size(460, 80);
            Label label = new Label() { Text = "保存到", AutoSize = true, Location = new Point(12, 16) };
            txtExcelPath.SetBounds(60, 12, 300, 22);
            Button btnBrowse = new Button() { Text = "浏览" };
            btnBrowse.SetBounds(368, 11, 80, 24);
            btnBrowse.Click += delegate
            {
                using (SaveFileDialog dialog = new SaveFileDialog() { Filter = "Excel文件(*.xls)|*.xls", FileName = "打印记录" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls" })
                {
                    if (dialog.ShowDialog() == DialogResult.OK) txtExcelPath.Text = dialog.FileName;
                }
            };
            Button btnExport = new Button() { Text = "导出" };
            btnExport.SetBounds(368, 44, 80, 24);
            btnExport.Click += delegate
            {
                if (string.IsNullOrEmpty(txtExcelPath.Text.Trim()))
                {
                    XtraMessageBox.Show("请选择导出文件的位置！", "提示");
                    return;
                }
                XtraMessageBox.Show("共导出" + Export(txtExcelPath.Text.Trim()) + "条打印记录", "提示");
                this.Close();
            };
            this.Controls.AddRange(new Control[] { label, txtExcelPath, btnBrowse, btnExport });
        }

        /// <summary>
        /// 初始化：导出来源（"右键导出"导出选中的记录，其他按查询条件导出）
        /// </summary>
        public void InitalView(string ExportSource)
        {
            _exportSource = ExportSource;
        }

        /// <summary>
        /// 导出到文件，返回导出的记录数：右键导出一张表；按条件导出每 65533 条一张表
        /// </summary>
        public int Export(string fileName)
        {
            int sheetCount = _exportSource == "右键导出" ? 1 : Math.Max(1, (ExportLogPresenter.GetExportLogTotal() + 65532) / 65533);
            HSSFWorkbook workbook = new HSSFWorkbook();
            int count = 0;
            for (int index = 1; index <= sheetCount; index++)
            {
                DataTable dt = ExportLogPresenter.GetExportLogTable(_exportSource, index);
                ISheet sheet = workbook.CreateSheet("打印记录" + index);
                if (dt == null) continue;
                IRow header = sheet.CreateRow(0);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
                }
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        row.CreateCell(c).SetCellValue(DataConvert.ToString(dt.Rows[r][c]));
                    }
                }
                count += dt.Rows.Count;
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
            return count;
        }
    }
}
