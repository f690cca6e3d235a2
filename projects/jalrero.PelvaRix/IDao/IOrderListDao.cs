// IOrderListDao: the interface of this tool's OrderListDao (part 237), with the members that the order list service calls (no part holds it).
using System.Collections.Generic;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.DbEntity.ViewEntity;

namespace jalrero.PelvaRix.IDao
{
    public interface IOrderListDao
    {
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
    }
}
