// IPrintSetService: the service interface of PrintSetService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.Drawing.Printing;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
