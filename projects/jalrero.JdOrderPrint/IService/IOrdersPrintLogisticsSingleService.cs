// IOrdersPrintLogisticsSingleService: the service interface of OrdersPrintLogisticsSingleService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using grproLib;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;

namespace jalrero.JdOrderPrint.IService
{
    public interface IOrdersPrintLogisticsSingleService
    {
        void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message);
        void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message);
        Sys_shop GetShopById(int shopId);
        System.Drawing.Image GetSysImg(int sysId);
        Bill_deliveryAddress GetDeliveryAddress(int id);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
    }
}
