// IOrderListDao: the interface of OrderListDao, written from its caller OrderListService (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, int unite, int shipCompnayId);
        int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount, int unite, int shipCompnayId);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        bool SetDeliveryState(IList<int> orderIdList, bool isDelivery);
        IList<string> GetNoDeliveryOrder();
        Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder();
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void UpdateBillOrder(IList<Bill_order> orderList);
        void UpdateBillOrderStatus(IList<Bill_order> orderList);
        void UpdateBillOrderStatusByOrderCode(IList<string> orderCodeList);
        IDictionary<int, IList<string>> GetWaiDeliveryOrders();
        void DelOrder();
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        Bill_order GetBillOrderById(int orderId);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        IList<Bill_order> GetOrderList(int page, ref int totalCount, bool isCheck);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
        void DeleteSplitRecordAll();
        Bill_RefundOrder GetRefundOrder(string ordercode);
        void InsertRefundOrder(Bill_RefundOrder refundOrder);
        IList<Bill_MallMaskShop> GetMallMaskShop();
    }
}
