// IBatchSendItemPresenter: the interface of the order query tool's BatchSendItemPresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        IBatchSendItemPresenter Presenter { get; }
        void Start(int cannotSendCount,IList<Bill_order> orderList);
        void SendItem(IList<Bill_order> listOrder);
        void SendItemResponse(object _billOrderList);
        void StopSend();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo);
        void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState);
        DataTable GetShowShipCompnay();
        Image GetSysImage(int sysId);
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }
}
