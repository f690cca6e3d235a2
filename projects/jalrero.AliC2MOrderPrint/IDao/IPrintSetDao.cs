// IPrintSetDao: no part of this tool holds it; written after the Taobao order tool's IPrintSetDao (projects/jalrero.OrderPrint/IDao/IPrintSetDao.cs), in this tool's namespace.
// IPrintSetDao: the dao interface of PrintSetDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
