// IOrdersPrintPresenter: the interface of OrdersPrintPresenter, which no part of this tool holds; its members are those OrdersPrintPresenter implements (parts 215) and those the order list calls.
using BSDzmd;
using BeltaRel2;
using DevExpress.XtraEditors;
using FQSDK.Request;
using FQSDK.Response;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.ModelInfo;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.IService;
using Jalrero.OrderCommon.PrintInfo;
using KdnWaybill;
using OBLALIA.Queries;
using OBLALIA.Request;
using OBLALIA.Response;
using OBLALIA.Utils;
using OBLALIA;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DzmdInfo;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.TopService;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System;
using Top.Api.Domain;
using TrackingNumberSDK.AN;
using TrackingNumberSDK.FQ;
using TrackingNumberSDK.YTO;
using TrackingNumberSDK.YunDa;
using TrackingNumberSDK.ZTO;
using WdWaybillProvider;
using jalrero.Common.GridRelated;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.Tool;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IView;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        IList<Bill_order> GatewayDecrypt(IList<Bill_order> list, int type, out Dictionary<string, string> ordecode);
        object LoadGateway(params object[] obj);
        void OneGatewayDecrypt(ref Bill_order order);
        IList<DataDecrypt> DecryptBatch(Dictionary<string, IList<DecryptData>> Decryptdic);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        List<string> WaybillTypeList(Dictionary<string, IList<string>> dic, int type, out List<string> errortips);
        int GetPDDShopid(string mailid);
        void Filtration(ref IList<Bill_order> _billorder, ref Dictionary<string, IList<Bill_order>> bill, ref Dictionary<string, IList<Bill_orders>> bills);
        bool IsVirtualNumber(string numberStr);
        string GetVirtualNumber(string numberStr);
        string GetExtNumber(string numberStr);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        Bill_order GetConvertOrder(Bill_orders bill_order);
        IList<Bill_orders> GetConvertOrder(IList<jalrero.WeldeNo.DbEntity.Bill_order> bill_orderlist);
        object[] SaveLogisticCompany(params object[] parms);
        IList<jalrero.WeldeNo.DbEntity.Bill_order> FilterDYData(IList<jalrero.WeldeNo.DbEntity.Bill_order> billOrderList);
        void LogisticsPrinted(IList<jalrero.WeldeNo.DbEntity.Bill_order> _billOrderList, Boolean isUnite);
        void LogisticsPrintedView(IList<jalrero.WeldeNo.DbEntity.Bill_order> _billOrderList, Boolean isUnite, bool isLogisticsAndDelivery);
        void LogisticsPrintedViewDzmd(String kdName, IList<jalrero.WeldeNo.DbEntity.Bill_order> _billOrderList, Boolean isUnite, bool isLogisticsAndDelivery, Boolean isView, Boolean isSingle);
        // the print and e-waybill calls of the order list (OrderListPresenter), whose implementing halves are in no part
        string Cancel(IList<Bill_order> orders, ref IList<Bill_order> needRefresh);
        string CancelMailNo(IList<Bill_order> orders, ref IList<Bill_order> needRefresh);
        string GetNewDzmdCodeLogic(IList<Bill_order> orders, ref IList<Bill_order> needRefresh);
        string TMSDisCard(IList<Bill_order> orders, ref IList<Bill_order> needRefresh);
        string TMSNewWaybillCodeGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh);
        string AlphaNewWaybillCodeGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh);
        string CancelDYWaybill(IList<Bill_order> orders, ref IList<Bill_order> needRefresh);
        string PddWaybillNewCodeGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh, bool isPddNot);
        string PddWaybillDisCard(IList<Bill_order> orders, ref IList<Bill_order> needRefresh, bool isPddNot);
        void MELLEDORNewWaybillGet(IList<Bill_order> orders, ref IList<Bill_order> needRefresh);
        void StartDeliveryView(IList<Bill_order> orders);
        void StartLogisticsPluralityView(IList<Bill_order> orders);
        void StartLogisticsSingleView(IList<Bill_order> orders);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> orders);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> orders);
        string CreateBSOrder(IList<int> orderIdList);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        void ShowTMSSetView();
        void ShowAlphaSetView();
        void ShowNotPddSetView();
        // what the print dialogs (View/PrintViews.cs) call
        IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; }
        IChooseSalerPresenter ChooseSalerPresenter { get; }
        IChoosePrinterAndTmpPresenter ChoosePrinterAndTmpPresenter { get; }
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite, bool isView);
        // the bill of loading's 模板管理 (BillOfLoadingPresenter)
        void StartInvoiceTemplateManageView(string shipTemplateName);
    }
}
