// IOrdersPrintPresenter: written from its implementer (OrdersPrintPresenter.PddWaybills.cs, OrdersPrintPresenter.LogisticsPrinting.cs, OrdersPrintPresenter.DzmdPrinting.cs, OrdersPrintPresenter.DzmdPreview.cs, OrdersPrintPresenter.DzmdCodes.cs, OrdersPrintPresenter.SmartCheck.cs, OrdersPrintPresenter.TmsPrinting.cs, OrdersPrintPresenter.TmsAndJdWaybills.cs, OrdersPrintPresenter.JdCheck.cs, OrdersPrintPresenter.cs): its public members.
using BeltaRel.Domain.Delivery.OrderInfoJosService;
using BeltaRel.Request.Delivery;
using BeltaRel.Response.Delivery;
using Bill_orders = Jalrero.OrderCommon.Common.DbEntity.Bill_orders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraPrinting;
using FQSDK.Argument;
using FQSDK.Logistics.DataEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.ViewEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.Model;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.SmsTmp.Data;
using Jalrero.OrderCommon.SmsTmp;
using KDSDK;
using Renrafen.CommonUtil;
using Renrafen.OrderManager.Enum;
using Renrafen.OrderManager.OrderStatistics;
using Renrafen.ToolBox.Common.Interface;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Data.QueryTmp;
using Renrafen.ToolBox.Data;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Doc;
using Renrafen.ToolBox.Enum;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Top.Cloud.WLB.Api.Domain;
using Top.Cloud.WLB.Api;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity.Bill;
using jalrero.MTOrderPrint.DbEntity.Delivery;
using jalrero.MTOrderPrint.DbEntity.Enum;
using jalrero.MTOrderPrint.DbEntity.Info;
using jalrero.MTOrderPrint.DbEntity.JDAddress;
using jalrero.MTOrderPrint.DbEntity.TaobaoAddress;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.IView;
using jalrero.MTOrderPrint.View;
using jalrero.Tool;

namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void PddWaybillPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void ShowOnlineCreateTip();
        void ShowPddTips();
        void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite);
        void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery,int sysId);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
        void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList);
        string GetAccount(string kdName);
        string CreateBSOrder(IList<int> orderIdList);
        void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType);
        string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void GetBill(Bill_order bill, Bill_orders order,int shopID);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        Jalrero.OrderCommon.Common.DbEntity.Bill_orders GetConvertOrder(Bill_order bill_order);
        jalrero.MTOrderPrint.DbEntity.Bill_order GetConvertOrder(Jalrero.OrderCommon.Common.DbEntity.Bill_orders bill_order);
        IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist);
        void DeliveryPrinted(IList<Bill_order> billOrderList,bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList,bool isUnite);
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
        string CheckShipTmpAndLogisticNo();
        string CheckPrinterAndTmp();
        void StartInvoiceTemplateManageView();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void CreatNewShop();
        void ShowJDShop();
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        bool CheckIsExit(string toolName);
        IList<string> GetNoDeliveryOrder(Dictionary<int, IList<Bill_order>> dicOrderList);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        void UpLogisticsNosFunction(IList<Bill_order> orderList);
        void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void ShowTMSSetView();
        string GetCPCode(string cpCode);
        void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode);
        Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder);
        IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode);
        jalrero.MTOrderPrint.DbEntity.ViewEntity.OrderParasViewEntity GetOrderParas(Bill_order order,int shopID, string ordercodes, bool isFenxiao);
        PddtipsView PddtipsView { get; set; }
        OnlineCreateTipsView OnlineCreateTipsView { get; set; }
        JDProvinceNoDeleveryView JdProvinceNoDeleveryView { get; set; }
        ProvincesOrderListView ProvincesOrderListView { get; set; }
        ShowLogisticsNoRecordView ShowLogisticsNoRecordView { get; set; }
        IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter { get; }
        IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter { get; }
        IPddWaybillCodeGetPresenter PddWaybillCodeGetPresenter { get; }
        ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter { get; }
        ICNWaybillCodeGetPresenter CNWaybillCodeGetPresenter { get; }
        IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        ILogisticsSplitSinglePrintPresenter LogisticsSplitSinglePrintPresenter { get; }
        IOrderListPresenter OrderListPresenter { get; }
        IOrderPrintByCaiNiaoPresenter OrderPrintByCaiNiaoPresenter { get; }
        IDefaultProvincePresenter DefaultProvincePresenter { get; }
        IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; }
        IChooseSalerPresenter _ChooseSalerPresenter { get; }
        IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IAddDzmdInfoPresenter AddDzmdInfoPresenter { get; }
        IAddKdInfoPresenter AddKdInfoPresenter { get; }
        ILogisticsAddressReachablePresenter LogisticsAddressReachablePresenter { get; }
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartBatchEditView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsPrintSetView(IList<Bill_order> billOrderList);
        string CancelMailNo(IList<Bill_order> billOrderList, ref IList<Bill_order> orderList);
    }
}
