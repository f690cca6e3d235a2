// IPrintSetDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the members of the Mengtui order tool's IPrintSetDao that they call.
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
