// IPrintSetService: the interface that PrintSetService implements and its callers use (no part holds it); written from PrintSetService's public members.
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using System.Drawing.Printing;
using Renrafen.CommonUtil;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
