// IOrderListPresenter: the interface of OrderListPresenter, written from it and its callers (no part holds it).
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using OBLALIA.Request;
using OBLALIA.Response;
using jalrero.Common;
using Renrafen.CommonUtil;
using Renrafen.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.IService;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.PDDOrderPrint.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PDDOrderPrint.Common;
using Jalrero.OrderCommon.SmsTmp.View;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.PDDOrderPrint.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DeliveryTmp.View;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Model;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Jalrero.OrderCommon.PrintInfo.IPresenter;
using Jalrero.OrderCommon.SubPlatformModule;
using Jalrero.OrderCommon.SubPlatformModule.IPresenter;
using System.Data;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.PrintInfo.View;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        IDistrictScreeningPresenter DistrictScreeningPresenter { get; }
        IRemoteAreaSetPresenter RemoteAreaSetPresenter { get; }
        IManageShortTitlePresenter ManageShortTitlePresenter { get; }
        IColumnShowsSetPresenter ColumnShowSetPresenter { get; }
        IManageDeleveryPresenter ManageDeleveryPresenter { get; }
        IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter { get; }
        IBatchMigrationOrderListPresenter BatchMigrationOrderListPresenter { get; }
        IKdnRegPresenter KdnRegPresenter { get; }
        IKdnServiceSetPresenter KdnServiceSetPresenter { get; }
        IJDSuperZoneSetPresenter JDSuperZoneSetPresenter { get; }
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
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; set; }
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter { get; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        ICustomMessageShowPresenter CustomMessageShowPresenter { get; }
        ITooltipTextPresenter TooltipTextPresenter { get; }
        IPreferentialPresenter PreferentialPresenter { get; }
        IUploadExtraLogisticsPresnter UploadExtraLogisticsPresnter { get; }
        IBillOrderSortSettingPresenter BillOrderSortSettingPresenter { get; }
        IExpressTransferSetPresenter ExpressTransferSetPresenter { get; }
        void Start();
        void Dispose();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<BeanWithImg> GetAllShopWithImage();
        IList<Sys_shop> GetAllShop();
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName);
        void SaveProductDetail(Bill_orderProduct product);
        void SearchColumnsAndData(OrderListSearchConditionEntity orderListSearchCondition);
        void SettingLocationCity(int sysId);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        void FollowLogistisc();
        void ShowHighSearchView();
        void SearchHighColumnsAndData(OrderListHighSearchConditionEntity highSearchCondition);
        object ShowHighSearchView(params object[] parms);
        void ShowBackUpHistorySearchView();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bean> GetPrintBatchTimes();
        void MissedOrderSearchView();
        object CreatePrintIndex(params object[] parms);
        void ShowExportView(IList<int> exportOrderIdList, bool isDelete);
        void ShowWaitSendOrderExportView(IList<int> exportOrderIdList);
        List<Bean> GetShipCompany();
        void OnBatchEditPrintInfo(IList<int> codeList);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchEditSellerNote(IList<Bill_order> codeList);
        void OnBatchEditSalerInfo(IList<int> codeList);
        void OnBatchDeleteOrder(IList<int> codeList);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        bool SetDeliveryState(IList<int> orderIdList, bool isDelivery);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList, bool isAgainSend);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void OnPrintSet();
        void OnShipTemplateManage();
        void ShowDefaultProvince();
        void OnInvoiceTmpManage();
        void OnManageShortTitle();
        void OnColumnShowSetting();
        void OnManageDelevery();
        void OnBatchDeleteOrderList(int shopid);
        void BatchMigrationOrderList(int shopid);
        void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders);
        Bill_order GetBillOrder(string orderId);
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void UpdateBillColumn(Bill_column column);
        void CanDzmdManage();
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void Cancel(IList<Bill_order> _billOrderList);
        void TMSDisCard(IList<Bill_order> _billOrderList);
        void PddWaybillDisCard(IList<Bill_order> _billOrderList, bool isPddNot);
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        void TMSNewWaybillGet(IList<Bill_order> _billOrderList);
        void PddWaybillNewGet(IList<Bill_order> _billOrderList, bool isPddNot);
        void ModifyKdInfo();
        void ShowLogisticsNoCount(int sysId);
        DialogResult DeliveryMessage();
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        object[] GetTotalPageCount(params object[] parms);
        int GetHighTotalPageCount(OrderListHighSearchConditionEntity orderListSearchCondition, out int orderCount);
        object[] GetHighTotalPageCount(params object[] parms);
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
        IList<Bill_order> GetAfterSaleOrdersByTS(IList<Bill_order> orderList);
        void SendGoodsCancel(IList<Bill_order> orderList);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void TooltipViewShow(Point point, int totalCount, int monthCount);
        void ShowVerifyToolTipView(Point point, bool IsShowText);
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
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        void ShowOutletsSearchPage(string address, int companyId);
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
        void ShowNotPddSetView();
        void ShowKdnCountView();
        int ShowShareView();
        void ShowShareListView();
        void ShowBeSharedView();
        IList<DataDecrypt> DecryptBatch(string orderCode, string name, string phone, string address, int shopId);
        IList<DataDecrypt> DecryptBatchByList(IList<Bill_order> orderList);
        string OneGatewayDecrypt(ref Bill_order order);
        string OneGatewayDecrypt(ref Bill_order order, int decrypt_report_type);
        IList<Bill_order> GetFilterDistrictOrders(IList<Bill_order> orderList);
        bool PromiseIsRun { get; }
        void PromiseInfo();
        void PromiseInfobyOrders(IList<Bill_order> bills);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        void ReturnAddress();
        void OnSetRemoteArea();
        IList<Bill_remoteArea> OnGetRemoteArea();
        string OnGetSpecialAddress();
        void ShowPrintInfo(int sysId);
        void OnScanCodeSendItem();
        object CreateLogisticsIndex(params object[] parms);
        bool Checklogistics(string ordercode, int shopid, int shipcompanyid, string logisticsnumber, out string error);
        void OrderNoteUpdate(string order_sn, int tag, string tag_name, string note, int shopid);
        void ShowDistrictScreeningView();
        Bill_districtScreening GetDistrictScreening(int id);
        void UpdataAddress(Bill_order order, string name, string mobile, string Receiverdistrict, string address);
        void ConvertDistrictId(string distinct, out int provinceid, out int cityid, out int townid, out string province, out string city, out string towm);
        void ShowExpressReconciliationSettingView(int sysId);
        void ShowExpressReconciliationSearchView(int sysId);
        void StartUploadExtraLogistics(IList<Bill_order> orderlist);
        void SetEncryptData(ref Bill_order order);
        IList<Bill_order> CheckExtraOrderState(IList<Bill_order> orderList);
    }
}
