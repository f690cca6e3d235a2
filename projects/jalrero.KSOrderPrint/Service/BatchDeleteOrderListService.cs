/*
 * Deletes orders in bulk on background threads and reports progress and completion through the
 * CheckProgressChanged and UpdateFinished events, raised via ToolServer.InvokeLabel when
 * InvokeRequired. There are two entry points. One takes a time and shop id and uses the count
 * stored by GetOrderListCount to run rounds of DAO fetches. The other splits a given list across
 * two threads. Both feed DeleteOrder, which deletes orders one at a time and bumps the shared
 * _curIndex under a lock; reaching _totalCount raises UpdateFinished. _inExc is the flag every
 * loop checks, Stop aborts the threads recorded in the static _threadList, and PrintLog sends an
 * operation log for each finished batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IDao;
using System.Threading;
using Renrafen.CommonUtil;
using jalrero.KSOrderPrint.DbEntity;
using KSSDK.Common;
using KSSDK;
using jalrero.KSOrderPrint.Common;

namespace jalrero.KSOrderPrint.Service
{
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Static, so it is shared by every instance; it serialises the counter increment and
        /// progress event coming from the two worker threads.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Orders processed so far, counting failed deletes too; reset to 0 at the start of each
        /// run.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Run flag read by the loops in DeleteOrders and DeleteOrder; once false they stop at
        /// their next check.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Static registry of worker threads keyed by ManagedThreadId, used by Stop;
        /// DeleteOrderList(IList) replaces it with a new dictionary.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Total that progress and completion are measured against; set by GetOrderListCount or
        /// DeleteOrderList(IList).
        /// </summary>
        private int _totalCount;
        private readonly IBatchDeleteOrderListDao _deleteOrderListDao;

        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao = deleteOrderListDao;
        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="time"></param>
        /// <param name="shopid"></param>
        public void DeleteOrderList(string time, int shopid)
        {
            _curIndex = 0;

            _inExc = true;
            if (_totalCount > 0)
            {
                Thread thread = new Thread(DeleteOrders);
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    _threadList.Add(thread.ManagedThreadId, thread);
                thread.IsBackground = true;
                string[] parm = new string[] { time, shopid.ToString() };
                thread.Start(parm);
            }
            else
            {
                FireUpdateFinishedSafe();
            }
        }

        /// <summary>
        /// 删除线程
        /// </summary>
        /// <param name="parm"></param>
        private void DeleteOrders(object parm)
        {
            try
            {
                string[] p = parm as string[];
                var time = p[0];
                int shopid = DataConvert.ToInt(p[1]);

                // Rounds are the count divided by 2000, rounded up: 4500 gives 2 plus a remainder
                // of 500, so 3 rounds; 4000 gives exactly 2.
                var power = _totalCount / 2000;
                if (_totalCount % 2000 > 0)
                {
                    power++;
                }
                for (int i = 0; i < power; i++)
                {
                    // Checked once per round, so clearing _inExc skips all rounds not yet started.
                    if (!_inExc)
                    {
                        break;
                    }
                    // Every round queries again with the same time and shop instead of paging by
                    // offset.
                    var list = _deleteOrderListDao.GetOrderList(time, shopid);
                    // DeleteOrder runs on its own thread, because its finally block aborts the
                    // thread it runs on; this worker waits for it before the next round.
                    var worker = new Thread(DeleteOrder) { IsBackground = true };
                    // The indexer overwrites an entry whose thread id was reused, where Add would
                    // throw.
                    _threadList[worker.ManagedThreadId] = worker;
                    worker.Start(list);
                    worker.Join();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Completion is raised here even when an exception ended the rounds early.
                FireUpdateFinishedSafe();
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Orders are dealt out by index parity to two threads: 5 orders give indices 0, 2, 4 to
        /// the first and 1, 3 to the second. A null or empty list only raises completion.
        /// </summary>
        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;
            _totalCount = 0;
            _threadList = new Dictionary<int, Thread>();
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            IList<Bill_order> billOrders = new List<Bill_order>();
            IList<Bill_order> billOrdersTwo = new List<Bill_order>();
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    billOrders.Add(billOrdersList[i]);
                }

                if (i % 2 == 1)
                {
                    billOrdersTwo.Add(billOrdersList[i]);
                }
            }
            // The full count is the target, so completion fires when the two threads' increments
            // together reach it.
            _totalCount = billOrdersList.Count;

            _inExc = true;

            if (billOrders.Count > 0)
            {
                Thread thread = new Thread(DeleteOrder);
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    _threadList.Add(thread.ManagedThreadId, thread);
                thread.IsBackground = true;
                thread.Start(billOrders);

            }

            if (billOrdersTwo.Count > 0)
            {
                Thread thread = new Thread(DeleteOrder);
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    _threadList.Add(thread.ManagedThreadId, thread);
                thread.IsBackground = true;
                thread.Start(billOrdersTwo);

            }
        }

        /// <summary>
        /// Walks a copy of the registry keys and aborts each thread. An exception from any abort
        /// ends the loop and clears _inExc so surviving loops stop at their next check; completion
        /// is raised in every case.
        /// </summary>
        public void Stop()
        {
            try
            {
                var keys = new List<int>(_threadList.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    if ((_threadList[keys[i]].IsAlive) || (_threadList[keys[i]] != null))
                        _threadList[keys[i]].Abort();
                }
            }
            catch
            {
                _inExc = false;
            }

            FireUpdateFinishedSafe();
        }

        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return _deleteOrderListDao.GetOrderList(time, shopid);
        }

        /// <summary>
        /// Besides returning the count, this stores it in _totalCount, which DeleteOrderList(time,
        /// shopid) depends on.
        /// </summary>
        public int GetOrderListCount(string time, int shopid)
        {
            _totalCount = _deleteOrderListDao.GetOrderListCount(time, shopid);
            return _totalCount;
        }

        /// <summary>
        /// Thread entry point, so it takes an object; anything that is not a non-empty order list
        /// returns without progress. Each order counts toward progress even if its delete failed.
        /// PrintLog runs only after the whole list; an early return on a cleared _inExc skips it.
        /// </summary>
        public void DeleteOrder(object order)
        {
            try
            {
                IList<Bill_order> orders = order as IList<Bill_order>;
                if (orders == null || orders.Count < 1)
                    return;

                for (int i = 0; i < orders.Count; i++)
                {
                    if (!_inExc)
                        return;
                    try
                    {

                        _deleteOrderListDao.DeleteOrder(orders[i]);//修改本地库

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("删除订单" + orders[i].Id + "失败:" + ex);
                    }
                    // Without the lock, the two threads could lose increments and report counts
                    // out of order.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
                PrintLog(orders, "10");
            }
            catch (Exception ex)
            {
                CheckProgressChanged.Invoke(0, "共 " + 100.ToString() + " 条订单,已删除 " + 0.ToString() + " 条，剩余 " + 0.ToString() + "条!");
                Log.WriteLog("删除订单失败:" + ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        public event ProgressChanged CheckProgressChanged;

        public event DeleteFinished UpdateFinished;

        private delegate void FireProgressChangedDel();

        private delegate void FireUpdateFinishedDel();

        /// <summary>
        /// Message gives total, deleted and remaining: total 10 with _curIndex 4 reports 6
        /// remaining. Reaching the total also raises completion.
        /// </summary>
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged.Invoke(_curIndex,
                    "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        /// <summary>
        /// When called from a thread that does not own InvokeLabel, the event is run through
        /// InvokeLabel.Invoke so handlers run on its thread.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                var fun = (FireProgressChangedDel)FireProgressChanged;
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fun);
            }
            else
            {
                FireProgressChanged();
            }
        }

        /// <summary>
        /// Reports the same total, deleted and remaining figures as the progress message.
        /// </summary>
        private void FireUpdateFinished()
        {
            if (UpdateFinished != null)
            {
                UpdateFinished.Invoke(_curIndex,
                    "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
        }

        private void FireUpdateFinishedSafe()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                var fun = (FireUpdateFinishedDel)FireUpdateFinished;
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fun);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        /// <summary>
        /// 打印日志
        /// </summary>
        /// <param name="orders"></param>
        public void PrintLog(IList<Bill_order> orders, string operation)
        {
            System.GC.Collect();
            new Thread(() =>
            {
                long startTime = 0;
                long endTime = 0;
                IList<int> shopIds = new List<int>();
                Dictionary<int, List<long>> orderIds = new Dictionary<int, List<long>>();
                foreach (Bill_order item in orders)
                {
                    if (startTime == 0 || startTime < GetTimeStamp(item.Tradetime))
                    {
                        startTime = GetTimeStamp(item.Tradetime);
                    }

                    if (endTime == 0 || endTime > GetTimeStamp(item.Tradetime))
                    {
                        endTime = GetTimeStamp(item.Tradetime);
                    }

                    if (!shopIds.Contains(item.Shopid))
                    {
                        shopIds.Add(item.Shopid);
                    }

                    if (!orderIds.ContainsKey(item.Shopid))
                    {
                        orderIds[item.Shopid] = new List<long>();
                    }

                    orderIds[item.Shopid].Add(DataConvert.ToLong(item.Ordercode));
                }

                // Up to 2000 orders, it sends one LogOrder per shop for each block of up to 100
                // codes: 250 codes for one shop give blocks of 100, 100 and 50. Above 2000, it
                // sends a single ThreadLogOrder with the shop ids, a JSON time range and the order
                // total.
                if (orders.Count <= 2000)
                {
                    foreach (var item in orderIds)
                    {
                        foreach (var ids in GetBlockList(item.Value, 100))
                        {
                            new LogOrder(item.Key)
                            {
                                // The cast holds because each block is a List<long>: either the
                                // shop's own list, when it fits in one block, or a new List<T>
                                // built by GetBlockList.
                                orerids = ids as List<long>,
                                operation = operation
                            }.Start();
                        }
                    }

                }
                else
                {
                    new ThreadLogOrder(shopIds)
                    {
                        _data = Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, object>()
                        {
                            { "startTime", startTime },
                            { "endTime", endTime }
                        }),
                        _orderTotal = orders.Count,
                        _operation = operation
                    }.Start();
                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 转时间戳
        /// </summary>
        /// <returns>时间戳</returns>
        public static long GetTimeStamp(DateTime? Now)
        {
            DateTime dateTime = DateTime.UtcNow;
            if (Now.HasValue)
            {
                dateTime = Now.Value.ToUniversalTime();
            }

            TimeSpan toNow = dateTime - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return DataConvert.ToLong(toNow.TotalMilliseconds); //时间戳
        }

        /// <summary>
        /// 截取订单
        /// </summary>
        /// <returns></returns>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }

            IList<IList<T>> map = new List<IList<T>>();

            List<T> subList = new List<T>();

            foreach (var item in list)
            {
                subList.Add(item);
                var i = list.IndexOf(item);
                if ((i + 1) % blockSize == 0 && i > 0)
                {
                    if (subList.Count > 0)
                        map.Add(subList);
                    subList = new List<T>();
                }

                if (i == list.Count - 1 && subList.Count > 0)
                {
                    map.Add(subList);
                }
            }

            return map;
        }
    }
}
