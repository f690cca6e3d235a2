// IOrderListPresenter: the presenter interface of OrderListPresenter, written from it and its callers (the members they call); no part of this tool holds it.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Drawing;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
            void AbandonOrder(IList<int> codeList);
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void CanDzmdManage();
        void Cancel(IList<Bill_order> _billOrderList);
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void CloseTooltipView();
        string CreateBSOrder(IList<int> orderIdList);
        void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders);
        void FollowLogistisc();
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        IList<Sys_shop> GetAllShop();
        Bill_order GetBillOrder(string orderId);
        Bill_order GetBillOrderById(int orderId);
        void GetBillOrderHistoryCount(out int totalCount, out int monthCount);
        System.Data.DataTable GetDistrictIdAndCompanyId();
        Bill_districtScreening GetDistrictScreening(int id);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        Bill_order GetOrder(int id);
        System.Data.DataTable GetOrderInfo();
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount);
        void LoadOrderDetails(int orderId);
        void MissedOrderSearchView();
        void ModifyKdInfo();
        void OnBatchDeleteOrder(IList<int> codeList);
        void OnBatchDeleteOrderList(int shopId);
        void OnBatchEditPrintInfo(IList<int> codeList);
        void OnBatchEditSalerInfo(IList<int> codeList);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchProductSendItem(int cannotSendCount, IList<Bill_orderProduct> orderList);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void OnColumnShowSetting();
        void OnInvoiceTmpManage();
        void OnManageDelevery();
        void OnManageShortTitle();
        void OnManageSpDelivery();
        void OnPrintSet();
        void OnScanCodeSendItem();
        void OnShipTemplateManage();
        void OnStartExpressSearch(IList<Bill_order> orderList);
        DialogResult OnStartPageSizeView();
        void OnStartPreferentialView();
        void OnStartZhuzhuExpressCheck(IList<Bill_order> orderList);
        void OnStartZhuzhuExpressQurey(IList<Bill_order> orderList);
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        void RecoveryOrder(IList<int> codeList);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        bool SaveOrderDetail(Bill_order billOrder);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity);
        void SendSmsMessage(IList<Bill_order> orderList, int templateType);
        void SetBillOrderSort();
        void SetBillOrderUnite();
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void SettingLocationCity(int sysId);
        void ShowBackUpHistorySearchView();
        void ShowBeSharedView();
        void ShowDefaultProvince();
        void ShowDistrictScreeningView();
        void ShowExperessTransferSet();
        void ShowHighSearchView();
        void ShowJDCodeView();
        void ShowKdnServiceView();
        void ShowLogisticsNoCount(int sysId);
        void ShowOutletsSearchPage(string address, int companyId);
        void ShowPrintBottomSheetView(Bill_order order);
        void ShowPrintInfo(int sysId);
        void ShowSFSet();
        void ShowShareListView();
        int ShowShareView();
        void ShowShipSorting(int sysId);
        void ShowTMSSetView();
        DialogResult ShowUniteMessage(string message, bool unite);
        void ShowWaybillCount();
        void TMSDisCard(IList<Bill_order> _billOrderList);
        void TMSNewWaybillGet(IList<Bill_order> _billOrderList);
        void TooltipViewShow(Point point, int totalCount, int monthCount);
        void UpdateBillColumn(Bill_column column);
        void UpdateOrderCompanyId(int companyId, string orderCode);
        void UpdateOrderDeliveryMessage(IList<Bill_order> orderList);
        void showBuyerMessage();
            IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, out string message);
        void ShowExportView(IList<int> exportOrderIdList, bool isDelete);
    
    
    
    
    
            IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
    }
}
