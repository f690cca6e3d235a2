// IBatchSendItemPresenter: the presenter interface of BatchSendItemPresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        IBatchSendItemPresenter Presenter { get; set; }
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo);
        void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState);
        DataTable GetShowShipCompnay();
        System.Drawing.Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
    }
}
