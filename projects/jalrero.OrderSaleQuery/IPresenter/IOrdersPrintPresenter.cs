// IOrdersPrintPresenter: the interface of the order query tool's OrdersPrintPresenter (no part holds it), written from its implementer's public members.
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.Service;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IView;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using OBTEVO;
using Renrafen.App.Common;
using Renrafen.CommonUtil.Exception;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.BaseData;
using Renrafen.ToolBox.CallBack;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool.ExpressApi.ExpressService;
using Renrafen.ToolBox.Tool;
using RenrafenCommonUtil;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows.Forms;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Util;
using Top.Api;
using YunDaSDK;
using ZTOSDK;
using jalrero.Common.DalFactory;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.OrderCommon.Common;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity.Enum;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.IView;
using jalrero.OrderSaleQuery.View;
using jalrero.Tool.Common;
using jalrero.Tool.LoadingPicture;
using jalrero.Tool;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        Bill_order UpdateLogicticsID(Bill_order order,int shopID,string ordercodes,bool isFenxiao);
        Bill_order GetLogisticsID(Bill_order order,bool isJoin,int shopID,string ordercodes,bool isFenxiao);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        Bill_order GetNewDzmdCode(Bill_order order,string orderCodes,int shopId,bool isJoin);
        Bill_order GetDistributeinfo(Bill_order order);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        string GetQrcodeUrl(int shopid);
        void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        IDefaultProvincePresenter DefaultProvincePresenter { get; }
        IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter { get; }
        IChooseSalerPresenter _ChooseSalerPresenter { get; }
        IChoosePrinterAndTmpPresenter _ChoosePrinterAndTmpPresenter { get; }
        IPrintSetPresenter PrintSetPresenter { get; }
        void StartInvoiceTemplateManageView(string shipTemplateName);
        IInvoiceTemplateManagePresenter InvoiceTemplateManagePresenter { get; }
        IAddDzmdInfoPresenter AddDzmdInfoPresenter { get; }
        IAddKdInfoPresenter AddKdInfoPresenter { get; }
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsPrintSetView(IList<Bill_order> billOrderList);
        void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite);
        void Dispose();
        Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite);
        void SetPrintInfoDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint);
        void SetPrintInfoViewDzmd(IList<Bill_order> _billOrderList,bool isUnite,bool isSF,bool isCaiNiaoPrint);
        void SetPrintInfoViewWD(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void SetPrintInfoWD(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        string CheckSaler();
        string CheckPrint(Bill_order order, int shopID, string wayBillCode, bool isJoin, bool isFenxiao);
        string CancelMailNo(IList<Bill_order> _billOrderList,ref IList<Bill_order> updatedOrderList);
        string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string CancelPrintedOrder(Bill_order order, string orderCodes, string wayBillCodes, int shopId);
        void GetBill(Bill_order bill, Bill_order order, int shopID);
        string GetProductType(Bill_order order,int shopID,string cpCode);
        string GetUserId(int shopID);
        string GetFenxiaoUserId(int shopId);
        OrderParasViewEntity GetOrderParas(Bill_order order, int shopID,string ordercodes,bool isFenxiao);
        string CheckShipTmpAndLogisticNo();
        string CheckPrinterAndTmp();
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        string GetZTOResponse(Bill_order order, string kdAccount, string kdPassword, string orderCodes);
        string GetYTOResponse(Bill_order order, string kdAccount, string kdPassword, string orderCodes);
        void LogisticsPrintedDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        string GetAccount(string kdName);
        void CallDirectPrintService(string pdfInfo);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery);
        void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void LogisticsChangeView(IList<Bill_order> billOrderList);
        void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList);
        void StartInvoiceTemplateManageView();
        bool CheckIsExit();
        void ShowJDShop();
        void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode, int sysId);
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle, int sysId);
    }
}
