// IBatchSendItemDao: the ship dao (BatchSendItemDao), written from its callers: BRINERENApiService reads a parcel's sub-orders and waybill
// numbers from it, the ship, split-ship and rating services read and update the orders, the print service keeps an order's waybill numbers (no part of this tool holds it or an implementer).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_orderProduct> GetChlidOrderCode(string orderCode);
        string GetLogisticNo(string orderCode, string logisticsNo);
        void AddLogisticNo(string orderCode, string logisticsNo);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void SaveLogisticsNoCount(Bill_LogisticsNoCount logisticsNoCount);
        IList<Bill_order> GetBillOrder(IList<int> orderIds);
        IList<Bill_order> GetOrderList(string orderCode);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void UpdateOrderProduct(Bill_orderProduct product);
    }
}
