/*
 * Sends SMS messages to a list of phone numbers, members or orders, and returns a text that
 * reports the result. Each public SendMessage overload stores the user name, template and count in
 * instance fields and clears _errMessage. It then starts a background thread on the matching
 * Start* worker and blocks on _autoEvent until that worker calls Set. A worker counts the
 * 70-character segments it needs, checks the user's balance through CheckMessageCount, sends one
 * message per recipient, records the batch and raises UpdateUserMessageed. Failed mobiles are
 * appended to _errMessage, each followed by ";". The fields hold the state of one send at a time.
 */
namespace jalrero.OrderCRM.Service
{
    using jalrero.OrderCRM.DbEntity;
    using jalrero.OrderCRM.IDao;
    using jalrero.OrderCRM.IService;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Threading;
    using jalrero.OrderCRM.Common;

    public class SMSMessageSendService : ISMSMessageSendService, IServiceBase
    {
        private ISMSMessageSendDao _dao;
        /// <summary>
        /// Created unsignalled and auto-resetting. Each Start* worker calls Set once at its end,
        /// which releases exactly one WaitOne in a SendMessage overload and resets the event for
        /// the next call.
        /// </summary>
        private AutoResetEvent _autoEvent = new AutoResetEvent(false);
        /// <summary>
        /// The text that SendMessage returns. It is empty on full success. Otherwise it holds a
        /// reason text, or the failed mobiles each followed by ";", or a provider rejection text
        /// that replaces everything collected so far.
        /// </summary>
        private string _errMessage;
        /// <summary>
        /// Maps a shop id to its shop name so that GetSendMessage looks each shop up through
        /// ShopData only once per service instance. When a shop is not found, no entry is added, so
        /// the lookup is repeated the next time that shop appears.
        /// </summary>
        private Dictionary<int, string> _dicshopName = new Dictionary<int, string>();
        /// <summary>
        /// The template for the current send. SendMessage sets it before starting the worker
        /// thread, and the worker copies it into a local variable.
        /// </summary>
        private Sys_SmsTemplate _template;
        private IList<Sys_TemplateTags> _tagList;
        private int _count = 0;
        private string _userName;
        /// <summary>
        /// The retry flag for the unsubscribe suffix. It is false on the first attempt. It becomes
        /// true after a failure with the template-ID mismatch text, which makes the retry use the
        /// "---" form of the suffix. The SendMemberInfo overloads reset it after each recipient.
        /// </summary>
        private bool _isTurn = false;
        public SMSMessageSendService(ISMSMessageSendDao dao)
        {
            this._dao = dao;
        }
        /// <summary>
        /// 获取系统默认模板
        /// </summary>
        /// <param name="templateType"></param>
        /// <returns></returns>
        public Sys_SmsTemplate GetDefaultTempalte(int templateType)
        {
            return _dao.GetDefaultTempalte(templateType);
        }

        /// <summary>
        /// 更新会员信息
        /// </summary>
        /// <param name="infoList"></param>
        public void UpdateMemberInfo(IList<Sys_MemberInfo> infoList)
        {
            // A null or empty list does nothing. Otherwise each member is written through its own
            // dao call, with no shared transaction visible here.
            if (infoList != null && infoList.Count > 0)
            {
                foreach (var item in infoList)
                {
                    this._dao.UpdateMemberInfo(item);
                }
            }
        }
        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="mobileList"></param>
        /// <param name="template"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public string SendMessage(IList<string> mobileList, Sys_SmsTemplate template, string userName)
        {
            // Runs the send for raw mobile numbers. It returns only after StartSendmobile has
            // finished, because WaitOne below blocks this thread until the worker signals
            // _autoEvent.
            if (mobileList != null && mobileList.Count > 0)
            {
                this._userName = userName;
                this._errMessage = "";
                _tagList = this._dao.GetTemplatetagByTemplatety(4);
                this._template = template;
                this._count = mobileList.Count;
                // The worker receives the list as its object parameter and casts it back. This
                // means the caller's list object is the one the worker may shrink in its catch
                // block.
                Thread t = new Thread(new ParameterizedThreadStart(StartSendmobile));
                t.IsBackground = true;
                //启动线程发送信息
                t.Start(mobileList);
                //阻塞等待子线程发送数据完毕
                _autoEvent.WaitOne();
            }
            else
            {
                // For an empty or null list, no thread is started and no wait happens, so this
                // text is returned straight away.
                this._errMessage = "没有选择要发送的手机号";
            }
            return this._errMessage;
        }
        /// <summary>
        /// 发送信息
        /// </summary>
        /// <param name="memberList"></param>
        /// <param name="template"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public string SendMessage(IList<Sys_MemberInfo> memberList, Sys_SmsTemplate template, string userName)
        {
            // Same flow as the mobile overload, but the member list goes to StartSendMemberInfo,
            // which fills the template tags for each member.
            if (memberList != null && memberList.Count > 0)
            {
                this._userName = userName;
                this._errMessage = "";
                _tagList = this._dao.GetTemplatetagByTemplatety(4);
                this._template = template;
                this._count = memberList.Count;
                Thread t = new Thread(new ParameterizedThreadStart(StartSendMemberInfo));
                t.IsBackground = true;
                //启动线程发送信息
                t.Start(memberList);
                //阻塞等待子线程发送数据完毕
                _autoEvent.WaitOne();
            }
            else
            {
                this._errMessage = "没有选择要发送的会员";
            }
            return this._errMessage;
        }
        /// <summary>
        ///  发送信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="template"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public string SendMessage(IList<Bill_order> orderList, Sys_SmsTemplate template, string userName)
        {
            // Same flow again, but for orders. StartSendOrder sends one prepared message per
            // distinct receiver mobile rather than one per order.
            if (orderList != null && orderList.Count > 0)
            {
                this._userName = userName;
                this._errMessage = "";
                _tagList = this._dao.GetTemplatetagByTemplatety(4);
                this._template = template;
                this._count = orderList.Count;
                Thread t = new Thread(new ParameterizedThreadStart(StartSendOrder));
                t.IsBackground = true;
                //启动线程发送信息
                t.Start(orderList);
                //阻塞等待子线程发送数据完毕
                _autoEvent.WaitOne();
            }
            else
            {
                _errMessage = "没有选择要发送的订单";
            }
            return _errMessage;
        }

        #region 线程
        /// <summary>
        /// Worker for member sends, run on the thread that SendMessage started. Every branch falls
        /// through to the Set call at the end, so the waiting caller is released.
        /// </summary>
        private void StartSendMemberInfo(object parm)
        {
            IList<Sys_MemberInfo> memberList = parm as IList<Sys_MemberInfo>;
            Sys_SmsTemplate template = this._template;
            _isTurn = false;
            IList<Sys_MemberInfo> succeseNumbr = new List<Sys_MemberInfo>();
            if (memberList != null && memberList.Count > 0)
            {
                try
                {
                    Dictionary<string, string> sendMessageList;
                    // Fills each member's tags to size the balance check, and builds a
                    // mobile-to-message dictionary that skips empty or repeated mobiles. Here that
                    // dictionary is only tested for emptiness: the loop below walks memberList
                    // itself and fills the tags again per member.
                    int sessageCount = GetSendMessageCount(memberList, template, out sendMessageList);
                    // The batch number is the current local time to the second. It is shared by
                    // every message, failure log and the InsertSendBatch record of this run.
                    string batchNo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    int surplusCount = 0;
                    // Returns false when the balance is below the segment count. In that case
                    // nothing is sent and _errMessage reports both numbers.
                    bool isSend = CheckMessageCount(sessageCount, out surplusCount);
                    if (isSend)
                    {
                        if (sendMessageList != null && sendMessageList.Count > 0)
                        {
                            foreach (var item in memberList)
                            {
                                bool succese = false;
                                string msg = "";
                                try
                                {
                                    // A per-member try block, so an exception marks only this
                                    // member as failed (msg stays empty) and the loop moves on to
                                    // the next member.
                                    succese = SendMemberInfo(item, template, batchNo, out msg);
                                }
                                catch (Exception ex)
                                {
                                    succese = false;
                                    Log.WriteLog(ex);
                                }
                                if (!succese && !string.IsNullOrEmpty(msg))
                                {
                                    // These six provider texts report a signature or template
                                    // problem that would fail for every recipient. The loop
                                    // therefore stops, and _errMessage is overwritten with that
                                    // one text. The batch is still recorded after the break.
                                    if (msg.Contains("短信签名未通过审核或者已删除")
                                    || msg.Contains("短信模板未通过审核或者已删除")
                                    || msg.Contains("短信模板ID不存在或者无匹配的模板")
                                    || msg.Contains("短信签名ID不存在或者无匹配的签名")
                                    || msg.Contains("无匹配的短信签名和短信模板")
                                    || msg.Contains("短信签名类型和短信模板类型不匹配"))
                                    {
                                        this._errMessage = msg;
                                        break;
                                    }
                                }
                                if (!succese)
                                    this._errMessage += item.Mobile + ";";
                                // Each member the loop reaches is added here, whether its send
                                // succeeded or not. The outer catch uses this list to report only
                                // the members that were never reached.
                                succeseNumbr.Add(item);
                            }
                            // Runs after the loop finishes or breaks, so a batch row exists even
                            // when every send failed.
                            _dao.InsertSendBatch(batchNo, template.TemplateType);
                            UpdateUserMessage();
                        }
                        else
                        {
                            this._errMessage = "没有符合发送的会员信息!";
                        }
                    }
                    else
                    {
                        this._errMessage = "当前短信余额不足，剩余" + surplusCount + ",待发短信数" + sessageCount + "条，请及时充值后再发送信息!";
                    }
                }
                catch (Exception ex)
                {
                    // Outer failure, for example from the count, the balance query or
                    // InsertSendBatch. Handled members are removed from the caller's own list, and
                    // the rest are reported. Example: 5 members, exception after 2 were handled,
                    // so 3 mobiles are appended to _errMessage.
                    if (succeseNumbr != null && succeseNumbr.Count > 0)
                    {
                        foreach (var item in succeseNumbr)
                        {
                            memberList.Remove(item);
                        }
                    }
                    if (memberList != null && memberList.Count > 0)
                    {
                        foreach (var item in memberList)
                        {
                            this._errMessage += item.Mobile + ";";
                        }
                    }
                    Log.WriteLog(ex);
                    Log.WriteLog("发送失败的手机号为：" + this._errMessage);
                }
            }
            else
            {
                _errMessage = "没有符合发送的会员信息!";
            }
            // Releases the SendMessage call blocked on WaitOne. It must come after all writes to
            // _errMessage, because the caller reads that field as soon as it wakes.
            _autoEvent.Set();
        }

        /// <summary>
        /// Worker for raw mobile numbers. It has no per-recipient tag filling, so the whole batch
        /// is sized from the template text alone.
        /// </summary>
        private void StartSendmobile(object parm)
        {
            IList<string> mobileList = parm as IList<string>;
            IList<string> succeseMobile = new List<string>();
            Sys_SmsTemplate template = this._template;
            _isTurn = false;
            if (mobileList != null && mobileList.Count > 0)
            {
                try
                {
                    // Segments per message times the number of mobiles. Example: a 150-character
                    // template gives 150/70 = 2, remainder 10 adds 1, so 3 segments; for 4 numbers
                    // that is 12. The unsubscribe suffix is not yet included in this length.
                    int sessageCount = GetSendMessageCount(mobileList.Count, template.TemplateMessage);
                    int surplusCount = 0;
                    string batchNo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    bool isSend = CheckMessageCount(sessageCount, out surplusCount);
                    if (isSend)
                    {
                        foreach (string mobile in mobileList)
                        {
                            bool succese = false;
                            string msg = "";
                            try
                            {
                                // The string overload appends the unsubscribe suffix to
                                // template.TemplateMessage itself. The change therefore carries
                                // over to later numbers in this loop and stays on the template
                                // object afterwards.
                                succese = SendMemberInfo(mobile, template, batchNo, out msg);
                            }
                            catch (Exception ex)
                            {
                                succese = false;
                                Log.WriteLog(ex);
                            }
                            if (!succese && !string.IsNullOrEmpty(msg))
                            {
                                if (msg.Contains("短信签名未通过审核或者已删除")
                                || msg.Contains("短信模板未通过审核或者已删除")
                                || msg.Contains("短信模板ID不存在或者无匹配的模板")
                                || msg.Contains("短信签名ID不存在或者无匹配的签名")
                                || msg.Contains("无匹配的短信签名和短信模板")
                                || msg.Contains("短信签名类型和短信模板类型不匹配"))
                                {
                                    this._errMessage = msg;
                                    // Stops the loop on a template or signature rejection. Mobiles
                                    // after this one are neither sent nor listed in _errMessage.
                                    break;
                                }
                            }
                            if (!succese)
                                this._errMessage += mobile + ";";
                            succeseMobile.Add(mobile);
                        }
                        // The batch is recorded with type 6 here, whereas the member and order
                        // workers pass template.TemplateType.
                        _dao.InsertSendBatch(batchNo, 6);
                        UpdateUserMessage();
                    }
                    else
                    {
                        this._errMessage = "当前短信余额不足，剩余" + surplusCount + ",待发短信数" + sessageCount + "条，请及时充值后再发送信息!";
                    }
                }
                catch (Exception ex)
                {
                    // Handled mobiles are removed from the caller's list, so whatever remains is
                    // reported as unsent. Because the removal is by value, a repeated number loses
                    // one matching entry per handled copy.
                    if (succeseMobile != null && succeseMobile.Count > 0)
                    {
                        foreach (var item in succeseMobile)
                        {
                            mobileList.Remove(item);
                        }
                    }
                    if (mobileList != null && mobileList.Count > 0)
                    {
                        foreach (var item in mobileList)
                        {
                            this._errMessage += item + ";";
                        }
                    }
                    Log.WriteLog(ex);
                    Log.WriteLog("发送失败的手机号为：" + this._errMessage);
                }
            }
            else
            {
                this._errMessage = "没有符合发送的手机号!";
            }
            _autoEvent.Set();
        }

        /// <summary>
        /// Worker for orders. Unlike the member worker, it iterates the prepared dictionary, so
        /// each distinct non-empty receiver mobile gets the message filled from its first order.
        /// </summary>
        private void StartSendOrder(object parm)
        {
            IList<Bill_order> orderlist = parm as IList<Bill_order>;
            Sys_SmsTemplate template = this._template;
            _isTurn = false;
            IList<string> succeseNumbr = new List<string>();
            if (orderlist != null && orderlist.Count > 0)
            {
                try
                {
                Dictionary<string, string> sendMessageList;
                // Builds the mobile-to-message dictionary and the segment total from the trimmed,
                // filled texts. The sending loop below reuses those texts without filling them
                // again.
                int sessageCount = GetSendMessageCount(orderlist, template, out sendMessageList);
                string batchNo = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                int surplusCount = 0;
                bool isSend = CheckMessageCount(sessageCount, out surplusCount);
                if (isSend)
                {
                    if (sendMessageList != null && sendMessageList.Count > 0)
                    {
                        try
                        {
                            foreach (KeyValuePair<string, string> item in sendMessageList)
                            {
                                bool succese = false;
                                string msg = "";
                                try
                                {
                                    // The key is the receiver mobile and the value is the prepared
                                    // text. An exception leaves succese false and msg empty, so
                                    // the item is listed as failed without triggering the
                                    // rejection check.
                                    succese = SendOrderInfo(item.Value, item.Key, template, batchNo, out msg);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(ex);
                                }
                                if (!succese && !string.IsNullOrEmpty(msg))
                                {
                                    if (msg.Contains("短信签名未通过审核或者已删除")
                                    || msg.Contains("短信模板未通过审核或者已删除")
                                    || msg.Contains("短信模板ID不存在或者无匹配的模板")
                                    || msg.Contains("短信签名ID不存在或者无匹配的签名")
                                    || msg.Contains("无匹配的短信签名和短信模板")
                                    || msg.Contains("短信签名类型和短信模板类型不匹配"))
                                    {
                                        this._errMessage = msg;
                                        break;
                                    }
                                }
                                if (!succese)
                                    this._errMessage += item.Key + ";";
                                succeseNumbr.Add(item.Key);
                            }
                            _dao.InsertSendBatch(batchNo, template.TemplateType);
                            UpdateUserMessage();
                        }
                        catch (Exception ex)
                        {
                            // Inner failure during the send loop or batch recording. Handled
                            // mobiles are removed from the dictionary (the foreach has already
                            // exited), and the remaining keys are reported.
                            if (succeseNumbr != null && succeseNumbr.Count > 0)
                            {
                                foreach (var item in succeseNumbr)
                                {
                                    sendMessageList.Remove(item);
                                }
                            }
                            if (sendMessageList != null && sendMessageList.Count > 0)
                            {
                                foreach (var item in sendMessageList.Keys)
                                {
                                    this._errMessage += item + ";";
                                }
                            }
                            Log.WriteLog(ex);
                            Log.WriteLog("发送失败的手机号为：" + this._errMessage);
                        }
                    }
                    else
                    {
                        _errMessage = "没有符合发送的订单信息!";
                    }

                }
                else
                {
                    this._errMessage = "当前短信余额不足，剩余" + surplusCount + ",待发短信数" + sessageCount + "条，请及时充值后再发送信息!";
                }
                }
                catch (Exception ex)
                {
                    // Outer failure before or around the send. Every order that has a receiver
                    // mobile is reported, including repeats and any that may already have been
                    // sent.
                    foreach (var item in orderlist)
                    {
                        if (!string.IsNullOrEmpty(item.Receivermobile))
                            this._errMessage += item.Receivermobile + ";";
                    }
                    Log.WriteLog(ex);
                    Log.WriteLog("发送失败的手机号为：" + this._errMessage);
                }
            }
            else
            {
                _errMessage = "没有符合发送的订单信息!";
            }
            _autoEvent.Set();
        }
        #endregion

        /// <summary>
        /// Fills the tags for one member, adds the unsubscribe suffix for the marketing type and
        /// sends. It retries once with the "---" suffix form when the provider reports a
        /// template-ID mismatch, and logs the final attempt if it failed.
        /// </summary>
        private bool SendMemberInfo(Sys_MemberInfo memberInfo, Sys_SmsTemplate template, string batchNo, out string msg)
        {
            bool succdess = false;
            // Trimmed before the suffix is added, so the suffix follows the last visible
            // character.
            string message = GetSendMessage(memberInfo, template.TemplateMessage).Trim();
            string templateType = TemplateTypeGetter.GetTemplateTypeNameByTemplateType(template.TemplateType);
            string templateProductid = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.ExactQuantity);
            while (true)
            {
                #region 判断营销短信后续添加退订内容
                // The comparison uses the display name of the template type, so only the type
                // whose name equals this literal gets the suffix.
                if (templateType == "营销短信")
                {
                    // Appends the suffix only when it is absent. On the retry pass, an existing
                    // suffix is rewritten into the "---" form instead.
                    if (!message.Contains("退订回复T"))
                    {
                        if (_isTurn)
                        {
                            message += "---退订回复T";
                        }
                        else
                        {
                            message += "退订回复T";
                        }
                    }
                    else
                    {
                        if (_isTurn)
                        {
                            // Rewrites the local message so the retry carries the "---" form of
                            // the suffix.
                            message = message.Replace("---退订回复T", "").Replace("退订回复T", "") + "---退订回复T";
                        }
                    }
                }
                #endregion
                succdess = Sms.SendMessage(this._userName, batchNo, message, template.TemplateSkuName, memberInfo.Mobile, templateProductid, templateType, out msg);
                // At most one retry: the continue only runs while _isTurn is false. Trace: the
                // first send fails with the mismatch text, _isTurn becomes true, the loop repeats
                // with "---" added, and whatever the second result is, the loop breaks.
                if (!succdess && msg.Contains("短信模板ID不存在或者无匹配的模板") && !_isTurn)
                {
                    _isTurn = true;
                    continue;
                }
                break;
            }
            // Reset so that the next recipient's first attempt uses the plain suffix again.
            _isTurn = false;
            #region 记录日志
            // Failed sends are written to the failure log with state "0". The logged text includes
            // the suffix form of the last attempt.
            if (!succdess)
            {
                SMSSendLog log = new SMSSendLog();
                log.BatchNo = batchNo;
                log.SendMessage = message;
                log.SendMobile = memberInfo.Mobile;
                log.SendState = "0";
                log.SendTemplateProudctId = templateProductid;
                log.SendTime = DateTime.Now.ToString();
                log.TemplateSkuName = template.TemplateSkuName;
                log.TemplateType = templateType;
                log.UserName = this._userName;
                this._dao.InsertSendFailsLog(log);
            }
            #endregion
            return succdess;
        }

        /// <summary>
        /// Mobile variant: it applies the suffix for both the designated-number type and the
        /// marketing type. It edits template.TemplateMessage in place rather than a local copy, so
        /// from the second number on the suffix is already present.
        /// </summary>
        private bool SendMemberInfo(string mobile, Sys_SmsTemplate template, string batchNo, out string msg)
        {
            bool succdess = false;
            string templateType = TemplateTypeGetter.GetTemplateTypeNameByTemplateType(template.TemplateType);
            string templateProductid = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.ExactQuantity);
            while (true)
            {
                #region 判断营销短信后续添加退订内容
                if (templateType == "指定号码发送" || templateType == "营销短信")
                {
                    if (!template.TemplateMessage.Contains("退订回复T"))
                    {
                        if (this._isTurn)
                        {
                            template.TemplateMessage += "---退订回复T";
                        }
                        else
                        {
                            template.TemplateMessage += "退订回复T";
                        }
                    }
                    else
                    {
                        if (this._isTurn)
                        {
                            // On the retry, plain suffixes are stripped and the "---" form is
                            // appended. Example: "abc退订回复T" becomes "abc---退订回复T". The change is
                            // written back to the shared template.
                            template.TemplateMessage = template.TemplateMessage.Replace("退订回复T", "") + "---退订回复T";
                        }
                    }
                }
                #endregion
                // Trimmed only at send time. The failure log below stores the untrimmed template
                // text.
                succdess = Sms.SendMessage(this._userName, batchNo, template.TemplateMessage.Trim(), template.TemplateSkuName, mobile, templateProductid, templateType, out msg);
                if (!succdess && msg.Contains("短信模板ID不存在或者无匹配的模板") && !this._isTurn)
                {
                    this._isTurn = true;
                    continue;
                }
                break;
            }
            this._isTurn = false;
            #region 记录日志
            if (!succdess)
            {
                SMSSendLog log = new SMSSendLog();
                log.BatchNo = batchNo;
                log.SendMessage = template.TemplateMessage;
                log.SendMobile = mobile;
                log.SendState = "0";
                log.SendTemplateProudctId = templateProductid;
                log.SendTime = DateTime.Now.ToString();
                log.TemplateSkuName = template.TemplateSkuName;
                log.TemplateType = templateType;
                log.UserName = this._userName;
                this._dao.InsertSendFailsLog(log);
            }
            #endregion
            return succdess;
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="sendMessage"></param>
        /// <param name="mobile"></param>
        /// <param name="template"></param>
        /// <param name="batchNo"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool SendOrderInfo(string sendMessage, string mobile, Sys_SmsTemplate template, string batchNo, out string msg)
        {
            bool succdess = false;
            string templateType = TemplateTypeGetter.GetTemplateTypeNameByTemplateType(template.TemplateType);
            string templateProductid = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.OrderMessage);
            succdess = Sms.SendMessage(this._userName, batchNo, sendMessage, template.TemplateSkuName, mobile, templateProductid, templateType, out msg);
            #region 记录日志
            if (!succdess)
            {
                SMSSendLog log = new SMSSendLog();
                log.BatchNo = batchNo;
                log.SendMessage = sendMessage;
                log.SendMobile = mobile;
                log.SendState = "0";
                log.SendTemplateProudctId = templateProductid;
                log.SendTime = DateTime.Now.ToString();
                log.TemplateSkuName = template.TemplateSkuName;
                log.TemplateType = templateType;
                log.UserName = this._userName;
                this._dao.InsertSendFailsLog(log);
            }
            #endregion
            return succdess;
        }


        /// <summary>
        /// 替换短信模板
        /// </summary>
        /// <param name="memberInfo"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private string GetSendMessage(Sys_MemberInfo memberInfo, string message)
        {
            if (message.Contains("[") && message.Contains("]"))
            {
                // The lookbehind and lookahead capture the text between each "[" and the next "]"
                // without the brackets. Example: "Hi [店铺名称], [买家旺旺]" yields the two tag names.
                Regex r = new Regex(@"(?<=(\[))[.\s\S]*?(?=(\]))", RegexOptions.Singleline | RegexOptions.Multiline);
                IList<string> tagList = new List<string>();
                bool isMatch = true;
                string tagValue = r.Match(message).Value;
                if (!string.IsNullOrEmpty(tagValue))
                    tagList.Add(tagValue);
                // Collects further matches until one has an empty value. A "[]" therefore ends the
                // collection, and any tags after it are not filled.
                Match nextMatch = r.Match(message).NextMatch();
                while (isMatch)
                {
                    tagValue = nextMatch.Value;
                    if (string.IsNullOrEmpty(tagValue))
                    {
                        break;
                    }
                    tagList.Add(tagValue);
                    nextMatch = nextMatch.NextMatch();
                }
                if (tagList != null && tagList.Count > 0)
                {
                    foreach (string item in tagList)
                    {
                        // Shop name is read from the cache or from ShopData. A missing shop or an
                        // empty name removes the tag. Replace changes every occurrence, so a
                        // repeated tag is fully filled on its first pass.
                        if (item == "店铺名称")
                        {
                            string value = "";
                            if (!this._dicshopName.ContainsKey(memberInfo.ShopId))
                            {
                                Sys_shop shop = ShopData.GetShopById(memberInfo.ShopId);
                                if (shop != null)
                                {
                                    value = shop.Name;
                                    this._dicshopName.Add(memberInfo.ShopId, value);
                                }
                            }
                            else
                            {
                                value = this._dicshopName[memberInfo.ShopId];
                            }
                            if (!string.IsNullOrEmpty(value))
                            {
                                message = message.Replace("[" + item + "]", value);
                            }
                            else
                            {
                                message = message.Replace("[" + item + "]", "");
                            }
                        }
                        if (item == "买家旺旺")
                        {
                            if (!string.IsNullOrEmpty(memberInfo.MemberNick))
                            {
                                message = message.Replace("[" + item + "]", memberInfo.MemberNick);
                            }
                            else
                            {
                                message = message.Replace("[" + item + "]", "");
                            }
                        }
                    }
                }
            }
            return message;
        }
        /// <summary>
        /// 替换短信模板
        /// </summary>
        /// <param name="order"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private string GetSendMessage(Bill_order order, string message)
        {
            if (message.Contains("[") && message.Contains("["))
            {
                Regex r = new Regex(@"(?<=(\[))[.\s\S]*?(?=(\]))", RegexOptions.Singleline | RegexOptions.Multiline);
                IList<string> tagList = new List<string>();
                bool isMatch = true;
                string tagValue = r.Match(message).Value;
                if (!string.IsNullOrEmpty(tagValue))
                    tagList.Add(tagValue);
                Match nextMatch = r.Match(message).NextMatch();
                while (isMatch)
                {
                    tagValue = nextMatch.Value;
                    if (string.IsNullOrEmpty(tagValue))
                    {
                        break;
                    }
                    tagList.Add(tagValue);
                    nextMatch = nextMatch.NextMatch();
                }
                if (tagList != null && tagList.Count > 0)
                {
                    foreach (string item in tagList)
                    {
                        if (item == "店铺名称")
                        {
                            string value = "";
                            if (!this._dicshopName.ContainsKey(order.Shopid))
                            {
                                Sys_shop shop = ShopData.GetShopById(order.Shopid);
                                if (shop != null)
                                {
                                    value = shop.Name;
                                    this._dicshopName.Add(order.Shopid, value);
                                }
                            }
                            else
                            {
                                value = this._dicshopName[order.Shopid];
                            }
                            if (!string.IsNullOrEmpty(value))
                            {
                                message = message.Replace("[" + item + "]", value);
                            }
                            else
                            {
                                message = message.Replace("[" + item + "]", "");
                            }
                        }
                        if (item == "买家旺旺")
                        {
                            if (!string.IsNullOrEmpty(order.Buyernick))
                            {
                                message = message.Replace("[" + item + "]", order.Buyernick);
                            }
                            else
                            {
                                message = message.Replace("[" + item + "]", "");
                            }
                        }
                        if (item == "收货人姓名")
                        {
                            if (!string.IsNullOrEmpty(order.Receivername))
                            {
                                message = message.Replace("[" + item + "]", order.Receivername);
                            }
                            else
                            {
                                message = message.Replace("[" + item + "]", "");
                            }
                        }
                        if (item == "下单日期")
                        {
                            // A trade time whose text contains "0001" is treated as unset
                            // (DateTime's default year is 1) and the tag is removed. Otherwise the
                            // culture-formatted date and time is inserted.
                            if (!order.Tradetime.ToString().Contains("0001"))
                            {
                                message = message.Replace("[" + item + "]", order.Tradetime.ToString());
                            }
                            else
                            {
                                message = message.Replace("[" + item + "]", "");
                            }
                        }
                        if (item == "订单编号")
                        {
                            if (!string.IsNullOrEmpty(order.Ordercode))
                            {
                                message = message.Replace("[" + item + "]", order.Ordercode);
                            }
                            else
                            {
                                message = message.Replace("[" + item + "]", "");
                            }
                        }
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// 获取订单短信条数
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        private int GetSendMessageCount(IList<Bill_order> orderList, Sys_SmsTemplate template, out Dictionary<string, string> sendMessageList)
        {
            int charCount = 0;
            sendMessageList = new Dictionary<string, string>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    if (!string.IsNullOrEmpty(item.Receivermobile))
                    {
                        if (!sendMessageList.ContainsKey(item.Receivermobile))
                        {
                            string message = GetSendMessage(item, template.TemplateMessage).Trim();
                            int chatCount = message.Length;
                            charCount += chatCount / 70;
                            if (chatCount % 70 > 0)
                                charCount += 1;
                            sendMessageList.Add(item.Receivermobile, message);
                        }
                    }
                }
            }
            return charCount;
        }
        /// <summary>
        /// 获取会员信息发送短信条数
        /// </summary>
        /// <param name="memberList"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        private int GetSendMessageCount(IList<Sys_MemberInfo> memberList, Sys_SmsTemplate template, out Dictionary<string, string> sendMessageList)
        {
            int charCount = 0;
            sendMessageList = new Dictionary<string, string>();
            if (memberList != null && memberList.Count > 0)
            {
                foreach (var item in memberList)
                {
                    if (!string.IsNullOrEmpty(item.Mobile))
                    {
                        if (!sendMessageList.ContainsKey(item.Mobile))
                        {
                            string message = GetSendMessage(item, template.TemplateMessage);
                            int chatCount = message.Length;
                            charCount += chatCount / 70;
                            if (chatCount % 70 > 0)
                                charCount += 1;
                            sendMessageList.Add(item.Mobile, message);
                        }
                    }
                }
            }
            return charCount;
        }

        /// <summary>
        /// Zero or a negative count gives 0. Otherwise the per-message segments are multiplied by
        /// the count, so all numbers are assumed to receive the same text.
        /// </summary>
        private int GetSendMessageCount(int count, string message)
        {
            int charCount = 0;
            if (count > 0)
            {
                int chatCount = message.Length;
                charCount = chatCount / 70;
                if (chatCount % 70 > 0)
                    charCount += 1;
                charCount *= count;
            }
            return charCount;
        }
        /// <summary>
        /// 检查当前用户的短信是否足够
        /// </summary>
        /// <param name="messageCount"></param>
        /// <param name="surplusCount"></param>
        /// <returns></returns>
        private bool CheckMessageCount(int messageCount, out int surplusCount)
        {
            int count = Sms.GetUserMessageCount(this._userName);
            SendUserMessageHelper.SendUserMessageCount(count, _userName);
            surplusCount = count;
            if (count >= 0 && count >= messageCount)
            {
                return true;
            }
            return false;
        }
        public int GetUserMessageCount(string userName)
        {
            return Sms.GetUserMessageCount(userName);
        }
        /// <summary>
        /// Raised on the worker thread after a batch is recorded, before _autoEvent is set.
        /// Handlers therefore run before the blocked SendMessage call returns.
        /// </summary>
        public event UpdateUserMessage UpdateUserMessageed;
        private void UpdateUserMessage()
        {
            // With no subscribers the event is null, and nothing is raised.
            if (this.UpdateUserMessageed != null)
            {
                this.UpdateUserMessageed();
            }
        }
        public string GetTurnUrl(string userName)
        {
            return Sms.SmscAdapter(userName);
        }
        public Sys_UserInfo GetUserInfo()
        {
            return this._dao.GetUserInfo();
        }
    }
}
