// ICrmHomePageService: the interface of the SMS marketing tool's CrmHomePageService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using SmsSdk.Response.Send;
using SmsSdk.Response.User;
using System.Web;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface ICrmHomePageService
    {
        int GetSendLogCount(string userName);
        SmsUserMessage GetFreeToReceive(string userName, int count);
    }
}
