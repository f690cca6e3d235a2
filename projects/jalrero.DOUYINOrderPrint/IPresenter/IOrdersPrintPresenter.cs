// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from it and OrderListPresenter's calls, as the Taobao tool's (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;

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
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        System.Drawing.Image GetSysImg(int sysId);
        string CheckSaler();
        string CheckShipTmpAndLogisticNo();
        bool CheckPrintTool(PrintToolEnum printToolEnum, ref SocketEnum socketenum);
        void ShowMelledorTips();
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsChangeView(IList<Bill_order> billOrderList);
        void PrintedDYDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isPreview, bool isLeft, PrintToolEnum printTool, PrintSettingsEntity printSettings);
        void PddWaybillPrint(IList<Bill_order> billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isPreview, bool isLeft, bool isFirst, int sysId, bool isByLogisticsCode, PrintSettingsEntity printSettings = null);
        void TMSPrint(IList<Bill_order> billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isPreview, bool isLeft, bool isFirst, int sysId, PrintSettingsEntity printSettings = null);
        void PrintAlphaDzmd(IList<Bill_order> billOrderList, bool isUnite, bool pringTool, bool isPreView, bool isLeft, bool isFirst, int sysId = 0, PrintSettingsEntity printSettings = null);
        void LogisticsPrintedViewJD(IList<Bill_order> billOrderList, bool isUnite, bool isOutStore, bool isPrint, bool isCainiaoPrint, bool isFist, PrintSettingsEntity printSettings);
        void CreatNewShop();
        void ShowJDShop();
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isPreView, bool isSfLocal, bool isNetwork);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isPreview, bool isLeft, bool isFirst, int sysId, PrintSettingsEntity printSettings = null);
        void StartLogisticsPrintSetInfoView(IList<Bill_order> billOrderList);
        void ShowNotPddSetView();
        void ShowTMSSetView();
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
    }
}
