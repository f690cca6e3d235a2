// IOrdersPrintLogisticsPluralityService: no part of this tool holds it; written after the Taobao order tool's IOrdersPrintLogisticsPluralityService (projects/jalrero.OrderPrint/IService/IOrdersPrintLogisticsPluralityService.cs), in this tool's namespace.
// IOrdersPrintLogisticsPluralityService: the service interface of OrdersPrintLogisticsPluralityService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using grproLib;
using jalrero.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IOrdersPrintLogisticsPluralityService
    {
        void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message);
        void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, ref string message);
        Jalrero.OrderCommon.Common.DbEntity.Bill_orders ConvertToCommonOrder(Bill_order bill_order);
    }
}
