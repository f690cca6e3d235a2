// IOrdersPrintPresenter: the print presenter that the order list hands printing and e-waybill work to (OrderListPresenter's calls); written
// from those calls, with the signatures of the other order tools' copies. Part 193's OrdersPrintPresenter holds only the PDD e-waybill half of
// its implementation and stays out of the build (see the csproj).
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CreateBSOrder(IList<int> orderIdList);
        void ShowTMSSetView();
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void ShowNotPddSetView();
        // what the print dialogs (View/PrintViews.cs) call
        IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; }
        IChooseSalerPresenter ChooseSalerPresenter { get; }
        IChoosePrinterAndTmpPresenter ChoosePrinterAndTmpPresenter { get; }
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite, bool isView);
        void LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
    }
}
