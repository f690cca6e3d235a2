/*
 * Exposes grid and column display settings by forwarding each call unchanged to the
 * IColumnShowsSetDao received in the constructor. It adds no checks, caching or changes to
 * arguments or results of its own.
 */
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IService;
using global::jalrero.ZZPTOrderPrint.DbEntity;
using global::jalrero.ZZPTOrderPrint.IDao;
using grproLib;

namespace jalrero.ZZPTOrderPrint.Service
{
    public class ColumnShowsSetService : IColumnShowsSetService
    {
        /// <summary>
        /// Set only by the constructor and used by every method, so a null DAO makes each call
        /// throw NullReferenceException.
        /// </summary>
        private IColumnShowsSetDao _columnShowsSetDao;

        public ColumnShowsSetService(IColumnShowsSetDao columnShowsSetDao)
        {
            _columnShowsSetDao = columnShowsSetDao;
        }

        /// <summary>
        /// 获得表格信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_grid> GetBillGrids()
        {
            return _columnShowsSetDao.GetBillGrids();
        }
        /// <summary>
        /// 查询列
        /// </summary>
        /// <param name="gridCode">表格编码</param>
        /// <param name="billGridColumns">列表格状态信息</param>
        /// <returns></returns>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // The DAO fills billGridColumns alongside the returned column list; this method passes
            // the out argument straight through.
            return _columnShowsSetDao.GetColumns(gridCode, out billGridColumns);
        }
        /// <summary>
        /// 插入或更新列状态信息，
        /// </summary>
        /// <param name="billGridColumns">列状态列表</param>
        /// <param name="gridcode">网格编码</param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            // The DAO call decides which rows are inserted, updated or deleted; only the list and
            // grid code are handed on.
            _columnShowsSetDao.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetDao.UpdateBillColumn(column);
        }
    }
}
