/*
 * Downloads a shop's item list from Paipai on a background thread and merges it into the local
 * item table, reporting progress and completion through events. StartDownload resets the run
 * state, reports an initial progress and launches DownloadData, which wraps DownloadPaipaiItemList
 * in a retry loop. The worker refreshes the shop's custom categories, queries item totals per
 * state to plan pages of 30, fetches every page, converts each item to a Shop_item and finally
 * hands the collected list to the DAO. The _inExc flag is shared between StopDownload and the
 * worker and is polled between steps to cancel. Progress and end events are raised on the UI
 * thread through ToolServer.InvokeLabel when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.RefreshItemList.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IDao;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.RefreshItemList.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.RefreshItemList.Service
{
    /// <summary>
    /// 类名：DownloadItemListPaipaiService
    /// 作用：下载拍拍商品列表服务类
    /// </summary>
    class DownloadItemListPaipaiService : CommonBaseService, IDownloadItemListService
    {
        #region Variables
        /// <summary>
        /// Backing delegate for ProgressChanged, raised only through FireProgressChanged, which
        /// skips the call when no handler is attached.
        /// </summary>
        private event ProgressChangedEventHandler _onProgressChanged = null;
        /// <summary>
        /// Backing delegate for DownloadEnd, raised at most once per run because
        /// FireDownloadEndThreadSafe clears _inExc before firing.
        /// </summary>
        private event DownloadEndEventHandler _onDownloadEnd = null;

        private IRefreshItemListDao _refreshItemListDao = null;

        /// <summary>
        /// One progress object is reused for the whole run: every event passes the same instance,
        /// so handlers see later changes to CurValue, MaxValue and the text fields.
        /// </summary>
        private ProgressBarViewEntity _progressViewEntity = null;
        /// <summary>
        /// Run flag: set true when the worker starts, and set false by StopDownload or when the end
        /// event fires. Every step of the worker polls it to stop early, and the retry logic only
        /// retries while it is true.
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// Recreated on each StartDownload; the page loop itself works from the local dictionary
        /// returned by GetPageCountForPaipai.
        /// </summary>
        Dictionary<ItemStateEnum, int> _dicItemStateAndPageCount = null;

        /// <summary>
        /// Cache from the Paipai class id string to the system sort, kept for the life of the
        /// instance across downloads. Only successful lookups are stored, so a class id with no
        /// sort is queried again for every item that carries it.
        /// </summary>
        private Dictionary<string, Sys_sysSort> _dicSortKeyAndSysSort = new Dictionary<string, Sys_sysSort>();

        #endregion 全局变量定义结束

        #region Constructors
        public DownloadItemListPaipaiService(IRefreshItemListDao refreshItemListDao)
        {
            _refreshItemListDao = refreshItemListDao;

            RegisterDao(_refreshItemListDao);
        }
        #endregion 构造函数结束

        #region IDownloadItemListService Member

        public ProgressBarViewEntity ProgressBarViewEntity
        {
            get
            {
                return _progressViewEntity;
            }
            set
            {
                _progressViewEntity = value;
            }
        }

        private Dictionary<ItemStateEnum, int> ItemStateAndPageCountDic
        {
            get
            {
                return _dicItemStateAndPageCount;
            }
            set
            {
                _dicItemStateAndPageCount = value;
            }
        }

        /// <summary>
        /// Add and remove lock on the instance, so concurrent subscription changes from different
        /// threads are serialized.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            add
            {
                lock (this)
                {
                    _onProgressChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _onProgressChanged -= value;
                }
            }
        }

        public event DownloadEndEventHandler DownloadEnd
        {
            add
            {
                lock (this)
                {
                    _onDownloadEnd += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _onDownloadEnd -= value;
                }
            }
        }

        /// <summary>
        /// 开始下载
        /// <seealso cref="Renrafen.Tool.ComModule.RefreshItemList.IService.IDownloadItemListService.StartDownload()"/>
        /// </summary>
        public void StartDownload(Sys_shop shop)
        {
            _dicItemStateAndPageCount = new Dictionary<ItemStateEnum, int>();
            // Each run starts with fresh progress at 0 of 1, so a bar shows an empty state before
            // the real total is known; this first report is made before the worker thread exists.
            _progressViewEntity = new ProgressBarViewEntity();
            _progressViewEntity.CurValue = 0;
            _progressViewEntity.MaxValue = 1;
            _progressViewEntity.ProgressInfo = "";
            _progressViewEntity.TaskInfo = "正在初始化下载商品列表";
            FireProgressChangedThreadSafe(_progressViewEntity);
            // The shop is passed as the thread argument, so DownloadData(object) must cast it
            // back. A background thread does not keep the process alive when the application
            // exits.
            System.Threading.Thread th = new System.Threading.Thread(DownloadData);
            th.IsBackground = true;
            th.Start(shop);
        }

        /// <summary>
        /// 停止下载
        /// <seealso cref="Renrafen.Tool.ComModule.RefreshItemList.IService.IDownloadItemListService.StopDownload()"/>
        /// </summary>
        public void StopDownload()
        {
            // Only clears the flag; the worker notices it at its next check, so a page request
            // already in flight still completes. Because FireDownloadEndThreadSafe returns early
            // when the flag is false, a stopped run raises no DownloadEnd event.
            _inExc = false;
        }

        /// <summary>
        /// Plain pass-through to the DAO lookup by id.
        /// </summary>
        public Sys_shop GetShopById(int shopId)
        {
            Sys_shop shop = _refreshItemListDao.GetSysShopById(shopId);
            return shop;
        }

        #endregion IDownloadItemListService Member

        #region Private Methods

        /// <summary>
        /// Thread entry point: it sets the run flag, runs the retrying download, and in finally
        /// always reports the outcome, so an exception still yields DownloadEnd(false) if the run
        /// was not stopped.
        /// </summary>
        private void DownloadData(object shopObj)
        {
            bool isDownloadSuc = false;
            try
            {
                _inExc = true;
                int num = 0;
                // An argument that is not a Sys_shop becomes null, and the inner DownloadData then
                // returns false without calling the API.
                Sys_shop shop = shopObj as Sys_shop;
                isDownloadSuc = DownloadData(shop, ref num);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                //提示下载结束
                FireDownloadEndThreadSafe(isDownloadSuc);

                // When this runs off the UI thread, the worker ends itself with Thread.Abort after
                // the end event has been delivered.
                if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Retry wrapper: num counts the retries already made and is shared by reference across the
        /// recursive calls. A false result or an exception triggers another attempt while the run
        /// flag is set and num is below 2, so a run makes at most three attempts: num 0 fails, a
        /// retry runs with 1 and fails, a retry runs with 2 and fails, and false is returned.
        /// </summary>
        private bool DownloadData(Sys_shop shop, ref int num)
        {
            try
            {
                if (null == shop)
                {
                    return false;
                }

                // A shop that yields no items also returns false here, so it is retried like a
                // failure.
                bool isSuc = DownloadPaipaiItemList(shop);

                if (!isSuc && _inExc && num < 2)//如果失败 重试(最多重试2次)
                {
                    num++;
                    return DownloadData(shop, ref num);
                }

                return isSuc;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);

                if (_inExc && num < 2)//如果失败 重试(最多重试2次)
                {
                    num++;
                    return DownloadData(shop, ref num);
                }
            }

            // Reached only after an exception when no retry is allowed.
            return false;
        }

        /// <summary>
        /// Built fresh on each access, with on-sale before in-stock. Since AddToItemListForPaipai
        /// keeps the first copy of an item code, the on-sale record wins if an item appears under
        /// both states.
        /// </summary>
        private IList<ItemStateEnum> ItemStateEnumList
        {
            get
            {
                IList<ItemStateEnum> lst = new List<ItemStateEnum>();
                lst.Add(ItemStateEnum.Onsale);
                lst.Add(ItemStateEnum.Instock);
                return lst;
            }
        }

        /// <summary>
        /// Translates the internal state enum into the numeric item state sent in the Paipai search
        /// request; values not in the switch become -1.
        /// </summary>
        private int? GetItemStateForPaipai(ItemStateEnum itemState)
        {
            switch (itemState)
            {
                case ItemStateEnum.None:
                    return 0;
                case ItemStateEnum.Onsale:
                    return 1;
                case ItemStateEnum.Instock:
                    return 2;
                case ItemStateEnum.OffShelf:
                    return 3;
                case ItemStateEnum.ForShelved:
                    return 5;
                case ItemStateEnum.RegularShelved:
                    return 6;
                case ItemStateEnum.NeverOnShelf:
                    return 7;
                case ItemStateEnum.SoldOut:
                    return 8;
                case ItemStateEnum.ViolationOffShelf:
                    return 9;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Plans pagination: for each state it asks for one record per page just to read
        /// CountTotal, adds that to totalCount, and stores the page count at 30 items per page. For
        /// example, 61 items give the ceiling of 61/30.0, which is 3 pages. States with a null
        /// response or zero items get no entry, which the caller treats as nothing to fetch.
        /// </summary>
        private Dictionary<ItemStateEnum, int> GetPageCountForPaipai(Sys_shop sysShop, ref long totalCount)
        {
            Dictionary<ItemStateEnum, int> dic = new Dictionary<ItemStateEnum, int>();
            foreach (ItemStateEnum itemState in ItemStateEnumList)
            {
                if (ItemStateEnum.None == itemState)
                {
                    continue;
                }

                Open.Paipai.Request.SellerSearchItemListDTO dtoSellerSearchItemList = new Open.Paipai.Request.SellerSearchItemListDTO();
                dtoSellerSearchItemList.PageIndex = 1;
                dtoSellerSearchItemList.PageSize = 1;//只为获取总数量 下一步使用总数量除以每页记录数 获取得到总页数
                dtoSellerSearchItemList.ItemState = GetItemStateForPaipai(itemState);
                dtoSellerSearchItemList.SellerUin = DataConvert.ToLong(sysShop.Username);
                Open.Paipai.Request.SellerSearchItemListRequest request = new Open.Paipai.Request.SellerSearchItemListRequest(dtoSellerSearchItemList);

                Open.Paipai.Response.SellerSearchItemListResponse SearchItemListResponse = ToolServer.Paipai.Item.GetSellerSearchItemList(request, sysShop.Id);

                if (null == SearchItemListResponse)
                {
                    continue;
                }

                // This grand total becomes the progress bar maximum, so it sums the items of every
                // state queried.
                totalCount += SearchItemListResponse.CountTotal;

                if (!dic.ContainsKey(itemState) && SearchItemListResponse.CountTotal > 0)
                {
                    dic.Add(itemState, DataConvert.ToInt(Math.Ceiling(SearchItemListResponse.CountTotal / 30.0)));
                }
            }

            return dic;
        }

        /// <summary>
        /// Maps the Paipai state string onto Shop_item.State; a string not listed leaves State as
        /// it was. State 1 also selects the delist time rule in AddToItemListForPaipai.
        /// </summary>
        private void GetStateForPaipai(string state, long stateCode, ref Shop_item spItem)
        {
            switch (state)
            {
                case "IS_FOR_SALE":
                    //在售
                    spItem.State = 1;
                    break;
                case "IS_IN_STORE":
                    //不在售
                    if (12 == stateCode)
                    {
                        //24小时自动下架
                        spItem.State = -1;
                    }
                    else
                    {
                        spItem.State = 0;
                    }
                    break;
                case "IS_SALE_ON_TIME":
                    //约时上架
                    spItem.State = 0;
                    break;
                case "IS_SOLD_OUT":
                    //卖完
                    spItem.State = 9;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Turns the comma-separated Paipai category ids into local shop sort ids and names. An
        /// empty categoryId clears both fields, while a null sort list or no matching sort leaves
        /// them untouched. Matching uses non-deleted sorts whose trimmed Keyinshop is among the
        /// ids, in the order of sysShopSortList. Example: categoryId "a,b,a" with sort 3 keyed a
        /// and sort 7 keyed b gives Shopsortids ",3,7," and the two sort names joined by a comma.
        /// </summary>
        private void GetShopSortIdAndNamesForPaipai(string categoryId, int shopId, ref Shop_item spItem
            , IList<Sys_shopSort> sysShopSortList)
        {
            //优先使用自定义分类
            if (string.IsNullOrEmpty(categoryId))
            {
                spItem.Shopsortnames = string.Empty;
                spItem.Shopsortids = string.Empty;
            }
            else
            {
                if (null == sysShopSortList)
                {
                    return;
                }

                //用于排重
                string[] ids = categoryId.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                Dictionary<string, int> dic = new Dictionary<string, int>();
                foreach (string id in ids)
                {
                    dic[id] = 0;
                }

                IList<Sys_shopSort> newSysShopSortList = new List<Sys_shopSort>();
                foreach (Sys_shopSort sysShopSort in sysShopSortList)
                {
                    if (0 != sysShopSort.Isdelete || !dic.ContainsKey(sysShopSort.Keyinshop.Trim()))
                    {
                        continue;
                    }

                    newSysShopSortList.Add(sysShopSort);
                }
                if (newSysShopSortList != null && newSysShopSortList.Count > 0)
                {
                    // Ids are wrapped in leading and trailing commas, as in ",3,7,", while names
                    // are only comma-separated.
                    spItem.Shopsortids = ",";
                    spItem.Shopsortnames = string.Empty;
                    foreach (Sys_shopSort newSysShopSort in newSysShopSortList)
                    {
                        spItem.Shopsortids += newSysShopSort.Id + ",";
                        if (!string.IsNullOrEmpty(spItem.Shopsortnames))
                        {
                            spItem.Shopsortnames += ",";
                        }
                        spItem.Shopsortnames += newSysShopSort.Sortname;
                    }
                }
            }
        }

        /// <summary>
        /// Converts one page of Paipai items into Shop_item records appended to tempList.
        /// dicItemCode holds the item codes already taken in this run, across pages and states, so
        /// a code seen before is skipped and its first copy is kept.
        /// </summary>
        private void AddToItemListForPaipai(List<Open.Paipai.Response.Item> list
            , ref Dictionary<string, string> dicItemCode
            , Sys_shop sysShop, ref IList<Shop_item> tempList, IList<Sys_shopSort> sysShopSortList)
        {
            Sys_sysSort sysSort = null;

            foreach (Open.Paipai.Response.Item spItem in list)
            {
                if (dicItemCode.ContainsKey(spItem.ItemCode))
                {
                    continue;
                }
                Shop_item item = new Shop_item();
                item.Name = spItem.ItemName;
                item.Code = spItem.ItemLocalCode;
                item.Onlinekey = spItem.ItemCode;
                item.Shopid = sysShop.Id;
                item.Photo = spItem.PicLink;

                //商品状态标示
                GetStateForPaipai(spItem.ItemState, spItem.StateCode, ref item);

                //获取商品分类
                GetShopSortIdAndNamesForPaipai(spItem.CategoryId, sysShop.Id, ref item, sysShopSortList);

                item.Listtime = DataConvert.ToDateTime(spItem.LastToSaleTime);
                // On-sale items delist at the last listing time plus ValidDuration seconds; other
                // items use the time they were last moved to stock.
                if (1 == item.State)
                {
                    item.Delisttime = DataConvert.ToDateTime(spItem.LastToSaleTime).AddSeconds(spItem.ValidDuration);
                }
                else
                {
                    item.Delisttime = DataConvert.ToDateTime(spItem.LastToStoreTime);
                }
                item.Validdate = "14";
                // Paipai items are stored with system id 2, the same id passed to the system sort
                // lookup below.
                item.Sysid = 2;
                item.Del = 0;
                item.Modifydate = DateTime.Now;
                // The show link is a fixed item page prefix followed by the item code.
                item.Showurl = "http://auction1.paipai.com/" + spItem.ItemCode;
                //金额和类目
                item.Price = DataConvert.ToDecimal(spItem.ItemPrice / 100);
                item.Nums = DataConvert.ToInt(spItem.StockCount);
                item.Syssortkeys = spItem.ClassId.ToString();


                if (null == _dicSortKeyAndSysSort)
                {
                    _dicSortKeyAndSysSort = new Dictionary<string, Sys_sysSort>();
                }

                // Sort lookups go through the instance cache; a miss calls ToolServer.ProductData
                // and stores only non-null results.
                if (_dicSortKeyAndSysSort.ContainsKey(item.Syssortkeys))
                {
                    sysSort = _dicSortKeyAndSysSort[item.Syssortkeys];
                }
                else
                {
                    sysSort = ToolServer.ProductData.GetSortBySysIdAndKeys(2, item.Syssortkeys);
                    if (null != sysSort)
                    {
                        _dicSortKeyAndSysSort[item.Syssortkeys] = sysSort;
                    }
                }
                // Items with no matching system sort keep whatever Syssortid and Syssortname a new
                // Shop_item has.
                if (null != sysSort)
                {
                    item.Syssortid = sysSort.Id;
                    item.Syssortname = sysSort.Name;
                }

                tempList.Add(item);
                //防止重复做更新处理
                dicItemCode.Add(spItem.ItemCode, string.Empty);
            }
        }

        /// <summary>
        /// Performs one complete download attempt, and its order matters. Custom categories are
        /// refreshed first so the sort list read next matches the shop. Totals are fetched before
        /// paging so MaxValue is set. Saving happens only after every page is collected. Each
        /// _inExc check returns false so the retry wrapper stops. Returns true only when at least
        /// one item was collected and handed to the DAO.
        /// </summary>
        private bool DownloadPaipaiItemList(Sys_shop sysShop)
        {
            if (null == sysShop)
            {
                return false;
            }

            int shopId = sysShop.Id;

            //刷新自定义分类
            _progressViewEntity.ProgressInfo = "正在刷新自定义分类";
            FireProgressChangedThreadSafe(_progressViewEntity);
            ToolServer.ShopData.RefreshShopSort(shopId);
            if (!_inExc)
            {
                return false;
            }
            //获取当前系统中的自定义分类信息
            IList<Sys_shopSort> sysShopSortList = ToolServer.ShopData.GetShopSortsByShopId(shopId);

            IList<Shop_item> spItemList = new List<Shop_item>();

            long totalCount = 0;
            Dictionary<string, string> dicItemCode = new Dictionary<string, string>();

            _progressViewEntity.ProgressInfo = "正在获取商品总数量";
            FireProgressChangedThreadSafe(_progressViewEntity);
            //获取上架或下架商品最大页码
            Dictionary<ItemStateEnum, int> dicItemStateAndPageCount = GetPageCountForPaipai(sysShop, ref totalCount);
            if (!_inExc)
            {
                return false;
            }
            // MaxValue becomes the summed count from the planning pass, replacing the initial 1.
            _progressViewEntity.MaxValue = (int)totalCount;
            foreach (ItemStateEnum itemState in ItemStateEnumList)
            {
                if (!_inExc)
                {
                    return false;
                }

                // This page size must match the 30.0 divisor in GetPageCountForPaipai, or the
                // planned page counts and the pages fetched will disagree.
                int pageSize = 30;//目前接口允许最大页码数

                if (ItemStateEnum.None == itemState)
                {
                    continue;
                }

                if (!dicItemStateAndPageCount.ContainsKey(itemState))
                {
                    continue;
                }

                for (int i = 1; i <= dicItemStateAndPageCount[itemState]; i++)
                {
                    if (!_inExc)
                    {
                        return false;
                    }

                    Open.Paipai.Request.SellerSearchItemListDTO dtoSellerSearchItemList = new Open.Paipai.Request.SellerSearchItemListDTO();
                    dtoSellerSearchItemList.PageIndex = i;
                    dtoSellerSearchItemList.PageSize = pageSize;
                    dtoSellerSearchItemList.ItemState = GetItemStateForPaipai(itemState);
                    dtoSellerSearchItemList.SellerUin = DataConvert.ToLong(sysShop.Username);

                    Open.Paipai.Request.SellerSearchItemListRequest request = new Open.Paipai.Request.SellerSearchItemListRequest(dtoSellerSearchItemList);

                    Open.Paipai.Response.SellerSearchItemListResponse SearchItemListResponse = ToolServer.Paipai.Item.GetSellerSearchItemList(request, sysShop.Id);

                    // An empty or failed page is skipped without a retry and does not advance the
                    // progress.
                    if (null == SearchItemListResponse || null == SearchItemListResponse.ItemList || 0 == SearchItemListResponse.ItemList.Count)
                    {
                        //后续页码可能为0
                        continue;
                    }

                    AddToItemListForPaipai(SearchItemListResponse.ItemList, ref dicItemCode
                        , sysShop, ref spItemList, sysShopSortList);

                    SetTaskAndProgressInfo(sysShop, itemState, SearchItemListResponse.ItemList.Count);
                }
            }

            _progressViewEntity.ProgressInfo = "正在保存商品列表信息";
            FireProgressChangedThreadSafe(_progressViewEntity);
            // If nothing was collected, nothing is saved and the attempt counts as failed.
            if (spItemList.Count > 0)
            {
                //保存
                IList<Shop_item> dbSpItemList = _refreshItemListDao.GetSpItemListByShopIdContainsDel(sysShop.Id
                    , "Name", "Code", "Shopid", "Onlinekey", "Listtime", "Delisttime"
                    , "State", "Onsell", "Shopsortids", "Shopsortnames"
                    , "Photo", "Sysid", "Del", "Isrmd", "Nums", "Price"
                    , "Showurl", "Shipway", "Shipwayname", "Useshiptpl"
                    , "Shiptplid", "Shipslow", "Shipfast", "Shipems", "Id"
                    , "Validdate", "Syssortkeys");
                // The fresh list and the stored items read just before are both handed to the DAO,
                // together with the shop and system ids, to apply the update.
                _refreshItemListDao.UpdateSpItemList(spItemList, dbSpItemList, sysShop.Id, sysShop.Sysid);
                return true;
            }
            return false;
        }


        private void FireDownloadEnd(bool downloadSuc)
        {
            if (null != _onDownloadEnd)
            {
                _onDownloadEnd(downloadSuc);
            }
        }

        /// <summary>
        /// Raises DownloadEnd at most once per run. A false flag means the run was stopped or the
        /// event already fired, so the method returns. Otherwise it clears the flag first and then
        /// calls the handlers, through InvokeLabel when it is called from a thread other than the
        /// UI thread.
        /// </summary>
        private void FireDownloadEndThreadSafe(bool downloadSuc)
        {
            if (!_inExc)
            {
                return;
            }
            _inExc = false;

            // Invoke the event from the thread that owns this control's underlying window handle, if necessary
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel fireDel = new FireDownloadEndDel(FireDownloadEnd);
                // Control.Invoke is synchronous, so the worker waits until the UI handlers finish.
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fireDel, new object[] { downloadSuc });
            }
            else
            {
                FireDownloadEnd(downloadSuc);
            }
        }

        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (null != _onProgressChanged)
            {
                _onProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// Uses the same marshalling as the end event but has no run flag check, so it also works
        /// for the initial report made before the worker sets the flag.
        /// </summary>
        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // Invoke the event from the thread that owns this control's underlying window handle, if necessary
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fireDel = new FireProgressChangedDel(FireProgressChanged);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fireDel, new object[] { viewEntity });
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 设置后台线程处理情况提示信息
        /// </summary>
        private void SetTaskAndProgressInfo(Sys_shop sourceShop, ItemStateEnum itemState, int curCount)
        {
            string shopType = "拍拍";
            // sourceShop.Name must be non-null here; a blank name drops the quoted shop name from
            // the text.
            string shopName = string.IsNullOrEmpty(sourceShop.Name.Trim()) ? string.Empty : "\"" + sourceShop.Name + "\"";
            string txtItemState = string.Empty;
            // Any state other than on-sale is described as stock, which covers the only other
            // state that is paged.
            switch (itemState)
            {
                case ItemStateEnum.Onsale:
                    txtItemState = "在售";
                    break;
                default:
                    txtItemState = "库存";
                    break;
            }
            _progressViewEntity.CurValue += curCount;
            _progressViewEntity.TaskInfo = "正在从" + shopType + "店铺" + shopName + "中下载";
            _progressViewEntity.TaskInfo += txtItemState + "商品列表,请稍候";
            if (_progressViewEntity.MaxValue < _progressViewEntity.CurValue)
            {
                _progressViewEntity.ProgressInfo = "";
                FireProgressChangedThreadSafe(_progressViewEntity);
            }
            else
            {
                _progressViewEntity.ProgressInfo = "共" + CommonUtil.DataConvert.ToString(_progressViewEntity.MaxValue) + "条商品,";
                _progressViewEntity.ProgressInfo += "已下载" + CommonUtil.DataConvert.ToString(_progressViewEntity.CurValue) + "条,";
                _progressViewEntity.ProgressInfo += "剩余" + CommonUtil.DataConvert.ToString(_progressViewEntity.MaxValue - _progressViewEntity.CurValue) + "条待下载";
                FireProgressChangedThreadSafe(_progressViewEntity);
            }
        }
        #endregion Private Methods
    }
}
