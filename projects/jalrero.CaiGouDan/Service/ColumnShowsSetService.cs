// ColumnShowsSetService: the list columns of this tool (bill_column, bill_gridColumn): the widths OrderListPresenter saves and the columns 列表显示设置
// shows; no part of this tool holds it, written after the Taobao tool's (part 136).
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Service
{
    public class ColumnShowsSetService : IColumnShowsSetService, IServiceBase
    {
        private readonly IColumnShowsSetDao _dao;

        public ColumnShowsSetService(IColumnShowsSetDao dao)
        {
            _dao = dao;
        }

        public void UpdateBillColumn(Bill_column column)
        {
            _dao.UpdateBillColumn(column);
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _dao.GetColumns(gridCode, out billGridColumns);
        }

        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridCode)
        {
            _dao.InsertOrUpdateOrDelete(billGridColumns, gridCode);
        }
    }
}
