/*
 * Reads SMS send records through the ToolServer.SMS gateway and sends queued messages, keeping the
 * local send-log table in step. GetSendLog returns a page-number-to-list dictionary, paged either
 * by the gateway or locally over stored logs. SendMessage runs the sending loop on a background
 * thread but blocks on an AutoResetEvent until that thread sets it, then raises
 * UpdateUserMessageed and returns the collected failure text. The user name and message for a call
 * live in instance fields shared by both threads, so one send must finish before another starts on
 * the same instance.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using Renrafen.CommonUtil;
using SmsSdk.Response.Send;
using Renrafen.ToolBox.Tool;
using System.Threading;

namespace jalrero.OrderCRM.Service
{
    /// <summary>
    /// 短信log的service
    /// </summary>
    public class SMSSendLogService : ISMSSendLogService
    {
        private ISMSSendLogDao _smsSendLogDao;

        public SMSSendLogService(ISMSSendLogDao smsSendLogDao)
        {
            this._smsSendLogDao = smsSendLogDao;
        }
        /// <summary>
        /// 获取发送请求
        /// </summary>
        /// <returns></returns>
        public Dictionary<int,IList<SMSSendLog>> GetSendLog(string UserName, string sendMobile, string SendState, string sendTime, string templateType,string sendBatchNo)
        {
            Dictionary<int, IList<SMSSendLog>> sendlogList = new Dictionary<int, IList<SMSSendLog>>();
            IList<SMSSendLog> list = null;
            int pageIndex = 1;
            int pageNum = 50;
            // A batch number of "0" is forwarded to the gateway and the DAO as an empty string.
            if (sendBatchNo == "0")
            {
                sendBatchNo = "";
            }
            // State "1" pages through the gateway's own records 50 at a time; any other state
            // starts from locally stored logs and asks the gateway about each one.
            if (SendState == "1")
            {
                ZTSendRecordResponse response = ToolServer.SMS.Sms.GetSendRecord(UserName, sendBatchNo, DataConvert.ToInt(SendState), pageIndex, pageNum, sendTime, "", sendMobile, "", templateType);
                if (response != null && response.SendRecordItem != null && DataConvert.ToInt(response.SendRecordItem.TotalPage) > 0)
                {
                    list = new List<SMSSendLog>();
                    int totalPage = DataConvert.ToInt(response.SendRecordItem.TotalPage);
                    list = _smsSendLogDao.GetSMSSendLog(response.SendRecordItem.SendRecords);
                    // The first response also carries the total page count, which decides how many
                    // further requests follow.
                    sendlogList.Add(pageIndex, list);
                    if (totalPage > 1)
                    {
                        for (int i = 2; i <= totalPage; i++)
                        {
                            list = new List<SMSSendLog>();
                            pageIndex++;
                            response = ToolServer.SMS.Sms.GetSendRecord(UserName, sendBatchNo, DataConvert.ToInt(SendState), pageIndex, pageNum, sendTime, "", sendMobile, "", templateType);
                            if (response != null && response.SendRecordItem != null && response.SendRecordItem.SendRecords != null)
                            {
                                list = _smsSendLogDao.GetSMSSendLog(response.SendRecordItem.SendRecords);
                                sendlogList.Add(pageIndex, list);
                            }
                            else
                            {
                                // A page whose fetch fails is logged and left out, so the
                                // dictionary keys can skip a number.
                                Log.WriteLog("获取第" + pageIndex + "页数据失败!");
                            }
                        }
                    }
                }
            }
            else
            {
                list = _smsSendLogDao.GetSendLog(UserName, sendMobile, SendState, sendTime, templateType, sendBatchNo);
                // i counts stored logs, not returned records, so each run of 50 stored logs closes
                // one page, and a page can hold more than 50 entries when one lookup returns
                // several records. With 120 logs, pages close at i = 50, 100 and 120.
                int i = 0;
                IList<SMSSendLog> newList = new List<SMSSendLog>();
                if (list != null && list.Count > 0)
                {
                    foreach (SMSSendLog log in list)
                    {
                        ZTSendRecordResponse response = ToolServer.SMS.Sms.GetSendRecord(UserName, log.BatchNo, DataConvert.ToInt(SendState), 1, 50, sendTime, "", log.SendMobile, "", templateType);
                        if (response != null && response.SendRecordItem != null && response.SendRecordItem.SendRecords != null)
                        {
                            IList<SMSSendLog> logList = _smsSendLogDao.GetSMSSendLog(response.SendRecordItem.SendRecords);
                            if (logList != null && logList.Count > 0)
                            {
                                foreach (SMSSendLog sl in logList)
                                {
                                    newList.Add(sl);
                                }
                            }
                        }
                        else
                        {
                            // When the gateway returns nothing for a log, the stored log itself is
                            // kept, so no input log drops out of the result.
                            newList.Add(log);
                        }
                        i++;
                        if (i % 50 == 0)
                        {
                            sendlogList.Add(pageIndex, newList);
                            pageIndex++;
                            newList = new List<SMSSendLog>();
                        }
                        else if (i == list.Count)
                        {
                            // Closes the last, partial page; when the count is an exact multiple
                            // of 50 the modulo branch has already stored it, and the else-if keeps
                            // it from being added twice.
                            sendlogList.Add(pageIndex, newList);
                        }
                    }
                }
            }
            return sendlogList;
        }
        /// <summary>
        /// 根据模板类型获取发送批次
        /// </summary>
        /// <param name="templateType"></param>
        /// <returns></returns>
        public IList<Sys_SmsSendBatch> GetSmsSendBatchByTemplateType(int templateType)
        {
            return _smsSendLogDao.GetSmsSendBatchByTemplateType(templateType);
        }
        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="sendLogList"></param>
        /// <returns></returns>
        public string SendMessage(IList<SMSSendLog> sendLogList, string userName)
        {
            // Fields, not parameters, carry the user name and failure text to the worker thread;
            // the message is cleared first so text from an earlier call does not carry over.
            _userName = userName;
            _message = string.Empty;
            Thread thread = new Thread(new System.Threading.ParameterizedThreadStart(StartSendMessage));
            thread.IsBackground = true;
            thread.Start(sendLogList);
            // Blocks until StartSendMessage sets the event, so the call is synchronous for the
            // caller even though the sending runs on another thread.
            _autoEvent.WaitOne();
            // The event handler runs on the calling thread once all sends are done.
            UpdateUserMessage();
            return _message;
        }
        private string _message;
        private string _userName;
        /// <summary>
        /// 开始发送信息
        /// </summary>
        private void StartSendMessage(object parm)
        {
            try
            {
            IList<SMSSendLog> sendLogList = parm as IList<SMSSendLog>;
            if (sendLogList != null && sendLogList.Count > 0)
            {
                // Every message in this call shares one batch number taken from the current time's
                // string form, and the batch record uses the template type of the first log only.
                string batchNo = DateTime.Now.ToString();
                string templateType=sendLogList[0].TemplateType;
                foreach (SMSSendLog log in sendLogList)
                {
                    bool ok = SendMemberInfo(log, batchNo);
                    if (!ok)
                    {
                        // Failed numbers pile up as a semicolon-separated list; failures for A and
                        // B give "A;B;".
                        _message = _message + log.SendMobile + ";";
                    }
                }
                // The batch is recorded after the loop even when some sends failed; an exception
                // before this point skips it.
                _smsSendLogDao.InsertSendBatch(batchNo,templateType);
            }
            else
            {
                _message = "没有要发送的信息";
            }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString());
                // The exception text is appended after any failed numbers already collected.
                _message = _message + ex.Message;
            }
            finally
            {
            // This must run on every path so that SendMessage wakes up, so it sits in the
            // finally block.
            _autoEvent.Set();
            }
        }
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="sendlog"></param>
        /// <param name="batchNo"></param>
        /// <returns></returns>
        private bool SendMemberInfo(SMSSendLog sendlog, string batchNo)
        {
            string templateType = sendlog.TemplateType;
            // The stored template type name is mapped to a template type and then to a product id
            // before the gateway call.
            string productId = TemplateProductIdGettter.GetTemplateProductIdByTemplateType(TemplateTypeGetter.GetTemplateTypeByTemplateTypeName(templateType));
            string sendMessage = sendlog.SendMessage;
            string templateSkuName = sendlog.TemplateSkuName;
            string sendMoible = sendlog.SendMobile;
            bool ok = ToolServer.SMS.Sms.SendMessage(_userName, batchNo, sendMessage, templateSkuName, sendMoible, productId, templateType);
            if (ok)
            {
                SMSSendLog log = new SMSSendLog();
                log.SendMessage = sendMessage;
                log.SendMobile = sendMoible;
                log.TemplateType = templateType;
                // The log to delete is matched by its own original batch number, not the new
                // batchNo, so only a successful send removes its queued entry and failures stay in
                // the table.
                log.BatchNo = sendlog.BatchNo;
                _smsSendLogDao.DeleteSendLOg(log);
            }
            return ok;
        }
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public string GetUserInfo()
        {
            Sys_UserInfo userInfo = _smsSendLogDao.GetUserInfo();
            if (userInfo != null)
            {
                return userInfo.UserName;
            }
            // When no user is stored, an empty string is returned.
            return "";
        }

        public event UpdateUserMessage UpdateUserMessageed;
        /// <summary>
        /// 更新用户信息
        /// </summary>
        private void UpdateUserMessage()
        {
            if (UpdateUserMessageed != null)
            {
                UpdateUserMessageed();
            }
        }

        /// <summary>
        /// Starts unsignalled and resets itself after releasing one waiter, so each SendMessage
        /// waits for its own worker's Set.
        /// </summary>
        private AutoResetEvent _autoEvent=new AutoResetEvent(false);
        /// <summary>
        /// 获取短信发送总记录数
        /// </summary>
        /// <param name="useName"></param>
        /// <param name="templateType"></param>
        /// <param name="sendTime"></param>
        /// <returns></returns>
        public int GetSmsSendLogTotalCount(string useName, string templateType, string sendTime)
        {
            int totalCount = 0;
            int pageIndex = 1;
            int pageNum = 50;
            int sendState = 1;
            if (!string.IsNullOrEmpty(useName))
            {
                // Only one page is requested, because the gateway's TotalCount for state 1 is the
                // answer and the records themselves are ignored.
                ZTSendRecordResponse response = ToolServer.SMS.Sms.GetSendRecord(useName, "", DataConvert.ToInt(sendState), pageIndex, pageNum, sendTime, "", "", "", templateType);
                if (response != null && response.SendRecordItem != null && DataConvert.ToInt(response.SendRecordItem.TotalPage) > 0)
                {
                    totalCount = DataConvert.ToInt(response.SendRecordItem.TotalCount);
                }
            }
            // Zero is also returned when the user name is empty or the gateway reports no pages.
            return totalCount;
        }
    }
}
