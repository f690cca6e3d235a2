// IOrderListPresenter: the presenter interface of OrderListPresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity.Enum;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        void showBuyerMessage();
        void Start();
        void Dispose();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<BeanWithImg> GetAllShopWithImage();
        IList<Sys_shop> GetAllShop();
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity);
        int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount);
        void SettingLocationCity(int sysId);
        void DeleteOrder();
        object DeleteOrder(params object[] parms);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        void FollowLogistisc();
        void ShowHighSearchView();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bean> GetPrintBatchTimes();
        void MissedOrderSearchView();
        void ShowExportView(IList<int> exportOrderIdList);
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
        void ShowDefaultProvince();
        void OnInvoiceTmpManage();
        void OnManageShortTitle();
        void OnColumnShowSetting();
        void OnManageDelevery();
        void OnBatchDeleteOrderList(int shopid);
        void OnStartZhuzhuExpressCheck(IList<Bill_order> orderList);
        void OnStartZhuzhuExpressQurey(IList<Bill_order> orderList);
        void DownloadOrder(string orderCodes,int shopId,bool onlyRefreshSelectedOrders);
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
        void SendSmsMessage(IList<Bill_order> orderList,int templateType);
        DialogResult ShowUniteMessage(string message,bool unite);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void TooltipViewShow(Point point,int totalCount,int monthCount);
        void CloseTooltipView();
        void SetBillOrderSort();
        void SetBillOrderUnite();
        DialogResult OnStartPageSizeView();
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        void ShowOutletsSearchPage(string address, int companyId);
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
        void PddWaybillNewGet(IList<Bill_order> _billOrderList,bool isPddNot);
        void PddWaybillDisCard(IList<Bill_order> _billOrderList, bool isPddNot);
        void UpdateOrderDeliveryMessage(IList<Bill_order> orderList);
        void OnStartExpressSearch(IList<Bill_order> orderList);
        void ShowJDCodeView();
        int ShowShareView();
        void ShowShareListView();
        void ShowBeSharedView();
        bool SetDeliveryState(IList<int> Arr, bool IsDelivery);
        IList<string> CheckState(Dictionary<int, IList<string>> Orders);
        void ShowDistrictScreeningView();
        Bill_districtScreening GetDistrictScreening(int id);
        void PrintLog(IList<Bill_order> orders,string operation);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        bool GetOrderListDecrypt(Bill_order order,ref string ErrorMsg);
        bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress,ref string errorMsg);
        IEncryptAndDecryptDataPresenter EncryptAndDecryptDataPresenter { get; }
        IDistrictScreeningPresenter DistrictScreeningPresenter { get; }
        IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        IKdnServiceSetPresenter KdnServiceSetPresenter { get; }
        IExpressTransferSetPresenter ExpressTransferSetPresenter { get; }
        IPreferentialPresenter PreferentialPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
        IBatchDeleteOrderPresenter BatchDeleteOrderPresenter { get; }
        IExportOrderPresenter ExportOrderPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        IBatchTradeRatePresenter BatchTradeRatePresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        IBillOfLoadingPresenter BillOfLoadingPresenter { get; }
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; set; }
        Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter { get; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        ITooltipTextPresenter TooltipTextPresenter { get; }
        IBillOrderSortSettingPresenter BillOrderSortSettingPresenter { get; }
        IZhuzhuExpresCheckPresenter ZhuzhuExpresCheckPresenter { get; }
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        IManageShortTitlePresenter ManageShortTitlePresenter { get; }
        IColumnShowsSetPresenter ColumnShowSetPresenter { get; }
        IManageDeleveryPresenter ManageDeleveryPresenter { get; }
        IBillOrderExpressSearchPresenter BillOrderExpressSearchPresenter { get; }
        IBillOrderExpressCheckPresenter BillOrderExpressCheckPresenter { get; }
    }
}
