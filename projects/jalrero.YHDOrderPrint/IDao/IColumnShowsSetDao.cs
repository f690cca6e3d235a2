// IColumnShowsSetDao: the interface of ColumnShowsSetDao (projects/jalrero.YHDOrderPrint/Dao/ColumnShowsSetDao.cs), written from that implementer; no part holds it.
using System.Data;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System;
using YhdSdk;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IColumnShowsSetDao
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode,out IList<Bill_gridColumn> billGridColumns );
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns,string gridcode);
        void UpdateBillColumn(Bill_column column);
    }
}
