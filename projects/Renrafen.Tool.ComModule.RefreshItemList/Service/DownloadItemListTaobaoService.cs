/*
 * Pulls a Taobao shop's on-sale and in-stock item lists into the local item table. StartDownload
 * resets the progress state and hands the shop to a background thread. That thread refreshes the
 * shop's custom categories, reads each state's total with a one-item request, pages through the
 * items 200 at a time, maps them to Shop_item and passes the batch to the DAO together with the
 * stored rows. The _inExc flag is shared by the caller's thread and the worker: StopDownload
 * clears it, and the worker checks it between steps to stop early. Progress and the final result
 * reach listeners through events raised on the thread that owns ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.ViewEntity;
using Renrafen.Tool.ComModule.Service;
using Renrafen.Tool.ComModule.RefreshItemList.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IDao;
using Renrafen.CommonUtil;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.Tool.ComModule.RefreshItemList.Service
{
    class DownloadItemListTaobaoService : CommonBaseService, IDownloadItemListService
    {
        #region 成员字段及私有属性
        /// <summary>
        /// Reads the shop's stored rows and receives the merged list at the end of a run; it is
        /// also handed to the base class through RegisterDao.
        /// </summary>
        private IRefreshItemListDao _refreshItemListDao = null;
        /// <summary>
        /// Run flag. The worker sets it when it starts, and StopDownload or the end notification
        /// clears it. Every step of DownloadTaobaoItemList returns false once it is false. Because
        /// FireDownloadEndThreadSafe only fires while it is true, a run stopped through
        /// StopDownload raises no DownloadEnd.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Cache from a Taobao category id (item.Cid as a string) to the system sort, kept for the
        /// life of this instance across runs, so each found id is looked up once.
        /// </summary>
        private Dictionary<string, Sys_sysSort> _dicSortKeyAndSysSort = new Dictionary<string, Sys_sysSort>();
        private ProgressChangedEventHandler _progressChanged;
        private DownloadEndEventHandler _downloadEnd;
        /// <summary>
        /// One progress object is reused and changed through a whole run, and the same instance is
        /// sent with every progress event.
        /// </summary>
        private Renrafen.Tool.ComModule.RefreshItemList.ViewEntity.ProgressBarViewEntity _progressBarViewEntity;
        private Dictionary<ItemStateEnum, int> _itemStateAndPageCountDic;
        private Renrafen.Tool.ComModule.RefreshItemList.ViewEntity.ProgressBarViewEntity ProgressBarViewEntity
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

        #region 构造函数
        public DownloadItemListTaobaoService(IRefreshItemListDao refreshItemListDao)
        {
            this._refreshItemListDao = refreshItemListDao;
            RegisterDao(_refreshItemListDao);
        }
        #endregion

        #region IDownloadItemListService 成员
        /// <summary>
        /// The add and remove accessors lock on the instance, so handlers subscribed from different
        /// threads are not lost while the delegate is being combined.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._progressChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._progressChanged -= value; }
        }

        public event DownloadEndEventHandler DownloadEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._downloadEnd += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._downloadEnd -= value; }
        }

        /// <summary>
        /// Returns at once. The first progress event is raised on the caller's thread before the
        /// worker starts. MaxValue starts at 1 rather than 0 until the real total is known.
        /// </summary>
        public void StartDownload(Sys_shop shop)
        {
            ItemStateAndPageCountDic = new Dictionary<ItemStateEnum, int>();
            ProgressBarViewEntity = new Renrafen.Tool.ComModule.RefreshItemList.ViewEntity.ProgressBarViewEntity();
            ProgressBarViewEntity.CurValue = 0;
            ProgressBarViewEntity.MaxValue = 1;
            ProgressBarViewEntity.ProgressInfo = "";
            ProgressBarViewEntity.TaskInfo = "正在初始化下载商品列表";
            FireProgressChangedThreadSafe(ProgressBarViewEntity);
            Thread thread = new Thread(new ParameterizedThreadStart(DownloadData));
            // A background thread does not keep the process alive if the UI closes during a
            // download.
            thread.IsBackground = true;
            thread.Start(shop);
        }

        /// <summary>
        /// Only clears the flag. An API call or save already running finishes before the worker
        /// reaches its next check and returns.
        /// </summary>
        public void StopDownload()
        {
            _inExc = false;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Builds a new list on every read. The order, on-sale first and then inventory, fixes the
        /// order of both counting and downloading.
        /// </summary>
        private IList<ItemStateEnum> ItemStateEnumList
        {
            get
            {
                IList<ItemStateEnum> list = new List<ItemStateEnum>();
                list.Add(ItemStateEnum.Onsale);
                list.Add(ItemStateEnum.Instock);
                return list;
            }
        }

        /// <summary>
        /// 获取淘宝商品总数量
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private Dictionary<ItemStateEnum, int> GetPageCountForTaobao(int shopId, ref long totalCount)
        {
            // Each request asks for one item only to read TotalResults. Each total is added to
            // totalCount, and the page count at 200 items per page is stored, e.g. 401 items →
            // ceil(401 / 200.0) = 3 pages. A state with a null response or no items gets no entry,
            // so the download loop skips it.
            Dictionary<ItemStateEnum, int> dicResult = new Dictionary<ItemStateEnum, int>();
            foreach (ItemStateEnum itemState in ItemStateEnumList)
            {
                // None is not in ItemStateEnumList, so this guard only matters if the list
                // changes.
                if (itemState == ItemStateEnum.None) continue;
                if (itemState == ItemStateEnum.Onsale)
                {
                    ItemsOnsaleGetRequest req = new ItemsOnsaleGetRequest();
                    req.Fields = "title";
                    req.PageNo = 1;
                    req.PageSize = 1;
                    ItemsOnsaleGetResponse rsp = ToolServer.Taobao.Item.GetOnsaleItemList(req, shopId);
                    if (rsp == null) continue;
                    totalCount += DataConvert.ToLong(rsp.TotalResults);
                    if (!dicResult.ContainsKey(itemState) && rsp.TotalResults > 0)
                        dicResult.Add(itemState, DataConvert.ToInt(Math.Ceiling((double)rsp.TotalResults / 200)));
                }
                else
                {
                    ItemsInventoryGetRequest req = new ItemsInventoryGetRequest();
                    req.Fields = "title";
                    req.PageNo = 1;
                    req.PageSize = 1;
                    ItemsInventoryGetResponse rsp = ToolServer.Taobao.Item.GetInventoryItemList(req, shopId);
                    if (rsp == null) continue;
                    totalCount += DataConvert.ToLong(rsp.TotalResults);
                    if (!dicResult.ContainsKey(itemState) && rsp.TotalResults > 0)
                        dicResult.Add(itemState, DataConvert.ToInt(Math.Ceiling((double)rsp.TotalResults / 200)));
                }
            }
            return dicResult;
        }

        /// <summary>
        /// 根据淘宝平台商品值创建商品状态
        /// </summary>
        /// <param name="item"></param>
        /// <param name="spItem"></param>
        private void GetStateForTaobao(Item item, ref Shop_item spItem)
        {
            // onsale maps to State 1 and Onsell "0". instock maps to State 9 when Num is 0, else
            // -1 when violated, else 0; the tests run in that order, so an out-of-stock violated
            // item gets 9. Any other status leaves State and Onsell at their defaults.
            switch (item.ApproveStatus)
            { 
                case "onsale":
                    spItem.State = 1;
                    spItem.Onsell = "0";
                    break;
                case "instock":
                    if (item.Num == 0)
                    {
                        spItem.State = 9;
                    }
                    else if (item.Violation)
                    {
                        spItem.State = -1;
                    }
                    else
                    {
                        spItem.State = 0;
                    }
                    // A timed listing gets Onsell "1" plus the scheduled date, hour and minute
                    // taken from ListTime. Otherwise Onsell is "2".
                    if (item.IsTiming)
                    {
                        spItem.Onsell = "1";
                        DateTime dt = DataConvert.ToDateTime(item.ListTime);
                        spItem.Onselldate = dt.Date;
                        spItem.Onsellhour = DataConvert.ToString(dt.Hour);
                        spItem.Onsellmin = DataConvert.ToString(dt.Minute);
                    }
                    else
                    {
                        spItem.Onsell = "2";
                    }
                    break;
            }
        }

        /// <summary>
        /// 淘宝获取商品自定义分类名称和自定义分类ID
        /// </summary>
        /// <param name="sellerCids"></param>
        /// <param name="shopId"></param>
        /// <param name="spItem"></param>
        private void GetShopSortIdAndNamesForTaobao(string sellerCids, int shopId, ref Shop_item spItem, IList<Sys_shopSort> sysShopSortList)
        {
            // No seller categories clears both fields to empty strings rather than leaving them
            // null.
            if (string.IsNullOrEmpty(sellerCids))
            {
                spItem.Shopsortnames = string.Empty;
                spItem.Shopsortids = string.Empty;
                return;
            }
            // Without a category list the fields stay as they are. For the new Shop_item built by
            // AddToItemListForTaobao, that means unset.
            if (sysShopSortList == null)
            {
                return;
            }
            // Splits the ids on commas and drops empty parts, e.g. ",123,456," → "123", "456". The
            // dictionary is used as a set, so repeated ids collapse.
            string[] cidArray = sellerCids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            Dictionary<string, int> dicCid = new Dictionary<string, int>();
            foreach (string cid in cidArray)
            {
                dicCid[cid] = 0;
            }
            IList<Sys_shopSort> keepList = new List<Sys_shopSort>();
            foreach (Sys_shopSort sysShopSort in sysShopSortList)
            {
                // Keeps only sorts not marked deleted whose trimmed Keyinshop is one of the item's
                // ids. The result follows the order of sysShopSortList, not the order of
                // sellerCids.
                if (sysShopSort.Isdelete != 0 || !dicCid.ContainsKey(sysShopSort.Keyinshop.Trim())) continue;
                keepList.Add(sysShopSort);
            }
            if (keepList != null && keepList.Count > 0)
            {
                // Ids are wrapped in commas on both sides, e.g. sorts 5 and 8 → ",5,8,". Names are
                // joined with plain commas, e.g. "A,B".
                spItem.Shopsortids = ",";
                spItem.Shopsortnames = string.Empty;
                foreach (Sys_shopSort sysShopSort in keepList)
                {
                    spItem.Shopsortids += sysShopSort.Id + ",";
                    if (!string.IsNullOrEmpty(spItem.Shopsortnames))
                    {
                        spItem.Shopsortnames += ",";
                    }
                    // Caps the names at 500 characters. The break ends the loop, so no later sort
                    // adds an id or a name.
                    if ((spItem.Shopsortnames + sysShopSort.Sortname).Length > 500) break;
                    spItem.Shopsortnames += sysShopSort.Sortname;
                }
            }
        }

        /// <summary>
        /// dicItemCode holds the NumIid of every item taken in this run across both states and all
        /// pages. An item returned twice is therefore added only once, and the first copy wins.
        /// </summary>
        private void AddToItemListForTaobao(List<Item> list, ref Dictionary<string, string> dicItemCode, int shopId, ref IList<Shop_item> tempList, IList<Sys_shopSort> sysShopSortList)
        {
            Sys_sysSort sysSort = null;
            foreach (Item item in list)
            {
                if (dicItemCode.ContainsKey(item.NumIid.ToString())) continue;
                Shop_item spItem = new Shop_item();
                spItem.Name = item.Title;
                spItem.Code = item.OuterId;
                spItem.Shopid = shopId;
                spItem.Onlinekey = item.NumIid.ToString();
                spItem.Listtime = DataConvert.ToDateTime(item.ListTime);
                spItem.Delisttime = DataConvert.ToDateTime(item.DelistTime);
                GetStateForTaobao(item, ref spItem);
                GetShopSortIdAndNamesForTaobao(item.SellerCids, shopId, ref spItem, sysShopSortList);
                spItem.Photo = item.PicUrl;
                // System id 1 is also the id passed to GetSortBySysIdAndKeys below.
                spItem.Sysid = 1;
                spItem.Del = 0;
                spItem.Isrmd = item.HasDiscount ? "1" : "0";
                spItem.Modifydate = DateTime.Now;
                spItem.Nums = DataConvert.ToInt(item.Num);
                spItem.Price = DataConvert.ToDecimal(item.Price);
                spItem.Validdate = DataConvert.ToString(item.ValidThru);
                spItem.Syssortkeys = item.Cid.ToString();
                spItem.Showurl = "http://item.taobao.com/item.htm?id=" + item.NumIid;
                if (_dicSortKeyAndSysSort == null)
                {
                    _dicSortKeyAndSysSort = new Dictionary<string, Sys_sysSort>();
                }
                // Only found sorts are cached, so a Cid without a matching sort is queried again
                // for every item that carries it. sysSort is reassigned on both branches, so no
                // value carries over from the previous item.
                if (_dicSortKeyAndSysSort.ContainsKey(spItem.Syssortkeys))
                {
                    sysSort = _dicSortKeyAndSysSort[spItem.Syssortkeys];
                }
                else
                {
                    sysSort = ToolServer.ProductData.GetSortBySysIdAndKeys(1, spItem.Syssortkeys);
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
                tempList.Add(spItem);
                // Recorded only after the item is in tempList, so the skip at the top of the loop
                // applies from the next item on.
                dicItemCode.Add(item.NumIid.ToString(), string.Empty);
            }
        }
        #endregion

        #region 处理下载
        /// <summary>
        /// Thread entry. It starts with retry counter 0, logs any escaping exception and always
        /// sends the end notification in finally.
        /// </summary>
        private void DownloadData(object shopObj)
        {
            bool suc = false;
            try
            {
                _inExc = true;
                int num = 0;
                Sys_shop shop = shopObj as Sys_shop;
                suc = DownloadData(shop, ref num);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                FireDownloadEndThreadSafe(suc);
                // When this thread is not the one owning InvokeLabel, it aborts itself right after
                // the end notification.
                if (ToolServer.InvokeLabel.InvokeRequired) Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Allows up to three attempts in all, and retries only while the run flag is still set.
        /// Trace: a failure at num 0 sets num to 1 and retries, a failure at 1 sets num to 2 and
        /// retries, and a failure at 2 returns false. The counter is passed by ref, so the
        /// recursive calls share it.
        /// </summary>
        private bool DownloadData(Sys_shop shop, ref int num)
        {
            try
            {
                // This also covers a thread argument that was not a Sys_shop, since the as-cast
                // yields null.
                if (shop == null) return false;
                bool suc = DownloadTaobaoItemList(shop);
                if (suc == false && _inExc && num < 2)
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
        /// Each progress event goes through Invoke, so the worker waits for the UI handler at every
        /// step. Returns true only when at least one item was downloaded and saved.
        /// </summary>
        private bool DownloadTaobaoItemList(Sys_shop sysShop)
        {
            if (sysShop == null) return false;
            int shopId = sysShop.Id;
            ProgressBarViewEntity.ProgressInfo = "正在刷新自定义分类";
            FireProgressChangedThreadSafe(ProgressBarViewEntity);
            // Categories are refreshed before they are read, so the seller_cids mapping uses
            // current shop categories.
            ToolServer.ShopData.RefreshShopSort(shopId);
            if (!_inExc)
            {
                return false;
            }
            //淘宝自定义分类
            IList<Sys_shopSort> sysShopSortList = ToolServer.ShopData.GetShopSortsByShopId(shopId);
            IList<Shop_item> tempList = new List<Shop_item>();
            long totalCount = 0;
            Dictionary<string, string> dicItemCode = new Dictionary<string, string>();
            ProgressBarViewEntity.ProgressInfo = "正在获取商品总数量";
            FireProgressChangedThreadSafe(ProgressBarViewEntity);
            Dictionary<ItemStateEnum, int> dic = GetPageCountForTaobao(shopId, ref totalCount);
            if (!_inExc)
            {
                return false;
            }
            // The bar's maximum is the sum of both states' totals, narrowed to int.
            ProgressBarViewEntity.MaxValue = (int)totalCount;
            foreach (ItemStateEnum itemState in ItemStateEnumList)
            {
                if (!_inExc)
                {
                    return false;
                }
                // Must match the divisor of 200 in GetPageCountForTaobao, or the page counts no
                // longer cover all items.
                int size = 200;
                if (itemState == ItemStateEnum.None) continue;
                if (!dic.ContainsKey(itemState)) continue;
                if (itemState == ItemStateEnum.Onsale)
                {
                    for (int i = 1; i <= dic[itemState]; i++)
                    {
                        if (!_inExc)
                        {
                            return false;
                        }
                        ItemsOnsaleGetRequest req = new ItemsOnsaleGetRequest();
                        // The on-sale request also asks for sold_quantity, which the inventory
                        // request below does not.
                        req.Fields = "num_iid,title,delist_time,list_time,outer_id,seller_cids,approve_status,violation,is_timing,num,pic_url,has_showcase,price,cid,sold_quantity";
                        req.PageNo = i;
                        req.PageSize = size;
                        ItemsOnsaleGetResponse rsp = ToolServer.Taobao.Item.GetOnsaleItemList(req, shopId);
                        // An empty or failed page is skipped without advancing the progress, and
                        // the download goes on with the next page.
                        if (rsp == null || rsp.Items == null || rsp.Items.Count == 0) continue;
                        AddToItemListForTaobao(rsp.Items, ref dicItemCode, shopId, ref tempList, sysShopSortList);
                        SetTaskAndProgressInfo(sysShop, itemState, rsp.Items.Count);
                    }
                }
                else
                {
                    for (int i = 1; i <= dic[itemState]; i++)
                    {
                        if (!_inExc)
                        {
                            return false;
                        }
                        ItemsInventoryGetRequest req = new ItemsInventoryGetRequest();
                        req.Fields = "num_iid,title,delist_time,list_time,outer_id,seller_cids,approve_status,violation,is_timing,num,pic_url,has_showcase,price,cid";
                        req.PageNo = i;
                        req.PageSize = size;
                        ItemsInventoryGetResponse rsp = ToolServer.Taobao.Item.GetInventoryItemList(req, shopId);
                        if (rsp == null || rsp.Items == null || rsp.Items.Count == 0) continue;
                        AddToItemListForTaobao(rsp.Items, ref dicItemCode, shopId, ref tempList, sysShopSortList);
                        SetTaskAndProgressInfo(sysShop, itemState, rsp.Items.Count);
                    }
                }
            }
            if (!_inExc)
            {
                return false;
            }
            ProgressBarViewEntity.ProgressInfo = "正在保存商品列表信息";
            FireProgressChangedThreadSafe(ProgressBarViewEntity);
            // A run that yields no items returns false. DownloadData then retries while the flag
            // is still set, so a shop with no items makes three attempts in all.
            if (tempList.Count > 0)
            {
                // Loads the shop's stored rows, including those marked deleted, with only the
                // listed columns, and passes them to UpdateSpItemList together with the new list.
                IList<Shop_item> originlist = _refreshItemListDao.GetSpItemListByShopIdContainsDel(sysShop.Id, "Name", "Code", "Shopid", "Onlinekey", "Listtime", "Delisttime", "State", "Onsell", "Shopsortids", "Shopsortnames", "Photo", "Sysid", "Del", "Isrmd", "Nums", "Price", "Showurl", "Shipway", "Shipwayname", "Useshiptpl", "Shiptplid", "Shipslow", "Shipfast", "Shipems", "Id", "Validdate", "Syssortkeys");
                _refreshItemListDao.UpdateSpItemList(tempList, originlist, sysShop.Id, sysShop.Sysid);
                return true;
            }
            return false;
        }
        #endregion

        #region 用于通知窗体下载结束
        private void FireDownloadEnd(bool suc)
        {
            if (_downloadEnd != null)
            {
                _downloadEnd(suc);
            }
        }

        /// <summary>
        /// Clears the flag before notifying, so a second call in the same run does nothing. Invoke
        /// runs the handler synchronously on InvokeLabel's thread.
        /// </summary>
        private void FireDownloadEndThreadSafe(bool suc)
        {
            if (_inExc == false) return;
            _inExc = false;
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new FireDownloadEndDel(FireDownloadEnd), suc);
            }
            else
            {
                FireDownloadEnd(suc);
            }
        }
        #endregion

        #region 用于通知窗体下载的时候进度条的变化
        private void FireProgressChanged(Renrafen.Tool.ComModule.RefreshItemList.ViewEntity.ProgressBarViewEntity viewEntity)
        {
            if (_progressChanged != null)
            {
                _progressChanged(viewEntity);
            }
        }

        /// <summary>
        /// Invoke blocks the worker until the handler returns, so the shared progress object is not
        /// changed while a handler is reading it.
        /// </summary>
        private void FireProgressChangedThreadSafe(Renrafen.Tool.ComModule.RefreshItemList.ViewEntity.ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new FireProgressChangedDel(FireProgressChanged), viewEntity);
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }
        #endregion

        #region 处理进度条的值及进度条下显示的相关信息
        /// <summary>
        /// Adds one page's item count to CurValue and rebuilds both texts. Example: with MaxValue
        /// 350, pages of 200 and 150 give "共350条商品,已下载350条,剩余0条待下载".
        /// </summary>
        private void SetTaskAndProgressInfo(Sys_shop sourceShop, ItemStateEnum itemState, int curCount)
        {
            string shopType = "淘宝";
            // A blank name adds nothing. Any other name is shown in double quotes.
            string shopName = string.IsNullOrEmpty(sourceShop.Name.Trim()) ? string.Empty : "\"" + sourceShop.Name + "\"";
            string state = string.Empty;
            switch (itemState)
            { 
                case ItemStateEnum.Onsale:
                    state = "在售";
                    break;
                // Every state other than Onsale is labelled as inventory.
                default:
                    state = "库存";
                    break;
            }
            ProgressBarViewEntity.CurValue += curCount;
            ProgressBarViewEntity.TaskInfo = "正在从" + shopType + "店铺" + shopName + "中下载";
            ProgressBarViewEntity.TaskInfo += state + "商品列表,请稍候";
            // When more items arrive than were counted, ProgressInfo is blanked so that no
            // negative remainder is shown.
            if (ProgressBarViewEntity.MaxValue < ProgressBarViewEntity.CurValue)
            {
                ProgressBarViewEntity.ProgressInfo = "";
                FireProgressChangedThreadSafe(ProgressBarViewEntity);
            }
            else
            {
                ProgressBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(ProgressBarViewEntity.MaxValue) + "条商品,";
                ProgressBarViewEntity.ProgressInfo += "已下载" + DataConvert.ToString(ProgressBarViewEntity.CurValue) + "条,";
                ProgressBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(ProgressBarViewEntity.MaxValue - ProgressBarViewEntity.CurValue) + "条待下载";
                FireProgressChangedThreadSafe(ProgressBarViewEntity);
            }            
        }
        #endregion
    }
}
