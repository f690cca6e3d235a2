/*
 * Runs two background loops that pull a user message stream and a polled message stream from
 * remote services, store them through the message DAO and raise events on the UI thread so
 * listeners can refresh. Start launches both threads, and they share the _inExc flag. Operate runs
 * a full pass about every ten minutes: fetch messages, fetch polled messages, clear read records,
 * upload logs and sync the PDD logistics address table. OpereateUpdaLog uploads logs about every
 * twenty seconds. The first four steps of a pass catch and log their own exceptions, so a failure
 * in one does not skip the ones after it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.Service;



namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 获取消息服务类
    /// </summary>
    class MsgGetService : IService.IMsgGetService, Common.IServiceBase
    {
        /// <summary>
        /// Used by every step for fetch times, stored messages, pending read records and queued log
        /// entries.
        /// </summary>
        IDao.IMsgDao _msgDao = null;
        /// <summary>
        /// Used only by InsertPddLogisticsAddress to read and write district rows.
        /// </summary>
        IService.ToolServer.IBaseDataService _baseDataService = null;
        /// <summary>
        /// Run flag shared by both worker threads; Start sets it, Stop clears it, and each loop
        /// checks it once per iteration.
        /// </summary>
        bool _inExc = false;
        /// <summary>
        /// Lets GetMsgPollingMsg raise its event on an empty response so listeners get the stored
        /// list at startup; it is cleared only in that empty-response branch.
        /// </summary>
        private bool _isFirst = true;
        /// <summary>
        /// Tick counter for Operate; each tick is one two-second sleep.
        /// </summary>
        private int _count = 0;
        /// <summary>
        /// Tick counter for OpereateUpdaLog; each tick is one one-second sleep.
        /// </summary>
        private int _logCount = 0;

        /// <summary>
        /// 消息获取服务类构造函数
        /// </summary>
        /// <param name="msgDao"></param>
        public MsgGetService(IDao.IMsgDao msgDao, IService.ToolServer.IBaseDataService baseDataService)
        {
            _msgDao = msgDao;
            _baseDataService = baseDataService;
        }

        /// <summary>
        /// 启动消息获取
        /// </summary>
        public void Start()
        {
            // Stops a second Start call from launching another pair of threads while the flag is
            // set.
            if (!_inExc)
            {
                _inExc = true;
                //启动一个运行服务的线程
                System.Threading.Thread thrd = new System.Threading.Thread(Operate);
                // Background threads do not keep the process alive when the application exits.
                thrd.IsBackground = true;
                thrd.Start();

                //启动回传日志线程
                System.Threading.Thread thrdLog = new System.Threading.Thread(OpereateUpdaLog);
                thrdLog.IsBackground = true;
                thrdLog.Start(); 
            }
        }

        /// <summary>
        /// 停止消息获取
        /// </summary>
        public void Stop()
        {
            // No thread is joined or interrupted; each loop sees the cleared flag at its next
            // check, up to one sleep later or after a pass already under way.
            _inExc = false;
        }

        /// <summary>
        /// 接受到消息后后触发的事件
        /// </summary>
        public event IService.HaveGetMsgHandler HaveGetMsg;

        /// <summary>
        /// 接受到消息后后触发的事件
        /// </summary>
        public event IService.HaveGetMsgPollingHandler HaveGetMsgPolling;

        /// <summary>
        /// 接受到消息后后触发的事件
        /// </summary>
        /// <param name="msgList"></param>
        private void FireHaveGetMsg(IList<Sys_msg> msgList)
        {
            // Null when nothing has subscribed; handlers run on the calling thread, which
            // FireHaveGetMsgSafe arranges to be the thread owning InvokeLabel.
            if (this.HaveGetMsg != null)
            {
                HaveGetMsg(msgList);
            }
        }

        /// <summary>
        /// 安全触发接受到消息后的事件
        /// </summary>
        /// <param name="msgList"></param>
        private void FireHaveGetMsgSafe(IList<Sys_msg> msgList)
        {
            // InvokeLabel comes from the statically imported ToolServer; calls from the worker
            // threads take the first branch.
            if (InvokeLabel.InvokeRequired)
            {
                FireHaveGetMsgDel de = new FireHaveGetMsgDel(FireHaveGetMsg);
                // Invoke is synchronous, so in GetMsg the worker waits for every handler to finish
                // before the new fetch time is stored.
                InvokeLabel.Invoke(de, msgList);
            }
            else
            {
                FireHaveGetMsg(msgList);
            }
        }


        /// <summary>
        /// 接受到消息后后触发的事件
        /// </summary>
        /// <param name="msgList"></param>
        private void FireHaveGetMsgPolling(IList<Sys_msg> msgList)
        {
            if (this.HaveGetMsgPolling != null)
            {
                HaveGetMsgPolling(msgList);
            }
        }

        /// <summary>
        /// 安全触发接受到消息后的事件
        /// </summary>
        /// <param name="msgList"></param>
        private void FireHaveGetMsgPollingSafe(IList<Sys_msg> msgList)
        {
            if (InvokeLabel.InvokeRequired)
            {
                // The same delegate type fits because both fire methods take an IList<Sys_msg>.
                FireHaveGetMsgDel de = new FireHaveGetMsgDel(FireHaveGetMsgPolling);
                InvokeLabel.Invoke(de, msgList);
            }
            else
            {
                FireHaveGetMsgPolling(msgList);
            }
        }

        /// <summary>
        /// 获取OMS消息
        /// </summary>
        private void GetMsg()
        {
            try
            {
                // This time is passed to the server and advanced only after a successful response,
                // so a failed call retries from the same point.
                DateTime lastUpdateTime=_msgDao.GetLastGetTime();
                ApiClient.Service.GetUserMsgsResponse reponse = ApiClient.Service.UserService.GetUserMsgsNew(4558,CurrentLoginUser.Sequence, lastUpdateTime, "");
                if (reponse.IsOk)
                {
                     if (reponse.MsgList!=null&&reponse.MsgList.Length>0)
                    {
                        IList<Sys_msg> newMsgList = new List<Sys_msg>();
                        //将远程消息转为本地存储的消息格式
                        Sys_msg localMsg = null;
                        // Every listed field is copied, the row is written with InsertOrUpdateMsg,
                        // and the same object goes into the list handed to listeners.
                        foreach (ApiClient.Service.Msg msg in reponse.MsgList)
                        {
                            localMsg = new Sys_msg();
                            localMsg.Content = msg.Content;
                            localMsg.Crtdate = CommonUtil.DataConvert.ToDateTime(msg.CrtDate) ;
                            localMsg.Id = msg.Id;
                            localMsg.Isdo = msg.IsDo;
                            localMsg.Isread = msg.IsRead;
                            localMsg.Isreaddel = msg.IsReadDel;
                            localMsg.Issenddel = msg.IsSendDel;
                            localMsg.Receiver = msg.Receiver;
                            localMsg.Reid = msg.ReId;
                            localMsg.Sender = msg.Sender;
                            localMsg.Sendername = msg.SenderName;
                            localMsg.Title = msg.Title;
                            _msgDao.InsertOrUpdateMsg(localMsg);
                            newMsgList.Add(localMsg);
                        }
                        // Raised only when the response held at least one message.
                        FireHaveGetMsgSafe(newMsgList);
                    }
                     // Runs for any successful response, even one with no messages, and takes the
                     // new time from the server rather than the local clock.
                     _msgDao.UpdateLastGetTime(CommonUtil.DataConvert.ToDateTime(reponse.LastUpdateTime));
                }
                else
                {
                    // The stored time is left unchanged here, so the next pass asks again from the
                    // same point.
                    CommonUtil.Log.WriteLog("获取消息时出现错误，" + reponse.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("获取消息时出现异常，" + ex);
            }
        }

        /// <summary>
        /// 获取异常消息
        /// </summary>
        private void GetMsgPollingMsg()
        {
            try
            {
              
                // A separate stored time from the one GetMsg uses, so the two streams advance
                // independently.
                DateTime lastUpdateTime = _msgDao.GetMsgPollingLastGetTime();
                ApiClient.Service.GetUserMsgsResponse reponse = Business.Service.MsgPollingService.MsgPollingGet(lastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                if (reponse.IsOk)
                {
                    IList<Sys_msg> newMsgList = new List<Sys_msg>();
                    if (reponse.MsgList != null && reponse.MsgList.Length > 0)
                    {
                        //将远程消息转为本地存储的消息格式
                        Sys_msg localMsg = null;
                        foreach (ApiClient.Service.Msg msg in reponse.MsgList)
                        {
                            // IsDo equal to 1 removes the message locally by Id; any other value
                            // upserts it with only the fields copied here, so the others keep the
                            // defaults of a new Sys_msg.
                            if (msg.IsDo != 1)//未处理完成的消息
                            {
                                localMsg = new Sys_msg();
                                localMsg.Content = msg.Content;
                                localMsg.Crtdate = CommonUtil.DataConvert.ToDateTime(msg.CrtDate);
                                localMsg.Id = msg.Id;
                                localMsg.Isdo = msg.IsDo;
                                localMsg.Receiver = msg.Receiver;
                                localMsg.Title = msg.Title;
                                _msgDao.InsertOrUpdateMsg(localMsg);
                            }
                            else
                            {//已处理的消息 需要删除
                                _msgDao.DeleteMsgPollingMsg(msg.Id);
                            }
                        }
                        
                        // Listeners get the whole list read back from the DAO after the inserts
                        // and deletes, not just the messages in this response.
                        newMsgList= _msgDao.GetMsgPollingLatestMsg(); 
                        FireHaveGetMsgPollingSafe(newMsgList);
                    }
                    else
                    {
                        // If the first response has messages the flag stays set, so the first
                        // later empty response raises the event instead.
                        if (_isFirst)
                        {
                            _isFirst = false;
                            newMsgList = _msgDao.GetMsgPollingLatestMsg();
                            FireHaveGetMsgPollingSafe(newMsgList);
                        }
                    }
                    // Advanced on every successful response, whether or not messages came back.
                    _msgDao.UpdateMsgPollingLastGetTime(CommonUtil.DataConvert.ToDateTime(reponse.LastUpdateTime));
                }
                else
                {
                    CommonUtil.Log.WriteLog("获取消息时出现错误，" + reponse.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("获取消息时出现异常，" + ex);
            }
        }

        /// <summary>
        /// 更新消息已读状态
        /// </summary>
        private void UpdateMsgState()
        {
            try
            {
                int[] guids = null;
                // These are the records SetMsgRead in MsgService adds; they are deleted once
                // fetched, so each is handled on one pass only.
                IList<Sys_msgRead> msgReadList = _msgDao.GetMsgReads();
                if (msgReadList != null && msgReadList.Count > 0)
                {
                    guids = new int[msgReadList.Count];
                    for (int i = 0; i < msgReadList.Count; i++)
                    {
                        guids[i] = msgReadList[i].Msgid;
                    }
                    _msgDao.DeleteMsgRead(msgReadList);
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("更新消息已读状态时出现异常，" + ex);
            }
        }

        /// <summary>
        /// 日志回传
        /// </summary>
        private void UpdateLog()
        {
            try
            {
                int logCount = _msgDao.GetSysLogListCount();
                // getCount is the ceiling of logCount over 10000: 25000 entries give 2 plus 1 for
                // the remainder, so 3 rounds, and 0 entries give none.
                int getCount = logCount / 10000;
                if (logCount % 10000 > 0)
                {
                    getCount++;
                }
                for (int i = 0; i < getCount; i++)
                {
                    IList<Sys_sysLog> sysLogList = _msgDao.GetSysLogList();
                    if (sysLogList != null && sysLogList.Count > 0)
                    {
                        foreach (Sys_sysLog log in sysLogList)
                        {
                            // Entries with Ati "jd" go to JDYCHLogService with their ShopId only
                            // when Userip converts to a non-zero number; all others go to
                            // YCHLogService only if created within the last two hours.
                            if (log.Ati == "jd")
                            {
                                if (CommonUtil.DataConvert.ToInt(log.Userip) != 0)//用作区分
                                {
                                    JDYCHLogService.UpdateLog(log, log.ShopId);//回传御城河日志
                                }
                            }
                            else
                            {
                                if (CommonUtil.DataConvert.ToDateTime(log.Createtime) >= DateTime.Now.AddHours(-2))
                                {
                                    YCHLogService.UpdateLog(log);//回传御城河日志
                                }
                            }
                        }
                       
                        // The whole fetched list is deleted, including entries skipped by the
                        // checks above, so those are never retried; if an upload throws, this line
                        // is not reached and the catch ends the remaining rounds.
                        _msgDao.DelLog(sysLogList);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("更新消息已读状态时出现异常，" + ex);
            }
        }

        /// <summary>
        /// 插入拼多多物流地址库
        /// </summary>
        private void InsertPddLogisticsAddress()
        {
           //获取所有配置的店铺只用的是一个配置
            CommonUtil.Log.WriteLog("添加拼多多地址库");
            // Sync runs when the user-level value is empty or differs from the system-level value;
            // storing the system value afterwards makes later passes skip it until the system
            // value changes.
            bool isUpdate = false;
            string userConfigValue = ConfigData.GetUserConfig("AppConfig", "PDD", "PddLogisticsAddressByUserConfigValue", "");
            string sysConfigValue = ConfigData.GetSysConfig("AppConfig", "PDD", "PddLogisticsAddressBySysConfigValue", "");
            if (string.IsNullOrEmpty(userConfigValue))
            {
                isUpdate = true;
            }
            else
            {
                if (userConfigValue != sysConfigValue)
                {
                    isUpdate = true;
                }
            }

            if (isUpdate)
            {
                OBLALIA.Request.LogisticsAddressGetRequest request = new OBLALIA.Request.LogisticsAddressGetRequest();
                OBLALIA.Response.LogisticsAddressGetResponse response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.LogisticsAddressGet(request, 0);
                // A null response, inner response or address list leaves the user value untouched,
                // so the sync is tried again next pass.
                if (response != null)
                {
                    if (response.Response != null)
                    {
                        if (response.Response.LogisticsAddressList != null)
                        {
                            // maxKey rises for every address, even ones already stored, so new ids
                            // can skip numbers: with a maximum of 100, an existing first address
                            // uses up 101 and a new second address gets 102.
                            int maxKey = _baseDataService.GetMaxCountBySysDistrict();
                            foreach (OBLALIA.Response.LogisticsAddress pddAddress in response.Response.LogisticsAddressList)
                            {
                                maxKey = maxKey + 1;
                                // Looked up by the fixed system id 26 and the address Id as
                                // district code; a match only has its name and modify time
                                // refreshed.
                                Sys_sysDistrict district = _baseDataService.GetDistrictByCode(26, pddAddress.Id);
                                if (district == null)
                                {
                                   //新增
                                    district = new Sys_sysDistrict();
                                    district.Id = maxKey;
                                    district.Sysid = 26;
                                    district.Parentid = CommonUtil.DataConvert.ToInt(pddAddress.ParentId);
                                    district.Parent = "";
                                    district.Districtcode = pddAddress.Id;
                                    district.District = pddAddress.RegionName;
                                    district.Levels = pddAddress.RegionType;
                                    district.Modifytime = DateTime.Now;
                                    district.Orders = 0;
                                    district.Del = 0;
                                    district.Ver = 1;
                                }
                                else
                                {
                                    district.District = pddAddress.RegionName;
                                    district.Modifytime = DateTime.Now;
                                }
                                // Called for both new and existing rows.
                                _baseDataService.InsertToSysDistrict(district);
                            }
                            // If both config values are empty this stores an empty value again, so
                            // the fetch repeats on every pass.
                            ConfigData.SetUserConfig("AppConfig", "PDD", "PddLogisticsAddressByUserConfigValue", sysConfigValue);
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// 运行消息服务
        /// </summary>
        private void Operate()
        {
            // The first pass waits five seconds after Start.
            System.Threading.Thread.Sleep(5000);
            // Starting at the threshold runs the first pass at once; afterwards 300 increments
            // plus the run tick give 301 two-second sleeps, about 602 seconds between passes.
            _count = 300;
            while (_inExc)
            {
                if (_count >= 300)
                {
                    try
                    {
                        GetMsg();
                        GetMsgPollingMsg();
                        UpdateMsgState();
                        UpdateLog();
                        // This step has no try of its own, so its exceptions land in the catch
                        // below.
                        InsertPddLogisticsAddress();
                    }
                    catch (Exception ex)
                    {

                        CommonUtil.Log.WriteLog("消息服务运行时出现异常，" + ex);
                    }
                    finally
                    {
                        // Reset in finally so a pass that throws still waits the full interval
                        // rather than retrying on the next loop.
                        _count = 0;
                    }


                }
                else
                {
                    _count++;
                }
                System.Threading.Thread.Sleep(2000);
            }
            System.Threading.Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// 触发回传日志
        /// </summary>
        private void OpereateUpdaLog()
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(2000);
            // Starting at the threshold runs the first upload about two seconds after Start; the
            // increment below is unconditional, so after a run the counter goes from 0 to 1 and
            // reaches 20 after 19 more ticks, about 20 seconds between uploads.
            _logCount = 20;
            while (_inExc)
            {
                if (_logCount >= 20)
                {
                    try
                    {
                        UpdateLog();
                    }
                    catch (Exception ex)
                    {
                        CommonUtil.Log.WriteLog("回传御城河日志失败，" + ex);
                    }
                    finally
                    {
                        _logCount = 0;
                    }
                }
                _logCount++;
                Application.DoEvents();
                System.Threading.Thread.Sleep(1000);
            }
            System.Threading.Thread.CurrentThread.Abort();
        }

        #region 内部方法
        /// <summary>
        ///  获取后触发事件 内部方法
        /// </summary>
        /// <param name="msgList"></param>
        private delegate void FireHaveGetMsgDel(IList<Sys_msg> msgList);
        #endregion
    }
}
