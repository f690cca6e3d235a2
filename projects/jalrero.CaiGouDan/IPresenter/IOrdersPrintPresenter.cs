// IOrdersPrintPresenter: the interface of a dialog presenter that OrderListPresenter opens; no part of this tool holds it or an implementer, written from OrderListPresenter's calls.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        string Cancel(IList<Bill_order> billOrderList, out IList<Bill_order> isSuccessList);
        string GetNewDzmdCodeLogic(IList<Bill_order> billOrderList, out IList<Bill_order> isSuccessList);
        string CancelMailNo(IList<Bill_order> billOrderList, out IList<Bill_order> isSuccessList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartSplitLogisticsSingleView(IList<Bill_order> billOrderList);
        string CreateBSOrder(IList<int> orderIdList);
    }
}
