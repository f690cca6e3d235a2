// The presenter interfaces of this tool, written from their implementers (this tool's written presenters) and their callers (ToolView, the
// order list view and the dialogs); no part of this tool holds them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.IPresenter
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
        IList<Sys_shop> GetAllShop();
        int GetPageSize();
        int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount);
        void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity);
        void LoadOrderDetails(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveProductShortName(Bill_itemShortName shortName);
        void UpdateBillColumn(string columnCode, int width);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void ShowHighSearchView();
        void MissedOrderSearchView();
        void SetBillOrderSort();
        DialogResult OnStartPageSizeView();
        void SettingLocationCity();
        void OnDownloadOrder();
        void DownloadOrder(string orderCodes, int shopId);
        void OnBatchEditPrintInfo(IList<Bill_order> orders);
        void OnBatchEditSellerNote(IList<Bill_order> orders);
        void OnBatchEditSalerInfo(IList<Bill_order> orders);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void showBuyerMessage();
        void PrintLogistics(IList<Bill_order> orders);
        void PrintDelivery(IList<Bill_order> orders);
        void PrintDeliveryAndLogistics(IList<Bill_order> orders);
        void BillOfLoading(IList<Bill_order> orders);
        void PrintSplitLogistics(IList<Bill_order> orders);
        bool IsDzmdTemplate(string templateName);
        void Cancel(IList<Bill_order> orders);
        void GetNewDzmdCode(IList<Bill_order> orders);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orders);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIds);
        void SendSmsMessage(IList<Bill_order> orders, int templateType);
        void ShowExportView(IList<int> exportOrderIdList);
        void CloseTooltipView();
        void OnBatchDeleteOrder(IList<int> ids);
        bool OnBatchDeleteOrderList(int shopId);
        void AbandonOrder(IList<int> ids, bool abandon);
        void OnPrintSet();
        void OnShipTemplateManage();
        void OnInvoiceTmpManage();
        void CanDzmdManage();
        void OnManageDelevery();
        void OnManageShortTitle();
        void ShowDefaultProvince();
        bool OnColumnShowSetting();
        void ShowLogisticsNoCount();
        void ModifyKdInfo();
        bool SetDGVBackColor();
        void SetBillOrderUnite();
    }

    public interface IDownloadOfOrderDetailPresenter
    {
        void Start();
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        void Stop();
        void CreateNewShop();
    }

    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        IList<Bean> GetShipCompanies();
    }

    public interface IBatchEditPresenter
    {
        void StartSellerNote(IList<Bill_order> orders);
        void StartPrintInfo(IList<Bill_order> orders);
        void StartSalerInfo(IList<Bill_order> orders);
        void SaveSellerNote(IList<Bill_order> orders, string note, int flag, bool append);
        void SavePrintInfo(IList<Bill_order> orders, int companyId, string companyName, string firstLogisticsNo, int step);
        void SaveSalerInfo(IList<Bill_order> orders, int deliveryAddressId);
        IList<Bean> GetShipCompanies();
        IList<Bill_deliveryAddress> GetDeliveryAddresses();
    }

    public interface IExportOrderPresenter
    {
        IList<int> ExportOrderIdList { get; set; }
        void Start(IList<int> exportOrderIdList);
        DataTable GetExportOrderTable();
        void SettintExportColumns();
    }

    public interface IManageDeleveryPresenter
    {
        void Start();
        void Refresh();
        void Delete(int id);
        void SetDefult(int id);
        void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }

    public interface IManageShortTitlePresenter
    {
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int shopId, string keyWord);
        void Update(Bill_itemShortName shortName);
    }

    public interface IColumnShowsSetPresenter
    {
        bool Start();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void Save(IList<Bill_gridColumn> billGridColumns, string gridCode);
    }

    public interface IBillOrderSortSettingPresenter
    {
        void Start();
        Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType);
        void SaveColumns(string columns, string sortType);
        void Dispose();
    }

    public interface IPrintSetPresenter
    {
        void Start();
        void SavePrintSet(Bill_printSet entity, int defaultSenderId);
    }

    public interface IOrdersPrintPresenter
    {
        void StartDeliveryView(IList<Bill_order> orders);
        void StartLogisticsView(IList<Bill_order> orders, bool split);
        void StartDeliveryAndLogisticsView(IList<Bill_order> orders);
        void StartBillOfLoadingView(IList<Bill_order> orders);
        string DeliveryPrinted(IList<Bill_order> orders, string printer, string templateName, bool isUnite, bool isView);
        string BillOfLoadingPrinted(IList<Bill_order> orders, string printer, string templateName, bool isView);
        string LogisticsPrinted(IList<Bill_order> orders, Sys_shipTemplate template, string printer, int senderId, string firstLogisticsNo, int copies, bool isView);
        string LogisticsPrintedDzmd(IList<Bill_order> orders, Sys_shipTemplate template, string printer, int senderId, bool isView);
        string GetNewDzmdCode(IList<Bill_order> orders, ref IList<Bill_order> updatedOrders);
        string Cancel(IList<Bill_order> orders, ref IList<Bill_order> updatedOrders);
        IList<string> GetPrinters();
        IList<Sys_invoiceTmp> GetInvoiceTemplates();
        IList<Sys_shipTemplate> GetShipTemplates();
        IList<Bill_deliveryAddress> GetDeliveryAddresses();
        Bill_printSet GetPrintSet();
        string GetNextLogisticsNo(Sys_shipTemplate template, string printer);
        Sys_shop GetShopById(int shopId);
    }
}
