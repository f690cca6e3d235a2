// IPrintSetService: the service interface of PrintSetService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IService
{
    public interface IPrintSetService
    {
        jalrero.BBOrderPrint.DbEntity.Bill_printSet GetPrintSet();
        void SavePrintSet(jalrero.BBOrderPrint.DbEntity.Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
