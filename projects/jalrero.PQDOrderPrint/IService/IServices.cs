// The service interfaces and delegates of this tool, written from their implementers and callers (part 072's services and this tool's
// written services and presenters); no part of this tool holds them.
using System.Collections.Generic;
using System.Data;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.PQDOrderPrint.IService
{
    public delegate void DownloadDetailProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(DownloadMessage message, int failCount);
    public delegate void InitProgressBar(int count);
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(List<SendItemStateEntity> listSendState);

    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
        string ToolCode { get; set; }
    }

    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }

    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchEntity);
        int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount);
        IList<Bill_order> GetOrderListByHighCondition(OrderListHighSearchConditionEntity condition);
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bean> GetPrintBatchTimes();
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
        int DeleteOrdersBefore(int shopId, System.DateTime before);
        void UpdateBillColumn(string columnCode, int width);
        void SaveLogisticsNoCount(Bill_LogisticsNoCounts count);
    }

    public interface IBatchSendItemService
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        void SendItem(IList<Bill_order> listOrder);
        void Stop();
    }

    public interface IExportOrderService
    {
        IList<Bill_exportField> GetExportFields();
        void SaveExportFields(IList<Bill_exportField> fields);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }

    public interface IOrdersPrintService
    {
        DataTable GetDeliveryPrintData(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        DataTable GetBillOfLoadingPrintData(IList<Bill_order> orders);
        DataTable GetLogisticsPrintData(IList<Bill_order> orders, Bill_deliveryAddress sender);
        string PrintDelivery(DataTable data, string printer, string templateName, bool isView);
        string PrintLogistics(DataTable data, string printer, Sys_shipTemplate template, bool isView);
        IList<string> GetCurrentPrinters();
    }
}
