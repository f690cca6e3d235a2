// The Dao interfaces of this tool, written from their implementers and callers (part 072's DownloadOfPQDOrderDetailService and
// BillOrderSortSettingService, and this tool's written services); no part of this tool holds them.
using System;
using System.Collections.Generic;
using System.Data;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.PQDOrderPrint.IDao
{
    public interface IDownloadOfPQDDetailDao : ICommonDaoBase
    {
        void SaveOrderDetail(PQDSDK.Order order, Sys_shop shop, bool isCover);
    }

    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }

    public interface IOrderListDao
    {
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchEntity);
        int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount);
        IList<Bill_order> GetOrderListByHighCondition(OrderListHighSearchConditionEntity condition);
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<string> GetPrintBatchTimes();
        IList<string> GetUniteOrderCodes(int shopId);
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void UpdateOrders(IList<Bill_order> orders);
        bool SaveProductShortName(Bill_itemShortName shortName);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_orderProduct> GetOrderProductListByOrderIds(IList<int> orderIds);
        void AbandonOrder(IList<int> ids, bool abandon);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void DeleteOrders(IList<int> ids);
        int DeleteOrdersBefore(int shopId, DateTime before);
        void UpdateBillColumn(string columnCode, int width);
        void SaveLogisticsNoCount(Jalrero.OrderCommon.Common.DbEntity.Bill_LogisticsNoCounts count);
    }

    public interface IColumnShowsSetDao
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridCode);
    }

    public interface IManageDeleveryDao
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        Bill_deliveryAddress GetDeliveryAddress(int id);
        void Delete(int id);
        void SetDefult(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress address);
    }

    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int shopId, string keyWord);
        IList<Bill_itemShortName> GetShortNames(IList<string> onlineKeys);
    }

    public interface IExportOrderDao
    {
        IList<Bill_exportField> GetExportFields();
        void SaveExportFields(IList<Bill_exportField> fields);
    }

    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
