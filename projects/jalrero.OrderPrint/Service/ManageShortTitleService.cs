/*
 * Downloads a shop's on-sale items from the Taobao API and stores short-name records for the items
 * and their SKUs through the injected DAO. DownloadItemList sets the download mode and passes the
 * shop ids, with the params overload as a delegate, to ExcuteUseProgessBar.Excute. That overload
 * pages through each shop's items in DownLoad. StartSave splits each page into up to five slices,
 * and each slice is saved on its own background thread, with a five-slot semaphore limiting how
 * many run at once. Each worker signals a ManualResetEvent collected in _waits, and
 * WaitAllThreadListClose blocks until every one of those events is set. The other methods pass
 * lookups, updates and paged queries straight through to the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IDao;
using System.Windows.Forms;
using Top.Api.Response;
using System.Threading;
using jalrero.OrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.OrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Domain;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Newtonsoft.Json;
using Top.Api.Request;

namespace jalrero.OrderPrint.Service
{
    public class ManageShortTitleService : IManageShortTitleService, IServiceBase
    {
        private IManageShortTitleDao _manageShortTitleDao;
        private static readonly object _lockobj = new object(); 

        private static readonly object _lockCount = new object();

        /// <summary>
        /// Five permits shared by the SaveOrder workers of this instance, so at most five slices
        /// are saved at the same time however many threads StartSave has started.
        /// </summary>
        private Semaphore semaphore = new Semaphore(5, 5);

        /// <summary>
        /// Static, so it is shared by every instance. It is replaced with an empty dictionary at
        /// the start of each download and keyed by ManagedThreadId; the ContainsKey check keeps a
        /// reused id from throwing on Add.
        /// </summary>
        private static Dictionary<Int32, Thread> _threadList = new Dictionary<Int32, Thread>();
        /// <summary>
        /// One completion event per worker thread started during the current download. Events
        /// accumulate across every page and shop, and the download waits on the whole list at the
        /// end.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Workers check this before each item and abort their thread when it is false.
        /// DownloadItemList sets it to true before any worker starts.
        /// </summary>
        private bool _stopThread;
        private bool _isWait;
        private int _waitCount;
        /// <summary>
        /// Holds only the shop id from the most recent DownLoad call; the workers get their shop id
        /// from ItemhData instead.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// Download mode read by DownLoad and by every worker. "ezg_name" saves item records,
        /// "ezg_productSku" saves SKU records in batches, and any other value saves per-SKU item
        /// records through GetItemDetail.
        /// </summary>
        string _downloadType = string.Empty;

        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            this._manageShortTitleDao = manageShortTitleDao;
        }

        #region 物品缩写
        /// <summary>
        /// 通过订单id获取该订单下子订单和商品的所有商品
        /// </summary>
        /// <param name="id">订单id</param>
        /// <param name="code">商品Code</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // The dictionary is created before the null check, so callers always receive a
            // non-null dictionary, which is empty when the DAO returns null.
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> products = _manageShortTitleDao.GetBillOrderProducts(id, code);
            if (products == null)
            {
                return null;
            }
            foreach (Bill_orderProduct bill_orderProduct in products)
            {
                // The shop is found from each product's parent order. The indexer writes below
                // mean that when two products share a Productonlinekey, the later product's shop
                // name wins.
                Int32 shopId = _manageShortTitleDao.GetOrderShopIdByOrderId(bill_orderProduct.Bill_order_id);
                if (shopId <= 0)
                {
                    // A missing or non-positive shop id is recorded as an empty shop name instead
                    // of being looked up.
                    dicShop[bill_orderProduct.Productonlinekey] = "";
                }
                else
                {
                    dicShop[bill_orderProduct.Productonlinekey] = ToolServer.ShopData.GetShopById(shopId).Name;
                }
            }
            return products;
        }

        /// <summary>
        /// 根据id删除订单
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }
        #endregion

        #region 商品缩写
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="product"></param>
        /// <param name="isDel"></param>
        public void Update(Bill_itemShortName product, bool isDel)
        {
             _manageShortTitleDao.Update(product, isDel);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="product"></param>
        /// <param name="isDel"></param>
        public void UpdateBySku(Bill_skuShortName product, bool isDel)
        {
            _manageShortTitleDao.UpdateBySku(product, isDel);
        }


        #endregion

        #region 下载商品
        /// <summary>
        /// 下载线上商品
        /// </summary>
        /// <param name="shopIds"></param>
        public void DownloadItemList(IList<int> shopIds,string downloadType)
        {
            // Both the mode and the stop flag must be set here, before any worker thread exists,
            // because the workers read them without locking.
            _downloadType = downloadType;
            _stopThread = true;
            // Resetting the thread registry and the event list gives each download run a fresh
            // set, so the final wait only covers threads from this run.
            _threadList = new Dictionary<Int32, Thread>();
            _waits = new List<EventWaitHandle>();
            ExcuteUseProgessBar.Excute("下载商品", DownloadItemList, shopIds);

        }

        /// <summary>
        /// 下载线上商品
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        public string DownloadItemList(params object[] parms)
        {
            // parms[0] must be the IList<int> passed by the other overload; any other type makes
            // shopids null and the foreach throws.
            IList<int> shopids = parms[0] as IList<int>;
            foreach (int item in shopids)
            {
                // Shop ids of zero or below are skipped.
                if(item > 0)
                {
                    DownLoad(item);
                }   
            }
            // The wait runs only after every shop has been paged, because DownLoad starts threads
            // and returns without waiting for them. WaitHandle.WaitAll cannot take an empty array,
            // which is why the count is checked first.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            return "";
        }

        /// <summary>
        /// 下载线上商品
        /// </summary>
        /// <param name="shopId"></param>
        public void DownLoad( int shopId)
        {
            _shopId = shopId;
            int totalResults = 0;
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            string sessionKey = String.Empty;
            if (shop != null)
            {
                sessionKey = shop.Username;
            }

            // The request object is reused for every page; only PageNo changes, so the field list
            // and the page size of 100 stay fixed for the whole shop.
            ItemsOnsaleGetRequest req = new ItemsOnsaleGetRequest();
            req.Fields = "num_iid,approve_status,title,nick,cid,props,pic_url,num,price,outer_id,sku";
            req.PageNo = 1L;
            req.PageSize = 100L;

            ItemsOnsaleGetResponse response = ToolServer.Taobao.Item.GetOnsaleItemList(req, shopId);
            if (response != null && response.Items != null)
            {
                // Starts as the shop's on-sale item count and decides how many pages the loop
                // below saves.
                totalResults = Convert.ToInt32(response.TotalResults);
                #region 商品简称
                // In SKU mode, the SKUs of the first page's items are counted and added to
                // totalResults, which can raise the page count beyond the number of item pages.
                if (_downloadType == "ezg_productSku")
                {
                    int countSku = 0;
                    string numIids = string.Empty;
                    foreach (var item in response.Items)
                    {
                        countSku += 1;
                        numIids += item.NumIid.ToString() + ",";
                        // Ids are batched 40 at a time, with a final short batch. For example, 100
                        // items trigger sku requests after items 40, 80 and 100, each request
                        // carrying a comma-separated id list with a trailing comma.
                        if (countSku % 40 == 0 || countSku == response.Items.Count)
                        {
                            ItemSkusGetRequest skureq = new ItemSkusGetRequest();
                            skureq.Fields = "sku_id,num_iid,properties,quantity,price,status,properties_name,sku_spec_id,outer_id";
                            skureq.NumIids = numIids;
                            ItemSkusGetResponse skuRes = ToolServer.Taobao.Item.GetOnsaleSkusItemList(skureq, shopId);
                            if (skuRes != null && skuRes.Skus != null && skuRes.Skus.Count > 0)
                            {
                                totalResults += skuRes.Skus.Count;
                            }
                            // Clearing the id list after each request keeps each batch limited to
                            // its own ids.
                            numIids = string.Empty;
                        }
                    }



                }
                #endregion

                // Decimal division with Math.Ceiling rounds up. For example, 250 results give 250
                // / 100 = 2.5, so pageCount is 3.
                long pageCount = DataConvert.ToLong(Math.Ceiling(totalResults / DataConvert.ToDecimal((req.PageSize))));
                for (var page = 0; page < pageCount; page++)
                {

                    // The page already fetched is saved first, and only then is the next page
                    // requested. With pageCount 3, pages 1 to 3 are saved and a fourth request is
                    // made whose response is not saved; StartSave ignores null or empty lists.
                    StartSave(response != null ? response.Items : null, shopId);

                    // page starts at 0 while page 1 was fetched before the loop, so page + 2 is
                    // the next page number.
                    req.PageNo = page + 2;
                    response = ToolServer.Taobao.Item.GetOnsaleItemList(req, shopId);
                }
            }
        }

         /// <summary>
        /// 获取商品Sku
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public ItemSkusGetResponse GetSku(List<Top.Api.Domain.Item> itemList)
        {
            ItemSkusGetResponse res = new ItemSkusGetResponse();

            int countSku = 0;
            string numIids = string.Empty;
            foreach (var item in itemList)
            {
                countSku += 1;
                numIids += item.NumIid.ToString() + ",";
                if (countSku % 40 == 0)
                {
                  
                    numIids = string.Empty;
                }
            }
            return res;
        }

        /// <summary>
        /// 保存商品
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="shopId"></param>
        private void StartSave(IList<Top.Api.Domain.Item> itemList, int shopId)
        {
            // Null or empty pages start no threads and add no events.
            if (itemList != null && itemList.Count > 0)
            {
                IList<Top.Api.Domain.Item> itemList1 = new List<Top.Api.Domain.Item>();
                IList<Top.Api.Domain.Item> itemList2 = new List<Top.Api.Domain.Item>();
                IList<Top.Api.Domain.Item> itemList3 = new List<Top.Api.Domain.Item>();
                IList<Top.Api.Domain.Item> itemList4 = new List<Top.Api.Domain.Item>();
                IList<Top.Api.Domain.Item> itemList5 = new List<Top.Api.Domain.Item>();


                // Lists over 20 items are dealt round-robin by index mod 5. For example, 100 items
                // give five slices of 20, and item 7 goes to itemList3. Lists of 20 or fewer go
                // whole to one thread.
                if (itemList.Count > 20)
                {
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        if (i%5==0)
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
                    // Assigns the caller's list itself to the single slice rather than a copy.
                    itemList1 = itemList;
                }

                if (itemList1 != null && itemList1.Count> 0)
                {
                    // Each worker gets its own ItemhData holding a single entry that pairs its
                    // completion event with its slice, plus the shop id it saves under.
                    ItemhData dbd = new ItemhData();
                    dbd.dicEwhOrder = new Dictionary<EventWaitHandle, IList<Top.Api.Domain.Item>>();
                   
                    ManualResetEvent ewh = new ManualResetEvent(false);
                    // The event is added to _waits before the thread starts, so the final wait
                    // cannot miss a worker that finishes quickly.
                    _waits.Add(ewh);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dbd.dicEwhOrder.Add(ewh, itemList1);

                    dbd.shopId = shopId;

                    thread.Start(dbd);
                    // The thread registry is keyed by managed thread id and only written here, on
                    // the calling thread.
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        _threadList.Add(thread.ManagedThreadId, thread);
                    
                }


                // The four blocks below repeat the first block for the other slices; a slice left
                // empty because the page had 20 or fewer items starts no thread.
                if (itemList2 != null && itemList2.Count > 0)
                {
                    ItemhData dbd = new ItemhData();
                    dbd.dicEwhOrder = new Dictionary<EventWaitHandle, IList<Top.Api.Domain.Item>>();

                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dbd.dicEwhOrder.Add(ewh, itemList2);

                    dbd.shopId = shopId;

                    thread.Start(dbd);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        _threadList.Add(thread.ManagedThreadId, thread);

                }


                if (itemList3 != null && itemList3.Count > 0)
                {
                    ItemhData dbd = new ItemhData();
                    dbd.dicEwhOrder = new Dictionary<EventWaitHandle, IList<Top.Api.Domain.Item>>();

                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dbd.dicEwhOrder.Add(ewh, itemList3);

                    dbd.shopId = shopId;

                    thread.Start(dbd);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        _threadList.Add(thread.ManagedThreadId, thread);

                }


                if (itemList4 != null && itemList4.Count > 0)
                {
                    ItemhData dbd = new ItemhData();
                    dbd.dicEwhOrder = new Dictionary<EventWaitHandle, IList<Top.Api.Domain.Item>>();

                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dbd.dicEwhOrder.Add(ewh, itemList4);

                    dbd.shopId = shopId;

                    thread.Start(dbd);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        _threadList.Add(thread.ManagedThreadId, thread);

                }


                if (itemList5 != null && itemList5.Count > 0)
                {
                    ItemhData dbd = new ItemhData();
                    dbd.dicEwhOrder = new Dictionary<EventWaitHandle, IList<Top.Api.Domain.Item>>();

                    ManualResetEvent ewh = new ManualResetEvent(false);
                    _waits.Add(ewh);
                    Thread thread = new Thread(new ParameterizedThreadStart(SaveOrder));
                    thread.IsBackground = true;
                    dbd.dicEwhOrder.Add(ewh, itemList5);

                    dbd.shopId = shopId;

                    thread.Start(dbd);
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                        _threadList.Add(thread.ManagedThreadId, thread);

                }
            }
        }

        /// <summary>
        /// 保存商品
        /// </summary>
        /// <param name="dbd"></param>
        private void SaveOrder(Object dbd)
        {
            // Blocks until one of the five semaphore slots is free; the matching Release is in the
            // finally block below.
            semaphore.WaitOne();

            ItemhData dia = dbd as ItemhData;
            // The dictionary built by StartSave holds exactly one entry, so this loop runs once
            // per worker.
            foreach (KeyValuePair<EventWaitHandle, IList<Top.Api.Domain.Item>> ewhItem in dia.dicEwhOrder)
            {
                IList<Top.Api.Domain.Item> itemList = ewhItem.Value;
                try
                {
                    foreach (var item in itemList)
                    {
                        // With the flag false the thread aborts itself. The resulting
                        // ThreadAbortException is caught and logged by the catch below, and the
                        // finally block still releases the semaphore and sets the event, so the
                        // final wait does not hang.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (item != null)
                        {
                            if (_downloadType == "ezg_name")
                            {
                                SaveItem(item, dia.shopId);
                            }
                            else if(_downloadType == "ezg_productSku")
                            {
                                // SKU mode handles the whole slice the first time it reaches a
                                // non-null item: it walks the slice in batches of 40 item ids,
                                // then breaks out of the item loop. Two items with the same NumIid
                                // make Dictionary.Add throw, and the catch below logs it.
                                int countSku = 0;
                                Dictionary<string, string> idAndItemName = new Dictionary<string, string>();
                                foreach (var itemSku in itemList)
                                {
                                    countSku += 1;
                                    idAndItemName.Add(itemSku.NumIid.ToString(), itemSku.Title.ToString());
                                    if (countSku % 40 == 0 || countSku == itemList.Count)
                                    {
                                        SaveProductSkuItem(idAndItemName, dia.shopId);

                                        idAndItemName =new Dictionary<string, string>();
                                    }
                                }

                                break;
                            }
                            else
                            {
                                // In the default mode every item makes its own SKU request through
                                // GetItemDetail.
                                GetItemDetail(item.NumIid.ToString(), dia.shopId);
                            }
                            
                            

                        }     

                    }
                }
                catch (Exception ex)
                {
                    // Any failure stops the rest of this slice; the items already saved stay
                    // saved.
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    semaphore.Release();
                    // The semaphore slot is released and the event set before the thread aborts
                    // itself, because nothing after Abort would run. The event is what
                    // WaitAllThreadListClose waits for.
                    ewhItem.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 保存商品简称
        /// </summary>
        /// <param name="item"></param>
        public void SaveItem(Top.Api.Domain.Item item, int shopId)
        {
            // The existing "ezg_name" record for the item code is looked up first. When one exists
            // it is saved back unchanged through InsertOrUpdate.
            Bill_itemShortName itemShort = _manageShortTitleDao.GetItemShortByCode(item.NumIid.ToString(), "ezg_name");
            if (itemShort == null)
            {
                // A new record takes its short name first from GetOrderItemShortByCode, then from
                // the "ezg_sku" record for the same code, and is left empty when neither exists.
                string shortName = string.Empty;
                Bill_itemShortName itemName_new = _manageShortTitleDao.GetOrderItemShortByCode(item.NumIid.ToString());
                if (itemName_new != null) shortName = itemName_new.Itemshortname;//全部商品
                else
                {
                    itemName_new = _manageShortTitleDao.GetItemShortByCode(item.NumIid.ToString(), "ezg_sku");
                    if (itemName_new != null) shortName = itemName_new.Itemshortname;//子宝贝
                }

                itemShort = new Bill_itemShortName();
                itemShort.Itemname = item.Title;
                itemShort.Itemshortname = shortName;
                itemShort.Code = item.NumIid.ToString();//线上商品编码
                itemShort.Onlinekey = "ezg_name";
                itemShort.Shopid = shopId;
            }
            _manageShortTitleDao.InsertOrUpdate(itemShort);
        }


        /// <summary>
        /// 保存商品Sku简称
        /// </summary>
        /// <param name="idAndItemName"></param>
        public void SaveProductSkuItem(Dictionary<string, string> idAndItemName,int shopId)
        {
            // One request object is reused, with NumIids overwritten by each item id in turn, so
            // every item in the batch makes its own SKU request.
            ItemSkusGetRequest skureq = new ItemSkusGetRequest();
           
            foreach (var item in idAndItemName)
            {
                skureq.Fields = "sku_id,num_iid,properties,quantity,price,status,properties_name,sku_spec_id,outer_id";
                skureq.NumIids =item.Key;
                ItemSkusGetResponse skuRes = ToolServer.Taobao.Item.GetOnsaleSkusItemList(skureq, shopId);
                if (skuRes != null && skuRes.Skus != null)
                {
                    string shortName = string.Empty;

                    foreach (var itemSku in skuRes.Skus)
                    {
                        // SKU records are matched by item code and SKU id together. An existing
                        // record is saved back as found, and a missing one is built from the item
                        // title and the SKU's properties_name.
                        Bill_skuShortName itemShort = _manageShortTitleDao.GetOrderSkuShortByCode(itemSku.NumIid.ToString(), itemSku.SkuId.ToString());
                        if (itemShort == null)
                        {
                            itemShort = new Bill_skuShortName();
                            itemShort.Itemname = item.Value;
                            itemShort.Code = itemSku.NumIid.ToString();//线上商品编码
                            itemShort.OnlineKey = "ezg_productSku";
                            itemShort.ShopId = shopId;
                            itemShort.SkuId = itemSku.SkuId.ToString();
                            itemShort.ItemSpecName = itemSku.PropertiesName;
                        }
                        _manageShortTitleDao.InsertOrUpdateSku(itemShort);
                    }
                }
            }

        }
        #region 获取商品详细信息
        /// <summary>
        /// 获取商品详细信息
        /// </summary>
        /// <param name="goodsId">商品code</param>
        /// <returns></returns>
        public void GetItemDetail(string goodsId, int shopId)
        {
            // Fetches every on-sale SKU of a single item and passes each SKU's properties_name on
            // to SaveSkuItem.
            ItemSkusGetRequest req = new ItemSkusGetRequest();
            req.Fields = "sku_id,num_iid,properties,quantity,price,status,properties_name,sku_spec_id,outer_id";
            req.NumIids = goodsId;
            ItemSkusGetResponse response = ToolServer.Taobao.Item.GetOnsaleSkusItemList(req, shopId);
            if (response != null && response.Skus != null)
            {
                IList<Top.Api.Domain.Sku> items = response.Skus;
                if (items != null && items.Count > 0)
                {
                    foreach (var item in items)
                    {
                        SaveSkuItem(item, item.PropertiesName, shopId, goodsId);
                    }
                }
            }
        }
        #endregion

        #region 获取商品名称
        /// <summary>
        /// 保存商品Sku简称
        /// </summary>
        /// <param name="goodsId">商品code</param>
        /// <returns></returns>
        public void SaveSkuItem(Top.Api.Domain.Sku skuItem, string name, int shopId, string goodsId)
        {
            Bill_itemShortName itemShort = null;
            // The record is looked up by the item code, not the SKU id, and the SKU's
            // properties_name only becomes the item name when a new record is created.
            itemShort = GetSaveItem(goodsId, name, shopId);
            _manageShortTitleDao.InsertOrUpdate(itemShort);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="code">商品code</param>
        /// <param name="name"></param>
        /// <returns></returns>
        public Bill_itemShortName GetSaveItem(string code, string name, int shopId)
        {
            // Mirrors SaveItem with the lookup order swapped: an existing "ezg_sku" record is
            // returned as found. Otherwise a new one takes its short name from
            // GetOrderItemShortByCode or else the "ezg_name" record.
            Bill_itemShortName itemShort = _manageShortTitleDao.GetItemShortByCode(code, "ezg_sku");
            if (itemShort == null)
            {
                string shortName = string.Empty;
                itemShort = new Bill_itemShortName();
                itemShort.Itemname = name;
                itemShort.Code = code;//线上商品编码
                Bill_itemShortName itemName_new = _manageShortTitleDao.GetOrderItemShortByCode(itemShort.Code);
                if (itemName_new != null) shortName = itemName_new.Itemshortname;//全部商品
                else
                {
                    itemName_new = _manageShortTitleDao.GetItemShortByCode(itemShort.Code, "ezg_name");
                    if (itemName_new != null) shortName = itemName_new.Itemshortname;
                }
                itemShort.Itemshortname = shortName;


                itemShort.Onlinekey = "ezg_sku"; //全部子宝贝
                itemShort.Shopid = shopId;
            }
            return itemShort;
        }
        #endregion

        /// <summary>
        /// 等待所有线程结束
        /// </summary>
        /// <returns></returns>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {


            //定义容器
            Dictionary<Int32, List<EventWaitHandle>> dicWaits = new Dictionary<Int32, List<EventWaitHandle>>();

            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are split into groups
            // of 64 and waited on group by group. For example, 150 events give two full groups and
            // a last group of 22.
            if (waits.Count / 64 > 0)
            {
                Int32 num = waits.Count / 64;
                Int32 lastNum = 0;


                for (Int32 i = 0; i < num; i++)
                {


                    List<EventWaitHandle> tempwaits = new List<EventWaitHandle>();

                    Int32 tempCount = 0;


                    // Group i holds the events at indexes i*64 up to (i+1)*64 - 1.
                    for (Int32 j = i * 64; j < (i + 1) * 64; j++)
                    {
                        tempwaits.Add(waits[j]);

                        tempCount++;
                    }



                    dicWaits.Add(i, tempwaits);

                }


                // The remainder after the full groups forms one more, shorter group. Exactly 64
                // events leave no remainder, so only the one full group is waited on.
                if (waits.Count % 64 > 0)
                {
                    lastNum = waits.Count - num * 64;
                }


                if (lastNum > 0)
                {
                    List<EventWaitHandle> tempWait = new List<EventWaitHandle>();

                    Int32 tempCount = 0;

                    for (Int32 m = 0; m < lastNum; m++)
                    {
                        tempWait.Add(waits[num * 64 + m]);

                        tempCount++;
                    }

                    // The remainder group is stored under key num + 1, which does not collide with
                    // the full-group keys 0 to num - 1.
                    dicWaits.Add(num + 1, tempWait);

                }

                foreach (KeyValuePair<Int32, List<EventWaitHandle>> ewhItem  in dicWaits)
                {
                    if (ewhItem.Value.Count > 0)
                    {
                        WaitHandle[] w = ewhItem.Value.ToArray();

                        // Each call blocks until every event in its group is set. Waiting on the
                        // groups in turn means the method returns only once all events are set.
                        WaitHandle.WaitAll(w);
                    }
                }

            }
            else
            {
                WaitHandle[] w = waits.ToArray();

                // Below 64 events, a single WaitAll covers the whole list.
                WaitHandle.WaitAll(w);

            }


        }

        #endregion

        #region 查询
        /// <summary>
        /// 通过code获取商品简称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            return this._manageShortTitleDao.GetItemShortByCode(code);
        }
        #endregion
        #region 查询
        /// <summary>
        /// 商品缩写
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemList(string downloadType,string text, int shopId, int pageNum, int pageSize)
        {
                // The download type, search text, shop and paging values are passed to the DAO
                // unchanged, so any filtering and page numbering follow the DAO's rules.
                return this._manageShortTitleDao.GetItemList(downloadType,text, shopId, pageNum, pageSize);
        }
        /// <summary>
        /// Sku缩写
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            return this._manageShortTitleDao.GetSkuList(downloadType,text, shopId, pageNum, pageSize);
        }
        #endregion

        /// <summary>
        /// 更新商品简称
        /// </summary>
        /// <param name="itemShort"></param>
        public void UpdateItemShort(Bill_itemShortName itemShort)
        {
            _manageShortTitleDao.UpdateItemShort(itemShort);
            
        }

        /// <summary>
        /// 获取商品总数
        /// </summary>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            // The DAO supplies both the return value and orderCount.
            return _manageShortTitleDao.GetItemListCount(downloadType, text, shopId, pageSize, out orderCount);
        }

        /// <summary>
        /// 获取商品Sku总数
        /// </summary>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <param name="pageSize"></param>
        /// <param name="orderCount"></param>
        /// <returns></returns>
        public int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            return _manageShortTitleDao.GetSkuListCount(downloadType, text, shopId, pageSize, out orderCount);
        }

        /// <summary>
        /// The argument handed to each SaveOrder thread through ParameterizedThreadStart.
        /// </summary>
        public class ItemhData
        {
            /// <summary>
            /// Pairs the worker's completion event with the slice of items it must save; StartSave
            /// puts exactly one entry in it.
            /// </summary>
            public Dictionary<EventWaitHandle, IList<Top.Api.Domain.Item>> dicEwhOrder;
            public int shopId;
        }
    }
}
