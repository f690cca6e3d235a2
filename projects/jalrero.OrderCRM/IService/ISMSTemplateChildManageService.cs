// ISMSTemplateChildManageService: the interface of the SMS marketing tool's SMSTemplateChildManageService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using SmsSdk.Response.Send;
using System.Collections.Generic;
using System;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSTemplateChildManageService
    {
        event UpdateUserMessage UpdateUserMessageed;
        Sys_SmsTemplate GetSysDefaultTempalte(int templateType, out bool isWork, out IList<int> shopidList);
        IList<Sys_shop> GetAllshop();
        void InsertOrUpdateTemplate(Sys_SmsTemplate template, bool isWork, string shopIdStr);
        bool SendMessageTest(Sys_SmsTemplate template, string mobile);
    }
}
