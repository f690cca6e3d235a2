// IOrdersPrintPresenter: the interface of OrdersPrintPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Top.Api.Domain;
using System.Linq;
using jalrero.Common;
using jalrero.DbEntity;
using Renrafen.Common;
using System.Drawing.Printing;
using System.Threading;
using Renrafen.ToolBox.Printer;
using System.Collections;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Response;
using Jalrero.OrderCommon.CaiNiaoFace;
using Jalrero.OrderCommon.HangGamenFace;
using Jalrero.OrderCommon.CaiNiaoSetting;
using Drarero;
using Renrafen.ToolBox.Tool.Smaple;
using Top.Api;
using Top.Api.Util;
using OBLALIA.Response;
using OBLALIA.Request;
using System.Web;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Top.Api.Request;
using Jalrero.OrderCommon.DzmdInfo.Setting;
using System.Text.RegularExpressions;
using jalrero.PDDOrderPrint.IView;
using Jalrero.OrderCommon.SubPlatformModule;
using Renrafen.ToolBox.Tool.ToolEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.Common.Tool;
using Jalrero.OrderCommon.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.Tool;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.PrintInfo.DbEntity;
using Jalrero.OrderCommon.SmsTmp.Common.DbEntity;
using Renrafen.ToolBox.Tool.ConfigTool;
using jalrero.SubPlatformModule;
using System.Runtime.InteropServices;
using PDD.Api.Response.PDD_PrintData;
using PDD.Api.Response.PDD_Order;
using PDD.Api.Response;
using System.Drawing;
using PDD.Api.Request;
using PDD.Api;
using jalrero.Tool;
using jalrero.Common.Common;
using jalrero.Common.Http;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Renrafen.ToolBox.Common.SmsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.Common.GetLogisticsInfo.Service;
using jalrero.PDDOrderPrint.Common.CaiNiao;
using Newtonsoft.Json;
using jalrero.PDDOrderPrint.Common.RestSharp;
using Renrafen.ToolBox.Common.SmsTmp;
using Jalrero.OrderCommon.SubPlatformModule.IService;
using jalrero.PDDOrderPrint.Common.NewPrintInteraction;
using jalrero.PDDOrderPrint.Common.Print;
using jalrero.PDDOrderPrint.Common.BaiActivity;
using jalrero.PDDOrderPrint.Common.JD;
using jalrero.PDDOrderPrint.Common.JD.Response;
using System.Data.Sql;
using System.Data.SqlClient;
using Renrafen.ToolBox.DbEntity.TopDbEntity;
using Sunny.PrintControl;
using Sunny.PrintServer.Model.Enum;
using jalrero.PDDOrderPrint.Common.Enum;
using jalrero.PDDOrderPrint.DbEntity.FqDbEntity;
using jalrero.PDDOrderPrint.DbEntity.YtoDbEntity;
using jalrero.PDDOrderPrint.DbEntity.AnDbEntity;
using jalrero.PDDOrderPrint.DbEntity.ZtoDbEntity;
using jalrero.PDDOrderPrint.DbEntity.YundaDbEntity;
using FQSDK.Semd_Term;
using Jalrero.OrderCommon.DzmdInfo.DbEntity.SfDbEntity;
using FQSDK.Sender;
using YTOSDK.xml;
using ZTOSDK.xml;
using ANSDK;
using BSSDK.Common;
using BSSDK.DbEntity;
using DevExpress.XtraEditors.Controls;
using OBLALIA;
using BSSDK;
using BSSDK.Sender;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.LogisticsDeliveryDbEntity;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.PrintInfo;
using QuasaTro;
using YunDaSDK;
using BeltaRel2;
using BeltaRel2.DbEntity;
using Jalrero.OrderCommon.SmsTmp;
using Renrafen.RenvoLioRegInfo;
using DevExpress.Utils;
using KD_SDK;
using KDSDK;
using BeltaRel2.request;
using BeltaRel.request.delivery;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using OblaLia.Api.Response;
using TopSdk;
using Taobao.Top.Api.Response;
using TopSdk.Api.Request;
using TopSdk.Api.Response;
using TopSdk.Api.Domain;
using KDSDK.Api.Response;
using KDSDK.Api.Response.Cainiao;
using Taobao.Top.Topapi.Top;
using Kingdee.CAPP.Net.DZMDApp;
using OblaLia.Api.Domain;
using Newtonsoft.Json.Linq;

using Jalrero.OrderCommon.DzmdInfo.IService;
using static Top.Api.Response.CainiaoWaybillIiSearchResponse;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        void PddWaybillPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF,bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId, bool isPddNot);
        string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot);
        string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        void UpLogisticsNosFunction(IList<Bill_order> orderList);
        void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite);
        void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void FiltrationPromise(ref IList<Bill_order> bills);
        IList<Bill_order> GatewayDecrypt(IList<Bill_order> list, int type, out Dictionary<string, string> ordecode);
        object LoadGateway(params object[] obj);
        string OneGatewayDecrypt(ref Bill_order order);
        string OneGatewayDecrypt(ref Bill_order order, int decrypt_report_type);
        IList<DataDecrypt> DecryptBatch(Dictionary<int, IList<DecryptData>> Decryptdic);
        IList<IList<DecryptData>> SplitDataTag(IList<DecryptData> Arrs, int GroupCount);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        void Filtration(ref IList<Bill_order> _billorder, ref Dictionary<string, IList<Bill_order>> bill, ref Dictionary<string, IList<Bill_orders>> bills);
        List<string> WaybillTypeList(Dictionary<int, IList<string>> dic, int type, out List<string> errortips);
        bool IsVirtualNumber(string numberStr);
        string GetVirtualNumber(string numberStr);
        string GetExtNumber(string numberStr);
        void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList);
        string GetAccount(string kdName);
        string CreateBSOrder(IList<int> orderIdList);
        void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType);
        string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CancelMailNo(IList<Bill_order> orderList, ref IList<Bill_order> updatedOrderList);
        void GetBill(Bill_order bill,Bill_orders order,int shopID);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        bool PddWaybillCheck(IList<Bill_order> _billOrderList, bool isUnit);
        void ShowNotPddSetView();
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        void ShowOnlineCreateTip();
        void ShowPddTips();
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
        void CreatNewShop();
        void ShowJDShop();
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        bool CheckIsExit(string toolName);
        IList<string> GetNoDeliveryOrder(Dictionary<int, IList<Bill_order>> dicOrderList);
        IWdWaybillCodeGetPresenter WdWaybillCodeGetPresenter { get; }
        IKdnWaybillCodeGetPresenter KdnWaybillCodeGetPresenter { get; }
        ITmsWaybillCodeGetPresenter TmsWaybillCodeGetPresenter { get; }
        IEditMerchantCodePresenter EditMerchantCodePresenter { get; }
        IOrderListPresenter OrderListPresenter { get; }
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
        void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode);
        IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> GetLogisticsJD(IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode);
        void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery,int sysId);
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void ShowTMSSetView();
        string GetCPCode(string cpCode);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        Bill_orders GetConvertOrder(Bill_order bill_order);
        Bill_order GetConvertOrder(Bill_orders bill_order);
        IList<Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string GetQrcodeUrl(int shopid);
        void LogisticsChangeView(IList<Bill_order> billOrderList);
    }
}
