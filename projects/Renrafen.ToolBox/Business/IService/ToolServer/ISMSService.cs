/*
 * Service contract for SMS account work keyed by an account string. It covers send records, user
 * details and counts, sending messages, free receipt, template lookup and update, buy records, and
 * template or signature queries.
 */
using Renrafen.ToolBox.Common;
using SmsSdk.Response.Send;
using SmsSdk.Response.User;
using SmsSdk.Response.Templ;

namespace Renrafen.ToolBox.Business.IService.ToolServer
{
    internal interface ISMSService : IServiceBase
    {
        /// <summary>
        /// Returns a string for a user name and takes no account.
        /// </summary>
        string SmscAdapter(string userName);
        /// <summary>
        /// Queries send records by batch, status and filters; currentPage and pageSize select one
        /// page of results.
        /// </summary>
        ZTSendRecordResponse GetSendRecord(string account, string batchNo, int Status,
            int currentPage, int pageSize, string queryData, string cTemp, string mobile,
            string productId, string pTemp);
        SmsUserResponse GetUserMessage(string account);
        int GetUserMessageCount(string account);
        bool SendMessage(string account, string batchNo, string content, string cTemp,
            string mobile, string productId, string pTemp);
        /// <summary>
        /// Same as the previous overload, with an added out msg that must be assigned before
        /// return.
        /// </summary>
        bool SendMessage(string account, string batchNo, string content, string cTemp,
            string mobile, string productId, string pTemp, out string msg);
        SmsUserResponse GetUserFreeToReceive(string account, int count); 
        ZuTongTemplateResponse GetZuTongTempplate(string account, string templateProductId, string templateType,
            string templateContext);
        ZyTemplateUpdateResponse UpdateZyTemplate(string account, string templateProductId, string templateType,
            string templateContext);
        SmsBuyRecordResponse GetSmsBuyRecord(string account);
        /// <summary>
        /// Looks up a template or signature by template id, with smsType choosing which.
        /// </summary>
        ZyTempAndSignQueryResponse GetZyTemplateOrSign(string account, string templateId, string smsType);

    }
}
