// IBatchSendItemPresenter: written from its implementer (BatchSendItemPresenter.cs): its public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.IPresenter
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
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
    }
}
