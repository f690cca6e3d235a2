// IPrintSetService: the service interface of PrintSetService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IService
{
    public interface IPrintSetService
    {
        jalrero.KSOrderPrint.DbEntity.Bill_printSet GetPrintSet();
        void SavePrintSet(jalrero.KSOrderPrint.DbEntity.Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
