/*
 * Downloads a shop's orders from the remote order service reached through
 * ToolServer.FCC.Order.OrderGet and saves each one through the order-detail DAO, reporting
 * progress and completion through two events. Download resets the shared per-run state and then
 * picks one of three paths: a list of order codes fetched one by one on the calling thread, or a
 * create-time or update-time range cut into windows and queried per window and per requested
 * state. On the time paths each fetched page goes to StartSave, which splits it over up to five
 * background threads gated by a semaphore. Each thread signals its own ManualResetEvent, and
 * Download blocks on all of them, in groups of 64, before raising DownloadEnded.
 * GetOrderTotalResults applies the same window rules but only adds up the reported totals, and
 * Stop clears the continue flag and aborts the recorded threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using jalrero.SoldaFen.DbEntity.Enum;
using jalrero.SoldaFen.DbEntity.ViewEntity;
using jalrero.SoldaFen.IService;
using jalrero.SoldaFen.IDao;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;
using FCCSDK;
using Renrafen.ToolBox.Tool;

namespace jalrero.SoldaFen.Service
{
    /// <summary>
    /// One instance carries the state of one download at a time: Download rewrites most fields at
    /// its start, and the save threads read _sysShop, _stopThread, _currentNum and semaphore while
    /// it waits for them.
    /// </summary>
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        #region 变量
        /// <summary>
        /// Result of the latest Download; a new object replaces it at the start of every call and
        /// again with the path's own result.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();

        /// <summary>
        /// Static, so every instance shares it; it serializes the _currentNum increment and the
        /// progress event raised from concurrent save threads.
        /// </summary>
        private static readonly object _lockobj = new object();

        private bool _requestFinish = false;
        /// <summary>
        /// Shop used by every save thread; Download sets it before any thread starts, so the
        /// threads never look the shop up themselves.
        /// </summary>
        private Sys_shop _sysShop;
        /// <summary>
        /// Running count of orders saved by all threads of one Download; reset to 0 at the start of
        /// each Download and only incremented under _lockobj.
        /// </summary>
        private int _currentNum;

        /// <summary>
        /// Static total set by GetOrderTotalResults from the create and update count paths; the
        /// code path leaves it at 0.
        /// </summary>
        private static int _tatolCount;
        private bool _FirstIn = false;
        /// <summary>
        /// Starts with 5 slots, but Download replaces it before any save thread can take a slot, so
        /// the count in effect is the one computed there.
        /// </summary>
        Semaphore semaphore = new Semaphore(5, 5);//同时可以访问的资源计数量
        /// <summary>
        /// Static map from ManagedThreadId to save thread; Stop walks it to abort the threads, and
        /// Download replaces it on each call.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();//线程池
        /// <summary>
        /// True means work may go on: Download sets it true, Stop sets it false, and both the page
        /// loop in SaveOrderDetail and each order in SaveOrder check it.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// One unsignaled ManualResetEvent per save thread; it stays null until the first Download,
        /// so StartSave depends on Download having run first.
        /// </summary>
        private List<EventWaitHandle> _waits = null;

        private Dictionary<long, long> _dicOrderCodeAndType = new Dictionary<long, long>();
        /// <summary>
        /// Persists one order together with its shop; called from the code path on the caller's
        /// thread and from SaveOrder on worker threads.
        /// </summary>
        private IDownLoadOrderDetailDao _downLoadOrderDetailDao;
        private IDictionary<string, string> _dicItemIdAndPhoto = new Dictionary<string, string>();
        private IOrdersPrintDao _ordersPrintDao;
        #endregion

        #region 下载事件
        /// <summary>
        /// Raised with downloaded count, success count and a message; on the time paths it fires on
        /// save threads, one at a time because SaveOrder raises it under _lockobj.
        /// </summary>
        public event DownloadProgressChanged ProgressChanged;
        /// <summary>
        /// Raised once at the end of each Download with a success count and a failure count of 0.
        /// </summary>
        public event DownloadEnded DownloadEnded;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="downLoadOrderDetailDao"></param>
        /// <param name="OrdersPrintDao"></param>
        public DownloadOfOrderDetailService(IDownLoadOrderDetailDao downLoadOrderDetailDao, IOrdersPrintDao OrdersPrintDao)
        {
            // Stores both DAOs as given; no null check is made here.
            _downLoadOrderDetailDao = downLoadOrderDetailDao;
            _ordersPrintDao = OrdersPrintDao;
        }
        /// <summary>
        /// Asks ToolServer.ShopData for the shops of the single sys id 31, then inserts at index 0
        /// a placeholder entry named 全部网店 with Value "0" and no image; Insert throws if the lookup
        /// returns null.
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> beanWithImgs = null;
            beanWithImgs = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 31 });
            beanWithImgs.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return beanWithImgs;
        }

        /// <summary>
        /// 通过ID获取店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShop(int shopId)
        {
            // Delegates straight to ToolServer.ShopData; the other methods use it to get the shop
            // that goes with each save.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        #region 下载订单
        /// <summary>
        /// 下载订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {

            // Slot count for concurrent savers is twice the processor count plus two; with 4
            // processors that gives 4 * 2 + 2 = 10 threads saving at once, and any further ones
            // block in WaitOne.
            int num = Environment.ProcessorCount * 2;
            num = num + 2;


            // A new semaphore on each call, so the slots start full no matter how the previous run
            // ended.
            semaphore = new Semaphore(num, num);


            // The order of these resets matters: _stopThread must be true and _waits must exist
            // before any save path runs, or StartSave would hit a null list and the loops would
            // quit at once.
            _currentNum = 0;

            _stopThread = true;
            _message = new DownloadMessage();

            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // Stored in _sysShop for the worker threads; the save paths look the shop up again for
            // their own use.
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;

            // The code path saves on the calling thread and starts no threads, so it needs no
            // wait.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // CreateOrUpdate is compared with the enum member's name as a string; any other
                // value, including null, takes the update-time path.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.创建时间.ToString())
                {
                    _message = SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = SaveOrderDetailByUpdate(orderConditionEntity);
                }

                // The wait happens only after the save method returns, so every page has already
                // been fetched and every thread started; Download blocks here until each save
                // thread has set its event.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }

            }

            // On the time paths TotalResults is the sum of the page sizes fetched, not of orders
            // confirmed saved; on the code path it counts successful codes.
            if (_message.IsOk)
            {
                // The failure count passed on is always 0; a failed run reports 0 successes.
                FireDownloadEnded(Renrafen.CommonUtil.DataConvert.ToInt(_message.TotalResults), 0);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }

            return _message;
        }
        /// <summary>
        /// 等待所有线程结束
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // Splits the handles into groups because WaitHandle.WaitAll takes at most 64 handles;
            // the groups are waited on one after another. With 150 handles, groups 0 and 1 get 64
            // each and the remaining 22 go under key 3.
            Dictionary<int, List<EventWaitHandle>> listWaitHandle = new Dictionary<int, List<EventWaitHandle>>();
            // Integer division: counts of 0 through 63 give 0 and take the single WaitAll in the
            // else branch, while exactly 64 gives one full group and no remainder.
            if (waits.Count / 64 > 0)
            {
                int allcount = waits.Count / 64;//可以划分的组
                int fire = 0;//最后剩余个数

                for (int i = 0; i < allcount; i++)
                {
                    List<EventWaitHandle> waitstemp = new List<EventWaitHandle>();
                    int count = 0;//当组达到64时跳出内循环
                    // Copies indices i*64 through i*64+63 into group i; for i = 1 that is 64
                    // through 127.
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        waitstemp.Add(waits[j]);
                        count++;
                    }
                    listWaitHandle.Add(i, waitstemp);
                }

                // fire ends up equal to waits.Count % 64, the handles left after the full groups.
                if (waits.Count % 64 > 0)//还剩余一个数量不够64的新组
                {
                    fire = waits.Count - allcount * 64;
                }

                if (fire > 0)
                {
                    List<EventWaitHandle> waitstemp = new List<EventWaitHandle>();
                    int fireTemp = 0;//当组达到64时跳出内循环 
                    for (int j = 0; j < fire; j++)
                    {
                        // The remainder starts right after the last full group, at index allcount
                        // * 64.
                        waitstemp.Add(waits[allcount * 64 + j]);
                        fireTemp++;
                    }
                    listWaitHandle.Add(allcount + 1, waitstemp);
                }
                //批量退出
                foreach (var item in listWaitHandle)
                {
                    // A group with no handles is skipped, so WaitAll is never called with an empty
                    // array here.
                    if (item.Value.Count > 0)
                    {
                        EventWaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles fit in one WaitAll call; Download calls this only when at
                // least one handle exists.
                EventWaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// 通过订单编号下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Collects each failed code followed by ';' and is written to user config once the
            // loop ends.
            string newCode = string.Empty;
            DownloadMessage message = new DownloadMessage();
            int successNum = 0;
            int error = 0;
            // A null or empty OrderCodes returns a default message, raises no progress and leaves
            // the stored failed codes untouched.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Separators at both ends are trimmed before the check: "A;B;" becomes "A;B"
                    // and takes the multi-code branch, while "A;" becomes "A" and takes the
                    // single-code branch.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(';') >= 0)
                    {
                        // Adjacent separators leave empty segments: "A;;B" splits into "A", "" and
                        // "B", and the empty one is sent as a code like any other.
                        string[] codes = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        for (int i = 0; i < codes.Length; i++)
                        {
                            // Only "\r\n" pairs are removed from each code; spaces and lone
                            // line-break characters stay in the value sent.
                            bool flag = SaveOrderDetailByCode(codes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, true);
                            if (flag)
                            {
                                successNum++;
                            }
                            else
                            {
                                error++;
                                // The failed code is stored without its line breaks, so the saved
                                // list can be fed back in as input.
                                newCode = newCode + codes[i].Replace("\r\n", "") + ";";
                            }
                            // Reports the position reached and the success count so far after each
                            // code, whether it succeeded or not.
                            FireProgressChanged(i + 1, successNum, "已下载" + (i + 1) + "个订单。");
                        }

                        // Counts successes only; failures show up only in the stored failed-code
                        // string.
                        message.TotalResults = successNum;
                    }
                    else
                    {
                        // Single-code path: surrounding separators, spaces and line breaks are
                        // removed before the code is sent.
                        bool flag = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim().Trim(';').Trim(), orderConditionEntity.ShopId, true);
                        if (flag)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            // On failure the whole input is stored exactly as entered, untrimmed
                            // and without an added ';'.
                            newCode = orderConditionEntity.OrderCodes;
                        }
                        // TotalResults is 0 or 1 here, so the success count reported is the same
                        // value.
                        FireProgressChanged(1, Renrafen.CommonUtil.DataConvert.ToInt(message.TotalResults), "已下载1个订单");
                    }
                    // IsOk stays true even when every code failed; per-code failures lower
                    // TotalResults but do not reach the catch.
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    // Reached when something outside the per-code calls throws, such as a progress
                    // handler; codes already saved stay saved.
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                }


                // Runs after both success and failure, replacing the stored failed-code list with
                // this call's list; that is an empty string when every code succeeded.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SuningFailCode", "SuningCode", newCode);

            }
            return message;
        }

        /// <summary>
        /// 通过订单编号下载
        /// </summary>
        /// <param name="code">订单号</param>
        /// <param name="shopId">店铺ID</param>
        /// <param name="isCover">如果重复是否覆盖</param>
        /// <returns>成功返回True,失败返回False</returns>
        /// 
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // Builds a request keyed only by Order_sn; the shop is looked up again for each code.
            OrderGetRequest request = new OrderGetRequest();
            Sys_shop shop = GetShop(shopId);

            request.Order_sn = code;

            try
            {
                // A null response counts as success with nothing saved; only an exception makes
                // this method return false.
                OrderGetResponse response = ToolServer.FCC.Order.OrderGet(request, shopId);
                if (response != null)
                {
                    IList<Order> orderList = response.OrderList;
                    // Every returned order is saved; if the DAO throws on one, the rest are
                    // skipped and the code counts as failed.
                    foreach (var order in orderList)
                    {
                        _downLoadOrderDetailDao.SaveOrder(shop, order);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);

                return false;
            }
            return true;
        }

        /// <summary>
        /// 通过创建时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            // One message collects the results of every window and state; SaveOrderDetail sets
            // IsOk on it and adds to TotalResults.
            DownloadMessage message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            // A single request object is reused: Starttime, Endtime and Deliver are overwritten on
            // each pass, and Deliver is never set when State is empty.
            FCCSDK.OrderGetRequest request = new OrderGetRequest();
            request.PageNum = 200;//默认每页显示的订单数量为200，最大200
            try
            {
                // Current time as reported by ToolServer, used as the base for the look-back
                // limit.
                DateTime TodTime = ToolServer.Taobao.TaobaoTime;
                DateTime dateTimeStrStart = Convert.ToDateTime(orderConditionEntity.StartTime);
                DateTime dateTimeStrEnd = Convert.ToDateTime(orderConditionEntity.EndTime);
                DateTime endDate = dateTimeStrEnd;
                // A start earlier than three months before now is moved to 00:00:00 on that date,
                // so no window begins earlier than that.
                if (dateTimeStrStart < TodTime.AddMonths(-3))
                {
                    dateTimeStrStart = Convert.ToDateTime(TodTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }

                // If the start is not before the end, no request is sent and the message goes back
                // as constructed.
                while (dateTimeStrStart < dateTimeStrEnd)
                {
                    TimeSpan timeSpan = dateTimeStrEnd - dateTimeStrStart;
                    // Windows cover at most 30 days. For a range from day 1 00:00 to day 70, the
                    // first window ends on day 30 at 23:59:59, and the next starts at that same
                    // second and ends on day 59 at 23:59:59.
                    if (timeSpan.TotalDays > 30)
                    {
                        endDate = Convert.ToDateTime(dateTimeStrStart.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        endDate = dateTimeStrEnd;
                    }


                    request.Starttime = dateTimeStrStart;
                    request.Endtime = endDate;

                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        // Each listed state is queried on its own over the same window; the first
                        // state whose fetch fails ends the state loop, but the window loop goes
                        // on.
                        if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(';');
                            string[] stateList = state.Split(';');
                            foreach (string stateStr in stateList)
                            {
                                request.Deliver = stateStr;
                                SaveOrderDetail(message, request, orderConditionEntity.ShopId, true);
                                if (!message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Only trailing separators are removed here; after the Trim(';')
                            // check, an input such as ";A" takes this branch and is sent as ";A".
                            request.Deliver = orderConditionEntity.State.TrimEnd(';');
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, true);
                        }
                    }
                    else
                    {
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, true);
                    }

                    // The next window starts at this window's end, so the boundary second falls
                    // inside both requests.
                    dateTimeStrStart = endDate;
                }

            }
            catch (Exception ex)
            {
                // Any exception, for example from Convert.ToDateTime, zeroes the total for the
                // whole call, even for windows already fetched.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;

                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }

        /// <summary>
        /// 保存订单详细
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private void SaveOrderDetail(DownloadMessage message, OrderGetRequest request, int shopId, bool isCover)
        {
            // code is not assigned after this line, so each page below writes this empty value to
            // the VDFailCode setting.
            string code = string.Empty;
            // A first request for page 1 only learns TotalNum; page 1 is fetched again inside the
            // loop.
            request.PageNum = 200;
            request.Page = 1;
            Sys_shop shop = GetShop(shopId);
            OrderGetResponse Response = ToolServer.FCC.Order.OrderGet(request, shopId);

            IList<Order> orderList = null;
            if (Response != null)
            {
                orderList = Response.OrderList;
            }

            // If the first response or its list is null, nothing is changed and IsOk keeps
            // whatever value it had before, from the constructor or from an earlier window or
            // state.
            if (orderList != null)
            {
                message.IsOk = true;
                int totalResult = 0;
                totalResult = Renrafen.CommonUtil.DataConvert.ToInt(Response.TotalNum);

                // Page count is the ceiling of total over page size: TotalNum 450 with 200 per
                // page gives 2.25, rounded up to 3; a total of 0 gives no pages and only sets IsOk
                // to true.
                long totalPage = Renrafen.CommonUtil.DataConvert.ToLong((Math.Ceiling((decimal)(totalResult) / request.PageNum)));
                for (int i = 1; i <= totalPage; i++)
                {
                    // After Stop, no further pages are fetched; threads already started notice the
                    // flag on their own.
                    if (!_stopThread)
                    {
                        break;
                    }
                    int count = 0;

                    request.Page = i;
                    Response = ToolServer.FCC.Order.OrderGet(request, shopId);
                    // A null page marks the message failed and sets TotalResults to 0, which also
                    // discards counts added by earlier windows and states, since the same message
                    // is shared.
                    if (Response == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("OrderQueryResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderQueryResponse请求失败";
                        return;
                    }
                    else
                    {
                        orderList = Response.OrderList;
                    }
                    if (orderList != null)
                    {
                        // StartSave only starts threads and returns, so saving this page overlaps
                        // with fetching the next one; Download waits for all of them later.
                        StartSave(orderList);
                        // count stays 0, so the full size of the page is added whether or not its
                        // saves succeed.
                        message.TotalResults += (Convert.ToInt32(orderList.Count) - count);
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "VDFailCode", "VDCode", code);
                    }
                    else
                    {
                        // A null list on one page is logged and skipped; IsOk is left as it was
                        // and later pages are still fetched.
                        Renrafen.CommonUtil.Log.WriteLog("获取订单列表第" + i + "页出错");
                    }
                }
            }
        }

        /// <summary>
        /// 开始保存
        /// </summary>
        private void StartSave(IList<Order> orderList)
        {
            // A null or empty list starts no thread and adds no wait handle.
            if (orderList != null && orderList.Count > 0)
            {
                //分组数据
                IList<Order> list1 = new List<Order>(), list2 = new List<Order>(), list3 = new List<Order>(), list4 = new List<Order>(), list5 = new List<Order>();
                // Pages of more than 5 orders are dealt out round-robin by index mod 5: with 12
                // orders, list1 gets indices 0, 5 and 10, list2 gets 1, 6 and 11, list3 gets 2 and
                // 7, list4 gets 3 and 8, and list5 gets 4 and 9.
                if (orderList.Count > 5)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                            list1.Add(orderList[i]);
                        else if (i % 5 == 1)
                            list2.Add(orderList[i]);
                        else if (i % 5 == 2)
                            list3.Add(orderList[i]);
                        else if (i % 5 == 3)
                            list4.Add(orderList[i]);
                        else
                            list5.Add(orderList[i]);
                    }
                }
                else
                {
                    // Five or fewer orders stay together in list1 and are saved by a single
                    // thread.
                    list1 = orderList;
                }


                // The event is added to _waits before the thread starts, so Download's wait always
                // includes it; the thread gets a one-entry dictionary that pairs its event with
                // its orders.
                if (list1 != null && list1.Count > 0)//线程1
                {
                    Dictionary<EventWaitHandle, IList<Order>> ew_orders = new Dictionary<EventWaitHandle, IList<Order>>();


                    ManualResetEvent ewh1 = new ManualResetEvent(false);
                    _waits.Add(ewh1);
                    Thread t1 = new Thread(SaveOrder);
                    // Background threads do not keep the process alive if it exits while saves are
                    // still running.
                    t1.IsBackground = true;
                    ew_orders.Add(ewh1, list1);
                    t1.Start(ew_orders);

                    // Recorded by thread id after Start so Stop can abort it; an id already
                    // present keeps its earlier entry.
                    if (!_threadList.ContainsKey(t1.ManagedThreadId))
                    {
                        _threadList.Add(t1.ManagedThreadId, t1);
                    }
                }

                // Same setup as the first list; each page starts at most five threads, one for
                // each non-empty list.
                if (list2 != null && list2.Count > 0)//线程2
                {
                    Dictionary<EventWaitHandle, IList<Order>> ew_orders = new Dictionary<EventWaitHandle, IList<Order>>();


                    ManualResetEvent ewh2 = new ManualResetEvent(false);
                    _waits.Add(ewh2);
                    Thread t2 = new Thread(SaveOrder);
                    t2.IsBackground = true;
                    ew_orders.Add(ewh2, list2);
                    t2.Start(ew_orders);

                    if (!_threadList.ContainsKey(t2.ManagedThreadId))
                    {
                        _threadList.Add(t2.ManagedThreadId, t2);
                    }
                }

                // Third group, same pattern: its own event, its own thread and an entry in
                // _threadList.
                if (list3 != null && list3.Count > 0)//线程3
                {
                    Dictionary<EventWaitHandle, IList<Order>> ew_orders = new Dictionary<EventWaitHandle, IList<Order>>();


                    ManualResetEvent ewh3 = new ManualResetEvent(false);
                    _waits.Add(ewh3);
                    Thread t3 = new Thread(SaveOrder);
                    t3.IsBackground = true;
                    ew_orders.Add(ewh3, list3);
                    t3.Start(ew_orders);

                    if (!_threadList.ContainsKey(t3.ManagedThreadId))
                    {
                        _threadList.Add(t3.ManagedThreadId, t3);
                    }
                }

                // Fourth group, set up the same way as the others.
                if (list4 != null && list4.Count > 0)//线程4
                {
                    Dictionary<EventWaitHandle, IList<Order>> ew_orders = new Dictionary<EventWaitHandle, IList<Order>>();


                    ManualResetEvent ewh4 = new ManualResetEvent(false);
                    _waits.Add(ewh4);
                    Thread t4 = new Thread(SaveOrder);
                    t4.IsBackground = true;
                    ew_orders.Add(ewh4, list4);
                    t4.Start(ew_orders);

                    if (!_threadList.ContainsKey(t4.ManagedThreadId))
                    {
                        _threadList.Add(t4.ManagedThreadId, t4);
                    }
                }

                // Last group; it gets orders only when the page held more than 5.
                if (list5 != null && list5.Count > 0)//线程5
                {
                    Dictionary<EventWaitHandle, IList<Order>> ew_orders = new Dictionary<EventWaitHandle, IList<Order>>();


                    ManualResetEvent ewh5 = new ManualResetEvent(false);
                    _waits.Add(ewh5);
                    Thread t5 = new Thread(SaveOrder);
                    t5.IsBackground = true;
                    ew_orders.Add(ewh5, list5);
                    t5.Start(ew_orders);

                    if (!_threadList.ContainsKey(t5.ManagedThreadId))
                    {
                        _threadList.Add(t5.ManagedThreadId, t5);
                    }
                }

            }
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dicEwhorder">多线程环境下，操作代码从开始运行到结束后发出的信号，设置默认值。</param>
        private void SaveOrder(object dicEwhorder)
        {

            try
            {
                // Blocks until a semaphore slot is free; if the thread is aborted while waiting,
                // the catch sets its events so Download's wait can still end, and the abort is
                // raised again once the catch block finishes, so nothing below runs.
                semaphore.WaitOne();//请求资源
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            // The argument is the one-entry dictionary built by StartSave, so the outer loop runs
            // once.
            Dictionary<EventWaitHandle, IList<Order>> ew_orders = (Dictionary<EventWaitHandle, IList<Order>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<Order>> item in ew_orders)
            {
                IList<Order> orderList = item.Value;
                try
                {
                    foreach (var order in orderList)
                    {
                        // Once Stop has cleared the flag, the thread aborts itself; the
                        // ThreadAbortException is logged by the catch below, and the finally still
                        // releases the slot and sets the event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }

                        if (order != null)
                        {
                            // Saves with the shared _sysShop that Download set before any thread
                            // started.
                            _downLoadOrderDetailDao.SaveOrder(_sysShop, order);

                            // The lock keeps the count and the event in step, so reported numbers
                            // rise by one with no repeats; a slow handler holds up the progress of
                            // every other thread.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // An exception ends this thread's list, so its remaining orders are not saved;
                    // other threads carry on.
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());

                }
                finally
                {
                    // Releases the slot first, then signals the event that Download waits on, then
                    // aborts the thread; the event is set before the abort so no waiter is left
                    // blocked.
                    semaphore.Release();//释放资源
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        //关闭线程
        public void Stop()
        {
            // The flag is cleared first, so the page loop and any thread that still reaches its
            // check stop on their own.
            _stopThread = false;
            try
            {
                // Takes a snapshot of the keys so the dictionary is indexed rather than enumerated
                // while threads are aborted.
                List<int> allkeys = new List<int>(_threadList.Keys);
                for (int i = 0; i < allkeys.Count; i++)
                {
                    // The check passes for every thread in the map, whether it has ended or not,
                    // so Abort is called on each recorded thread.
                    if (_threadList[allkeys[i]].IsAlive || _threadList[allkeys[i]] != null)
                    {
                        _threadList[allkeys[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any exception from an abort ends the loop, so threads after it in the snapshot
                // are not aborted; the flag stays false either way.
                _stopThread = false;
            }
        }

        /// <summary>
        /// 通过更新时间下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Works like the create-time path, but with one-day windows, no three-month limit, a
            // stop on the first failed window and the window's end recorded after each success.
            DownloadMessage message = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);

            FCCSDK.OrderGetRequest request = new OrderGetRequest();
            try
            {
                // The requested start is used as given; unlike the create-time path, no look-back
                // limit applies.
                DateTime dateTimeStrStart = orderConditionEntity.StartTime;
                DateTime dateTimeStrEnd = orderConditionEntity.EndTime;
                DateTime endDate = dateTimeStrEnd;
                string ModifiedTime = string.Empty;

                while (dateTimeStrStart < dateTimeStrEnd)
                {
                    // Windows cover at most 1440 minutes. From day 1 10:00 to day 3 16:00, the
                    // windows are day 1 10:00 to day 2 10:00, then day 2 10:00 to day 3 10:00,
                    // then day 3 10:00 to 16:00.
                    if ((dateTimeStrEnd - dateTimeStrStart).TotalMinutes > 1440)
                    {
                        endDate = dateTimeStrStart.AddDays(1);
                    }
                    else
                    {
                        endDate = dateTimeStrEnd;
                    }

                    request.Starttime = dateTimeStrStart;
                    request.Endtime = endDate;

                    if (!string.IsNullOrEmpty(orderConditionEntity.State))//通过订单状态查询
                    {
                        // Each state is queried separately over the same window; the first failure
                        // ends the state loop, and the check below then ends the window loop too.
                        if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(';');
                            string[] stateList = state.Split(';');
                            for (int i = 0; i < stateList.Length; i++)
                            {
                                
                                request.Deliver = stateList[i];
                                SaveOrderDetail(message, request, orderConditionEntity.ShopId, true);
                                //如果没有获取到订单详情
                                if (!message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            
                            request.Deliver = orderConditionEntity.State.TrimEnd(';');
                            SaveOrderDetail(message, request, orderConditionEntity.ShopId, true);
                        }
                    }
                    else
                    {
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, true);
                    }

                    //如果没有获取到订单列表
                    if (!message.IsOk)
                    {
                        break;
                    }

                    // Stores each completed window's end under Download/OrderUpdateTime, keyed by
                    // shop id and formatted yyyy-MM-dd HH:mm:ss; a stopped run leaves the end of
                    // the last window whose pages were fetched, even if its saves are still
                    // running.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", Renrafen.CommonUtil.DataConvert.ToString(orderConditionEntity.ShopId), endDate.ToString("yyyy-MM-dd HH:mm:ss"));

                    // Next window starts where this one ended.
                    dateTimeStrStart = endDate;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;

                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }
        #endregion

        #region 下载订单商品

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="VorderInfo"></param>
        public void GetOrderDetail(Sys_shop shop, PelleVio.Domain.Order.VOrderSimple VorderInfo)
        {
        }

        #endregion
        #region 下载订单状态数量
        /// <summary>
        /// 获取订单状态统计数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Reset first, so the code path and any failing path leave it at 0.
            _tatolCount = 0;

            // The code path returns without setting _tatolCount.
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                // Same string comparison Download uses, so the count and the download always
                // follow the same path for the same input.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.创建时间.ToString())
                {
                    DownloadMessage message = GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = Renrafen.CommonUtil.DataConvert.ToInt(message.TotalResults);
                    return message;
                }
                DownloadMessage message1 = GetOrderTotalResultsByUpdate(orderConditionEntity);
                _tatolCount = Renrafen.CommonUtil.DataConvert.ToInt(message1.TotalResults);
                return message1;
            }
        }

        /// <summary>
        /// 通过订单编号获取订单数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // Counts the codes without calling the service; IsOk is true even when OrderCodes is
            // empty, and TotalResults is then left as the constructor set it.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;

            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(';') >= 0)
                {
                    string code = orderConditionEntity.OrderCodes.Trim(';');
                    string[] codeList = code.Split(';');

                    // Counts segments after trimming end separators, empty ones included: "A;;B"
                    // counts as 3.
                    message.TotalResults = codeList.Length;
                }
                else
                {
                    // Any non-empty input without an inner separator counts as one order, even if
                    // it is only spaces.
                    message.TotalResults = 1;
                }
            }
            return message;
        }

        /// <summary>
        /// 通过创建时间获取订单数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Uses the same look-back limit and 30-day windows as SaveOrderDetailByCreate, so the
            // count covers the same windows the download fetches.
            DownloadMessage message = new DownloadMessage();
            FCCSDK.OrderGetRequest request = new OrderGetRequest();
            request.PageNum = 200;//默认每页显示的订单数量为200，最大200
            // Only page 1 is requested, because only TotalNum is read.
            request.Page = 1;

            try
            {
                DateTime TodTime = ToolServer.Taobao.TaobaoTime;
                DateTime dateTimeStrStart = Convert.ToDateTime(orderConditionEntity.StartTime);
                DateTime dateTimeStrEnd = Convert.ToDateTime(orderConditionEntity.EndTime);
                DateTime endDate = dateTimeStrEnd;
                // Same clamp as the download path: a start earlier than three months back moves to
                // midnight on that date.
                if (dateTimeStrStart < TodTime.AddMonths(-3))
                {
                    dateTimeStrStart = Convert.ToDateTime(TodTime.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }

                while (dateTimeStrStart < dateTimeStrEnd)
                {
                    TimeSpan timeSpan = dateTimeStrEnd - dateTimeStrStart;
                    if (timeSpan.TotalDays > 30)
                    {
                        // Window end is 23:59:59 on the start date plus 29 days whenever more than
                        // 30 days remain.
                        endDate = Convert.ToDateTime(dateTimeStrStart.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        endDate = dateTimeStrEnd;
                    }

                    request.Starttime = dateTimeStrStart;
                    request.Endtime = endDate;

                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(';');
                            string[] stateList = state.Split(';');

                            // Each state's total is added to the running sum; the first failed
                            // state ends the state loop, while the window loop continues.
                            foreach (string stateStr in stateList)
                            {
                                request.Deliver = stateStr;
                                GetMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Deliver = orderConditionEntity.State.TrimEnd(';');
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        GetMessage(message, request, orderConditionEntity.ShopId);
                    }

                    // Starting the next window at this end means an order created in the boundary
                    // second can be counted twice.
                    dateTimeStrStart = endDate;
                }
            }
            catch (Exception ex)
            {
                // An exception discards the sum built so far and reports 0.
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;

                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }
        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, OrderGetRequest request, int shopId)
        {
            // One request for the page already set on the request; only TotalNum is used from the
            // reply.
            OrderGetResponse response = ToolServer.FCC.Order.OrderGet(request, shopId);
            // On a null reply IsOk becomes false and the sum collected so far is kept unchanged.
            if (response == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("OrderGetRequest请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderGetRequest请求失败";
                return;
            }
            message.IsOk = true;
            // Adds rather than assigns, so totals pile up across windows and states: two windows
            // reporting 120 and 80 give 200.
            message.TotalResults += Renrafen.CommonUtil.DataConvert.ToLong(response.TotalNum);
        }


        /// <summary>
        /// 获取消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetUpdateMessage(DownloadMessage message, OrderGetRequest request, int shopId)
        {
            // Same steps as GetMessage; the update-time count path calls this one.
            OrderGetResponse response = ToolServer.FCC.Order.OrderGet(request, shopId);
            if (response == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("OrderGetRequest请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "OrderGetRequest请求失败";
                return;
            }
            message.IsOk = true;
            // Accumulates TotalNum into the shared message the same way GetMessage does.
            message.TotalResults += Renrafen.CommonUtil.DataConvert.ToLong(response.TotalNum);
        }

        /// <summary>
        /// 通过更新时间获取订单数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            // Same one-day windows and stop-on-failure rules as SaveOrderDetailByUpdate, but no
            // config value is written.
            DownloadMessage message = new DownloadMessage();
            FCCSDK.OrderGetRequest request = new OrderGetRequest();

            request.PageNum = 200;//默认每页显示的订单数量为200，最大200
            // Page 1 only; the count comes from TotalNum.
            request.Page = 1;
            try
            {
                DateTime dateTimeStrStart = orderConditionEntity.StartTime;
                DateTime dateTimeStrEnd = orderConditionEntity.EndTime;
                DateTime endDate = dateTimeStrEnd;

                while (dateTimeStrStart < dateTimeStrEnd)
                {
                    // Span over 1440 minutes caps the window at start plus exactly one day.
                    if ((dateTimeStrEnd - dateTimeStrStart).TotalMinutes > 1440)
                    {
                        endDate = dateTimeStrStart.AddDays(1);
                    }
                    else
                    {
                        endDate = dateTimeStrEnd;
                    }

                    request.Starttime = dateTimeStrStart;
                    request.Endtime = endDate;

                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(';').IndexOf(';') >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(';');
                            string[] stateList = state.Split(';');
                            foreach (string stateStr in stateList)
                            {
                                request.Deliver = stateStr;
                                GetUpdateMessage(message, request, orderConditionEntity.ShopId);
                                if (!message.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            request.Deliver = orderConditionEntity.State.TrimEnd(';');
                            GetUpdateMessage(message, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        GetUpdateMessage(message, request, orderConditionEntity.ShopId);
                    }

                    // A failed window ends the count, and the sum collected so far is returned
                    // with IsOk false.
                    if (!message.IsOk)
                    {
                        break;
                    }
                    dateTimeStrStart = endDate;

                }

            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;

                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            return message;
        }




        #endregion

        #region 返回对象
        /// <summary>
        /// Fetches print data for one order through ToolServer.JD.Order; a null response is logged
        /// with the order id and returns null.
        /// </summary>
        private BeltaRel.Domain.Order.OrderPrintData DownLoadOrderPrintDataByOrderId(string orderId, int shopId)
        {
            BeltaRel.Request.Order.OrderPrintDataGetRequest request = new BeltaRel.Request.Order.OrderPrintDataGetRequest();
            request.OrderId = orderId;
            BeltaRel.Response.Order.OrderPrintDataGetResponse response = ToolServer.JD.Order.OrderPrintDataGet(request, shopId);
            if (response == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取订单(" + orderId + ")面单打印数据失败,OrderPrintDataGetResponse返回null");
                return null;
            }
            else
            {
                return response.ApiOrderPrintData;
            }
        }

        /// <summary>
        /// Asks only for the ware_id and logo fields of the given ware ids; a null response is
        /// logged and returns null, otherwise the service's list comes back as is.
        /// </summary>
        private IList<BeltaRel.Domain.Ware.Ware> GetListWareByIds(string wareIds, int shopId)
        {
            WareListRequest request = new WareListRequest();
            request.Fields = "ware_id,logo";//返回字段为ware_id,logo
            request.WareIds = wareIds;
            WareListResponse response = ToolServer.JD.Item.WareList(request, shopId);
            if (response == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取商品详情失败(id=" + wareIds + "),WareListResponse返回null");
                return null;
            }
            else
            {
                return response.WareList;
            }
        }

        /// <summary>
        /// Makes two calls: first it finds the Attributes of the SKU whose SkuId, as a string,
        /// equals skuId, then it requests property images for that attribute and returns the first
        /// image URL.
        /// </summary>
        private string GetProductUrl(string wareIds, string skuId, int shopId)
        {
            WareSkusGetRequest request = new WareSkusGetRequest();
            request.Fields = "sku_id,ware_id,status,attributes,color_value";
            request.WareIds = wareIds;
            WareSkusGetResponse response = ToolServer.JD.SKU.SkusGet(request, shopId);
            if (response != null && !response.IsError && response.Skus.Count > 0)
            {
                string attributeValueId = string.Empty;
                // Every SKU is checked and the last match wins; with no match, attributeValueId
                // stays empty and the image request is still sent.
                for (int i = 0; i < response.Skus.Count; i++)
                {
                    if (Renrafen.CommonUtil.DataConvert.ToString(response.Skus[i].SkuId) == skuId)
                    {
                        attributeValueId = response.Skus[i].Attributes;
                    }
                }

                WarePropimgsGetRequest request1 = new WarePropimgsGetRequest();
                request1.Fields = "color_id,ware_id,img_id,img_url,is_main";
                request1.WareId = wareIds;
                request1.AttributeValueId = attributeValueId;
                WarePropimgsGetResponse response1 = ToolServer.JD.Item.WarePropimgsGet(request1, shopId);

                // Returns null when either call fails, reports an error or returns no items.
                if (response1 != null && !response1.IsError && response1.WarePropimg.Count > 0)
                {
                    return response1.WarePropimg[0].ImgUrl;
                }
            }
            return null;
        }
        #endregion

        #region 常用方法
        /// <summary>
        /// Maps order-type codes 22, 23 and 25 to fixed labels; any other code, including 0, gets
        /// the default label.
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

        /// <summary>
        /// Maps known coupon-type codes to labels; an unknown code yields an empty string rather
        /// than null.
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
        /// <summary>
        /// Maps "1", "2" and "3" to labels; any other value, null included, is returned unchanged.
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
        /// <summary>
        /// Passes both counts on to FireDownloadEnded without changing them.
        /// </summary>
        private void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        /// <summary>
        /// Passes the progress values on to FireProgressChanged as they are.
        /// </summary>
        private void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        /// <summary>
        /// Raises the event only when a handler is attached, on whichever thread called it, which
        /// is a save thread on the time paths.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// Raises the end event only when a handler is attached; Download calls it once per run.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (this.DownloadEnded != null)
            {
                this.DownloadEnded(successCount, failCount);
            }
        }


        public string ToolCode { get; set; }
        #endregion
    }
}
