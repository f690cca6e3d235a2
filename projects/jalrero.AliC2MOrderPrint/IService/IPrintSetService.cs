// IPrintSetService: no part of this tool holds it; written after the Taobao order tool's IPrintSetService (projects/jalrero.OrderPrint/IService/IPrintSetService.cs), in this tool's namespace.
// IPrintSetService: the service interface of PrintSetService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
