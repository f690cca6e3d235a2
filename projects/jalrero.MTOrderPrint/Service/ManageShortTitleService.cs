/*
 * Manages product short names: it reads bill products with their shop names, passes edits to the
 * data-access object, and downloads a shop's on-sale goods to save name records. A download resets
 * the shared state, runs under a progress bar, and then handles shops one at a time. Each shop's
 * goods are fetched 100 per page, each page is split across up to five background threads, and a
 * semaphore lets at most five threads save at once. Workers choose a goods-level or SKU-level save
 * from the download type and each signals its own event, and the run waits on all events before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RALVENIX.request;
using RALVENIX.utils;
using System.Collections;
using System.Threading;
using jalrero.MTOrderPrint.DbEntity;
using System.Data.SqlClient;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.MTOrderPrint.Common;
using RALVENIX.response;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using RALVENIX.Object.Order;

namespace jalrero.MTOrderPrint.Service
{
  public class ManageShortTitleService : IManageShortTitleService
    {
        private IManageShortTitleDao _manageShortTitleDao;

        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }

        /// <summary>
        /// For each product the owning bill is looked up and its shop name is stored under the
        /// product's online key. A missing bill stores "", and a later product with the same key
        /// overwrites the earlier entry. If the data-access object returns null, the method returns
        /// null and dicShop stays empty.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> productList = _manageShortTitleDao.GetBillOrderProducts(id, code);
            if (productList == null)
            {
                return null;
            }
            Bill_order order;
            foreach (var item in productList)
            {
                order = _manageShortTitleDao.GetOrderById(item.Bill_order_id);
                if (order == null)
                {
                    dicShop[item.Productonlinekey] = "";
                }
                else
                {
                    dicShop[item.Productonlinekey] = ToolServer.ShopData.GetShopById(order.Shopid).Name;
                }
            }
            return productList;
        }

        /// <summary>
        /// 删除订单商品
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }


        /// <summary>
        /// 修改商品所有信息
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleDao.Update(product);
        }

        /// <summary>
        /// 修改商品所有信息
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleDao.Update(product, isDel);
        }

        /// <summary>
        /// 下载商品
        /// </summary>
        /// <param name="shopIds"></param>
        /// <returns></returns>
        public void DownloadItemList(IList<Int32> shopIds, string downloadType)
        {
            // These fields are shared with the worker threads, so they are set before any thread
            // starts. _stopThread must be true, or the workers abort themselves.
            _downloadType = downloadType;
            _stopThread = true;
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // The progress-bar helper runs the params overload with shopIds as its only argument.
            ExcuteUseProgessBar.Excute("下载商品", DownloadItemList, shopIds);
        }

        /// <summary>
        /// 下载商品
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        public string DownloadItemList(params object[] parms)
        {
            // parms[0] must be the list of shop ids, and ids of zero or less are skipped.
            IList<Int32> shopIds = parms[0] as IList<Int32>;

            foreach (var item in shopIds)
            {
                if (item > 0)
                {
                    DownLoad(item);
                }
            }
            // Waits for the threads still running from the last shop, so the method returns only
            // after every save has signalled.
            if (_waits.Count > 0)//如果有线程正忙
            {
                WaitAllThreadListClose(_waits);
            }
            return "";
        }

        private static readonly object _lockobj = new object();
        private static readonly object _lockCount = new object();

        public void DownLoad(int shopId)
        {
            // _shopId is one field read by the workers when they save, so earlier shops' threads
            // are waited on before a later shop's DownLoad overwrites it.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            _shopId = shopId;
            int total_results = 0;
            //  参数初始化
            GetGoodsListRequest request = new GetGoodsListRequest();
            request.Page = 1;
            request.PageSize = 100;
            request.IsOnsale = 1;
            //  调用接口
            var response = ToolServer.MT.Order.GetGoodsList(request, shopId);
            if (response == null)
            {
                return;
            }
            if (response.Goods == null)
            {
                return;
            }
            total_results = response.Goods.TotalCount;
            // A page size of 100 and 250 results give Math.Ceiling(2.5) = 3 pages. Zero results
            // give no pages, and nothing is saved.
            long totalPages = DataConvert.ToLong(Math.Ceiling(total_results / DataConvert.ToDecimal(request.PageSize)));

            for (int i = 0; i < totalPages; i++)
            {
                // Each pass hands the page already fetched to the workers and then fetches the
                // next one, so page 1 comes from the call made before the loop.
                StartSave(response.Goods.GoodList);


                // Pages are numbered from 1, so pass i saves page i + 1 and then fetches page i +
                // 2.
                request.Page = i + 2;
                // A null response or goods from this call ends the loop.
                response = ToolServer.MT.Order.GetGoodsList(request, shopId);
                if (response == null || response.Goods == null)
                {
                    break;
                }
            }

        }

        /// <summary>
        /// Up to 20 goods go to a single thread. Above that, goods are dealt out by index mod 5: 23
        /// goods give lists of 5, 5, 5, 4 and 4, and the first list holds indexes 0, 5, 10, 15 and
        /// 20. Each non-empty list gets its own background thread, and its event is added to _waits
        /// before the thread starts, so a later wait cannot miss it.
        /// </summary>
        private void StartSave(IList<Good> itemList)
        {

            if (itemList != null && itemList.Count > 0)
            {
                IList<Good> list1 = new List<Good>();
                IList<Good> list2 = new List<Good>();
                IList<Good> list3 = new List<Good>();
                IList<Good> list4 = new List<Good>();
                IList<Good> list5 = new List<Good>();
                if (itemList.Count > 20)//如果大于20条
                {
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        if (i % 5 == 0)//序号为5的倍数
                        {
                            list1.Add(itemList[i]);
                        }
                        else if (i % 5 == 1)//序号除以5余1
                        {
                            list2.Add(itemList[i]);
                        }
                        else if (i % 5 == 2)//序号除以5余2
                        {
                            list3.Add(itemList[i]);
                        }
                        else if (i % 5 == 3)//序号除以5余3
                        {
                            list4.Add(itemList[i]);
                        }
                        else
                        {
                            list5.Add(itemList[i]);
                        }
                    }
                }
                else
                {
                    // list1 then refers to the caller's list itself, not to a copy.
                    list1 = itemList;
                }
                //  遍历商品列表
                if (list1 != null && list1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Good>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Good>>();//一个同步事件（线程的）如果为终止状态则返回真，否则返回假 
                    // The event starts unsignalled, and the worker sets it when it finishes.
                    EventWaitHandle ewhorder = new ManualResetEvent(false); //当开始方法被调用时无信号状态设置为关
                    _waits.Add(ewhorder);
                    Thread threadorder = new Thread(SaveOrder);
                    threadorder.IsBackground = true;//后台线程，程序退出时自动终止
                    // The one-entry dictionary carries the event and its goods to the worker as
                    // the single thread-start argument.
                    dicEwhorder.Add(ewhorder, list1);
                    threadorder.Start(dicEwhorder);//启动线程
                    // Thread ids already present are not added again.
                    if (!_threadList.ContainsKey(threadorder.ManagedThreadId))
                    {
                        _threadList.Add(threadorder.ManagedThreadId, threadorder);
                    }
                }
                if (list2 != null && list2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Good>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Good>>();
                    EventWaitHandle ewhorder = new ManualResetEvent(false);
                    _waits.Add(ewhorder);

                    Thread threadorder = new Thread(SaveOrder);
                    threadorder.IsBackground = true;
                    dicEwhorder.Add(ewhorder, list2);
                    threadorder.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadorder.ManagedThreadId))
                    {
                        _threadList.Add(threadorder.ManagedThreadId, threadorder);
                    }
                }
                if (list3 != null && list3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Good>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Good>>();
                    EventWaitHandle ewhorder = new ManualResetEvent(false);
                    _waits.Add(ewhorder);

                    Thread threadorder = new Thread(SaveOrder);
                    threadorder.IsBackground = true;
                    dicEwhorder.Add(ewhorder, list3);
                    threadorder.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadorder.ManagedThreadId))
                    {
                        _threadList.Add(threadorder.ManagedThreadId, threadorder);
                    }
                }
                if (list4 != null && list4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Good>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Good>>();
                    EventWaitHandle ewhorder = new ManualResetEvent(false);
                    _waits.Add(ewhorder);

                    Thread threadorder = new Thread(SaveOrder);
                    threadorder.IsBackground = true;
                    dicEwhorder.Add(ewhorder, list4);
                    threadorder.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadorder.ManagedThreadId))
                    {
                        _threadList.Add(threadorder.ManagedThreadId, threadorder);
                    }
                }
                if (list5 != null && list5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Good>> dicEwhorder = new Dictionary<EventWaitHandle, IList<Good>>();
                    EventWaitHandle ewhorder = new ManualResetEvent(false);
                    _waits.Add(ewhorder);
                    Thread threadorder = new Thread(SaveOrder);
                    threadorder.IsBackground = true;
                    dicEwhorder.Add(ewhorder, list5);
                    threadorder.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadorder.ManagedThreadId))
                    {
                        _threadList.Add(threadorder.ManagedThreadId, threadorder);
                    }
                }
            }
        }

        /// <summary>
        /// 将下载的商品保存为数据对象
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrder(object dicEwhorder)
        {
            // The semaphore has five slots, so five workers save at once and the rest block here
            // until one of them releases in its finally block.
            semaphore.WaitOne();//阻止当前线程，直到当前 System.Threading.WaitHandle 收到信号，
            Dictionary<EventWaitHandle, IList<Good>> dic = (Dictionary<EventWaitHandle, IList<Good>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<Good>> item in dic)
            {
                IList<Good> itemList = item.Value;
                try
                {
                    foreach (Good good in itemList)
                    {
                        // A false _stopThread means stop: the worker aborts before saving any more
                        // goods.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();//调用此方法来终止线程
                            break;
                        }
                        if (good != null)
                        {
                            // The ezg_name type saves one record per goods item. Any other type
                            // fetches the goods detail and saves one record per SKU.
                            if (_downloadType == "ezg_name")
                            {
                                SaveItem(good, _shopId);
                            }
                            else
                            {
                                GetItemDetail(good.GoodsId, _shopId);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing save is logged and ends this worker's list, so the rest of its
                    // goods are not saved.
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Release and Set run on success and on failure alike, so a failed worker
                    // still frees its slot and does not leave the waiting download hanging.
                    semaphore.Release();//退出Semaphone，引用计数减1
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 查询商品的SKUID和TITLE
        /// </summary>
        /// <param name="goodsId"></param>
        /// <param name="shopId"></param>
        public void GetItemDetail(string goodsId, int shopId)
        {
            // Goods with no SKU list save nothing. Otherwise each SKU gets a record named with the
            // goods name.
            GoodsInformationGetRequest request = new GoodsInformationGetRequest();
            request.GoodsId = goodsId;
            var response = ToolServer.MT.Order.GoodsInformationGet(request, shopId);
            if (response != null && response.Goods != null)
            {
                Good good = response.Goods;
                if (good != null)
                {
                    IList<Skus> skuList = good.SkuList;
                    if (skuList != null && skuList.Count > 0)
                    {
                        foreach (Skus sku in skuList)
                        {
                            SaveSkuItem(sku, good.Name, shopId,good.GoodsId);
                        }
                    }
                }
            }
        }

        public void SaveItem(Good item, int shopId)
        {
            // An existing ezg_name record for this goods id is saved again unchanged, so its name
            // and short name are not refreshed from the download.
            Bill_itemShortName itemShortName = _manageShortTitleDao.GetItemShortByCode(item.GoodsId, "ezg_name");
            if (itemShortName == null)
            {
                // A new record takes its short name first from the order short-name record for the
                // same code, then from an ezg_sku record with that code, and otherwise leaves it
                // empty.
                string shortName = string.Empty;
                Bill_itemShortName orderItemShort = _manageShortTitleDao.GetOrderItemShortByCode(item.GoodsId);
                if (orderItemShort != null)
                {
                    shortName = orderItemShort.Itemshortname;
                }
                else
                {
                    orderItemShort = _manageShortTitleDao.GetItemShortByCode(item.GoodsId, "ezg_sku");
                    if (orderItemShort != null)
                    {
                        shortName = orderItemShort.Itemshortname;
                    }
                }
                itemShortName = new Bill_itemShortName();
                itemShortName.Itemname = item.Name;
                itemShortName.Itemshortname = shortName;
                itemShortName.Code = item.GoodsId;
                itemShortName.Onlinekey = "ezg_name";
                itemShortName.Shopid = shopId;
            }
            _manageShortTitleDao.InsertOrUpdate(itemShortName);
        }

        public void SaveSkuItem(Skus skuItem, string name, int shopId,string goodsId)
        {
            Bill_itemShortName itemShortName = null;

            // The code is the SkuId unless it is empty or "0", then the OutSkuSn under the same
            // rule, then the goods id. For example, SkuId "0" with OutSkuSn "A12" saves under
            // "A12".
            if (string.IsNullOrEmpty(skuItem.SkuId) || skuItem.SkuId == "0")
            {
                if (skuItem.OutSkuSn == "0" || string.IsNullOrEmpty(skuItem.OutSkuSn))
                {
                    itemShortName=GetSaveItem(goodsId,name,shopId);
                }
                else
                {
                    itemShortName=GetSaveItem(skuItem.OutSkuSn,name,shopId);
                }
            }
            else
            {
                itemShortName=GetSaveItem(skuItem.SkuId,name,shopId);
            }
            _manageShortTitleDao.InsertOrUpdate(itemShortName);
        }

        /// <summary>
        /// Works like SaveItem for ezg_sku. An existing record is returned as it is, and a new one
        /// takes its short name from the order record and then from an ezg_name record with the
        /// same code.
        /// </summary>
        public Bill_itemShortName GetSaveItem(string code,string name,int shopId)
        {
            Bill_itemShortName itemShortName = _manageShortTitleDao.GetItemShortByCode(code, "ezg_sku");
            if (itemShortName == null)
            {
                string shortName = string.Empty;
                Bill_itemShortName orderItemShort = null;
                itemShortName = new Bill_itemShortName();
                itemShortName.Itemname = name;
                itemShortName.Code = code;
                orderItemShort = _manageShortTitleDao.GetOrderItemShortByCode(itemShortName.Code);
                if (orderItemShort != null)
                {
                    shortName = orderItemShort.Itemshortname;
                }
                else
                {
                    orderItemShort = _manageShortTitleDao.GetItemShortByCode(itemShortName.Code, "ezg_name");
                    if (orderItemShort != null)
                    {
                        shortName = orderItemShort.Itemshortname;
                    }
                }
                itemShortName.Itemshortname = shortName;
                itemShortName.Onlinekey = "ezg_sku";
                itemShortName.Shopid = shopId;
            }
            return itemShortName;
        }

        /// <summary>
        ///  等待所有线程结束
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in
            // batches. 150 handles give copyTimes 2, batches of indexes 0–63 and 64–127, and a
            // last batch of the remaining 22. Fewer than 64 handles are waited on in one call.
            Dictionary<int, List<EventWaitHandle>> dicWaits = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)//大于64
            {
                int copyTimes = waits.Count / 64;
                int copyTimesCount = 0;
                for (int k = 0; k < copyTimes; k++)
                {
                    List<EventWaitHandle> waitList = new List<EventWaitHandle>();
                    int waitIndex = 0;
                    for (int j = k * 64; j < ((k + 1) * 64); j++)
                    {
                        waitList.Add(waits[j]);
                        waitIndex++;
                    }
                    dicWaits.Add(k, waitList);
                }
                if (waits.Count % 64 > 0)//大于64的余
                {
                    copyTimesCount = waits.Count - (copyTimes * 64);
                }
                if (copyTimesCount > 0)
                {
                    List<EventWaitHandle> waitList = new List<EventWaitHandle>();
                    int waitIndex = 0;
                    for (int j = 0; j < copyTimesCount; j++)
                    {
                        waitList.Add(waits[copyTimes * 64 + j]);
                        waitIndex++;
                    }
                    dicWaits.Add((copyTimes + 1), waitList);

                }
                foreach (var item in dicWaits)
                {
                    if (item.Value.Count > 0)
                    {
                        // Batches are waited on one after another. A manual-reset event that is
                        // already set returns at once, so handles left in _waits from earlier
                        // shops cost nothing to wait on again.
                        WaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                WaitHandle.WaitAll(waits.ToArray());//等待同一同步对象的信号
            }
        }
         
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
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            return _manageShortTitleDao.GetItemListCount(downloadType, text, shopId, pageSize, out orderCount);
        }

        #region  线程处理
        /// <summary>
        /// This field is static, so every instance shares it, and it is replaced at each download
        /// start. Threads are keyed by managed thread id.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// Holds one event per started worker, gathered across all shops of a download and reset
        /// when the download starts.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Workers keep saving only while this is true, and it is set to true at each download
        /// start.
        /// </summary>
        private bool _stopThread = false; //  是否开启线程
        private bool _isWait = false;         //  是否已经开启
        private int _waitCount = 0;
        /// <summary>
        /// A single shop id that every worker reads when it saves.
        /// </summary>
        private int _shopId = 0;
        /// <summary>
        /// Read by the workers to choose between goods-level (ezg_name) and SKU-level saves.
        /// </summary>
        private string _downloadType = string.Empty;
        /// <summary>
        /// 线程同步限制器, 1、同步控制；2、并发控制
        /// </summary>
        Semaphore semaphore = new Semaphore(5, 5);//信号灯
        #endregion
    }
}
