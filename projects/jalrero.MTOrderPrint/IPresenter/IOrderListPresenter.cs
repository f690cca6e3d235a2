// IOrderListPresenter: written from its implementer (OrderListPresenter.cs): its public members.
using Bean = Renrafen.CommonUtil.Bean;
using IPrintSetPresenter = jalrero.MTOrderPrint.IPresenter.IPrintSetPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity.Enum;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        IWayBillCodeSharePresenter WayBillCodeSharePresenter { get; }
        IKdnRegPresenter KdnRegPresenter { get; }
        IKdnServiceSetPresenter KdnServiceSetPresenter { get; }
        IJDSuperZoneSetPresenter JDSuperZoneSetPresenter { get; }
        PrintTipSetView PrintTipSetView { get; set; }
        SetNumsCountShowView SetNumsCountShowView { get; set; }
        PrintBottomSheetView PrintBottomSheetView { get; set; }
        ShowLogisticsNoRecordView ShowLogisticsNoRecordView { get; set; }
        IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        IAddDzmdInfoPresenter AddDzmdInfoPresenter { get; }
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
        IBackUpOrderDataPresenter BackUpOrderDataPresenter { get; }
        IBillOrderExpressCheckPresenter BillOrderExpressCheckPresenter { get; }
        IBillOrderExpressSearchPresenter BillOrderExpressSearchPresenter { get; }
        IZhuzhuExpresCheckPresenter ZhuzhuExpresCheckPresenter { get; }
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; set; }
        Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter { get; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        ICustomMessageShowPresenter CustomMessageShowPresenter { get; }
        ITooltipTextPresenter TooltipTextPresenter { get; }
        IPreferentialPresenter PreferentialPresenter { get; }
        IBillOrderSortSettingPresenter BillOrderSortSettingPresenter { get; }
        IExpressTransferSetPresenter ExpressTransferSetPresenter { get; }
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
        void ShowBackUpHistorySearchView();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bean> GetPrintBatchTimes();
        void MissedOrderSearchView();
        void ShowExportView(IList<int> exportOrderIdList,bool isDelete);
        void ShowWaitSendOrderExportView(IList<int> exportOrderIdList);
        List<Renrafen.CommonUtil.Bean> GetShipCompany();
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
        bool SetDeliveryState(IList<int> orderIdList, bool isDelivery);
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
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void UpdateBillColumn(Bill_column column);
        void CanDzmdManage();
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void Cancel(IList<Bill_order> _billOrderList);
        void TMSDisCard(IList<Bill_order> _billOrderList);
        void PddWaybillDisCard(IList<Bill_order> _billOrderList);
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        void TMSNewWaybillGet(IList<Bill_order> _billOrderList);
        void PddWaybillNewGet(IList<Bill_order> _billOrderList);
        void ModifyKdInfo();
        void ShowLogisticsNoCount(int sysId);
        DialogResult DeliveryMessage();
        int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, ref int orderCount, int unite,int shipCompnayId);
        DialogResult OnStartPageSizeView();
        void SendSmsMessage(IList<Bill_order> orderList);
        Dictionary<string, string> GetUniteBillorderList(IList<Bill_order> orderList);
        DialogResult ShowUniteMessage(string message, bool unite);
        DialogResult ShowNumsCountTips();
        void show(Dictionary<int, IList<string>> dicOrderCode, int showTime);
        void UserCaiNiaoShow();
        bool GetPddUseCaiNiao();
        Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder();
        IList<string> GetNoDeliveryOrder();
        void UpdateOrderDeliveryMessage(IList<Bill_order> orderList);
        void OnStartExpressSearch(IList<Bill_order> orderList);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void TooltipViewShow(Point point, int totalCount, int monthCount);
        void CloseTooltipView();
        void SetBillOrderSort();
        void SetBillOrderUnite();
        void OnStartPreferentialView();
        void SetExpressFunction();
        void UpdateBillOrder(IList<Bill_order> orderList);
        void OnStartImportOrders();
        void OnCheckOrderStatus(IList<Bill_order> orderList);
        void GetOrderStatus(IList<Bill_order> orderList);
        IList<string> GetWaiDeliveryOrders();
        void UpdateOrderStatus();
        void OnStartZhuzhuExpressCheck(IList<Bill_order> orderList);
        void OnStartZhuzhuExpressQurey(IList<Bill_order> orderList);
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId,ref string message);
        void ShowOutletsSearchPage(string address,int companyId);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        void ShowExperessTransferSet();
        void ShowSFSet();
        void ShowWaybillCount();
        string CreateBSOrder(IList<int> orderIdList);
        void ShowBuyerMessageSet();
        Dictionary<int, List<string>> GetDeliveryOrdersExpressMessag();
        IList<string> GetDeliveryOrdersExpressCheck();
        IList<string> GetAfterSaleOrdersCode();
        void ShowShipSorting(int sysId);
        IList<Bill_shipSorting> GetShipSortingsByCompanyId(int companyId);
        IList<Bill_shipSorting> GetShipSortingsByLevel(int level);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        void ShowTMSSetView();
        void ShowJDCodeView();
        Bill_order GetOrder(int id);
        void ShowPrintBottomSheetView(Bill_order order);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        void ShowJDSuperZoneSet();
        void GetNewJDCode(IList<Bill_order> _billOrderList);
        void ShowNumsCountTip();
        void ShowKdnServiceView();
        void DeleteSplitRecordAll();
        void ShowPrintTipSet();
        void ShowKdnCountView();
        int ShowShareView();
        void ShowShareListView();
        void ShowBeSharedView();
    }
}
