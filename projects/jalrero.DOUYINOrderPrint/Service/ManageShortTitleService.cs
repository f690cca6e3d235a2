/*
 * Downloads the product lists of the given shops from the remote order service, fetches each
 * product's detail on worker threads, builds short-name records from it and saves them through the
 * DAO in parallel batches. DownloadItemList(IList<int>) runs the work under a progress bar, which
 * calls the params overload. That overload first loads the records with an empty product ID,
 * because SaveItemShort matches product names against them. For each shop, a paging loop fetches
 * the next page asynchronously while detail threads process the current page. The records
 * collected are then split five ways and saved on separate threads, whose counts are static fields
 * polled with DoEvents.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class ManageShortTitleService : IManageShortTitleService, IServiceBase
    {
        /// <summary>
        /// 商品明细线程数
        /// </summary>
        private static int _threadCount = 0;
        /// <summary>
        /// 商品简称保存线程数
        /// </summary>        
        private static int _threadItemShortCount = 0;

        //锁变量
        private static readonly object _lockObj = new object();
        /// <summary>
        /// Guards _threadItemShortCount, which the save loop raises after starting each thread and
        /// UpdateData lowers in its finally block.
        /// </summary>
        private static readonly object _locklistItemShort = new object();
        /// <summary>
        /// Serialises SaveItemShort calls from the detail threads, because _itemShortList is a
        /// plain List and the lookups into _emptyProductIdList run at the same time.
        /// </summary>
        private static readonly object _lockItemShortList = new object();
        /// <summary>
        /// Set by any save thread that throws. It is reset at the start of each download and read
        /// only after every shop has been processed.
        /// </summary>
        private volatile bool _itemShortSaveFailed;
        /// <summary>
        /// Loaded once per download. SaveItemShort casts it with as to
        /// List&lt;Bill_itemShortName&gt; to call FindAll, so any other list type leaves a null and
        /// each product's save ends in the logged catch.
        /// </summary>
        private IList<Bill_itemShortName> _emptyProductIdList;

        /// <summary>
        /// Recreated for each shop, so each save batch holds records from one shop only.
        /// </summary>
        private IList<Bill_itemShortName> _itemShortList;

        private IManageShortTitleDao _manageShortTitleDao;

        private Semaphore semaphore = new Semaphore(5, 5);


        /// <summary>
        /// 构造函数
        /// </summary>
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            this._manageShortTitleDao = manageShortTitleDao;
        }

        /// <summary>
        /// 修改简称
        /// </summary>
        /// <param name="itemShortName">Bill_itemShortName</param>
        /// <param name="type">类型</param>
        public void Update(Bill_itemShortName itemShortName, string type)
        {
            this._manageShortTitleDao.Update(itemShortName, type);
        }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="shopIds">店铺ID集合</param>
        public void DownloadItemList(IList<int> shopIds)
        {
            // Passes shopIds as the single element of the argument array, which is why the params
            // overload reads parms[0].
            ExcuteUseProgessBar.Excute("下载商品", new ExcuteDelegate(DownloadItemList), new object[] { shopIds });
        }

        /// <summary>
        /// Returns a boxed bool. It returns false as soon as the first page of a shop comes back
        /// null or without data, which skips the remaining shops and the cleanup. It also returns
        /// false when any save thread failed, and returns true after the empty-product-ID cleanup.
        /// </summary>
        public object DownloadItemList(params object[] parms)
        {
            semaphore = new Semaphore(5, 5);
            // Cleared here so a failure from an earlier download does not make this one report
            // false.
            _itemShortSaveFailed = false;

            // Read before any detail thread starts, because SaveItemShort searches this list by
            // product name.
            _emptyProductIdList = this._manageShortTitleDao.GetItemShortByEmptyProductId();
            foreach (int shopId in parms[0] as IList<int>)
            {
                _itemShortList = new List<Bill_itemShortName>();

                if (shopId > 0)
                {
                    //拉取商品列表请求体
                    JALDATRO.Request.ProductListRequest productListRequest = new JALDATRO.Request.ProductListRequest();
                    // Pages are numbered from zero. Page 0 is fetched synchronously below, and
                    // later pages are requested by setting this field inside the loop.
                    productListRequest.page = "0";//固化值
                    productListRequest.size = "100";
                    productListRequest.status = "0";
                    productListRequest.check_status = "3";//固化值

                    //异步接口1
                    IAsyncResult ar = null;
                    GetProductListResponse pd = null;
                    JALDATRO.Response.ProductListResponse productList1 = null;

                    JALDATRO.Response.ProductListResponse productList = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.PorductList(productListRequest, shopId);
                    if (productList == null || productList.data == null)
                    {
                        return false;
                    }

                    // The count is converted with Convert.ToInt32 even though it is stored in a
                    // long. Zero skips paging, and the save step then finds an empty list.
                    long count = Convert.ToInt32(productList.data.count);//总共多少条

                    if (count > 0)
                    {
                        long allPages = productList.data.all_pages;
                        // i is advanced inside the body, not in the header. With allPages = 3, the
                        // first pass sets i to 1, requests page 1 and processes page 0. The second
                        // sets i to 2, requests page 2 and processes page 1. The third sets i to
                        // 3, requests nothing and processes page 2, and the loop ends.
                        for (int i = 0; i < allPages; )
                        {
                            ar = null;
                            pd = null;
                            productList1 = null;

                            // A failed page fetch leaves a null response, because
                            // ReturnOrderListResponse catches and logs the error, so paging stops
                            // at the first failed page.
                            if (productList == null)
                                break;
                            if (productList.data == null)
                                break;
                            if (productList.data.data == null)
                                break;

                            //拉取未完，需要加下一页,i=0表示第一页
                            i++;
                            // No request is made for the last page, so ar stays null and
                            // productList keeps the page just processed until the loop ends.
                            if (i < allPages)
                            {
                                productListRequest.page = i.ToString();
                                pd = new GetProductListResponse(ReturnOrderListResponse);
                                // Starts the next page request on the delegate's asynchronous
                                // invocation so it overlaps with the detail threads for the
                                // current page.
                                ar = pd.BeginInvoke(productListRequest, out productList1, shopId, null, null);
                            }

                            //拉取完第一页，再拉取下一页   
                            if (productList.data != null && productList.data.data.Length > 0)
                            {
                                // Blocks until every detail thread for this page has finished, so
                                // all records of the page are in _itemShortList before the next
                                // page is processed.
                                StartMultiThreading(productList.data.data, shopId);
                            }

                            //异步等待完在继续执行
                            if (ar != null && pd != null)
                            {
                                //获取返回值
                                pd.EndInvoke(out productList1, ar);
                                // A null result here makes the next pass break out of the loop.
                                productList = productList1;
                            }
                        }
                    }

                    //启动线程保存商品简称 
                    if (_itemShortList.Count > 0)
                    {
                        // The five lists take records round robin by index. For 12 records, the
                        // first takes indexes 0, 5 and 10, the second 1, 6 and 11, the third 2 and
                        // 7, the fourth 3 and 8, and the fifth 4 and 9.
                        IList<Bill_itemShortName> _itemShortList1 = new List<Bill_itemShortName>();
                        IList<Bill_itemShortName> _itemShortList2 = new List<Bill_itemShortName>();
                        IList<Bill_itemShortName> _itemShortList3 = new List<Bill_itemShortName>();
                        IList<Bill_itemShortName> _itemShortList4 = new List<Bill_itemShortName>();
                        IList<Bill_itemShortName> _itemShortList5 = new List<Bill_itemShortName>();

                        Dictionary<int, IList<Bill_itemShortName>> itemShortNameDic = new Dictionary<int, IList<Bill_itemShortName>>();
                        for (int i = 0;i<this._itemShortList.Count;i++)
                        {
                            if (i % 5 == 0)
                            {
                                _itemShortList1.Add(this._itemShortList[i]);
                            }
                            else if (i % 5 == 1)
                            {
                                _itemShortList2.Add(this._itemShortList[i]);
                            }
                            else if (i % 5 == 2)
                            {
                                _itemShortList3.Add(this._itemShortList[i]);
                            }
                            else if (i % 5 == 3)
                            {
                                _itemShortList4.Add(this._itemShortList[i]);
                            }
                            else if (i % 5 == 4)
                            {
                                _itemShortList5.Add(this._itemShortList[i]);
                            }
                        }

                        itemShortNameDic.Add(1, _itemShortList1);
                        itemShortNameDic.Add(2, _itemShortList2);
                        itemShortNameDic.Add(3, _itemShortList3);
                        itemShortNameDic.Add(4, _itemShortList4);
                        itemShortNameDic.Add(5, _itemShortList5);

                        foreach (var v in itemShortNameDic.Values)
                        {
                            // Empty batches get no thread, so three records start only three save
                            // threads.
                            if(v !=null && v.Count >0)
                            {
                                // Polls instead of blocking, and pumps window messages so the
                                // progress form stays responsive while waiting.
                                while (_threadItemShortCount > 5)
                                {
                                    Application.DoEvents();
                                    Thread.Sleep(50);
                                }
                                Thread t = new Thread(UpdateData);
                                t.IsBackground = true;
                                t.Start(v);
                                // The count is raised after Start, and the thread lowers it in its
                                // finally block, so the wait below ends only when every started
                                // save has finished.
                                lock (_locklistItemShort)
                                {
                                    _threadItemShortCount++;
                                }
                            }

                        }
                        

                        //等待线程结束
                        while (_threadItemShortCount > 0)
                        {
                            // Waits for every save thread of this shop before the next shop
                            // replaces _itemShortList.
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                    }

                }
            }

            if (_itemShortSaveFailed)
            {
                return false;
            }

            //无商品Id简称清理
            this._manageShortTitleDao.DeleteOrderByEmptyProductId();

            // Reached only after every shop has been processed and no save thread set the failure
            // flag.
            return true;
        }


        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        public void ReturnOrderListResponse(JALDATRO.Request.ProductListRequest request, out JALDATRO.Response.ProductListResponse response,
                int shopId)
        {
            // The out parameter is assigned first so it is set even when the call throws. The
            // caller treats the null as the end of paging.
            response = null;
            try
            {
                response = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.PorductList(request, shopId);
            }
            catch (Exception er)
            {
                // Only the message and the page number are logged, and the exception is not
                // rethrown to the paging loop.
                Renrafen.CommonUtil.Log.WriteLog("拉取抖音商品列表第" + request.page + "页数据失败!" + er.Message);
            }
        }


        /// <summary>
        /// 开启多线程
        /// </summary>
        private void StartMultiThreading(JALDATRO.Response.ProductListDataInfo[] productList, int shopId)
        {

            // Starts one thread per product on the page and blocks until every one of them has
            // finished.
            if (productList != null && productList.Length > 0)
            {
                //拉取商品详情

                foreach (JALDATRO.Response.ProductListDataInfo p in productList)
                {
                    // Waits only while more than five threads are running, so up to six detail
                    // threads can be active at once.
                    while (_threadCount > 5)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    //拉取商品详情
                    Dictionary<long, int> parameters = new Dictionary<long, int>();
                    // The one-entry dictionary maps the product ID to the shop ID, so both values
                    // travel through the single object parameter of the thread start.
                    parameters.Add(DataConvert.ToLong(p.product_id), shopId);
                    //开启新线程解析
                    Thread t = new Thread(new ParameterizedThreadStart(RequestDetailsInterface));
                    t.IsBackground = true;
                    t.Start(parameters);
                    lock (_lockObj)
                    {
                        _threadCount++;
                    }

                }
                //等待线程结束
                while (_threadCount > 0)
                {
                    // Keeps the UI message loop running while the detail threads finish. The
                    // counter reaches zero because each thread lowers it in its finally block.
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// 商品详情解析
        /// </summary>
        private void RequestDetailsInterface(object obj)
        {
            try
            {
                // The dictionary built in StartMultiThreading holds exactly one product, so the
                // loop runs once.
                Dictionary<long, int> dic = obj as Dictionary<long, int>;
                foreach (long productId in dic.Keys)
                {
                    JALDATRO.Request.ProductDetailRequest productListRequest = new JALDATRO.Request.ProductDetailRequest();
                    productListRequest.product_id = DataConvert.ToString(productId);
                    JALDATRO.Response.ProductDetailResponse productLDetial = Renrafen.ToolBox.Tool.ToolServer.MELLEDOR.Order.ProductDetail(productListRequest, dic[productId]);
                    // A missing detail ends the thread without a record for that product, and the
                    // finally block still lowers the count.
                    if (productLDetial == null || productLDetial.data == null)
                        return;

                    // The whole save runs under one lock, so detail requests proceed in parallel
                    // but the building of records is sequential.
                    lock (_lockItemShortList)
                    {
                        SaveItemShort( productLDetial.data, dic[productId]);
                    }
                }
            }
            catch (Exception er)
            {
                Renrafen.CommonUtil.Log.WriteLog("下载商品简称失败,原因：" + er.ToString());
            }
            finally
            {
                // Runs on every exit path, including the early return and exceptions, which lets
                // StartMultiThreading's wait loop finish.
                lock (_lockObj)
                {
                    _threadCount--;
                }
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Chooses the records to queue for one product in one of three ways. If exactly one
        /// empty-ID record has the same name and its Onlinekey equals the product ID, each SKU gets
        /// a looked-up or new record carrying that record's short name as the main short name.
        /// Otherwise each SKU reuses the name-matched records whose Onlinekey is the SKU ID, or
        /// else gets a looked-up or new record. A product with no SKUs reuses its name matches or
        /// gets a product-level record.
        /// </summary>
        public void SaveItemShort(JALDATRO.Response.ProductDateialData melledorDetail, int shopId)
        {
            try
            {
                List<JALDATRO.Response.ProductDateilDataSpecPrices> lists = melledorDetail.spec_prices;
                // Matches by exact product name against the records loaded at the start of the
                // download.
                List<Bill_itemShortName> productList = (this._emptyProductIdList as List<Bill_itemShortName>).FindAll(p => p.Itemname == melledorDetail.name);
                string itemShortName = string.Empty;
                //如果能找到对应名称的商品也就是之前版本保存的数据库可以找抖音给的商品简称
                if (productList != null && productList.Count == 1)
                {
                    // A short name is inherited only from a unique name match. With two or more
                    // matches itemShortName stays empty.
                    itemShortName = productList[0].Itemshortname;
                }

                if (lists != null && lists.Count > 0)
                {
                    bool bSkuId = false;
                    // This case applies when the stored record's Onlinekey holds the product ID
                    // itself instead of a SKU ID.
                    if (productList != null && productList.Count == 1 && productList[0].Onlinekey == DataConvert.ToString(melledorDetail.product_id))
                    {
                        bSkuId = true;
                        foreach (JALDATRO.Response.ProductDateilDataSpecPrices sku in lists)
                        {
                            Bill_itemShortName itemShort = this._manageShortTitleDao.GetItemShort(DataConvert.ToString(melledorDetail.product_id), DataConvert.ToString(sku.sku_id));

                            if (itemShort == null)
                            {
                                itemShort = new Bill_itemShortName();
                                itemShort.Itemname = melledorDetail.name;
                                itemShort.Code = sku.code;
                                itemShort.Onlinekey = DataConvert.ToString(sku.sku_id);
                                itemShort.Shopid = shopId;
                                itemShort.productId = DataConvert.ToString(melledorDetail.product_id);
                                // New and existing SKU records alike take the matched record's
                                // short name as their main short name.
                                itemShort.itemMainShortName = productList[0].Itemshortname;
                                // Detail threads add to this shared list under _lockItemShortList.
                                _itemShortList.Add(itemShort);
                            }
                            else
                            {
                                itemShort.Shopid = shopId;
                                itemShort.itemMainShortName = productList[0].Itemshortname;

                                _itemShortList.Add(itemShort);
                            }
                        }
                    }

                    if (!bSkuId)
                    {
                        foreach (JALDATRO.Response.ProductDateilDataSpecPrices sku in lists)
                        {
                            bool bSku2 = false;
                            // Every name-matched record whose Onlinekey equals this SKU ID is
                            // queued with the product ID filled in, so several records can be
                            // queued for one SKU.
                            foreach (Bill_itemShortName p in productList)
                            {
                                if (p.Onlinekey == DataConvert.ToString(sku.sku_id))
                                {
                                    bSku2 = true;
                                    p.Shopid = shopId;
                                    p.productId = DataConvert.ToString(melledorDetail.product_id);
                                    _itemShortList.Add(p);
                                }
                            }

                            if (!bSku2)
                            {
                                Bill_itemShortName itemShort = this._manageShortTitleDao.GetItemShort(DataConvert.ToString(melledorDetail.product_id), DataConvert.ToString(sku.sku_id));

                                if (itemShort == null)
                                {
                                    itemShort = new Bill_itemShortName();
                                    itemShort.Itemname = melledorDetail.name;
                                    itemShort.Code = sku.code;
                                    itemShort.Onlinekey = DataConvert.ToString(sku.sku_id);
                                    itemShort.Shopid = shopId;
                                    itemShort.productId = DataConvert.ToString(melledorDetail.product_id);
                                    // New SKU records get the inherited short name only when a
                                    // unique name match supplied one.
                                    if (!string.IsNullOrEmpty(itemShortName))
                                    {
                                        itemShort.Itemshortname = itemShortName;
                                    }
                                    
                                    _itemShortList.Add(itemShort);
                                }
                                else
                                {
                                    //如果现有简称有为空的字段
                                    if (!string.IsNullOrEmpty(itemShortName) && string.IsNullOrEmpty(itemShort.Itemshortname))
                                    {
                                        // An existing short name is never overwritten. The
                                        // inherited one fills only a blank field.
                                        itemShort.Itemshortname = itemShortName;
                                    }
                                    
                                    itemShort.Shopid = shopId;
                                    _itemShortList.Add(itemShort);
                                }
                            }
                        }
                    }
                }
                else
                {
                    //能用以前简称的简称 防止有些是maincode无法获取数据但是以前版本存在简称
                    if (productList != null && productList.Count > 0)
                    {
                        foreach (Bill_itemShortName p in productList)
                        {
                            p.Shopid = shopId;
                            p.productId = DataConvert.ToString(melledorDetail.product_id);
                            _itemShortList.Add(p);
                        }

                        // Returning here skips the database lookup, so the reused records stand in
                        // for a product-level record.
                        return;

                    }



                    // A product-level record that already exists is left as it is and is not
                    // queued, so the save changes only new products here.
                    Bill_itemShortName itemShort = this._manageShortTitleDao.GetItemShort(DataConvert.ToString(melledorDetail.product_id));
                    if (itemShort == null)
                    {
                        itemShort = new Bill_itemShortName();
                        itemShort.Itemname = melledorDetail.name;
                        itemShort.Shopid = shopId;
                        itemShort.productId = DataConvert.ToString(melledorDetail.product_id);
                        _itemShortList.Add(itemShort);
                    }
                }
            }
            catch (Exception er)
            {
                // Errors are logged and not rethrown, so a failure in building records does not
                // set _itemShortSaveFailed.
                Renrafen.CommonUtil.Log.WriteLog("保存商品简称失败，原因：" + er.Message.ToString());
            }
        }

        /// <summary>
        /// Saves one of the five round-robin batches in a single InsertOrUpdateByKey call. Any
        /// exception sets the failure flag, which makes DownloadItemList return false and skip the
        /// empty-product-ID cleanup.
        /// </summary>
        public void UpdateData(object obj)
        {
            try
            {
                List<Bill_itemShortName> itemShortNameList = obj as List<Bill_itemShortName>;
                _manageShortTitleDao.InsertOrUpdateByKey(itemShortNameList);
            }
            catch (Exception er)
            {
                _itemShortSaveFailed = true;
                Renrafen.CommonUtil.Log.WriteLog(er);
            }
            finally
            {
                lock (_locklistItemShort)
                {
                    // Lowered in finally even after a failed save, so the wait loop in
                    // DownloadItemList can end.
                    _threadItemShortCount--;
                }
                Thread.CurrentThread.Abort();
            }
        }


        /// <summary>
        /// 根据是否存在条码记录查询商品列表条数
        /// </summary>
        /// <param name="type">条件</param>
        /// <param name="text">检索词</param>
        /// <returns>商品列表条数</returns>
        public int GetItemListCount(string type, string text, int shopId)
        {
            return this._manageShortTitleDao.GetItemListCount(type, text, shopId);
        }

        /// <summary>
        /// 是否存在条码记录查询商品列表
        /// </summary>
        /// <param name="type">查询条件</param>
        /// <param name="text">查询字段</param>
        /// <param name="pageNum">当前页</param>
        /// <param name="pageSize">每页显示数据</param>
        /// <returns>商品列表信息集合</returns>
        public IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize)
        {
            // The page number and page size are passed unchanged, and the DAO decides how they are
            // applied.
            return this._manageShortTitleDao.GetItemList(type, text, shopId,pageNum, pageSize);
        }

        /// <summary>
        /// 查询修改过productid为空的商品简称
        /// </summary>
        public IList<Bill_itemShortName> GetItemShortByEmptyProductId()
        {
            return this._manageShortTitleDao.GetItemShortByEmptyProductId();
        }

        /// <summary>
        /// 根据productId获取简称
        /// </summary>
        public Bill_itemShortName GetItemShortForItemShortName(string productId)
        {
            return this._manageShortTitleDao.GetItemShortForItemShortName(productId);
        }

        /// <summary>
        /// 根据productId获取简称
        /// </summary>
        public Bill_itemShortName GetItemShortForitemMainShortName(string productId)
        {
            return this._manageShortTitleDao.GetItemShortForitemMainShortName(productId);
        }

        //委托
        private delegate void GetProductListResponse(JALDATRO.Request.ProductListRequest request,
                out JALDATRO.Response.ProductListResponse response, int shopId);
    }
}
