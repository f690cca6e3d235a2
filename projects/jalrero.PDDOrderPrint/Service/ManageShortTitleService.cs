/*
 * Manages product short-name records for shops. It looks up, updates and pages stored item and SKU
 * short names through the injected DAO, and downloads on-sale goods through
 * ToolServer.PDD.NewOrder to create those records. A download stores the mode, resets the shared
 * thread and wait-handle collections, then walks each shop's goods pages. Each page is split
 * across up to five background threads, and a five-slot semaphore limits how many run their work
 * at once. Each thread saves its goods according to the mode and signals a ManualResetEvent; the
 * download waits on all of these in groups of 64. Every API call goes through SetWaitDown, which
 * sleeps a minute on rate-limit errors and then retries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;
using System.Threading;
using OBLALIA.Response;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using OBLALIA;
using OBLALIA.Request;
using Renrafen.CommonUtil;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// 商品简称管理（拼多多）
    /// </summary>
    public class ManageShortTitleService : IManageShortTitleService, IServiceBase
    {
        /// <summary>
        /// 商品简称Dao
        /// </summary>
        private IManageShortTitleDao _manageShortTitleDao;

        /// <summary>
        /// 最多五个线程同时执行
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);

        /// <summary>
        /// 线程等待句柄的list
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Guards _waitCount and the reading of _waitGeneration in SetWaitDown. It is static, so it
        /// is shared by every instance of the service.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Held for the whole one-minute sleep in SetWaitDown, so throttled threads line up behind
        /// the sleeping one instead of each sleeping on its own.
        /// </summary>
        private static readonly object _lockCount = new object();

        /// <summary>
        /// 已开启的线程
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// SaveOrder aborts its thread when this is false. DownloadItemList sets it to true before
        /// any saving thread starts.
        /// </summary>
        private bool _stopThread = false;
        /// <summary>
        /// Set when a throttling sleep starts. It is cleared by a successful call only while no
        /// thread is counted in _waitCount.
        /// </summary>
        private bool _isWait = false;
        /// <summary>
        /// Number of threads currently inside the throttling path of SetWaitDown, between the
        /// increment and the decrement.
        /// </summary>
        private int _waitCount = 0;
        /// <summary>
        /// Counts completed throttling sleeps. A thread compares the value it captured before
        /// queuing with the current one to tell whether a sleep already ended while it waited.
        /// </summary>
        private int _waitGeneration = 0;

        /// <summary>
        /// The DAO is the only dependency. Every read and write of short-name records in this class
        /// goes through it.
        /// </summary>
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            this._manageShortTitleDao = manageShortTitleDao;
        }

        /// <summary>
        /// Returns the DAO's order products for the id and code. dicShop maps each product's
        /// Productonlinekey to the name of the shop that owns its order.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // Assigned before the null check, so callers always get a dictionary, even when the
            // result is null.
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> insertorderProducts = this._manageShortTitleDao.GetBillOrderProducts(id, code);
            if (insertorderProducts == null)
            {
                // No products: the caller gets null together with the empty dictionary.
                return null;
            }
            foreach (Bill_orderProduct item in insertorderProducts)
            {
                // Looks up the parent order once per product, so N products cost N order queries.
                Bill_order order = this._manageShortTitleDao.GetOrderById(item.Bill_order_id);
                if (order == null)
                {
                    // An order that is not found is recorded as an empty shop name rather than
                    // being skipped.
                    dicShop[item.Productonlinekey] = "";
                }
                else
                {
                    // When several products share a Productonlinekey, the last product's shop name
                    // wins.
                    dicShop[item.Productonlinekey] = ToolServer.ShopData.GetShopById(order.Shopid).Name;
                }
            }
            return insertorderProducts;
        }

        public void DeleteOrder(int id)
        {
            this._manageShortTitleDao.DeleteOrder(id);
        }


        public void Update(Bill_itemShortName product, bool isDel)
        {
            this._manageShortTitleDao.Update(product, isDel);
        }

        public void UpdateBySku(Bill_skuShortName product, bool isDel)
        {
            this._manageShortTitleDao.UpdateBySku(product, isDel);
        }

        /// <summary>
        /// Read by SaveOrder on every worker thread to choose how each GoodItem is saved.
        /// "ezg_name" and "ezg_productSku" have their own branches, and any other value falls
        /// through to the detail download.
        /// </summary>
        private string _downloadType = string.Empty;
        /// <summary>
        /// Entry point for a download. The mode and stop flag must be set, and the shared thread
        /// and wait lists replaced, before the work is handed to ExcuteUseProgessBar.Excute,
        /// because the worker threads read these fields as soon as they start.
        /// </summary>
        public void DownloadItemList(IList<int> shopIds, string downloadType)
        {
            _downloadType = downloadType;
            _stopThread = true;
            _threadList = new Dictionary<int, Thread>();
            this._waits = new List<EventWaitHandle>();
            ExcuteUseProgessBar.Excute("下载商品", new ExcuteDelegate(DownloadItemList), new object[] { shopIds });
        }

        /// <summary>
        /// Runs the actual download with shop ids in parms[0]. The shops are processed one after
        /// another on the calling thread, while their pages are saved on the threads started by
        /// StartSave.
        /// </summary>
        public string DownloadItemList(params object[] parms)
        {
            var shopIds = parms[0] as IList<int>;
            foreach (int shopId in shopIds)
            {
                // Ids of zero or below are skipped without any API call.
                if (shopId > 0)
                {
                    this.DownLoad(shopId);
                }
            }
            // Blocks until every saving thread started for all shops has signalled its event. If
            // no page produced goods, there is nothing to wait on.
            if (this._waits.Count > 0)
            {
                WaitAllThreadListClose(this._waits);
            }
            // Always returns an empty string. Errors in saving threads are only logged.
            return "";
        }

        /// <summary>
        /// 同步数据
        /// </summary>
        /// <param name="shopId"></param>
        public void DownLoad(int shopId)
        {
            // Goods total reported by the first page, and in SKU mode possibly raised to the SKU
            // count. It drives the number of loop passes.
            int totalHave = 0;

            // Starts at page 1 with 100 goods per page, on-sale goods only. The same request
            // object is reused with only page changed.
            GetGoodsRequest request = new GetGoodsRequest();
            request.page = "1";
            request.pageSize = "100";
            request.IsOnsale = "1";

            // Type 7 selects GetGoods in SetWaitDown. A null result means no response or an
            // unhandled type, and then nothing is saved for this shop.
            var response = SetWaitDown(request, shopId, 7) as GetGoodsResponse;
            if (response != null && response.Response != null)
            {
                totalHave = response.Response.TotalCount;
                // In SKU mode the page count is based on the larger of the goods total and the SKU
                // count of the first page. For example, 30 goods with 4 SKUs each gives 120, so 2
                // pages are requested.
                if (_downloadType == "ezg_productSku")
                {
                    int skuTotal = 0;
                    foreach (var item in response.Response.Goods)
                    {
                        skuTotal += item.SkuList.Count;
                    }
                    totalHave = Math.Max(totalHave, skuTotal);
                }
                // Example: totalHave 250 with pageSize 100 gives ceiling 2.5 = 3 passes. totalHave
                // 0 gives 0 passes, so even the first page is not saved.
                long totalPage = DataConvert.ToLong(Math.Ceiling(totalHave / DataConvert.ToDecimal(request.pageSize)));
                // Each pass first saves the page already held, then requests page i + 2. Saving
                // therefore always runs one page behind fetching.
                for (int i = 0; i < totalPage; i++)
                {
                    StartSave(response.Response.Goods, shopId);
                    request.page = (i + 2).ToString();
                    response = SetWaitDown(request, shopId, 7) as GetGoodsResponse;
                    if (response == null || response.Response == null)
                    {
                        // A failed or empty fetch ends the loop. Pages already handed to StartSave
                        // keep saving in the background.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 多线程保存
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="shopId"></param>
        private void StartSave(IList<GoodItem> itemList, int shopId)
        {
            // Splits one page of goods across up to five new background threads. A null or empty
            // list starts nothing and adds no wait handle.
            if (itemList != null && itemList.Count > 0)
            {
                IList<GoodItem> listThreadOne = new List<GoodItem>();
                IList<GoodItem> listThreadTwo = new List<GoodItem>();
                IList<GoodItem> listThreadThree = new List<GoodItem>();
                IList<GoodItem> listThreadFour = new List<GoodItem>();
                IList<GoodItem> listThreadFive = new List<GoodItem>();
                // Above 20 items they are dealt round-robin by index modulo 5. Example: 23 items
                // give lists of 5, 5, 5, 4 and 4. With 20 or fewer, all items go to one thread.
                if (itemList.Count > 20)
                {
                    for (int j = 0; j < itemList.Count; j++)
                    {
                        if (j % 5 == 0)
                        {
                            listThreadOne.Add(itemList[j]);
                        }
                        else if (j % 5 == 1)
                        {
                            listThreadTwo.Add(itemList[j]);
                        }
                        else if (j % 5 == 2)
                        {
                            listThreadThree.Add(itemList[j]);
                        }
                        else if (j % 5 == 3)
                        {
                            listThreadFour.Add(itemList[j]);
                        }
                        else
                        {
                            listThreadFive.Add(itemList[j]);
                        }
                    }
                }
                else
                {
                    // Reuses the caller's list rather than copying it. The other four lists stay
                    // empty, so only one thread is started.
                    listThreadOne = itemList;
                }
                if (listThreadOne != null && listThreadOne.Count > 0)
                {
                    ItemhData dhdOne = new ItemhData();
                    dhdOne.dicEwhOrder = new Dictionary<EventWaitHandle, IList<GoodItem>>();
                    // Created unsignalled and added to _waits before the thread starts, so
                    // WaitAllThreadListClose sees it even if the thread finishes at once.
                    ManualResetEvent ewhOne = new ManualResetEvent(false);
                    _waits.Add(ewhOne);
                    // Each of the five blocks repeats the same steps: a new event, a background
                    // thread running SaveOrder, and an ItemhData holding the event, the list and
                    // the shop id.
                    Thread thOne = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thOne.IsBackground = true;
                    dhdOne.dicEwhOrder.Add(ewhOne, listThreadOne);
                    dhdOne.shopId = shopId;
                    thOne.Start(dhdOne);
                    // Registered by ManagedThreadId. If an id is already in the dictionary, the
                    // newer thread is not added.
                    if (!_threadList.ContainsKey(thOne.ManagedThreadId))
                    {
                        _threadList.Add(thOne.ManagedThreadId, thOne);
                    }
                }
                if (listThreadTwo != null && listThreadTwo.Count > 0)
                {
                    ItemhData dhdTwo = new ItemhData();
                    dhdTwo.dicEwhOrder = new Dictionary<EventWaitHandle, IList<GoodItem>>();
                    ManualResetEvent ewhTwo = new ManualResetEvent(false);
                    _waits.Add(ewhTwo);
                    Thread thTwo = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thTwo.IsBackground = true;
                    dhdTwo.dicEwhOrder.Add(ewhTwo, listThreadTwo);
                    dhdTwo.shopId = shopId;
                    thTwo.Start(dhdTwo);
                    if (!_threadList.ContainsKey(thTwo.ManagedThreadId))
                    {
                        _threadList.Add(thTwo.ManagedThreadId, thTwo);
                    }
                }
                if (listThreadThree != null && listThreadThree.Count > 0)
                {
                    ItemhData dhdThree = new ItemhData();
                    dhdThree.dicEwhOrder = new Dictionary<EventWaitHandle, IList<GoodItem>>();
                    ManualResetEvent ewhThree = new ManualResetEvent(false);
                    _waits.Add(ewhThree);
                    Thread thThree = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thThree.IsBackground = true;
                    dhdThree.dicEwhOrder.Add(ewhThree, listThreadThree);
                    dhdThree.shopId = shopId;
                    thThree.Start(dhdThree);
                    if (!_threadList.ContainsKey(thThree.ManagedThreadId))
                    {
                        _threadList.Add(thThree.ManagedThreadId, thThree);
                    }
                }
                if (listThreadFour != null && listThreadFour.Count > 0)
                {
                    ItemhData dhdFour = new ItemhData();
                    dhdFour.dicEwhOrder = new Dictionary<EventWaitHandle, IList<GoodItem>>();
                    ManualResetEvent ewhFour = new ManualResetEvent(false);
                    _waits.Add(ewhFour);
                    Thread thFour = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thFour.IsBackground = true;
                    dhdFour.dicEwhOrder.Add(ewhFour, listThreadFour);
                    dhdFour.shopId = shopId;
                    thFour.Start(dhdFour);
                    if (!_threadList.ContainsKey(thFour.ManagedThreadId))
                    {
                        _threadList.Add(thFour.ManagedThreadId, thFour);
                    }
                }
                if (listThreadFive != null && listThreadFive.Count > 0)
                {
                    ItemhData dhdFive = new ItemhData();
                    dhdFive.dicEwhOrder = new Dictionary<EventWaitHandle, IList<GoodItem>>();
                    ManualResetEvent ewhFive = new ManualResetEvent(false);
                    _waits.Add(ewhFive);
                    Thread thFive = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thFive.IsBackground = true;
                    dhdFive.dicEwhOrder.Add(ewhFive, listThreadFive);
                    dhdFive.shopId = shopId;
                    thFive.Start(dhdFive);
                    if (!_threadList.ContainsKey(thFive.ManagedThreadId))
                    {
                        _threadList.Add(thFive.ManagedThreadId, thFive);
                    }
                }
            }
        }
        /// <summary>
        /// Argument passed to each SaveOrder thread. StartSave always puts exactly one
        /// event-to-goods entry in dicEwhOrder, along with the shop id the goods belong to.
        /// </summary>
        public class ItemhData
        {
            /// <summary>
            /// 开启线程需要传的数据
            /// </summary>
            public Dictionary<EventWaitHandle, IList<GoodItem>> dicEwhOrder;

            /// <summary>
            /// Shop the goods are saved under, passed on to every save call.
            /// </summary>
            public int shopId;
        }
        /// <summary>
        /// Thread body for one batch of goods. It waits for one of the five semaphore slots before
        /// touching any item, so at most five batches save at once across all pages and shops.
        /// </summary>
        private void SaveOrder(object dbd)
        {
            this.semaphore.WaitOne();
            ItemhData ItemData = dbd as ItemhData;
            foreach (KeyValuePair<EventWaitHandle, IList<GoodItem>> item in ItemData.dicEwhOrder)
            {
                IList<GoodItem> ewItemList = item.Value;
                try
                {
                    foreach (GoodItem tempItem in ewItemList)
                    {
                        // Checked before every item, so a false flag stops the batch part way
                        // through.
                        if (_stopThread == false)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (tempItem != null)
                        {
                            // The download mode picks one of three saves. "ezg_name" and
                            // "ezg_productSku" work from the list data alone, while any other mode
                            // makes one detail request per goods id.
                            if (_downloadType == "ezg_name")
                            {
                                this.SaveItem(tempItem, ItemData.shopId);
                            }
                            else if (_downloadType == "ezg_productSku")
                            {
                                this.SaveProductSkuItem(tempItem, ItemData.shopId);
                            }
                            else
                            {
                                this.GetItemDetail(tempItem.GoodsId, ItemData.shopId);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception in any item ends the rest of the batch, and it is only logged.
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + e.ToString());
                }
                finally
                {
                    // Runs on success, on error and on abort. The slot is always returned and the
                    // event always set, so the wait in DownloadItemList does not block on a failed
                    // batch.
                    this.semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }


        /// <summary>
        /// 拉取详情
        /// </summary>
        /// <param name="goodsId"></param>
        public void GetItemDetail(string goodsId, int shopId)
        {
            // Fetches full details for one goods id through type 9 in SetWaitDown. Each of its
            // SKUs is then saved as its own item short-name record.
            OBLALIA.Request.GoodsInformationGetRequest request = new GoodsInformationGetRequest();
            request.GoodsId = goodsId;
            var response = SetWaitDown(request, shopId, 9) as GoodsInformationGetResponse;
            if (response != null && response.GoodsInfoGetResponse != null)
            {
                var goodItem = response.GoodsInfoGetResponse.GoodsInfo;
                if (goodItem != null)
                {
                    var skuList = goodItem.SkuList;
                    // A goods item with no SKUs saves nothing.
                    if (skuList != null && skuList.Count > 0)
                    {
                        foreach (var skuItem in skuList)
                        {
                            SaveSkuItem(skuItem, goodItem.GoodsName, shopId, goodItem.GoodsId);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 保存商品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="shopId"></param>
        public void SaveItem(GoodItem item, int shopId)
        {
            // Keeps an existing "ezg_name" record for this goods id as it is, without refreshing
            // the name. It is only passed back to InsertOrUpdate.
            Bill_itemShortName product = this._manageShortTitleDao.GetItemShortByCode(item.GoodsId, "ezg_name");
            if (product == null)
            {
                string shortname = string.Empty;
                // A new record copies its short name from the order-level record for the same
                // code. If there is none, it falls back to the "ezg_sku" record, and otherwise
                // stays empty.
                Bill_itemShortName crossProduct = this._manageShortTitleDao.GetOrderItemShortByCode(item.GoodsId);
                if (crossProduct != null)
                {
                    shortname = crossProduct.Itemshortname;
                }
                else
                {
                    crossProduct = this._manageShortTitleDao.GetItemShortByCode(item.GoodsId, "ezg_sku");
                    if (crossProduct != null)
                    {
                        shortname = crossProduct.Itemshortname;
                    }
                }
                product = new Bill_itemShortName();
                product.Itemname = item.GoodsName;
                product.Itemshortname = shortname;
                product.Code = item.GoodsId;
                product.Onlinekey = "ezg_name";
                product.Shopid = shopId;
            }
            this._manageShortTitleDao.InsertOrUpdate(product);
        }

        /// <summary>
        /// 保存标签上商品名称
        /// </summary>
        /// <param name="item"></param>
        /// <param name="shopId"></param>
        public void SaveProductSkuItem(GoodItem item, int shopId)
        {
            // One record per SKU, keyed by goods id plus SKU id. An existing record is kept
            // unchanged, and a new one starts with no short name.
            var skuList = item.SkuList;
            if (skuList != null && skuList.Count > 0)
            {
                foreach (var skuItem in skuList)
                {
                    var skuShort = this._manageShortTitleDao.GetOrderSkuShortByCode(item.GoodsId, skuItem.Sku_Id);
                    if (skuShort == null)
                    {
                        skuShort = new Bill_skuShortName();
                        skuShort.Itemname = item.GoodsName;
                        skuShort.Code = item.GoodsId;
                        skuShort.OnlineKey = "ezg_productSku";
                        skuShort.ShopId = shopId;
                        skuShort.SkuId = skuItem.Sku_Id;
                        skuShort.ItemSpecName = skuItem.Spec;
                    }
                    this._manageShortTitleDao.InsertOrUpdateSku(skuShort);
                }
            }
        }

        /// <summary>
        /// Chooses the code a SKU is stored under: Outer_Id if it is set and not "0", else
        /// Outer_Goods_Id on the same terms, else the goods id. Example: Outer_Id "0" and
        /// Outer_Goods_Id "A1" give code "A1".
        /// </summary>
        public void SaveSkuItem(SkuItem skuItem, string name, int shopId, string goodsId)
        {
            Bill_itemShortName product = null;
            if (string.IsNullOrEmpty(skuItem.Outer_Id) || skuItem.Outer_Id == "0")
            {
                if (skuItem.Outer_Goods_Id == "0" || string.IsNullOrEmpty(skuItem.Outer_Goods_Id))
                {
                    product = GetSaveItem(goodsId, name, shopId);
                }
                else
                {
                    product = GetSaveItem(skuItem.Outer_Goods_Id, name, shopId);
                }
            }
            else
            {
                product = GetSaveItem(skuItem.Outer_Id, name, shopId);
            }
            // Several SKUs that share one outer code all resolve to the same record, which
            // InsertOrUpdate receives once per SKU.
            this._manageShortTitleDao.InsertOrUpdate(product);
        }

        /// <summary>
        /// Counterpart of SaveItem for "ezg_sku" records. A new record takes its short name from
        /// the order-level record first, then from the "ezg_name" record. It only builds the
        /// record; the caller saves it.
        /// </summary>
        public Bill_itemShortName GetSaveItem(string code, string name, int shopId)
        {
            Bill_itemShortName product = this._manageShortTitleDao.GetItemShortByCode(code, "ezg_sku");
            if (product == null)
            {
                string shortname = string.Empty;
                Bill_itemShortName crossProduct = null;
                product = new Bill_itemShortName();
                product.Itemname = name;
                product.Code = code;
                crossProduct = this._manageShortTitleDao.GetOrderItemShortByCode(product.Code);
                if (crossProduct != null)
                {
                    shortname = crossProduct.Itemshortname;
                }
                else
                {
                    crossProduct = this._manageShortTitleDao.GetItemShortByCode(product.Code, "ezg_name");
                    if (crossProduct != null)
                    {
                        shortname = crossProduct.Itemshortname;
                    }
                }
                product.Itemshortname = shortname;
                product.Onlinekey = "ezg_sku";
                product.Shopid = shopId;
            }
            return product;
        }

        /// <summary>
        /// 等待线程执行
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dicEwhList = new Dictionary<int, List<EventWaitHandle>>();

            //超过64个
            if (waits.Count / 64 > 0)
            {
                // Example: 130 handles give count64 = 2, so keys 0 and 1 hold 64 each, and the
                // remaining 2 go under key count64 + 1 = 3.
                int count64 = waits.Count / 64;//767/64=11   64*11=704
                int iTemp64 = 0;
                for (int i = 0; i < count64; i++)
                {
                    List<EventWaitHandle> ewhList = new List<EventWaitHandle>();
                    int size = 0;

                    for (int j = i * 64; j < ((i + 1) * 64); j++)
                    {
                        ewhList.Add(waits[j]);
                        size = size + 1;
                    }
                    dicEwhList.Add(i, ewhList);
                }

                if (waits.Count % 64 > 0)
                {
                    iTemp64 = waits.Count - count64 * 64;
                }
                if (iTemp64 > 0)
                {
                    List<EventWaitHandle> ewhList = new List<EventWaitHandle>();
                    int size = 0;

                    for (int j = 0; j < iTemp64; j++)
                    {
                        ewhList.Add(waits[count64 * 64 + j]);
                        size = size + 1;
                    }
                    // The remainder uses key count64 + 1, so key count64 stays unused. The chunks
                    // are still waited on one by one.
                    dicEwhList.Add(count64 + 1, ewhList);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> itemDic in dicEwhList)
                {
                    if (itemDic.Value.Count > 0)
                    {
                        EventWaitHandle[] waitArray = itemDic.Value.ToArray();
                        EventWaitHandle.WaitAll(waitArray);
                    }
                }
            }
            else
            {
                // With fewer than 64 handles, one WaitAll covers them all. An empty list never
                // reaches here, because the caller checks Count first.
                EventWaitHandle[] waitArray2 = waits.ToArray();
                EventWaitHandle.WaitAll(waitArray2);
            }
        }

        /// <summary>
        /// 等待
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="type">接口类型</param>
        /// <returns></returns>
        private PDDResponse SetWaitDown(object request, int shopId, int type)
        {
            PDDResponse response = null;
            if (type == 1)
            {
                response = ToolServer.PDD.NewOrder.OrderGet(request as OrderGetRequest, shopId);
            }
            else if (type == 2)
            {
                response = ToolServer.PDD.NewOrder.OrderListGet(request as OrderListGetRequest, shopId);
            }
            else if (type == 3)
            {
                response = ToolServer.PDD.NewOrder.OrderNumberListIncrementGet(request as OrderNumberListIncrementGetRequest, shopId);
            }
            else if (type == 4)
            {
                response = ToolServer.PDD.NewOrder.SendGood(request as SendGoodRequest, shopId);
            }
            else if (type == 5)
            {
                response = ToolServer.PDD.NewOrder.CheckOrdersAfterSale(request as CheckOrdersAfterSaleRequest, shopId);
            }
            else if (type == 6)
            {
                response = ToolServer.PDD.NewOrder.GetOrderStatus(request as GetOrderStatusRequest, shopId);
            }
            else if (type == 7)
            {
                response = ToolServer.PDD.NewOrder.GetGoods(request as GetGoodsRequest, shopId);
            }
            else if (type == 8)
            {
                response = ToolServer.PDD.NewOrder.GetSkuStock(request as GetSkuStockRequest, shopId);
            }
            else if (type == 9)
            {
                response = ToolServer.PDD.NewOrder.GoodsInformationGet(request as GoodsInformationGetRequest, shopId);
            }

            // A type outside 1 to 9, or a call that returned nothing, gives null.
            if (response == null)
            {
                return null;
            }
            // Only error messages containing one of the two rate-limit phrases are retried. Any
            // other error response is returned to the caller as it is.
            if (response.errorResponse != null)
            {
                string value = response.errorResponse.error_msg;
                if (value.Contains("请调整调用频率") || value.Contains("调用过于频繁"))
                {
                    // The generation is captured under _lockobj before queuing on _lockCount.
                    // Example: threads A and B both capture 0; A sleeps and raises it to 1; B then
                    // sees _isWait true with 0 != 1 and goes straight to the retry.
                    int waitGeneration;
                    lock (_lockobj)
                    {
                        _waitCount++;
                        waitGeneration = _waitGeneration;
                    }
                    // Only the first thread to hit throttling sleeps, and it does so while holding
                    // _lockCount, so other throttled threads queue on this lock for the same
                    // minute and then skip the sleep because a sleep finished while they waited.
                    lock (_lockCount)
                    {
                        if (!_isWait || waitGeneration == _waitGeneration)
                        {
                            _isWait = true;
                            Renrafen.CommonUtil.Log.WriteLog("执行休眠");
                            // Processes pending Windows Forms messages once, before the sleep.
                            Application.DoEvents();
                            Thread.Sleep(60 * 1000);
                            _waitGeneration++;
                            Renrafen.CommonUtil.Log.WriteLog("执行休眠结束");
                        }
                    }
                    lock (_lockobj)
                    {
                        // The waiter count falls before the retry, so a thread that is throttled
                        // again is counted again on its next pass.
                        _waitCount--;
                    }
                    // Recursive retry with the same request. It repeats for as long as the service
                    // keeps returning a rate-limit message.
                    response = SetWaitDown(request, shopId, type);
                }

            }
            else
            {
                // A successful call clears the wait flag only when no thread is inside the
                // throttling path. This lets the next burst of throttling start a fresh sleep.
                if (_waitCount == 0)
                {
                    _isWait = false;
                }
            }
            return response;
        }

        /// <summary>
        /// The remaining methods pass their arguments straight to the DAO of the same name, with no
        /// checks or caching here.
        /// </summary>
        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            return this._manageShortTitleDao.GetItemShortByCode(code);
        }

        public IList<Bill_skuShortName> GetSkuShortByCode(string code)
        {
            return this._manageShortTitleDao.GetSkuShortByCode(code);
        }

        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return this._manageShortTitleDao.GetItemList(downloadType, text, shopId, pageNum, pageSize);
        }

        public IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return this._manageShortTitleDao.GetSkuList(downloadType, text, shopId, pageNum, pageSize);
        }

        public void UpdateItemShort(Bill_itemShortName itemShort)
        {
            this._manageShortTitleDao.UpdateItemShort(itemShort);
        }

        public void UpdateSkuShort(Bill_skuShortName itemShort)
        {
            this._manageShortTitleDao.UpdateSkuShort(itemShort);
        }

        /// <summary>
        /// orderCount is filled by the DAO; this layer adds nothing to either the count or the out
        /// value.
        /// </summary>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            return this._manageShortTitleDao.GetItemListCount(downloadType, text, shopId, pageSize, out orderCount);
        }

        public int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            return this._manageShortTitleDao.GetSkuListCount(downloadType, text, shopId, pageSize, out orderCount);
        }

        /// <summary>
        /// The same lookup SaveProductSkuItem uses to find an existing SKU record by goods code and
        /// SKU id.
        /// </summary>
        public Bill_skuShortName GetOrderSkuShortByCode(string code, string skuId)
        {
            return this._manageShortTitleDao.GetOrderSkuShortByCode(code, skuId);
        }
    }
}
