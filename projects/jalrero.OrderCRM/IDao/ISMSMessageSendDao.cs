// ISMSMessageSendDao: the interface of the SMS marketing tool's SMSMessageSendDao (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSMessageSendDao
    {
        Sys_SmsTemplate GetDefaultTempalte(int templateType);
        IList<Sys_TemplateTags> GetTemplatetagByTemplatety(int templatety);
        void UpdateMemberInfo(Sys_MemberInfo info);
        void InsertSendBatch(string BatchNo, int templateType);
        Sys_UserInfo GetUserInfo();
        void InsertSendFailsLog(SMSSendLog sms);
    }
}
