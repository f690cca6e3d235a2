// IOrderListPresenter: written from its implementer OrderListPresenter (part 193), the members it holds.
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity.Enum;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        IDistrictScreeningPresenter DistrictScreeningPresenter { get; }
        IWayBillCodeSharePresenter WayBillCodeSharePresenter { get; }
        IKdnServiceSetPresenter KdnServiceSetPresenter { get; }
        IAddDzmdInfoPresenter AddDzmdInfoPresenter { get; }
        IExpressTransferSetPresenter ExpressTransferSetPresenter { get; }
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
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; set; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; set; }
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IDzmdShipTemplatePresenter DzmdShipTemplatePresenter { get; set; }
        IDownloadOfOrderDetailPresenter DownloadOfOrderDetailPresenter { get; }
        IModifyKdInfoPresenter ModifyKdInfoPresenter { get; }
        ITooltipTextPresenter TooltipTextPresenter { get; }
        IBillOrderSortSettingPresenter BillOrderSortSettingPresenter { get; }
        IPreferentialPresenter PreferentialPresenter { get; }
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        void Start();
        void Dispose();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        IList<BeanWithImg> GetAllShopWithImage();
        IList<Sys_shop> GetAllShop();
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void SettingLocationCity(int sysId);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        void FollowLogistisc();
        void ShowHighSearchView();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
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
        void DownloadOrder(string orderCodes, int shopId,bool onlyRefreshSelectedOrders);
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
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void TooltipViewShow(Point point,int totalCount, int monthCount);
        void CloseTooltipView();
        void SetBillOrderSort();
        void SetBillOrderUnite();
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        void ShowOutletsSearchPage(string address,int companyId);
        void OnStartPreferentialView();
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        void ShowExperessTransferSet();
        void ShowSFSet();
        void ShowWaybillCount();
        string CreateBSOrder(IList<int> orderIdList);
        void ShowTMSSetView();
        void TMSDisCard(IList<Bill_order> _billOrderList);
        void TMSNewWaybillGet(IList<Bill_order> _billOrderList);
        void ShowKdnServiceView();
        DialogResult ShowNumsCountTips();
        DialogResult OnStartPageSizeView();
        int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, ref string errorMsg);
        void OnCheckOrderStatus(IList<Bill_order> orderList);
        bool CheckOrderStatus(IList<Bill_order> orderList);
        void ShowNotPddSetView();
        int ShowShareView();
        void ShowShareListView();
        void ShowBeSharedView();
        void ShowDistrictScreeningView();
        Bill_districtScreening GetDistrictScreening(int id);
    }
}

