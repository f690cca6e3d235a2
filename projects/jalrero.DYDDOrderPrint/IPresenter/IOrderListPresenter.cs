// IOrderListPresenter: the interface of OrderListPresenter, written from its implementer (its public members).
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Renrafen.CommonUtil;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity.Enum;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using jalrero.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        IDecryptAndEncryptMsgPresenter DecryptAndEncryptMsgPresenter { get; }
        IDistrictScreeningPresenter DistrictScreeningPresenter { get; }
        IWayBillCodeSharePresenter WayBillCodeSharePresenter { get; }
        IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        IKdnServiceSetPresenter KdnServiceSetPresenter { get; }
        IAddDzmdInfoPresenter AddDzmdInfoPresenter { get; }
        IExpressTransferSetPresenter ExpressTransferSetPresenter { get; }
        IPreferentialPresenter PreferentialPresenter { get; }
        IBatchProductSendItemPresenter BatchProductSendItemPresenter { get; }
        IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
        IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter { get; }
        IBatchEditSellerNotePresenter BatchEditSellerNotePresenter { get; }
        IBatchDeleteOrderPresenter BatchDeleteOrderPresenter { get; }
        IExportOrderPresenter ExportOrderPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        IBatchTradeRatePresenter BatchTradeRatePresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        IBillOfLoadingPresenter BillOfLoadingPresenter { get; }
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; }
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; }
        IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter { get; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        ICustomMessageShowPresenter CustomMessageShowPresenter { get; }
        ITooltipTextPresenter TooltipTextPresenter { get; }
        IBillOrderSortSettingPresenter BillOrderSortSettingPresenter { get; }
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        DistrictScreeningView DistrictScreeningView { get; }
        ShowLogisticsNoRecordView ShowLogisticsNoRecordView { get; }
        void showBuyerMessage();
        void Start();
        void Dispose();
        void DelOrders();
        object DeleteOrders(params object[] parms);
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<BeanWithImg> GetAllShopWithImage();
        IList<Sys_shop> GetAllShop();
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        void SearchColumnsAndData(OrderListSearchConditionEntity orderListSearchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition,out int orderCount);
        void SettingLocationCity(int sysId);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        void FollowLogistisc();
        void ShowHighSearchView();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bean> GetPrintBatchTimes();
        void MissedOrderSearchView();
        object CreatePrintIndex(params object[] parms);
        void ShowExportView(IList<int> exportOrderIdList);
        IManageShortTitlePresenter ManageShortTitlePresenter { get; }
        IColumnShowsSetPresenter ColumnShowSetPresenter { get; }
        IManageDeleveryPresenter ManageDeleveryPresenter { get; }
        IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter { get; }
        void OnBatchEditPrintInfo(IList<int> codeList);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchEditSalerInfo(IList<int> codeList);
        void OnBatchDeleteOrder(IList<int> codeList);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList,bool FilterReturn);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void OnPrintSet();
        void OnShipTemplateManage();
        void ShowDefaultProvince();
        void OnInvoiceTmpManage();
        void OnManageShortTitle(bool _isDownLoad);
        void OnColumnShowSetting();
        void OnManageDelevery();
        void OnBatchDeleteOrderList(int shopid);
        void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders, string shopCode);
        Bill_order GetBillOrder(string orderId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void UpdateBillColumn(Bill_column column);
        void CanDzmdManage();
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void Cancel(IList<Bill_order> _billOrderList);
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        void ModifyKdInfo();
        void ShowLogisticsNoCount(int sysId);
        Bill_order GetBillOrderById(int orderId);
        void SendSmsMessage(IList<Bill_order> orderList, int templateType);
        DialogResult ShowUniteMessage(string message, bool unite);
        DialogResult ShowNumsCountTips();
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void TooltipViewShow(Point point, int totalCount, int monthCount);
        void CloseTooltipView();
        void SetBillOrderSort();
        DialogResult OnStartPageSizeView();
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        void ShowOutletsSearchPage(string address,int companyId);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        void ShowExperessTransferSet();
        void ShowSFSet();
        void ShowWaybillCount();
        string CreateBSOrder(IList<int> orderIdList);
        void TMSDisCard(IList<Bill_order> _billOrderList);
        void TMSNewWaybillGet(IList<Bill_order> _billOrderList);
        void ShowTMSSetView();
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        void GetNewAlphaDzmdCode(IList<Bill_order> _billOrderList);
        void ShowSetAlphaInfoView();
        void ShowKdnServiceView();
        void ShowNotPddSetView();
        void OnStartPreferentialView();
        void PddWaybillNewGet(IList<Bill_order> _billOrderList, bool isPddNot);
        void PddWaybillDisCard(IList<Bill_order> _billOrderList, bool isPddNot);
        void UpdateOrderDeliveryMessage(IList<Bill_order> orderList);
        IBillOrderExpressSearchPresenter BillOrderExpressSearchPresenter { get; }
        void OnStartExpressSearch(IList<Bill_order> orderList);
        IBillOrderExpressCheckPresenter BillOrderExpressCheckPresenter { get; }
        void ShowJDCodeView();
        int ShowShareView();
        void ShowShareListView();
        void ShowBeSharedView();
        bool SetDeliveryState(IList<int> Arr, bool IsDelivery);
        Dictionary<int, IList<string>> GetOrdersList();
        IList<string> GetDeliveryOrdersExpressCheck();
        void show(Dictionary<int, IList<string>> dicOrderCode,int showTime);
        void OnBatchProductSendItem(int cannotSendCount, IList<Bill_orderProduct> orderList);
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
        void OnScanCodeSendItem();
        object CreateLogisticsIndex(params object[] parms);
        List<Bean> GetShipCompany();
        void ShowShipSorting(int sysId);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        void ShowPrintInfo(int sysId);
        void ShowDistrictScreeningView();
        Bill_districtScreening GetDistrictScreening(int id);
        bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg);
        bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress, ref string errorMsg);
        IList<Bill_order> GetNotAllowOrders(IList<Bill_order> orderList, bool FilterReturn,bool FilterBack);
        void CancelDYWaybill(IList<Bill_order> _billOrderList);
        object[] CancelDYWaybill(params object[] parms);
        void DYDDNewWaybillGet(IList<Bill_order> _billOrderList);
    }
}
