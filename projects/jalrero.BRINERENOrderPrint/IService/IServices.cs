// The interfaces of this tool's services that no part holds, written from their implementers (after the Kuaishou, Mengtui and Douyin tools'
// services of the same names) and the members their callers use: the presenters of part 169 (ship, split ship, rating, bill of loading, print
// settings) and the written order list and print presenters.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BRINERENOrderPrint.IService
{
    public interface IBatchSendItemService
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        void SendItem(IList<Bill_order> listOrder);
        void Stop();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }

    public interface IBatchProductSendItemService
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        void SendItem(IList<Bill_order> listOrder);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string GetSpilitLogisticsNo(string orderCode);
        string GetSpilitOrderCode(string orderCode);
        IList<Bill_orderProduct> GetChlidOrderCode(string orderCode);
        IList<Bill_order> GetOrderList(string orderCode);
        IList<Bill_orderProduct> GetOrderProduct(string orderCode);
    }

    public interface IBatchTradeRateService
    {
        event TradeRateProgressChanged TradeRateProgressChanged;
        event TradeRateFinished TradeRateFinished;
        IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId);
        IList<Bill_appraiseTemplate> GetAppraiseTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        void Stop();
    }

    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }

    public interface IGetGoodsPrintService
    {
        void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
        void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName);
    }

    public interface IManageDeleveryService
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }

    /// <summary>
    /// 批量修改打印信息：发货窗口的Presenter取得它，不调用它的成员
    /// </summary>
    public interface IBatchEditPrintInfoService
    {
    }

    public interface IInvoiceTemService
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
    }

    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }

    public interface IExportOrderService
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
    }

    public interface IOrdersPrintDeliveryService
    {
        void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string printerName, string templateName);
    }

    public interface IOrdersPrintLogisticsSingleService
    {
        void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, string printerName);
        Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode);
        void InsertOrUpdateLogisticNoCount(Bill_LogisticsNoCount logisticsNoCount);
    }
}
