// IOrderListService: the interface of the tool's OrderListService, which the order list presenter calls (no part holds either).
using System.Collections.Generic;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.IService
{
    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        IList<Bean> GetAllExpressCompany();
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg);
    }
}
