// IOrdersPrintDao: the dao interface of this tool's callers, as the Kuaishou tool's copy (written like the Taobao order tool's, projects/jalrero.OrderPrint/IDao); no part of this tool holds it.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        string GetShortTitleByOnlineKey(string onlineKey);
        IList<Bill_itemShortName> GetAllShortName();
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        IList<Bill_LogisticsNoCount> GetLogisticsNoCountList();
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
        void Delete();
        string ToolCode { get; set; }
        string SelectDzmdPrdInfo(string id);
        Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint);
    }
}
