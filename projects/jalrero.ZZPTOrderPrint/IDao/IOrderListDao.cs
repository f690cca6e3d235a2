// IOrderListDao: the Dao of OrderListService, written from it after the Kuaishou tool's (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(OrderListSearchConditionEntity searchEntity);
        Bill_order GetOrder(int id);
        void SaveOrder(Bill_order order);
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
    }
}
