// IBatchSendItemPresenter: the presenter interface of BatchSendItemPresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        DataTable GetShowShipCompnay();
        System.Drawing.Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string SendSmsMessage(List<SendItemStateEntity> listSendState,IList<Bill_order> orderList, int templateType);
        void Start(int cannotSendCount, IList<Bill_order> orderList);
    }
}
