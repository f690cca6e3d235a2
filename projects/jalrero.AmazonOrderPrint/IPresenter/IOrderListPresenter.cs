// IOrderListPresenter: the presenter interface of OrderListPresenter, written from it and its callers (no part holds it).
using IPrintSetPresenter = jalrero.AmazonOrderPrint.IPresenter.IPrintSetPresenter;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.View.CustomView;
using jalrero.AmazonOrderPrint.IPresenter.ICustomPresenter;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil.ImageExpand;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.YTOSDK.WbServer.DbEntity;
using jalrero.YTOSDK;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.ToolBox.DAO;
using System.Drawing;
using RenrafenCommonUtil;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using System.Web;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        PrintBottomSheetView PrintBottomSheetView { get; set; }
        IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        IAddDzmdInfoPresenter AddDzmdInfoPresenter { get; }
        IExpressTransferSetPresenter ExpressTransferSetPresenter { get; }
        ShowLogisticsNoRecordView ShowLogisticsNoRecordView { get; set; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; set; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
        void showBuyerMessage();
        IBatchEditPrintInfoPresenter BatchEditPrintInfoPresenter { get; }
        IBatchEditSalerInfoPresenter BatchEditSalerInfoPresenter { get; }
        IBatchEditSellerNotePresenter BatchEditSellerNotePresenter { get; }
        IBatchDeleteOrderPresenter BatchDeleteOrderPresenter { get; }
        IExportOrderPresenter ExportOrderPresenter { get; }
        IBatchSendItemPresenter BatchSendItemPresenter { get; }
        IBatchTradeRatePresenter BatchTradeRatePresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        IBillOfLoadingPresenter BillOfLoadingPresenter { get; }
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        ITooltipTextPresenter TooltipTextPresenter { get; }
        IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter { get; }
        IBillOrderSortSettingPresenter BillOrderSortSettingPresenter { get; }
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        void Start();
        void Dispose();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<BeanWithImg> GetAllShopWithImage();
        IList<Sys_shop> GetAllShop();
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SearchColumnsAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int unite);
        void SettingLocationCity(int sysId);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        void FollowLogistisc();
        void ShowHighSearchView();
        IList<Bill_order> GetOrdersByPageCondition(string printTime,string printIndex);
        IList<Bean> GetPrintBatchTimes();
        void MissedOrderSearchView();
        void ShowExportView(IList<int> exportOrderIdList);
        IManageShortTitlePresenter ManageShortTitlePresenter { get; }
        IColumnShowsSetPresenter ColumnShowSetPresenter { get; }
        IManageDeleveryPresenter ManageDeleveryPresenter { get; }
        IBatchDeleteOrderListPresenter BatchDeleteOrderListPresenter { get; }
        void OnBatchEditPrintInfo(IList<int> codeList);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchEditSalerInfo(IList<int> codeList);
        void OnBatchDeleteOrder(IList<int> codeList);
        void OnBatchDeleteOrderList(int shopid);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void OnConfirmReceipt(int cannotSendCount, IList<int> orderIdList);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void OnPrintSet();
        void OnShipTemplateManage();
        void OnInvoiceTmpManage();
        void OnManageShortTitle();
        void OnColumnShowSetting();
        void OnManageDelevery();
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
        void ShowLogisticsNoCount(int sysId);
        Bill_order GetBillOrderById(int orderId);
        void SendSmsMessage(IList<Bill_order> orderList, int templateType);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void TooltipViewShow(Point point, int totalCount, int monthCount);
        void CloseTooltipView();
        void SetBillOrderSort();
        void SetBillOrderUnite();
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        void ShowExperessTransferSet();
        void ShowSFSet();
        void ShowWaybillCount();
        string CreateBSOrder(IList<int> orderIdList);
        void TMSDisCard(IList<Bill_order> _billOrderList);
        void TMSNewWaybillGet(IList<Bill_order> _billOrderList);
        void ShowTMSSetView();
        Bill_order GetOrder(int id);
        void ShowPrintBottomSheetView(Bill_order order);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        void ShowJDCodeView();
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        void ShowOutletsSearchPage(string address, int companyId);
        void ShowDefaultProvince();
        DialogResult ShowUniteMessage(string message, bool unite);
    }
}
