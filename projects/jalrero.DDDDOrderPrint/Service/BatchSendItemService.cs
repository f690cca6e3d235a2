/*
 * Ships orders in the background and reports progress and results through two events. SendItem
 * resets the counters and starts a worker running SendThread, which cuts the orders into batches
 * of 195 and spaces batch starts in ten-second steps; Send spreads each batch over up to five
 * threads running StartSend and waits for them. StartSend finds each order's shop, ships it
 * through PDDApiService, saves it as shipped and records a result, updating shared counters, the
 * shop cache and the result list under _lockobj. Events run on the thread owning
 * ToolServer.InvokeLabel. GetOrderByLogisticNo also refreshes unshipped orders' state from the
 * platform.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using OBLALIA;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        #region 变量定义
        /// <summary>
        /// Counts orders handled, whether they succeeded or failed, and is passed to the progress
        /// handler as the progress value.
        /// </summary>
        private int _curIndex;//当前项目的索引
        /// <summary>
        /// Run flag set by SendItem and cleared by Stop; SendThread polls it before each batch and
        /// StartSend before each order.
        /// </summary>
        private bool _inExc;//正在执行
        //订单总个数
        private int _totalCount;
        //发货成功个数
        private int _successCount;
        //失败个数
        private int _failCount;

        /// <summary>
        /// Static, so the lock is shared by every instance of this service; it guards the counters,
        /// the shop cache and listSendState.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Wait handles for the group threads of the current batch; Send replaces the list on each
        /// call.
        /// </summary>
        private List<EventWaitHandle> _waits;//等待对象
        #endregion

        #region 构造
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao,
            IOrderListService orderListService)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
        }
        #endregion
        #region <IBatchSendItemService>接口实现

        /// <summary>
        /// 获取等待发货的订单
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // Null or empty input returns null rather than an empty list, without touching the
            // database.
            if (listOrderId == null || listOrderId.Count ==0)
            {
                return null;
            }
            return _dao.GetBillOrder(listOrderId);
        }

        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;

        #region 发货
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }
        private IOrderListService _orderListService;
        /// <summary>
        /// 单次发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Counters and the result list are reset here before the worker starts, so progress
            // from an earlier run does not carry over; the shop cache is not reset.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            // The total comes from listOrder.Count, so a null list throws here on the calling
            // thread before any worker starts.
            _totalCount = listOrder.Count;
            _inExc = true;
            // Background thread, so it does not keep the process alive; SendItem returns at once
            // and results arrive only through the events.
            Thread thread = new Thread(SendThread) { IsBackground = true };
            thread.Start(listOrder);
        }
        /// <summary>
        /// 发送货物线程
        /// </summary>
        /// <param name="billOrder"></param>
        private void SendThread(object billOrder)
        {
            try
            {
                IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
                Dictionary<int, IList<Bill_order>> dicChangeSendCount = new Dictionary<int, IList<Bill_order>>();
                if (listOrder != null && listOrder.Count > 0)
                {
                    //进行分组
                    int itemCount = listOrder.Count / 195;
                    // Together with the division above this rounds the batch count up: 400 orders
                    // give 2 full batches plus one for the remaining 10, so 3 batches holding
                    // indexes 0-194, 195-389 and 390-399.
                    if (listOrder.Count % 195 > 0)
                    {
                        itemCount++;
                    }
                    for (int i = 0; i < itemCount; i++)
                    {
                        IList<Bill_order> listOrder2 = new List<Bill_order>();
                        for (int j = i * 195; j < ((i + 1) * 195); j++)
                        {
                            listOrder2.Add(listOrder[j]);
                            // Stops the last, shorter batch at the final order instead of reading
                            // past the end of the list.
                            if (listOrder.Count - 1 == j)
                            {
                                break;
                            }
                        }
                        dicChangeSendCount.Add(i, listOrder2);
                    }
                    if (dicChangeSendCount.Count > 0)
                    {
                        int ing = 0;
                        //分批次发货
                        foreach (KeyValuePair<int,IList<Bill_order>> keyValue in dicChangeSendCount)
                        {
                            // Checked before each batch; after Stop, the results gathered so far
                            // are reported as finished and the remaining batches are skipped.
                            if (!_inExc)
                            {
                                FireUpdateFinishedSafe(listSendState);
                                return;
                            }
                            DateTime x = DateTime.Now;
                            //添加并开始发货
                            Send(keyValue.Value);                           
                            //发货结束
                            ing = ing + 1;
                            //计算发货所使用的时间
                            DateTime y = DateTime.Now;
                            TimeSpan timex = y - x;
                            double value = timex.TotalSeconds;
                            // After every batch but the last, the thread sleeps until the batch
                            // start plus the elapsed time rounded up to a multiple of ten seconds.
                            // A batch taking 23.4 s gives floor 23, sd 2, a remainder of 3.4 so sd
                            // 3, and a sleep of 30 - 23.4 = 6.6 s; one taking exactly 20 s leaves
                            // no remainder and the next batch starts at once.
                            if (ing != dicChangeSendCount.Count)
                            {
                                int sd = Renrafen.CommonUtil.DataConvert.ToInt(Math.Floor(value)) / 10;
                                if (value - (sd * 10) > 0)
                                {
                                    sd = sd + 1;
                                    DateTime zm = x.AddSeconds(sd * 10);
                                    TimeSpan timeDif = zm - y;
                                    Thread.Sleep(timeDif);
                                }
                            }
                        }
                        //发货完成
                        FireUpdateFinishedSafe(listSendState);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged by message only, and this path raises no finished event
                // for them.
                Log.WriteLog(ex.Message);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// Shops already loaded, keyed by shop id, filled by StartSend and read by every group
        /// thread.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();//已经拿过的用户
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();//已经拿过的图片url
        /// <summary>
        /// Result entries for the current run, added by the group threads under _lockobj and handed
        /// to the finished event.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();//发货后的结果
        /// <summary>
        /// 发送货物
        /// </summary>
        /// <param name="billOrder"></param>
        private void Send(object billOrder)
        {
            // Runs on the SendThread worker; each non-empty group below adds one ManualResetEvent
            // to the fresh handle list, so it holds at most five.
            try
            {
                //每次发送启动5个线程
                _waits = new List<EventWaitHandle>();
                IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
                IList<Bill_order> listOrder1 = new List<Bill_order>();   //第一组
                IList<Bill_order> listOrder2 = new List<Bill_order>();   //第二组
                IList<Bill_order> listOrder3 = new List<Bill_order>();   //第三组
                IList<Bill_order> listOrder4 = new List<Bill_order>();   //第四组
                IList<Bill_order> listOrder5 = new List<Bill_order>();   //第五组
                //分组发货
                for (int i = 0; i < listOrder.Count; i++)
                {
                    // Round-robin by index: order i goes to group i % 5, so 12 orders give groups
                    // of 3, 3, 2, 2, 2, and fewer than 5 orders leave some groups empty and
                    // without a thread.
                    if (i % 5 == 0)
                    {
                        listOrder1.Add(listOrder[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        listOrder2.Add(listOrder[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        listOrder3.Add(listOrder[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        listOrder4.Add(listOrder[i]);
                    }
                    else
                    {
                        listOrder5.Add(listOrder[i]);
                    }
                }
                // Each non-empty group gets its own unsignaled event and background thread. The
                // event travels as the key of a one-entry dictionary, because that is the single
                // parameter StartSend accepts, and StartSend sets it when the group is done or
                // stopped.
                if (listOrder1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicWait = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent myObject = new ManualResetEvent(false);
                    _waits.Add(myObject);
                    dicWait.Add(myObject, listOrder1);
                    Thread thread1 = new Thread(StartSend) { IsBackground = true };
                    thread1.Start(dicWait);
                }
                if (listOrder2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicWait = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent myObject = new ManualResetEvent(false);
                    _waits.Add(myObject);
                    dicWait.Add(myObject, listOrder2);
                    Thread thread1 = new Thread(StartSend) { IsBackground = true };
                    thread1.Start(dicWait);
                }
                if (listOrder3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicWait = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent myObject = new ManualResetEvent(false);
                    _waits.Add(myObject);
                    dicWait.Add(myObject, listOrder3);
                    Thread thread1 = new Thread(StartSend) { IsBackground = true };
                    thread1.Start(dicWait);
                }
                if (listOrder4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicWait = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent myObject = new ManualResetEvent(false);
                    _waits.Add(myObject);
                    dicWait.Add(myObject, listOrder4);
                    Thread thread1 = new Thread(StartSend) { IsBackground = true };
                    thread1.Start(dicWait);
                }
                if (listOrder5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicWait = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent myObject = new ManualResetEvent(false);
                    _waits.Add(myObject);
                    dicWait.Add(myObject, listOrder5);
                    Thread thread1 = new Thread(StartSend) { IsBackground = true };
                    thread1.Start(dicWait);
                }
                // Blocks the batch thread until every group thread has set its event, so the
                // timing in SendThread covers the whole batch.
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
        /// 发货操作
        /// </summary>
        /// <param name="billOrders"></param>
        public void StartSend(Object billOrders)
        {
            // Expects the event-to-orders dictionary built by Send; each key is set after its
            // orders are processed, so Send can stop waiting.
            Dictionary<EventWaitHandle, IList<Bill_order>> keyValues = billOrders as Dictionary<EventWaitHandle, IList<Bill_order>>;
            foreach (KeyValuePair<EventWaitHandle,IList<Bill_order>> keyValue in keyValues)
            {
                IList<Bill_order> BillOrder = keyValue.Value;
                //获取订单相关信息
                Sys_shop shop = null;//用户信息
                string apiResult = string.Empty;
                SendItemStateEntity entity = null;
                foreach (Bill_order item in BillOrder)
                {
                    // A null entry counts as a failure and advances progress, but it adds no
                    // result entry and raises no progress event.
                    if (item == null)
                    {
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            continue;
                        }
                    }
                    // Stop is seen between orders; the event is still set so the waiting Send
                    // returns, and SendThread then sees the flag before the next batch.
                    if (!_inExc)
                    {
                        keyValue.Key.Set();
                        return;
                    }
                    entity = new SendItemStateEntity();
                    entity.orderId = item.Id;
                    entity.Success = true;
                    // The cache is read and written under the lock, and a shop may be fetched
                    // twice before it is cached.
                    lock (_lockobj)
                    {
                        dicIdAndShop.TryGetValue(item.Shopid, out shop);
                    }
                    // On a cache miss the shop is loaded from ToolServer.ShopData; if that also
                    // yields null, the order fails with its own result entry and a progress event.
                    if (shop == null)
                    {
                        shop = ToolServer.ShopData.GetShopById(item.Shopid);
                    }
                    if (shop == null)
                    {
                        Log.WriteLog("获取用户失败(shopId=" + item.Shopid + ")");
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            entity.Success = false;
                            entity.Errors = "获取网店数据失败";
                            listSendState.Add(entity);
                        }
                        FireProgressChangedSafe();
                        continue;
                    }
                    lock (_lockobj)
                    {
                        if (!dicIdAndShop.ContainsKey(item.Shopid))
                        {
                            dicIdAndShop.Add(item.Shopid, shop);
                        }
                    }
                    //发货
                    apiResult = string.Empty; ;
                    try
                    {
                        // An empty string from DealItem means shipped; any other text is taken as
                        // the error and becomes entity.Errors. An exception is turned into such a
                        // text carrying the order code.
                        apiResult = new PDDApiService(_orderListService).DealItem(shop, item); //发货
                    }
                    catch (Exception ex)
                    {
                        apiResult = "发货失败!订单编号:" + item.Ordercode;
                        Log.WriteLog(ex.Message + apiResult);
                    }
                    // The database update below runs inside the lock, so the group threads write
                    // orders one at a time.
                    lock (_lockobj)
                    {
                        if (apiResult.Length > 0)
                        {
                            entity.Success = false;
                        }
                        else//修改订单状态 为已发货
                        {
                            // Marks the order shipped in memory (state 2, which GetOrderState
                            // shows as 已发货) and then saves it; a save failure turns the result
                            // into a failure carrying the exception message.
                            item.State = 2;
                            item.Salercustom1 = "1";
                            item.Modifytime = DateTime.Now;
                            item.Deliverytime = DateTime.Now;
                            try
                            {
                                _dao.UpdateOrder(item);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("发货异常(orderId=" + item.Id + ")：" + ex.Message);
                                entity.Success = false;
                                apiResult = ex.Message;
                            }
                        }
                        entity.Errors = apiResult;
                        if (entity.Success)
                        {
                            _successCount++;
                        }
                        else
                        {
                            _failCount++;
                        }
                        _curIndex++;
                        listSendState.Add(entity);
                    }
                    // Raised outside the lock, since it waits for the thread owning InvokeLabel to
                    // run the handler.
                    FireProgressChangedSafe();
                }
                keyValue.Key.Set();
            }
        }
        /// <summary>
        /// 等待所有线程执行结束
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll takes at most 64 handles, so larger lists are waited on in chunks
            // of 64; Send passes at most five, which takes the else branch.
            Dictionary<int, List<EventWaitHandle>> dicWaits = new Dictionary<int, List<EventWaitHandle>>();
            //每解析64个线程执行
            if ((waits.Count / 64) > 0)
            {
                int itemCount = waits.Count / 64;
                int ye = 0;
                for (int i = 0; i < itemCount; i++)
                {
                    List<EventWaitHandle> wait = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = i * 64; j < ((i + 1) * 64); j++)
                    {
                        wait.Add(waits[j]);
                        count++;
                        if (waits.Count - 1 == j)
                        {
                            break;
                        }
                    }
                    dicWaits.Add(i, wait);
                }
                // For 130 handles, itemCount 2 gives chunks 0-63 and 64-127, ye is 2, and the last
                // chunk holds handles 128 and 129 under key 3.
                if ((waits.Count % 64) > 0)
                {
                    ye = waits.Count - (itemCount * 64);
                }
                if (ye > 0)
                {
                    List<EventWaitHandle> wait = new List<EventWaitHandle>();
                    int count = 0;
                    for (int j = 0; j < ye; j++)
                    {
                        wait.Add(waits[(itemCount * 64) + j]);
                        count++;
                    }
                    dicWaits.Add(itemCount + 1, wait);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> keyValue in dicWaits)
                {
                    if (keyValue.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(keyValue.Value.ToArray());
                    }
                }
            }
            else
            {
                WaitHandle.WaitAll(waits.ToArray());
            }
        }
        #endregion

        public void Stop()
        {
            // Only clears the flag; threads finish the order in hand and stop at their next check,
            // and SendThread then reports the run as finished.
            _inExc = false;
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 发货百分比
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                // Clamps the counts: failCount becomes total minus successes and the index jumps
                // to the total, which also triggers the finished event below.
                if (_failCount > _totalCount)
                {
                    _failCount = _totalCount - _successCount;
                    _curIndex = _totalCount;
                    /*如果某些订单问题重复发货，会导致修改的订单比总数量多，故此处如果失败订单比总订单数大,那么重新设置失败订单数为:总订单数-成功的,并设置进度条数量为总数量*/
                }
                // The handler receives the index as the progress value and a text with the total,
                // succeeded, failed and remaining counts.
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Finished is raised here once the index reaches the total, apart from SendThread,
            // which raises it again after its last batch.
            if (_curIndex >= _totalCount)
            {
                //全部发货完毕
                FireUpdateFinishedSafe(listSendState);
            }
        }
        #region 加载图片委托和和线程安全的方式触发相关事件
        private delegate void SendItemProgressChangedDel();
        /// <summary>
        /// 使用线程安全的方式刷新解析后的单行结果
        /// </summary>
        private void FireProgressChangedSafe()
        {
            // From a worker thread the call is marshaled to the thread that owns
            // ToolServer.InvokeLabel and the worker waits for it to run; on that thread it runs
            // directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel d = SendProgressChanged;
                ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                SendProgressChanged();
            }
        }

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        /// <summary>
        /// 发货完成后
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel d = SendFinished;
                // Passes the list the workers fill, not a copy.
                ToolServer.InvokeLabel.Invoke(d, listSendState);
            }
            else
            {
                SendFinished(listSendState);
            }
        }
        /// <summary>
        /// 发货完成
        /// </summary>
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }
        #endregion
        public event SendItemProgressChanged SendItemProgressChanged;//发货进度条改变
        public event SendItemFinished SendItemFinished;//发货完毕

        #endregion

        #region 图片
        /// <summary>
        /// 获取内置图片
        /// </summary>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }
        /// <summary>
        /// 获取网店信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }
        #endregion

        #region 订单状态
        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            // Maps stored state codes 0-4 to their display text through OrderStateGetter; any
            // other value gives an empty string.
            if (state == 0)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.全部订单);
            }
            else if (state == 1)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.未发货);
            }
            else if (state == 2)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已发货);
            }
            else if (state == 3)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已签收);
            }
            else if (state == 4)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已关闭);
            }
            return "";
        }

        #endregion

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Orders are returned after GetOrderStatus has refreshed the State of unshipped ones
            // from the platform; the change is made on the objects only and not saved here.
            IList<Bill_order> orders = _dao.GetOrderByLogisticNo(logisticNo);
            GetOrderStatus(orders);//拉取订单物流
            return orders;
        }

        private void GetOrderStatus(IList<Bill_order> orderList)
        {
            Dictionary<int, IList<Bill_order>> dic = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order bill in orderList)
                {
                    // Only orders in state 1 are queried, grouped by shop id because each request
                    // is sent per shop.
                    if (bill.State == 1)
                    {
                        if (dic.ContainsKey(bill.Shopid))
                        {
                            dic[bill.Shopid].Add(bill);
                        }
                        else
                        {
                            dic.Add(bill.Shopid, new List<Bill_order>() { bill });
                        }
                    }
                }
            }
            if (dic != null && dic.Count > 0)
            {
                foreach (int key in dic.Keys)
                {
                    if (dic[key] != null && dic[key].Count>0)
                    {
                        StringBuilder sb=new StringBuilder();
                        foreach (Bill_order order in dic[key])
                        {
                            if (!string.IsNullOrEmpty(order.Ordercode))
                            {
                                sb.Append(order.Ordercode + ",");
                            }
                        }
                        // Codes are comma-joined and the trailing comma trimmed, so shop 7 with
                        // orders A and B sends "A,B"; orders with empty codes are left out.
                        string str = sb.ToString().Trim(new char[] { ',' });
                        GetOrderStatusRequest param = new GetOrderStatusRequest();
                        param.orderSNs = str;
                        // The shop id goes with the request; a null or empty response leaves that
                        // shop's orders unchanged.
                        GetOrderStatusResponse response = ToolServer.PDD.NewOrder.GetOrderStatus(param, key);
                        if (response != null && response.Response != null && response.Response.OrderStatusList != null && response.Response.OrderStatusList.Count > 0)
                        {
                            foreach (var Pddorder in response.Response.OrderStatusList)
                            {
                                var order = (orderList as List<Bill_order>).Find(p => p.Ordercode == Pddorder.Order_Sn);
                                if (order != null)
                                {
                                    // Platform status 2 or 3 sets the local State to 2; any other
                                    // status keeps state 1.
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

        public Bill_orderProduct GetOrderProduct(int id)
        {
            return _dao.GetOrderProduct(id);
        }

    }
}
