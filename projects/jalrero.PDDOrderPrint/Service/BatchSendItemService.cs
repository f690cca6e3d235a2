/*
 * Ships orders in bulk through the PDD order API on background threads, and also offers
 * single-order scan shipping, an order-status refresh and small lookups. SendItem resets the
 * shared counters and starts SendThread. SendThread cuts the list into batches of 195, passes each
 * batch to Send, and spaces the batches on ten-second boundaries. Send spreads a batch over up to
 * five StartSend threads and blocks until every one of them signals its ManualResetEvent. The
 * workers ship each order and update the counters and listSendState under a static lock, then
 * report progress through the Fire…Safe helpers. Stop clears _inExc, which is checked between
 * batches and between orders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using Jalrero.OrderCommon.PrintInfo.Dao;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// Holds per-run state in instance fields, so a new SendItem call resets the counters that a
    /// run still in progress is also updating.
    /// </summary>
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        #region 构造、事件以及成员变量
        public BatchSendItemService(
            IBatchSendItemDao dao,
            IBatchEditPrintInfoDao editPrintInfoDao,
            IOrderListService orderListService)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
        }
        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;
        /// <summary>
        /// Counts every order handled so far, whether it succeeded or failed. Progress reports
        /// compare it with _totalCount to find the remaining count and to decide when the run is
        /// finished.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Run flag. SendItem sets it and Stop clears it. It is read without a lock by the batch
        /// loop and by each worker.
        /// </summary>
        private bool _inExc = false;
        private int _totalCount = 0;
        private int _successCount = 0;
        private int _failCount = 0;
        /// <summary>
        /// Per-run switch that makes workers upload extra tracking numbers for the orders they
        /// shipped successfully.
        /// </summary>
        private bool _isExtra = false;
        /// <summary>
        /// Shop cache keyed by shop id, shared by the worker threads and ScanCodeSendItem. It is
        /// never cleared, so entries stay cached across runs.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        /// <summary>
        /// Handles for the batch Send is currently waiting on. The list is replaced at the start of
        /// each Send call.
        /// </summary>
        private List<EventWaitHandle> _waits;
        private IBatchSendItemDao _dao = null;
        private IBatchEditPrintInfoDao _editPrintInfoDao = null;
        private IOrderListService _orderListService = null;
        private PrintInfoDao PrintInfoDao = new PrintInfoDao();
        /// <summary>
        /// Static, so one lock covers the counters, listSendState and the shop cache across all
        /// instances.
        /// </summary>
        static readonly object _lockobj = new object();
        /// <summary>
        /// Per-order results for the current run. The list is handed to SendItemFinished
        /// subscribers.
        /// </summary>
        List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        #endregion

        #region 获取需要发货的订单

        /// <summary>
        /// 获取需要发货的订单
        /// </summary>
        /// <param name="listOrderId">订单Id列表</param>
        /// <returns>需要发货的订单List</returns>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // Returns null, not an empty list, when no ids are given, so callers must check for
            // null.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            return _dao.GetBillOrder(listOrderId);
        }
        #endregion

        #region 修改订单
        /// <summary>
        /// 修改发货状态
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }
        #endregion

        #region 发货
        /// <summary>
        /// 发货
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder, bool IsExtra = false)
        {
            // The counters and the result list are reset before the thread starts, so progress for
            // the new run begins at zero.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            // Dereferences listOrder here, on the caller's thread, so a null list throws before
            // any thread starts.
            _totalCount = listOrder.Count;
            this._inExc = true;
            this._isExtra = IsExtra;

            // Returns at once. Results arrive only through the SendItemProgressChanged and
            // SendItemFinished events.
            Thread thread1 = new Thread(SendThread);
            thread1.IsBackground = true;
            thread1.Start(listOrder);
        }

        /// <summary>
        /// Worker-thread entry point that splits the orders into batches and paces them. Exceptions
        /// are only logged.
        /// </summary>
        private void SendThread(object billOrder)
        {
            try
            {
                #region 发货
                IList<Bill_order> list = billOrder as IList<Bill_order>;
                Dictionary<int, IList<Bill_order>> dic = new Dictionary<int, IList<Bill_order>>();
                if (list != null && list.Count > 0)
                {
                    // Ceiling division into 195-order batches. For example, 400 orders gives
                    // 400/195 = 2 with a remainder of 10, so divisor becomes 3 and the batches
                    // hold 195, 195 and 10 orders.
                    int divisor = list.Count / 195;
                    int cul = 195;
                    if (list.Count % 195 > 0)
                    {
                        divisor++;
                    }

                    for (int i = 0; i < divisor; i++)
                    {
                        IList<Bill_order> li = new List<Bill_order>();
                        // Without the break, the last, shorter batch would index past the end of
                        // the list. The break stops it at the final order.
                        for (int cutIndex = i * cul; cutIndex < ((i + 1) * cul); cutIndex++)
                        {
                            li.Add(list[cutIndex]);
                            if (cutIndex == list.Count - 1)
                            {
                                break;
                            }
                        }
                        dic.Add(i, li);
                    }

                    if (dic.Count > 0)
                    {
                        int index = 0;

                        foreach (KeyValuePair<int, IList<Bill_order>> item in dic)
                        {
                            // Stop is honoured between batches. Finished is raised with the
                            // results collected so far.
                            if (!_inExc)
                            {
                                //已停止
                                FireUpdateFinishedSafe(listSendState);
                                return;
                            }
                            //过快触发限流
                            var start = DateTime.Now;
                            // Blocks until every worker thread for this batch has signalled.
                            Send(item.Value);
                            index++;
                            var end = DateTime.Now;
                            var span = end - start;
                            double totalSecond = span.TotalSeconds;

                            // The last batch needs no pause, so finished is raised without
                            // waiting.
                            if (index != dic.Count)
                            {
                                // Rounds the batch's elapsed time up to the next multiple of 10
                                // seconds and sleeps until then. For example, a batch taking 23.4
                                // s gives 23/10 = 2, the remainder 3.4 > 0 makes it 3, and the
                                // thread sleeps until start + 30 s, which is 6.6 s. A batch taking
                                // exactly 20.0 s has no remainder, so there is no sleep. A batch
                                // of 0.5 s sleeps 9.5 s.
                                int curCount = DataConvert.ToInt(Math.Floor(totalSecond)) / 10;
                                if ((totalSecond - curCount * 10) > 0)
                                {
                                    curCount = curCount + 1;
                                    Thread.Sleep(start.AddSeconds(10 * curCount) - end);

                                }
                            }

                        }
                        FireUpdateFinishedSafe(listSendState);
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Runs on the SendThread thread and returns only after all of its worker threads have set
        /// their handles.
        /// </summary>
        private void Send(object billOrder)
        {
            try
            {
                _waits = new List<EventWaitHandle>();
                IList<Bill_order> list = billOrder as IList<Bill_order>;
                IList<Bill_order> list0 = new List<Bill_order>();
                IList<Bill_order> list1 = new List<Bill_order>();
                IList<Bill_order> list2 = new List<Bill_order>();
                IList<Bill_order> list3 = new List<Bill_order>();
                IList<Bill_order> list4 = new List<Bill_order>();
                // Deals the orders round-robin by index mod 5. With 12 orders, list0 gets indexes
                // 0, 5 and 10, list1 gets 1, 6 and 11, and list2 to list4 get two each. This gives
                // at most five parallel workers per batch.
                for (int i = 0; i < list.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        list0.Add(list[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        list1.Add(list[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        list2.Add(list[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        list3.Add(list[i]);
                    }
                    else
                    {
                        list4.Add(list[i]);
                    }
                }
                // Each non-empty slice gets its own handle and its own background thread. The
                // handle is the single key of the dictionary passed to StartSend, which must Set
                // it on every exit path or Send blocks.
                if (list0.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic0 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent wait = new ManualResetEvent(false);
                    _waits.Add(wait);
                    dic0.Add(wait, list0);

                    Thread thread0 = new Thread(StartSend);
                    thread0.IsBackground = true;
                    thread0.Start(dic0);
                }
                if (list1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic1 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent wait1 = new ManualResetEvent(false);
                    _waits.Add(wait1);
                    dic1.Add(wait1, list1);

                    Thread thread1 = new Thread(StartSend);
                    thread1.IsBackground = true;
                    thread1.Start(dic1);
                }
                if (list2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic2 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent wait2 = new ManualResetEvent(false);
                    _waits.Add(wait2);
                    dic2.Add(wait2, list2);
                    Thread thread2 = new Thread(StartSend);
                    thread2.IsBackground = true;
                    thread2.Start(dic2);
                }
                if (list3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic3 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent wait3 = new ManualResetEvent(false);
                    _waits.Add(wait3);
                    dic3.Add(wait3, list3);

                    Thread thread3 = new Thread(StartSend);
                    thread3.IsBackground = true;
                    thread3.Start(dic3);
                }
                if (list4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic4 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent wait4 = new ManualResetEvent(false);
                    _waits.Add(wait4);
                    dic4.Add(wait4, list4);

                    Thread thread4 = new Thread(StartSend);
                    thread4.IsBackground = true;
                    thread4.Start(dic4);
                }
                // Skipped when the batch is empty, because no threads were started.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }
        /// <summary>
        /// Worker body for one slice. It ships each order, records its result, optionally uploads
        /// extra tracking numbers, and then sets the slice's handle.
        /// </summary>
        public void StartSend(Object billOrders)
        {
            Dictionary<EventWaitHandle, IList<Bill_order>> dic = billOrders as Dictionary<EventWaitHandle, IList<Bill_order>>;
            foreach (KeyValuePair<EventWaitHandle, IList<Bill_order>> item in dic)
            {
                IList<Bill_order> listOrder = item.Value;
                IList<Bill_order> listDealOrder = new List<Bill_order>();
                //获取用户对象
                Sys_shop shop = null;
                SendItemStateEntity sendresult = null;
                foreach (Bill_order order in listOrder)
                {
                    // Null orders count as handled and failed. They add no result entry and raise
                    // no progress event.
                    if (order == null)
                    {
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                        }
                        continue;
                    }
                    // Stop is honoured between orders. The handle is set before returning so that
                    // Send's wait is released.
                    if (!_inExc)
                    {
                        //已停止
                        item.Key.Set();
                        return;
                    }
                    // Starts as a success. It is switched to failure by a shop lookup failure, a
                    // non-empty API message or a database error.
                    sendresult = new SendItemStateEntity();
                    //设置订单ID
                    sendresult.orderId = order.Id;

                    //设置发货成功失败
                    sendresult.Success = true;

                    //shop
                    if (dicIdAndShop.ContainsKey(order.Shopid))
                    {
                        shop = dicIdAndShop[order.Shopid];
                    }
                    else
                    {
                        shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    }
                    // A missing shop fails the order without calling the API.
                    if (shop == null)
                    {
                        Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            sendresult.Success = false;
                            sendresult.Errors = "获取网店数据失败";
                            listSendState.Add(sendresult);
                        }
                        FireProgressChangedSafe();
                        continue;
                    }

                    lock (_lockobj)
                    {
                        //dicIdAndShop
                        if (!dicIdAndShop.ContainsKey(order.Shopid))
                        {
                            dicIdAndShop.Add(order.Shopid, shop);
                        }
                    }


                    string message = string.Empty;

                    try
                    {
                        // DealItem reports success with an empty string. Any text is treated as
                        // the failure reason, and an exception is turned into a failure message
                        // that includes the order code.
                        message = new PDDApiService(_orderListService).DealItem(shop, order);
                    }
                    catch (Exception ex)
                    {
                        message = "发货失败!订单编号:" + order.Ordercode;
                        Log.WriteLog(ex.Message + message);
                    }
                    lock (_lockobj)
                    {
                        // Both the database update and the counters run under the lock, so the
                        // workers' updates to the orders table are serialized.
                        if (message.Length > 0)
                        {
                            sendresult.Success = false;
                        }
                        else
                        {
                            // On success the order is marked State 2, timestamped and saved. Only
                            // orders saved this way go into listDealOrder for the extra-tracking
                            // step.
                            order.State = 2;
                            order.Modifytime = DateTime.Now;
                            order.Deliverytime = DateTime.Now;
                            try
                            {
                                _dao.UpdateOrder(order);
                                listDealOrder.Add(order);
                            }
                            catch (Exception ex)
                            {
                                // A failed save turns a successful API call into a failure, and
                                // the exception message becomes the recorded error.
                                Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                                sendresult.Success = false;
                                message = ex.Message;
                            }
                        }
                        sendresult.Errors = message;
                        if (sendresult.Success)
                        {
                            _successCount++;
                        }
                        else
                        {
                            _failCount++;
                        }
                        _curIndex++;
                        listSendState.Add(sendresult);
                    }
                    // Raised outside the lock, because it may block on the UI thread through
                    // Invoke.
                    FireProgressChangedSafe();
                }
                // Extra tracking is handled per slice after all of its orders, and only for orders
                // shipped successfully in this call. Any exception here is logged and does not
                // change the counters.
                if (_isExtra)
                {
                    try
                    {
                        IList<BillExtraTrackList> TrackList = new List<BillExtraTrackList>();
                        Bill_order getOrder = null;
                        foreach (Bill_order order in listDealOrder)
                        {
                            Bill_LogisticsNoCount noCount = _orderListService.GetLogisticsNoCountByOrderCode(order.Ordercode);
                            string LogisticsNos = "";
                            if (noCount != null && !string.IsNullOrEmpty(noCount.LogisticsNo))
                            {
                                // Collects comma-separated numbers from the stored count record.
                                // It skips blanks, values already contained in the accumulated
                                // string, and the order's main Logisticsno. For example, "A,B,A"
                                // with main number "B" yields "A,".
                                foreach (string LogisticsNo in noCount.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(LogisticsNo) && !LogisticsNos.Contains(LogisticsNo) && LogisticsNo != order.Logisticsno)
                                    {
                                        LogisticsNos += LogisticsNo + ",";
                                    }
                                }
                            }
                            LogisticsNos = LogisticsNos.Trim(',');
                            if (!string.IsNullOrEmpty(LogisticsNos))
                            {
                                getOrder = new Bill_order();
                                getOrder.Shopid = order.Shopid;
                                getOrder.Ordercode = order.Ordercode;
                                List<ExtraTrackList> listtrack = new List<ExtraTrackList>();
                                // Full-width commas are normalised to ASCII commas before
                                // splitting.
                                string[] extraTrackNo = LogisticsNos.Replace("，", ",").Split(',');
                                if (LogisticsNos != null && LogisticsNos.Length > 0)
                                {
                                    // Print records are fetched once per order. For each extra
                                    // number, the last record with that LogisticsNo supplies the
                                    // carrier id and name. Numbers with no matching record are
                                    // dropped.
                                    var Bill_printInfoList = PrintInfoDao.GetListEntityByOrderCode(26, order.Ordercode) as List<Jalrero.OrderCommon.Common.DbEntity.Bill_printInfo>;
                                    foreach (var LogisticsNo in extraTrackNo)
                                    {
                                        // Skips a tracking number already added to listtrack.
                                        if (listtrack.Find(a => a.tracking_number == LogisticsNo) == null)
                                        {
                                            if (!string.IsNullOrEmpty(LogisticsNo))
                                            {
                                                var Bill_printInfo = Bill_printInfoList.FindLast(a => a.LogisticsNo == LogisticsNo);
                                                if (Bill_printInfo != null)
                                                {
                                                    listtrack.Add(new ExtraTrackList() { shipping_id = Bill_printInfo.LogisticsCompanyId, shipping_name = Bill_printInfo.LogisticsCompany, tracking_number = Bill_printInfo.LogisticsNo });
                                                }

                                            }

                                        }

                                    }

                                    if (listtrack.Count > 0)
                                    {
                                        // TrackList is reset so that it holds only the current
                                        // order's entry.
                                        TrackList.Clear();
                                        TrackList.Add(new BillExtraTrackList() { order = getOrder, _ExtraTrackList = listtrack, error = string.Empty });
                                        // TrackList is cleared before each order's entry is added,
                                        // so only the current order is visited.
                                        foreach (BillExtraTrackList track in TrackList)
                                        {
                                            // UploadExtraLogistics leaves error empty only when
                                            // the API reports success. The database write below
                                            // depends on that.
                                            this.UploadExtraLogistics(track);
                                            if (string.IsNullOrEmpty(track.error))
                                            {
                                                StringBuilder ExtraLogistics = new StringBuilder();
                                                foreach (ExtraTrackList tracklist in track._ExtraTrackList)
                                                {
                                                    // Builds entries of the form "name_number;". For
                                                    // example, two tracks give
                                                    // "CarrierA_111;CarrierB_222;".
                                                    ExtraLogistics.Append(tracklist.shipping_name + "_" + tracklist.tracking_number + ";");
                                                }
                                                if (ExtraLogistics.Length > 0)
                                                {
                                                    // Single quotes in both the value and the order code
                                                    // are doubled before they are placed into the SQL
                                                    // text.
                                                    _orderListService.ExecuteToSql("update bill_order  set ExtraDeliveryList='" + ExtraLogistics.ToString().Replace("'", "''") + "' where ordercode='" + (track.order.Ordercode ?? string.Empty).Replace("'", "''") + "' ");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("上传额外运单号失败!"); Log.WriteLog(ex);
                    }
                }

                // Releases Send's wait for this slice once all of its orders and the extra step
                // are done.
                item.Key.Set();
            }
        }
        /// <summary>
        /// Uploads one order's extra tracking numbers and reports the outcome only through
        /// item.error. An empty error means success.
        /// </summary>
        private void UploadExtraLogistics(BillExtraTrackList item)
        {
            PddOrderUploadextralogisticsRequest request = new PddOrderUploadextralogisticsRequest();

            List<PddOrderUploadextralogisticsRequest.extra_track_list> extra = new List<PddOrderUploadextralogisticsRequest.extra_track_list>();
            if (item._ExtraTrackList != null && item._ExtraTrackList.Count > 0)
            {
                foreach (var track in item._ExtraTrackList)
                {
                    // Maps each carrier id to the API's code. An unmapped carrier sets an error
                    // but is still sent, with the code converted from an empty string.
                    Sys_sysShipCompany company = ToolServer.BaseData.ConvertShipCompanyBySysId(track.shipping_id, 26);
                    string aliCode = string.Empty;
                    if (company == null)
                    {
                        item.error = "当前物流公司跟拼多多后台物流信息对应不上！";
                    }
                    else
                    {
                        aliCode = company.Value;
                    }
                    // Every track is sent with its converted code and tracking number, whether or
                    // not the mapping succeeded.
                    extra.Add(new PddOrderUploadextralogisticsRequest.extra_track_list() { shipping_id = DataConvert.ToInt(aliCode), tracking_number = track.tracking_number });

                }
                request.extratracklist = extra;
                request.order_sn = item.order.Ordercode;
                var rsp = ToolServer.PDD.NewOrder.PddOrderUploadextralogistics(request, item.order.Shopid);
                // A success response clears any mapping error set above. Otherwise the API's
                // error_msg is used, or a generic "失败!" text when there is none.
                if (rsp != null && rsp.result != null && rsp.result.success)
                {
                    item.error = string.Empty;
                    return;
                }
                else if (rsp != null && rsp.errorResponse != null && !string.IsNullOrEmpty(rsp.errorResponse.error_msg))
                {
                    item.error = rsp.errorResponse.error_msg;
                }
                else
                {
                    item.error = "失败!";
                }
                Log.WriteLog(string.Format("订单号:{0},上传额外运单信息失败：原因:{1}", item.order.Ordercode, item.error));
                return;
            }
            // Reached only when the track list is null or empty. No request is sent and the item
            // is marked failed.
            item.error = "失败!";
        }
        /// <summary>
        /// Blocks until every handle is signalled. It waits in groups because WaitHandle.WaitAll
        /// accepts at most 64 handles.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            // With 130 handles, divisor is 2, so there are two groups of 64 followed by a
            // remainder group of 2. Groups are waited on in turn. Because every handle must be
            // signalled, the order does not change the result.
            if (waits.Count / 64 > 0)
            {
                int divisor = waits.Count / 64;
                int cul = 0;
                for (int i = 0; i < divisor; i++)
                {
                    List<EventWaitHandle> li = new List<EventWaitHandle>();
                    int q = 0;
                    for (int cutIndex = i * 64; cutIndex < ((i + 1) * 64); cutIndex++)
                    {
                        li.Add(waits[cutIndex]);
                        q++;
                    }
                    dic.Add(i, li);
                }
                if (waits.Count % 64 > 0)
                {
                    // Size of the trailing partial group. It stays 0 when the count is an exact
                    // multiple of 64.
                    cul = waits.Count - divisor * 64;
                }
                if (cul > 0)
                {
                    List<EventWaitHandle> li = new List<EventWaitHandle>();
                    int qo = 0;
                    for (int cutIndex = 0; cutIndex < cul; cutIndex++)
                    {
                        li.Add(waits[divisor * 64 + cutIndex]);
                        qo++;
                    }
                    dic.Add(divisor + 1, li);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> item in dic)
                {
                    if (item.Value.Count > 0)
                    {
                        EventWaitHandle[] array = item.Value.ToArray();
                        WaitHandle.WaitAll(array);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles can be waited on in a single call. Send adds at most five
                // handles, so its calls take this branch.
                EventWaitHandle[] array = waits.ToArray();
                WaitHandle.WaitAll(array);
            }
        }

        #region 停止发货
        /// <summary>
        /// 停止发货
        /// </summary>
        public void Stop()
        {
            // Only clears the flag. Threads already in an API call finish that order before they
            // see it.
            this._inExc = false;
        }
        #endregion

        #region 发货进度变化

        /// <summary>
        /// 发货进度变化
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                // Clamps the counters if failures exceed the total, so the remaining count shown
                // in the message is never negative.
                if (_failCount > _totalCount)
                {
                    _failCount = _totalCount - _successCount;
                    _curIndex = _totalCount;
                }
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Fires finished from here as well as from SendThread once the handled count reaches
            // the total. A handler may therefore see finished more than once in a run.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }
        private delegate void SendItemProgressChangedDel();
        /// <summary>
        /// 安全抛发货事件
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel callBack = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(callBack);
            }
            else
            {
                SendProgressChanged();
            }
        }

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        /// <summary>
        /// Same marshalling as FireProgressChangedSafe, passing the result list to SendFinished.
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel callBack = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(callBack, listSendState);
            }
            else
            {
                SendFinished(listSendState);
            }
        }
        /// <summary>
        /// The list passed in is the live listSendState, not a copy.
        /// </summary>
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }

        }
        #endregion

        #endregion

        #region 获取系统图标
        /// <summary>
        /// 获取系统图标
        /// </summary>
        /// <param name="sysId">系统编号</param>
        /// <returns>系统图标</returns>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }
        #endregion

        #region 根据网店Id获取网店数据

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        #endregion

        #region 获取订单状态
        /// <summary>
        /// Maps only the five listed enum states to their display text. Any other value returns an
        /// empty string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.等待发货)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.等待发货);
            }
            else if (state == (int)OrderStateEnum.打印结束)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.打印结束);
            }
            else if (state == (int)OrderStateEnum.发货结束)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.发货结束);
            }
            else if (state == (int)OrderStateEnum.退款订单)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.退款订单);
            }
            else if (state == (int)OrderStateEnum.错误订单)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.错误订单);
            }
            return "";
        }
        #endregion

        #region 根据物流单号获取订单
        /// <summary>
        /// The DAO result may be null or empty. GetOrderStatus handles both, and the returned
        /// orders have their State adjusted in memory only.
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            var result = _dao.GetOrderByLogisticNo(logisticNo);
            GetOrderStatus(result);
            return result;
        }

        /// <summary>
        /// Groups the orders in State 1 by shop and sends one status request per shop with
        /// comma-joined order codes. It then rewrites each matched order's State from the response.
        /// </summary>
        private void GetOrderStatus(IList<Bill_order> orderList)
        {
            Dictionary<int, IList<Bill_order>> dicAll = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    if (item.State == 1)
                    {
                        if (dicAll.ContainsKey(item.Shopid))
                        {
                            dicAll[item.Shopid].Add(item);
                        }
                        else
                        {
                            dicAll.Add(item.Shopid, new List<Bill_order>() { item });
                        }
                    }
                }
                if (dicAll != null && dicAll.Count > 0)
                {
                    foreach (var item in dicAll.Keys)
                    {
                        if (dicAll[item] != null && dicAll[item].Count > 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            foreach (var a in dicAll[item])
                            {
                                // Orders without a code are left out of the request but stay in
                                // the group.
                                if (!string.IsNullOrEmpty(a.Ordercode))
                                    sb.Append(a.Ordercode + ",");
                            }
                            string strOrderCode = sb.ToString().Trim(',');
                            var req = new GetOrderStatusRequest();
                            req.orderSNs = strOrderCode;
                            var res = ToolServer.PDD.NewOrder.GetOrderStatus(req, item);
                            if (res != null && res.Response != null && res.Response.OrderStatusList != null && res.Response.OrderStatusList.Count > 0)
                            {
                                foreach (var Pddorder in res.Response.OrderStatusList)
                                {
                                    // Matches response entries to orders by order code. Response
                                    // entries with no match are ignored.
                                    var order = orderList.ToList().Find(p => p.Ordercode == Pddorder.Order_Sn);
                                    if (order != null)
                                    {
                                        // Any Refund_Status other than "1" sets State 5. Otherwise
                                        // an Order_Status of "2" or "3" sets State 2, and other
                                        // statuses leave State unchanged.
                                        if (Pddorder.Refund_Status != "1")
                                        {
                                            //退款设为退款订单
                                            order.State = 5;
                                        }
                                        else
                                        {
                                            if (Pddorder.Order_Status == "2" || Pddorder.Order_Status == "3")
                                            {
                                                order.State = 2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 获取订单产品
        public Bill_orderProduct GetOrderProduct(int id)
        {
            return _dao.GetOrderProduct(id);
        }
        #endregion

        #region 扫描单号发货
        /// <summary>
        /// Synchronous single-order shipping that uses the same shop cache and DealItem call as
        /// StartSend but leaves the run counters and events untouched. It returns an empty string
        /// on success, or the failure text otherwise.
        /// </summary>
        public string ScanCodeSendItem(Bill_order order)
        {
            try
            {
                string check = string.Empty;

                //获取用户对象
                Sys_shop item4 = null;
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    item4 = dicIdAndShop[order.Shopid];
                }
                else
                {
                    item4 = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A missing shop returns the failure text without calling the API or saving the
                // order.
                if (item4 == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    check = "获取网店数据失败";
                }
                else
                {
                    lock (_lockobj)
                    {
                        //dicIdAndShop
                        if (!dicIdAndShop.ContainsKey(order.Shopid))
                        {
                            dicIdAndShop.Add(order.Shopid, item4);
                        }
                    }

                    try
                    {
                        check = new PDDApiService(_orderListService).DealItem(item4, order);
                    }
                    catch (Exception ex)
                    {
                        check = "发货失败!订单编号:" + order.Ordercode;
                        Log.WriteLog(ex.Message + "，" + check);
                    }
                }
                // The order is saved as State 2 only when DealItem returned no message. An
                // exception during the save falls through to the outer catch.
                if (string.IsNullOrEmpty(check))
                {
                    order.State = 2;
                    order.Modifytime = DateTime.Now;
                    order.Deliverytime = DateTime.Now;
                    _dao.UpdateOrder(order);
                }
                return check;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the database update, is logged and returned as
                // the message text instead of being rethrown.
                Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + ex);
                return "订单：" + order.Ordercode + "发货失败,原因：" + ex;
            }
        }
        #endregion

    }
}
