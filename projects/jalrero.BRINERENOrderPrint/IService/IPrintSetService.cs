// IPrintSetService: the interface of PrintSetService, written from that implementer (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace jalrero.BRINERENOrderPrint.IService
{
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
