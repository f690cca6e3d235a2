// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from its calls in OrderListPresenter and BillOfLoadingPresenter (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        string AlphaNewWaybillCodeGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CreateBSOrder(IList<int> orderIdList);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        IList<Bill_order> GetNewLogisticsJD(IList<Bill_order> billOrderList, int shopId, string merchantCode, out string message);
        bool GetOneOrderDecrypt(Bill_order order, ref string ErrorMsg);
        string JdAlphaWaybillUnbind(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string JdWaybillUnbind(IList<Bill_order> _billOrderList, ref IList<Bill_order> updateOrderList);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        void ShowAlphaSetView();
        void ShowTMSSetView();
        void ShowMuiltStoreView();
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
    }
}
