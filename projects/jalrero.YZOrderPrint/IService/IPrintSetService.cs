// IPrintSetService: the service interface of PrintSetService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IService
{
    public interface IPrintSetService
    {
        jalrero.YZOrderPrint.DbEntity.Bill_printSet GetPrintSet();
        void SavePrintSet(jalrero.YZOrderPrint.DbEntity.Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
