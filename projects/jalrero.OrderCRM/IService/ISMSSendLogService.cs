// ISMSSendLogService: the interface of the SMS marketing tool's SMSSendLogService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using SmsSdk.Response.Send;
using System.Collections.Generic;
using System.Threading;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSSendLogService
    {
        Dictionary<int,IList<SMSSendLog>> GetSendLog(string UserName, string sendMobile, string SendState, string sendTime, string templateType,string sendBatchNo);
        IList<Sys_SmsSendBatch> GetSmsSendBatchByTemplateType(int templateType);
        string SendMessage(IList<SMSSendLog> sendLogList, string userName);
        string GetUserInfo();
        event UpdateUserMessage UpdateUserMessageed;
        int GetSmsSendLogTotalCount(string useName, string templateType, string sendTime);
    }
}
