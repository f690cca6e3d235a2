// IPrintSetDao: the dao interface its KS callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no KS part holds it or its implementation.
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
