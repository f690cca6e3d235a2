// ColumnShowsSetService: this tool's grid column settings (tables bill_grid, bill_column, bill_gridColumn), which no part of this tool holds;
// as the Taobao tool's ColumnShowsSetService/ColumnShowsSetDao (parts 136, 174): the member OrderListPresenter calls, and those of
// 列表显示设置 (ColumnShowsSetPresenter) after the Douyin tool's ColumnShowsSetDao (part 114).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.JdOrderPrint.Dao;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Service
{
    public class ColumnShowsSetService : CommonBaseDao, IColumnShowsSetService, IServiceBase
    {
        /// <summary>
        /// 更新列表头栏目信息（按栏目名称）
        /// </summary>
        public void UpdateBillColumn(Bill_column column)
        {
            if (column == null)
            {
                return;
            }
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", column.Columnname);
        }

        /// <summary>
        /// 获取列表（所有、待发货、已发货）
        /// </summary>
        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }

        /// <summary>
        /// 获取列表显示的栏目（billGridColumns，按顺序）及其余可显示的栏目
        /// </summary>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            billGridColumns = new List<Bill_gridColumn>();
            try
            {
                billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>("gridCode={0} order by sortIndex asc", new object[] { gridCode });
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取 Bill_gridColumn 失败!" + ex.Message);
            }
            IList<Bill_column> result = null;
            try
            {
                IList<string> shown = billGridColumns.Select(c => c.Columncode).ToList();
                result = Session.GetAllEntity<Bill_column>().Where(c => !shown.Contains(c.Columncode)).ToList();
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 删除列表原有显示栏目后重新保存
        /// </summary>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            Session.DeleteByWhere<Bill_gridColumn>("Gridcode={0}", new object[] { gridcode });
            if (billGridColumns == null || billGridColumns.Count < 1)
            {
                return;
            }
            Session.InsertList<Bill_gridColumn>(billGridColumns);
        }
    }
}
