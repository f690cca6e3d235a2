// IOrdersPrintPresenter: the interface of the print presenter OrdersPrintPresenter (its e-waybill half, part 171, and its written print half),
// written from its callers: the order list presenter and the print dialogs (no part holds it).
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void DeliveryPrinted(IList<Bill_order> billOrderList, string printer, string tempName, bool isView);
        void LogisticsPrinted(IList<Bill_order> billOrderList, Sys_shipTemplate shipTemplate, string printer, bool isView);
        Bill_printSet GetPrintSet();
        void ShowTMSSetView();
        void ShowNotPddSetView();
        string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot);
        string PddCJDDWaybillCancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void RepeatPrint(Bill_order order, bool isView);
        string JDNewWaybillCodeGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
    }
}
