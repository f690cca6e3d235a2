// IOrdersPrintLogisticsPluralityService: the service interface of OrdersPrintLogisticsPluralityService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using grproLib;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IService
{
    public interface IOrdersPrintLogisticsPluralityService
    {
        void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, out string message);
        void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, out string message);
        Bill_orders ConvertToCommonOrder(Bill_order bill_order);
    }
}
