// IPrintSetDao: the dao interface of this tool's callers, as the Kuaishou tool's copy (written like the Taobao order tool's, projects/jalrero.OrderPrint/IDao); no part of this tool holds it.
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
