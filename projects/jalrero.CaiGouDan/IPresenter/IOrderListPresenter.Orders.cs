// IOrderListPresenter: the members of OrderListPresenter (part 211) that the list's order jobs (OrderListView.Orders.cs) call.
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IPresenter
{
    public partial interface IOrderListPresenter
    {
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        void OnBatchDeleteOrder(IList<int> codeList);
        void OnBatchDeleteOrderList(int shopid);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void ShowExportView(IList<int> exportOrderIdList);
        void ShowHighSearchView();
        void MissedOrderSearchView();
        void SetBillOrderSort();
        void SetBillOrderUnite();
        void OnBatchEditPrintInfo(IList<int> codeList);
        void OnBatchEditSalerInfo(IList<int> codeList);
        void OnBatchEditSellerNote(IList<int> codeList);
        void OnBatchTradeRateItem(int cannotTradeRateCount, IList<int> orderIdList);
        void OnManageShortTitle();
        void OnColumnShowSetting();
        Bill_order GetBillOrderById(int orderId);
        bool SaveOrderDetail(Bill_order billOrder);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        void UpdateBillColumn(Bill_column column);
    }
}
