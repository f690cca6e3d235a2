/*
 * Downloads orders for one shop from the ToolServer.MT.Order API and saves each through the DAO,
 * in a mode chosen by GetOrderTotalResults: a list of order codes, the paged not-delivered list,
 * or a time range split into 23-hour windows. Batches of codes and not-delivered pages go to up to
 * five SaveOrder threads that fetch and save each order, while the time-range mode starts one
 * GetMessage thread per window and status. Workers share a semaphore, counters guarded by
 * _lockobj, the _orderCode set guarded by _lockdowm, and the _waits handles the caller blocks on.
 * GetOrderTotalResults must start every run, since it creates the semaphore and resets that state.
 */
using Jalrero.OrderCommon.SmsTmp.IService;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.DbEntity.XsdDataSet;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.DbEntity.Enum;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using jalrero.MTOrderPrint.Common;
namespace jalrero.MTOrderPrint.Service
{
    /// <summary>
    /// Instance fields hold the state of a single run and are reset by GetOrderTotalResults. The
    /// lock objects and the _threadList map are static, so every instance shares them: saves made
    /// by two services running at once are serialized on the same lock, and each run's
    /// GetOrderTotalResults replaces the map for all of them.
    /// </summary>
    public class DownloadOfMTOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Set only when the not-delivered loop ends normally; while it is false,
        /// SaveOrderDetaileByCreate1 stretches each batch of 100 or more codes to at least five
        /// seconds.
        /// </summary>
        private bool _requestFinish = false;
        //店铺
        private Sys_shop _sysShop;
        //是否覆盖
        private bool _isCover = false;
        //是否排序
        private bool _isSort = false;
        //已下载的张数
        private int _currentNum = 0;
        //重复的张数
        private int _falseNum = 0;
        /// <summary>
        /// Serializes the DAO saves of the list-query path, every increment of _currentNum and
        /// _falseNum, and every append to _failOrderCode, so counts and progress events stay
        /// consistent across worker threads.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Guards _orderCode, the per-run list of order ids already taken by a list query, so an
        /// order returned by two overlapping windows or two status queries is saved once.
        /// </summary>
        private static readonly object _lockdowm = new object();
        //增加线程数
        private static readonly object _lockThreadCount = new object();
        private static readonly object _lockCount = new object();
        /// <summary>
        /// Created per run in GetOrderTotalResults; each GetMessage or SaveOrder worker holds one
        /// slot while it works, so more threads may exist than run at once.
        /// </summary>
        private Semaphore semaphore;
        /// <summary>
        /// Returned by Download as is; no method in this class sets its fields.
        /// </summary>
        private DownloadMessage _message = new DownloadMessage();
        //是否停止线程
        private bool _stopThread = true;
        //页
        private int _page = 1;
        //页数
        private int _pageSize;
        //线程数
        private int _threadCount = 0;
        //排序ＤＴ
        private DataTable _sortingDT = new DataTable();
        //关闭订单编号
        private static Dictionary<string, string> _dicOrderCode;
        //线程队列
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        //线程等待
        private List<EventWaitHandle> _waits = new List<EventWaitHandle>();
        //下载详细Dao
        private IDownloadOfMTDetailDao _downloadOfPDDDetailDao;
        private ISmsSendMessageService _smsSendMessageService;

        //订单编号集合
        private IList<string> _orderCode = new List<string>();
        //保存失败的订单编号
        private string _failOrderCode = string.Empty;

        /// <summary>
        /// 是否停止下载,中断本次下载
        /// </summary>
        private bool _isStopDown = false;
        //开始下载时间
        private DateTime _startDownTime;
        //总请求条数
        private int _tatolRequestCount;
        private bool _isWait = false;
        private int _waitCount = 0;
        /// <summary>
        /// Stores the DAO and registers it with the base service through RegisterDao.
        /// </summary>
        public DownloadOfMTOrderDetailService(IDownloadOfMTDetailDao DownloadOfIxvonexOrderDetailDao, ISmsSendMessageService smsSendMessageService)
        {
            this._downloadOfPDDDetailDao = DownloadOfIxvonexOrderDetailDao;
            this._smsSendMessageService = smsSendMessageService;
            RegisterDao(this._downloadOfPDDDetailDao);
        }
        /// <summary>
        /// Starts no work: downloads run through GetOrderTotalResults, and this returns the
        /// _message field unchanged.
        /// </summary>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            return _message;

        }
        /// <summary>
        /// Entry point of a run: it resets all per-run state, creates the semaphore, then picks the
        /// mode. The state must be set before dispatch because the worker methods read _sysShop,
        /// _isCover, _isSort and _sortingDT from fields rather than from orderConditionEntity.
        /// </summary>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Loaded once per run and passed to every DAO save as _sortingDT.
            DataTable refundWithDistrictDataTable = _downloadOfPDDDetailDao.GetDistrictIdAndCompanyId();
            _sortingDT = refundWithDistrictDataTable;
            // Slot count is twice the logical processor count plus two: 4 processors give 10, and
            // a single processor gives 4, which the check raises to the minimum of 5.
            int processorCount = System.Environment.ProcessorCount * 2 + 2;
            if (processorCount < 5)
            {
                processorCount = 5;
            }
            // Initial and maximum counts are equal, so every slot starts free.
            semaphore = new Semaphore(processorCount, processorCount);
            _requestFinish = false;
            _isStopDown = false;
            _currentNum = 0;
            _falseNum = 0;
            // true lets SaveOrder threads continue; Stop sets it to false.
            _stopThread = true;
            _page = 1;
            _tatolRequestCount = 0;
            _startDownTime = DateTime.Now;//开始下载时间

            _threadCount = 0;
            // Fresh collections drop the handles and thread entries of a previous run, so Stop and
            // the waits only see this run's workers.
            _threadList = new Dictionary<int, Thread>();

            _waits = new List<EventWaitHandle>();
            Sys_shop shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;
            _isSort = orderConditionEntity.IsSortProperty;
            // Cleared per run, so orders saved in an earlier run pass the duplicate check again.
            _orderCode = new List<string>();
            _isWait = false;
            _waitCount = 0;
            // A code search takes precedence over CreateOrUpdate; NotDeliver uses the
            // not-delivered list, and every other value goes to the time-range query.
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }
            if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.NotDeliver.ToString())
            {
                DownloadMessage message = null;

                message = GetOrderTotalResultsByUnDeliver(orderConditionEntity);


                return message;
            }
            else
            {
                DownloadMessage message = null;
                message = GetOrderTotalResultsByCreate(orderConditionEntity);
                return message;

            }
        }
        /// <summary>
        /// 根据订单号Code下载详细
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {

                // Trimming ';' first makes 'A;B;' count as two codes and 'A;' as one.
                if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                {
                    string[] orderCodeArr = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                    message.TotalResults = orderCodeArr.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }

            }
            message = SaveOrderDetailByCode(orderConditionEntity);
            return message;
        }

        /// <summary>
        /// Saves the orders named in OrderCodes. Several codes are cut into batches of 100 and each
        /// batch is saved by SaveOrderDetaileByCreate1 on saver threads, one batch at a time; a
        /// single code is saved on the calling thread. Failed codes are written to user config as a
        /// ';'-joined list. With an empty OrderCodes it returns a default message and writes
        /// nothing.
        /// </summary>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            string FailOrderCode = string.Empty;
            DownloadMessage message = new DownloadMessage();

            int k = 0;
            int failNum = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {


                    // Each code has CR LF removed and is trimmed before use; empty entries between
                    // two ';' are kept and sent like any other code.
                    if (orderConditionEntity.OrderCodes.Trim(';').IndexOf(";") >= 0)
                    {
                        string[] orderCodeArr = orderConditionEntity.OrderCodes.Trim(';').Split(';');
                        message.TotalResults = orderCodeArr.Length;
                        //拆分订单数组
                        Dictionary<int, IList<string>> dicOrder = new Dictionary<int, IList<string>>();
                        int index = 0;
                        #region 拆分数组
                        for (int i = 0; i < orderCodeArr.Length; i++)
                        {
                            if (dicOrder.ContainsKey(index))
                            {
                                dicOrder[index].Add(orderCodeArr[i].Replace("\r\n", "").Trim());
                            }
                            else
                            {
                                dicOrder[index] = new List<string>()
                                {
                                    orderCodeArr[i].Replace("\r\n", "").Trim()
                                };
                            }
                            // index advances after every 100th code, so 250 codes give batches 0,
                            // 1 and 2 of 100, 100 and 50, and 200 codes give exactly two batches
                            // because no code follows the last advance.
                            if ((i + 1) % 100 == 0)
                            {
                                index++;
                            }
                        }
                        #endregion

                        #region 排序下载
                        if (dicOrder != null && dicOrder.Count > 0)
                        {
                            // _page starts at 0 and is incremented before each batch, so progress
                            // events from SaveOrder number batches from 1.
                            _page = 0;
                            _failOrderCode = string.Empty;
                            foreach (int key in dicOrder.Keys)
                            {
                                // Counters are reset per batch because SaveOrder reports
                                // _currentNum against this batch's _pageSize; once
                                // SaveOrderDetaileByCreate1 returns, its threads are done and the
                                // batch's successes can be added to SuceesTotal.
                                _currentNum = 0;
                                _falseNum = 0;
                                _pageSize = Renrafen.CommonUtil.DataConvert.ToInt(dicOrder[key].Count);
                                _page++;
                                FireInitProgessBared(_pageSize);
                                SaveOrderDetaileByCreate1(orderConditionEntity, dicOrder[key]);
                                //加载完一批数据后.保存完当前进度
                                message.SuceesTotal += _currentNum - _falseNum;
                            }
                            // _failOrderCode holds the 'code;' entries appended by saver threads
                            // during all batches.
                            FailOrderCode = _failOrderCode;
                        }
                        #endregion
                        else
                        {
                            #region 正常
                            // Sequential path: codes are saved one by one on the calling thread,
                            // stopping early when _isStopDown is set, with k counting successes
                            // and progress reported after each code.
                            for (int i = 0; i < orderCodeArr.Length; i++)
                            {
                                bool isDown = false;

                                if (_isStopDown)
                                    break;
                                isDown = SaveOrderDetailByCode(orderCodeArr[i].Replace("\r\n", "").Trim(), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty, orderConditionEntity.IsSortProperty);
                                if (isDown)
                                {
                                    k++;
                                }
                                else
                                {
                                    failNum++;
                                    // Failures are joined as 'code;', the same separator the input
                                    // uses.
                                    FailOrderCode = FailOrderCode + orderCodeArr[i].Replace("\r\n", "") + ";";
                                }
                                FireProgressChanged(0, orderCodeArr.Length, i + 1, k, "已下载" + (i + 1) + "个订单。");

                            }
                            #endregion
                        }
                    }
                    else
                    {
                        bool saveSucces = false;
                        
                            // A single code is saved on the calling thread, so no semaphore slot
                            // or wait handle is involved.
                            saveSucces = SaveOrderDetailByCode(orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim(), orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty, orderConditionEntity.IsSortProperty);
                        
                        message.TotalResults = 1;
                        if (saveSucces)
                        {
                            message.SuceesTotal = 1;
                        }
                        else
                        {
                            message.SuceesTotal =0;
                            FailOrderCode = orderConditionEntity.OrderCodes.Replace("\r\n", "").Trim();

                        }
                        FireProgressChanged(0, 1, 1, (int)message.SuceesTotal, "已下载1个订单");

                    }
                    message.IsOk = true;
                }
                catch (Exception ex)
                {
                    // Any exception ends the run with IsOk false; orders already saved stay saved,
                    // and FailOrderCode holds only the failures recorded before it.
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;

                    Log.WriteLog(ex.Message);
                }
                // Written for every non-empty input and replaces the stored value, so a run
                // without failures clears the list left by the previous run.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MTFailCode", "MTCode", FailOrderCode);
            }
            return message;
        }

        /// <summary>
        /// Fetches one order's detail by id and saves it with the given flags and _sortingDT. It
        /// returns false, after logging, when the response or its Order is null or a call throws;
        /// it returns true once the DAO call returns, without looking at the DAO's result. The save
        /// here is outside _lockobj, so several SaveOrder threads can call the DAO at the same
        /// time.
        /// </summary>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isCover, bool isSort)
        {
            // The shop is fetched again for each code rather than read from _sysShop.
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            RALVENIX.request.GetOrderDetailRequest request = new RALVENIX.request.GetOrderDetailRequest();
            request.OrderId = code.Replace("\r\n", "").Trim();
            try
            {

                RALVENIX.response.GetOrderDetailResponse response = ToolServer.MT.Order.GetOrderDetail(request, shopId);
                if (response == null)
                {
                    Log.WriteLog("订单下载失败,订单编号:" + code);
                    return false;
                }
                RALVENIX.Object.Order.Order Orders;
                if (response.Order != null)
                {

                    Orders = response.Order;
                    if (Orders == null)
                    {
                        Log.WriteLog("订单下载失败,订单编号:" + code);
                        return false;
                    }
                    _downloadOfPDDDetailDao.SaveOrderDetail(Orders, shop, isCover, isSort, _sortingDT);
                }
                else
                {
                    Log.WriteLog("订单下载失败,订单编号:" + code);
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
        /// 获取未发货订单信息
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByUnDeliver(OrderConditionEntity orderConditionEntity)
        {
            // Runs the not-delivered download with pages of 100. An exception sets IsOk false and
            // TotalResults 0, even when earlier pages were already saved.
            DownloadMessage message = new DownloadMessage();
            RALVENIX.request.GetUnDeliverOrderRequest request = new RALVENIX.request.GetUnDeliverOrderRequest();
            try
            {


                request.PageSize = 100;//每页多少（翻页用）

                GetUnDeliverMessage(message, request, orderConditionEntity);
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
        /// Wraps the page request for background use: an exception is logged with the page number
        /// and turned into a null response, so EndInvoke hands back null instead of throwing.
        /// </summary>
        private void ReturnUnDeliverResponse(RALVENIX.request.GetUnDeliverOrderRequest request, out RALVENIX.response.GetUnDeliverOrderResponse response, int shopId)
        {
            try
            {
                response = ToolServer.MT.Order.GetUnDeliverOrder(request, shopId);

            }
            catch (Exception ex)
            {
                string s = ex.Message;
                Log.WriteLog("萌推下载第" + request.Page + "页下载失败:" + DateTime.Now.ToString());
                response = null;
            }
        }
        /// <summary>
        /// Matches ReturnUnDeliverResponse so it can run through BeginInvoke; the response reaches
        /// the caller through the out argument of EndInvoke.
        /// </summary>
        private delegate void GetUnDeliverResponse(RALVENIX.request.GetUnDeliverOrderRequest request, out RALVENIX.response.GetUnDeliverOrderResponse response, int shopId);
        /// <summary>
        /// Pages through the not-delivered list, overlapping network and saving: while page n's ids
        /// are saved by SaveOrderDetaileByCreate1, page n+1 is requested in the background.
        /// Example: page 1 is fetched synchronously; in the first pass page 2 is requested, page 1
        /// is saved, then EndInvoke supplies page 2 for the next pass. It stops on a null or empty
        /// response, a message other than 'SUCCESS', or _isStopDown.
        /// </summary>
        private void GetUnDeliverMessage(DownloadMessage message, RALVENIX.request.GetUnDeliverOrderRequest request, OrderConditionEntity orderConditionEntity)
        {
            int k = 1;

            request.Page = 1;
            RALVENIX.response.GetUnDeliverOrderResponse response = ToolServer.MT.Order.GetUnDeliverOrder(request, orderConditionEntity.ShopId);
            do
            {
                // _page is the page being saved, while k already names the next page to request.
                _page = k;
                k++;
                // A null response, from the first call or from a failed prefetch, ends the run
                // with IsOk false and leaves _requestFinish false.
                if (response == null)
                {
                    Log.WriteLog("OrderListGetResponse请求失败");
                    message.IsOk = false;
                    message.TotalResults = message.TotalResults;
                    message.ErrorMessage = "OrderListGetResponse请求失败";
                    return;
                }
                if (response.UnDeliverOrder != null)
                {
                    DownloadMessage messageResult = new DownloadMessage();
                    IList<string> Orderlist = new List<string>();
                    // Reset per page so the SuceesTotal update below adds only this page's saves.
                    _currentNum = 0;
                    _falseNum = 0;
                    message.IsOk = true;

                    if (response.UnDeliverOrder.OrderList != null && response.UnDeliverOrder.OrderList.Count > 0)
                    {
                        // TotalResults adds every listed order, including ones whose save later
                        // fails.
                        message.TotalResults += response.UnDeliverOrder.OrderList.Count;
                        _pageSize = Renrafen.CommonUtil.DataConvert.ToInt(response.UnDeliverOrder.OrderList.Count);
                        //4、初始化当前线程的进度条
                        FireInitProgessBared(_pageSize);

                        StringBuilder sb = new StringBuilder();
                        foreach (RALVENIX.Object.Order.Order order in response.UnDeliverOrder.OrderList)
                        {
                            // Only ids are kept; SaveOrderDetailByCode fetches each order's detail
                            // again before saving.
                            Orderlist.Add(order.OrderId);
                        }

                        if (Orderlist.Count > 0)
                        {



                            #region 同步   
                            // A fresh wait list per page makes SaveOrderDetaileByCreate1 wait only
                            // for this page's saver threads.
                            _waits = new List<EventWaitHandle>();
                            request.Page = k;

                            //异步下载下一页数据
                            GetUnDeliverResponse orderResponse = new GetUnDeliverResponse(ReturnUnDeliverResponse);
                            // The shared request object already carries Page = k, so the
                            // background call fetches the next page while this page is saved.
                            IAsyncResult asyncHandler = orderResponse.BeginInvoke(request, out response, orderConditionEntity.ShopId, null, null);

                            //处理订单数据
                            SaveOrderDetaileByCreate1(orderConditionEntity, Orderlist);

                            //等待异步下载结束
                            orderResponse.EndInvoke(out response, asyncHandler);
                            #endregion


                        }

                        //4、加载完一批数据后.保存完当前进度
                        message.SuceesTotal += _currentNum - _falseNum;
                    }



                }
                else
                {
                    // A response without UnDeliverOrder ends the run with IsOk true; only the log
                    // records the API message.
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                    Log.WriteLog("萌推下载第" + k + "页下载失败:" + DateTime.Now.ToString() + "原因：" + response.Message);
                    return;
                }


            } while (Renrafen.CommonUtil.DataConvert.ToInt(response.UnDeliverOrder.OrderList.Count) > 0 && response.Message == "SUCCESS" && !_isStopDown);


            // Marks the run as finished; both flags are reset by the next GetOrderTotalResults.
            _isStopDown = true;
            _requestFinish = true;
            return;

        }



        /// <summary>
        /// Seconds from dt to the constant below, which equals a Unix timestamp when dt is a UTC+8
        /// wall-clock time; dt.Kind is not consulted. Example: one hour after that constant gives
        /// 3600.
        /// </summary>
        public int getTimeStamp(DateTime dt)
        {
            DateTime dtStart = new DateTime(1970, 1, 1, 8, 0, 0);
            return Renrafen.CommonUtil.DataConvert.ToInt((dt - dtStart).TotalSeconds);
        }
        /// <summary>
        /// 付款下载状态
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCreate(OrderConditionEntity orderConditionEntity)
        {
            // Walks the requested range backwards in windows of at most 23 hours and, for each
            // window, starts one GetMessage thread per status or refund value to query. After the
            // loop it blocks until every started thread has set its handle, or calls Stop when
            // none started or a stop was requested. The bar is sized to 100 because
            // SaveOrderDetail restarts it every 100 saves.
            FireInitProgessBared(100);
            DownloadMessage message = new DownloadMessage();

            try
            {
                DateTime pddtime = ToolServer.Taobao.TaobaoTime;


                DateTime time = orderConditionEntity.StartTime;
                DateTime pdddate = orderConditionEntity.EndTime;
                // Ranges of 29 whole days or more keep only their last 29 days; TimeSpan.Days
                // counts whole days, so 28 days 23 hours passes unchanged.
                if ((pdddate - time).Days >= 29)//宝贝或者订单
                {
                    time = pdddate.AddDays(-29);
                }
                DateTime dt = DateTime.Now;
                bool isok = true;

                while (isok)
                {
                    if (_isStopDown)
                        break;
                    // 82800 seconds is 23 hours. Example: a 36-hour range ending at E gives window
                    // one from E-23h to E and window two from the start to E-23h, after which isok
                    // is false and the loop ends.
                    if ((pdddate - time).TotalSeconds > 82800)//23小时
                    {
                        dt = pdddate.AddSeconds(-82800);


                    }
                    else
                    {
                        dt = time;
                        isok = false;
                    }
                    // Both values '-1' give one query per window with the converted values as
                    // status and refund.
                    if (orderConditionEntity.RefundState == "-1" && orderConditionEntity.State == "-1")
                    {
                        int state = Renrafen.CommonUtil.DataConvert.ToInt(orderConditionEntity.State);
                        int orderRefund = Renrafen.CommonUtil.DataConvert.ToInt(orderConditionEntity.RefundState);
                        StartQueryThread(message, dt, pdddate, orderConditionEntity, state, orderRefund);
                    }
                    else
                    {
                        //含有退款状态
                        if (orderConditionEntity.RefundState.IndexOf(";") >= 0)
                        {
                            string[] b = orderConditionEntity.RefundState.Trim(';').Split(';');


                            foreach (string str in b)
                            {
                                int state = 5; //退货成功
                                int orderRefund = Renrafen.CommonUtil.DataConvert.ToInt(str);
                                StartQueryThread(message, dt, pdddate, orderConditionEntity, state, orderRefund);
                            }
                            if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                            {
                                string[] c = orderConditionEntity.State.Trim(';').Split(';');
                                foreach (string str in c)
                                {
                                    int state = Renrafen.CommonUtil.DataConvert.ToInt(str);
                                    int orderRefund = 0;
                                    StartQueryThread(message, dt, pdddate, orderConditionEntity, state, orderRefund);
                                }
                            }
                            else
                            {
                                int state = Renrafen.CommonUtil.DataConvert.ToInt(orderConditionEntity.State.Trim(';'));//普通发货
                                int orderRefund = 0;
                                StartQueryThread(message, dt, pdddate, orderConditionEntity, state, orderRefund);
                            }
                        }
                        else//发货状态里面含有分号隔开
                        {
                            // RefundState without ';' is not queried here, even when it is a
                            // single value other than '-1'; only the State values are, each with
                            // refund 0.
                            if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)
                            {
                                string[] c = orderConditionEntity.State.Trim(';').Split(';');
                                foreach (string str in c)
                                {
                                    int state = Renrafen.CommonUtil.DataConvert.ToInt(str);
                                    int orderRefund = 0;
                                    StartQueryThread(message, dt, pdddate, orderConditionEntity, state, orderRefund);
                                }
                            }
                            else
                            {
                                int state = Renrafen.CommonUtil.DataConvert.ToInt(orderConditionEntity.State.Trim(';'));//普通发货
                                int orderRefund = 0;
                                StartQueryThread(message, dt, pdddate, orderConditionEntity, state, orderRefund);
                            }
                        }
                    }
                    // The next window ends where this one started, so neighbours share that
                    // boundary; orders returned by both are dropped by the _orderCode check.
                    pdddate = dt;
                }
            }
            catch (Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;
                Log.WriteLog(ex.Message);
            }

            // Blocks the caller until every worker has set its handle, unless nothing started or a
            // stop was requested, in which case Stop aborts whatever is recorded.
            if (_waits != null && _waits.Count > 0 && !_isStopDown)
            {
                WaitAllThreadListClose(_waits);


            }
            else
            {
                Stop();
            }
            // TotalResults was summed by the workers on the shared message, so this is new orders
            // listed minus failed saves.
            message.SuceesTotal = message.TotalResults - _falseNum;

            return message;

        }
        /// <summary>
        /// Starts one background GetMessage thread for one window, status and refund value, after
        /// waiting while more than 50 are counted, so at most 51 are counted at once. A failure to
        /// start is logged and that query is skipped.
        /// </summary>
        private void StartQueryThread(DownloadMessage message, DateTime startTime, DateTime endTime, OrderConditionEntity orderConditionEntity, int state, int orderRefund)
        {



            try
            {
                while (_threadCount > 50)
                {

                    // DoEvents keeps a Windows Forms message loop on this thread pumping during
                    // the wait, and the 100 ms sleep limits the polling.
                    Application.DoEvents();
                    Thread.Sleep(100);

                }
                DowmEntity ow = new DowmEntity();
                ow.Message = message;
                ow.OrderCondition = orderConditionEntity;
                // Window bounds are sent as seconds from getTimeStamp.
                ow.startTime = getTimeStamp(startTime);
                ow.endTime = getTimeStamp(endTime);
                ow.state = state;
                ow.orderRefund = orderRefund;
                // One-entry dictionary pairing the worker's wait handle with its parameters;
                // GetMessage reads both from the thread argument.
                Dictionary<EventWaitHandle, DowmEntity> dic = new Dictionary<EventWaitHandle, DowmEntity>();
                ManualResetEvent mh = new ManualResetEvent(false);
                _waits.Add(mh);
                Thread th = new Thread(GetMessage);
                th.IsBackground = true;
                dic.Add(mh, ow);
                th.Start(dic);

                // The count and map entry are updated after Start under _lockThreadCount, the lock
                // GetMessage's finally block also takes.
                lock (_lockThreadCount)
                {
                    _threadCount++;
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("开启下载线程失败，原因" + ex);
            }
        }
        //下载订单
        private void GetMessage(object obj)
        {
            // Takes a semaphore slot before any API call, so query and saver threads together
            // never run more than the run's slot count at once.
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // If the thread is aborted while waiting, its handle is set so the caller's
                // WaitAll does not hang; ThreadAbortException is rethrown at the end of this
                // catch, so the thread ends without releasing a slot it never took.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)obj).Keys)
                {
                    ewh.Set();
                }
            }
            DownloadMessage message = new DownloadMessage();
            Dictionary<EventWaitHandle, DowmEntity> dic = obj as Dictionary<EventWaitHandle, DowmEntity>;

            foreach (KeyValuePair<EventWaitHandle, DowmEntity> item in dic)
            {
                try
                {
                    DowmEntity ow = item.Value;
                    message = ow.Message;
                    OrderConditionEntity orderConditionEntity = ow.OrderCondition;

                    //下载订单
                    RALVENIX.request.GetOrderListRequest request = new RALVENIX.request.GetOrderListRequest();
                    RALVENIX.request.GetIncrementOrderListRequest incrementRequest = new RALVENIX.request.GetIncrementOrderListRequest();
                    // Create queries by success time; every other CreateOrUpdate value uses the
                    // incremental query by update time. SaveOrderDetail resets Page and PageSize
                    // itself.
                    if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
                    {
                        request.StartSuccessTime = ow.startTime;
                        request.EndSuccessTime = ow.endTime;
                        request.RefundStatus = ow.orderRefund;

                        request.Page = 1;
                        request.PageSize = 1;
                        request.ProcessStatus = ow.state;
                        SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }
                    else
                    {
                        incrementRequest.StartUpdateAt = ow.startTime;
                        incrementRequest.EndUpdateAt = ow.endTime;
                        incrementRequest.RefundStatus = ow.orderRefund;
                        incrementRequest.Page = 1;
                        incrementRequest.PageSize = 1;
                        incrementRequest.ProcessStatus = ow.state;
                        SaveOrderDetail(message, incrementRequest, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                    }


                }
                catch (Exception ex)
                {
                    Log.WriteLog("拼多多下载下载失败:" + DateTime.Now.ToString() + "原因：" + ex.Message);
                    // A failed window is only logged; IsOk stays true, so the run's result does
                    // not show it.
                    message.IsOk = true;
                    message.TotalResults = message.TotalResults;
                }
                finally
                {
                    // Cleanup order: count, map entry, slot, then handle, so a waiter wakes only
                    // after the slot is free and the thread is off the map.
                    lock (_lockThreadCount)
                    {
                        _threadCount--;
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    }

                    semaphore.Release();
                    item.Key.Set();
                    // The self-abort ends the thread; StartQueryThread puts one entry in the
                    // dictionary, so the loop has nothing left.
                    Thread.CurrentThread.Abort();
                }

            }

        }
        /// <summary>
        /// Same role as ReturnUnDeliverResponse for the created-order list: exceptions become a
        /// null response, logged with the page number.
        /// </summary>
        private void ReturnCreateOrderListResponse(RALVENIX.request.GetOrderListRequest request, out RALVENIX.response.GetOrderListResponse response, int shopId)
        {
            try
            {
                response = ToolServer.MT.Order.GetOrderList(request, shopId);

            }
            catch (Exception ex)
            {
                string s = ex.Message;
                Log.WriteLog("拼多多下载第" + request.Page + "页下载失败:" + DateTime.Now.ToString());
                response = null;
            }
        }
        /// <summary>
        /// Incremental-list counterpart of ReturnCreateOrderListResponse, with the same
        /// null-on-exception rule.
        /// </summary>
        private void ReturnIncrementsOrderListResponse(RALVENIX.request.GetIncrementOrderListRequest incrementRequest, out RALVENIX.response.GetIncrementOrderListResponse incrementresponse, int shopId)
        {
            try
            {
                incrementresponse = ToolServer.MT.Order.GetIncrementOrderList(incrementRequest, shopId);

            }
            catch (Exception ex)
            {
                string s = ex.Message;
                Log.WriteLog("拼多多下载第" + incrementRequest.Page + "页下载失败:" + DateTime.Now.ToString());
                incrementresponse = null;
            }
        }
        /// <summary>
        /// Delegate types for the two wrappers above, used to prefetch the next page through
        /// BeginInvoke and EndInvoke.
        /// </summary>
        private delegate void GetCreateOrderListResponse(RALVENIX.request.GetOrderListRequest request, out RALVENIX.response.GetOrderListResponse response, int shopId);
        private delegate void GetIncrementsOrderListResponse(RALVENIX.request.GetIncrementOrderListRequest incrementRequest, out RALVENIX.response.GetIncrementOrderListResponse incrementresponse, int shopId);
        /// <summary>
        /// 等待所有线程处理完毕
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll takes at most 64 handles, so larger lists are waited in chunks of
            // 64. Example: 150 handles give minNum 2, chunks 0 and 1 with handles 0-63 and 64-127,
            // and a last chunk of 22 handles (128-149) under key 3; the gap at key 2 does not
            // matter because the dictionary is only enumerated. Exactly 64 handles form one chunk.
            Dictionary<int, List<EventWaitHandle>> diclist = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int minNum = waits.Count / 64;
                int lastNum = 0;

                for (int j = 0; j < minNum; j++)
                {
                    List<EventWaitHandle> dod = new List<EventWaitHandle>();
                    int isok = 0;
                    for (int i = j * 64; i < (j + 1) * 64; i++)
                    {
                        dod.Add(waits[i]);
                        isok++;
                    }
                    diclist.Add(j, dod);
                }

                if (waits.Count % 64 > 0)
                {
                    lastNum = waits.Count - minNum * 64;
                }

                if (lastNum > 0)
                {
                    List<EventWaitHandle> dol = new List<EventWaitHandle>();
                    int isok = 0;
                    for (int i = 0; i < lastNum; i++)
                    {
                        dol.Add(waits[minNum * 64 + i]);
                        isok++;

                    }
                    diclist.Add(minNum + 1, dol);

                }

                foreach (KeyValuePair<int, List<EventWaitHandle>> kv in diclist)
                {
                    if (kv.Value.Count > 0)
                    {
                        // Chunks are waited one after another, so the call returns only when every
                        // handle in every chunk is set.
                        EventWaitHandle.WaitAll(kv.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles: a single WaitAll. Callers in this class check Count > 0
                // first, so the array is never empty here.
                EventWaitHandle.WaitAll(waits.ToArray());
            }
        }
        /// <summary>
        /// Saves one batch of ids: StartSave spreads them over up to five SaveOrder threads, this
        /// thread then waits on _waits, and a batch of 100 or more is stretched to at least five
        /// seconds while _requestFinish is false. The returned message holds only what StartSave
        /// counted.
        /// </summary>
        private DownloadMessage SaveOrderDetaileByCreate1(OrderConditionEntity orderConditionEntity, IList<string> orderCodeList)
        {

            DownloadMessage message = new DownloadMessage();

            DateTime dt0 = DateTime.Now;

            StartSave(orderCodeList, ref message);
            bool isWait = true;
            // Only batches of at least 100 ids are padded; smaller ones, such as the last page of
            // a list, return as soon as their threads finish.
            if (orderCodeList.Count < 100)
            {
                isWait = false;
            }
            //用来等所有的数据存完
            if (_waits.Count > 0)
                WaitAllThreadListClose(_waits);



            DateTime dt1 = DateTime.Now;

            TimeSpan t = dt1 - dt0;

            double tm = t.TotalSeconds;
            //时差数
            int minNum = Renrafen.CommonUtil.DataConvert.ToInt(Math.Floor(tm)) / 5;
            if (tm < 5)
            {
                if (!_requestFinish)
                {
                    if (isWait)
                    {
                        minNum = minNum + 1;
                        DateTime dt = dt0.AddSeconds(minNum * 5);
                        TimeSpan ts = dt - dt1;
                        Thread.Sleep(ts);
                    }

                }
            }//休息5秒
            return message;
        }
        /// <summary>
        /// 开始保存数据，分五个线程保存
        /// </summary>
        private void StartSave(IList<string> orderList, ref DownloadMessage message)
        {
            // Splits the ids over up to five SaveOrder threads and registers each thread's wait
            // handle in _waits, where the caller waits for them. TotalResults grows by the ids
            // handed out, not by successes; an empty or null list sets it to 0. The ref parameter
            // is not reassigned.
            message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {

                IList<string> Data1 = new List<string>();
                IList<string> Data2 = new List<string>();
                IList<string> Data3 = new List<string>();
                IList<string> Data4 = new List<string>();
                IList<string> Data5 = new List<string>();

                // Over 20 ids are dealt round-robin by index mod 5; example: 23 ids give lists of
                // 5, 5, 5, 4 and 4. Twenty or fewer go to one thread.
                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            Data1.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            Data2.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            Data3.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            Data4.Add(orderList[i]);
                        }
                        else
                        {
                            Data5.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    Data1 = orderList;
                }
                // Holding the lock across all starts means a saver that finishes early blocks in
                // its finally until its own entry is added, so no entry is left for a finished
                // thread.
                lock (_lockThreadCount)
                {


                if (Data1 != null && Data1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data1);
                    th.Start(dic);
                    // Registered so Stop can abort it. The thread map is changed under
                    // _lockThreadCount, which the enclosing lock holds.
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data1.Count;
                }

                if (Data2 != null && Data2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data2);
                    th.Start(dic);
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data2.Count;
                }
                if (Data3 != null && Data3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data3);
                    th.Start(dic);
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data3.Count;
                }
                if (Data4 != null && Data4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data4);
                    th.Start(dic);
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data4.Count;
                }

                if (Data5 != null && Data5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data5);
                    th.Start(dic);
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data5.Count;
                }

                }
            }
            else
            {
                message.TotalResults = 0;
            }


        }
        /// <summary>
        /// Downloads every page of one created-order query and saves new orders. A first call with
        /// page size 1 only reads TotalCount, then pages of 100 are walked from last to first: the
        /// last page is fetched directly, and each later page arrives through a background request
        /// started while the current page is saved. A missing or empty page, or a null prefetch
        /// result, stops further saves.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, RALVENIX.request.GetOrderListRequest request, int shopId, bool isCover)
        {
            // A stop request is checked only here, before the query starts, not between pages.
            if (_isStopDown)
                return;
            request.Page = 1;
            request.PageSize = 1;
            RALVENIX.response.GetOrderListResponse pageOrder = ToolServer.MT.Order.GetOrderList(request, shopId);
            if (pageOrder == null)
            {
                message.IsOk = false;
                return;
            }
            if (pageOrder.Order == null)
            {
                message.IsOk = false;
                return;
            }
            int totalPageNum = 0;
            // Page count is TotalCount divided by 100, rounded up: 250 gives 3. A TotalCount of 0
            // sets IsOk false on the message shared by every window of the run.
            if (pageOrder.Order.TotalCount > 0)
            {
                totalPageNum = pageOrder.Order.TotalCount / 100;
                if (pageOrder.Order.TotalCount % 100 > 0)
                {
                    totalPageNum++;
                }
            }
            else
            {
                message.IsOk = false;
                return;
            }
            request.PageSize = 100;
            for (int k = totalPageNum; k >= 1; k--)
            {
                IList<RALVENIX.Object.Order.Order> orderList = new List<RALVENIX.Object.Order.Order>();

                // Only the first pass, for the last page, fetches synchronously; every later pass
                // uses the response EndInvoke stored in pageOrder.
                if (k == totalPageNum)
                {
                    request.Page = k;
                    pageOrder = ToolServer.MT.Order.GetOrderList(request, shopId);
                }

                if (pageOrder != null)
                {
                    if (pageOrder.Order == null)
                    {
                        message.IsOk = false;
                        message.ErrorMessage = pageOrder.Message;
                        return;
                    }
                    else
                    {
                        //保存写入数据
                        if (pageOrder.Order != null && pageOrder.Order.OrderList != null && pageOrder.Order.OrderList.Count > 0)
                        {
                            foreach (RALVENIX.Object.Order.Order order in pageOrder.Order.OrderList)
                            {
                                // Ids are checked and added together under _lockdowm, so when two
                                // threads see the same order only the first keeps it.
                                lock (_lockdowm)
                                {
                                    if (!_orderCode.Contains(order.OrderId))
                                    {

                                        orderList.Add(order);
                                        _orderCode.Add(order.OrderId);
                                    }
                                }
                            }

                        }
                        else
                        {
                            // An empty page ends this query with IsOk true, skipping any pages
                            // below it.
                            message.IsOk = true;
                            return;
                        }
                    }


                    if (pageOrder != null)
                    {
                        GetCreateOrderListResponse createOrderResponse = null;
                        IAsyncResult asyncHandler = null;
                        if (k >= 2)
                        {
                            #region 同步
                            request.Page = k - 1;


                            //异步下载下一页数据
                            createOrderResponse = new GetCreateOrderListResponse(ReturnCreateOrderListResponse);
                            // The prefetch passes _sysShop.Id rather than the shopId argument.
                            asyncHandler = createOrderResponse.BeginInvoke(request, out pageOrder, _sysShop.Id, null, null);
                            #endregion



                        }
                        if (orderList != null && orderList.Count > 0)
                        {
                            message.IsOk = true;
                            foreach (RALVENIX.Object.Order.Order order in orderList)
                            {
                                if (order != null)
                                {
                                    //保存订单

                                    lock (_lockobj)
                                    {
                                        // Saves run one at a time under _lockobj across all query
                                        // threads, together with the counter updates, so
                                        // _currentNum is exact.
                                        bool isok = _downloadOfPDDDetailDao.SaveOrderDetail(order, _sysShop, _isCover, _isSort, _sortingDT);


                                        _currentNum++;
                                        // The bar is reinitialized to 100 every 100 saves and
                                        // shows _currentNum mod 100; example: after 250 saves it
                                        // is on its third fill, at 50.
                                        if (_currentNum % 100 == 0)
                                        {
                                            FireInitProgessBared(100);
                                        }
                                        if (!isok) { _falseNum++; }
                                        FireProgressChanged(0, 0, _currentNum % 100, _currentNum % 100, "已下载" + _currentNum + "个订单");
                                    }
                                }
                            }
                            message.TotalResults += Renrafen.CommonUtil.DataConvert.ToInt(orderList.Count);
                        }
                        else
                        {
                            message.IsOk = true;

                        }

                        if (createOrderResponse != null && asyncHandler != null)
                        {
                            // Waits for the prefetched page before the next pass; a null result
                            // makes every remaining pass skip its work.
                            createOrderResponse.EndInvoke(out pageOrder, asyncHandler);
                        }

                    }
                }

            }
        }
        /// <summary>
        /// Incremental counterpart of the created-order overload, querying by update time through
        /// GetIncrementOrderList; paging, duplicate checks, locks and prefetching follow the same
        /// steps, including the backward page order.
        /// </summary>
        private void SaveOrderDetail(DownloadMessage message, RALVENIX.request.GetIncrementOrderListRequest request, int shopId, bool isCover)
        {
            if (_isStopDown)
                return;
            request.Page = 1;
            request.PageSize = 1;
            RALVENIX.response.GetIncrementOrderListResponse pageOrder = ToolServer.MT.Order.GetIncrementOrderList(request, shopId);
            if (pageOrder == null)
            {
                message.IsOk = false;
                return;
            }
            if (pageOrder.IncrementOrder == null)
            {
                message.IsOk = false;
                return;
            }
            int totalPageNum = 0;
            if (pageOrder.IncrementOrder.TotalCount > 0)
            {
                totalPageNum = pageOrder.IncrementOrder.TotalCount / 100;
                if (pageOrder.IncrementOrder.TotalCount % 100 > 0)
                {
                    totalPageNum++;
                }
            }
            else
            {
                message.IsOk = false;
                return;
            }
            request.PageSize = 100;
            for (int k = totalPageNum; k >= 1; k--)
            {
                IList<RALVENIX.Object.Order.Order> orderList = new List<RALVENIX.Object.Order.Order>();

                if (k == totalPageNum)
                {
                    request.Page = k;
                    pageOrder = ToolServer.MT.Order.GetIncrementOrderList(request, shopId);
                }

                if (pageOrder != null)
                {
                    if (pageOrder.IncrementOrder == null)
                    {
                        message.IsOk = false;
                        message.ErrorMessage = pageOrder.Message;
                        return;
                    }
                    else
                    {
                        //保存写入数据
                        if (pageOrder.IncrementOrder != null && pageOrder.IncrementOrder.OrderList != null && pageOrder.IncrementOrder.OrderList.Count > 0)
                        {
                            foreach (RALVENIX.Object.Order.Order order in pageOrder.IncrementOrder.OrderList)
                            {
                                lock (_lockdowm)
                                {
                                    if (!_orderCode.Contains(order.OrderId))
                                    {

                                        orderList.Add(order);
                                        _orderCode.Add(order.OrderId);
                                    }
                                }
                            }

                        }
                        else
                        {
                            message.IsOk = true;
                            return;
                        }
                    }


                    if (pageOrder != null)
                    {
                        GetIncrementsOrderListResponse createOrderResponse = null;
                        IAsyncResult asyncHandler = null;
                        if (k >= 2)
                        {
                            #region 同步
                            request.Page = k - 1;


                            //异步下载下一页数据
                            createOrderResponse = new GetIncrementsOrderListResponse(ReturnIncrementsOrderListResponse);
                            asyncHandler = createOrderResponse.BeginInvoke(request, out pageOrder, _sysShop.Id, null, null);
                            #endregion



                        }
                        if (orderList != null && orderList.Count > 0)
                        {
                            message.IsOk = true;
                            foreach (RALVENIX.Object.Order.Order order in orderList)
                            {
                                if (order != null)
                                {
                                    //保存订单

                                    lock (_lockobj)
                                    {
                                        bool isok = _downloadOfPDDDetailDao.SaveOrderDetail(order, _sysShop, _isCover, _isSort, _sortingDT);


                                        _currentNum++;
                                        if (_currentNum % 100 == 0)
                                        {
                                            FireInitProgessBared(100);
                                        }
                                        if (!isok) { _falseNum++; }
                                        FireProgressChanged(0, 0, _currentNum % 100, _currentNum % 100, "已下载" + _currentNum + "个订单");
                                    }
                                }
                            }
                            message.TotalResults += Renrafen.CommonUtil.DataConvert.ToInt(orderList.Count);
                        }
                        else
                        {
                            message.IsOk = true;

                        }

                        if (createOrderResponse != null && asyncHandler != null)
                        {
                            createOrderResponse.EndInvoke(out pageOrder, asyncHandler);
                        }

                    }
                }

            }
        }

        /// <summary>
        /// 开始保存数据，分五个线程保存
        /// </summary>
        private void StartSave(IList<string> orderList, DownloadMessage message)
        {
            // Same split as the ref overload, but threads are started and added to _threadList
            // without holding _lockThreadCount.
            message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {
                IList<string> Data1 = new List<string>();
                IList<string> Data2 = new List<string>();
                IList<string> Data3 = new List<string>();
                IList<string> Data4 = new List<string>();
                IList<string> Data5 = new List<string>();

                if (orderList.Count > 20)
                {
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            Data1.Add(orderList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            Data2.Add(orderList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            Data3.Add(orderList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            Data4.Add(orderList[i]);
                        }
                        else
                        {
                            Data5.Add(orderList[i]);
                        }
                    }
                }
                else
                {
                    Data1 = orderList;
                }


                if (Data1 != null && Data1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data1);
                    th.Start(dic);
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data1.Count;
                }

                if (Data2 != null && Data2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data2);
                    th.Start(dic);
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data2.Count;
                }
                if (Data3 != null && Data3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data3);
                    th.Start(dic);
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data3.Count;
                }
                if (Data4 != null && Data4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data4);
                    th.Start(dic);
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data4.Count;
                }

                if (Data5 != null && Data5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dic = new Dictionary<EventWaitHandle, IList<string>>();
                    ManualResetEvent mh = new ManualResetEvent(false);
                    _waits.Add(mh);
                    Thread th = new Thread(SaveOrder);
                    th.IsBackground = true;
                    dic.Add(mh, Data5);
                    th.Start(dic);
                    if (!_threadList.ContainsKey(th.ManagedThreadId))
                    {
                        _threadList.Add(th.ManagedThreadId, th);
                    }
                    message.TotalResults += Data5.Count;
                }

            }
            else
            {
                message.TotalResults = 0;
            }


        }

        private void SaveOrder(object dicEwhorder)
        {
            // Saves each id of one list through SaveOrderDetailByCode after taking a semaphore
            // slot, then updates the shared counters and raises progress under _lockobj.
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                // As in GetMessage, an abort while waiting sets the handle so the caller does not
                // hang, and the thread ends at the end of the catch.
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<string>> dic = (Dictionary<EventWaitHandle, IList<string>>)dicEwhorder;

            foreach (KeyValuePair<EventWaitHandle, IList<string>> item in dic)
            {
                IList<string> ll = item.Value;
                try
                {
                    IList<string> list = ll;
                    foreach (string code in list)
                    {
                        // _stopThread is cleared by Stop; the thread then aborts itself before
                        // saving the next code.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        // Null ids are skipped without counting.
                        if (code != null)
                        {
                            bool isDown = false;

                            // _isStopDown leaves the loop without aborting, so the cleanup in
                            // finally still runs.
                            if (_isStopDown)
                                break;
                            isDown = SaveOrderDetailByCode(code, _sysShop.Id, _isCover, _isSort);



                            lock (_lockobj)
                            {
                                _currentNum++;

                                if (!isDown)
                                {
                                    _falseNum++;
                                    _failOrderCode = _failOrderCode + code + ";";
                                }
                                try
                                {
                                    // Progress reports the batch number, batch size, codes done
                                    // and successes; a handler exception is logged so it cannot
                                    // end the loop.
                                    FireProgressChanged(_page, _pageSize, _currentNum, (_currentNum - _falseNum), "已下载" + _currentNum + "个订单");
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog("更新进度条信息出错，原因：" + ex);
                                }
                            }

                        }
                    }
                }
                catch (Exception exa)
                {
                    // An exception outside the per-code handling ends this list; ids not yet
                    // reached are neither counted nor recorded as failures.
                    Log.WriteLog("保存订单失败,原因：" + exa.ToString());
                }

                finally
                {
                    // Unlike GetMessage, no thread count is decremented here; StartSave does not
                    // increment one.
                    lock (_lockThreadCount)
                    {
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);
                    }

                    semaphore.Release();
                    item.Key.Set();
                    // Self-abort after the handle is set; the dictionary holds one entry, so
                    // nothing is skipped.
                    Thread.CurrentThread.Abort();
                }
            }

        }


        /// <summary>
        /// Aborts every thread recorded for this run. _stopThread is cleared first so that saver
        /// threads stop themselves.
        /// </summary>
        public void Stop()
        {
            _stopThread = false;
            try
            {
                // Keys are copied first because threads being aborted remove their own entries
                // from _threadList in their finally blocks.
                List<int> list = new List<int>(_threadList.Keys);
                for (int i = 0; i < list.Count; i++)
                {
                    if (_threadList[list[i]].IsAlive || _threadList[list[i]] != null)
                    {

                        _threadList[list[i]].Abort();

                    }
                }
            }
            catch
            {
                // Any exception stops the abort loop; threads not yet reached keep running, and
                // savers among them still stop at their next code because _stopThread is false.
                _stopThread = false;
            }
        }
        #region IOrderBaseService 成员
        public string ToolCode { get; set; }
        #region 下载事件
        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadOrderEnded DownloadEnded;
        public event InitProgressBar InitProgressBared;
        /// <summary>
        /// Each Fire method raises its event only when a handler is attached, synchronously on the
        /// calling thread, so handlers also run on SaveOrder and GetMessage worker threads.
        /// </summary>
        private void FireProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
                ProgressChanged(page, pageSize, downloadedCount, sucCount, downloadProgressInfo);
        }

        private void FireDownloadEnded(DownloadMessage message, int failCount)
        {
            if (DownloadEnded != null)
                DownloadEnded(message, failCount);
        }

        private void FireInitProgessBared(int count)
        {
            if (InitProgressBared != null)
                InitProgressBared(count);
        }
        #endregion
        #endregion
        private void RefreshToken(int shopId)
        {
            // The last refresh time is stored per shop in user config.
            string lastTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", Renrafen.CommonUtil.DataConvert.ToString(shopId), "");
            bool result;
            // Refreshes when no time is stored or Days exceeds 1; TimeSpan.Days counts whole days,
            // so 47 hours gives 1 and no refresh, while 48 hours gives 2 and refreshes. The time
            // is stored only when the refresh returns true, so a failed refresh is tried again on
            // the next call.
            if (string.IsNullOrEmpty(lastTime) || (ToolServer.Taobao.TaobaoTime - Renrafen.CommonUtil.DataConvert.ToDateTime(lastTime)).Days > 1)
            {
                result = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (result)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", Renrafen.CommonUtil.DataConvert.ToString(shopId), Renrafen.CommonUtil.DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
                Log.WriteLog("淘宝刷新接口：" + result);

            }
        }
        /// <summary>
        /// 检测是否为颜色商品
        /// </summary>
        /// <param name="strColor"></param>
        /// <returns></returns>
        private bool CheckColor(string strColor)
        {
            // Substring match against the list below, stopping at the first hit; example: '深蓝色'
            // contains '蓝' and returns true. A null strColor throws NullReferenceException.
            bool res = false;
            string[] colorsStr = { "白", "灰", "银", "黑", "红", "藕", "卡其", "姜", "黄", "杏", "桔", "金", "香槟", "绿", "青", "蓝", "藏青", "紫", "咖啡", "巧克力", "栗", "棕", "褐", "驼", "花", "透明" };
            foreach (string s in colorsStr)
            {
                if (strColor.Contains(s))
                {
                    res = true;
                    break;
                }
            }
            return res;
        }
    }
}
