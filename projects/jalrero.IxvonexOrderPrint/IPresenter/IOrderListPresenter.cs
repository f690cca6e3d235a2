// IOrderListPresenter: the order list presenter that the start presenter starts and OrderListView (part 116 and its written halves) calls,
// written from its implementer OrderListPresenter and those callers (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.IxvonexOrderPrint.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
        IList<Sys_shop> GetAllShop();
        void LoadOrderDetails(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        void SearchColumnsAndData(OrderListSearchConditionEntity searchEntity);
        int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        Bill_order GetBillOrder(string orderCode);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, bool isCheckRefund, string scenes, ref IList<Bill_order> sendList);
        DialogResult ShowUniteMessage(string message, bool unite);
        void showBuyerMessage();
        void SetBuyerMessage(bool showMessage);
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        void GetNewDzmdCode(IList<Bill_order> billOrderList);
        void OnDownloadOrder();
        void OnBatchSendItem(int cannotSendCount, IList<Bill_order> orderList);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void ShowExportView(IList<int> exportOrderIdList);
        void OnBatchDeleteOrder(IList<int> codeList);
        void OnPrintSet();
        void OnManageDelevery();
        void OnInvoiceTmpManage();
        void OnManageShortTitle();
        void OnColumnShowSetting();
        void CanDzmdManage();
        void ModifyKdInfo();
    }
}
