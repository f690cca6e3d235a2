// IOrdersPrintDao: the interface of OrdersPrintDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.IDao;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using LogisticsShipTemplateDao = Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        string GetShortTitleByOnlineKey(string onlineKey);
        string GetShortTitleByOnlineKey(Bill_orderProduct billProductEnt);
        IList<Bill_itemShortName> GetAllShortName();
        string ToolCode { get; set; }
        string SelectDzmdPrdInfo(string id);
        Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
        void Delete();
    }
}
