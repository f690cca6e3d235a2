/*
 * Sends templated SMS messages to the receivers of a list of orders and reports the outcome as
 * text. SendSmsMessage checks that the template of the requested type is enabled and that an SMS
 * account user is configured. It then runs SendMessage on a background thread and blocks on an
 * AutoResetEvent until that thread finishes. SendMessage renders one message per mobile through
 * GetSendMessageCount and GetSendMessage, checks the balance with CheckMessageCount, sends through
 * SendOrderInfo and records the batch. The two threads share _template, _userName and _message,
 * and the caller returns whatever _message holds once the worker signals.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IDao;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ToolBox = Renrafen.ToolBox;

namespace Jalrero.OrderCommon.SmsTmp.Service
{
    public class SmsSendMessageService : ISmsSendMessageService,IServiceBase
    {
        private ISMSTemplateManageDao _smsTemplateManageDao;
        private int _shopid;
        /// <summary>
        /// Set by SendSmsMessage before the worker starts; read by the worker and its helpers.
        /// </summary>
        private Sys_SmsDefualtTemplate _template;
        /// <summary>
        /// Result text written by the worker and returned by SendSmsMessage.
        /// </summary>
        private string _message;
        /// <summary>
        /// Caches shop names by shop id for the life of this instance, so each shop is fetched
        /// once. A shop that could not be loaded is not cached and is fetched again next time.
        /// </summary>
        private Dictionary<int, string> _dicshopName = new Dictionary<int, string>();
        private string _userName;
        /// <summary>
        /// Starts unsignalled. SendSmsMessage waits on it and the finally block of SendMessage sets
        /// it, so every send call depends on that Set running.
        /// </summary>
        private AutoResetEvent _autoEvent = new AutoResetEvent(false);//to release resource

        #region [构造函数]
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="smsTemplateManageDao"></param>
        public SmsSendMessageService(ISMSTemplateManageDao smsTemplateManageDao)
        {
            _smsTemplateManageDao = smsTemplateManageDao;
        }
        #endregion
        #region [SendSmsMessage]
        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="billOrderList">待发货订单列表</param>
        /// <param name="templateType">模版类型</param>
        /// <returns>空则发送信息成功，不是空则抛出异常信息</returns>
        public string SendSmsMessage(IList<Bill_orders> billOrderList, int templateType)
        {
            // Cleared on each call because the worker appends to _message instead of overwriting
            // it.
            _message = string.Empty;
            _userName = string.Empty;
            Sys_SmsDefualtTemplate smsTemplate = _smsTemplateManageDao.GetSmsTemplateByshopid(templateType);

            // IsWork is compared as text without regard to case, so only a value reading "true"
            // enables sending. A missing template falls to the else branch.
            if (smsTemplate != null && smsTemplate.IsWork.ToLower().Equals("true"))
            {
                _userName = ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("APPConfig", "SMSC", "SMSCUSER", string.Empty);

                if (!string.IsNullOrEmpty(_userName))
                {
                    _template = smsTemplate;
                    // The order list reaches the worker as the thread's start argument.
                    Thread sendMessageThread = new Thread(new ParameterizedThreadStart(SendMessage));
                    sendMessageThread.IsBackground = true;
                    sendMessageThread.Start(billOrderList);
                 

                    // Blocks until SendMessage signals, so the call is synchronous for the caller
                    // even though sending runs on another thread.
                    _autoEvent.WaitOne();
                }
                else
                {
                    _message = "未开通短信营销";
                }
            }
            else
            {
                // Only types 2 and 3 report a disabled template. Any other type returns an empty
                // string, the same value as a send that reported nothing.
                if (templateType == 2)
                {
                    _message = "未开通发送发货提醒短信功能";
                }else if(templateType==3){
                    _message = "未开通发送好评提醒短信功能";
                }
                else
                {
                    _message = "";
                }
            }

            return _message;
        }

        public void SendMessage(object billOrderList)
        {
            try
            {
                // Anything other than an IList of orders, or an empty list, skips sending and
                // leaves _message empty.
                IList<Bill_orders> orderList = billOrderList as IList<Bill_orders>;
                if (orderList != null && orderList.Count > 0)
                {
                    Dictionary<string, string> sendMessageList = null;
                    int sendMessageCount = GetSendMessageCount(orderList, _template, out sendMessageList);
                    // The batch number is the current time to the second. The same text is passed
                    // to the gateway, written to failure records and stored by InsertSendBatch.
                    string batch = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    int surplusCount = 0;
                    bool isSend = CheckMessageCount(sendMessageCount, out surplusCount);

                    if (isSend)
                    {
                        if (sendMessageList != null && sendMessageList.Count > 0)
                        {

                            foreach (KeyValuePair<string, string> item in sendMessageList)
                            {
                                string msg = string.Empty;
                                // A failure that comes with error text replaces the collected text
                                // and stops the loop. A failure without text only adds the mobile
                                // followed by ";".
                                bool success = SendOrderInfo(item.Value, item.Key, _template, batch, ref msg);
                                if (!success && !string.IsNullOrEmpty(msg))
                                {
                                    _message = msg;
                                    break;
                                }

                                if (!success)
                                    _message = _message + item.Key + ";";
                            }

                            // Text holding ';' after its first character gets the heading, with
                            // the outer separators trimmed; for example, "a;b;" becomes the
                            // heading followed by "a;b".
                            if (!string.IsNullOrEmpty(_message) &&
                                _message.IndexOf(';') > 0)
                            {
                                _message = "部分发货提醒失败,发送发货提醒短信失败的手机号:\r\n" + _message.Trim(';');
                            }

                            // The batch is recorded after the loop, even when some or all sends
                            // failed or the loop stopped early. It is not recorded when the
                            // balance check failed or no message was built.
                            _smsTemplateManageDao.InsertSendBatch(batch, _template.TemplateType);
                        }
                    }
                    else
                    {
                        // surplusCount is the balance read by CheckMessageCount, and
                        // sendMessageCount is the number of 70-character segments needed.
                        _message = "当前短信余额不足，剩余" + surplusCount + ",待发短信数" + sendMessageCount + "条，请及时充值后再发送信息!";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // The exception text is appended, so results already in _message are kept.
                _message = _message + ex.Message;
            }
            finally
            {
                // Set sits in finally so the waiting caller is released on every path that reaches
                // here, including exceptions.
                _autoEvent.Set();
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 发送订单信息
        /// </summary>
        /// <param name="sendMessage">待发送信息</param>
        /// <param name="mobile">手机号</param>
        /// <param name="template">模版信息</param>
        /// <param name="batchNo">批次号</param>
        /// <param name="msg">错误信息</param>
        /// <returns>false为发送信息失败</returns>
        private bool SendOrderInfo(string sendMessage, string mobile, Sys_SmsDefualtTemplate template, string batchNo, ref string msg)
        {

            string smsSkuName = template.TemplateSkuName;
            string smsSkuId = template.TemplateProductId;
            // The gateway gets the account user, batch number, rendered text, mobile, template
            // product id and sku name. On failure, msg carries the gateway's error text back to
            // SendMessage.
            bool isSend = ToolBox.Tool.ToolServer.SMS.Sms.SendMessage(_userName, batchNo, sendMessage,
                template.TemplateSkuName, mobile, smsSkuId,
                smsSkuName, out msg);

            if (!isSend)
            {
                // The failure record stores the template text rather than the rendered message,
                // with state "0". Its TemplateType holds the sku name, and InsertSendFailsLog
                // matches that value against pTemp when skipping duplicates.
                SMSSendLog sms = new SMSSendLog();
                sms.BatchNo = batchNo;
                sms.SendMessage = template.TemplateMessage;
                sms.SendMobile = mobile;
                sms.SendState = "0";
                sms.SendTemplateProudctId = smsSkuId;
                sms.SendTime = DateTime.Now.ToString();
                sms.TemplateSkuName = template.TemplateSkuName;
                sms.TemplateType = smsSkuName;
                sms.UserName = _userName;
                sms.errorMsg = msg;

                _smsTemplateManageDao.InsertSendFailsLog(sms);

                Log.WriteLog(msg);
            }
            return isSend;
        }


        /// <summary>
        /// 计算出发送信息量,并获取待发送的信息列表
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        private int GetSendMessageCount(IList<Bill_orders> orderList, Sys_SmsDefualtTemplate template,out Dictionary<string, string> sendMessageList)
        {
            int count = 0;
            sendMessageList = new Dictionary<string, string>();

            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    // Orders without a receiver mobile are skipped.
                    if (!string.IsNullOrEmpty(item.Receivermobile))
                    {
                        string shopIds = _template.ShopId;

                        // ShopId is checked as text: the order's shop id must appear somewhere in
                        // it, so it can hold several ids. An order whose id does not appear gets
                        // no message.
                        if (!shopIds.Contains(item.Shopid.ToString()))
                            continue;

                        // Only the first order for each mobile is rendered and counted, and later
                        // orders to the same number are dropped. A receiver therefore gets one
                        // message per batch.
                        if (!sendMessageList.ContainsKey(item.Receivermobile))
                        {
                            string sendMessage = GetSendMessage(item, template.TemplateMessage);

                            int messageLength = sendMessage.Length;
                            // Counts 70-character segments, rounding up. For example, 150
                            // characters give 150 / 70 = 2, plus 1 for the remaining 10, so 3. An
                            // empty message counts 0.
                            count = count + messageLength / 70;

                            if (messageLength % 70 > 0)
                            {
                                count = count + 1;
                            }

                            sendMessageList.Add(item.Receivermobile, sendMessage);
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// 计算可发送短信条数
        /// </summary>
        /// <param name="messageCount"></param>
        /// <param name="surplusCount"></param>
        /// <returns></returns>
        private bool CheckMessageCount(int messageCount, out int surplusCount)
        {
            // The balance is fetched first and passed to SendUserMessageCount, which may send a
            // low-balance notice whatever this check returns.
            int count = ToolBox.Tool.ToolServer.SMS.Sms.GetUserMessageCount(_userName);
            SendUserMessageCount(count, _userName);
            surplusCount = count;
            // Sending needs a positive balance strictly greater than the segments needed; for
            // example, a balance of 10 with 10 segments returns false.
            if ((count > 0) && ((messageCount < count)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取发送信息
        /// </summary>
        /// <param name="order"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private string GetSendMessage(Bill_orders order, string message)
        {
            // Templates without both '[' and ']' are returned unchanged.
            if (message.Contains("[") && message.Contains("]"))
            {
                // Matches the text between each '[' and the next ']' without the brackets; for
                // example, "Dear [A], [B]" yields A and B.
                Regex keyWordRule = new Regex(@"(?<=(\[))[.\s\S]*?(?=(\]))", RegexOptions.Singleline | RegexOptions.Multiline);
                IList<string> keyWordList = new List<string>();
                bool dt = true;
                string key = keyWordRule.Match(message).Value;

                if (!string.IsNullOrEmpty(key))
                {
                    keyWordList.Add(key);
                }

                // Collects the remaining matches. The loop ends at the first empty match, such as
                // "[]", so placeholders after it are not collected and stay in the text.
                Match nextKeyword = keyWordRule.Match(message).NextMatch();
                while (dt)
                {
                    key = nextKeyword.Value;

                    if (string.IsNullOrEmpty(key))
                    {
                        break;
                    }
                    else
                    {
                        keyWordList.Add(key);
                    }

                    nextKeyword = nextKeyword.NextMatch();
                }

                if (keyWordList != null && keyWordList.Count > 0)
                {
                    // Each Replace changes every occurrence of the placeholder, so a repeated
                    // keyword is fully filled on its first pass. Keywords not handled below are
                    // removed.
                    foreach (string keyword in keyWordList)
                    {
                        if (keyword == "店铺名称")
                        {
                            string shopName = "";
                            // The shop name comes from the cache or from ShopData. When the lookup
                            // fails, the placeholder is cleared.
                            if (!_dicshopName.ContainsKey(order.Shopid))
                            {
                                Sys_shop shop = ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);

                                if (shop != null)
                                {
                                    shopName = shop.Name;
                                    _dicshopName.Add(order.Shopid, shopName);
                                }
                            }
                            else
                            {
                                shopName = _dicshopName[order.Shopid];
                            }
                            if (!string.IsNullOrEmpty(shopName))
                            {
                                message = message.Replace("[" + keyword + "]", shopName);
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", "");
                            }
                        }
                        else if (keyword == "买家旺旺")
                        {
                            if (!string.IsNullOrEmpty(order.Buyernick))
                            {
                                message = message.Replace("[" + keyword + "]", order.Buyernick);
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", "");
                            }
                        }
                        else if (keyword == "收件人姓名" || keyword == "收货人姓名")
                        {
                            if (!string.IsNullOrEmpty(order.Receivername))
                            {
                                message = message.Replace("[" + keyword + "]", order.Receivername);
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", "");
                            }
                        }
                        else if (keyword == "下单日期")
                        {

                            // A trade time whose text contains "0001" is treated as unset, which
                            // covers the default DateTime of year 1, and the placeholder is
                            // cleared.
                            if (!order.Tradetime.ToString().Contains("0001"))
                            {
                                message = message.Replace("[" + keyword + "]", order.Tradetime.ToString());
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", "");
                            }
                        }
                        else if (keyword == "订单编号")
                        {
                            if (!string.IsNullOrEmpty(order.Ordercode))
                            {
                                message = message.Replace("[" + keyword + "]", order.Ordercode);
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", "");
                            }
                        }
                        else if (keyword == "快递公司")
                        {
                            if (!string.IsNullOrEmpty(order.Logisticscompany))
                            {
                                // Removes the "系统-" prefix from the order's own Logisticscompany,
                                // so the order object passed in is changed as well.
                                if (order.Logisticscompany.Contains("系统-"))
                                    order.Logisticscompany = order.Logisticscompany.Replace("系统-", "");

                                message = message.Replace("[" + keyword + "]", order.Logisticscompany);
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", "");
                            }
                        }
                        else if (keyword == "快递单号")
                        {
                            if (!string.IsNullOrEmpty(order.Logisticsno))
                            {
                                message = message.Replace("[" + keyword + "]", order.Logisticsno);
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", "");
                            }
                        }
                        else if (keyword == "发货日期")
                        {
                            string deliverTime = order.Deliverytime.ToString("yyyy-MM-dd HH:mm:ss");
                            // An unset delivery time (year 1) is replaced by the current time
                            // instead of being cleared.
                            if (!string.IsNullOrEmpty(deliverTime) && !deliverTime.Contains("0001-01-01"))
                            {
                                message = message.Replace("[" + keyword + "]", deliverTime);
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                        }
                        else if (keyword == "商品名称")
                        {
                            if (!string.IsNullOrEmpty(order.Productname))
                            {
                                message = message.Replace("[" + keyword + "]", order.Productname);
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", "");
                            }
                        }
                        else if (keyword == "销售属性")
                        {
                            if (!string.IsNullOrEmpty(order.ProductSellPropertys))
                            {
                                message = message.Replace("[" + keyword + "]", order.ProductSellPropertys);
                            }
                            else
                            {
                                message = message.Replace("[" + keyword + "]", "");
                            }
                        }
                        else { message = message.Replace("[" + keyword + "]", ""); }
                    }
                }
            }

            return message;
        }
        /// <summary>
        /// 发送余额不足通知
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public bool SendUserMessageCount(int count, string userName)
        {
            bool issend = false;
            // Notices go out only when the SMSsend setting converts to true.
            bool send = DataConvert.ToBoolean(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SMSCSend", "SMSsend", ""));
            if (send)
            {
                int MinNum = DataConvert.ToInt(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SMSCShow", "SMSCount", ""));
                if (count < MinNum)
                {
                    // The fallback for a missing notice time is now, and now plus one day is never
                    // earlier than now, so no notice goes out until a time has been stored.
                    DateTime sendtime = DataConvert.ToDateTime(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SMSCSend", "SMSsendTime", DateTime.Now.ToString()));

                    // A notice goes out only when the last stored notice time is more than a day
                    // old.
                    if (sendtime.AddDays(1) < DateTime.Now)
                    {
                        string message = "【示例商城】您当前的短信余额不足" + MinNum + "条，为了不影响短信功能的正常使用，请尽快充值!";
                        // The notice goes to the mobile in the SMSCMobile setting, with a batch
                        // number built from the current time.
                        string smsmone = DataConvert.ToString(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SMSCMobile", "mobile", ""));
                        string BatchNo = DateTime.Now.ToString();
                        issend = ToolBox.Tool.ToolServer.SMS.Sms.SendMessage("demo_sms_user", BatchNo, message, "短信通知", smsmone, "160820", "短信通知");
                        if (issend)
                        {
                            // The time is saved only after the gateway accepts the notice, so a
                            // failed notice is tried again on the next balance check.
                            ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SMSCSend", "SMSsendTime", DateTime.Now.ToString());
                        }
                    }
                }
            }
            return issend;
        }
        #endregion
        #region [SMSIsWork]
        /// <summary>
        /// 短信营销是否开启
        /// </summary>
        /// <param name="templateType">模版类型</param>
        /// <returns>true为已开启，false为未开启</returns>
        public bool SMSIsWork(int templateType)
        {
            Sys_SmsDefualtTemplate smsTemplate = _smsTemplateManageDao.GetSmsTemplateByshopid(templateType);

            // Same enabled test as SendSmsMessage: the template must exist and its IsWork text
            // must read "true" in any case.
            if (smsTemplate != null && smsTemplate.IsWork.ToLower().Equals("true"))
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
