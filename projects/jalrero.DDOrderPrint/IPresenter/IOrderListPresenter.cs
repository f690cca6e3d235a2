// IOrderListPresenter: the order list presenter that the tool's start opens and OrderListView (its designer half, part 198, and its written
// code half) calls; written from its implementer OrderListPresenter and those callers (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DDOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
        void Dispose();
        void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity);
        void LoadOrderDetails(int orderId);
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        bool SaveOrderDetail(Bill_order billOrder);
        void SaveProductDetail(Bill_orderProduct product);
        void UpdateBillColumnWidth(string columnName, int width);
        void ShowHighSearchView();
        void SetBillOrderSort(string combinationSort);
        void MissedOrderSearchView();
        void SettingLocationCity();
        void ShowOutletsSearchPage(string address, int companyId);
        void FollowLogistisc(int companyId);
        void DownloadOrder(IList<string> orderCodes, int shopId);
        void OnDownloadOrder();
        void OnBatchEditPrintInfo(IList<Bill_order> orders);
        void OnBatchEditSellerNote(IList<Bill_order> orders);
        void OnBatchEditSalerInfo(IList<Bill_order> orders);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        void GetNewDzmdCode(IList<Bill_order> billOrderList);
        void CancelWaybill(IList<Bill_order> billOrderList, string kind);
        void CreateBSOrder(IList<Bill_order> billOrderList);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void SendSmsMessage(IList<Bill_order> orderList);
        void ShowExportView(IList<int> exportOrderIdList);
        void OnBatchDeleteOrder(IList<int> codeList);
        void OnBatchDeleteOrderList();
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        void OnPrintSet();
        void OnShipTemplateManage();
        void OnInvoiceTmpManage();
        void CanDzmdManage();
        void OnManageDelevery();
        void OnManageShortTitle();
        void ShowDefaultProvince();
        void OnColumnShowSetting();
        void ModifyKdInfo();
        void ShowLogisticsNoCount();
        void SetDGVBackColor();
        void SetBillOrderUnite();
        void ShowExperessTransferSet();
        void ShowSFSet();
        void ShowWaybillCount();
        void ShowTMSSetView();
        void ShowNotPddSetView();
    }
}
