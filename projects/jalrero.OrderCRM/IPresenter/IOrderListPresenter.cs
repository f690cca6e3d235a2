// IOrderListPresenter: the interface of the SMS marketing tool's OrderListPresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using System;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface IOrderListPresenter
    {
        void Start();
        void RefreshUserMessage(string userName);
        void RefreshUserMessage(SmsUserMessage smsUser);
        string OnBatchTurnSMSC(string userName);
        void OnStartSMSC(string userName);
        void OnStartSendLog(string userName, string functionName, string functionDescribe);
        void OnStartMemberManage(string userName, string functionName, string functionDescribe);
        void OnStartMobileSend(string userName, string functionName, string functionDescribe);
        void OnStartTemplateView(string functionName, string functionDescribe);
        void OnStartTemplateViewByTemplateType(int templateType);
        void OnStartHomePageView(string functionName, string userName);
        void OnStartMassSendView(string functionName, string userName);
        void Dispose();
        void ShowSmsMessage(bool first);
        void GetFreeToReceive(string userName, int count);
    }
}
