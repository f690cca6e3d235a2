// IOrdersPrintLogisticsSingleService: written from its implementer (OrdersPrintLogisticsSingleService.cs): its public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IOrdersPrintLogisticsSingleService
    {
        void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message);
        void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, ref string message);
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        Bill_deliveryAddress GetDeliveryAddress(int id);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void SaveWaybillCount(Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount waybillCount);
        Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
    }
}
