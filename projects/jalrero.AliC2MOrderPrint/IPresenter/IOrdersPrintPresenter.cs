// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from it and its callers (the members they call); no part of this tool holds it.
using DevExpress.XtraEditors;
using FQSDK;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.PrintInfo;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.SmsTmp;
using Renrafen.CommonUtil.Image;
using Renrafen.CommonUtil.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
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
using jalrero.DbEntity;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
            void LogisticsPrinted(IList<Bill_order> _billOrderList , bool isUnite );
        void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList , bool isUnite , bool isSF , bool isCaiNiaoPrint , bool isView , bool isSingle , bool isLogisticsAndDelivery , int sysId );
        void LogisticsPrintedView(IList<Bill_order> _billOrderList,bool isUnite,bool isLogisticsAndDelivery);
        void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        void ShowJDShop();
        void StartBatchEditView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartLogisticsPrintSetView(IList<Bill_order> billOrderList);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
    
            string Cancel(IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> _billOrderList, ref IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> updatedOrderList);
        string CancelMailNo(IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> _billOrderList, ref IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> updatedOrderList);
        bool CheckIsExit(string toolName);
        bool CheckIsExit();
        string CheckPrinterAndTmp();
        string CheckSaler();
        string CreateBSOrder(IList<int> orderIdList);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        Sys_shipTemplate GetSelectShipId();
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite);
        void LogisticsChangeView(IList<Bill_order> billOrderList);
        void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo);
        void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList);
        void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode = false);
        void ShowTMSSetView();
        void StartInvoiceTemplateManageView();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList);
        void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId);
    
    
    
            string CheckShipTmpAndLogisticNo();
    }
}
