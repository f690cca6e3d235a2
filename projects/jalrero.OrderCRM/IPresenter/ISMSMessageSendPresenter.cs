// ISMSMessageSendPresenter: the interface of the SMS marketing tool's SMSMessageSendPresenter (no part holds it), written from its implementer's public members.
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
    public interface ISMSMessageSendPresenter
    {
        event UpdateSmsUserMessage UpdateSmsUserMessageed;
        void Start(IList<Sys_MemberInfo> memberInfoList, IList<string> mobileList, IList<Bill_order> orderList, int sendType);
        void Dispose();
        Sys_SmsTemplate OnStartTemplateSelectedView(int templateType);
        bool OnSendMessage(IList<Sys_MemberInfo> mobileList, Sys_SmsTemplate template, out string erroMessage);
        bool OnSendMessage(IList<string> mobileList, Sys_SmsTemplate template, out string erroMessage);
        bool OnSendMessage(IList<Bill_order> orderList, Sys_SmsTemplate template,out string erroMessage);
        void UpdateMemberInfo(IList<Sys_MemberInfo> infoList);
        string AddShortLink();
        void InsertOrUpdate(Sys_SmsTemplate template, bool isEditor);
        Sys_UserInfo GetUserInfo();
        bool CheckSigbature(string signaName);
        void InsertSignature(Sys_SmsSignature signa);
        IList<Bean> GetTempalteskuTypeList(int templateType);
        IList<Bean> GetSignature(int templateType);
        Sys_SmsTemplate GetDefaultTempalte(int templateType);
        string GetTurnUrl();
        int GetUserMessageCount(string username);
        void SetSignatureName();
        bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg);
        Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template,out string msg,bool isAll);
        Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg);
        bool SaveSignature(string signatureName);
        bool UpdateSignaTure(Sys_SmsSignature sign);
        Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName,int templatetype);
    }
}
