// GridReportUtil: fills a Grid++Report's records from a table view (this tool's print services call it as jalrero.YZOrderPrint.Common.GridReportUtil); (copied from projects/jalrero.OrderPrint/Common/GridReportUtil.cs and fitted to this tool)
// no part holds this tool's copy: written as the other order tools hold theirs (e.g. jalrero.PDDOrderPrint.Common.GridReportUtil, part 191).
using System.Collections.Generic;
using System.Data;
using grproLib;

namespace jalrero.YZOrderPrint.Common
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
