// IOrderListPresenter: the interface of OrderListPresenter, written from it and its callers (OrderListView, DistinctSettingView; no part holds it).
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
        void Dispose();
        IList<Sys_shop> GetAllShop();
        void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity);
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        void UpdateBillColumn(Bill_column column);
        void SettingLocationCity(int sysId);
        IList<Bean> GetAllCityByProvinceId(int provinceId);
        IList<Bean> GetAllDistrictByCityId(int cityId);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        void FollowLogistisc();
        void ShowOutletsSearchPage(string address, int companyId);
        void ShowHighSearchView();
        void MissedOrderSearchView();
        void SetBillOrderSort();
        void SetBillOrderUnite();
        void DownloadOrder(string orderCodes, int shopId, bool onlyRefreshSelectedOrders);
        void OnBatchDeleteOrder(IList<int> codeList);
        void OnBatchDeleteOrderList(int shopid);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        void ShowExportView(IList<int> exportOrderIdList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void SendSmsMessage(IList<Bill_order> orderList);
        void OnBatchEditPrintInfo(IList<int> codeList);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchEditSalerInfo(IList<int> codeList);
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void Cancel(IList<Bill_order> billOrderList);
        void CancelMailNo(IList<Bill_order> billOrderList);
        void GetNewDzmdCode(IList<Bill_order> billOrderList);
        string CreateBSOrder(IList<int> orderIdList);
        void OnPrintSet();
        void OnShipTemplateManage();
        void ShowDefaultProvince();
        void OnInvoiceTmpManage();
        void OnManageShortTitle();
        void OnColumnShowSetting();
        void OnManageDelevery();
        void CanDzmdManage();
        void ModifyKdInfo();
        void ShowLogisticsNoCount(int sysId);
        void ShowExperessTransferSet();
        void ShowSFSet();
        void ShowWaybillCount();
    }
}
