// IOrderListDao: the interface of the list dao (part 107, OrderListDao), written from it (no part of this tool holds it), after the Chuchujie
// and Kuaishou tools' IOrderListDao.
using System.Collections.Generic;
using jalrero.RRDOrderPrint.DbEntity;
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.RRDOrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, int unite);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_order GetBillOrderById(int orderId);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void DelOrder();
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
    }
}
