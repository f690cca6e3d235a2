// IPrintSetService: no part of this tool holds it; written after the Amazon tool's IPrintSetService (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// IPrintSetService: the service interface of PrintSetService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.DbEntity;
using Renrafen.CommonUtil;
using System.Drawing.Printing;

namespace jalrero.TalvoVia.IService
{
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
