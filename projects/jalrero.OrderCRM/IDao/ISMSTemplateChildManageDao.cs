// ISMSTemplateChildManageDao: the interface of the SMS marketing tool's SMSTemplateChildManageDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSTemplateChildManageDao
    {
        Sys_SmsTemplate GetTemplateById(int templateId);
        Sys_SmsTemplate GetDefaultTemplateByType(int templateType);
        Sys_UserInfo GetUserInfo();
        Sys_SmsTemplate GetTemplateByTypeAndMessage(int templateType, string message);
        void InsertTemplate(Sys_SmsTemplate template);
    }
}
