/*
 * Wraps the SMS platform SDK: each public method fills one SDK request object from its arguments,
 * builds a new DefaultClient from RequestUrl and the key pair in SMSAPPInfo, and returns or
 * interprets the typed response from Execute. No client or response is kept between calls, and the
 * only shared state is the three fields set when the object is created. The record, account and
 * free-receive queries return the raw response. The template and purchase-record methods turn a
 * thrown exception into a response carrying an error status. The balance and send methods reduce
 * the response to an int or a bool and log failures.
 */
using System;
using Renrafen.ToolBox.Business.IService.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.SmsAdapter.WebAdapter;
using SmsSdk;
using SmsSdk.Request.Send;
using SmsSdk.Response.Send;
using SmsSdk.Request.User;
using SmsSdk.Response.User;
using SmsSdk.Request.Templ;
using SmsSdk.Response.Templ;
using Renrafen.ToolBox.Service.Cache;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer
{
    public class APISMSService : ISMSService, IServiceBase
    {
        /// <summary>
        /// Base address for DefaultAdapter, used only in SmscAdapter; every other call goes to
        /// RequestUrl.
        /// </summary>
        private string serviceUrl = "http://sms1.example/Adapter/Adapter/";
        /// <summary>
        /// Endpoint that every DefaultClient in this class is built against.
        /// </summary>
        private string RequestUrl = "http://sms.example/api/";
        /// <summary>
        /// Passed as the application name to DefaultAdapter and, in GetUserFreeToReceive, as the
        /// request's AppName.
        /// </summary>
        private string appName = "易掌柜短信管理";
        public string SmscAdapter(string userName)
        {
            // Unlike the other methods this builds no request object: the adapter gets serviceUrl,
            // the same key pair and appName, and returns a URL for the given user name.
            DefaultAdapter apter = new DefaultAdapter(serviceUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey, appName);
            return apter.GetAdapterUrl(userName);
        }

        /// <summary>
        /// 查询短信
        /// </summary>
        public SmsSdk.Response.Send.ZTSendRecordResponse GetSendRecord(string account,
            string batchNo, int Status, int currentPage, int pageSize,
            string queryData, string cTemp, string mobile, string productId, string pTemp)
        {
            // Every argument is copied straight onto the request; queryData goes into the field
            // named QueryDate.
            ZTSendRecordRequest request = new ZTSendRecordRequest();
            request.Account = account;
            request.BatchNo = batchNo;
            request.Status = Status;
            request.CurrentPage = currentPage;
            request.PageSize = pageSize;
            request.QueryDate = queryData;
            request.CTemp = cTemp;
            request.Mobile = mobile;
            request.ProductId = productId;
            request.PTemp = pTemp;
            DefaultClient client = new DefaultClient(RequestUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey);
            // There is no null check or try/catch here, so a null response or an exception from
            // Execute reaches the caller unchanged.
            SmsSdk.Response.Send.ZTSendRecordResponse response = client.Execute<SmsSdk.Response.Send.ZTSendRecordResponse>(request);

            return response;
        }

        /// <summary>
        /// 查询账号信息
        /// </summary>
        public SmsUserResponse GetUserMessage(string account)
        {
            SmsSdk.Request.User.SmsUserRequest request = new SmsSdk.Request.User.SmsUserRequest();
            request.Account = account;
            DefaultClient client = new DefaultClient(RequestUrl,SMSAPPInfo.SmsAppKey,SMSAPPInfo.SmsSeckey);
            // Returned as is, so callers must deal with a null response or a missing SmsUser
            // themselves.
            SmsSdk.Response.User.SmsUserResponse response = client.Execute<SmsSdk.Response.User.SmsUserResponse>(request);
            
            return response;
        }

        /// <summary>
        /// 获取短信条数
        /// </summary>
        public int GetUserMessageCount(string account)
        {
            SmsSdk.Request.User.SmsUserRequest request = new SmsSdk.Request.User.SmsUserRequest();
            request.Account = account;
            DefaultClient client = new DefaultClient(RequestUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey);
            // Sends the same request as GetUserMessage but keeps only the remaining balance.
            SmsSdk.Response.User.SmsUserResponse response = client.Execute<SmsSdk.Response.User.SmsUserResponse>(request);
            // Zero is returned both for a real zero balance and for any failure. A null response
            // returns 0 without logging, while a response without SmsUser logs the service's error
            // message first.
            if (response != null)
            {
                if (response.SmsUser != null)
                {
                    return DataConvert.ToInt(response.SmsUser.LeftCount);
                }
                else
                {
                    Log.WriteLog("查询短信余额失败,查询失败原因:" + response.status.ErrMsg);
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends one SMS and reports the outcome through the return value and msg; msg starts empty
        /// and stays empty on success.
        /// </summary>
        public bool SendMessage(string account, string batchNo, string content, string cTemp, string mobile, string productId, string pTemp,out string msg)
        {
            bool status = false;
            msg = "";
            DefaultClient client = new DefaultClient(RequestUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey);
            ZTSmsNumSendRecordRequest request = new ZTSmsNumSendRecordRequest();
            request.Account = account;
            // BatchNo takes the result of DataConvert.ToDateTime, so batchNo is expected as text
            // that converts to a date-time rather than as an arbitrary label.
            request.BatchNo = DataConvert.ToDateTime(batchNo);
            request.Content = content;
            request.CTemp = cTemp;
            request.Mobile = mobile;
            // SmsType is the fixed value "nUrl" for every send in both overloads, and Xh is always
            // sent empty.
            request.SmsType = "nUrl";
            request.ProductId = productId;
            request.PTemp = pTemp;
            request.Xh = string.Empty;
            // Tracing is switched by the AppConfig/Basic/SMSApiTrace setting. It is read again on
            // every send, passed through as a string, and defaults to "false" when not configured.
            string isTrace = ConfigData.GetSysConfig("AppConfig", "Basic", "SMSApiTrace", "false");
            request.IsTrace = isTrace;
            ZTSmsNumSendResponse response = client.Execute<ZTSmsNumSendResponse>(request);
            if (response != null)
            {
                // Success is judged only by the first entry of SmsSendMsg, and any further entries
                // are ignored. The success text is lowercased before comparing, so "True" and
                // "TRUE" both count as success.
                if (response.SmsSendMsg != null && response.SmsSendMsg.Count > 0)
                {
                    if (response.SmsSendMsg[0].success.ToLower() == "true")
                    {
                        status = true;
                    }
                    else
                    {
                        // The caller gets the response-level status message, while the log line
                        // carries the first entry's own msg when it has one.
                        msg = response.status.ErrMsg;
                        if (!string.IsNullOrEmpty(response.SmsSendMsg[0].msg))
                        {
                            Log.WriteLog("手机号：" + mobile + ",发送短信失败，发送内容为:" + content + ",发送失败原因:" + response.SmsSendMsg[0].msg);
                        }
                        else
                        {
                            Log.WriteLog("手机号：" + mobile + ",发送短信失败，发送内容为:" + content);
                        }
                    }
                }
                else
                {
                    // status.ErrMsg is read here only when status is present.
                    msg = response.status != null ? response.status.ErrMsg : "";
                    // With no per-message entries the send counts as failed. When status is also
                    // missing, nothing is logged and msg stays empty.
                    status = false;
                    if (response.status != null)
                    {
                        if (!string.IsNullOrEmpty(response.status.ErrMsg))
                        {
                            Log.WriteLog("手机号：" + mobile + ",发送短信失败，发送内容为:" + content + ",发送失败原因:" + response.status.ErrMsg);
                        }
                        else
                        {
                            Log.WriteLog("手机号：" + mobile + ",发送短信失败，发送内容为:" + content);
                        }
                    }
                }
            }
            // A null response leaves the result false and msg empty, with no log line.
            return status;
        }

        /// <summary>
        /// Builds the same request and applies the same success test as the overload above, but has
        /// no msg out parameter; failures are only written to the log.
        /// </summary>
        public bool SendMessage(string account, string batchNo, string content, string cTemp, string mobile, string productId, string pTemp)
        {
            bool status = false;
            DefaultClient client = new DefaultClient(RequestUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey);
            ZTSmsNumSendRecordRequest request = new ZTSmsNumSendRecordRequest();
            request.Account = account;
            request.BatchNo = DataConvert.ToDateTime(batchNo);
            request.Content = content;
            request.CTemp = cTemp;
            request.Mobile = mobile;
            request.SmsType = "nUrl";
            request.ProductId = productId;
            request.PTemp = pTemp;
            request.Xh = string.Empty;
            string isTrace = ConfigData.GetSysConfig("AppConfig", "Basic", "SMSApiTrace", "false");
            request.IsTrace = isTrace;
            ZTSmsNumSendResponse response = client.Execute<ZTSmsNumSendResponse>(request);
            
            if (response != null)
            {
                if (response.SmsSendMsg != null && response.SmsSendMsg.Count > 0)
                {
                    if (response.SmsSendMsg[0].success.ToLower() == "true")
                    {
                        status = true;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(response.SmsSendMsg[0].msg))
                        {
                            Log.WriteLog("手机号：" + mobile + ",发送短信失败，发送内容为:" + content + ",发送失败原因:" + response.SmsSendMsg[0].msg);
                        }
                        else
                        {
                            Log.WriteLog("手机号：" + mobile + ",发送短信失败，发送内容为:" + content);
                        }
                    }
                }
                else
                {
                    status = false;
                    if (response.status != null)
                    {
                        if (!string.IsNullOrEmpty(response.status.ErrMsg))
                        {
                            Log.WriteLog("手机号：" + mobile + ",发送短信失败，发送内容为:" + content + ",发送失败原因:" + response.status.ErrMsg);
                        }
                        else
                        {
                            Log.WriteLog("手机号：" + mobile + ",发送短信失败，发送内容为:" + content);
                        }
                    }
                }
            }
            return status;
        }

        public SmsSdk.Response.User.SmsUserResponse GetUserFreeToReceive(string account, int count)
        {
            // Count is sent as text and AppName is taken from appName. The raw SmsUserResponse is
            // returned without any checks.
            FreeToReceiveSmsRequest request = new FreeToReceiveSmsRequest();
            request.Account = account;
            request.AppName = appName;
            request.Count = count.ToString();
            DefaultClient client = new DefaultClient(RequestUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey);
            SmsSdk.Response.User.SmsUserResponse response = client.Execute<SmsSdk.Response.User.SmsUserResponse>(request);

            return response;
        }
        /// <summary>
        /// 查询祖童系统发短信模板
        /// </summary>
        public SmsSdk.Response.Templ.ZuTongTemplateResponse GetZuTongTempplate(string account, string templateProductId, string templateType, string templateContext)
        {
            // The response is created before the try so that the catch has an object to attach an
            // error status to when building the request or Execute throws.
            SmsSdk.Response.Templ.ZuTongTemplateResponse response = new ZuTongTemplateResponse();
            try
            {
                ZuTongTemplateRequest request = new ZuTongTemplateRequest();
                request.SmsUserName = account;
                request.TemplateProductId = templateProductId;
                request.TemplateType = templateType;
                request.TemplateContext = templateContext;
                DefaultClient client = new DefaultClient(RequestUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey);
                response = client.Execute<SmsSdk.Response.Templ.ZuTongTemplateResponse>(request);
            }
            catch (Exception ex)
            {
                // An exception is folded into a new status with the fixed ErrCode "015" and the
                // exception's message, then logged, so errors raised inside the try come back in
                // the response instead of propagating.
                response.status = new Status();
                response.status.ErrCode = "015";
                response.status.ErrMsg = ex.Message;
                Log.WriteLog(ex);
            }
            return response;
        }
        /// <summary>
        /// 新增或修改自由模板
        /// </summary>
        public SmsSdk.Response.Templ.ZyTemplateUpdateResponse UpdateZyTemplate(string account, string templateProductId, string SmsType, string templateContext)
        {
            // Same pattern as GetZuTongTempplate, except that SmsType is sent in place of a
            // template type.
            SmsSdk.Response.Templ.ZyTemplateUpdateResponse response = new ZyTemplateUpdateResponse();
            try
            {
                ZyTemplateUpdateRequest request = new ZyTemplateUpdateRequest();
                request.SmsUserName = account;
                request.TemplateProductId = templateProductId;
                request.SmsType = SmsType;
                request.TemplateContext = templateContext;
                DefaultClient client = new DefaultClient(RequestUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey);
                response = client.Execute<SmsSdk.Response.Templ.ZyTemplateUpdateResponse>(request);
            }
            catch (Exception ex)
            {
                response.status = new Status();
                response.status.ErrCode = "015";
                response.status.ErrMsg = ex.Message;
                Log.WriteLog(ex);
            }
            return response;
        }
        /// <summary>
        /// 查询自由短信模板与自由签名
        /// </summary>
        public SmsSdk.Response.Templ.ZyTempAndSignQueryResponse GetZyTemplateOrSign(string account, string templateId, string smsType)
        {
            // Same try/catch pattern; besides the account, only templateId and smsType are sent to
            // narrow the query.
            SmsSdk.Response.Templ.ZyTempAndSignQueryResponse response = new ZyTempAndSignQueryResponse();
            try
            {
                ZyTempAndSignQureyRequest request = new ZyTempAndSignQureyRequest();
                request.SmsUserName = account;
                request.TemplateId = templateId;
                request.SmsType = smsType;
                DefaultClient client = new DefaultClient(RequestUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey);
                response = client.Execute<SmsSdk.Response.Templ.ZyTempAndSignQueryResponse>(request);
            }
            catch (Exception ex)
            {
                response.status = new Status();
                response.status.ErrCode = "015";
                response.status.ErrMsg = ex.Message;
                Log.WriteLog(ex);
            }
            return response;
        }
        /// <summary>
        /// 获取短信购买记录
        /// </summary>
        public SmsSdk.Response.User.SmsBuyRecordResponse GetSmsBuyRecord(string account)
        {
            // Only the account is sent. Errors are folded into status in the same way as in the
            // template methods.
            SmsSdk.Response.User.SmsBuyRecordResponse response = new SmsBuyRecordResponse();
            try
            {
                SmsBuyRecordRequest request = new SmsBuyRecordRequest();
                request.SmsUserName = account;
                DefaultClient client = new DefaultClient(RequestUrl, SMSAPPInfo.SmsAppKey, SMSAPPInfo.SmsSeckey);
                response = client.Execute<SmsSdk.Response.User.SmsBuyRecordResponse>(request);
            }
            catch (Exception ex)
            {
                response.status = new Status();
                response.status.ErrCode = "015";
                response.status.ErrMsg = ex.Message;
                Log.WriteLog(ex);
            }
            return response;
        }
    }
}
