// IOrderListDao: the purchase-order list's data access that OrderListService takes; no part of this tool holds it, written from OrderListService's calls (the Taobao tool's copy, part 174, has the same members).
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.ViewEntity;

namespace jalrero.CaiGouDan.IDao
{
    public interface IOrderListDao
    {
        void DelOrder(IList<int> shopIds);
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrdersByState();
        void SetIsdelete(IList<int> orderIds, int isdelete);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void SaveProductDetail(Bill_orderProduct product);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
    }
}
