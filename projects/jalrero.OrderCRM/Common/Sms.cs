// Sms: the shell's SMS service (ToolServer.SMS.Sms, an ISMSOrder) under the bare name that the tool's services call (Sms.GetUserMessage(..)),
// which they imported through a using of ToolServer.SMS; it hands each call on unchanged.
using Renrafen.ToolBox.Tool;
using SmsSdk.Response.Send;
using SmsSdk.Response.Templ;
using SmsSdk.Response.User;

namespace jalrero.OrderCRM
{
    /// <summary>
    /// 外壳程序的短信接口（转至 ToolServer.SMS.Sms）
    /// </summary>
    public static class Sms
    {
        public static string SmscAdapter(string userName) { return ToolServer.SMS.Sms.SmscAdapter(userName); }

        public static ZTSendRecordResponse GetSendRecord(string account, string batchNo, int status, int currentPage, int pageSize, string queryData, string cTemp = "", string mobile = "", string productId = "", string pTemp = "")
        {
            return ToolServer.SMS.Sms.GetSendRecord(account, batchNo, status, currentPage, pageSize, queryData, cTemp, mobile, productId, pTemp);
        }

        public static SmsUserResponse GetUserMessage(string account) { return ToolServer.SMS.Sms.GetUserMessage(account); }

        public static int GetUserMessageCount(string account) { return ToolServer.SMS.Sms.GetUserMessageCount(account); }

        public static bool SendMessage(string account, string batchNo, string content, string cTemp = "", string mobile = "", string productId = "", string pTemp = "")
        {
            return ToolServer.SMS.Sms.SendMessage(account, batchNo, content, cTemp, mobile, productId, pTemp);
        }

        public static bool SendMessage(string account, string batchNo, string content, string cTemp, string mobile, string productId, string pTemp, out string msg)
        {
            return ToolServer.SMS.Sms.SendMessage(account, batchNo, content, cTemp, mobile, productId, pTemp, out msg);
        }

        public static SmsUserResponse GetUserFreeToReceive(string account, int count) { return ToolServer.SMS.Sms.GetUserFreeToReceive(account, count); }

        public static ZyTemplateUpdateResponse UpdateZyTemplate(string account, string templateProductId, string templateType, string templateContext)
        {
            return ToolServer.SMS.Sms.UpdateZyTemplate(account, templateProductId, templateType, templateContext);
        }

        public static SmsBuyRecordResponse GetSmsBuyRecord(string account) { return ToolServer.SMS.Sms.GetSmsBuyRecord(account); }

        public static ZyTempAndSignQueryResponse GetZyTemplateOrSign(string account, string templateId, string smsType)
        {
            return ToolServer.SMS.Sms.GetZyTemplateOrSign(account, templateId, smsType);
        }
    }
}
