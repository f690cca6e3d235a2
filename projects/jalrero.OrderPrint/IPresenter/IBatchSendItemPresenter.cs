// IBatchSendItemPresenter: the presenter interface of BatchSendItemPresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Tool;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.SmsTmp.IService;
using Jalrero.OrderCommon.SmsTmp;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        IBatchSendItemPresenter Presenter { get; set; }
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void SendItem(IList<Bill_order> listOrder);
        void SendItemResponse(Object _billOrderList);
        void StopSend();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo);
        void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState);
        DataTable GetShowShipCompnay();
        Image GetSysImage(int sysId);
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
        DialogResult StartScanCodeView();
        void Dispose();
        string ScanCodeSendItem(Bill_order order);
    }
}
