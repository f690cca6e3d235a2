// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.SmsTmp;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;
using YunDaSDK;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity.Enum;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.IView;
using jalrero.DYDDOrderPrint.View;
using jalrero.Tool;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void CreatNewShop();
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        Boolean CheckIsExit(string toolName);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        Bill_order GetConvertOrder(Bill_orders bill_order);
        IList<Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist);
        void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsPrintSetView(IList<Bill_order> billOrderList);
        void StartBatchEditView(IList<Bill_order> billOrderList);
        JDProvinceNoDeleveryView JdProvinceNoDeleveryView { get; set; }
        ISetAlphaInfoPresenter SetAlphaInfoPresenter { get; }
        jalrero.DYDDOrderPrint.IPresenter.IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter { get; }
        IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter { get; }
        IWjWaybillCodeGetPresenter WjWaybillCodeGetPresenter { get; }
        ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter { get; }
        ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter { get; }
        jalrero.DYDDOrderPrint.IPresenter.IOrderListPresenter OrderListPresenter { get; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; }
        IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; }
        IChooseSalerPresenter _ChooseSalerPresenter { get; }
        IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IAddKdInfoPresenter AddKdInfoPresenter { get; }
        void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite);
        object[] SaveLogisticCompany(params object[] parms);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView,bool isSingle);
        void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList);
        string GetAccount(string kdName);
        string CreateBSOrder(IList<int> orderIdList);
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void ShowTMSSetView();
        string GetCPCode(string cpCode);
        void PddWaybillPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId, bool isPddNot);
        string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot);
        string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot);
        void ShowNotPddSetView();
        void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode);
        void ShowJDShop();
        IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string GetQrcodeUrl(int shopid);
        void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void LogisticsChangeView(IList<Bill_order> billOrderList);
        void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList);
        Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite);
        string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite);
        string CheckSaler();
        string CheckShipTmpAndLogisticNo();
        string CheckPrinterAndTmp();
        void StartInvoiceTemplateManageView();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void PrintAlphaDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        string AlphaNewWaybillCodeGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        string JdAlphaWaybillUnbind(IList<Bill_order> _billOrderList,ref IList<Bill_order> updatedOrderList);
        void ShowAlphaSetView();
        string CancelMailNo(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType);
        string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void GetBill(Bill_order bill, Bill_orders order, int shopID);
        Bill_orders GetConvertOrder(Bill_order bill_order);
        // the factory order list's e-waybill calls (OrderListPresenter) and this tool's Douyin e-waybill print (LogisticsSinglePrintView)
        string CancelDYDDWaybill(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        string DYDDNewWaybillGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList);
        void PrintedDYDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView, bool isOnlyGet, Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolEnum printTool, Sys_shipTemplate CurrentShipTemplate, string Printer);
        void ShowMelledorTips();
        Sys_shipTemplate GetSelectedShipTemplate(ref string Printer);
    }
}
