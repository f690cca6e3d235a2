// IOrdersPrintLogisticsSingleService: the service interface of OrdersPrintLogisticsSingleService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.IDao;
using grproLib;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.IService
{
    public interface IOrdersPrintLogisticsSingleService
    {
        void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint ,Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,ref string message);
        void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint,Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,ref string message);
        Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        Bill_deliveryAddress GetDeliveryAddress(int id);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
    }
}
