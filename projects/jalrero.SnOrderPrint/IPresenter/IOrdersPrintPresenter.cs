// IOrdersPrintPresenter: the presenter interface of OrdersPrintPresenter, written from it and its callers (the order list, the print dialogs; no part holds it).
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
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.IView;
using jalrero.SnOrderPrint.View;
using jalrero.Tool;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IOrdersPrintPresenter
    {
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes);
        void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders);
        void StartLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsSingleView(IList<Bill_order> billOrderList);
        void StartDeliveryAndLogisticsPluralityView(IList<Bill_order> billOrderList);
        void StartDeliveryView(IList<Bill_order> billOrderList);
        jalrero.SnOrderPrint.IPresenter.IOrderListPresenter OrderListPresenter { get; }
        string CreateBSOrder(IList<int> orderIdList);
        string TMSDisCard(IList<Bill_order> _billOrderList, out IList<Bill_order> updatedOrderList);
        string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, out IList<Bill_order> updatedOrderList);
        void ShowTMSSetView();
        string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, out IList<Bill_order> updatedOrderList, bool isPddNot);
        string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, out IList<Bill_order> updatedOrderList);
        Sys_shop GetShopById(int shopId);
        Image GetSysImg(int sysId);
        string CancelMailNo(IList<Bill_order> _billOrderList, out IList<Bill_order> updatedOrderList);
        string Cancel(IList<Bill_order> _billOrderList, out IList<Bill_order> updatedOrderList);
        void RepeatPrint(Bill_order order);
        void RepeatView(Bill_order order);
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite);
        void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrinted(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite);
        string LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView);
        string CheckSaler();
        string CheckShipTmpAndLogisticNo();
        string CheckPrinterAndTmp();
    }
}
