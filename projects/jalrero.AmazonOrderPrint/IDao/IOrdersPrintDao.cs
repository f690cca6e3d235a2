// IOrdersPrintDao: the dao interface its Amazon callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no Amazon part holds it (its implementations are in part 003).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using System.Collections.Generic;
using Renrafen.ToolBox.Winform;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;

namespace jalrero.AmazonOrderPrint.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        string GetShortTitleByOnlineKey(string onlineKey);
        IList<Bill_itemShortName> GetAllShortName();
        string ToolCode { get; set; }
        Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint);
        string SelectDzmdPrdInfo(string id);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        void SaveWaybillCount(Bill_waybillCount waybillCount);
        Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        void DeleteCount(string time);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
    }
}
