// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from it and OrderListPresenter's calls, as the Taobao tool's (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        // the factory order list's e-waybill calls (OrderListPresenter.GetDYWaybill / CancelDYWaybill)
        string CancelDYDDWaybill(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        void DYDDNewWaybillGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        void MELLEDORNewWaybillGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartInvoiceTemplateManageView(string shipTemplateName);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CreateBSOrder(IList<int> orderIdList);
        string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string AlphaNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CancelDYWaybill(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot);
        string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot);
        void ShowAlphaSetView();
        void ShowNotPddSetView();
        void ShowTMSSetView();
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
    }
}
