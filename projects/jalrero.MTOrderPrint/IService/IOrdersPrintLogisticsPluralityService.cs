// IOrdersPrintLogisticsPluralityService: the service interface of OrdersPrintLogisticsPluralityService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Open.Domain;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using grproLib;
using jalrero.DbEntity;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService.Dzmd;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.IService
{
    public interface IOrdersPrintLogisticsPluralityService
    {
        void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message);
        void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, out string message);
        Jalrero.OrderCommon.Common.DbEntity.Bill_orders ConvertToCommonOrder(Bill_order bill_order);
    }
}
