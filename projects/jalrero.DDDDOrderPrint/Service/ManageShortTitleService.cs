/*
 * Downloads a shop's on-sale goods through ToolServer.PDD and stores them as item short-name
 * records, alongside pass-through DAO calls for listing, editing and deleting those records.
 * DownloadItemList resets shared state and runs each shop through DownLoad, which fetches pages of
 * 100 goods via SetWaitDown and gives each page to StartSave. StartSave splits a page across up to
 * five background threads running SaveOrder, which saves one record per goods item or one per SKU
 * depending on the download type. SetWaitDown shares a 60-second pause across threads when the API
 * reports rate limiting.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.ToolBox.Tool.Win32;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using static Renrafen.CommonUtil.DbUtil;
using Renrafen.CommonUtil.CommonDll.Util;
using jalrero.DDDDOrderPrint.Common;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using DataConvert = Renrafen.CommonUtil.DataConvert;

namespace jalrero.DDDDOrderPrint.Service
{
    public class ManageShortTitleService : IManageShortTitleService
    {
        private IManageShortTitleDao _manageShortTitleDao;

        /// <summary>
        /// Holds one ManualResetEvent per worker thread started since the last DownloadItemList
        /// call; events are added per page and never removed, so later waits also include handles
        /// that are already set, and those return at once.
        /// </summary>
        private List<EventWaitHandle> _waits;
        private static readonly object _lockobj = new object();
        private static readonly object _lockCount = new object();
        /// <summary>
        /// Workers keep processing only while this is true; DownloadItemList sets it before any
        /// worker starts.
        /// </summary>
        private bool _stopThread;
        /// <summary>
        /// Throttle state shared with SetWaitDown: _isWait marks that a pause has happened,
        /// _waitEndTime is when it ended, and _waitCount counts threads currently inside the
        /// rate-limit branch.
        /// </summary>
        private bool _isWait;
        private int _waitCount;
        private DateTime _waitEndTime;
        private int _shopId;
        /// <summary>
        /// Caps running SaveOrder bodies at five; a page of 100 goods already starts five threads,
        /// so threads from the next page can block on WaitOne until a slot frees.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// Started threads keyed by managed thread id; entries are only added, and DownloadItemList
        /// replaces the whole dictionary.
        /// </summary>
        private static Dictionary<int, Thread> _threadList=new Dictionary<int, Thread>();
        /// <summary>
        /// Set per download: "ezg_name" saves one record per goods item, and any other value saves
        /// one per SKU.
        /// </summary>
        private string _downloadType = string.Empty;
        //默认构造方法
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }
        /// <summary>
        /// Returns the products the DAO finds for id and code. It fills dicShop with each product's
        /// online key mapped to the name of the shop its order belongs to, or to an empty string
        /// when that order is missing. Products sharing an online key overwrite each other's entry,
        /// so the last one wins.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> productList = _manageShortTitleDao.GetBillOrderProducts(id, code);
            // A null product list returns null and leaves dicShop empty.
            if (productList == null)
            {
                return null;
            }
            Bill_order order;
            foreach (Bill_orderProduct orderProduct in productList)
            {
                order = _manageShortTitleDao.GetOrderById(orderProduct.Bill_order_id);
                if (order == null)
                {
                    dicShop[orderProduct.Productonlinekey] = "";
                }
                else
                {
                    dicShop[orderProduct.Productonlinekey] = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid).Name;
                }
            }
            return productList;
        }
        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }
        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleDao.Update(product);
        }

        /// <summary>
        /// The isDel flag is passed through untouched; its effect is decided by the DAO.
        /// </summary>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleDao.Update(product, isDel);
        }



        /// <summary>
        /// Entry point for a goods download: resets the per-download state, then hands the shop id
        /// list, wrapped as the single element of an object array, to the params overload via
        /// ExcuteUseProgessBar.Excute.
        /// </summary>
        public void DownloadItemList(IList<int> shopIds, string downloadType)
        {
            _downloadType = downloadType;
            // This must be true before workers start, or SaveOrder stops at its first item.
            _stopThread = true;
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            ExcuteUseProgessBar.Excute("下载商品", new ExcuteDelegate(DownloadItemList), new object[] { shopIds });
        }
        /// <summary>
        /// Expects parms[0] to be an IList&lt;int&gt; of shop ids; shops are downloaded one after
        /// another, and ids of zero or less are skipped. Returns an empty string when it finishes.
        /// </summary>
        public string DownloadItemList(params object[] parms)
        {
            IList<int> shopIds = parms[0] as IList<int>;
            foreach (int shopId in shopIds)
            {
                if(shopId>0)
                {
                    DownLoad(shopId);
                }
            }
            // Waits on every handle collected during this download. The count check keeps an empty
            // array away from WaitHandle.WaitAll.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            return "";
        }
        /// <summary>
        /// Pages through one shop's on-sale goods, 100 per request, starting the save threads for
        /// each page as soon as it arrives and waiting for all of them at the end.
        /// </summary>
        public void DownLoad(int shopId)
        {
            // Workers read this field while they run, so this method waits for them before the next
            // shop sets it.
            _shopId = shopId;
            int totalCount = 0;
            OBLALIA.Request.GetGoodsRequest request = new OBLALIA.Request.GetGoodsRequest();
            request.page = "1";
            request.pageSize = "100";
            request.IsOnsale = "1";

            // Type 7 selects the GetGoods call in SetWaitDown; a null response or one without a
            // body ends this shop with nothing saved.
            OBLALIA.Response.GetGoodsResponse query = SetWaitDown(request, shopId, 7) as OBLALIA.Response.GetGoodsResponse;
            if (query == null){
              return;
            }
            if (query.Response == null)
            {
                return;
            }
            totalCount =query.Response.TotalCount;
            // The page count rounds up: 250 goods at page size 100 gives 2.5, so 3 pages. A total
            // of 0 gives 0 pages, and nothing is saved.
            long pages = Renrafen.CommonUtil.DataConvert.ToLong(Math.Ceiling(totalCount / Renrafen.CommonUtil.DataConvert.ToDecimal(request.pageSize)));
            for (int i = 0; i < pages; i++)
            {
                // The first page was fetched before the loop, so each pass saves the page in hand
                // and then fetches the next. With 3 pages, the last pass also requests page 4,
                // whose result is not saved. A failed fetch ends the loop early.
                if (query == null || query.Response == null)
                {
                    break;
                }
                StartSave(query.Response.Goods);
               
                request.page = (i + 2).ToString();
                query = SetWaitDown(request, shopId, 7) as OBLALIA.Response.GetGoodsResponse;
                
            }
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
        }

        /// <summary>
        /// Splits one page of goods over background SaveOrder threads. More than 20 items are dealt
        /// round-robin by index into five lists, so 23 items give lists of 5, 5, 5, 4 and 4; 20 or
        /// fewer go to a single thread. Each non-empty list gets its own thread and
        /// ManualResetEvent, and the event is added to _waits before the thread starts so
        /// DownLoad's wait covers it.
        /// </summary>
        private void StartSave(IList<OBLALIA.Response.GoodItem> itemList)
        {
            if (itemList != null && itemList.Count > 0)
            {
                IList<OBLALIA.Response.GoodItem> itemList1 = new List<OBLALIA.Response.GoodItem>();
                IList<OBLALIA.Response.GoodItem> itemList2 = new List<OBLALIA.Response.GoodItem>();
                IList<OBLALIA.Response.GoodItem> itemList3 = new List<OBLALIA.Response.GoodItem>();
                IList<OBLALIA.Response.GoodItem> itemList4 = new List<OBLALIA.Response.GoodItem>();
                IList<OBLALIA.Response.GoodItem> itemList5 = new List<OBLALIA.Response.GoodItem>();
                if (itemList.Count > 20)
                {
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            itemList1.Add(itemList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            itemList2.Add(itemList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            itemList3.Add(itemList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            itemList4.Add(itemList[i]);
                        }
                        else
                        {
                            itemList5.Add(itemList[i]);
                        }
                    }
                }
                else
                {
                    // The caller's list is used as is, leaving lists 2 to 5 empty so only one
                    // thread starts.
                    itemList1 = itemList;
                }

                if (itemList1 != null && itemList1.Count > 0)
                {
                    // Each thread receives a one-entry dictionary pairing its event with its
                    // items; SaveOrder signals that event when it finishes.
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>> dic = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>>();
                    ManualResetEvent mrc = new ManualResetEvent(false);
                    _waits.Add(mrc);
                    Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t.IsBackground = true;
                    dic.Add(mrc, itemList1);
                    t.Start(dic);
                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                    {
                        _threadList.Add(t.ManagedThreadId, t);
                    }
                }

                if (itemList2 != null && itemList2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>> dic = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>>();
                    ManualResetEvent mrc = new ManualResetEvent(false);
                    _waits.Add(mrc);
                    Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t.IsBackground = true;
                    dic.Add(mrc, itemList2);
                    t.Start(dic);
                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                    {
                        _threadList.Add(t.ManagedThreadId, t);
                    }
                }

                if (itemList3 != null && itemList3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>> dic = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>>();
                    ManualResetEvent mrc = new ManualResetEvent(false);
                    _waits.Add(mrc);
                    Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t.IsBackground = true;
                    dic.Add(mrc, itemList3);
                    t.Start(dic);
                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                    {
                        _threadList.Add(t.ManagedThreadId, t);
                    }
                }


                if (itemList4 != null && itemList4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>> dic = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>>();
                    ManualResetEvent mrc = new ManualResetEvent(false);
                    _waits.Add(mrc);
                    Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t.IsBackground = true;
                    dic.Add(mrc, itemList4);
                    t.Start(dic);
                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                    {
                        _threadList.Add(t.ManagedThreadId, t);
                    }
                }


                if (itemList5 != null && itemList5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>> dic = new Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>>();
                    ManualResetEvent mrc = new ManualResetEvent(false);
                    _waits.Add(mrc);
                    Thread t = new Thread(new ParameterizedThreadStart(SaveOrder));
                    t.IsBackground = true;
                    dic.Add(mrc, itemList5);
                    t.Start(dic);
                    if (!_threadList.ContainsKey(t.ManagedThreadId))
                    {
                        _threadList.Add(t.ManagedThreadId, t);
                    }
                }
            }
        }

        /// <summary>
        /// Worker body run on each StartSave thread: takes a semaphore slot, then saves every item
        /// of its list using _shopId and _downloadType as they stand when each item is processed.
        /// </summary>
        private void SaveOrder(Object dicEwhorder)
        {
            semaphore.WaitOne();
            Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>> dic = (Dictionary<EventWaitHandle, IList<OBLALIA.Response.GoodItem>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<OBLALIA.Response.GoodItem>> kv in dic)
            {
                IList<OBLALIA.Response.GoodItem> order = kv.Value;
                try
                {
                    foreach (OBLALIA.Response.GoodItem orderItem in order)
                    {
                        // When _stopThread is false, the worker stops before handling the item.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (orderItem != null)
                        {
                            // "ezg_name" stores the goods item as it came in the page; any other
                            // type fetches the item's details and stores one record per SKU.
                            if (_downloadType == "ezg_name")
                            {
                                SaveItem(orderItem, _shopId);
                            }
                            else
                            {
                                GetItemDetail(orderItem.GoodsId, _shopId);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the rest of this list; it is logged and not rethrown, so
                    // other threads carry on.
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Releasing the slot and setting the event here, whether saving succeeded or
                    // not, is what lets blocked workers run and WaitAll return.
                    semaphore.Release();
                    kv.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Fetches full details for one goods id (type 9) and saves a record for each of its SKUs
        /// under the goods name. No response, no detail or no SKUs means nothing is saved.
        /// </summary>
        public void GetItemDetail(string goodsId,int shopId)
        {
            OBLALIA.Request.GoodsInformationGetRequest request = new OBLALIA.Request.GoodsInformationGetRequest();
            request.GoodsId = goodsId;
            OBLALIA.Response.GoodsInformationGetResponse response = SetWaitDown(request, shopId, 9) as OBLALIA.Response.GoodsInformationGetResponse;
            if (response != null && response.GoodsInfoGetResponse!=null)
            {
                OBLALIA.Response.GoodItem item = response.GoodsInfoGetResponse.GoodsInfo;
                if(item!=null)
                {
                    IList<OBLALIA.Response.SkuItem> skuList = item.SkuList;
                    if (skuList != null && skuList.Count > 0)
                    {
                        foreach (OBLALIA.Response.SkuItem skuItem in skuList)
                        {
                            SaveSkuItem(skuItem, item.GoodsName, shopId, item.GoodsId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Saves the item-level record keyed by goods id under "ezg_name". An existing record is
        /// written back as found. A new one takes its short name from the order-level short name
        /// for that code, else from the "ezg_sku" record with the same code, else an empty string.
        /// </summary>
        public void SaveItem(OBLALIA.Response.GoodItem item, int shopId)
        {
            Bill_itemShortName itemShortName = _manageShortTitleDao.GetItemShortByCode(item.GoodsId,"ezg_name");
            if (itemShortName == null)
            {
                string shortName = string.Empty;
                Bill_itemShortName shortItem = _manageShortTitleDao.GetOrderItemShortByCode(item.GoodsId);
                if (shortItem != null)
                {
                    shortName = shortItem.Itemshortname;
                }
                else
                {
                    shortItem = _manageShortTitleDao.GetItemShortByCode(item.GoodsId, "ezg_sku");
                    if (shortItem != null)
                    {
                        shortName = shortItem.Itemshortname;
                    }
                }
                
                itemShortName = new Bill_itemShortName();
                itemShortName.Itemname = item.GoodsName;
                itemShortName.Itemshortname = shortName;
                itemShortName.Code = item.GoodsId;
                itemShortName.Onlinekey = "ezg_name";
                itemShortName.Shopid = shopId;
            }
            _manageShortTitleDao.InsertOrUpdate(itemShortName);
         }

        /// <summary>
        /// 保持货品
        /// </summary>
        /// <param name="skuItem"></param>
        /// <param name="name"></param>
        /// <param name="shopId"></param>
        public void SaveSkuItem(OBLALIA.Response.SkuItem skuItem,string name, int shopId,string goodsId)
        {
            Bill_itemShortName itemShortName = null;
            // Picks the record code: Outer_Id when set and not "0", else Outer_Goods_Id under the
            // same test, else the goods id. For example, Outer_Id "0" with Outer_Goods_Id "A12"
            // gives the code "A12".
            if (string.IsNullOrEmpty(skuItem.Outer_Id)|| skuItem.Outer_Id=="0")
            {
                if(skuItem.Outer_Goods_Id=="0"||string.IsNullOrEmpty(skuItem.Outer_Goods_Id))
                {
                    itemShortName = GetSaveItem(goodsId, name, shopId);
                }
                else
                {
                    itemShortName = GetSaveItem(skuItem.Outer_Goods_Id, name, shopId);
                }
            }
            else
            {
                itemShortName = GetSaveItem(skuItem.Outer_Id, name, shopId);
            }
            _manageShortTitleDao.InsertOrUpdate(itemShortName);
        }

        /// <summary>
        /// Returns the "ezg_sku" record for code, or builds an unsaved one that the caller
        /// persists. This mirrors SaveItem: a new record's short name comes from the order-level
        /// short name, else from the "ezg_name" record, else an empty string.
        /// </summary>
        public Bill_itemShortName GetSaveItem(string code, string name, int shopId)
        {
            Bill_itemShortName itemShortName = _manageShortTitleDao.GetItemShortByCode(code, "ezg_sku");
            if (itemShortName == null)
            {
                string shortName = string.Empty;
                Bill_itemShortName shortItem = null;
                itemShortName = new Bill_itemShortName();
                itemShortName.Itemname = name;
                itemShortName.Code = code;
                shortItem = _manageShortTitleDao.GetOrderItemShortByCode(itemShortName.Code);
                if (shortItem != null)
                {
                    shortName = shortItem.Itemshortname;
                }
                else
                {
                    shortItem = _manageShortTitleDao.GetItemShortByCode(itemShortName.Code, "ezg_name");
                    if (shortItem != null)
                    {
                        shortName = shortItem.Itemshortname;
                    }
                }
                itemShortName.Itemshortname = shortName;
                itemShortName.Onlinekey = "ezg_sku";
                itemShortName.Shopid = shopId;
            }
            return itemShortName;
        }
        /// <summary>
        /// Blocks until every handle is set. WaitHandle.WaitAll accepts at most 64 handles, so
        /// larger lists are cut into groups of 64 plus a remainder, and each group is waited on in
        /// turn. For example, 130 handles give groups 0 and 1 of 64 each and a remainder of 2
        /// stored under key 3. Group order does not matter, because all of them must complete.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            // Exactly 64 handles take this branch as one full group with no remainder.
            if (waits.Count / 64 > 0)
            {
                int g1 = waits.Count / 64;
                int g2 = 0;
                for (int i = 0; i < g1; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = i * 64; k < (i + 1) * 64; k++)
                    {
                        list.Add(waits[k]);
                        j++;
                    }
                    dic.Add(i, list);
                }

                if (waits.Count % 64 > 0)
                {
                    g2 = waits.Count - g1 * 64;
                }

                if (g2 > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int j = 0;
                    for (int i = 0; i < g2; i++)
                    {
                        list.Add(waits[(g1 * 64) + i]);
                        j++;
                    }
                    dic.Add(g1 + 1, list);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> kv in dic)
                {
                    if (kv.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(kv.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles are covered by a single WaitAll; callers guarantee at
                // least one.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// Sends a request to the ToolServer PDD call chosen by type, 1 to 9, and handles rate
        /// limiting. An unknown type or a null response returns null. Other errors are returned
        /// unchanged with errorResponse set.
        /// </summary>
        private OBLALIA.Response.PDDResponse SetWaitDown(object request, int shopId, int type)
        {
            OBLALIA.Response.PDDResponse response = null;

            if (type == 1)
            {
                response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderGet(request as OBLALIA.Request.OrderGetRequest, shopId);
            }
            else if (type == 2)
            {
                response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderListGet(request as OBLALIA.Request.OrderListGetRequest, shopId);
            }
            else if (type == 3)
            {
                response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.OrderNumberListIncrementGet(request as OBLALIA.Request.OrderNumberListIncrementGetRequest, shopId);
            }
            else if (type == 4)
            {
                response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.SendGood(request as OBLALIA.Request.SendGoodRequest, shopId);
            }
            else if (type == 5)
            {
                response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.CheckOrdersAfterSale(request as OBLALIA.Request.CheckOrdersAfterSaleRequest, shopId);
            }
            else if (type == 6)
            {
                response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetOrderStatus(request as OBLALIA.Request.GetOrderStatusRequest, shopId);
            }
            else if (type == 7)
            {
                response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetGoods(request as OBLALIA.Request.GetGoodsRequest, shopId);
            }
            else if (type == 8)
            {
                response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GetSkuStock(request as OBLALIA.Request.GetSkuStockRequest, shopId);
            }
            else if (type == 9)
            {
                response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.GoodsInformationGet(request as OBLALIA.Request.GoodsInformationGetRequest, shopId);
            }
            if (response == null)
            {
                return null;
            }
        
            if (response.errorResponse != null)
            {
                string msg = response.errorResponse.error_msg;
                // A rate-limit message counts this thread as waiting and pauses it. The method
                // then retries by calling itself with the same arguments, so retries repeat for as
                // long as the API keeps answering with one of these messages.
                if (msg.Contains("请调整调用频率") || msg.Contains("调用过于频繁"))
                {
                    // _waitCount is changed under _lockobj so concurrent threads keep an exact
                    // count.
                    lock (_lockobj)
                    {
                        _waitCount++;
                    }

                    // Only the first thread to hit the limit sleeps for 60 seconds; others queue
                    // on the lock and pass straight through once it is free. A limit met after
                    // that pause ended pauses again.
                    DateTime throttledAt = DateTime.Now;
                    lock (_lockCount)
                    {
                        if (!_isWait || (throttledAt >= _waitEndTime))
                        {
                            _isWait = true;
                            Renrafen.CommonUtil.Log.WriteLog("执行休眠");
                            Application.DoEvents();
                            Thread.Sleep(60 * 1000);
                            Renrafen.CommonUtil.Log.WriteLog("执行休眠结束");
                            _waitEndTime = DateTime.Now;
                        }
                    }

                    lock (_lockobj)
                    {
                        _waitCount--;
                    }
                    response = SetWaitDown(request, shopId, type);
                }
            }
            else
            {
                // A successful call with no thread inside the throttle branch clears _isWait, so
                // the next limit always pauses.
                if (_waitCount == 0)
                {
                    _isWait = false;
                }
            }
            return response;
        }

        #region IManageShortTitleService 成员
        /// <summary>
        /// Calls the DAO overload that takes only a code, unlike the two-argument form used during
        /// download.
        /// </summary>
        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            return _manageShortTitleDao.GetItemShortByCode(code);
        }

        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return _manageShortTitleDao.GetItemList(downloadType, text, shopId, pageNum, pageSize);
        }

        public void UpdateItemShort(Bill_itemShortName itemShort)
        {
            _manageShortTitleDao.UpdateItemShort(itemShort);
        }

        /// <summary>
        /// Returns the DAO's result and passes its orderCount out parameter through unchanged.
        /// </summary>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            return _manageShortTitleDao.GetItemListCount(downloadType, text, shopId, pageSize, out orderCount);
        }
        #endregion
    }
}
