// IOrdersPrintLogisticsPluralityService: the service interface of OrdersPrintLogisticsPluralityService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using grproLib;
using jalrero.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IOrdersPrintLogisticsPluralityService
    {
        void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message);
        Jalrero.OrderCommon.Common.DbEntity.Bill_orders ConvertToCommonOrder(Bill_order bill_order);
    }
}
