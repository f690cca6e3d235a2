// IOrdersPrintLogisticsPluralityService: the interface of OrdersPrintLogisticsPluralityService, which no part of this tool holds; its members are those OrdersPrintLogisticsPluralityService implements and its callers use.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using grproLib;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IOrdersPrintLogisticsPluralityService
    {
        void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint, ref string message);
        Bill_orders ConvertToCommonOrder(Bill_order bill_order);
    }
}
