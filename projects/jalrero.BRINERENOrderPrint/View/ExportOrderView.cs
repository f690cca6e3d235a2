// ExportOrderView: the export dialog (导出订单) of ExportOrderPresenter; no part of this tool holds it, written in its plainest form after the
// Mengtui and GALLATOR tools' export dialogs: the export fields to tick (the tool's bill_exportField, in their order), and 导出, which keeps
// the ticked fields and writes the chosen orders' table, one row a product, to an Excel (.xls) file.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace jalrero.BRINERENOrderPrint.View
{
    public class ExportOrderView : XtraForm
    {
        private readonly CheckedListBox lstFields = new CheckedListBox { Location = new Point(12, 35), Size = new Size(300, 260), DisplayMember = "Fieldname", CheckOnClick = true };
        private readonly Label lblInfo = new Label { Location = new Point(12, 12), AutoSize = true };

        public IExportOrderPresenter ExportOrderPresenter { get; set; }

        public ExportOrderView()
        {
            Text = "导出订单";
            ClientSize = new Size(325, 340);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            SimpleButton btnExport = new SimpleButton { Text = "导出", Location = new Point(155, 305), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(237, 305), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            btnExport.Click += delegate { Export(); };
            Controls.AddRange(new Control[] { lblInfo, lstFields, btnExport, btnCancel });
            Load += delegate
            {
                lblInfo.Text = "共选择了" + ExportOrderPresenter.ExportOrderIdList.Count + "个订单，勾选要导出的字段：";
                foreach (Bill_exportField field in ExportOrderPresenter.GetAllExportField())
                {
                    lstFields.Items.Add(field, field.Canexport);
                }
            };
        }

        private void Export()
        {
            List<Bill_exportField> chosen = new List<Bill_exportField>(), hidden = new List<Bill_exportField>();
            for (int i = 0; i < lstFields.Items.Count; i++)
            {
                (lstFields.GetItemChecked(i) ? chosen : hidden).Add((Bill_exportField)lstFields.Items[i]);
            }
            if (chosen.Count == 0)
            {
                XtraMessageBox.Show("请勾选要导出的字段！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ExportOrderPresenter.SaveExportField(hidden, chosen);
            string fileName;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel文件|*.xls", FileName = "好食期订单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                fileName = dialog.FileName;
            }
            DataTable table = ExportOrderPresenter.GetExportOrderTable();
            if (table == null)
            {
                XtraMessageBox.Show("没有可导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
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
            XtraMessageBox.Show("导出成功，共" + table.Rows.Count + "行。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            DialogResult = DialogResult.OK;
        }
    }
}
