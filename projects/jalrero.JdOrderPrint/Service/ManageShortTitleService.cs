/*
 * Keeps item and SKU short names for shops. It reads order products together with their shop
 * names, passes updates, deletions and paged lookups to the dao, and downloads a shop's wares to
 * create missing short-name records. A download starts at DownloadItemList(shopIds, downloadType),
 * which resets the shared state and runs the params overload under a progress bar. That overload
 * pages through each shop with DownLoad, and StartSave spreads each page over up to five
 * background threads running SaveOrder. The caller then blocks until every thread has set its
 * ManualResetEvent in _waits. The fields _downloadType, _stopThread and _waits, plus the static
 * _threadList, are shared between the caller and those threads.
 */
using Jalrero.OrderCommon.Common;
using System;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using System.Collections.Generic;
using System.Collections;
using Renrafen.ToolBox.Common;
using System.Threading;
using jalrero.JdOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;


namespace jalrero.JdOrderPrint.Service
{
    public class ManageShortTitleService : IManageShortTitleService
    {
        IManageShortTitleDao _manageShortTitleDao;
        private bool _isWait;
        /// <summary>
        /// SaveOrder reads this before each item: while it is true the worker keeps going, and once
        /// it is false the worker aborts itself. DownloadItemList sets it to true before a run.
        /// </summary>
        private bool _stopThread;
        private int _waitCount;
        /// <summary>
        /// Holds one handle per started worker thread, added on the calling thread in StartSave. It
        /// is null until DownloadItemList(shopIds, downloadType) creates it, so the params overload
        /// must not run before that.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Set for each run; SaveOrder saves items only when it equals "ezg_name".
        /// </summary>
        private string _downloadType = string.Empty;
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }
        /// <summary>
        /// 获等商品信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="dicShop"></param>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // dicShop is created before the null check, so callers get an empty dictionary even
            // when the method returns null.
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> list = _manageShortTitleDao.GetBillOrderProducts(id, code);
            if (list == null) return null;
            foreach (Bill_orderProduct item in list)
            {
                Bill_order order = _manageShortTitleDao.GetOrderById(item.Bill_order_id);
                if (order == null)
                {
                    // A product whose order is not found maps to an empty shop name. Keys are
                    // Productonlinekey values, so when two products share a key, only the last
                    // shop name written is kept.
                    dicShop[item.Productonlinekey] = "";
                    continue;
                }
                // The shop is looked up in ToolServer.ShopData by the order's Shopid, and its Name
                // is stored.
                dicShop[item.Productonlinekey] = ToolServer.ShopData.GetShopById(order.Shopid).Name;
            }
            return list;
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }

        /// <summary>
        /// 更新商品简称
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_itemShortName product, bool isDel)
        {
            // isDel is passed through unchanged; the dao decides what it does.
            _manageShortTitleDao.Update(product, isDel);
        }

        public void UpdateBySku(Bill_skuShortName product,bool isDel)
        {
            _manageShortTitleDao.UpdateBySku(product,isDel);
        }

    

        #region 下载商品列表
        /// <summary>
        /// 根据店铺下载商品列表
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        public string DownloadItemList(params object[] parms)
        {
            // parms[0] must be an IList<int> of shop ids, as passed by the other overload; ids of
            // zero or below are skipped.
            foreach (int id in parms[0] as IList<int>)
            {
                if (id > 0)
                {
                    DownLoad(id);
                }
            }
            // Blocks until every worker thread started by the downloads has set its handle; the
            // Count check also keeps WaitAll from getting an empty array.
            if (_waits.Count > 0)
            {
                this.WaitAllThreadListClose(_waits);
            }
            // The empty string is the result handed back to the progress-bar runner.
            return "";
        }

        /// <summary>
        /// EventWaitHandle.WaitAll accepts at most 64 handles at once, so a larger list is split
        /// into groups of 64 and each group is waited on in turn.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dicEventWaitHandle = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                // For 150 handles, count is 2, giving groups for indices 0 to 63 and 64 to 127;
                // remainCount is then 150 - 128 = 22, covering indices 128 to 149.
                int count = waits.Count / 64;
                int remainCount = 0;
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> handleList = new List<EventWaitHandle>();
                    int num = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        handleList.Add(waits[j]);
                        num++;
                    }
                    dicEventWaitHandle.Add(i, handleList);
                }
                if (waits.Count % 64 > 0)
                {
                    remainCount = waits.Count - count * 64;
                }
                if (remainCount > 0)
                {
                    List<EventWaitHandle> handleList = new List<EventWaitHandle>();
                    int num = 0;
                    for (int j = 0; j < remainCount; j++)
                    {
                        handleList.Add(waits[count * 64 + j]);
                        num++;
                    }
                    // The remainder group is keyed count + 1 rather than count. Keys only need to
                    // be distinct, so the gap does not change which handles are waited on.
                    dicEventWaitHandle.Add(count + 1, handleList);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> kvp in dicEventWaitHandle)
                {
                    if (kvp.Value.Count > 0)
                    {
                        EventWaitHandle[] ewh = kvp.Value.ToArray();
                        EventWaitHandle.WaitAll(ewh);
                    }
                }

            }
            else
            {
                // Fewer than 64 handles fit in a single WaitAll call.
                EventWaitHandle[] ewh = waits.ToArray();
                EventWaitHandle.WaitAll(ewh);
            }
        }

        public void DownLoad(int shopId)
        {
            // Requests the first page of 20 wares with status value "8". The created, modified,
            // online and offline windows each run from 2000-01-01 to now.
            var parms = new BeltaRel.Request.Ware.WareReadSearchWare4ValidRequest();
            parms.PageNo = "1";
            parms.PageSize = "20";
            parms.WareStatusValue = "8";
            parms.StartCreatedTime = Convert.ToDateTime("2000-01-01");
            parms.StartModifiedTime = Convert.ToDateTime("2000-01-01");
            parms.StartOfflineTime = Convert.ToDateTime("2000-01-01");
            parms.StartOnlineTime = Convert.ToDateTime("2000-01-01");
            parms.EndCreatedTime = DateTime.Now;
            parms.EndModifiedTime = DateTime.Now;
            parms.EndOnlineTime = DateTime.Now;
            parms.EndOfflineTime = DateTime.Now;
            var result = ToolServer.JD.Item.WareReadSearch4Valid(parms, shopId);

            if (result != null && result.WareInfos != null)
            {

                // Total drives the page count: for a Total of 45 and a PageSize of "20", 45 / 20 =
                // 2.25, which rounds up to 3 pages.
                int count = Convert.ToInt32(result.Total);
                long downpageNum = DataConvert.ToLong(Math.Ceiling(count / DataConvert.ToDecimal(parms.PageSize)));
                // Each pass saves the page already held in result, then fetches the next page only
                // while pages remain. Setting result to null after the last page ends the loop,
                // and a fetch that returns null or no WareInfos ends it early.
                for (int page = 1; page <= downpageNum && result != null && result.WareInfos != null; page++)
                {
                    StartSave(result.WareInfos, shopId);
                    parms.PageNo = (page + 1).ToString();
                    result = page < downpageNum ? ToolServer.JD.Item.WareReadSearch4Valid(parms, shopId) : null;
                }
            }

        }

        /// <summary>
        /// 依商品数开启几路线
        /// </summary>
        /// <param name="itemList"></param>
        private void StartSave(IList<BeltaRel.Domain.Ware.Ware> itemList, int shopId)
        {
            // A null or empty page starts no threads and adds no handles.
            if (itemList != null && itemList.Count > 0)
            {
                IList<BeltaRel.Domain.Ware.Ware> wares1 = new List<BeltaRel.Domain.Ware.Ware>();
                IList<BeltaRel.Domain.Ware.Ware> wares2 = new List<BeltaRel.Domain.Ware.Ware>();
                IList<BeltaRel.Domain.Ware.Ware> wares3 = new List<BeltaRel.Domain.Ware.Ware>();
                IList<BeltaRel.Domain.Ware.Ware> wares4 = new List<BeltaRel.Domain.Ware.Ware>();
                IList<BeltaRel.Domain.Ware.Ware> wares5 = new List<BeltaRel.Domain.Ware.Ware>();
                // A page of more than 20 wares is dealt round-robin by index modulo 5. With 23
                // wares, lists 1 to 3 get five each (indices 0, 5, ..., 20 go to list 1), and
                // lists 4 and 5 get four each.
                if (itemList.Count > 20)
                {
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            wares1.Add(itemList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            wares2.Add(itemList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            wares3.Add(itemList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            wares4.Add(itemList[i]);
                        }
                        else
                        {
                            wares5.Add(itemList[i]);
                        }
                    }
                }
                else
                {
                    // With 20 or fewer wares, one thread handles the whole page, and wares1 refers
                    // to the caller's list itself rather than a copy.
                    wares1 = itemList;
                }
                if (wares1 != null && wares1.Count > 0)
                {
                    ItemhData itemhData = new ItemhData();
                    itemhData.dicEwhOrder = new Dictionary<EventWaitHandle, IList<BeltaRel.Domain.Ware.Ware>>();
                    ManualResetEvent mreThread1 = new ManualResetEvent(false);
                    // The handle is added to _waits before the thread starts, so the later WaitAll
                    // includes it even if the thread finishes at once.
                    _waits.Add(mreThread1);
                    Thread thread1 = new Thread(SaveOrder);
                    // Background threads do not keep the process alive if it exits during a
                    // download.
                    thread1.IsBackground = true;
                    itemhData.dicEwhOrder.Add(mreThread1, wares1);
                    itemhData.shopId = shopId;
                    thread1.Start(itemhData);
                    // Threads are recorded by ManagedThreadId, and an id already present is not
                    // added again.
                    if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                    {
                        _threadList.Add(thread1.ManagedThreadId, thread1);
                    }
                }
                // The next four blocks repeat the same start-up for lists 2 to 5, each with its
                // own handle and ItemhData.
                if (wares2 != null && wares2.Count > 0)
                {
                    ItemhData itemhData = new ItemhData();
                    itemhData.dicEwhOrder = new Dictionary<EventWaitHandle, IList<BeltaRel.Domain.Ware.Ware>>();
                    ManualResetEvent mreThread2 = new ManualResetEvent(false);
                    _waits.Add(mreThread2);
                    Thread thread2 = new Thread(SaveOrder);
                    thread2.IsBackground = true;
                    itemhData.dicEwhOrder.Add(mreThread2, wares2);
                    itemhData.shopId = shopId;
                    thread2.Start(itemhData);
                    if (!_threadList.ContainsKey(thread2.ManagedThreadId))
                    {
                        _threadList.Add(thread2.ManagedThreadId, thread2);
                    }
                }
                if (wares3 != null && wares3.Count > 0)
                {
                    ItemhData itemhData = new ItemhData();
                    itemhData.dicEwhOrder = new Dictionary<EventWaitHandle, IList<BeltaRel.Domain.Ware.Ware>>();
                    ManualResetEvent mreThread3 = new ManualResetEvent(false);
                    _waits.Add(mreThread3);
                    Thread thread3 = new Thread(SaveOrder);
                    thread3.IsBackground = true;
                    itemhData.dicEwhOrder.Add(mreThread3, wares3);
                    itemhData.shopId = shopId;
                    thread3.Start(itemhData);
                    if (!_threadList.ContainsKey(thread3.ManagedThreadId))
                    {
                        _threadList.Add(thread3.ManagedThreadId, thread3);
                    }
                }
                if (wares4 != null && wares4.Count > 0)
                {
                    ItemhData itemhData = new ItemhData();
                    itemhData.dicEwhOrder = new Dictionary<EventWaitHandle, IList<BeltaRel.Domain.Ware.Ware>>();
                    ManualResetEvent mreThread4 = new ManualResetEvent(false);
                    _waits.Add(mreThread4);
                    Thread thread4 = new Thread(SaveOrder);
                    thread4.IsBackground = true;
                    itemhData.dicEwhOrder.Add(mreThread4, wares4);
                    itemhData.shopId = shopId;
                    thread4.Start(itemhData);
                    if (!_threadList.ContainsKey(thread4.ManagedThreadId))
                    {
                        _threadList.Add(thread4.ManagedThreadId, thread4);
                    }
                }
                if (wares5 != null && wares5.Count > 0)
                {
                    ItemhData itemhData = new ItemhData();
                    itemhData.dicEwhOrder = new Dictionary<EventWaitHandle, IList<BeltaRel.Domain.Ware.Ware>>();
                    ManualResetEvent mreThread5 = new ManualResetEvent(false);
                    _waits.Add(mreThread5);
                    Thread thread5 = new Thread(SaveOrder);
                    thread5.IsBackground = true;
                    itemhData.dicEwhOrder.Add(mreThread5, wares5);
                    itemhData.shopId = shopId;
                    thread5.Start(itemhData);
                    if (!_threadList.ContainsKey(thread5.ManagedThreadId))
                    {
                        _threadList.Add(thread5.ManagedThreadId, thread5);
                    }
                }
            }
        }
        private static readonly object _lockobj = new object();
        private static readonly object _lockCount = new object();
        /// <summary>
        /// Static, so every instance shares it; DownloadItemList replaces it at the start of each
        /// run.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Five permits mean at most five SaveOrder threads of this instance pass WaitOne at once;
        /// the others block until one releases.
        /// </summary>
        Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="dbd"></param>
        private void SaveOrder(object dbd)
        {
            // The permit is taken once per thread and released in the finally block below.
            semaphore.WaitOne();

            ItemhData itemhData = dbd as ItemhData;
            // StartSave puts exactly one entry in dicEwhOrder, so this loop runs once.
            foreach (KeyValuePair<EventWaitHandle, IList<BeltaRel.Domain.Ware.Ware>> kvp in itemhData.dicEwhOrder)
            {
                IList<BeltaRel.Domain.Ware.Ware> itemList = kvp.Value;
                try
                {
                    foreach (BeltaRel.Domain.Ware.Ware item in itemList)
                    {
                        // _stopThread is true during a normal run; when it is false, the worker
                        // aborts itself before saving further items.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (item != null)
                        {
                            // Items are saved only when the run's download type is "ezg_name"; any
                            // other type walks the list without saving.
                            if (_downloadType == "ezg_name")
                            {
                                SaveItem(item, itemhData.shopId); //保存商品
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure stops the rest of this thread's list but is only logged, never
                    // passed back to the waiting caller.
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Releasing the permit and setting the handle here, whatever happened in the
                    // try block, lets queued threads proceed and lets WaitAllThreadListClose
                    // return.
                    semaphore.Release();
                    kvp.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 保存商品
        /// </summary>
        /// <param name="item"></param>
        public void SaveItem(BeltaRel.Domain.Ware.Ware item, int shopId)
        {
            // An existing "ezg_name" record for this WareId is kept as it is and written back
            // through InsertOrUpdate.
            Bill_itemShortName shortTitle = _manageShortTitleDao.GetItemShortByCode(item.WareId.ToString(), "ezg_name");
            if (shortTitle == null)
            {
                string shortName = string.Empty;
                // For a new record, the short name comes first from the order item short name for
                // the same code, then from an "ezg_sku" record, and stays empty if neither exists.
                Bill_itemShortName shortTitle2 = _manageShortTitleDao.GetOrderItemShortByCode(item.WareId.ToString());
                if (shortTitle2 != null)
                {
                    shortName = shortTitle2.Itemshortname;
                }
                else
                {
                    shortTitle2 = _manageShortTitleDao.GetItemShortByCode(item.WareId.ToString(), "ezg_sku");
                    if (shortTitle2 != null)
                    {
                        shortName = shortTitle2.Itemshortname;
                    }
                }
                shortTitle = new Bill_itemShortName();
                // The name comes from the ware's Title, and the record is tied to the shop being
                // downloaded.
                shortTitle.Itemname = item.Title;
                shortTitle.Itemshortname = shortName;
                shortTitle.Code = item.WareId.ToString();
                shortTitle.Onlinekey = "ezg_name";
                shortTitle.Shopid = shopId;
            }
            _manageShortTitleDao.InsertOrUpdate(shortTitle);
        }

        /// <summary>
        /// Works like SaveItem but for "ezg_sku" records, falling back to the order item short name
        /// and then to an "ezg_name" record. It only finds or builds the record and saves nothing.
        /// </summary>
        public Bill_itemShortName GetSaveItem(string code, string name, int shopId)
        {
            Bill_itemShortName shortTitle = _manageShortTitleDao.GetItemShortByCode(code, "ezg_sku");
            if (shortTitle == null)
            {
                string shortName = string.Empty;
                Bill_itemShortName shortTitle2 = null;
                shortTitle = new Bill_itemShortName();
                shortTitle.Itemname = name;
                shortTitle.Code = code;
                shortTitle2 = _manageShortTitleDao.GetOrderItemShortByCode(shortTitle.Code);
                if (shortTitle2 != null)
                {
                    shortName = shortTitle2.Itemshortname;
                }
                else
                {
                    shortTitle2 = _manageShortTitleDao.GetItemShortByCode(shortTitle.Code, "ezg_name");
                    if (shortTitle2 != null)
                    {
                        shortName = shortTitle2.Itemshortname;
                    }
                }
                shortTitle.Itemshortname = shortName;
                shortTitle.Onlinekey = "ezg_sku";
                shortTitle.Shopid = shopId;
            }
            return shortTitle;
        }

        public void DownloadItemList(IList<int> shopIds, string downloadType)
        {
            // Resets the shared state before the run; the params overload depends on _waits and
            // _threadList being freshly created here.
            _downloadType = downloadType;
            _stopThread = true;
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // shopIds becomes the single element of the params array, which the other overload
            // reads as parms[0].
            ExcuteUseProgessBar.Excute("下载商品", this.DownloadItemList, new object[] { shopIds });
        }

        /// <summary>
        /// The argument given to each SaveOrder thread: the handle it must set when done, mapped to
        /// the wares it saves, plus the shop id stored on new records.
        /// </summary>
        public class ItemhData
        {
            public Dictionary<EventWaitHandle, IList<BeltaRel.Domain.Ware.Ware>> dicEwhOrder;

            public int shopId;
        }
        #endregion

        #region 获取商品下载列表
        /// <summary>
        /// 根据店铺Id和状态获取商品
        /// </summary>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            // The dao does the filtering by download type and text and the paging.
            return _manageShortTitleDao.GetItemList(downloadType, text, shopId, pageNum, pageSize);
        }
        public IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return _manageShortTitleDao.GetSkuList(downloadType, text, shopId, pageNum, pageSize);
        }
        /// <summary>
        /// 获取最大的页数
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            // The dao fills orderCount along with the page count it returns.
            return _manageShortTitleDao.GetItemListCount(downloadType, text, shopId, pageSize, out orderCount);
        }
        public int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            return _manageShortTitleDao.GetSkuListCount(downloadType, text, shopId, pageSize, out orderCount);
        }
        #endregion
    }
}
