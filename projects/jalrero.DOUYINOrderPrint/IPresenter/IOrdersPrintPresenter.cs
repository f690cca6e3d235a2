// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from it and OrderListPresenter's calls, as the Taobao tool's (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void MELLEDORNewWaybillGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CreateBSOrder(IList<int> orderIdList);
        string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string AlphaNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CancelDYWaybill(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot);
        string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot);
        void ShowAlphaSetView();
        bool CheckIsExit(string toolName);
        Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool IsShowPrinter, bool isUnite, PrintSettingsEntity printSettingsEntity, ref string errors);
        void StartBatchEditView(IList<Bill_order> billOrderList);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId, PrintSettingsEntity printSettings);
        void ShowNotPddSetView();
        void ShowTMSSetView();
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
    }
}
