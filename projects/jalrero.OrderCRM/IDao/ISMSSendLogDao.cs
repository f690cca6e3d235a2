// ISMSSendLogDao: the interface of the SMS marketing tool's SMSSendLogDao (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using SmsSdk.Response.Send;
using System.Collections.Generic;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSSendLogDao
    {
        IList<SMSSendLog> GetSMSSendLog(IList<SmsSdk.Response.Send.ZTSendRecord> sendRecordList);
        IList<Sys_SmsSendBatch> GetSmsSendBatchByTemplateType(int templateType);
        void InsertSendBatch(string BatchNo, string templateTypeName);
        void DeleteSendLOg(SMSSendLog sms);
        IList<SMSSendLog> GetSendLog(string UserName, string sendMobile, string SendState, string sendTime, string templateType, string sendBatchNo);
        Sys_UserInfo GetUserInfo();
    }
}
