// IPrintSetDao: the dao interface its BRINEREN callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no BRINEREN part holds it or its implementation.
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
