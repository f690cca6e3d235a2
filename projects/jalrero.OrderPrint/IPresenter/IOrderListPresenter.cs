// IOrderListPresenter: the presenter interface of OrderListPresenter, written from it and its callers (no part holds it): the members that its callers call; the presenter's sub-presenter and dialog properties that no caller reads through it are left out.
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity.Enum;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        IDistrictScreeningPresenter DistrictScreeningPresenter { get; }
        IDeliveryMappingPresenter DeliveryMappingPresenter { get; }
        IRemoteAreaSetPresenter RemoteAreaSetPresenter { get; }
        IKdnServiceSetPresenter KdnServiceSetPresenter { get; }
        IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        IExpressTransferSetPresenter ExpressTransferSetPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
        void showBuyerMessage();
        IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter { get; }
        IBatchEditSellerNotePresenter BatchEditSellerNotePresenter { get; }
        IBatchDeleteOrderPresenter BatchDeleteOrderPresenter { get; }
        IExportOrderPresenter ExportOrderPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        IBatchTradeRatePresenter BatchTradeRatePresenter { get; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; set; }
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        ITooltipTextPresenter TooltipTextPresenter { get; }
        IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter { get; }
        IBatchUpdateLogisticsInfoPresenter BatchUpdateLogisticsInfoPresenter { get; }
        IBillOrderSortSettingPresenter BillOrderSortSettingPresenter { get; }
        IPreferentialPresenter PreferentialPresenter { get; }
        void Start();
        void Dispose();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<BeanWithImg> GetAllShopWithImage();
        IList<Sys_shop> GetAllShop();
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName);
        void SaveProductDetail(Bill_orderProduct product);
        void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity);
        int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount);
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
        List<Bean> GetShipCompany();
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
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void OnPrintSet();
        void OnShipTemplateManage();
        void OnInvoiceTmpManage();
        void OnManageShortTitle();
        void OnColumnShowSetting();
        void OnManageDelevery();
        void OnBatchDeleteOrderList(int shopId);
        void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders);
        Bill_order GetBillOrder(string orderId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void UpdateBillColumn(Bill_column column);
        void CanDzmdManage();
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void ShowDefaultProvince();
        void Cancel(IList<Bill_order> _billOrderList);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        void ModifyKdInfo();
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void UpdateLogisticsInfo(IList<Bill_order> orderList);
        Bill_order GetBillOrderById(int orderId);
        void SendSmsMessage(IList<Bill_order> orderList, int templateType);
        DialogResult ShowUniteMessage(string message, bool unite);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        DialogResult OnStartPageSizeView();
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void TooltipViewShow(Point point, int totalCount, int monthCount);
        void CloseTooltipView();
        void SetBillOrderSort();
        void SetBillOrderUnite();
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        IList<DeliveryDetails> GetPackageDeliveryInfo(Bill_order order, ref string message);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        Bill_order GetOrderByOrderCode(string orderCode);
        void ShowOutletsSearchPage(string address, int companyId);
        void ShowLogisticsNoCount(int sysId);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        void ShowExperessTransferSet();
        void ShowSFSet();
        void ShowWaybillCount();
        string CreateBSOrder(IList<int> orderIdList);
        void ShowShipSorting(int sysId);
        System.Data.DataTable GetDistrictIdAndCompanyId();
        System.Data.DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        void UpdateOrderStatus();
        void ShowJDCodeView();
        Bill_order GetOrder(int id);
        void ShowPrintBottomSheetView(Bill_order order);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        void ShowKdnServiceView();
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, bool IsSaveOrder);
        IList<Bill_order> GetSendGoodsOrders(IList<Bill_order> orderList);
        void GetNewJDCode(IList<Bill_order> _billOrderList);
        void DownloadOrderInvoice(string orderCodes, int shopId, bool onlyRefreshSelectedOrders);
        int ShowShareView();
        void ShowShareListView();
        void ShowBeSharedView();
        DialogResult ShowNumsCountTips();
        void ShowDeliveryMappingView();
        User_deliveryMapping GetDeliveryInfoByShipNameAndShipType(string DeliveryCode);
        void OnScanCodeSendItem();
        object CreateLogisticsIndex(params object[] parms);
        bool UpdateReceiverMsg(ref Bill_order order, string oldReceiverName, string oldReceiverMobile, string oldReceiverPhone, int oldReceiverdistrictid, string oldReceiverstreetaddress, ref string ErrorMsg);
        bool GetOneOrderDecrypt(Bill_order order, string scene, ref string ErrorMsg);
        void ShowDistrictScreeningView();
        Bill_districtScreening GetDistrictScreening(int id);
        void OnSetRemoteArea();
        IList<Bill_remoteArea> OnGetRemoteArea();
        string OnGetSpecialAddress();
        void ShowPrintInfo(int sysId);
        void OnStartPreferentialView();
    }
}
