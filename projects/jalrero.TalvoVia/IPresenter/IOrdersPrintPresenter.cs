// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Top.Api.Domain;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DeliveryTmp;
using Renrafen.CommonUtil;
using FQSDK;
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.TalvoVia.IView;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.Common;
using RenrafenCommonUtil;
using ZTOSDK;
using ANSDK;
using BSSDK;
using YunDaSDK;
using static Renrafen.ToolBox.Tool.ToolServer;
using static Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo;
using jalrero.TalvoVia.DbEntity.Enum;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using System.Runtime.InteropServices;
using Top.Api.Util;
using IPrintSetPresenter = jalrero.TalvoVia.IPresenter.IPrintSetPresenter;
using System.Collections;
using System.Threading;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        Jalrero.OrderCommon.Common.DbEntity.Bill_orders GetConvertOrder(Bill_order bill_order);
        void LogisticsPrintedView(IList<jalrero.TalvoVia.DbEntity.Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedViewDzmd(string kdName, IList<jalrero.TalvoVia.DbEntity.Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
        string GetAccount(string kdName);
        string CreateBSOrder(IList<int> orderIdList);
        string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType);
        string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void GetBill(Bill_order bill,Bill_orders order,int shopID);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void DeliveryPrinted(IList<Bill_order> billOrderList,bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        void LogisticsPluralityPrinted(Dictionary<String, Dictionary<String, IList<Bill_order>>> printNameAndSinglePrintInfo);
        void LogisticsPluralityPrintedView(Dictionary<String, IList<Bill_order>> dicPrintNoAndOrderList);
        void LogisticsChangeView(IList<Bill_order> billOrderList);
        void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList);
        void Dispose();
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        System.Drawing.Image GetSysImg(int sysId);
        string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite);
        string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite);
        string CheckSaler();
        string CheckShipTmpAndLogisticNo();
        string CheckPrinterAndTmp();
        void StartInvoiceTemplateManageView();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        bool CheckIsExit();
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        Bill_order GetConvertOrder(Jalrero.OrderCommon.Common.DbEntity.Bill_orders bill_order);
        IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist);
        void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        string TMSDisCard(IList<Bill_order> _billOrderList,ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string GetCPCode(string cpCode);
        void ShowTMSSetView();
        BatchEditPrintInfoView BatchEditPrintInfoView { get; set; }
        ProvincesOrderListView ProvincesOrderListView { get; set; }
        LogisticsSinglePrintView LogisticsSinglePrintView { get; set; }
        LogisticsPluralityPrintView LogisticsPluralityPrintView { get; set; }
        DeliveryPrintView DeliveryPrintView { get; set; }
        DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView { get; set; }
        DeliveryAndLogisticsPluralityPrintView DeliveryAndLogisticsPluralityPrintView { get; set; }
        LogisticsPrintSetView LogisticsPrintSetView { get; set; }
        ShowLogisticsNoRecordView ShowLogisticsNoRecordView { get; set; }
        IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter { get; }
        ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter { get; }
        ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter { get; }
        ILogisticsSplitSinglePrintPresenter LogisticsSplitSinglePrintPresenter { get; }
        IOrderListPresenter OrderListPresenter { get; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; }
        IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter { get; }
        IAddKdInfoPresenter AddKdInfoPresenter { get; }
        IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; }
        IChooseSalerPresenter _ChooseSalerPresenter { get; }
        IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IAddDzmdInfoPresenter AddDzmdInfoPresenter { get; }
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsPrintSetView(IList<Bill_order> billOrderList);
        void StartBatchEditView(IList<Bill_order> billOrderList);
    }
}
