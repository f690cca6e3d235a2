// IPrintSetDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the same members as the Mengtui order tool's IPrintSetDao.
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
