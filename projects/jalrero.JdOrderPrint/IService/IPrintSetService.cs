// IPrintSetService: written from its implementer (PrintSetService.cs), the members it offers publicly.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Drawing.Printing;
using System;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
