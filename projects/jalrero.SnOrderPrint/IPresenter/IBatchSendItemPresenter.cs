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
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        Sys_shop GetShopById(int shopId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string SendSmsMessage(List<SendItemStateEntity> listSendState,IList<Bill_order> orderList, int templateType);
        IBatchSendItemPresenter Presenter { get; set; }
    }
}
