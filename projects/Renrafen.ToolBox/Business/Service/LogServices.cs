// Missing shell services that MsgGetService, LoginService and APITaobao call:
// YCHLogService (uploads a Taobao risk-control "御城河" log record: login / order / send) and
// MsgPollingService (the polling channel of the vendor message service). The risk-control endpoint
// is read from AppConfig Domain/YCHLog; with none set the record is only written to the local log.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Service
{
    internal static class YCHLogService
    {
        /// <summary>Uploads one log record; a failed upload throws so the caller keeps the record.</summary>
        public static void UpdateLog(Sys_sysLog log)
        {
            if (log == null)
            {
                return;
            }
            string url = AppConfig.GetConfig("AppConfig", "Domain", "YCHLog");
            if (string.IsNullOrEmpty(url))
            {
                Log.WriteLog("御城河日志（未配置上传地址，仅本地记录）：" + log.Method + "," + log.Userid + "," + log.Createtime);
                return;
            }
            NameValueCollection form = new NameValueCollection();
            form["ati"] = log.Ati ?? string.Empty;
            form["userId"] = log.Userid ?? string.Empty;
            form["userIp"] = log.Userip ?? string.Empty;
            form["method"] = log.Method ?? string.Empty;
            form["url"] = log.Url ?? string.Empty;
            form["tradeIds"] = log.Tradeids ?? string.Empty;
            form["operation"] = log.Oparettion ?? string.Empty;
            form["loginResult"] = log.Loginresult.ToString(CultureInfo.InvariantCulture);
            form["loginMessage"] = log.Loginmessage ?? string.Empty;
            form["time"] = log.Createtime ?? string.Empty;
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.UploadValues(url, "POST", form);
            }
        }
    }

    internal static class MsgPollingService
    {
        /// <summary>Messages of the polling channel since lastUpdateTime ("yyyy-MM-dd HH:mm:ss").</summary>
        public static ApiClient.Service.GetUserMsgsResponse MsgPollingGet(string lastUpdateTime)
        {
            DateTime since;
            if (!DateTime.TryParse(lastUpdateTime, out since))
            {
                since = DateTime.MinValue;
            }
            return ApiClient.Service.UserService.GetUserMsgsNew(4558, Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, since, "polling");
        }
    }
}
