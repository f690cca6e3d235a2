// IOrderListService: the interface of OrderListService, written from it with the members that its callers (the order list and print
// presenters, the download presenter) use (no part holds it).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, int unite, int shipCompnayId);
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order GetBillOrderById(int orderId);
        Bill_order GetOrder(int id);
        void SaveOrder(Bill_order bill_order);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
        void DeleteSplitRecordAll();
        IList<Bill_MallMaskShop> GetMallMaskShop();
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
    }
}
