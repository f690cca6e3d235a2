/*
 * Sends shipment data for batches of orders in the background and reports progress and per-order
 * results through two events. SendItem resets the shared counters and starts a coordinator thread,
 * SendThread. SendThread deals the orders round-robin into up to five lists, starts one StartSend
 * worker per non-empty list and waits on the workers' ManualResetEvents. Each worker resolves the
 * order's shop (cached in dicIdAndShop), calls either the waybill-return or the waybill-update
 * API, and saves the order as shipped on success; it then updates the counters and listSendState
 * under _lockobj and raises progress, marshalled through ToolServer.InvokeLabel when
 * InvokeRequired. The class also offers single-order scan shipping, order lookups by id or
 * tracking number, and a state-to-text helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.CommonUtil;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Threading;
using System.Drawing;
using JALDATRO.Request.IOP;
using JALDATRO.Response.IOP;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Newtonsoft.Json;

namespace jalrero.DYDDOrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Static, so one lock is shared by every instance of the service. It guards the counters,
        /// listSendState and dicIdAndShop, which up to five worker threads touch at once.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Number of orders processed so far, whether successful, failed or null.
        /// SendProgressChanged compares it with _totalCount to decide when the batch is finished.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Run flag: SendItem sets it, Stop clears it, and workers read it before each non-null
        /// order to abandon the rest of their list.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Shop cache keyed by shop id. Both the batch workers and ScanCodeSendItem fill it, so
        /// later orders of the same shop skip the ToolServer lookup; it is not cleared between
        /// batches.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        /// <summary>
        /// Holds one result entry per non-null order handled. SendItem replaces it with a new list
        /// at the start of each batch, and the whole list is passed to the finished event.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        private int _totalCount = 0;
        private int _successCount = 0;
        private int _failCount = 0;
        /// <summary>
        /// Holds the handles of the current batch's workers and is rebuilt by SendThread. Each
        /// worker sets its handle when its list is done or when it stops early.
        /// </summary>
        private List<EventWaitHandle> _waits = null;
        private IBatchSendItemDao _dao = null;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        private IOrderListService _orderListService;
        private IChooseDiffPeopleService _chooseDiffPeopleService;

        /// <summary>
        /// SendItemProgressChanged receives _curIndex and a summary text; SendItemFinished receives
        /// listSendState.
        /// </summary>
        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        /// <summary>
        /// The batch DAO serves all order reads and writes in this class; the order-list service is
        /// handed to GALLATORApiService in ScanCodeSendItem.
        /// </summary>
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao, IOrderListService orderListService, IChooseDiffPeopleService chooseDiffPeopleService)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
        }

        #region IBatchSendItemService 成员

        /// <summary>
        /// 通过单据id串获取订单实体集合
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // Null or empty input yields null rather than an empty list, so callers must
            // null-check the result.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            return _dao.GetBillOrder(listOrderId);
        }

        /// <summary>
        /// 更新单据信息
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            // Passes the list straight to the DAO with no checks of its own.
            _dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 打印发货统一接口
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Counters and the result list are reset before the thread starts, so a previous
            // batch's numbers don't leak into this one. listOrder.Count is read here on the
            // caller's thread.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            _totalCount = listOrder.Count;
            _inExc = true;

            // Returns at once. All work and reporting happen on background threads, so the caller
            // only learns the results through the two events.
            new Thread(new ParameterizedThreadStart(SendThread)) { IsBackground = true }.Start(listOrder);
        }

        private void SendThread(object billOrder)
        {
            try
            {
                _waits = new List<EventWaitHandle>();

                IList<Bill_order> temp = billOrder as IList<Bill_order>;
                IList<Bill_order> _1 = new List<Bill_order>();
                IList<Bill_order> _2 = new List<Bill_order>();
                IList<Bill_order> _3 = new List<Bill_order>();
                IList<Bill_order> _4 = new List<Bill_order>();
                IList<Bill_order> _5 = new List<Bill_order>();
                // Round-robin split by index modulo 5. Example: 12 orders go as indices 0,5,10 to
                // _1; 1,6,11 to _2; 2,7 to _3; 3,8 to _4; 4,9 to _5. With fewer than five orders
                // some lists stay empty, and no thread is started for those.
                for (int i = 0; i < temp.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        _1.Add(temp[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        _2.Add(temp[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        _3.Add(temp[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        _4.Add(temp[i]);
                    }
                    else
                    {
                        _5.Add(temp[i]);
                    }
                }

                // Each worker gets a one-entry dictionary pairing its unsignalled ManualResetEvent
                // with its order list. The handle is added to _waits before the thread starts, so
                // the wait below covers it.
                if (_1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic1 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent eventWaitHandle1 = new ManualResetEvent(false);
                    _waits.Add(eventWaitHandle1);
                    dic1.Add(eventWaitHandle1, _1);
					new Thread(new ParameterizedThreadStart(StartSend)) { IsBackground = true }.Start(dic1);
                }

                if (_2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic2 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent eventWaitHandle2 = new ManualResetEvent(false);
                    _waits.Add(eventWaitHandle2);
                    dic2.Add(eventWaitHandle2, _2);
					new Thread(new ParameterizedThreadStart(StartSend)) { IsBackground = true }.Start(dic2);
                }

                if (_3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic3 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent eventWaitHandle3 = new ManualResetEvent(false);
                    _waits.Add(eventWaitHandle3);
                    dic3.Add(eventWaitHandle3, _3);
					new Thread(new ParameterizedThreadStart(StartSend)) { IsBackground = true }.Start(dic3);
                }

                if (_4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic4 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent eventWaitHandle4 = new ManualResetEvent(false);
                    _waits.Add(eventWaitHandle4);
                    dic4.Add(eventWaitHandle4, _4);
					new Thread(new ParameterizedThreadStart(StartSend)) { IsBackground = true }.Start(dic4);
                }

                if (_5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic5 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent eventWaitHandle5 = new ManualResetEvent(false);
                    _waits.Add(eventWaitHandle5);
                    dic5.Add(eventWaitHandle5, _5);
					new Thread(new ParameterizedThreadStart(StartSend)) { IsBackground = true }.Start(dic5);
                }

                // Blocks the coordinator until every started worker has set its handle. With an
                // empty order list no worker starts and the wait is skipped.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                }
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged; no finished event is raised from this path.
                Log.WriteLog(ex.Message);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 启动发货线程
        /// </summary>
        private void StartSend(object billOrder)
        {
            // SendThread always builds this dictionary with one pair, so the loop body runs once
            // per worker.
            foreach (KeyValuePair<EventWaitHandle, IList<Bill_order>> kv in billOrder as Dictionary<EventWaitHandle, IList<Bill_order>>)
            {
                IList<Bill_order> temp = kv.Value;
                Sys_shop sys = null;
                SendItemStateEntity ses = null;
                foreach (Bill_order bo in temp)
                {
                    // A null entry counts as a failure and advances _curIndex, but it adds no
                    // result record and raises no progress event.
                    if (bo == null)
                    {
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            continue;
                        }
                    }
                    else
                    {
                        // Checked before each non-null order. After Stop, this worker raises the
                        // finished event with the results gathered so far and signals its handle
                        // so SendThread's wait can complete; each worker that reaches this check
                        // raises it separately.
                        if (!_inExc)
                        {
                            FireUpdateFinishedSafe(listSendState);
                            kv.Key.Set();
                            return;
                        }
                        // Success starts as true and is cleared by any failure below.
                        ses = new SendItemStateEntity();
                        ses.orderId = bo.Id;
                        ses.Success = true;
                        // The cache is read without the lock. A miss falls through to the
                        // ToolServer lookup, and the result is added under the lock below only if
                        // no other worker has added it first.
                        if (dicIdAndShop.ContainsKey(bo.Shopid))
                        {
                            sys = dicIdAndShop[bo.Shopid];
                        }
                        else
                        {
                            //获取单据的网店信息
                            sys = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(bo.Shopid);
                        }
                        // When the shop is missing, the order fails with a state record. These
                        // counters and listSendState are updated under _lockobj, as in the path
                        // further down.
                        if (sys == null)
                        {
                            Log.WriteLog("获取用户失败(shopId=" + bo.Shopid.ToString() + ")");
                            lock (_lockobj)
                            {
                                _failCount++;
                                _curIndex++;
                                ses.Success = false;
                                ses.Errors = "获取网店数据失败";
                                listSendState.Add(ses);
                                FireProgressChangedSafe();
                            }
                            continue;
                        }
                        lock (_lockobj)
                        {
                            // Rechecked inside the lock because another worker may cache the same
                            // shop between the unlocked check and here; Dictionary.Add would throw
                            // on a duplicate key.
                            if (!dicIdAndShop.ContainsKey(bo.Shopid))
                            {
                                dicIdAndShop.Add(bo.Shopid, sys);
                            }
                        }
                        
                        #region 发货
                        string errString = string.Empty;
                        string delivery_id = string.Empty;
                        try
                        {
                            // Orders in the printed state with no stored delivery id
                            // (Buyercustom3) go through the waybill-return call, which yields a
                            // new delivery id. Every other order goes through the waybill-update
                            // call, using the delivery id already held in Buyercustom3.
                            if (bo.State == (int)DbEntity.OrderStateEnum.已打印 && string.IsNullOrEmpty(bo.Buyercustom3))
                            {
                                IopWaybillReturnRequest waybillUpdateRequest = new IopWaybillReturnRequest();
                                // Buyercustom1 must hold an integer. If Convert.ToInt32 throws,
                                // the catch below marks the order as failed.
                                waybillUpdateRequest.user_id = Convert.ToInt32(bo.Buyercustom1);
                                waybillUpdateRequest.distr_order_id = bo.Ordercode;
                                waybillUpdateRequest.company_code = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(bo.Logisticscompanyid);
                                waybillUpdateRequest.track_no = bo.Logisticsno;
                                waybillUpdateRequest.is_refund_reject = true;
                                IopWaybillReturnResponse waybillUpdateResponse = Renrafen.ToolBox.Tool.ToolServer.DYXDCJDD.Order.IopWaybillReturn(waybillUpdateRequest, sys.Id);
                                Log.WriteLog("抖音厂家代打发货请求参数：" + JsonConvert.SerializeObject(waybillUpdateRequest));
                                // A null response and a response with null data both count as
                                // failure. On success only data.delivery_id is kept.
                                if (waybillUpdateResponse == null)
                                {
                                    errString = "发货失败!订单编号:" + bo.Ordercode;
                                    Log.WriteLog(errString);
                                }
                                else
                                {
                                    if (waybillUpdateResponse.data == null)
                                    {
                                        errString = "发货失败!订单编号:" + bo.Ordercode + "  原因：" + waybillUpdateResponse.message;
                                        Log.WriteLog(errString);
                                    }
                                    else
                                    {
                                        delivery_id = waybillUpdateResponse.data.delivery_id;
                                    }
                                }
                                Log.WriteLog("抖音厂家代打发货响应报文" + JsonConvert.SerializeObject(waybillUpdateResponse));
                            }
                            else
                            {         
                                // On this path Buyercustom3 is copied into delivery_id up front,
                                // so on success the same id is written back unchanged.
                                IopWaybillUpdateRequest waybillUpdateRequest = new IopWaybillUpdateRequest();
                                waybillUpdateRequest.user_id = Convert.ToInt32(bo.Buyercustom1);
                                waybillUpdateRequest.distr_order_id = bo.Ordercode;
                                waybillUpdateRequest.track_no = bo.Logisticsno;
                                waybillUpdateRequest.company_code = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(bo.Logisticscompanyid);
                                waybillUpdateRequest.delivery_id = bo.Buyercustom3;
                                delivery_id = bo.Buyercustom3;
                                IopWaybillUpdateResponse waybillUpdateResponse = Renrafen.ToolBox.Tool.ToolServer.DYXDCJDD.Order.IopWaybillUpdate(waybillUpdateRequest, bo.Shopid);
                                Log.WriteLog("抖音厂家代打更新电子面单请求参数：" + JsonConvert.SerializeObject(waybillUpdateRequest));
                                // Same failure rule as the return call. A non-null data counts as
                                // success without any of its fields being read.
                                if (waybillUpdateResponse == null)
                                {
                                    errString = "发货失败!订单编号:" + bo.Ordercode;
                                    Log.WriteLog(errString);
                                }
                                else
                                {
                                    if (waybillUpdateResponse.data == null)
                                    {
                                        errString = "发货失败!订单编号:" + bo.Ordercode + "  原因：" + waybillUpdateResponse.message;
                                        Log.WriteLog(errString);
                                    }
                                }
                                Log.WriteLog("抖音厂家代打更新电子面单响应报文：" + JsonConvert.SerializeObject(waybillUpdateResponse));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception thrown while building or sending the request becomes a
                            // failure carrying the order code. The exception message goes only to
                            // the log.
                            errString = "发货失败!订单编号:" + bo.Ordercode;
                            Log.WriteLog(ex.Message + errString);
                        }
                        #endregion
                        // An empty errString is the only success signal coming out of the API
                        // block above.
                        if (!string.IsNullOrEmpty(errString))
                        {
                            ses.Success = false;
                        }
                        else
                        {
                            // On success the order is marked shipped, stamped with
                            // ToolServer.Taobao.TaobaoTime as both modify and delivery time, and
                            // given the delivery id. These changes stay in memory until
                            // UpdateOrder stores them.
                            bo.State = (int)DbEntity.OrderStateEnum.发货成功;
                            bo.Modifytime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                            bo.Deliverytime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                            bo.Buyercustom3 = delivery_id;
                            try
                            {
                                // If the save fails, the order counts as failed even though the
                                // remote call succeeded, and the exception message becomes the
                                // error text.
                                _dao.UpdateOrder(bo);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("发货异常(orderId=" + bo.Id + ")：" + ex.Message);
                                ses.Success = false;
                                errString = ex.Message;
                            }
                        }

                        // Counters, the result list and the progress raise share one locked block,
                        // so the counts and summary text stay consistent across workers. The
                        // progress handler runs while this lock is held.
                        lock (_lockobj)
                        {
                            ses.Errors = errString;
                            if (ses.Success)
                            {
                                _successCount++;
                            }
                            else
                            {
                                _failCount++;
                            }
                            _curIndex++;
                            listSendState.Add(ses);
                            FireProgressChangedSafe();
                        }
                    }
                }
                // Signalled only after the whole list is processed, so SendThread's wait ends when
                // every worker is done.
                kv.Key.Set();
            }
        }
        /// <summary>
        /// 等待线程执行完毕
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are split into groups
            // of 64 that are waited on one after another. Example: 130 handles give larger = 2,
            // groups for indices 0–63 and 64–127, and a remainder of 2 (indices 128–129) stored
            // under key 3.
            Dictionary<int, List<EventWaitHandle>> dicWaits = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int larger = waits.Count / 64;
                //剩余多少
                int remander = 0;
                //分64一拨发送等待
                for (int i = 0; i < larger; i++)
                {
                    List<EventWaitHandle> ewhs = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = i * 64; k < (i + 1) * 64; k++)
                    {
                        ewhs.Add(waits[k]);
                        j++;
                    }
                    dicWaits.Add(i, ewhs);
                }
                if (waits.Count % 64 > 0)
                {
                    remander = waits.Count - larger * 64;
                }
                if (remander > 0)
                {
                    List<EventWaitHandle> remanderewhs = new List<EventWaitHandle>();
                    int j = 0;
                    for (int i = 0; i < remander; i++)
                    {
                        remanderewhs.Add(waits[larger * 64 + i]);
                        j++;
                    }
                    dicWaits.Add((larger + 1), remanderewhs);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> kv in dicWaits)
                {
                    if (kv.Value.Count > 0)
                    {
                        EventWaitHandle[] ewh_ = kv.Value.ToArray();
                        WaitHandle.WaitAll(ewh_);
                    }
                }
            }
            else
            {
                // With 64 or fewer handles, which is always the case for SendThread's at most five
                // workers, one WaitAll covers them all.
                EventWaitHandle[] ewh_ = waits.ToArray();
                WaitHandle.WaitAll(ewh_);
            }
        }
        /// <summary>
        /// 停止打印
        /// </summary>
        public void Stop()
        {
            // Only clears the flag. Workers finish the order they are on and stop at their next
            // check, and orders already shipped stay shipped.
            _inExc = false;
        }

        /// <summary>
        /// 进度发生改变
        /// </summary>
        private void SendProgressChanged()
        {
            // The text reports total, successes, failures and remaining, computed as _totalCount −
            // _curIndex. Example: 10 orders with 6 successes and 1 failure show 10, 6, 1 and 3
            // remaining.
            if (SendItemProgressChanged != null)
            {
                SendItemProgressChanged(_curIndex, "共 " + _totalCount.ToString() + " 条订单待发货,成功发货" + _successCount.ToString() + "条,失败" + _failCount.ToString() + "条，剩余 " + (_totalCount - _curIndex).ToString() + "条!");
            }

            // Once the processed count reaches the total, the finished event fires from here. A
            // normal run therefore ends through the last progress update, not from SendThread.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }

        /// <summary>
        /// 进度发生改变
        /// </summary>
        private void FireProgressChangedSafe()
        {
            // Called from a worker, InvokeRequired is true, and the synchronous Invoke runs
            // SendProgressChanged on the thread that owns ToolServer.InvokeLabel. The worker waits
            // until it returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel evddd = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(evddd);
            }
            else
            {
                SendProgressChanged();
            }
        }

        private delegate void SendItemProgressChangedDel();

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        /// <summary>
        /// 发货结束
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            // Same marshalling as FireProgressChangedSafe, with the result list passed as the
            // single argument.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel evddd = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(evddd, listSendState);
            }
            else
            {
                SendFinished(listSendState);
            }
        }

        /// <summary>
        /// Raising the event with no subscriber does nothing.
        /// </summary>
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }

        #endregion

        /// <summary>
        /// Passes straight through to ToolServer, with no caching here.
        /// </summary>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// Always asks ToolServer and does not use the dicIdAndShop cache.
        /// </summary>
        public Sys_shop GetShopById(int shopId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取订单状态的字符串
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            // Maps only the five listed states to their display text; any other value returns an
            // empty string.
            if (state == (int)DbEntity.OrderStateEnum.待发货)
            {
                return DbEntity.OrderStateGetter.GetGetOrderStateByEnum(DbEntity.OrderStateEnum.待发货);
            }
            else if (state == (int)DbEntity.OrderStateEnum.已打印)
            {
                return DbEntity.OrderStateGetter.GetGetOrderStateByEnum(DbEntity.OrderStateEnum.已打印);
            }
            else if (state == (int)DbEntity.OrderStateEnum.发货成功)
            {
                return DbEntity.OrderStateGetter.GetGetOrderStateByEnum(DbEntity.OrderStateEnum.发货成功);
            }
            else if (state == (int)DbEntity.OrderStateEnum.发货失败)
            {
                return DbEntity.OrderStateGetter.GetGetOrderStateByEnum(DbEntity.OrderStateEnum.发货失败);
            }
            else if (state == (int)DbEntity.OrderStateEnum.待审核)
            {
                return DbEntity.OrderStateGetter.GetGetOrderStateByEnum(DbEntity.OrderStateEnum.待审核);
            }
            return "";
        }

        /// <summary>
        /// 根据快递单获取订单信息
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Loads orders by tracking number and runs the remote status query on them before
            // returning. The list is returned as loaded.
            IList<Bill_order> orderList = _dao.GetOrderByLogisticNo(logisticNo);
            GetOrderStatus(orderList);
            return orderList;
        }

        /// <summary>
        /// 验证订单状态
        /// </summary>
        /// <param name="orderList"></param>
        private void GetOrderStatus(IList<Bill_order> orderList)
        {
            // Only orders in the printed state are grouped by shop; the others get no remote
            // query.
            Dictionary<int, IList<Bill_order>> dicShopIdAndOrderCode = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order bo in orderList)
                {
                    if (bo.State == (int)DbEntity.OrderStateEnum.已打印)
                    {
                        if (dicShopIdAndOrderCode.ContainsKey(bo.Shopid))
                        {
                            dicShopIdAndOrderCode[bo.Shopid].Add(bo);
                        }
                        else
                        {
                            dicShopIdAndOrderCode.Add(bo.Shopid, new List<Bill_order>() { bo });
                        }
                    }
                }
                if (dicShopIdAndOrderCode != null && dicShopIdAndOrderCode.Count > 0)
                {
                    foreach (int k in dicShopIdAndOrderCode.Keys)
                    {
                        if (dicShopIdAndOrderCode[k] != null && dicShopIdAndOrderCode[k].Count > 0)
                        {
                            //分批验证10个一批
                            IList<string> lists = new List<string>();
                            // Order codes are sent in comma-joined batches of at most 10 per shop.
                            // Example: 23 printed orders give circleCount = ceil(2.3) = 3, so
                            // batches of 10, 10 and 3.
                            double circleCount = Math.Ceiling(dicShopIdAndOrderCode[k].Count / 10d);
                            for (int i = 0; i < circleCount; i++)
                            {
                                string temp = string.Empty;
                                for (int j = (i * 10); j < ((i + 1) * 10); j++)
                                {
                                    if (j >= dicShopIdAndOrderCode[k].Count)
                                    {
                                        break;
                                    }
                                    temp = temp == "" ? dicShopIdAndOrderCode[k][j].Ordercode : temp + "," + dicShopIdAndOrderCode[k][j].Ordercode;
                                }
                                if (!string.IsNullOrEmpty(temp))
                                {
                                    lists.Add(temp);
                                }
                            }
                            foreach (string orders in lists)
                            {
                                // The shop is looked up once per batch. If it is missing, the
                                // method returns and skips all remaining batches and shops.
                                Sys_shop shopItem = ToolServer.ShopData.GetShopById(k);
                                if (shopItem == null)
                                {
                                    Log.WriteLog("获取店铺信息失败");
                                    return;
                                }
                                IopOrderInfoRequest iopOrderInfoRequest = new IopOrderInfoRequest();
                                iopOrderInfoRequest.distr_order_id = orders;
                                // user_id comes from the first order of the batch, found in
                                // orderList by its order code. orderList must be a
                                // List<Bill_order> for the cast to succeed.
                                string firstOrderCode = orders.Split(',')[0];
                                Bill_order temp_bill_order = (orderList as List<Bill_order>).Find(p => p.Ordercode == firstOrderCode);
                                iopOrderInfoRequest.user_id = Convert.ToInt32(temp_bill_order.Buyercustom1);
                                IopOrderInfoResponse iopOrderInfoResponse = Renrafen.ToolBox.Tool.ToolServer.DYXDCJDD.Order.IopOrderInfo(iopOrderInfoRequest, k);
                                // Responses are only checked for errors and logged; the orders in
                                // orderList are not changed.
                                if (iopOrderInfoResponse == null)
                                {
                                    Log.WriteLog("获取订单状态出错");
                                }
                                else if (iopOrderInfoResponse.data == null)
                                {
                                    Log.WriteLog("获取订单状态出错，response.message:" + iopOrderInfoResponse.message);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 扫码发货
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public string ScanCodeSendItem(Bill_order order)
        {
            // Returns an empty string on success and error text otherwise. Exceptions are caught
            // and turned into text rather than thrown.
            try
            {
                string errString = string.Empty;
                Sys_shop sys = null;
                // Uses the same shop cache as the batch workers, with the same recheck under the
                // lock before adding.
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    sys = dicIdAndShop[order.Shopid];
                }
                else
                {
                    sys = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                }
                if (sys == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid.ToString() + ")");
                    errString = "获取网店数据失败";
                }
                else
                {
                    lock (_lockobj)
                    {
                        if (!dicIdAndShop.ContainsKey(order.Shopid))
                        {
                            dicIdAndShop.Add(order.Shopid, sys);
                        }
                    }
                    try
                    {
                        // Remote shipping is handed to GALLATORApiService.DealItem. Its returned
                        // text is treated as the error, and an empty result means the order
                        // shipped.
                        errString = new GALLATORApiService(_orderListService).DealItem(sys, order);
                    }
                    catch (Exception ex)
                    {
                        errString = "发货失败!订单编号:" + order.Ordercode;
                        Log.WriteLog(ex.Message + "，" + errString);
                    }
                }
                // Unlike the batch path, Buyercustom3 is not written here. UpdateOrder sits
                // outside the inner try, so a save failure reaches the outer catch.
                if (string.IsNullOrEmpty(errString))
                {
                    order.State = (int)DbEntity.OrderStateEnum.发货成功;
                    order.Modifytime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    order.Deliverytime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;
                    _dao.UpdateOrder(order);
                }
                return errString;
            }
            catch (Exception ex)
            {
                // The full exception text, including its stack trace, goes both to the log and to
                // the caller.
                Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + (ex == null ? null : ex.ToString()));
                return "订单：" + order.Ordercode + "发货失败,原因：" + (ex == null ? null : ex.ToString());
            }
        }
    }
    /// <summary>
    /// 评价内容组织信息
    /// </summary>
    public class TradeRateEntity
    {
        /// <summary>
        /// 订单实体集合
        /// </summary>
        public IList<Bill_order> listOrder { get; set; }

        /// <summary>
        /// 评价级别
        /// </summary>
        public AppraiseLevelEnum level { get; set; }

        /// <summary>
        /// 评价文字内容
        /// </summary>
        public string content { get; set; }
    }
}
