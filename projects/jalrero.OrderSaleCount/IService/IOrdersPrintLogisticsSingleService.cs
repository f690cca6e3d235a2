// IOrdersPrintLogisticsSingleService: the interface of the order query tool's OrdersPrintLogisticsSingleService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Drawing;
using grproLib;
using jalrero.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IOrdersPrintLogisticsSingleService
    {
        void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint = false);
        void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint);
        Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
