// ExportOrderPresenter: the order export (导出订单 of the order list, 导出发货详细 of the ship dialog); no part of this tool holds it, written after
// the other order tools' ExportOrderPresenter and export dialog: the chosen export fields of the chosen orders (ExportOrderService) go to an
// Excel file that the user names; 导出字段设置 chooses those fields.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using jalrero.ELMDDOrderPrint.IService;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.ToolBox.Common;

namespace jalrero.ELMDDOrderPrint.Presenter
{
    public class ExportOrderPresenter : IExportOrderPresenter, IPresenterBase
    {
        private readonly IExportOrderService _exportOrderService;

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        /// <summary>
        /// 导出所选订单
        /// </summary>
        public void Start(IList<int> orderIds)
        {
            if (orderIds == null || orderIds.Count == 0)
            {
                XtraMessageBox.Show("请选择要导出的订单！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Export(() => _exportOrderService.GetExportOrderTable(orderIds, true));
        }

        /// <summary>
        /// 导出发货列表中的订单（它们的快递与运单号）
        /// </summary>
        public void Start(IList<Bill_order> listOrder)
        {
            Export(() => _exportOrderService.GetExportOrderTable(listOrder));
        }

        /// <summary>
        /// 导出字段设置：勾选的字段按列表顺序导出
        /// </summary>
        public void SetExportColumns()
        {
            IList<Bill_exportField> fields = _exportOrderService.GetAllExportField();
            using (XtraForm form = new XtraForm { Text = "导出字段设置", ClientSize = new Size(260, 420), StartPosition = FormStartPosition.CenterParent })
            {
                CheckedListBox list = new CheckedListBox { Dock = DockStyle.Top, Height = 380, CheckOnClick = true };
                foreach (Bill_exportField field in fields.OrderBy(f => f.Canexport ? f.Sortindex : int.MaxValue))
                {
                    list.Items.Add(field, field.Canexport);
                }
                list.DisplayMember = "Fieldname";
                SimpleButton ok = new SimpleButton { Text = "保存", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(list);
                form.Controls.Add(ok);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    _exportOrderService.SaveExportField(fields.Where(f => !list.CheckedItems.Contains(f)).ToList(), list.CheckedItems.Cast<Bill_exportField>().ToList());
                }
            }
        }

        private static void Export(Func<DataTable> table)
        {
            DataTable data = table();
            if (data == null)
            {
                XtraMessageBox.Show("没有可导出的订单（或没有选择导出字段）！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel文件|*.xls", FileName = "订单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                WriteExcel(data, dialog.FileName);
                XtraMessageBox.Show("导出成功，共" + data.Rows.Count + "行。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
