// IOrdersPrintDao: the data access that the print services (part 255, PrintLogisticsBaseService) take; no part of this tool holds it or an implementer, written from its calls.
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_itemShortName> GetAllShortName();
        jalrero.WeldeNo.DbEntity.ViewEntity.LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        string SelectDzmdPrdInfo(string id);
        Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemp(Dictionary<string, IList<Bill_order>> dicPrinterNameAndSinglePrint);
        void SaveWaybillCount(Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount waybillCount);
        Jalrero.OrderCommon.Common.DbEntity.Bill_waybillCount GetWaybillCount(string logisticsNo, int operationType);
        bool GetWaybillCount(string logisticsNo, int operationType, string str);
        void DeleteCount(string time);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount bill_LogisticsNoCount);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        IList<Bill_LogisticsNoCount> GetLogisticsNoCountList();
    }
}
