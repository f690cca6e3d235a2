// IOrdersPrintDao: the interface of the order query tool's OrdersPrintDao (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;

namespace jalrero.OrderSaleQuery.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        string GetShortTitleByOnlineKey(string onlineKey);
        string GetShortTitleByOnlineKey(Bill_orderProduct billProductEnt);
        IList<Bill_itemShortName> GetAllShortName();
        string ToolCode { get; set; }
        string SelectDzmdPrdInfo(string id);
        Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemp(System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<Bill_order>> dicPrinterNameAndSinglePrint);
        IList<Bill_orderProduct> GetBillOrderProducts(int sysId, int orderId);
        void SaveWaybillCount(Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount waybillCount);
        Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount, int sysId);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode, int sysId);
    }
}
