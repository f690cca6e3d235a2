// IOrderListService: the order list's service (OrderListService), written from its callers: the order list presenter, the print presenter's
// e-waybill members and the bill of loading (BRINERENApiService is handed it and calls none of its members); no part of this tool holds it.
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        IList<Bill_order> GetOrderList(OrderListSearchConditionEntity condition, out int pageCount, out int orderCount);
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrderListByIds(IList<int> orderIds);
        IList<Bill_orderProduct> GetOrderProducts(int orderId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void SaveOrder(Bill_order order);
        void DeleteOrder(IList<int> orderIds);
    }
}
