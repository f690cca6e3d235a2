// IOrdersPrintDao: the dao interface of OrdersPrintDao (Dao/OrderDaos.cs), written with it from the services that call it (PrintDeleverBaseService registers it as its dao).
using System.Collections.Generic;
using System.Data;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        System.Collections.Generic.IList<jalrero.JdOrderPrint.DbEntity.Bill_orderProduct> GetBillOrderProducts(int orderId);
        jalrero.JdOrderPrint.DbEntity.Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        System.Collections.Generic.IList<jalrero.JdOrderPrint.DbEntity.Bill_itemShortName> GetAllShortName();
        string GetShortTitleByOnlineKey(string onlineKey, string skuOnlineKey);
        jalrero.JdOrderPrint.DbEntity.ViewEntity.LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        System.Collections.Generic.IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void SaveWaybillCount(Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount waybillCount);
        Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
        string SelectDzmdPrdInfo(string id);
        Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint);
    }
}
