/*
 * Downloads a shop's on-sale and in-stock wares from the Jingdong ware API on a background thread,
 * maps each ware to a Shop_item and saves the collected list through the DAO, reporting progress
 * and completion to subscribers. StartDownload resets the shared progress entity, raises a first
 * progress event and starts the worker, which runs DownloadData and retries the whole download on
 * failure. Each attempt refreshes the shop sorts, asks for one-item pages to learn the totals and
 * page counts, then pages through each state 100 wares at a time, skipping ware ids already
 * collected. The _inExc flag is shared between threads: StopDownload clears it, and every stage
 * checks it and returns false once it is cleared. Progress and end events are passed to
 * ToolServer.InvokeLabel's thread with a blocking Invoke when raised from another thread.
 */
using BeltaRel;
using BeltaRel.Domain.Ware;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IDao;
using Renrafen.Tool.ComModule.RefreshItemList.IService;
using Renrafen.Tool.ComModule.RefreshItemList.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.RefreshItemList.Service
{
    /// <summary>
    /// 自动下载商品列表
    /// </summary>
    internal class DownloadItemListJingdongService : CommonBaseService, IDownloadItemListService
    {
        #region 成员变量
        /// <summary>
        /// Handed to the base service in the constructor; at the end of a download it loads the
        /// shop's existing items and receives the new list.
        /// </summary>
        private IRefreshItemListDao _refreshItemListDao = null;
        private ProgressChangedEventHandler _progressChanged;
        private DownloadEndEventHandler _downloadEnd;
        /// <summary>
        /// Running flag shared by the UI and worker threads. It is set when the worker starts and
        /// cleared by StopDownload or by FireDownloadEndThreadSafe; each loop and stage returns
        /// false once it is false.
        /// </summary>
        private bool _inExc = false;
        private string _serverUrl = "http://gw.api.360buy.com/routerjson";
        private string _appKey = "YOUR_APP_KEY";
        private string _appSecret = "YOUR_APP_SECRET";
        private string _sessionkey = "YOUR_SESSION_KEY";
        /// <summary>
        /// Built on first read of JdClient from the four fields above.
        /// </summary>
        private DefaultJdClient _jdClient;
        private ProgressBarViewEntity _progressBarViewEntity;
        /// <summary>
        /// Cache of system sorts keyed by the ware category id string, kept for the lifetime of
        /// this service across downloads. Only successful lookups are stored, so a category with no
        /// match is looked up again for every ware that has it.
        /// </summary>
        private Dictionary<string, Sys_sysSort> _dicSortKeyAndSysSort = new Dictionary<string, Sys_sysSort>();
        /// <summary>
        /// Replaced by an empty dictionary on every StartDownload; the page counts used by the
        /// download come from GetPageCountForJingdong instead.
        /// </summary>
        private Dictionary<ItemStateEnum, int> _itemStateAndPageCountDic;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DownloadItemListJingdongService(IRefreshItemListDao refreshItemListDao)
        {
            _refreshItemListDao = refreshItemListDao;

            RegisterDao(_refreshItemListDao);
        }
        #endregion

        #region 私有属性
        private ProgressBarViewEntity ProgressBarViewEntity
        {
            get { return _progressBarViewEntity; }
            set { _progressBarViewEntity = value; }
        }
        private Dictionary<ItemStateEnum, int> ItemStateAndPageCountDic
        {
            get { return _itemStateAndPageCountDic; }
            set { _itemStateAndPageCountDic = value; }
        }
        #endregion

        #region 事件声明
        /// <summary>
        /// 进度条刷新事件
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            // Synchronized locks the instance, so subscribers added or removed from different
            // threads do not overwrite each other's change to the delegate field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _progressChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _progressChanged -= value;
            }
        }
        /// <summary>
        /// 下载结束事件
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _downloadEnd += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _downloadEnd -= value;
            }
        }
        #endregion

        #region IDownloadItemListService 接口
        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="shop">下载的目标</param>
        public void StartDownload(Sys_shop shop)
        {
            // State from an earlier run is dropped here, before the worker starts. MaxValue starts
            // at 1 so the bar has a valid range until the real total is known.
            ItemStateAndPageCountDic = new Dictionary<ItemStateEnum, int>();
            ProgressBarViewEntity = new ProgressBarViewEntity();
            ProgressBarViewEntity.CurValue = 0;
            ProgressBarViewEntity.MaxValue = 1;
            ProgressBarViewEntity.ProgressInfo = "";
            ProgressBarViewEntity.TaskInfo = "正在初始化下载商品列表";
            FireProgressChangedThreadSafe(ProgressBarViewEntity);

            // ParameterizedThreadStart only takes an object, so the shop travels as object and is
            // cast back in DownloadData. A background thread does not keep the process alive when
            // the application exits.
            Thread thread = new Thread(new ParameterizedThreadStart(DownloadData));
            thread.IsBackground = true;
            thread.Start(shop);
        }
        /// <summary>
        /// 结束下载
        /// </summary>
        public void StopDownload()
        {
            // Only clears the flag. The worker notices it at its next check, so a page request
            // already in progress still completes. Because the flag is then false,
            // FireDownloadEndThreadSafe returns early and DownloadEnd is not raised for a stopped
            // download.
            _inExc = false;
        }
        #endregion

        #region 私有属性
        /// <summary>
        /// Builds a new list on each read. The order, Onsale then Instock, sets the order of the
        /// API calls and of the progress text. None is never added, so the None checks in the loops
        /// never skip anything.
        /// </summary>
        private IList<ItemStateEnum> ItemStateEnumList
        {
            get
            {
                IList<ItemStateEnum> itemStateList = new List<ItemStateEnum>();
                itemStateList.Add(ItemStateEnum.Onsale);
                itemStateList.Add(ItemStateEnum.Instock);
                return itemStateList;
            }
        }
        private DefaultJdClient JdClient
        {
            get
            {
                if (_jdClient == null)
                {
                    _jdClient = new DefaultJdClient(_serverUrl, _appKey, _appSecret, _sessionkey);
                }
                return _jdClient;
            }
            set
            {
                _jdClient = value;
            }
        }
        #endregion

        #region 下载数据
        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="shopObj">要下载的店铺,线程函数必须是object入参</param>
        private void DownloadData(object shopObj)
        {
            bool suc = false;
            try
            {
                // Set on the worker itself, so the flag is true for the whole time this thread
                // runs the download.
                _inExc = true;

                // Retry counter shared by ref through the recursive DownloadData calls.
                int num = 0;
                Sys_shop shop = shopObj as Sys_shop;
                // The as cast yields null for anything other than a Sys_shop, and DownloadData
                // then returns false without retrying.
                suc = DownloadData(shop, ref num);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // 使用阻塞式的Invoke接口通知订阅者下载已结束
                FireDownloadEndThreadSafe(suc);

                // InvokeRequired is true on this worker thread, so the worker aborts itself once
                // subscribers have been notified.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="shop">要下载的店铺</param>
        /// <param name="num">重试次数</param>
        private bool DownloadData(Sys_shop shop, ref int num)
        {
            // Allows at most three attempts. Trace: attempt one fails with num 0, num becomes 1;
            // attempt two fails, num becomes 2; attempt three fails and num < 2 is false, so false
            // is returned. A thrown exception is retried the same way, and retries stop as soon as
            // _inExc is cleared.
            try
            {
                if (shop == null)
                {
                    return false;
                }
                // False also covers a shop with no wares, which triggers the same retries. Each
                // attempt starts over with new lists, but ProgressBarViewEntity.CurValue keeps
                // counting across attempts.
                bool suc = DownloadTaobaoItemList(shop);

                if (!suc && _inExc && num < 2)
                {
                    num++;

                    return DownloadData(shop, ref num);
                }

                return suc;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                if (_inExc && num < 2)
                {
                    num++;

                    return DownloadData(shop, ref num);
                }
            }

            return false;
        }
        /// <summary>
        /// 下载京东商城所有商品数据
        /// </summary>
        /// <param name="sysShop">要下载的店铺</param>
        private bool DownloadTaobaoItemList(Sys_shop sysShop)
        {
            if (sysShop == null)
            {
                return false;
            }
            int shopId = sysShop.Id;
            ProgressBarViewEntity.ProgressInfo = "正在刷新自定义分类";
            FireProgressChangedThreadSafe(ProgressBarViewEntity);

            #region 刷新自定义分类
            // Sorts are refreshed before they are read below, so category ids on the wares can
            // match sorts added online.
            ToolServer.ShopData.RefreshShopSort(shopId);
            if (!_inExc)
            {
                return false;
            }
            #endregion

            IList<Sys_shopSort> sysShopSortList = ToolServer.ShopData.GetShopSortsByShopId(shopId);
            IList<Shop_item> tempList = new List<Shop_item>();
            long allCount = 0;
            // Used only as a set of ware ids (the values stay empty) across both states and all
            // pages, so a ware returned more than once is kept once, from the first page that had
            // it.
            Dictionary<string, string> dicItemCode = new Dictionary<string, string>();
            ProgressBarViewEntity.ProgressInfo = "正在获取商品总数量";
            FireProgressChangedThreadSafe(ProgressBarViewEntity);

            #region 获取页数
            Dictionary<ItemStateEnum, int> dicPageCount = GetPageCountForJingdong(shopId, ref allCount);
            if (!_inExc)
            {
                return false;
            }
            #endregion

            // The bar's maximum is the sum of both state totals, cast from long to int.
            ProgressBarViewEntity.MaxValue = (int)allCount;
            // Must match the divisor of 100 in GetPageCountForJingdong. Example: 250 wares need
            // pages 1, 2 and 3, which return 100, 100 and 50.
            string PageSize = "100";
            foreach (ItemStateEnum itemState in ItemStateEnumList)
            {
                if (!_inExc)
                {
                    return false;
                }
                if (ItemStateEnum.None == itemState)
                {
                    continue;
                }
                // A state is missing from dicPageCount when its count request returned null or a
                // zero total, so it is not paged at all.
                if (!dicPageCount.ContainsKey(itemState))
                {
                    continue;
                }
                if (ItemStateEnum.Onsale == itemState)
                {
                    #region 在架商品(上架)
                    #region 遍历在架商品
                    for (int i = 1; i <= dicPageCount[itemState]; i++)
                    {
                        if (!_inExc)
                        {
                            return false;
                        }

                        WareListingGetRequest req = new WareListingGetRequest();
                        req.Page = i.ToString();
                        req.PageSize = PageSize;
                        WareListingGetResponse response = ToolServer.JD.Item.WareListingGet(req, shopId);
                        // An empty or failed page is skipped without a retry and without any
                        // progress update.
                        if (response == null || response.Total == 0 || response.WareInfos == null || response.WareInfos.Count == 0)
                        {
                            continue;
                        }

                        AddToItemListForJingdong(response.WareInfos, ref dicItemCode, shopId, ref tempList, sysShopSortList);

                        SetTaskAndProgressInfo(sysShop, itemState, response.WareInfos.Count);
                    }
                    #endregion
                    #endregion
                    // Skips the delisting block below; every state other than Onsale falls through
                    // to it.
                    continue;
                }
                #region 库存商品(下架)
                #region 遍历库存商品
                for (int i = 1; i <= dicPageCount[itemState]; i++)
                {
                    if (!_inExc)
                    {
                        return false;
                    }

                    WareDelistingGetRequest req = new WareDelistingGetRequest();
                    req.Page = i.ToString();
                    req.PageSize = PageSize;
                    WareDelistingGetResponse response = ToolServer.JD.Item.WareDelistingGet(req, shopId);
                    if (response == null || response.Total == 0 || response.WareInfos == null || response.WareInfos.Count == 0)
                    {
                        continue;
                    }

                    AddToItemListForJingdong(response.WareInfos, ref dicItemCode, shopId, ref tempList, sysShopSortList);

                    SetTaskAndProgressInfo(sysShop, itemState, response.WareInfos.Count);
                }
                #endregion
                #endregion
            }
            if (!_inExc)
            {
                return false;
            }

            #region 更新数据库
            ProgressBarViewEntity.ProgressInfo = "正在保存商品列表信息";
            FireProgressChangedThreadSafe(ProgressBarViewEntity);
            // When no wares were collected, nothing is written and false is returned, which makes
            // DownloadData retry.
            if (tempList.Count > 0)
            {
                // Loads the shop's existing items, deleted ones included, limited to the listed
                // columns.
                IList<Shop_item> allList = _refreshItemListDao.GetSpItemListByShopIdContainsDel(sysShop.Id, "Name"
                    , "Code"
                    , "Shopid"
                    , "Onlinekey"
                    , "Listtime"
                    , "Delisttime"
                    , "State"
                    , "Onsell"
                    , "Shopsortids"
                    , "Shopsortnames"
                    , "Photo"
                    , "Sysid"
                    , "Del"
                    , "Isrmd"
                    , "Nums"
                    , "Price"
                    , "Showurl"
                    , "Shipway"
                    , "Shipwayname"
                    , "Useshiptpl"
                    , "Shiptplid"
                    , "Shipslow"
                    , "Shipfast"
                    , "Shipems"
                    , "Id"
                    , "Validdate"
                    , "Syssortkeys");
                // Passes the downloaded list and the existing rows to the DAO together with the
                // shop id and Sysid.
                _refreshItemListDao.UpdateSpItemList(tempList, allList, sysShop.Id,sysShop.Sysid);
                return true;
            }
            #endregion
            return false;
        }
        /// <summary>
        /// 获取京东商品总页数
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="totalCount">传出,所有状态商品总数</param>
        /// <returns>京东商品总页数字典</returns>
        private Dictionary<ItemStateEnum, int> GetPageCountForJingdong(int shopId, ref long totalCount)
        {
            Dictionary<ItemStateEnum, int> dicPageCount = new Dictionary<ItemStateEnum, int>();
            foreach (ItemStateEnum itemState in ItemStateEnumList)
            {
                if (ItemStateEnum.None == itemState)
                {
                    continue;
                }
                if (ItemStateEnum.Onsale == itemState)
                {
                    #region 在架商品(上架)
                    // A page size of one keeps the request small; only Total is read from it.
                    WareListingGetRequest req = new WareListingGetRequest();
                    req.Page = "1";
                    req.PageSize = "1";
                    WareListingGetResponse response = ToolServer.JD.Item.WareListingGet(req, shopId);
                    // A null response skips the state: it adds nothing to the total and gets no
                    // page count.
                    if (response == null)
                    {
                        continue;
                    }
                    totalCount += DataConvert.ToLong(response.Total);
                    if (!dicPageCount.ContainsKey(itemState) && response.Total > 0)
                    {
                        // Pages = ceiling of Total / 100. Example: Total 250 gives 2.5, rounded up
                        // to 3; Total 100 gives exactly 1. A zero total adds no entry.
                        dicPageCount.Add(itemState, DataConvert.ToInt(Math.Ceiling(DataConvert.ToInt(response.Total) / (double)100)));
                    }
                    continue;
                    #endregion
                }
                #region 库存商品(下架)
                WareDelistingGetRequest req1 = new WareDelistingGetRequest();
                req1.Page = "1";
                req1.PageSize = "1";
                WareDelistingGetResponse response1 = ToolServer.JD.Item.WareDelistingGet(req1, shopId);
                if (response1 == null)
                {
                    continue;
                }
                totalCount += DataConvert.ToLong(response1.Total);
                if (!dicPageCount.ContainsKey(itemState) && response1.Total > 0)
                {
                    dicPageCount.Add(itemState, DataConvert.ToInt(Math.Ceiling(DataConvert.ToInt(response1.Total) / (double)100)));
                }
                #endregion
            }
            return dicPageCount;
        }
        /// <summary>
        /// 获取商品状态
        /// </summary>
        /// <param name="status">商品状态</param>
        /// <param name="spItem">商品</param>
        private void GetStateForJingdong(string status, ref Shop_item spItem)
        {
            // Any value other than exactly ON_SALE, including different casing, sets State 0 and
            // Onsell "2". A null status throws NullReferenceException here.
            if (status.Equals("ON_SALE"))
            {
                spItem.State = 1;
                spItem.Onsell = "0";
            }
            else
            {
                spItem.State = 0;
                spItem.Onsell = "2";
            }
        }
        /// <summary>
        /// 获取店铺分类Id和店铺分类名称
        /// </summary>
        /// <param name="sellerCids">sellerCids字段</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="spItem">传出,商品</param>
        /// <param name="sysShopSortList">店铺分类列表</param>
        private void GetShopSortIdAndNamesForJingdong(string sellerCids, int shopId, ref Shop_item spItem, IList<Sys_shopSort> sysShopSortList)
        {
            // A ware with no shop categories has both sort fields set to empty.
            if (string.IsNullOrEmpty(sellerCids))
            {
                spItem.Shopsortnames = string.Empty;
                spItem.Shopsortids = string.Empty;
                return;
            }
            #region 获取名称
            // With no sort list, both fields keep the values they already had on the new item.
            if (sysShopSortList == null)
            {
                return;
            }
            // Example: "12-34-" splits into "12" and "34"; empty pieces are dropped.
            string[] sellerCidsArr = sellerCids.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            // shopsort的keyinshop字段分离,用于判定是否是自定义分类
            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (string cid in sellerCidsArr)
            {
                // Dictionary used as a set, so repeated ids collapse to one entry.
                dic[cid] = 0;
            }
            IList<Sys_shopSort> tempSort = new List<Sys_shopSort>();
            foreach (Sys_shopSort sort in sysShopSortList)
            {
                // Keeps only sorts that are not deleted and whose trimmed Keyinshop is one of the
                // ware's category ids.
                if (sort.Isdelete != 0 || !dic.ContainsKey(sort.Keyinshop.Trim()))
                {
                    continue;
                }

                tempSort.Add(sort);
            }
            if (tempSort != null && tempSort.Count > 0)
            {
                // Ids are wrapped in commas (sorts 5 and 9 give ",5,9,") and names are joined with
                // commas. Each id is appended before its name is checked, so when the next name
                // would push the names past 500 characters the loop stops. At that point the ids
                // already list that sort and the names end with a trailing comma.
                spItem.Shopsortids = ",";
                spItem.Shopsortnames = string.Empty;
                foreach (Sys_shopSort sort in tempSort)
                {
                    spItem.Shopsortids += sort.Id + ",";
                    if (!string.IsNullOrEmpty(spItem.Shopsortnames))
                    {
                        spItem.Shopsortnames += ",";
                    }
                    if ((spItem.Shopsortnames + sort.Sortname).Length > 500)
                    {
                        break;
                    }
                    spItem.Shopsortnames += sort.Sortname;
                }
            }
            #endregion
        }

        /// <summary>
        /// 商品列表添加到目标列表
        /// </summary>
        /// <param name="list">京东商品列表</param>
        /// <param name="dicItemCode">传出,缓存商品编码对应自身Id</param>
        /// <param name="shopId">店铺Id</param>
        /// <param name="tempList">传出,目标列表</param>
        /// <param name="sysShopSortList">店铺分类列表</param>
        private void AddToItemListForJingdong(List<Ware> list, ref Dictionary<string, string> dicItemCode, int shopId, ref IList<Shop_item> tempList, IList<Sys_shopSort> sysShopSortList)
        {
            Sys_sysSort sysSort = null;
            foreach (Ware ware in list)
            {
                // Skips wares already collected on an earlier page or in the other state.
                if (dicItemCode.ContainsKey(ware.WareId.ToString()))
                {
                    continue;
                }
                Shop_item spItem = new Shop_item();
                spItem.Name = ware.Title;
                spItem.Code = ware.ItemNum;
                spItem.Shopid = shopId;
                spItem.Onlinekey = ware.WareId.ToString();
                spItem.Listtime = DataConvert.ToDateTime(ware.OnlineTime);
                spItem.Delisttime = DataConvert.ToDateTime(ware.OfflineTime);
                GetStateForJingdong(ware.WareStatus, ref spItem);
                GetShopSortIdAndNamesForJingdong(ware.ShopCategorys, shopId, ref spItem, sysShopSortList);
                // Changes the image path segment from n0 to n1 in the logo address.
                spItem.Photo = ware.Logo.Replace(".360buyimg.com/n0/", ".360buyimg.com/n1/");
                spItem.Sysid = (int)ModuleCodeEnum.JingDong;
                spItem.Del = 0;
                // Isrmd becomes "1" when IsCanVat converts to true, otherwise "0".
                spItem.Isrmd = DataConvert.ToBoolean(ware.IsCanVat) ? "1" : "0";
                spItem.Modifydate = DateTime.Now;
                spItem.Nums = DataConvert.ToInt(ware.StockNum);
                spItem.Price = DataConvert.ToDecimal(ware.JdPrice);
                spItem.Validdate = "7";
                // The category id doubles as the cache key for the system sort lookup below.
                spItem.Syssortkeys = ware.CategoryId.ToString();
                spItem.Showurl = "http://item.jd.com/" + ware.WareId + ".html";
                #region 匹配商品类目
                if (_dicSortKeyAndSysSort == null)
                {
                    _dicSortKeyAndSysSort = new Dictionary<string, Sys_sysSort>();
                }
                if (_dicSortKeyAndSysSort.ContainsKey(spItem.Syssortkeys))
                {
                    sysSort = _dicSortKeyAndSysSort[spItem.Syssortkeys];
                }
                else
                {
                    // On a cache miss the sort is looked up; a null result is not cached and
                    // leaves Syssortid and Syssortname unset.
                    sysSort = ToolServer.ProductData.GetSortBySysIdAndKeys((int)ModuleCodeEnum.JingDong, spItem.Syssortkeys);
                    if (sysSort != null)
                    {
                        _dicSortKeyAndSysSort[spItem.Syssortkeys] = sysSort;
                    }
                }
                if (sysSort != null)
                {
                    spItem.Syssortid = sysSort.Id;
                    spItem.Syssortname = sysSort.Name;
                }
                #endregion
                tempList.Add(spItem);
                // The id is recorded after the item is added. The check at the top of the loop
                // means Add never sees a duplicate key within a run.
                dicItemCode.Add(ware.WareId.ToString(), string.Empty);
            }
        }
        #endregion

        #region 触发事件
        /// <summary>
        /// 触发下载结束事件
        /// </summary>
        /// <param name="suc">结果</param>
        private void FireDownloadEnd(bool suc)
        {
            // The null check covers the case where there are no subscribers.
            if (_downloadEnd != null)
            {
                _downloadEnd(suc);
            }
        }
        /// <summary>
        /// 线程安全方式触发下载结束事件
        /// </summary>
        /// <param name="suc">结果</param>
        private void FireDownloadEndThreadSafe(bool suc)
        {
            // Only the first caller while the flag is set raises DownloadEnd. Clearing the flag
            // also makes any later _inExc check return false.
            if (!_inExc)
            {
                return;
            }
            _inExc = false;
            // Invoke blocks the worker until the handler has run on InvokeLabel's thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel invokeFun = new FireDownloadEndDel(FireDownloadEnd);
                ToolServer.InvokeLabel.Invoke(invokeFun,new object[]{suc});
            }
            else
            {
                FireDownloadEnd(suc);
            }
        }
        /// <summary>
        /// 触发进度条刷新事件
        /// </summary>
        /// <param name="viewEntity">传出,进度表信息</param>
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (_progressChanged != null)
            {
                _progressChanged(viewEntity);
            }
        }
        /// <summary>
        /// 线程安全方式触发进度条刷新事件
        /// </summary>
        /// <param name="viewEntity">传出,进度表信息</param>
        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // The same entity object is passed on every call, so handlers get a live reference
            // that the worker keeps changing after Invoke returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel invokeFun = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(invokeFun,new object[]{viewEntity});
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }
        #endregion

        /// <summary>
        /// 设置任务和进度条信息
        /// </summary>
        /// <param name="sourceShop">源店铺</param>
        /// <param name="itemState">商品状态</param>
        /// <param name="curCount">当前页下载成功的数量</param>
        private void SetTaskAndProgressInfo(Sys_shop sourceShop, ItemStateEnum itemState, int curCount)
        {
            string shopName = "京东";
            // The shop name is wrapped in double quotes when it is not blank, otherwise left out.
            string sourceShopName = string.IsNullOrEmpty(sourceShop.Name.Trim()) ? string.Empty : ("\"" + sourceShop.Name + "\"");
            string itemType = string.Empty;
            switch (itemState)
            {
                case ItemStateEnum.Onsale:
                    itemType = "在售";
                    break;
                default:
                    itemType = "库存";
                    break;
            }
            // Adds the full page size, including wares skipped as duplicates. Example: with
            // MaxValue 250, pages of 100, 100 and 50 bring CurValue to 100, 200 and 250.
            ProgressBarViewEntity.CurValue += curCount;
            ProgressBarViewEntity.TaskInfo = "正在从" + shopName + "店铺" + sourceShopName + "中下载";
            ProgressBarViewEntity.TaskInfo += itemType + "商品列表,请稍候";
            // When CurValue has passed MaxValue, for example after a retry keeps adding to it, the
            // count text is cleared instead of showing a negative remainder.
            if (ProgressBarViewEntity.MaxValue < ProgressBarViewEntity.CurValue)
            {
                ProgressBarViewEntity.ProgressInfo = "";
                FireProgressChangedThreadSafe(ProgressBarViewEntity);
                return;
            }
            // Example: MaxValue 250 and CurValue 200 give "共250条商品,已下载200条,剩余50条待下载".
            ProgressBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(ProgressBarViewEntity.MaxValue) + "条商品,";
            ProgressBarViewEntity.ProgressInfo += "已下载" + DataConvert.ToString(ProgressBarViewEntity.CurValue) + "条,";
            ProgressBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(ProgressBarViewEntity.MaxValue - ProgressBarViewEntity.CurValue) + "条待下载";
            FireProgressChangedThreadSafe(ProgressBarViewEntity);
        }
    }
}
