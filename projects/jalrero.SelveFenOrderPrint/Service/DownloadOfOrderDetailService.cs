/*
 * Downloads one shop's orders through ToolServer.SelveFen and saves each full order through
 * IDownLoadOrderDetailDao. Download picks one of three modes. A list of order codes is fetched one
 * by one on the calling thread. A created-date or updated-date range is paged, and each page is
 * split among background worker threads. The workers share instance fields with the calling
 * thread: _stopThread, which Stop clears; the semaphore that limits how many of them fetch at
 * once; the _waits handles that Download blocks on; and the _currentNum counter, guarded by the
 * static _lockobj. GetOrderTotalResults counts matching orders with the same filters without
 * saving them, and progress and completion are reported through the ProgressChanged and
 * DownloadEnded events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Threading;
using Renrafen.ToolBox.Divid;
using Renrafen.ToolBox.Tool;
using jalrero.Tool;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.Enum;
using jalrero.SelveFenOrderPrint.Common;

using Renrafen.CommonUtil;
using System.Web;


using BeltaRel.Request.Order;
using BeltaRel.Response.Order;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;
using BeltaRel.Domain.Ware;
using Taobao.Top.Link.Open;
using Taobao.Top.Link.Open.Util;
using Taobao.Top.Link.Open.Exceptions;
using Taobao.Top.Api.Request;
using Taobao.Top.Api.Domain;
using Taobao.Top.Api.Response;
using Taobao.Top.Api.Exceptions;
using Taobao.Top.Api;
using PelleVio.Request.Item;
using PelleVio.Response.Item;
using PelleVio.Domain.Item;
using PelleVio.Request.Order;
using PelleVio.Response.Order;
using PelleVio.Domain.Order;
using System.Net.Sockets;
using System.Linq;

namespace jalrero.SelveFenOrderPrint.Service
{
    /// <summary>
    /// Download resets the per-run fields at its start, and worker threads read and write them
    /// while a run is in progress. _threadList, _lockobj and _tatolCount are static, so every
    /// instance shares them.
    /// </summary>
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {
        #region 变量
        /// <summary>
        /// Static lock taken around the _currentNum increment and the progress event raised with
        /// it. Because it is static, it serialises those steps across the workers of every
        /// instance.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Maps each worker's ManagedThreadId to its Thread so that Stop can abort them. Download
        /// gives each run a new dictionary, and the static field is then replaced for every
        /// instance.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Result of the current run. Download overwrites it with the message returned by whichever
        /// mode it chose.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        private bool _requestFinish;
        /// <summary>
        /// Shop resolved by Download. Worker threads pass it to GetOrderDetail, so it must be set
        /// before StartSave starts any thread.
        /// </summary>
        private Sys_shop _sysShop;
        /// <summary>
        /// Number of orders the workers have finished in this run. Download resets it to 0, and
        /// SaveOrder increases it only under _lockobj.
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// Static total set by GetOrderTotalResults from the date-range counts. It is reset to 0 on
        /// every call.
        /// </summary>
        private static int _tatolCount = 0;
        private bool _FirstIn = false;
        private bool _stopThread;
        /// <summary>
        /// Starting five-slot semaphore. Download replaces it with one sized from the processor
        /// count before any worker can call WaitOne on it.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// One ManualResetEvent per worker thread of the current run. Each worker sets its event
        /// when it finishes, and Download waits on all of them.
        /// </summary>
        private List<EventWaitHandle> _waits = new List<EventWaitHandle>();
        private IDownLoadOrderDetailDao _downLoadOrderDetailDao;
        private Dictionary<long, long> _dicOrderCodeAndType = new Dictionary<long, long>();
        private IDictionary<string, string> _dicItemIdAndPhoto = new Dictionary<string, string>();
        private IOrdersPrintDao _ordersPrintDao;
        #endregion 变量

        public DownloadOfOrderDetailService(IDownLoadOrderDetailDao downLoadOrderDetailDao, IOrdersPrintDao OrdersPrintDao)
        {
            _downLoadOrderDetailDao = downLoadOrderDetailDao;
            _ordersPrintDao = OrdersPrintDao;
        }

        #region 下载弹出框所需方法

        /// <summary>
        /// Builds the shop picker list from ToolServer.ShopData. It inserts an extra first entry
        /// named 全部网店, with Value "0" and no image, into the returned list.
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> listShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopBeanImgsBySys(18);
            listShop.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return listShop;
        }

        /// <summary>
        /// Looks the shop up by id on every call. The code-mode save and SaveOrderDetail use this
        /// lookup for each request instead of the cached _sysShop.
        /// </summary>
        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        #endregion 下载弹出框所需方法


        #region 订单下载
        /// <summary>
        /// 根据参数下载订单主方法
        /// </summary>
        /// <returns>返回下载的结果</returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Sets how many workers may fetch and save at the same time. For example, 4 processors
            // give 4 * 2 + 2 = 10 slots. The new semaphore must exist before StartSave starts
            // threads that wait on it.
            int mProcessorCount = Environment.ProcessorCount * 2 + 2;
            semaphore = new Semaphore(mProcessorCount, mProcessorCount); //设置信号量允许的线程数
            // Progress starts again from zero for each run, because workers report _currentNum as
            // both the downloaded count and the success count.
            _currentNum = 0;
            // _stopThread is true while a download may continue. SaveOrder and the page loop stop
            // when they read false, which Stop sets.
            _stopThread = true;
            // A new result, thread registry and wait list for each run, so threads and handles
            // from an earlier run are neither waited on nor aborted again.
            _message = new DownloadMessage();
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // Workers read _sysShop, so the shop is resolved here before any mode can start them.
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;

            // Code mode fetches and saves on the calling thread and starts no workers, so no wait
            // follows it.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = this.SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // CreateOrUpdate is compared with the enum name as a string. Any other value,
                // including null or a misspelling, takes the updated-date path.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    _message = this.SaveOrderDetailByCreate(orderConditionEntity);
                }
                else
                {
                    _message = this.SaveOrderDetailByUpdate(orderConditionEntity);
                }
                // Both date modes only hand pages to workers, so this blocks until every worker
                // has set its handle. If no orders were listed, _waits is empty and the wait is
                // skipped.
                if (_waits.Count > 0) this.WaitAllThreadListClose(_waits);
            }
            // In the date modes TotalResults counts the orders listed on the fetched pages, not
            // the orders the workers saved, and that number is reported as the success count. A
            // run that failed reports 0.
            if (_message.IsOk == true)
            {
                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
            }
            else
            {
                FireDownloadEnded(0, 0);
            }
            return _message;
        }

        /// <summary>
        /// 等待所有线程执行完成
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so the list is cut into groups of 64
            // that are waited on one after another.
            Dictionary<int, List<EventWaitHandle>> waitHandle = new Dictionary<int, List<EventWaitHandle>>();
            // Example: 150 handles give k = 2 full groups (indexes 0-63 and 64-127) and a
            // remainder sy = 150 - 128 = 22 (indexes 128-149). Exactly 64 handles give one group
            // and no remainder.
            if (waits.Count / 64 > 0)
            {
                int k = (waits.Count / 64);
                int sy = 0;
                for (int i = 0; i < k; i++)
                {
                    List<EventWaitHandle> ewhItem = new List<EventWaitHandle>();
                    int j = 0;
                    for (int m = (i * 64); m < ((i + 1) * 64); m++)
                    {
                        ewhItem.Add(waits[m]);
                        j++;
                    }
                    waitHandle.Add(i, ewhItem);

                }
                if (waits.Count % 64 > 0)
                {
                    sy = waits.Count - (k * 64);
                }
                if (sy > 0)
                {
                    List<EventWaitHandle> ewhItem = new List<EventWaitHandle>();
                    int j = 0;
                    for (int m = 0; m < sy; m++)
                    {
                        ewhItem.Add(waits[(k * 64) + m]);
                        j++;
                    }
                    // The remainder group is stored under key k + 1. Keys only need to be
                    // distinct, because every group is waited on and the order does not matter.
                    waitHandle.Add(k + 1, ewhItem);

                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> kp in waitHandle)
                {
                    if (kp.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(kp.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles are waited on in a single call.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }


        /// <summary>
        /// 根据订单号保存订单详细
        /// </summary>
        /// <param name="orderConditionEntity">下载条件</param>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Collects the codes that failed, each followed by ';'. The result is written to user
            // config once the attempt is over.
            string failCode = string.Empty;
            DownloadMessage downLoadMessage = new DownloadMessage();

            //单个订单订单时成功下载
            int succ = 0;
            //失败总数
            int fail = 0;

            // If no codes are given, the new message is returned untouched and nothing is written
            // to config. Otherwise failCode is stored under SuningFailCode even after an
            // exception.
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    // Surrounding ';' are trimmed first, so a single code with a trailing ';'
                    // takes the single-code branch. For example, "A;B;" becomes "A;B" and is split
                    // into A and B.
                    if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                    {
                        string barcodes = orderConditionEntity.OrderCodes.Trim(new char[] { ';' });
                        string[] codes = barcodes.Split(new char[] { ';' });

                        for (int i = 0; i < codes.Length; i++)
                        {
                            // Only "\r\n" pairs are removed from each code, so input such as
                            // "A;\r\nB" still yields A and B. Spaces in this branch are kept.
                            bool ret = this.SaveOrderDetailByCode(codes[i].Replace("\r\n", ""), orderConditionEntity.ShopId, true);
                            if (ret)
                            {
                                succ++;
                            }
                            else
                            {
                                fail++;
                                failCode = failCode + codes[i].Replace("\r\n", "") + ";";
                            }
                            // Reports how many codes have been tried and how many were saved. For
                            // example, after codes A, B and C where B failed, this fires (3, 2),
                            // and failCode is "B;".
                            FireProgressChanged(i + 1, succ, "已下载" + (i + 1) + "个订单。");

                        }
                        // TotalResults is the number of codes saved, and Download reports it
                        // through DownloadEnded.
                        downLoadMessage.TotalResults = succ;

                    }
                    else
                    {
                        // In the single-code branch a trailing ';', line breaks and spaces are
                        // trimmed from the input.
                        bool ret = this.SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Trim(';', '\r', '\n', ' '), orderConditionEntity.ShopId, true);
                        if (ret)
                        {
                            downLoadMessage.TotalResults = 1;

                        }
                        else
                        {
                            downLoadMessage.TotalResults = 0;
                            // When the single code fails, the raw untrimmed input is recorded as
                            // the failed code.
                            failCode = orderConditionEntity.OrderCodes;

                        }
                        FireProgressChanged(1, Convert.ToInt32(downLoadMessage.TotalResults), "已下载1个订单");
                    }
                    // IsOk only means the codes were processed without an exception. A failed code
                    // is counted and recorded, not treated as an error.
                    downLoadMessage.IsOk = true;
                }
                catch (Exception ex)
                {
                    downLoadMessage.IsOk = false;
                    downLoadMessage.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }

                //记录失败的单号
                ToolServer.ConfigData.SetUserConfig("AppConfig", "SuningFailCode", "SuningCode", failCode);
            }
            return downLoadMessage;
        }

        /// <summary>
        /// This returns false when fetching or saving throws, or when no response is returned.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover)
        {
            // Fetches one order by its id through ToolServer.SelveFen and saves it together with
            // the district and company table. That table is reloaded from the DAO for every order.
            VOrderGetRequest request = new VOrderGetRequest();
            Sys_shop sysShop = GetShop(shopId);
            request.OrderId = code;

            try
            {
                VOrderGetResponse response = ToolServer.SelveFen.Order.GetOrderDetail(request, shopId);
                if (response != null)
                {
                    DataTable districtIdAndCompanyId = _downLoadOrderDetailDao.GetDistrictIdAndCompanyId();
                    _downLoadOrderDetailDao.SaveOrder(sysShop, response.Order, districtIdAndCompanyId);


                }
                else
                {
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

        /// <summary>
        /// 根据创建日期保存订单详细
        /// </summary>
        private DownloadMessage SaveOrderDetailByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downLoadMessage = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            // One request object is reused for every window and order type. Each pass overwrites
            // the date and type fields, and SaveOrderDetail then sets the paging fields.
            VOrderList1Request request = new VOrderList1Request();
            request.PageSize = 50;
            try
            {
                // The lower bound is based on ToolServer.Taobao.TaobaoTime, while the update range
                // below uses the local clock.
                DateTime yida = ToolServer.Taobao.TaobaoTime;
                var start = orderConditionEntity.StartTime;
                var end = orderConditionEntity.EndTime;

                var tempend = end;

                //修改时间限制 淘宝规定订单查询时间段必须在淘宝时间3月之内
                if (start < yida.AddMonths(-3))
                {
                    // A start older than three months is raised to midnight of the day three
                    // months before that time.
                    start = Convert.ToDateTime(yida.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }


                // Walks the range in windows. While more than 30 days remain, a window ends at
                // 23:59:59 of start + 29 days, and the next window starts at that end, so
                // neighbouring windows share one second. For example, a 70-day range starting at
                // 10:00 on day 0 gives windows ending at day 29 23:59:59, day 58 23:59:59 and then
                // the requested end. If start is not before end, nothing is fetched.
                while (start < end)
                {
                    //修改时间限制 时间范围以30天为单位
                    if ((end - start).TotalDays > 30)
                    {
                        tempend = Convert.ToDateTime(start.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        tempend = end;
                    }
                    request.AddStart = start;
                    request.AddEnd = tempend;

                    // Each window filters by creation time, and the update range is fixed to the
                    // last three months of local time.
                    request.UpdateStart = DateTime.Now.AddMonths(-3);
                    request.UpdateEnd = DateTime.Now;
                    // isWeiOrder values -1, 0 and 1 map to "0", "2" and "1". Any other value
                    // leaves Is_wei_order as it already was on the reused request.
                    if (orderConditionEntity.isWeiOrder == -1)
                    {
                        request.Is_wei_order = "0";
                    }
                    else if (orderConditionEntity.isWeiOrder == 0)
                    {
                        request.Is_wei_order = "2";
                    }
                    else if (orderConditionEntity.isWeiOrder == 1)
                    {
                        request.Is_wei_order = "1";
                    }
                    // State is a ';'-separated list of order types that are fetched one at a time.
                    // A failure breaks out of the type list only, and the next date window is
                    // still tried.
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(new char[] { ';' });
                            string[] codes = state.Split(new char[] { ';' });

                            for (int i = 0; i < codes.Length; i++)
                            {
                                request.OrderType = codes[i];
                                this.SaveOrderDetail(downLoadMessage, request, orderConditionEntity.ShopId, true);
                                if (!downLoadMessage.IsOk) break;
                            }
                        }
                        else
                        {
                            // In the single-type branch only trailing ';' are removed.
                            request.OrderType = orderConditionEntity.State.TrimEnd(new char[] { ';' });
                            this.SaveOrderDetail(downLoadMessage, request, orderConditionEntity.ShopId, true);
                        }
                    }
                    else
                    {
                        this.SaveOrderDetail(downLoadMessage, request, orderConditionEntity.ShopId, true);
                    }
                    start = tempend;
                }
            }
            catch (Exception ex)
            {
                // An exception ends all remaining windows and sets TotalResults to zero. Workers
                // that were already started keep running, and Download still waits for them.
                downLoadMessage.IsOk = false;
                downLoadMessage.ErrorMessage = ex.Message;
                downLoadMessage.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return downLoadMessage;
        }

        private void SaveOrderDetail(DownloadMessage message, VOrderList1Request request, int shopId, bool isCover)
        {
            string failCode = string.Empty;

            // Paging is reset here with 50 orders per page, so callers only set the date and type
            // filters.
            request.PageNum = 1;
            request.PageSize = 50;
            request.ApiVersion = "1.2";

            Sys_shop sysShop = GetShop(shopId);

            // This first call is only used to read TotalNum. The loop below requests every page,
            // page 1 included.
            VorderList1Response response = ToolServer.SelveFen.Order.GetOrderList(request, shopId);
            VOrderList orderList = null;
            if (response != null)
            {
                orderList = response.Orders;
            }
            // If the first call returns no list, message is left unchanged and nothing is saved.
            if (orderList != null)
            {
                message.IsOk = true;
                int totalResults = 0;
                totalResults = DataConvert.ToInt(orderList.TotalNum);
                // The page count is rounded up. For example, TotalNum 120 with 50 per page gives 3
                // pages, and 0 orders give 0 pages.
                long totalCount = DataConvert.ToLong(Math.Ceiling((decimal)totalResults / (decimal)request.PageSize));
                // _stopThread is checked before each page, so after Stop no further page is
                // requested.
                for (int j = 1; j <= totalCount && _stopThread; j++)
                {
                    int guoqiOrder = 0;
                    request.PageNum = j;
                    response = ToolServer.SelveFen.Order.GetOrderList(request, shopId);
                    // A null page response ends this call with IsOk false and TotalResults set to
                    // 0. This discards the counts added by earlier types and windows, and the
                    // callers' type loops then break.
                    if (response == null)
                    {
                        Log.WriteLog("OrderQueryResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "OrderQueryResponse请求失败";
                        return;
                    }
                    orderList = response.Orders;
                    if (orderList != null)
                    {

                        if (orderList.Orders != null)
                        {
                            // StartSave only starts the worker threads and returns, so this count
                            // is added before any of these orders has been saved.
                            StartSave(orderList.Orders);
                            // guoqiOrder stays 0 in this loop, so each page adds its full order
                            // count.
                            message.TotalResults += (DataConvert.ToInt(response.Orders.Orders.Count) - guoqiOrder);
                        }
                        // failCode, which is assigned only at the top of this method, is written
                        // to user config after every page that returned a list.
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "VDFailCode", "VDCode", failCode);
                    }
                    else
                    {
                        // A page without a list is logged and skipped, and paging continues.
                        Log.WriteLog("获取订单列表第" + j + "页出错");
                    }
                }
            }

        }

        /// <summary>
        /// 对返回的数据进行分割，分多个线程
        /// </summary>
        /// <param name="orderList"></param>
        private void StartSave(IList<VOrderSimple> orderList)
        {
            // A null or empty page starts no thread.
            if (orderList != null && orderList.Count > 0)
            {
                IList<VOrderSimple> oneOrderList = new List<VOrderSimple>();
                IList<VOrderSimple> twoOrderList = new List<VOrderSimple>();
                IList<VOrderSimple> threeOrderList = new List<VOrderSimple>();
                IList<VOrderSimple> fourOrderList = new List<VOrderSimple>();
                IList<VOrderSimple> fiveOrderList = new List<VOrderSimple>();
                // More than five orders are dealt round-robin into five lists by index modulo 5.
                // For example, 7 orders give {0,5}, {1,6}, {2}, {3} and {4}, and 50 orders give
                // five lists of 10.
                if (orderList.Count > 5)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)//余数是0分到第一个线程中
                        {
                            oneOrderList.Add(orderList[i]);
                        }
                        else if (i % 5 == 1) //余数是1分到第二个线程中
                        {
                            twoOrderList.Add(orderList[i]);
                        }
                        else if (i % 5 == 2) //2分到第三个线程中
                        {
                            threeOrderList.Add(orderList[i]);
                        }
                        else if (i % 5 == 3) //3分到第四个线程中
                        {
                            fourOrderList.Add(orderList[i]);
                        }
                        else //4分到第五个线程中
                        {
                            fiveOrderList.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    // Five or fewer orders go to one worker, which receives the page's list itself
                    // rather than a copy.
                    oneOrderList = orderList;
                }

                // Each non-empty list gets its own worker. An unset ManualResetEvent is added to
                // _waits before the thread starts, and the thread receives a one-entry dictionary
                // that pairs that event with its orders.
                if (oneOrderList != null && oneOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<VOrderSimple>> dicOne = new Dictionary<EventWaitHandle, IList<VOrderSimple>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);  //设为false时创建线程后一直等待直到SET成功.
                    _waits.Add(ewh);
                    Thread orderInfoThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    // Background threads do not keep the process alive if the application exits
                    // during a download.
                    orderInfoThread.IsBackground = true;
                    dicOne.Add(ewh, oneOrderList);

                    orderInfoThread.Start(dicOne);
                    // The thread is registered for Stop by ManagedThreadId. If that id is already
                    // a key, the older entry stays and this thread is not registered.
                    if (!_threadList.ContainsKey(orderInfoThread.ManagedThreadId))
                    {
                        _threadList.Add(orderInfoThread.ManagedThreadId, orderInfoThread);
                    }
                }

                // The remaining four blocks repeat the same setup for lists two to five.
                if (twoOrderList != null && twoOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<VOrderSimple>> dicTwo = new Dictionary<EventWaitHandle, IList<VOrderSimple>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);  //设为flse时创建线程后一直等待直到SET成功.
                    _waits.Add(ewh);
                    Thread orderInfoThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    orderInfoThread.IsBackground = true;
                    dicTwo.Add(ewh, twoOrderList);
                    orderInfoThread.Start(dicTwo);
                    if (!_threadList.ContainsKey(orderInfoThread.ManagedThreadId))
                    {
                        _threadList.Add(orderInfoThread.ManagedThreadId, orderInfoThread);
                    }
                }

                if (threeOrderList != null && threeOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<VOrderSimple>> dicThree = new Dictionary<EventWaitHandle, IList<VOrderSimple>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);  //设为flse时创建线程后一直等待直到SET成功.
                    _waits.Add(ewh);
                    Thread orderInfoThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    orderInfoThread.IsBackground = true;
                    dicThree.Add(ewh, threeOrderList);
                    orderInfoThread.Start(dicThree);
                    if (!_threadList.ContainsKey(orderInfoThread.ManagedThreadId))
                    {
                        _threadList.Add(orderInfoThread.ManagedThreadId, orderInfoThread);
                    }
                }

                if (fourOrderList != null && fourOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<VOrderSimple>> dicFour = new Dictionary<EventWaitHandle, IList<VOrderSimple>>();
                    ManualResetEvent ewh = new ManualResetEvent(false); //设为flse时创建线程后一直等待直到SET成功.
                    _waits.Add(ewh);
                    Thread orderInfoThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    orderInfoThread.IsBackground = true;
                    dicFour.Add(ewh, fourOrderList);
                    orderInfoThread.Start(dicFour);
                    if (!_threadList.ContainsKey(orderInfoThread.ManagedThreadId))
                    {
                        _threadList.Add(orderInfoThread.ManagedThreadId, orderInfoThread);
                    }
                }

                if (fiveOrderList != null && fiveOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<VOrderSimple>> dicFive = new Dictionary<EventWaitHandle, IList<VOrderSimple>>();
                    ManualResetEvent ewh = new ManualResetEvent(false);//设为flse时创建线程后一直等待直到SET成功.
                    _waits.Add(ewh);
                    Thread orderInfoThread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    orderInfoThread.IsBackground = true;
                    dicFive.Add(ewh, fiveOrderList);
                    orderInfoThread.Start(dicFive);
                    if (!_threadList.ContainsKey(orderInfoThread.ManagedThreadId))
                    {
                        _threadList.Add(orderInfoThread.ManagedThreadId, orderInfoThread);
                    }
                }
            }
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dicEwhorder">等待句柄与订单实体集</param>
        private void SaveOrder(object dicEwhorder)
        {
            try
            {
                // Each worker holds one semaphore slot for its whole list, so only as many workers
                // as the semaphore allows fetch at once, and the rest block here.
                semaphore.WaitOne(); //收到信号后才处理,并且让线程等待，直到获取信号
            }
            catch (ThreadAbortException)
            {
                // If Stop aborts the thread while it waits for a slot, every handle in its
                // dictionary is set so the wait in Download cannot hang. The runtime raises the
                // abort again when this catch ends, and the thread then stops.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }

            // StartSave always passes exactly one entry, so this loop runs once per thread.
            Dictionary<EventWaitHandle, IList<VOrderSimple>> dicOrder = (Dictionary<EventWaitHandle, IList<VOrderSimple>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<VOrderSimple>> kp in dicOrder)
            {
                IList<VOrderSimple> orderList = kp.Value;
                try
                {
                    foreach (VOrderSimple order in orderList)
                    {
                        if (!_stopThread)
                        {
                            // When the worker sees _stopThread false it aborts itself. The finally
                            // below still runs, so its slot and handle are given back.
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (order != null)
                        {
                            // A failed order is logged and skipped, and the worker moves on to
                            // the next one.
                            try
                            {
                                GetOrderDetail(_sysShop, order);
                            }
                            catch (Exception ex)
                            {
                                Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                                continue;
                            }
                            // An order counts as done once GetOrderDetail returns without an
                            // exception, even if no detail came back and nothing was saved. The
                            // same count is passed as both the downloaded and the succeeded
                            // number.
                            lock (_lockobj)
                            {
                                this._currentNum++;
                                this.FireProgressChanged(this._currentNum, this._currentNum, "已下载" + this._currentNum + "个订单");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception outside a single order's fetch and save ends this worker. It is
                    // logged once and never retried.
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    //释放信号同时，可以执行几个线程，根据类Semaphore 初始化确定
                    semaphore.Release();
                    //设为true时SET该线程  ，结束等待
                    kp.Key.Set();
                    // After releasing its slot and setting its handle, the worker aborts itself,
                    // which ends the thread.
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            // Clearing the flag first stops the paging loop and makes workers quit before their
            // next order.
            this._stopThread = false;
            try
            {
                // The keys are copied first, so the loop reads a fixed list of ids.
                List<int> alThreadKeys = new List<int>(_threadList.Keys);
                for (int i = 0; i < alThreadKeys.Count; i++)
                {
                    if (_threadList[alThreadKeys[i]].IsAlive || _threadList[alThreadKeys[i]] != null)
                    {
                        // Aborting a worker that is waiting for a semaphore slot triggers the
                        // handler in SaveOrder that sets its handles.
                        _threadList[alThreadKeys[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any exception during the aborts is swallowed, and the flag stays cleared.
                this._stopThread = false;
            }
        }

        /// <summary>
        ///  根据更新日期下载订单
        /// </summary>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downLoadMessage = new DownloadMessage();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            VOrderList1Request request = new VOrderList1Request();

            try
            {
                // Unlike the created-date path, the update range is sent as a single query with no
                // clamping or windowing. The creation range is fixed to the last three months of
                // local time.
                var start = orderConditionEntity.StartTime;
                var end = orderConditionEntity.EndTime;

                var tempend = end;
                string errCodeOrder = string.Empty;
                request.AddStart = DateTime.Now.AddMonths(-3);
                request.AddEnd = DateTime.Now;
                request.UpdateStart = start;
                request.UpdateEnd = tempend;

                if (orderConditionEntity.isWeiOrder == -1)
                {
                    request.Is_wei_order = "0";
                }
                else if (orderConditionEntity.isWeiOrder == 0)
                {
                    request.Is_wei_order = "2";
                }
                else if (orderConditionEntity.isWeiOrder == 1)
                {
                    request.Is_wei_order = "1";
                }
                // Order types are handled as in SaveOrderDetailByCreate: each ';'-separated type
                // is queried in turn, and the first failure ends the type loop.
                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    if (orderConditionEntity.State.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                    {
                        string state = orderConditionEntity.State.Trim(new char[] { ';' });
                        string[] codes = state.Split(new char[] { ';' });

                        for (int i = 0; i < codes.Length; i++)
                        {
                            request.OrderType = codes[i];
                            this.SaveOrderDetail(downLoadMessage, request, orderConditionEntity.ShopId, true);
                            if (!downLoadMessage.IsOk) break;
                        }
                    }
                    else
                    {
                        request.OrderType = orderConditionEntity.State.TrimEnd(new char[] { ';' });
                        this.SaveOrderDetail(downLoadMessage, request, orderConditionEntity.ShopId, true);
                    }
                }
                else
                {
                    this.SaveOrderDetail(downLoadMessage, request, orderConditionEntity.ShopId, true);
                }
                //保存订单修改时间
                if (downLoadMessage.IsOk)
                {
                    // On success the range end is stored as this shop's OrderUpdateTime in
                    // yyyy-MM-dd HH:mm:ss form. It is written once every page has been handed to
                    // workers, and Download waits for those workers only after this method
                    // returns.
                    ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), tempend.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            catch (Exception ex)
            {
                downLoadMessage.IsOk = false;
                downLoadMessage.ErrorMessage = ex.Message;
                downLoadMessage.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return downLoadMessage;
        }

        /// <summary>
        /// 根据订单编号保存订单详细
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="VorderInfo"></param>
        public void GetOrderDetail(Sys_shop shop, VOrderSimple VorderInfo)
        {
            VOrderGetRequest request = new VOrderGetRequest();
            // The order id from the list entry is converted to the string that the detail request
            // needs.
            request.OrderId = DataConvert.ToString(VorderInfo.OrderId);

            VOrderGetResponse response = ToolServer.SelveFen.Order.GetOrderDetail(request, shop.Id);
            // A null response or order saves nothing and raises no exception, so SaveOrder still
            // counts the order as done. Exceptions from the request or the DAO reach SaveOrder's
            // per-order catch.
            if (response != null && response.Order != null)
            {
                VOrder orderInfo = response.Order;
                DataTable districtIdAndCompanyId = _downLoadOrderDetailDao.GetDistrictIdAndCompanyId();
                _downLoadOrderDetailDao.SaveOrder(shop, orderInfo, districtIdAndCompanyId);
            }
        }

        /// <summary>
        /// 获得总订单数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // The code path leaves _tatolCount at 0, and only the date paths store their count
            // there.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return this.GetOrderTotalResultsByCode(orderConditionEntity);
            }
            else
            {
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                {
                    DownloadMessage drm = this.GetOrderTotalResultsByCreate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(drm.TotalResults);
                    return drm;
                }
                else
                {
                    DownloadMessage drm = this.GetOrderTotalResultsByUpdate(orderConditionEntity);
                    _tatolCount = DataConvert.ToInt(drm.TotalResults);
                    return drm;
                }
            }
        }

        /// <summary>
        /// 根据订单编号 获取订单个数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downLoadMessage = new DownloadMessage();
            // Counting codes needs no request, so IsOk is set true and never changed. Empty input
            // leaves TotalResults untouched.
            downLoadMessage.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                if (orderConditionEntity.OrderCodes.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                {
                    string orderCodes = orderConditionEntity.OrderCodes.Trim(new char[] { ';' });
                    string[] codes = orderCodes.Split(new char[] { ';' });
                    // Every split entry is counted, empty ones included. For example, "A;;B"
                    // counts 3, which matches the number of entries the download path tries.
                    downLoadMessage.TotalResults = codes.Length;
                }
                else
                {
                    downLoadMessage.TotalResults = 1;
                }
            }
            return downLoadMessage;
        }

        /// <summary>
        /// 根据创建日期获取订单个数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downLoadMessage = new DownloadMessage();
            VOrderList1Request request = new VOrderList1Request();
            request.ApiVersion = "1.2";
            request.PageNum = 1;
            // A page size of 1 is enough, because only TotalNum is read from each query.
            request.PageSize = 1;
            try
            {
                DateTime yida = ToolServer.Taobao.TaobaoTime;
                var start = orderConditionEntity.StartTime;
                var end = orderConditionEntity.EndTime;

                var tempend = end;

                //修改时间限制 淘宝规定订单查询时间段必须在淘宝时间3月之内
                if (start < yida.AddMonths(-3))
                {
                    // The dates are clamped and cut into the same 30-day windows as
                    // SaveOrderDetailByCreate, so the count covers the same creation-time windows
                    // the download queries.
                    start = Convert.ToDateTime(yida.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
                }

                while (start < end)
                {
                    //修改时间限制 时间范围以30天为单位
                    if ((end - start).TotalDays > 30)
                    {
                        tempend = Convert.ToDateTime(start.AddDays(29).ToString("yyyy-MM-dd") + " 23:59:59");
                    }
                    else
                    {
                        tempend = end;
                    }
                    request.AddStart = start;
                    request.AddEnd = tempend;
                    request.UpdateStart = DateTime.Now.AddMonths(-3);
                    request.UpdateEnd = DateTime.Now;
                    if (orderConditionEntity.isWeiOrder == -1)
                    {
                        request.Is_wei_order = "0";
                    }
                    else if (orderConditionEntity.isWeiOrder == 0)
                    {
                        request.Is_wei_order = "2";
                    }
                    else if (orderConditionEntity.isWeiOrder == 1)
                    {
                        request.Is_wei_order = "1";
                    }
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(new char[] { ';' });
                            string[] codes = state.Split(new char[] { ';' });

                            foreach (string tmp in codes)
                            {
                                request.OrderType = tmp;
                                // GetMessage adds the TotalNum for each window and type to the
                                // running total. A failed type breaks only the type loop, and the
                                // next window is still counted.
                                this.GetMessage(downLoadMessage, request, orderConditionEntity.ShopId);
                                if (!downLoadMessage.IsOk) break;
                            }
                        }
                        else
                        {
                            request.OrderType = orderConditionEntity.State.TrimEnd(new char[] { ';' });
                            this.GetMessage(downLoadMessage, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        this.GetMessage(downLoadMessage, request, orderConditionEntity.ShopId);
                    }
                    start = tempend;
                }
            }
            catch (Exception ex)
            {
                downLoadMessage.IsOk = false;
                downLoadMessage.ErrorMessage = ex.Message;
                downLoadMessage.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return downLoadMessage;
        }

        /// <summary>
        /// Adds the TotalNum of one query to message.TotalResults. A null response sets IsOk false
        /// and keeps the total. A response without a list keeps IsOk true and copies the service's
        /// error text.
        /// </summary>
        private void GetMessage(DownloadMessage message, VOrderList1Request request, int shopId)
        {

            VorderList1Response response = ToolServer.SelveFen.Order.GetOrderList(request, shopId);
            if (response == null)
            {
                Log.WriteLog("VOrderList1Request请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "VOrderList1Request请求失败";
                return;
            }

            var orderList = response.Orders;
            if (orderList != null)
            {
                message.IsOk = true;
                // For example, totals of 12 and 30 from two windows give 42.
                message.TotalResults = message.TotalResults + orderList.TotalNum;
            }
            else
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = response.status.ErrMsg;
            }
        }

        /// <summary>
        /// Same as GetMessage, but used by the updated-date count. Only the logged and stored error
        /// text differs.
        /// </summary>
        private void GetUpdateMessage(DownloadMessage message, VOrderList1Request request, int shopId)
        {

            VorderList1Response response = ToolServer.SelveFen.Order.GetOrderList(request, shopId);
            if (response == null)
            {
                Log.WriteLog("VorderList1Response请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "VorderList1Response请求失败";
                return;
            }

            var orderList = response.Orders;
            if (orderList != null)
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults + orderList.TotalNum;
            }
            else
            {
                message.IsOk = true;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = response.status.ErrMsg;
            }
        }

        /// <summary>
        /// 根据订单修改时间获取订单个数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUpdate(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage downLoadMessage = new DownloadMessage();
            VOrderList1Request request = new VOrderList1Request();
            request.ApiVersion = "1.2";
            request.PageNum = 1;
            request.PageSize = 1;
            try
            {
                var start = orderConditionEntity.StartTime;
                var end = orderConditionEntity.EndTime;

                var tempend = end;
                // The updated-date count uses one-day windows with no clamping. While more than
                // 1440 minutes remain, a window ends exactly 24 hours after its start. For
                // example, 2.5 days give windows of 24, 24 and 12 hours.
                while (start < end)
                {
                    //修改时间限制 时间范围以1天为单位
                    if ((end - start).TotalMinutes > 1440)
                    {
                        tempend = start.AddDays(1);

                    }
                    else
                    {
                        tempend = end;
                    }
                    request.AddStart = DateTime.Now.AddMonths(-3);
                    request.AddEnd = DateTime.Now;
                    request.UpdateStart = start;
                    request.UpdateEnd = tempend;


                    if (orderConditionEntity.isWeiOrder == -1)
                    {
                        request.Is_wei_order = "0";
                    }
                    else if (orderConditionEntity.isWeiOrder == 0)
                    {
                        request.Is_wei_order = "2";
                    }
                    else if (orderConditionEntity.isWeiOrder == 1)
                    {
                        request.Is_wei_order = "1";
                    }
                    if (!string.IsNullOrEmpty(orderConditionEntity.State))
                    {
                        if (orderConditionEntity.State.Trim(new char[] { ';' }).IndexOf(";") >= 0)
                        {
                            string state = orderConditionEntity.State.Trim(new char[] { ';' });
                            string[] codes = state.Split(new char[] { ';' });

                            foreach (string tmp in codes)
                            {
                                request.OrderType = tmp;
                                this.GetUpdateMessage(downLoadMessage, request, orderConditionEntity.ShopId);
                                if (!downLoadMessage.IsOk) break;
                            }
                        }
                        else
                        {
                            request.OrderType = orderConditionEntity.State.TrimEnd(new char[] { ';' });
                            this.GetUpdateMessage(downLoadMessage, request, orderConditionEntity.ShopId);
                        }
                    }
                    else
                    {
                        this.GetUpdateMessage(downLoadMessage, request, orderConditionEntity.ShopId);
                    }
                    // Unlike the created-date count, a failed query here stops all remaining
                    // windows.
                    if (!downLoadMessage.IsOk)
                    {
                        break;
                    }
                    start = tempend;

                }

            }
            catch (Exception ex)
            {
                downLoadMessage.IsOk = false;
                downLoadMessage.ErrorMessage = ex.Message;
                downLoadMessage.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }
            return downLoadMessage;
        }
        #endregion

        #region 相关方法

        /// <summary>
        /// 京东获取订单打印地址
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns></returns>
        private BeltaRel.Domain.Order.OrderPrintData DownLoadOrderPrintDataByOrderId(string orderId, int shopId)
        {
            // Asks ToolServer.JD for the print data of one order. A null response is logged and
            // returns null.
            OrderPrintDataGetRequest request = new OrderPrintDataGetRequest();
            request.OrderId = orderId;
            OrderPrintDataGetResponse response = ToolServer.JD.Order.OrderPrintDataGet(request, shopId);
            if (response == null)
            {
                Log.WriteLog("获取订单(" + orderId + ")面单打印数据失败,OrderPrintDataGetResponse返回null");
                return null;
            }

            return response.OrderPrintDataGetResult.ApiOrderPrintData;
        }

        private IList<Ware> GetListWareByIds(string wareIds, int shopId)
        {
            // Requests only the ware_id and logo fields for the given ware ids. If no response
            // comes back, the failure is logged and null is returned.
            WareListRequest request = new WareListRequest();

            //需要返回的字段查看文档：http://jos.jd.com/doc/api.htm?apiName=360buy.ware.list#-wares
            request.Fields = "ware_id,logo";
            request.WareIds = wareIds;

            WareListResponse response = ToolServer.JD.Item.WareList(request, shopId);
            if (response == null)
            {
                Log.WriteLog("获取商品详情失败(id=" + wareIds + "),WareListResponse返回null");
                return null;
            }

            return response.WareList;
        }

        /// <summary>
        /// Makes two calls. The ware's SKU list gives the attribute value id of the SKU that
        /// matches skuId, and that id selects the property images, whose first URL is returned. A
        /// missing or error response, or an empty list, returns null.
        /// </summary>
        private string GetProductUrl(string wareIds, string skuId, int shopId)
        {
            /*1.通过获取单个商品的SKU信息查询SKU的属性，2.根据SKU属性Id获取商品图片*/
            WareSkusGetRequest request1 = new WareSkusGetRequest();

            //设置需要返回的字段，文档：http://jos.jd.com/doc/api.htm?apiName=360buy.ware.skus.get#-skus
            request1.Fields = "sku_id,ware_id,status,attributes,color_value";
            request1.WareIds = wareIds;

            WareSkusGetResponse response1 = ToolServer.JD.SKU.SkusGet(request1, shopId);
            if (response1 != null && !response1.IsError)
            {
                if (response1.Skus.Count > 0)
                {
                    //SKU属性值Id
                    string attributeValueId = string.Empty;

                    // If several SKUs match skuId, the attributes of the last match are used.
                    for (int j = 0; j < response1.Skus.Count; j++)
                    {
                        if (DataConvert.ToString(response1.Skus[j].SkuId) == skuId)
                        {
                            attributeValueId = response1.Skus[j].Attributes;
                        }
                    }


                    WarePropimgsGetRequest request2 = new WarePropimgsGetRequest();

                    //需要返回的字段查看文档：http://jos.jd.com/doc/api.htm?apiName=360buy.ware.propimgs.get#-propimgs

                    request2.Fields = "color_id,ware_id,img_id,img_url,is_main";

                    //商品编号
                    request2.WareId = wareIds;

                    //SKU属性值编号
                    request2.AttributeValueId = attributeValueId;

                    WarePropimgsGetResponse response2 = ToolServer.JD.Item.WarePropimgsGet(request2, shopId);

                    if (response2 != null && !response2.IsError)
                    {
                        if (response2.WarePropimg.Count > 0)
                        {
                            return response2.WarePropimg[0].ImgUrl;
                        }
                    }

                }
            }

            return null;
        }

        /// <summary>
        /// 京东获取订单类型名称
        /// </summary>
        /// <param name="orderType">类型Id</param>
        /// <returns></returns>
        private string GetOrderTypeName(int orderType)
        {
            // Only 22, 23 and 25 have their own text. Every other code, including unknown ones,
            // gets the default text.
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
        /// 京东获取优惠券类型
        /// </summary>
        /// <param name="couponType">优惠卷类型</param>
        /// <returns></returns>
        private string GetCouponType(int couponType)
        {
            // Unknown coupon types return an empty string.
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
        /// 京东获取送货时间类型
        /// </summary>
        /// <param name="delverType">送货类型</param>
        /// <returns></returns>
        private string GetSendGoodsTime(string delverType)
        {
            // Values other than "1" to "3" are returned unchanged.
            switch (delverType)
            {
                case "1": return "只工作日送货(双休日、假日不用送)";
                case "2": return "只双休日、假日送货(工作日不用送)";
                case "3": return "工作日、双休日与假日均可送货";
            }
            return delverType;
        }

        #endregion 相关方法

        #region 事件
        /// <summary>
        /// Raised from worker threads as well as from the calling thread, so handlers cannot assume
        /// they run on the thread that started the download. Workers raise it while holding
        /// _lockobj.
        /// </summary>
        public event DownloadProgressChanged ProgressChanged;
        private void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        private void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        /// <summary>
        /// Raising is skipped when no handler is attached.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// Raised once per Download on the calling thread, after any workers of that run have
        /// finished.
        /// </summary>
        public event DownloadEnded DownloadEnded;
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion 事件

        public string ToolCode { get; set; }
    }
}
