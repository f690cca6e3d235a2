// IOrderListPresenter: the interface of OrderListPresenter (projects/jalrero.SnOrderPrint/Presenter/OrderListPresenter.cs), written from that implementer; no part holds it.
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        IWayBillCodeSharePresenter WayBillCodeSharePresenter { get; }
        IBackUpOrderDataPresenter BackUpOrderDataPresenter { get; }
        IKdnServiceSetPresenter KdnServiceSetPresenter { get; }
        IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        IAddDzmdInfoPresenter AddDzmdInfoPresenter { get; }
        IExpressTransferSetPresenter ExpressTransferSetPresenter { get; }
        PrintBottomSheetView PrintBottomSheetView { get; set; }
        ShowLogisticsNoRecordView ShowLogisticsNoRecordView { get; set; }
        IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
        void showBuyerMessage();
        IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter { get; }
        IBatchEditSellerNotePresenter BatchEditSellerNotePresenter { get; }
        IBatchDeleteOrderPresenter BatchDeleteOrderPresenter { get; }
        IExportOrderPresenter ExportOrderPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        IBatchTradeRatePresenter BatchTradeRatePresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        IBillOfLoadingPresenter BillOfLoadingPresenter { get; }
        ISplitSinglePrintPresenter SplitSinglePrintPresenter { get; }
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; set; }
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter { get; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        IBatchUpdateLogisticsInfoPresenter BatchUpdateLogidticsInfoPresenter { get; }
        ITooltipTextPresenter TooltipTextPresenter { get; }
        IBillOrderSortSettingPresenter BillOrderSortSettingPresenter { get; }
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        void Start();
        void Dispose();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<BeanWithImg> GetAllShopWithImage();
        IList<Sys_shop> GetAllShop();
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        void SearchColumnsAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, string message, int unite, int shipCompnayId);
        void SettingLocationCity(int sysId);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        void FollowLogistisc();
        void ShowHighSearchView();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bean> GetPrintBatchTimes();
        void MissedOrderSearchView();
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
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted,bool isLogistisc);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void OnPrintSet();
        void OnShipTemplateManage();
        void ShowDefaultProvince();
        void OnInvoiceTmpManage();
        void OnManageShortTitle();
        void OnColumnShowSetting();
        void OnManageDelevery();
        void OnBatchDeleteOrderList(int shopid);
        void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders);
        Bill_order GetBillOrder(string orderId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void UpdateBillColumn(Bill_column column);
        void CanDzmdManage();
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void Cancel(IList<Bill_order> _billOrderList);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        void ModifyKdInfo();
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void SplitSinglePrint(string orderCode);
        void UpdateLogisticsInfo(IList<Bill_order> orderList);
        void ShowLogisticsNoCount(int sysId);
        void SendSmsMessage(IList<Bill_order> orderList, int templateType);
        Bill_order GetBillOrderById(int orderId);
        DialogResult ShowUniteMessage(string message, bool unite);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void TooltipViewShow(Point point, int totalCount, int monthCount);
        void CloseTooltipView();
        void SetBillOrderSort();
        void SetBillOrderUnite();
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        void ShowOutletsSearchPage(string address, int companyId);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        void ShowExperessTransferSet();
        void ShowSFSet();
        void ShowWaybillCount();
        string CreateBSOrder(IList<int> orderIdList);
        void ShowShipSorting(int sysId);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        void ShowTMSSetView();
        Bill_order GetOrder(int id);
        void ShowPrintBottomSheetView(Bill_order order);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        void ShowJDCodeView();
        void TMSNewWaybillGet(IList<Bill_order> _billOrderList);
        void TMSDisCard(IList<Bill_order> _billOrderList);
        void ShowKdnServiceView();
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        void ShowBackUpHistorySearchView();
        void PddWaybillNewGet(IList<Bill_order> _billOrderList,bool isPddNot);
        int ShowShareView();
        void ShowShareListView();
        void ShowBeSharedView();
        DialogResult OnStartPageSizeView();
        int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount, int shipCompnayId, int unite);
        IList<string> CheckState(Dictionary<int, IList<string>> Orders);
        void ShowPrintInfo(int sysId);
    }
}
