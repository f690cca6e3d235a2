// IOrdersPrintDao: the data access that PrintDeleverBaseService (part 253) and the print presenter take; no part of this tool holds it or an implementer, written from its calls.
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        string GetMessage(int orderId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_itemShortName> GetAllShortName();
        Bill_order GetOrder(int orderId);
        void UpdateOrder(Bill_order order);
        IList<Bill_order> GetOrderByLogisticNo(string logisticsNo);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount logisticsNoCount);
    }
}
