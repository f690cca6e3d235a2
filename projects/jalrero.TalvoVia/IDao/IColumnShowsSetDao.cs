// IColumnShowsSetDao: no part of this tool holds it; written after the Amazon tool's IColumnShowsSetDao (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// IColumnShowsSetDao: the dao interface its callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no part of this tool holds it (the Amazon tool's implementations, which this tool's follow, are in part 003).
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.IDao
{
    public interface IColumnShowsSetDao
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
    }
}
