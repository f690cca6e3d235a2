/*
 * Reads SMS account figures from the remote SMS client reached through ToolServer. One figure is a
 * sent-message count built from two pairs of dated record queries. The other is the result of a
 * free-quota claim, copied into an SmsUserMessage. Both methods call the service on every call and
 * keep no state between calls.
 */
using System;
using System.Web;
using System.Windows;
using System.Windows.Controls;

using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using SmsSdk.Response.Send;
using SmsSdk.Response.User;

namespace jalrero.OrderCRM.Service
{
    public class CrmHomePageService : ICrmHomePageService, IServiceBase
    {
        public int GetSendLogCount(string userName)
        {
            // The result is the total from the queries dated yesterday minus the total from the
            // queries dated today: 120 from the first pair and 30 from the second gives 90. Each
            // pair calls GetSendRecord with the third argument set to 0 and then 1. A null
            // response or a null SendRecordItem adds nothing.
            var sendCount = 0;
            DateTime now = DateTime.Now;
            string createTime = now.AddDays(-1).ToString("yyyy-MM-dd");
            for (int i = 0; i < 2; i++)
            {
                var record = ToolServer.SMS.Sms.GetSendRecord(userName, "", i, 1,
                                                              50, createTime, "", "", "", "");
                if (record != null && record.SendRecordItem != null)
                {
                    sendCount += DataConvert.ToInt(record.SendRecordItem.TotalCount);
                }
            }

            var sendTodayCount = 0;

            for (int i = 0; i < 2; i++)
            {
                var recordToday = ToolServer.SMS.Sms.GetSendRecord(userName,
                                                                   "",
                                                                   i,
                                                                   1, 50,
                                                                   DateTime.Now.ToString("yyyy-MM-dd"), "", "", "", "");
                if (recordToday != null && recordToday.SendRecordItem != null)
                {
                    sendTodayCount += DataConvert.ToInt(recordToday.SendRecordItem.TotalCount);
                }
            }
            sendCount -= sendTodayCount;
            return sendCount;
        }

        public SmsUserMessage GetFreeToReceive(string userName, int count)
        {
            SmsUserMessage user = null;
            // Returns null when userName is null or empty, when the service gives no response, or
            // when the service reports an error other than the already-claimed reply. Each of
            // these failures except the empty name is written to the log.
            if (!string.IsNullOrEmpty(userName))
            {
                var response = ToolServer.SMS.Sms.GetUserFreeToReceive(userName, count);
                if (response != null)
                {
                    if (response.SmsUser != null)
                    {
                        user = new SmsUserMessage();
                        user.Account = response.SmsUser.Account;
                        user.LeftCount = response.SmsUser.LeftCount;
                        user.SendCount = response.SmsUser.SendCount;
                        user.ServiceStatus = response.SmsUser.ServiceStatus;
                        user.TotalCount = response.SmsUser.TotalCount;
                        user.IsGet = response.SmsUser.IsGet;                        
                    }
                    else if (response.status != null)
                    {
                        // An already-claimed reply is not treated as a failure: the caller gets an
                        // SmsUserMessage whose only set field, IsGet, holds that reply text.
                        if (response.status.ErrMsg == "已领取")
                        {
                            user = new SmsUserMessage();
                            user.IsGet = response.status.ErrMsg;
                        }
                        else
                        {
                            Log.WriteLog(response.status.ErrMsg);
                        }
                    }
                    else
                    {
                        Log.WriteLog(response.Body);
                    }
                }
                else
                {
                    Log.WriteLog("获取用户信息失败!");
                }
            }
            return user;
        }
    }
}
