// ISMSMassPresenter: the interface of the SMS marketing tool's SMSMassPresenter (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSMassPresenter
    {
        ISMSSignatureManagerPresenter SmsSignatureManagerPresenter { get; }
        ISMSTemplateSelectedPresenter SmsTemplateSelectedPresenter { get; }
        ISMSMessageSendPresenter SmsMessageSendPresenter { get; }
        event UpdateSmsUserMessage UpdateSmsUserMessageed;
        System.Windows.Forms.UserControl Start(string userName, IOrderListPresenter orderListPresenter);
        IList<Sys_MemberInfo> GetMemberInfoList(int type, int isblack, int grade, string memberName, string mobile, string groupName, System.DateTime sendTime);
        void SetSignatureName();
        IList<Bean> GetSignature(int templateType);
        Sys_SmsTemplate OnStartTemplateSelectedView(int templateType);
        string AddShortLink();
        string GetTurnUrl();
        bool OnSendMessage(IList<Sys_MemberInfo> mobileList, Sys_SmsTemplate template, out string erroMessage);
        void InsertOrUpdate(Sys_SmsTemplate template, bool isEditor);
        void UpdateMemberInfo(IList<Sys_MemberInfo> infoList);
        int GetUserMessageCount(string username);
        bool CheckSigbature(string signaName);
        void InsertSignature(Sys_SmsSignature signa);
        void OnStartMemberManage();
        bool CheckTemplateIsAuditing(Sys_SmsTemplate template, out string msg);
        Sys_SmsTemplate AuditingTempalte(Sys_SmsTemplate template, out string msg, bool isAll);
        Sys_SmsSignature CheckSignatureIsAuditing(string signName, out string msg);
        bool SaveSignature(string signatureName);
        bool UpdateSignaTure(Sys_SmsSignature sign);
        Sys_SmsTemplate GetTemplateByMessageAndSignature(string templateMessage, string signaName, int templatetype);
    }
}
