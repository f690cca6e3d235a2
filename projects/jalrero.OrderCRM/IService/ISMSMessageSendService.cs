// ISMSMessageSendService: the interface of the SMS marketing tool's SMSMessageSendService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSMessageSendService
    {
        Sys_SmsTemplate GetDefaultTempalte(int templateType);
        void UpdateMemberInfo(IList<Sys_MemberInfo> infoList);
        string SendMessage(IList<string> mobileList, Sys_SmsTemplate template, string userName);
        string SendMessage(IList<Sys_MemberInfo> memberList, Sys_SmsTemplate template, string userName);
        string SendMessage(IList<Bill_order> orderList, Sys_SmsTemplate template, string userName);
        int GetUserMessageCount(string userName);
        event UpdateUserMessage UpdateUserMessageed;
        string GetTurnUrl(string userName);
        Sys_UserInfo GetUserInfo();
    }
}
