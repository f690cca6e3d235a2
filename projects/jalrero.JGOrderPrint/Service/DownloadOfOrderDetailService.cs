/*
 * Downloads orders for a shop from a remote order service through ToolServer.JG.Order.OrderGet and
 * writes them through the order-detail DAO, and can count matching orders beforehand. Download
 * picks one of three paths from the condition entity: a list of order numbers handled one by one
 * on the calling thread, or a creation-time or update-time range cut into windows and queried per
 * state. The window paths fetch pages of up to 200 orders and hand each page to StartSave, which
 * splits it across up to five background threads gated by a shared semaphore. Those threads share
 * _stopThread, _currentNum, _sysShop, _waits and the static _threadList with Download and Stop,
 * and Download blocks on every event in _waits before raising DownloadEnded. GetOrderTotalResults
 * repeats the same window and state queries but only adds up the totals the service reports.
 */
using ZALLEFEN.Parameter;
using ZALLEFEN.Response;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using jalrero.JGOrderPrint.IService;
using jalrero.JGOrderPrint.IDao;
using jalrero.JGOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Tool;
using ZALLEFEN.request;
using Renrafen.ToolBox.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Comm;
using Renrafen.ToolBox.DbEntity;
using Renrafen.TDCommon.Entity;
using jalrero.DbEntity;
using System.Windows.Forms;
using System.Threading;
using jalrero.JGOrderPrint.DbEntity.Enum;

namespace jalrero.JGOrderPrint.Service
{
	public class DownloadOfOrderDetailService
		: IDownloadOfOrderDetailService, Renrafen.ToolBox.Common.ICommonServiceBase, Renrafen.ToolBox.Common.IServiceBase
	{
		bool _requestFinish;
		Sys_shop _sysShop;
		/// <summary>
		/// Result of the current Download run; replaced at the start of each call and then by
		/// whichever path runs.
		/// </summary>
		jalrero.JGOrderPrint.DbEntity.ViewEntity.DownloadMessage _message = new jalrero.JGOrderPrint.DbEntity.ViewEntity.DownloadMessage();
        /// <summary>
        /// Number of orders the worker threads have saved in the current run; reset by Download and
        /// incremented only under _lockobj.
        /// </summary>
        private int _currentNum;
        /// <summary>
        /// Expected order count from the last GetOrderTotalResults call; it is reset to 0 there and
        /// stays 0 for order-number searches.
        /// </summary>
        private static int _tatolCount;
        private bool _FirstIn;
        /// <summary>
        /// Static, so every instance shares one lock around the _currentNum increment and the
        /// progress event it raises.
        /// </summary>
        static readonly object _lockobj = new object();
        /// <summary>
        /// Worker threads keyed by ManagedThreadId, so Stop can abort them; Download replaces the
        /// dictionary at the start of each run.
        /// </summary>
        static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        private bool _stopThread;
        /// <summary>
        /// Limits how many worker threads save at once; Download replaces this five-slot instance
        /// with one sized to the processor count.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// One unsignalled ManualResetEvent per worker thread; each is set when its thread finishes
        /// or is aborted, and Download waits on all of them.
        /// </summary>
        List<EventWaitHandle> _waits;
        Dictionary<long, long> _dicOrderCodeAndType = new Dictionary<long, long>();
        #region [ 声明 ]

		jalrero.JGOrderPrint.IDao.IDownLoadOrderDetailDao _downLoadOrderDetailDao;
        IDictionary<string, string> _dicItemIdAndPhoto;
        IOrdersPrintDao _ordersPrintDao;
		#endregion

		#region [ 构造 ]

		public DownloadOfOrderDetailService(IDownLoadOrderDetailDao downLoadOrderDetailDao,IOrdersPrintDao OrdersPrintDao)
		{
            // Filled with an empty dictionary so the field is never null.
            _dicItemIdAndPhoto = new Dictionary<string, string>();
			_downLoadOrderDetailDao = downLoadOrderDetailDao;
            _ordersPrintDao = OrdersPrintDao;
		}
		#endregion

		#region [ 方法 ]

		#region [ 获取网店 ] public IList<BeanWithImg> IDownloadOfOrderDetailService.GetShop()

		/// <summary>
		/// Returns the shop list from ToolServer for the given system id array, with an extra first
		/// entry whose Value is "0" and whose name means "all online shops", so selectors list it
		/// ahead of the real shops.
		/// </summary>
		public IList<BeanWithImg> GetShop()
		{
            var shopDetailList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 43 });
            shopDetailList.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
			return shopDetailList;
		}

		#endregion
      
		#region [ Shop Detail ] public Sys_shop GetShop( int shopId) 

		public Sys_shop GetShop( int shopId) 
		{
			// Looked up fresh from ToolServer on each call; the download paths call this once per
			// request or page.
			return ToolServer.ShopData.GetShopById( shopId);
		}

		#endregion
        
		/// <summary>
		/// Runs one download and returns its result message. Order-number searches finish on the
		/// calling thread; the time-range paths return only after every worker thread they started
		/// has signalled its event. DownloadEnded reports TotalResults as the success count when
		/// IsOk is true, otherwise 0 and 0.
		/// </summary>
		public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
		{
            // For example 4 logical processors give 4 * 2 + 2 = 10 threads that may save at the
            // same time.
            int threadCount = Environment.ProcessorCount * 2+2;
            // A new semaphore per run; threads still running from an earlier run keep a reference
            // to the old instance and release into that one.
            semaphore = new Semaphore(threadCount, threadCount);
            this._currentNum = 0;
            // Save threads keep running while this is true; Stop sets it to false.
            this._stopThread = true;
            this._message = new DownloadMessage();
            // Fresh collections so this run waits on, and Stop aborts, only the threads this run
            // starts.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            // Worker threads save every order against this shop, not against the shop id passed to
            // each query.
            this._sysShop = shop;
            if (orderConditionEntity.IsSearchByCode)
			{
				this._message = SaveOrderDetailByCode(orderConditionEntity);
			}
			else
			{
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
				{
					this._message = SaveOrderDetailByCreate(orderConditionEntity);
                    
				}
				else
				{
					this._message = SaveOrderDetailByUpdate(orderConditionEntity);
				}
                // Only the time-range paths start threads, and WaitHandle.WaitAll throws
                // ArgumentException on an empty array, so the wait is skipped when nothing was
                // started.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
			}
			if (_message.IsOk)
			{

                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
			}
			else
			{ FireDownloadEnded(0, 0); }
			return _message;
		}

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in batches
        /// of 64. For 150 handles: 150 / 64 = 2 full batches (indices 0–63 under key 0, 64–127
        /// under key 1), then 150 - 128 = 22 remaining handles (128–149) stored under key 3. Keys
        /// only need to be distinct, and every batch is waited on, so returning means all handles
        /// are set.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> item = new Dictionary<int, List<EventWaitHandle>>();
            // Fewer than 64 handles give 0 here and go to the single WaitAll below; exactly 64
            // gives one full batch and no remainder.
            if (waits.Count / 64 > 0)
            {
                int waitCountCount = waits.Count / 64;
                int lastCount = 0;

                for (int i = 0; i < waitCountCount; i++)
                {
                    List<EventWaitHandle> cc = new List<EventWaitHandle>();
                    int m = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        cc.Add(waits[j]);
                        m++;
                    }
                    item.Add(i, cc);
                }
                // A count that is an exact multiple of 64 leaves lastCount at 0 and adds no
                // remainder batch.
                if (waits.Count % 64 > 0)
                {
                    lastCount = waits.Count - waitCountCount * 64;
                }
                if (lastCount > 0)
                {
                    List<EventWaitHandle> cc = new List<EventWaitHandle>();
                    int m = 0;
                    for (int j = 0; j < lastCount; j++)
                    {
                        cc.Add(waits[waitCountCount * 64 + j]);
                        m++;
                    }
                    item.Add(waitCountCount + 1, cc);
                }

                foreach (var v in item)
                {
                    if (v.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(v.Value.ToArray());
                    }
                }
            }
            else
            {
                WaitHandle.WaitAll(waits.ToArray());
            }
        }


		#region [ 按单号查询 ]

		/// <summary>
		/// Saves each order number from the ';'-separated OrderCodes, counting successes in
		/// TotalResults and collecting failed numbers. Empty or null OrderCodes returns a message
		/// with IsOk false and no config write.
		/// </summary>
		DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
		{
            string notFoundCodes = string.Empty;
			DownloadMessage tempMessage = new DownloadMessage();
            int successNum = 0;
            int failNum = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
			{
                try
                {
                    // "A;B;" trims to "A;B", which still contains ';', so it takes the
                    // multi-number path and splits into "A" and "B"; "A;" trims to "A" and goes to
                    // the single-number path.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(';') >= 0)
                    {

                        string orderCodes = orderConditionEntity.OrderCodes.Trim(';');
                        //多个单号查询
                        string[] strs = orderCodes.Split(';');
                        for (int i = 0; i < strs.Length; i++)
                        {
                            bool issuccess = SaveOrderDetailByCode(strs[i].Replace("\r\n", ""), orderConditionEntity.ShopId, true);
                            if (issuccess)
                            {
                                successNum = successNum + 1;
                            }
                            else
                            {
                                failNum = failNum + 1;
                                // Failed numbers are kept as a ';'-terminated list, for example
                                // "B;C;".
                                notFoundCodes = notFoundCodes + strs[i].Replace("\r\n", "") + ";";
                            }
                            // Progress reports the number of codes attempted so far and the number
                            // that succeeded.
                            FireProgressChanged(i + 1, successNum, "已下载" + (i + 1) + "个订单。");
                        }
                        tempMessage.TotalResults = successNum;

                    }
                    else
                    {
                        // The single-number path removes line breaks and surrounding ';' before
                        // sending the number.
                        bool issccess = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim(';'), orderConditionEntity.ShopId, true);
                        if (issccess)
                        {
                            tempMessage.TotalResults = 1;
                        }
                        else
                        {
                            tempMessage.TotalResults = 0;
                            // The raw input is stored here, with any line breaks and ';' still
                            // present.
                            notFoundCodes = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, (int)tempMessage.TotalResults, "已下载1个订单");
                    }
                    tempMessage.IsOk = true;
                }
                catch (Exception ex)
                {
                    tempMessage.IsOk = false;
                    tempMessage.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // The failed numbers are written to a user config entry after every non-empty
                // request, so a run where every number succeeds stores an empty list.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SuningFailCode", "SuningCode", notFoundCodes);
            }
			return tempMessage;
		}

		/// <summary>
		/// Queries the service by one order number and saves each returned order. It returns false
		/// only when an exception is thrown, including one raised by a response without Data or a
		/// failing save. A null response or an empty list still returns true.
		/// </summary>
		bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
		{
            OrderListRequest req = new OrderListRequest();
			var shop = this.GetShop(shopId);

            req.Sn = code;
			
			try
			{
                OrderListResponse rsp = ToolServer.JG.Order.OrderGet(req, shopId);
                if (rsp != null)
                {
                    var orderList = rsp.Data.OrderList;
                    foreach (var item in orderList)
                    {
                        _downLoadOrderDetailDao.SaveOrder(shop, item);
                    }
                }
			}
			catch (global::System.Exception ex)
			{
                Log.WriteLog(ex.Message);
				return false;
			}
			return true;
		}



        #endregion
		#region [ 按创建时间查询 ]

		/// <summary>
		/// Downloads orders by creation time. The start is clamped to midnight three months before
		/// the server reference time, and the range is walked in windows of at most about 30 days,
		/// each queried once per requested state through SaveOrderDetail.
		/// </summary>
		DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
		{
			DownloadMessage tempMessage = new DownloadMessage();
          Sys_shop shop=  ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
			
            OrderListRequest req = new OrderListRequest();
			req.Page = 1;
            
			try
			{
				//下载时间
				DateTime taobaoTime =ToolServer.Taobao.TaobaoTime;
				DateTime startTime = orderConditionEntity.StartTime;
				DateTime endTime = orderConditionEntity.EndTime;
				DateTime endDate = endTime;

				//下载3个月内的订单
				if (startTime < taobaoTime.AddMonths(-3))
				{
					// For example, with a reference date of 15 June, a start before 15 March
					// becomes 15 March 00:00:00.
					startTime = Convert.ToDateTime(taobaoTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
				}
				while (startTime < endTime)
				{
					TimeSpan have = endTime - startTime;
					// Start 1 Jan 00:00 and end 15 Mar: more than 30 days remain, so the window
					// ends 30 Jan 23:59:59 (start + 29 days, end of day); the next window starts
					// at that time and the last one ends at the requested end.
					if (have.TotalDays > 30)
					{
						endDate = Convert.ToDateTime(startTime.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
					}
					else
					{
						endDate = endTime;
					}

					req.Starttime = startTime;
					req.Endtime = endDate;
					if (!string.IsNullOrEmpty(orderConditionEntity.State))
					{
						// "1;2;" trims to "1;2" and is queried once per state; a single state such
						// as "1;" is sent as "1". After a failure the state loop stops, but this
						// window loop has no IsOk check and moves on to the next window.
						if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
						{
							string sta = orderConditionEntity.State.Trim(';');
							string[] states = sta.Split(';');
							for (int y = 0; y < states.Length; y++)
							{
								req.State = states[y];
								SaveOrderDetail(tempMessage, req, orderConditionEntity.ShopId,true);
								if (!tempMessage.IsOk)
								{
									break;
								}
							}
						}
						else
						{
							req.State = orderConditionEntity.State.TrimEnd(';');
							SaveOrderDetail(tempMessage, req, orderConditionEntity.ShopId,true);
						}
					}
					else
					{
						SaveOrderDetail(tempMessage, req, orderConditionEntity.ShopId,true);
					}
					// The next window starts at this window's end, so each boundary second falls
					// inside two adjacent windows.
					startTime = endDate;
				
				}
			}
			catch (Exception ex)
			{
				tempMessage.IsOk = false;
				tempMessage.ErrorMessage = ex.Message;
				tempMessage.TotalResults = 0;
				Log.WriteLog(ex.Message);
			}
			return tempMessage;
		}


		/// <summary>
		/// Reads the total for one window and state, then fetches every page of 200 and hands each
		/// page to StartSave. It returns at once when Stop has been called. The first request only
		/// supplies TotalNum; its list is not saved, and page 1 is requested again inside the loop.
		/// </summary>
		void SaveOrderDetail(DownloadMessage message, OrderListRequest request, int shopId,bool isCover)
		{
			string notFoundCodes = string.Empty;
			if (!_stopThread)
			{
				return;
			}
			request.Page = 1;
			request.Size = 200;
			var shop = this.GetShop(shopId);
            OrderListResponse res = ToolServer.JG.Order.OrderGet(request, shopId);
            IList<Order> orderList = null;
            if (res != null && res.Data != null)
            {
                orderList = res.Data.OrderList;
            }
            // If the first response or its list is null, the message is left as it was, so a fresh
            // message keeps IsOk false.
            if (orderList != null)
			{
				message.IsOk = true;
                int totalCount = 0;
                totalCount = DataConvert.ToInt(res.Data.TotalNum);
				// For example TotalNum 450 gives ceil(450 / 200) = 3 pages.
				long pageCount = DataConvert.ToLong(Math.Ceiling(totalCount * 1.0 / request.Size));
                // Checking _stopThread here stops paging after Stop without waiting for the
                // remaining pages.
                for (int i = 1; i <= pageCount && _stopThread; i++)
                {
                    int notFoundNum = 0;
                    request.Page = i;
                    res = ToolServer.JG.Order.OrderGet(request,shopId);
                    if (res == null)
                    {
                        Log.WriteLog("OrderQueryResponse请求失败");
                        message.IsOk = false;
                        // A failed page resets TotalResults to 0, dropping counts added by earlier
                        // pages and windows on this message.
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderQueryResponse请求失败";
                        return;
                    }
                    orderList = res.Data.OrderList;
                    if (orderList != null)
                    {
                       // StartSave only starts threads and returns, so the count added below is
                       // orders handed to workers, not orders already saved.
                       StartSave(orderList);
                        message.TotalResults += (DataConvert.ToInt(orderList.Count) - notFoundNum);
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "VDFailCode", "VDCode", notFoundCodes);
                    }
                    else
                    {
                        Log.WriteLog("获取订单列表第" + i + "页出错");
                    }
                }
			}
		}
        /// <summary>
        /// Splits one page round-robin into up to five lists and starts one background SaveOrder
        /// thread per non-empty list. With 12 orders, list 1 gets indices 0, 5, 10, list 2 gets 1,
        /// 6, 11, list 3 gets 2, 7, list 4 gets 3, 8, and list 5 gets 4, 9. Five or fewer orders
        /// all go to a single thread.
        /// </summary>
        private void StartSave(IList<Order> orderList)
        {
            if (orderList != null && orderList.Count > 0)
            {
                IList<Order> orderList1 = new List<Order>();
                IList<Order> orderList2 = new List<Order>();
                IList<Order> orderList3 = new List<Order>();
                IList<Order> orderList4 = new List<Order>();
                IList<Order> orderList5 = new List<Order>();
                if (orderList.Count > 5)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            orderList1.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            orderList2.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            orderList3.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            orderList4.Add(orderList[i]);
                        }
                        else
                        {
                            orderList5.Add(orderList[i]);
                        }
                    }
                }
                else
                { orderList1 = orderList; }
                if (orderList1 != null && orderList1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    // The event is added to _waits before the thread starts, so a Download wait
                    // that begins later always includes it.
                    ManualResetEvent event1 = new ManualResetEvent(false);
                    _waits.Add(event1);
                    //有一个线程保存
                    Thread thread1 = new Thread(SaveOrder);
                    // Background threads do not keep the process alive on exit.
                    thread1.IsBackground = true;
                    dic.Add(event1, orderList1);
                    // The thread receives a one-entry dictionary pairing its event with its list;
                    // SaveOrder casts the argument back to that type.
                    thread1.Start(dic);
                    // Managed thread ids can be reused once a thread has ended, so the check keeps
                    // Add from throwing on a duplicate key.
                    if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                    {
                        _threadList.Add(thread1.ManagedThreadId, thread1);
                    }
                }
                if (orderList2 != null && orderList2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent event2 = new ManualResetEvent(false);
                    _waits.Add(event2);
                    //有一个线程保存
                    Thread thread1 = new Thread(SaveOrder);
                    thread1.IsBackground = true;
                    dic.Add(event2, orderList2);
                    thread1.Start(dic);
                    if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                    {
                        _threadList.Add(thread1.ManagedThreadId, thread1);
                    }
                }
                if (orderList3 != null && orderList3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent event3 = new ManualResetEvent(false);
                    _waits.Add(event3);
                    //有一个线程保存
                    Thread thread1 = new Thread(SaveOrder);
                    thread1.IsBackground = true;
                    dic.Add(event3, orderList3);
                    thread1.Start(dic);
                    if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                    {
                        _threadList.Add(thread1.ManagedThreadId, thread1);
                    }
                }
                if (orderList4 != null && orderList4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent event4 = new ManualResetEvent(false);
                    _waits.Add(event4);
                    //有一个线程保存
                    Thread thread1 = new Thread(SaveOrder);
                    thread1.IsBackground = true;
                    dic.Add(event4, orderList4);
                    thread1.Start(dic);
                    if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                    {
                        _threadList.Add(thread1.ManagedThreadId, thread1);
                    }
                }
                if (orderList5 != null && orderList5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent event5 = new ManualResetEvent(false);
                    _waits.Add(event5);
                    //有一个线程保存
                    Thread thread1 = new Thread(SaveOrder);
                    thread1.IsBackground = true;
                    dic.Add(event5, orderList5);
                    thread1.Start(dic);
                    if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                    {
                        _threadList.Add(thread1.ManagedThreadId, thread1);
                    }
                }
            }



        }
        //保存买家订单列表
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Blocks until a semaphore slot is free, which limits how many threads write
                // orders at once.
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<Order>> dic = (Dictionary<EventWaitHandle, IList<Order>>)dicEwhorder;
            IList<Order> orderList;
            foreach (KeyValuePair<EventWaitHandle, IList<Order>> item in dic)
            {
                orderList = item.Value;
                try
                {
                    foreach (var order in orderList)//对每个订单处理
                    {
                        // Stop clears this flag; the thread then aborts itself, and the outer
                        // catch and finally still run, releasing the slot and setting the event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            try
                            {
                                _downLoadOrderDetailDao.SaveOrder(_sysShop, order);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                                // A failed save is logged and skipped, and it is not counted in
                                // _currentNum.
                                continue;
                            }
                            // The increment and the progress event run under the shared lock, so
                            // concurrent threads report counts in order. Handlers run on this
                            // worker thread.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                FireProgressChanged(this._currentNum, this._currentNum, "已下载" + this._currentNum + "个订单");
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Runs on normal completion, on exceptions and on abort, so the slot is freed
                    // and Download's wait is never left hanging on this event.
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }

        }
        /// <summary>
        /// 停止下载订单
        /// </summary>
        public void Stop()
        {
            this._stopThread = false;
            try
            {
                List<int> keyList =new List<int>(_threadList.Keys);
                for (int i = 0; i < keyList.Count;i++ )
                {
                    if (_threadList[keyList[i]].IsAlive || _threadList[keyList[i]] != null)
                    {
                        _threadList[keyList[i]].Abort();
                    }
                }
            }
            catch
            {
                this._stopThread = false;
            }
        }

		#endregion

		#region [ 按修改时间查询 ]

		/// <summary>
		/// Downloads orders by update time in windows of at most one day, with no three-month
		/// clamp. Unlike the creation-time path, it leaves the window loop on the first failure,
		/// and after each finished window it stores that window's end time in user config under the
		/// shop id.
		/// </summary>
		DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
		{
			DownloadMessage tempMessage = new DownloadMessage();
            ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            OrderListRequest req = new OrderListRequest();
			try
			{
				DateTime tempStartTime = orderConditionEntity.StartTime;//开始时间
				DateTime tempEndTime = orderConditionEntity.EndTime;//结束时间
				DateTime endDate = tempEndTime;
				string tempStartStr = "";
				while (tempStartTime < tempEndTime)
				{
					// Start 1 Jan 08:00 and end 3 Jan 20:00 give the windows 1 Jan 08:00–2 Jan
					// 08:00, 2 Jan 08:00–3 Jan 08:00, and 3 Jan 08:00–20:00.
					if ((tempEndTime - tempStartTime).TotalMinutes > 1440)
					{
						endDate = tempStartTime.AddDays(1);//间隔时间不能相差24小时
					}
					else
					{
						endDate = tempEndTime;
					}

					req.Starttime = tempStartTime;
					req.Endtime = endDate;

					if (!string.IsNullOrEmpty(orderConditionEntity.State))
					{
						if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
						{
							string sta = orderConditionEntity.State.Trim(';');
							string[] states = sta.Split(';');
							for (int n = 0; n < states.Length; n++)
							{
								req.State = states[n];
                                SaveOrderDetail(tempMessage, req, orderConditionEntity.ShopId, true);
								if (!tempMessage.IsOk)
								{
									break;
								}
							}
						}
						else
						{
							req.State = orderConditionEntity.State.TrimEnd(';');
							SaveOrderDetail(tempMessage, req, orderConditionEntity.ShopId, true);
						}
					}
					else
					{
						SaveOrderDetail(tempMessage, req, orderConditionEntity.ShopId,true);
					}
					if (!tempMessage.IsOk)
					{ break; }
					
					// Written once the window's pages have been handed to worker threads, which
					// may not have finished saving when this runs.
					ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime",DataConvert.ToString(orderConditionEntity.ShopId), endDate.ToString("yyyy-MM-dd HH:mm:ss"));
					tempStartTime = endDate;
                    
				}
			}
			catch (Exception ex)
			{
				tempMessage.IsOk = false;
				tempMessage.ErrorMessage = ex.Message;
				tempMessage.TotalResults = 0;
				Log.WriteLog(ex.Message);
			}
			return tempMessage;
		}
		#endregion


		#endregion

		#region [ 获得订单总数 ] 
		/// <summary>
		/// Counts the orders a download with the same conditions would request, using the same mode
		/// selection as Download, and keeps the count in the static _tatolCount for the time-range
		/// modes.
		/// </summary>
		public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
		{
            _tatolCount = 0;
			if (orderConditionEntity.IsSearchByCode)
			{
				return GetOrderTotalResultsByCode(orderConditionEntity);
			}
			else
			{
				if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
				{
					var tempMessage = GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(tempMessage.TotalResults);
                    return tempMessage;
				}
				else
				{
					var tempMessage = GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(tempMessage.TotalResults);
                    return tempMessage;
				}

			}
		}

		/// <summary>
		/// Counts entries after trimming outer ';' and splitting, so "A;;B" gives 3 because empty
		/// entries are kept. One code gives 1, and empty input gives 0 with IsOk true.
		/// </summary>
		DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
		{
			DownloadMessage tempMessage = new DownloadMessage();
			tempMessage.IsOk = true;
			if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
			{
				if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(';') >= 0)
				{

					string sncodes = orderConditionEntity.OrderCodes.Trim(';');
					string[] snss = sncodes.Split(';');
					tempMessage.TotalResults = snss.Length;
				}
				else
				{
					tempMessage.TotalResults = 1;
				}
			}
			return tempMessage;
		}

		/// <summary>
		/// Walks the same clamped 30-day windows and states as SaveOrderDetailByCreate, but only
		/// adds each query's TotalNum through GetMessage. It does not check _stopThread, and like
		/// the download path the window loop continues after a failed state query.
		/// </summary>
		DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
		{
			DownloadMessage message = new DownloadMessage();
			OrderListRequest req = new OrderListRequest();
			req.Page = 1;
            req.Size = 200;
			try
			{
				DateTime taobaoTime = ToolServer.Taobao.TaobaoTime;	//下载时间
				DateTime startTime = orderConditionEntity.StartTime;//下载起始时间
				DateTime endTime = orderConditionEntity.EndTime;//下载结束时间
				DateTime endDate = endTime;//3个月内的
				if (startTime < taobaoTime.AddMonths(-3))
				{
					startTime = Convert.ToDateTime(taobaoTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
				}
				while (startTime < endTime)//比较下载起始时间，比较下载结束时间；下载起始时间小于下载结束时间
				{
					TimeSpan have = endTime - startTime;
					if (have.TotalDays > 30)
					{
						endDate = Convert.ToDateTime(startTime.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
					}
					else
					{
						endDate = endTime;
					}

					req.Starttime = startTime;
					req.Endtime = endDate;

					if (!string.IsNullOrEmpty(orderConditionEntity.State))
					{
						if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
						{
							string sta = orderConditionEntity.State.Trim(';');
							string[] states = sta.Split(';');

							foreach (var item in states)
							{
								req.State = item;
								GetMessage(message, req, orderConditionEntity.ShopId);
								if (!message.IsOk)
								{
									break;
								}
							}
						}
						else
						{
							req.State = orderConditionEntity.State.TrimEnd(';');
							GetMessage(message, req, orderConditionEntity.ShopId);
						}
					}
					else
					{
						GetMessage(message, req, orderConditionEntity.ShopId);
					}
					startTime = endDate;
				}
			}
			catch (Exception ex)
			{
				message.IsOk = false;
				message.ErrorMessage = ex.Message;
				message.TotalResults = 0;
				Log.WriteLog(ex.Message);
			}
			return message;
		}

		/// <summary>
		/// Adds the reported TotalNum for one window and state to the running total. A null
		/// response marks failure but keeps the total gathered so far; a response without Data
		/// throws, and the caller's catch then zeroes the total.
		/// </summary>
		void GetMessage(DownloadMessage message, OrderListRequest request, int shopId)
		{
            OrderListResponse response = ToolServer.JG.Order.OrderGet(request, shopId);
			if (response == null)
			{
				Log.WriteLog("OrderGetRequest请求失败");
				message.IsOk = false;
				message.TotalResults = message.TotalResults;
				message.ErrorMessage = "OrderGetRequest请求失败";
				return;
			}
			message.IsOk = true;
			
			message.TotalResults += DataConvert.ToLong(response.Data.TotalNum);
		}
        /// <summary>
        /// Same behaviour as GetMessage; used by the update-time count.
        /// </summary>
        void GetUpdateMessage(DownloadMessage message, OrderListRequest request, int shopId)
        {
            OrderListResponse response = ToolServer.JG.Order.OrderGet(request, shopId);
            if (response == null)
            {
                Log.WriteLog("OrderGetRequest请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderGetRequest请求失败";
                return;
            }
            message.IsOk = true;

            message.TotalResults += DataConvert.ToLong(response.Data.TotalNum);
        }
		/// <summary>
		/// Counts using the same one-day windows as SaveOrderDetailByUpdate and stops at the first
		/// failed query, but writes no config value.
		/// </summary>
		DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
		{
			DownloadMessage message = new DownloadMessage();
			OrderListRequest req = new OrderListRequest();
			req.Page = 1;
            req.Size = 200;
			try
			{
				DateTime tempStartTime = orderConditionEntity.StartTime;//开始时间
				DateTime tempEndTime = orderConditionEntity.EndTime;//结束时间
				DateTime endDate = tempEndTime;
				while (tempStartTime < tempEndTime)
				{
					if ((tempEndTime - tempStartTime).TotalMinutes > 1440)
					{
						endDate = tempStartTime.AddDays(1);//间隔时间不能相差24小时
					}
					else
					{
						endDate = tempEndTime;
					}

					req.Starttime = tempStartTime;
					req.Endtime = endDate;

					if (!string.IsNullOrEmpty(orderConditionEntity.State))
					{
						if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
						{
							string sta = orderConditionEntity.State.Trim(';');
							string[] states = sta.Split(';');

							foreach (var item in states)
							{
								req.State = item;
								GetUpdateMessage(message, req, orderConditionEntity.ShopId);
								if (!message.IsOk)
								{
									break;
								}
							}
						}
						else
						{
							req.State = orderConditionEntity.State.TrimEnd(';');
							GetUpdateMessage(message, req, orderConditionEntity.ShopId);
						}
					}
					else
					{
						GetUpdateMessage(message, req, orderConditionEntity.ShopId);
					}
					if (!message.IsOk)
					{ break; }
					tempStartTime = endDate;
				}

			}
			catch (Exception ex)
			{
				message.IsOk = false;
				message.ErrorMessage = ex.Message;
				message.TotalResults = 0;
				Log.WriteLog(ex.Message);
			}
			return message;
		}

		#endregion
        #region [ 根据订单类型获取订单类型名称 ] private string GetOrderTypeName(int orderType)

        /// <summary>
        /// Maps 22, 23 and 25 to descriptions of which storage and delivery services are used; any
        /// other value, including 0, gets the default description.
        /// </summary>
        private string GetOrderTypeName(int orderType)
		{
			switch (orderType)
			{
				case 22:
					return "仓储和配送都不用京东";
				case 23:
					return "仓储不用，配送用，京东代开发票，需要送货到分拣中心";
				case 25:
					return "仓储不用，配送用，自己开发票，需要送货到分拣中心";
				default:
					return "仓储和配送都用京东";
			}
		}

		#endregion

		#region [ 根据优惠方式获取优惠方式名称 ] private string GetCouponType(int couponType)

		/// <summary>
		/// Codes 31, 32, 33 and 40 and any unlisted code give an empty string, so callers cannot
		/// tell a blank-named code from an unknown one.
		/// </summary>
		private string GetCouponType(int couponType)
		{
			switch (couponType)
			{
				case 20:
					return "套装优惠";
				case 28:
					return "闪团优惠";
				case 29:
					return "团购优惠";
				case 30:
					return "单品促销优惠";
				case 31:
				case 32:
				case 33:
				case 40:
					return "";
				case 34:
					return "手机红包";
				case 35:
					return "满返满送(返现)";

				case 39:
					return "京豆优惠";
				case 41:
					return "京东券优惠";
				case 52:
					return "礼品卡优惠";
				case 100:
					return "店铺优惠";
				default:
					return "";
			}
		}

		#endregion

		#region [ 根据送货时间获取送货时间 ] private string GetSendGoodsTime(string delverType)

		/// <summary>
		/// "1", "2" and "3" map to weekdays only, weekends and holidays only, and any day; any
		/// other value, including null, is returned unchanged.
		/// </summary>
		private string GetSendGoodsTime(string delverType)
		{
			switch (delverType)
			{
				case "1":
					return "只工作日送货(双休日、假日不用送)";
				case "2":
					return "只双休日、假日送货(工作日不用送)";
				case "3":
					return "工作日、双休日与假日均可送货";
				default:
					return delverType;
			}
		}

		#endregion

    



        #region IDownloadOfOrderDetailService 成员

        /// <summary>
        /// Forwards to FireDownloadEnded so a handler with this signature can pass the event on.
        /// </summary>
        private void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            this.FireDownloadEnded(successCount, failCount);
        }

        private void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            this.FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        #endregion

        #region [ 事件 ]
        public event jalrero.JGOrderPrint.IService.DownloadProgressChanged ProgressChanged;

        public event jalrero.JGOrderPrint.IService.DownloadEnded DownloadEnded;

        /// <summary>
        /// Raised from the calling thread, which during a time-range download is a SaveOrder worker
        /// thread, so UI handlers must marshal to the UI thread themselves.
        /// </summary>
        private void FireProgressChanged(int downloadedCount,int sucCount ,string downloadProgressInfo)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// Raised on the thread that called Download once the run is complete.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (this.DownloadEnded != null)
            {
                this.DownloadEnded(successCount, failCount);
            }
        }
        #endregion


        #region ICommonServiceBase 成员


        public string ToolCode { get; set; }

        #endregion
    }
}
