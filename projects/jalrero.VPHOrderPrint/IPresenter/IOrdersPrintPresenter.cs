// IOrdersPrintPresenter: the interface of OrdersPrintPresenter, written from it and its callers (the order list, the print dialogs,
// BillOfLoadingPresenter; no part holds it).
using System.Collections.Generic;
using System.Drawing;
using jalrero.VPHOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView);
        string CheckSaler();
        string CheckShipTmpAndLogisticNo();
        string CheckPrinterAndTmp();
        Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        string Cancel(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        string CancelMailNo(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        string GetNewDzmdCodeLogic(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        string CreateBSOrder(IList<int> orderIdList);
    }
}
