// ISMSCManagePresenter: the interface of the SMS marketing tool's SMSCManagePresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSCManagePresenter
    {
        SmsUserMessage GetSMSUserMessage(string userName);
        string OnBatchTurnSMSC(string userName);
        string Start(string userName);
        Sys_UserInfo GetUserInfo(string userName);
        void UpdateOrInsertUserInfo(Sys_UserInfo userInfo);
        void UpdateDefaultUserInfo();
        void Dispose();
        void DeleteUsInfo();
    }
}
