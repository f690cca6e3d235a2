// Jalrero.OrderCommon.SubPlatformModule.View.ExportView: the "export all" dialog of the express reconciliation search (a table handed in as _dtExport, written to an .xls file that the user names), written from its caller.
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.SubPlatformModule.View
{
    /// <summary>
    /// 导出全部：选择文件后把表格写成 Excel（.xls，第一行为列名）
    /// </summary>
    public class ExportView : XtraForm
    {
        public DataTable _dtExport;
        private readonly TextBox _txtPath = new TextBox { Width = 300 };
        private readonly SimpleButton _btnBrowse = new SimpleButton { Text = "浏览" };
        private readonly SimpleButton _btnExport = new SimpleButton { Text = "导出" };

        public ExportView()
        {
            this.Text = "导出";
            this.Icon = ToolServer.ToolBoxIcon;
            this.Width = 480;
            this.Height = 100;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            panel.Controls.AddRange(new Control[] { _txtPath, _btnBrowse, _btnExport });
            this.Controls.Add(panel);
            _txtPath.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "快递对账查询信息" + DateTime.Now.ToString("yyyyMMddhhmmss") + ".xls");
            _btnBrowse.Click += delegate
            {
                SaveFileDialog fileDialog = new SaveFileDialog { DefaultExt = "xls", Filter = "Excel文件|*.xls", FileName = Path.GetFileName(_txtPath.Text) };
                if (fileDialog.ShowDialog() == DialogResult.OK) _txtPath.Text = fileDialog.FileName;
            };
            _btnExport.Click += btnExport_Click;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                WriteXls(_dtExport, _txtPath.Text.Trim());
                XtraMessageBox.Show("导出成功", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                Log.WriteLog("导出快递对账报错，原因：" + ex);
                XtraMessageBox.Show("导出文件时出错,文件可能正被打开！\n" + ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 写成 .xls：第一行列名，其后每行一条，单元格为文本
        /// </summary>
        public static void WriteXls(DataTable dt, string fileName)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet();
            IRow header = sheet.CreateRow(0);
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                header.CreateCell(i).SetCellValue(dt.Columns[i].ColumnName);
            }
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    row.CreateCell(i).SetCellValue(DataConvert.ToString(dt.Rows[r][i]));
                }
            }
            using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(file);
            }
        }
    }
}
