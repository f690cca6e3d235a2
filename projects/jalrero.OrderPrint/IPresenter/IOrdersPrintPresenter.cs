// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using FQSDK;
using Jalrero.OrderCommon.Common.Common.Client;
using Jalrero.OrderCommon.Common.Common.model;
using Jalrero.OrderCommon.Common.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.IPresenter;
using Jalrero.OrderCommon.Common.Interface;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.Common.DzmdEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.DzmdPrintEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.AppServices;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.SmsTmp.Entity;
using Jalrero.OrderCommon.LogisticsTmp.Special;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.PrintInfo;
using Jalrero.OrderCommon.SmsTmp.AppServices;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.SmsTmp;
using Renrafen.CommonUtil.Image;
using Renrafen.CommonUtil.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common.Util;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.CommonDbEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity.Singleton;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbService;
using Renrafen.ToolBox.ServiceProxy;
using Renrafen.ToolBox.Tool.Common.Print;
using Renrafen.ToolBox.Tool.Supers;
using Renrafen.ToolBox.Tool.ToolUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api;
using TopSdk;
using YunDaLib;
using jalrero.DbEntity;
using jalrero.OrderPrint.Common.Entity;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IView;
using jalrero.OrderPrint.Presenter.Common;
using jalrero.OrderPrint.View;
using jalrero.Tool.Service;
using jalrero.Tool.Std;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        bool CheckIsExit(string toolName);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        User_deliveryMapping GetDeliveryInfoByShipNameAndShipType(string DeliveryCode);
        Bill_order GetConvertOrder(Bill_orders bill_order);
        IList<Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist);
        JDProvinceNoDeleveryView JdProvinceNoDeleveryView { get; set; }
        BatchEditPrintInfoView BatchEditPrintInfoView { get; set; }
        ProvincesOrderListView ProvincesOrderListView { get; set; }
        LogisticsSinglePrintView LogisticsSinglePrintView { get; set; }
        LogisticsPluralityPrintView LogisticsPluralityPrintView { get; set; }
        DeliveryPrintView DeliveryPrintView { get; set; }
        DeliveryAndLogisticsSinglePrintView DeliveryAndLogisticsSinglePrintView { get; set; }
        DeliveryAndLogisticsPluralityPrintView DeliveryAndLogisticsPluralityPrintView { get; set; }
        LogisticsPrintSetView LogisticsPrintSetView { get; set; }
        ShowLogisticsNoRecordView ShowLogisticsNoRecordView { get; set; }
        IDeliveryMappingPresenter DeliveryMappingPresenter { get; }
        IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter { get; }
        IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter { get; }
        ICNWaybillCodeGetPresenter CNWaybillCodeGetPresenter { get; }
        IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter { get; }
        ILogisticsSplitSinglePrintPresenter LogisticsSplitSinglePrintPresenter { get; }
        IOrderListPresenter OrderListPresenter { get; }
        IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter { get; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; }
        IShipTemplateManagePresenter ShipTemplateManagePresenter { get; }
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
        void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        void logisticsPrintedResponse(object _billOrderList);
        void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery,bool isView,bool isSingle);
        string GetConvertStr(string strContent);
        void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList);
        void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode);
        jalrero.OrderPrint.DbEntity.Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder);
        IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, Int32 shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode);
        jalrero.OrderPrint.DbEntity.ViewEntity.OrderParasViewEntity GetOrderParas(Bill_order order, int shopID, string ordercodes, bool isFenxiao);
        void ShowJDShop();
        bool GetOneOrderDecrypt(Bill_order order, string scene, ref string ErrorMsg);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        Sys_shipTemplate GetSelectShipId();
        void YCHlogisticsPrinted(Object _billOrderList);
        Bill_orders GetConvertOrder(Bill_order bill_order);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void deliveryPrintedResponse(Object _billOrderList);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string GetQrcodeUrl(int shopid);
        void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void LogisticsChangeView(IList<Bill_order> billOrderList);
        void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList);
        void Dispose();
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite);
        string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite);
        string CheckSaler();
        string CheckShipTmpAndLogisticNo(ref string cpCode);
        string CheckPrinterAndTmp();
        void StartInvoiceTemplateManageView();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        List<string> NoasdpAds { get; }
        string GetAccount(string kdName);
        string Cancel(IList<jalrero.OrderPrint.DbEntity.Bill_order> _billOrderList, ref IList<jalrero.OrderPrint.DbEntity.Bill_order> updatedOrderList);
        string CreateBSOrder(IList<int> orderIdList);
        string CancelMailNo(IList<jalrero.OrderPrint.DbEntity.Bill_order> _billOrderList, ref IList<jalrero.OrderPrint.DbEntity.Bill_order> updatedOrderList);
        void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType);
        void GetBill(jalrero.OrderPrint.DbEntity.Bill_order bill, Bill_orders order, int shopID);
    }
}
