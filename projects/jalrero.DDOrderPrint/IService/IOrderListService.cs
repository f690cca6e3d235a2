// IOrderListService: the order list's service as this tool's ship call (DDApiService, part 252: the products of an order), its order list,
// print and dialog presenters use it; written from its implementer OrderListService (no part of this tool holds them).
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DDOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        IList<BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        void DelOrder();
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition);
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order GetOrder(int id);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void UpdateOrders(IList<Bill_order> orders);
        void SaveProductDetail(Bill_orderProduct product);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void AbandonOrder(IList<int> orderIdList);
        void RecoveryOrder(IList<int> orderIdList);
        void DeleteOrders(IList<int> orderIdList);
        int DeleteOrdersBefore(DateTime time, int shopId);
        IList<Bill_orderProduct> GetBillOrderProducts(int shopId, string code, out Dictionary<string, string> dicShop);
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void SaveGridColumns(IList<Bill_gridColumn> billGridColumns, string gridCode);
        void UpdateBillColumnWidth(string columnName, int width);
        DataTable GetExportOrderTable(IList<int> orderIds);
        IList<Bill_deliveryAddress> GetDeliveryAddresses();
        void SaveDeliveryAddress(Bill_deliveryAddress address);
        void DeleteDeliveryAddress(int id);
        void SetDefaultDeliveryAddress(int id);
        IList<string> GetPrintBatchTimes();
        IList<Bill_order> GetOrdersByPrintBatch(string printBatchTime, string printIndex);
    }
}
