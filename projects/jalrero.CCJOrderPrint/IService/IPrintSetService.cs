// IPrintSetService: the interface of PrintSetService (part 022), written from it with its public members (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
