// The interfaces of this tool's presenters, which no part holds: written from their implementers (the presenters of part 169 and the written
// start, order list, print, template and sender presenters) with the members their callers use, the written views included.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.BRINERENOrderPrint.IPresenter
{
    public interface IToolPresenter
    {
        void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList, ToolViewBase toolView);
        void OnOpenTool();
        void OnCloseTool(bool beforeAppExit, out bool cancelClose, ToolViewBase toolView);
    }

    public interface IOrderListPresenter
    {
        void Start();
        IList<BeanWithImg> GetShop();
        bool CreateNewShop();
        IList<Bill_order> SearchOrders(OrderListSearchConditionEntity condition, out int pageCount, out int orderCount);
        IList<Bill_orderProduct> GetOrderProducts(int orderId);
        DownloadMessage DownloadOrder(OrderConditionEntity orderConditionEntity);
        Bill_order GetBillOrderById(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        void DeleteOrder(IList<int> orderIdList);
        void ShowExportView(IList<int> exportOrderIdList);
        void OnBatchSendItem(IList<int> orderIdList);
        void OnBatchProductSendItem(IList<int> orderIdList);
        void OnBatchTradeRateItem(IList<int> orderIdList);
        void OnPrintSet();
        void OnManageDelevery();
        void BillOfLoading(IList<int> orderIdList);
        void PrintDelivery(IList<int> orderIdList);
        void PrintLogistics(IList<int> orderIdList, bool isUnite);
        void CancelDYWaybill(IList<int> orderIdList);
        void MELLEDORNewWaybillGet(IList<int> orderIdList);
    }

    public interface IOrdersPrintPresenter
    {
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void PrintDelivery(IList<Bill_order> billOrderList);
        string CancelDYWaybill(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void MELLEDORNewWaybillGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
    }

    public interface IChooseSalerPresenter
    {
        IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave);
    }

    public interface IShipTmpAndLogisticNoPresenter
    {
        Sys_shipTemplate ShipTemplate { get; }
        string Printer { get; }
        DataTable GetShowShipCompnay();
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool isContainEmpty, out string errors);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
    }

    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        DataTable GetShowShipCompnay();
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }

    public interface IBatchProductSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_orderProduct> orderList);
        void SendItem(IList<Bill_order> listOrder);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        DataTable GetShowShipCompnay();
        IList<Bill_order> GetOrderList(string orderCode);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string GetSpilitLogisticsNo(string OrderCode);
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
    }

    public interface IBatchTradeRatePresenter
    {
        void Start(int cannotTradeRateCount, IList<int> listOrderId);
        IList<Bill_appraiseTemplate> GetAllTemplate();
        void SaveTemplate(Bill_appraiseTemplate template);
        void DeleteTemplateById(int templateId);
        void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content);
        void StopTradeRate();
    }

    public interface IBillOfLoadingPresenter
    {
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void PrintView(IList<Bill_orderProduct> productList, string printName);
        void Print(IList<Bill_orderProduct> productList, string printName);
    }

    public interface IPrintSetPresenter
    {
        void Start();
        void SavePrintSet(Bill_printSet entity);
        void SaveDefaultDeliver(int deliverId);
        IList<Bill_deliveryAddress> GetDelivers();
        void SetBuyerMessage(bool showMessage);
        void StartLogisticSinglePrinter(IList<Bill_order> billOrderList);
        void StartLogisticMorePrinter(IList<Bill_order> billOrderList);
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetUserShipTemplate();
        void SaveShipTemplate(IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> listShipTemplate);
        IList<string> GetPrinters();
        IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> GetAllPrinterToTmp();
        void SavePrinterToTmp(IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> listPrinterToTmp);
        void ShowSetShopView();
    }

    public interface IManageDeleveryPresenter
    {
        void Start();
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }

    /// <summary>
    /// 发货单模板管理：发货单模块的模板管理窗口
    /// </summary>
    public interface IInvoiceTemplateManagePresenter : Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter
    {
    }

    public interface IBuyerMessagePresenter
    {
        void SetBuyerMessage(bool showMessage);
    }

    public interface IExportOrderPresenter
    {
        IList<int> ExportOrderIdList { get; set; }
        void Start();
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable();
    }
}
