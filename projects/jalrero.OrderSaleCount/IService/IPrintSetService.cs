// IPrintSetService: the interface of the order query tool's PrintSetService (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using jalrero.Tool;

namespace jalrero.OrderSaleCount.IService
{
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}
