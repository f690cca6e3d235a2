// IOrderListDao: the interface of OrderListDao, with the members that this tool's OrderListService calls (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.ELMDDOrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        IList<Bill_orderProduct> GetOrderProduct(string orderCode);
        Bill_order GetOrder(int id);
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        bool SetDeliveryState(IList<int> orderIdList, bool isDelivery);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        int UpdateBillOrder(IList<Bill_order> orderList);
        void UpdateOrderStaByOrderCode(string orderCode);
        void UpdateOrderProductById(string orderCode, Dictionary<string, int> subOrderStates);
        IDictionary<int, IList<string>> GetWaiDeliveryOrders();
        IList<Bill_order> GetOrderList(int page, ref int totalCount, bool isCheck);
        void DelOrder();
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        void TransactionExecuteNonQuery(List<string> sqls);
        void SavelogisticsBySql(List<string> sqls);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
    }
}
