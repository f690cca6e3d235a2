// IOrderListDao: the order list's dao (OrderListDao), written from the calls of this tool's OrderListService (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DDOrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition);
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        void UpdateOrders(IList<Bill_order> orders);
        void SaveProductDetail(Bill_orderProduct product);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void SetIsDelete(IList<int> orderIdList, int isDelete);
        void DeleteOrders(IList<int> orderIdList);
        int DeleteOrdersBefore(DateTime time, int shopId);
        void DeleteOrdersOfShopsNotIn(IList<int> shopIds);
        IList<Bill_orderProduct> GetBillOrderProducts(int shopId, string code);
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void SaveGridColumns(IList<Bill_gridColumn> billGridColumns, string gridCode);
        void UpdateBillColumnWidth(string columnName, int width);
        IList<Bill_exportField> GetExportFields();
        IList<Bill_deliveryAddress> GetDeliveryAddresses();
        void SaveDeliveryAddress(Bill_deliveryAddress address);
        void DeleteDeliveryAddress(int id);
        void SetDefaultDeliveryAddress(int id);
        IList<string> GetPrintBatchTimes();
        IList<Bill_order> GetOrdersByPrintBatch(string printBatchTime);
    }
}
