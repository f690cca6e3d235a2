// IOrderListService: the order list's service, written from its callers OrderListPresenter, OrdersPrintPresenter (part 162) and
// ChooseSalerPresenter after the Kuaishou tool's interface (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<Bill_order> GetOrderList(OrderListSearchConditionEntity searchEntity);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_order GetOrder(int id);
        void SaveOrder(Bill_order bill_order);
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveSellerNote(IList<int> orderIdList, string orderRemark, int orderRemarkFlag);
    }
}
