/*
 * Implements the SMS order interface by handing each call to the injected ISMSService. The calls
 * cover sending messages, reading send records, user and purchase details, and reading or updating
 * templates. Every argument is passed through in order and the service's result is returned, with
 * no other state held.
 */
using Renrafen.ToolBox.Business.IService.ToolServer;
using SmsSdk.Response.Send;
using SmsSdk.Response.User;
using SmsSdk.Response.Templ;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// 短信接口实现类
    /// </summary>
    class SMSOrder : Tool.SysAPI.ISMSOrder
    {
        /// <summary>
        /// The only dependency; assigned once in the constructor.
        /// </summary>
        private ISMSService _service = null;

        public SMSOrder(ISMSService service)
        {
            _service = service;
        }

        public string SmscAdapter(string userName)
        {
            return _service.SmscAdapter(userName);
        }

        /// <summary>
        /// All ten arguments go to the service in the same order, so this parameter list must keep
        /// matching the service method's. currentPage and pageSize are passed without range checks.
        /// </summary>
        public ZTSendRecordResponse GetSendRecord(string account, string batchNo, int Status, int currentPage, int pageSize, string queryData, string cTemp, string mobile, string productId, string pTemp)
        {
            return _service.GetSendRecord(account, batchNo, Status, currentPage, pageSize, queryData, cTemp, mobile, productId, pTemp);
        }

        public SmsUserResponse GetUserMessage(string account)
        {
            return _service.GetUserMessage(account);
        }

        /// <summary>
        /// Returns the count exactly as the service computes it; nothing is cached or adjusted
        /// here.
        /// </summary>
        public int GetUserMessageCount(string account)
        {
            return _service.GetUserMessageCount(account);
        }

        /// <summary>
        /// Overload that returns only the success flag; use the one with out msg when the service's
        /// message text is needed.
        /// </summary>
        public bool SendMessage(string account, string batchNo, string content, string cTemp, string mobile, string productId, string pTemp)
        {
            return _service.SendMessage(account, batchNo, content, cTemp, mobile, productId, pTemp);
        }

        /// <summary>
        /// Same send as the overload above, and also passes back whatever text the service sets in
        /// msg.
        /// </summary>
        public bool SendMessage(string account, string batchNo, string content, string cTemp, string mobile, string productId, string pTemp, out string msg)
        {
            return _service.SendMessage(account, batchNo, content, cTemp, mobile, productId, pTemp, out msg);
        }

        public SmsUserResponse GetUserFreeToReceive(string account, int count)
        {
            return _service.GetUserFreeToReceive(account, count);
        }

        public ZuTongTemplateResponse GetZuTongTempplate(string account, string templateProductId, string templateType, string templateContext)
        {
            return _service.GetZuTongTempplate(account, templateProductId, templateType, templateContext);
        }

        public ZyTemplateUpdateResponse UpdateZyTemplate(string account, string templateProductId, string templateType, string templateContext)
        {
            return _service.UpdateZyTemplate(account, templateProductId, templateType, templateContext);
        }

        public SmsBuyRecordResponse GetSmsBuyRecord(string account)
        {
            return _service.GetSmsBuyRecord(account);
        }

        public ZyTempAndSignQueryResponse GetZyTemplateOrSign(string account, string templateId, string smsType)
        {
            return _service.GetZyTemplateOrSign(account, templateId, smsType);
        }
    }
}
