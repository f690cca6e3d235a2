// IBatchSendItemPresenter: the interface of BatchSendItemPresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using System.Data;
using System.Drawing;
using jalrero.DDDDOrderPrint.View;
using System.Windows.Forms;
using Jalrero.OrderCommon.SmsTmp.IService;
using System.Threading;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        IBatchSendItemPresenter Presenter { get; set; }
        void Start(int cannotSendCount, IList<Bill_order> orderList);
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
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
        Bill_orderProduct GetOrderProduct(int id);
    }
}
