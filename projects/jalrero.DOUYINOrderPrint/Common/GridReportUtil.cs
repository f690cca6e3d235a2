// GridReportUtil (after the Kuaishou tool's copy, projects/jalrero.KSOrderPrint): fills a Grid++Report's records from a table view (this tool's print services call it as jalrero.DOUYINOrderPrint.Common.GridReportUtil; the order
// modules' own one needs their billId column); no part holds this tool's copy: the Taobao tool's (projects/jalrero.OrderPrint/Common) in this tool's namespace.
using System.Collections.Generic;
using System.Data;
using grproLib;

namespace jalrero.DOUYINOrderPrint.Common
{
    /// <summary>
    /// 报表数据填充
    /// </summary>
    public static class GridReportUtil
    {
        #region 报表绑定数据表视图
        public static void FillRecordToReport(IGridppReport Report, DataView dataView)
        {
            //表字段与报表数据源字段（字段的DBFieldName优先）的对应
            Dictionary<string, IGRField> dictTbField = new Dictionary<string, IGRField>();
            foreach (IGRField field in Report.DetailGrid.Recordset.Fields)
            {
                string name = (field.DBFieldName ?? field.Name).ToLower();
                if (dataView.Table.Columns.Contains(name))
                {
                    dictTbField[name] = field;
                }
            }
            if (dataView.Table.Columns.Contains("saleCheckCode") && dataView.Table.Columns.Contains("memoBox"))
            {
                dataView.Sort = "saleCheckCode Asc,memoBox Asc";
            }

            foreach (DataRowView row in dataView)
            {
                //新加一行
                Report.DetailGrid.Recordset.Append();
                //填充数据
                foreach (DataColumn column in dataView.Table.Columns)
                {
                    IGRField field;
                    if (dictTbField.TryGetValue(column.ColumnName.ToLower(), out field))
                    {
                        field.Value = row[column.ColumnName];
                    }
                }
                Report.DetailGrid.Recordset.Post();
            }
        }
        #endregion
    }
}
