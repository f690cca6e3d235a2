// ISMSBillMessageSendPresenter: the interface of the SMS marketing tool's SMSBillMessageSendPresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSBillMessageSendPresenter
    {
        int OrderState { get; set; }
        UserControl DisplayView { get; }
        void Start(int orderState);
        IList<Bill_order> GetBillOrderList(int shopid, string orderCode, string receicverName, string tradeTime, int orderState, string mobile);
        string GetShopNameByShopId(int shopId);
        void OnStartMessageSend(IList<Bill_order> orderList);
        event UpdateSmsUserMessage UpdateSmsUserMessageed;
    }
}
