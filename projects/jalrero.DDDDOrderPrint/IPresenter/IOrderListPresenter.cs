// IOrderListPresenter: the presenter interface of the order list (OrderListPresenter), written from its callers, the list view's menu handlers
// (part 111) and the list view's written half (no part holds it).
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
        void Dispose();
        void SearchColumnsAndData(OrderListSearchConditionEntity orderListSearchCondition);
        void LoadOrderDetails(int orderId);
        Bill_order GetBillOrderById(int orderId);
        Bill_order GetOrder(int id);
        void DownloadOrder(int shopId, string shopCode);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void ShowExportView(IList<int> exportOrderIdList, bool isDelete);
        void OnBatchDeleteOrderList(int shopId);
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void OnColumnShowSetting();
        void OnPrintSet();
        void OnManageDelevery();
        void OnManageShortTitle();
        void OnInvoiceTmpManage();
        void OnBatchTradeRate(IList<int> orderIdList);
        void ShowTMSSetView();
        void ShowJDCodeView();
        void ShowPrintBottomSheetView(Bill_order order);
        void ShowJDSuperZoneSet();
        void GetNewJDCode(IList<Bill_order> billOrderList);
        void ShowNumsCountTip();
        void ShowKdnServiceView();
        void DeleteSplitRecordAll();
        void PddWaybillDisCard(IList<Bill_order> billOrderList, bool isPddNot);
        void ShowPrintTipSet();
        void ShowNotPddSetView();
        void BatchMigrationOrderList(int shopId);
        int ShowShareView();
        void ShowShareListView();
        void ShowBeSharedView();
        void CJDDWaybillCancel(IList<Bill_order> billOrderList);
    }
}
