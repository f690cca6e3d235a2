// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from its calls in OrderListPresenter, BillOfLoadingPresenter,
// ShipTmpAndLogisticNoPresenter and the print views (no part of this tool holds it).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        bool CheckIsExit();
        bool CheckIsExit(string toolName);
        string CheckPrinterAndTmp();
        string CheckSaler();
        string CheckShipTmpAndLogisticNo();
        void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        string GetToolName();
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void LogisticsChangeView(IList<Bill_order> billOrderList);
        void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        void LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
        void LogisticsPrintedViewJD(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isCainiaoPrint, bool isPrint);
        void PrintAlphaDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite);
        void SetPrintInfoDzmdJD(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite);
        void ShowJDPrintTips();
        void StartLogisticsPrintSetView(IList<Bill_order> billOrderList);
        void TMSPrint(IList<Bill_order> billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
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
        void StartInvoiceTemplateManageView();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
    }
}
