/*
 * Downloads orders from the PQD order API and saves each one through the detail DAO, working
 * either from a list of order codes or by paging through a time window. The code path requests and
 * saves each code in turn on the calling thread, then stores the codes that failed in user config.
 * The paging path, entered through GetOrderTotalResults and GetMessage, saves the page it holds
 * while the next page is fetched in the background. Each page's orders are split among up to five
 * background threads, limited by a semaphore, and the loop waits on one ManualResetEvent per
 * thread before going on. Shared counters, updated under a lock, feed the progress events, and
 * Stop clears the run flag and aborts the recorded threads. GetOrderTotalResults must be called
 * before any paging save, because it creates the semaphore the worker threads need.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using jalrero.PQDOrderPrint.DbEntity;
using jalrero.PQDOrderPrint.DbEntity.Enum;
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;
using jalrero.PQDOrderPrint.IDao;
using jalrero.PQDOrderPrint.IService;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using PQDSDK;

namespace jalrero.PQDOrderPrint.Service
{
    /// <summary>
    /// Serves one shop per run. Download and GetOrderTotalResults reset most of the fields below at
    /// their start, and the fields marked static are shared by every instance.
    /// </summary>
    public class DownloadOfPQDOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        //委托  获取进度
        public event DownloadDetailProgressChanged ProgressChanged;
        //委托  完成下载
        public event DownloadOrderEnded DownloadEnded;
        //委托 设置进度条长度
        public event InitProgressBar InitProgressBared;

        #region Fields
        
        /// <summary>
        /// Result of the last Download call, replaced on each call.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Set to false when GetOrderTotalResults starts and to true when GetMessage leaves its
        /// loop after an empty page.
        /// </summary>
        private bool _requestFinish = false;
        /// <summary>
        /// The shop and the cover flag are captured at the start of a run and read by every worker
        /// thread in SaveOrder, so both must be set before any thread starts.
        /// </summary>
        private Sys_shop _sysShop;
        private bool _isCover;
        /// <summary>
        /// Orders processed on the current page, failed ones included. GetMessage resets it for
        /// each page, and workers change it under _lockobj.
        /// </summary>
        private int _currentNum = 0;
        private static int _tatolCount;
        /// <summary>
        /// Failed saves on the current page. The success count is always derived as _currentNum -
        /// _falseNum.
        /// </summary>
        private int _falseNum;
        private bool _FirstIn = false;
        /// <summary>
        /// Caps how many SaveOrder threads save at the same time. It is created only in
        /// GetOrderTotalResults.
        /// </summary>
        private Semaphore semaphore;
        /// <summary>
        /// True while a run may continue. Stop sets it to false, and every worker checks it before
        /// each order.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Passed to ProgressChanged by the workers: the number of the page being saved and the
        /// order count of that page.
        /// </summary>
        private int _page;
        private int _pageSize;
        /// <summary>
        /// _lockobj guards the counters and the progress event, and _lockdowm serialises the
        /// by-code saves. Both are static, so the locks are shared across instances.
        /// </summary>
        private static readonly object _lockobj = new object();
        private static readonly object _lockdowm = new object();
        /// <summary>
        /// Every save thread started during a run, across all pages, keyed by ManagedThreadId, so
        /// that Stop can abort them. It is replaced with a new dictionary at the start of each run.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        private static Dictionary<string, string> _dicOrderCode;
        /// <summary>
        /// One ManualResetEvent per worker thread of the current page. GetMessage replaces the list
        /// for each page, so the wait covers only that page's threads.
        /// </summary>
        private List<EventWaitHandle> _waits;
        private IDownloadOfPQDDetailDao _downloadOfPQDDetailDao;
        #endregion

        public DownloadOfPQDOrderDetailService(IDownloadOfPQDDetailDao DownloadOfPQDOrderDetailDao)
        {
            // The DAO is kept for the worker threads and the by-code saves, and is also handed to
            // the base class through RegisterDao.
            _downloadOfPQDDetailDao = DownloadOfPQDOrderDetailDao;
            base.RegisterDao(_downloadOfPQDDetailDao);
        }

        /// <summary>
        /// Resets the run state, then dispatches on IsSearchByCode and CreateOrUpdate. The result
        /// is kept in _message and returned after DownloadEnded fires. The semaphore is not created
        /// here; the by-code path does not use it.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            _currentNum = 0;
            _falseNum = 0;
            _stopThread = true;
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // Captured before any save, because SaveOrder reads _sysShop and _isCover.
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }
                // Failed saves are subtracted only on the non-code path; the code path reports its
                // own failures through SuceesTotal.
                _message.TotalResults = _message.TotalResults - _falseNum;
            }
            // Both branches raise DownloadEnded with failCount 0, so listeners learn the outcome
            // only from message.IsOk.
            if (_message.IsOk)
            {
                //下载订单成功
                FireDownloadEnded(_message, 0);
            }
            else
            {
                //下载订单失败
                FireDownloadEnded(_message, 0);
            }
            return _message;
        }

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so the list is cut into groups of 64 that
        /// are waited on one after another. Example with 130 handles: i = 2, so indexes 0–63 go
        /// under key 0 and 64–127 under key 1, and the remaining two (128, 129) go under key 3.
        /// With fewer than 64 handles a single WaitAll is enough. The only caller passes at least
        /// one handle.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                //读写线程的倍数
                int i = waits.Count / 64;
                //在最后余的线程数
                int size = 0;

                for (int j = 0; j < i; j++)
                {
                    List<EventWaitHandle> h = new List<EventWaitHandle>();
                    int t = 0;
                    for (int k = j * 64; k < (j + 1) * 64; k++)
                    {
                        h.Add(waits[k]);
                        t++;
                    }
                    dic.Add(j, h);
                }
                // size is the remainder, Count % 64, and is zero when the count is an exact
                // multiple of 64.
                if (waits.Count % 64 > 0)
                {
                    size = waits.Count - i * 64;
                }
                if (size > 0)
                {
                    List<EventWaitHandle> h = new List<EventWaitHandle>();
                    int t = 0;
                    for (int k = 0; k < size; k++)
                    {
                        h.Add(waits[i * 64 + k]);
                        t++;
                    }
                    // The key only has to differ from the earlier keys, because every group in the
                    // dictionary is waited on regardless of its key.
                    dic.Add(i + 1, h);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> kc in dic)
                {
                    if (kc.Value.Count > 0)
                    {
                        // Returns only after each handle in each group has been set.
                        WaitHandle.WaitAll(kc.Value.ToArray());
                    }
                }
            }
            else
            {
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// Codes are separated by ';'. Example: "A;B;" is trimmed to "A;B" and gives two codes.
        /// Failed codes are joined with ';' in num, and num is written to user config even when it
        /// is empty, which replaces any earlier list.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string num = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int num2 = 0;
            int num3 = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Only leading and trailing semicolons are trimmed before this check, so "A;"
                    // takes the single-code branch.
                    if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                    {
                        string str3 = orderConditionEntity.OrderCodes.Trim(new char[] { ';' });
                        string[] strArray = str3.Split(new char[] { ';' });
                        message.TotalResults = strArray.Length;
                        for (int i = 0; i < strArray.Length; i++)
                        {
                            // Line breaks are removed from each code. An empty segment, such as
                            // the middle of "A;;B", is still counted and requested as a code.
                            bool flag = SaveOrderDetailByCode(strArray[i].Replace("\r\n", ""), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            if (flag)
                            {
                                num2++;
                            }
                            else
                            {
                                num3++;
                                num = num + strArray[i].Replace("\r\n", "") + ";";
                            }
                            // Reports page 0, the number of codes, the count processed so far and
                            // the number of successes.
                            FireProgressChanged(0, strArray.Length, i + 1, num2, "已下载" + (i + 1) + "个订单。");
                        }
                        message.SuceesTotal = num2;
                    }
                    else
                    {
                        message.TotalResults = 1L;
                        // The single code is trimmed of ';', CR, LF and spaces. On failure the
                        // original, untrimmed string is what gets stored.
                        bool flag2 = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        if (flag2)
                        {
                            message.SuceesTotal = 1L;
                        }
                        else
                        {
                            message.SuceesTotal = 0L;
                            num = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(0, 1, 1, (int)message.SuceesTotal, "已下载1个订单");
                    }
                    // IsOk is true even when some codes failed; only an exception makes it false,
                    // and the counts up to that point are not set on the message.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // Runs after the try/catch, so the stored list also holds the codes that failed
                // before an exception.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PQDFailCode", "PQDFaCode", num);
            }
            return message;
        }

        /// <summary>
        /// Returns true only when the response has Code "1" and at least one order, and only the
        /// first order in the list is saved. A null response, any other code, a null first order or
        /// an exception are logged and return false.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            Sys_shop shopById = ToolServer.ShopData.GetShopById(shopId);
            OrderGetRequest request = new OrderGetRequest();
            request.Order_sn = code;
            try
            {
                OrderGetResponse response = ToolServer.PQD.Order.OrderGet(request, shopId);
                if (response == null)
                {
                    Log.WriteLog("订单下载失败,订单编号:" + code);
                    return false;
                }
                if ((response.Code == "1") && ((response.OrderList != null) && (response.OrderList.Count > 0)))
                {
                    // Serialises the DAO writes of the by-code path. The lock object is static, so
                    // the lock also holds across instances.
                    lock (_lockdowm)
                    {
                        Order order = response.OrderList[0];
                        if (order == null)
                        {
                            Log.WriteLog("订单下载失败,订单编号:" + code);
                            return false;
                        }
                       //保存订单方法
                        _downloadOfPQDDetailDao.SaveOrderDetail(order, shopById, isCover);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(response.Msg))
                    {
                        Log.WriteLog("订单下载失败,订单编号:" + code + ",原因：" + response.Msg);
                    }
                    else
                    {
                        Log.WriteLog("订单下载失败,订单编号:" + code);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
            return true;
        }

        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            return new DownloadMessage();
        }

        /// <summary>
        /// Starts the save threads for one page, then blocks until each thread has set its event,
        /// so GetMessage reads the counters only after the whole page is done.
        /// </summary>
        private DownloadMessage SaveOrderDetaileByCreate1(OrderConditionEntity orderConditionEntity, IList<Order> orderCodeList)
        {
            DownloadMessage message = new DownloadMessage();         
            this.StartSave(orderCodeList, ref message);
            // With an empty list no thread was started and there is nothing to wait for.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            return message;
        }

        /// <summary>
        /// For more than 20 orders, the orders are dealt round-robin by index mod 5. Example: 23
        /// orders give lists of 5, 5, 5, 4 and 4, with indexes 0, 5, 10, 15 and 20 in the first.
        /// With 20 or fewer, one thread takes the original list. Each non-empty list gets a thread
        /// and a ManualResetEvent, and the event is added to _waits before the thread starts so the
        /// later wait includes it. A null or empty input sets TotalResults to 0.
        /// </summary>
        private void StartSave(IList<Order> orderList, ref DownloadMessage message)
        {
            message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {
                 IList<Order> _oneList = new List<Order>();

                IList<Order> _twoList = new List<Order>();

                IList<Order> _threeList = new List<Order>();

                IList<Order> _fourList = new List<Order>();

                IList<Order> _fiveList = new List<Order>();
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            _oneList.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            _twoList.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            _threeList.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            _fourList.Add(orderList[i]);
                        }
                        else
                        {
                            _fiveList.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    _oneList = orderList;
                }

                if (_oneList != null && _oneList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    // Background threads do not keep the process alive. The dictionary carries the
                    // event and the order list as the single start parameter.
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _oneList);
                    thr.Start(dic);

                    // ManagedThreadId values can be reused by later threads; an id already present
                    // is not added again.
                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _oneList.Count;
                }

                if (_twoList != null && _twoList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _twoList);
                    thr.Start(dic);

                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _twoList.Count;
                }
                if (_threeList != null && _threeList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _threeList);
                    thr.Start(dic);
                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _threeList.Count;
                }
                if (_fourList != null && _fourList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _fourList);
                    thr.Start(dic);
                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _fourList.Count;
                }
                if (_fiveList != null && _fiveList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _fiveList);
                    thr.Start(dic);
                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _fiveList.Count;
                }
            }
            else
            {
                message.TotalResults = 0;
            }
        }

        private void SaveOrderDetail(DownloadMessage message, OrderGetRequest request, int shopId, bool isCover)
        {
        }

        /// <summary>
        /// Same split, thread start and TotalResults accounting as the ref overload, but the
        /// message is passed without ref.
        /// </summary>
        private void StartSave(IList<Order> orderList, DownloadMessage message)
        {           
                        message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {
                IList<Order> _oneList = new List<Order>();

                IList<Order> _twoList = new List<Order>();

                IList<Order> _threeList = new List<Order>();

                IList<Order> _fourList = new List<Order>();

                IList<Order> _fiveList = new List<Order>();
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            _oneList.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            _twoList.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            _threeList.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            _fourList.Add(orderList[i]);
                        }
                        else
                        {
                            _fiveList.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    _oneList = orderList;
                }

                if (_oneList != null && _oneList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _oneList);
                    thr.Start(dic);

                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _oneList.Count;
                }

                if (_twoList != null && _twoList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _twoList);
                    thr.Start(dic);

                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _twoList.Count;
                }
                if (_threeList != null && _threeList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _threeList);
                    thr.Start(dic);
                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _threeList.Count;
                }
                if (_fourList != null && _fourList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _fourList);
                    thr.Start(dic);
                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _fourList.Count;
                }
                if (_fiveList != null && _fiveList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Order>> dic = new Dictionary<EventWaitHandle, IList<Order>>();
                    ManualResetEvent mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    Thread thr = new Thread(SaveOrder);
                    thr.IsBackground = true;
                    dic.Add(mre, _fiveList);
                    thr.Start(dic);
                    if (!_threadList.ContainsKey(thr.ManagedThreadId))
                    {
                        _threadList.Add(thr.ManagedThreadId, thr);
                    }
                    message.TotalResults = message.TotalResults + _fiveList.Count;
                }
            }
            else
            {
                message.TotalResults = 0;
            }
        }



        /// <summary>
        /// Worker body. It waits for a semaphore slot, then saves each order of its list. A failed
        /// save increments _falseNum, and each non-null order increments _currentNum. The progress
        /// event is raised inside the same lock so the counts it reports are consistent. The
        /// finally block releases the slot, sets the thread's event and ends the thread with Abort.
        /// </summary>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<Order>> _waitOrders = (Dictionary<EventWaitHandle, IList<Order>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<Order>> kv in _waitOrders)
            {
                var orderlist = kv.Value;

                try
                {
                    foreach (Order order in orderlist)
                    {
                        // A false value means Stop was called, and the thread aborts itself before
                        // saving the next order.
                        if (_stopThread == false)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            try
                            {
                                _downloadOfPQDDetailDao.SaveOrderDetail(order, _sysShop, _isCover);
                            }
                            catch (Exception saveEx)
                            {
                                Log.WriteLog("保存订单失败,原因：" + saveEx.ToString());
                                lock (_lockobj)
                                {
                                    _falseNum++;
                                }
                            }
                            // Counted whether or not the save failed. Example: 10 processed with 2
                            // failures report 10 downloaded and 8 successful.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                FireProgressChanged(_page, _pageSize, _currentNum, _currentNum - _falseNum, "已下载" + _currentNum + "个订单" );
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
                    //释放
                    semaphore.Release();
                    // Signalled after the slot is released; the page wait in
                    // SaveOrderDetaileByCreate1 depends on this signal.
                    kv.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }   
        }

        /// <summary>
        /// Aborts every thread recorded for the current download. The flag is cleared first, so
        /// the save threads started for later pages stop themselves.
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            try
            {
                // The keys are copied first, so the loop does not enumerate the live dictionary
                // while threads are aborted.
                List<int> keyList = new List<int>(_threadList.Keys);
                for (int i = 0; i < keyList.Count; i++)
                {
                    if (_threadList[keyList[i]].IsAlive || _threadList[keyList[i]] != null)
                    {
                        _threadList[keyList[i]].Abort();
                    }
                }
            }
            catch
            {
                // On an exception the flag stays false, so the remaining workers still stop at
                // their next order.
                _stopThread = false;
            }
        }

        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            return new DownloadMessage();
        }

        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Example: 1 core gives 4, which is raised to the minimum of 5; 4 cores give 10.
            int numProcs = Environment.ProcessorCount * 2 + 2;

            if (numProcs < 5)
            {
                numProcs = 5;
            }
            // A new semaphore with all slots free is created on each call, and the workers of this
            // run use it.
            semaphore = new Semaphore(numProcs, numProcs);
            this._requestFinish = false;
            _currentNum = 0;
            _falseNum = 0;
            _stopThread = true;
            _page = 1;
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;
            if (orderConditionEntity.IsSearchByCode)
            {
                return this.GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    return this.GetOrderTotalResultsByCreate(orderConditionEntity);
                }
                return this.GetOrderTotalResultsByUpdate(orderConditionEntity);
            }
        }

        /// <summary>
        /// Counts the codes with the same rule as SaveOrderDetailByCode. The message returned,
        /// however, is the one SaveOrderDetailByCode builds, which sets its own TotalResults.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                {
                    string str3 = orderConditionEntity.OrderCodes.Trim(new char[] { ';' });
                    string[] strArray = str3.Split(new char[] { ';' });
                    message.TotalResults = strArray.Length;
                }
                else
                {
                    message.TotalResults = 1L;
                }
            }
            message = this.SaveOrderDetailByCode(orderConditionEntity);
            return message;
        }


        /// <summary>
        /// Create path: requests orders between StartTime and EndTime with PageNum 200, then runs
        /// the paging loop. Any exception becomes IsOk false with TotalResults 0.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            OrderGetRequest request = new OrderGetRequest();
            try
            {
                var timer = ToolServer.Taobao.TaobaoTime;
                DateTime startime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                request.Starttime = startime;
                request.Endtime = endTime;
                request.PageNum = 200;
                GetMessage(message, request, orderConditionEntity);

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
        /// Wrapper for the background next-page fetch. An exception is logged with the page number
        /// and turns into a null response, so the caller sees a failure as null rather than as an
        /// exception from EndInvoke.
        /// </summary>
        private void ReturnResponse(OrderGetRequest request, out OrderGetResponse response,int shopId)
        {
            try
            {
                response = ToolServer.PQD.Order.OrderGet(request, shopId);
            }
            catch (Exception)
            {
                Log.WriteLog("拼趣多下载第" + request.Page + "页下载失败:" + DateTime.Now.ToString());
                response = null;
            }
        }

        /// <summary>
        /// Paging loop. Page 1 is fetched synchronously; on each pass the orders in hand are saved
        /// while the next page is fetched through BeginInvoke. The loop ends on a null response
        /// (IsOk false), on a non-"1" code or a null list (IsOk true), or on an empty page. Trace:
        /// pages of 200, 200 and 37 orders, then an empty page. The passes set _page to 1, 2 and 3
        /// and request.Page to 2, 3 and 4. Page 4 has 0 orders, so the loop ends with TotalResults
        /// 437.
        /// </summary>
        private void GetMessage(DownloadMessage message, OrderGetRequest request, OrderConditionEntity orderConditionEntity)
        {
            int i = 1;
            request.Page = 1;
            OrderGetResponse response = ToolServer.PQD.Order.OrderGet(request, orderConditionEntity.ShopId);
            do
            {
                _page = i;
                i = i + 1;
                if (response == null)
                {
                    Log.WriteLog("OrderGetResponse请求失败");
                    message.IsOk = false;
                    message.TotalResults = message.TotalResults;
                    message.ErrorMessage = "OrderGetResponse请求失败";
                    return;
                }
                if (response.OrderList != null && response.Code == "1")
                {
                    // Reset for each page so the progress events and the SuceesTotal increment
                    // cover only this page.
                    _currentNum = 0;
                    _falseNum = 0;
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults + DataConvert.ToInt(response.OrderList.Count);
                    if (response.OrderList.Count > 0)
                    {
                        _pageSize = DataConvert.ToInt(response.OrderList.Count);
                        // The progress bar is sized to this page's order count.
                        FireInitProgessBared(_pageSize);
                        StringBuilder sb = new StringBuilder();
                        Log.WriteLog(sb.ToString().Trim(new char[] { ';' }));
                        // A new list, so WaitAllThreadListClose waits only for this page's
                        // threads.
                        _waits = new List<EventWaitHandle>();
                        // Advanced before BeginInvoke, because the background fetch uses this same
                        // request object.
                        request.Page = i;
                        GetResponse getResponse = new GetResponse(ReturnResponse);
                        IAsyncResult asyncResult = getResponse.BeginInvoke(request, out response, orderConditionEntity.ShopId, null, null);

                        SaveOrderDetaileByCreate1(orderConditionEntity, response.OrderList);

                        // Blocks until the next page has been fetched; response then holds that
                        // page for the loop test and the next pass.
                        getResponse.EndInvoke(out response, asyncResult);

                        // Read after every thread of the page has signalled, so the counters are
                        // final for this page.
                        message.SuceesTotal = message.SuceesTotal + (_currentNum - _falseNum);                            
                    }
                }
                else
                {
                    // A non-"1" code or a null list is treated as the end of the data, not as an
                    // error.
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                    return;
                }

            } while (response == null || response.OrderList == null || DataConvert.ToInt(response.OrderList.Count) > 0);
            // Reached only when the loop ends on an empty page.
            _requestFinish = true;
        }


        /// <summary>
        /// Builds the same request as the create path and shares GetMessage; it is chosen when
        /// CreateOrUpdate is not Create.
        /// </summary>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            OrderGetRequest request = new OrderGetRequest();
            try
            {
                DateTime startime = orderConditionEntity.StartTime;
                DateTime endTime = orderConditionEntity.EndTime;
                request.Starttime = startime;
                request.Endtime = endTime;
                request.PageNum = 200;

                GetMessage(message, request, orderConditionEntity);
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
        /// Has the same signature as ReturnResponse so that it can run through BeginInvoke and
        /// EndInvoke; the out value is delivered by EndInvoke.
        /// </summary>
        private delegate void GetResponse(OrderGetRequest request, out OrderGetResponse response,int shopId);   
   

        /// <summary>
        /// Raised from the worker threads while they hold _lockobj, so handlers run on those
        /// threads and delay the other workers. On the by-code path it runs on the caller's thread.
        /// </summary>
        private void FireProgressChanged(int page, int pageSize, int downloadedCount,int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(page, pageSize, downloadedCount, sucCount, downloadProgressInfo);
            }
        }
        /// <summary>
        /// Raised only when a handler is attached; failCount is always 0 in the shown calls.
        /// </summary>
        private void FireDownloadEnded(DownloadMessage message, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(message, failCount);
            }
        }
        /// <summary>
        /// Raised once per non-empty page, before that page's threads start.
        /// </summary>
        private void FireInitProgessBared(int count)
        {
            if (InitProgressBared != null)
            {
                InitProgressBared(count);
            }
        }

        public string ToolCode
        {
            get;
            set;
        }
 

        /// <summary>
        /// Refresh time is cached per shop in user config. TimeSpan.Days is truncated to whole
        /// days: 1 day 23 hours gives 1 and no refresh, while 2 days gives a refresh. The time is
        /// stored only when the refresh succeeds, so a failed refresh is tried again on the next
        /// call, and the result is logged either way.
        /// </summary>
        private void RefreshToken(int shopId)
        {
            //使用按天做缓存
            string  time = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId),"");
            if (string.IsNullOrEmpty(time) || (ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(time)).Days > 1)
            {
               bool refresh= ToolServer.ShopData.RefreshTaobaoSession(shopId);
               if (refresh) ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
               Log.WriteLog("淘宝刷新接口："+refresh);
            }
           
            
        }

    }
}
