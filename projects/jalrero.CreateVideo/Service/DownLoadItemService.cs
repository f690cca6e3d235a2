/*
 * Downloads item details for a batch of pending items from the seller item API, turns each
 * response into local entities and saves them through the two data-access objects. StartDownload
 * runs DownloadItem on a new thread. DownloadItem counts items already in state 1 (done) or state
 * 2 (failed), queues the rest in _onlineKeyList and spreads them round-robin over at most five
 * background threads, each of which calls DownloadSingleItem once per item. Each item result
 * updates its pending record, raises the DownloadEndViewEntity counters, removes the key from
 * _onlineKeyList and raises a progress event marshalled through ToolServer.InvokeLabel. _inExc is
 * the shared run flag checked by every stage, and DownloadItem waits for the key list to empty or
 * the flag to clear, then raises DownloadEnd once per run through _endPending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Data;

using Renrafen.CommonUtil;
using jalrero.CreateVideo.IDao;
using Renrafen.ToolBox.DbEntity;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Commom;
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.CreateVideo.Service
{
    /// <summary>
    /// Per-run state lives in instance fields, so one instance handles one batch at a time:
    /// DownloadItem resets _inExc, _endPending, _onlineKeyList and DownloadEndViewEntity when it
    /// starts, and the worker threads of a run all read and write these same fields.
    /// </summary>
    public class DownLoadItemService : IDownLoadItemService, Renrafen.ToolBox.Common.IServiceBase
    {
        // 选择商品详情数据访问
        private ISelectDescItemDao _selectDescItemDao;
        // 下载商品详情数据访问
        private IDownLoadItemDetailDao _downLoadItemDetailDao;
        // 标识线程内异常
        private bool _inExc = false;
        /// <summary>
        /// Set to 1 when a run starts. FireDownloadEndThreadSafe swaps it to 0 atomically, so only
        /// the first caller in a run raises DownloadEnd.
        /// </summary>
        private int _endPending;
        // 存储网络商品编号
        private IList<string> _onlineKeyList = null;
        // 是否抢促销价
        private bool _isSnatchpromoPrice = false;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="selectDescItemDao">选择商品详情数据访问</param>
        /// <param name="downLoadItemDetailDao">下载商品详情数据访问类</param>
        public DownLoadItemService(ISelectDescItemDao selectDescItemDao, IDownLoadItemDetailDao downLoadItemDetailDao)
        {
            _selectDescItemDao = selectDescItemDao;
            _downLoadItemDetailDao = downLoadItemDetailDao;
        }

        /// <summary>
        /// Empty means the value has not been read yet; the ToolCode getter fills it from
        /// CommonData.ToolCode on first use.
        /// </summary>
        private string _toolCode = string.Empty;
        /// <summary>
        /// ToolCode
        /// </summary>
        public string ToolCode
        {
            get
            {
                // If CommonData.ToolCode is itself empty, the lookup runs again on every read,
                // because the cache stays empty.
                if (_toolCode == string.Empty)
                {
                    _toolCode = CommonData.ToolCode;
                }
                return _toolCode;
            }
        }

        /// <summary>
        /// 特殊处理：获取所有的待下载商品
        /// </summary>
        /// <param name="taskid">任务id</param>
        /// <param name="shopId">网店id</param>
        /// <returns>返回待下载商品列表</returns>
        public IList<Sp_waitDownloadItem> GetAllWaitDownloadItem(int taskId, int shopId)
        {
            // Passes a fixed -1 as the DAO's third argument. The list it returns can go straight
            // to StartDownload, which counts entries in state 1 or 2 instead of fetching them
            // again.
            return _selectDescItemDao.GetAllWaitDownloadItem(taskId, shopId, -1);
        }

        #region Common
        /// <summary>
        /// 进度变化时响应的处理者
        /// </summary>
        private event ProgressChangedEventHandler mediaProgressChanged;
        /// <summary>
        /// 下载结束时响应的处理者
        /// </summary>
        private event DownloadEndEventHandler downloadEnd;
        /// <summary>
        /// 下载结束时的实体
        /// </summary>
        public DownloadEndViewEntity DownloadEndViewEntity { get; set; }
        /// <summary>
        /// 当下载进度变化时触发
        /// </summary>
        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged
        {
            // Adding and removing handlers locks on the instance, so subscriptions made from
            // different threads are not lost while the delegate is being combined.
            add { lock (this) { mediaProgressChanged += value; } }
            remove { lock (this) { mediaProgressChanged -= value; } }
        }
        /// <summary>
        /// 当下载结束时触发
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd
        {
            // Uses the same instance lock as the progress event, so the two subscription lists are
            // changed under one lock.
            add { lock (this) { downloadEnd += value; } }
            remove { lock (this) { downloadEnd -= value; } }
        }

        /// <summary>
        /// 触发下载结束事件
        /// </summary>
        private void FireDownloadEnd()
        {
            // With no subscribers nothing happens. Otherwise every handler runs in turn with no
            // arguments; the results are read from DownloadEndViewEntity.
            if (downloadEnd != null)
            {
                downloadEnd();
            }
        }

        /// <summary>
        /// 线程安全触发下载结束事件
        /// </summary>
        private void FireDownloadEndThreadSafe()
        {
            // Fires the end event only once per run, also after a stop or an exception: the first
            // caller clears _endPending and later callers return here.
            if (Interlocked.Exchange(ref _endPending, 0) == 0)
            {
                // Later end calls in the same run stop here. For example, the call made when there
                // is nothing to fetch and the call in DownloadItem's finally would otherwise both
                // raise the event.
                return;
            }
            // Clearing the run flag makes any worker that is still looping stop before its next
            // item, and makes UpdateSpWaitDownloadItem skip late state writes.
            _inExc = false;
            // Off the thread that owns ToolServer.InvokeLabel, the event is marshalled through the
            // label's Invoke, so handlers run on that thread; on the owning thread it is raised
            // directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel paraFireDownloadEndDel = new FireDownloadEndDel(FireDownloadEnd);
                ToolServer.InvokeLabel.Invoke(paraFireDownloadEndDel);
            }
            else
            {
                FireDownloadEnd();
            }

        }
        /// <summary>
        /// 触发进度条变化事件
        /// </summary>
        private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Raised once at the start of a run and once after every item, whether that item
            // succeeded or failed.
            if (mediaProgressChanged != null)
            {
                mediaProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 线程安全触发进度条变化事件
        /// </summary>
        private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {

            // Same marshalling rule as the end event: progress handlers always run on the thread
            // that owns ToolServer.InvokeLabel.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel paraFireProgressChangedDel = new FireProgressChangedDel(FireDownloadItemInfoProgressChanged);
                // The view entity goes in a one-element argument array, matching the single
                // parameter of FireDownloadItemInfoProgressChanged.
                ToolServer.InvokeLabel.Invoke(paraFireProgressChangedDel, new object[] { viewEntity });
            }
            else
            {
                FireDownloadItemInfoProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 是否抢促销
        /// </summary>
        private bool IsSnatchPromoPrice
        {
            // A read-only view of _isSnatchpromoPrice. GetSpSellPropertyList reads the field
            // itself rather than this property.
            get
            {
                return _isSnatchpromoPrice;
            }
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="listWaitDownloadItem">商品的网id集合</param>
        public void StartDownload(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            // A null or empty list starts no thread and raises no events, so DownloadEnd is not
            // fired for it.
            if (listWaitDownloadItem == null || listWaitDownloadItem.Count <= 0)
            {
                return;
            }
            // The list is passed as the thread's object argument. This coordinating thread is left
            // as a foreground thread, while the per-item threads created later are set to
            // background.
            Thread td = new Thread(new ParameterizedThreadStart(DownloadItem));
            td.Start(listWaitDownloadItem);
        }

        /// <summary>
        /// 下载商品
        /// </summary>
        /// <param name="items"></param>
        public void DownloadItem(object items)
        {
            try
            {
                // The argument arrives as object because of ParameterizedThreadStart; an argument
                // of any other type becomes null here and is handled like an empty list.
                IList<Sp_waitDownloadItem> lstCurrentDownloadItem = items as IList<Sp_waitDownloadItem>;
                // The run flag and the pending end notification are armed before any check that
                // returns, so every path out of this method, early returns included, reaches the
                // single DownloadEnd in finally.
                _inExc = true;
                _endPending = 1;
                _onlineKeyList = new List<string>();
                int _failCount = 0;
                int _successCount = 0;
                // A new end entity is created before the empty check, so subscribers see zeroed
                // counters for a run that had nothing to do.
                DownloadEndViewEntity = new DownloadEndViewEntity();
                // Returning here still runs finally: the key list is empty, so the wait loop is
                // skipped and DownloadEnd fires with zero counts.
                if (lstCurrentDownloadItem == null || lstCurrentDownloadItem.Count <= 0)
                {
                    return;
                }
                //获取所选网店
                Sys_shop curShop = ToolServer.ShopData.GetShopById(lstCurrentDownloadItem[0].Shopid);
                // Without a shop the run ends through finally with DownloadEnd fired and all
                // counters at zero.
                if (curShop == null)
                {
                    Log.WriteLog("获取网店失败");
                    return;
                }
                // Example: states [1, 2, 0, 1] give 2 successes, 1 failure and one key queued. Any
                // state other than 1 or 2 counts as still to download.
                foreach (Sp_waitDownloadItem downloadItem in lstCurrentDownloadItem)
                {
                    if (downloadItem.Downloadstate == 1)   //已下载不处理
                    {
                        _successCount++;
                    }
                    else if (downloadItem.Downloadstate == 2)   //下载失败
                    {
                        _failCount++;
                    }
                    else
                    {
                        _onlineKeyList.Add(downloadItem.Onlinekey);
                    }
                }
                // When nothing is left to fetch, the end event fires here. The call in finally
                // then finds _endPending already at 0 and does nothing.
                if (_onlineKeyList.Count == 0)
                {
                    FireDownloadEndThreadSafe();
                    return;
                }
                ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
                // Progress starts from the items already settled: 10 items with 3 done and 1
                // failed give MaxValue 10 and CurValue 4.
                viewEntity.MaxValue = lstCurrentDownloadItem.Count;
                viewEntity.CurValue = _successCount + _failCount;
                // TotalCount includes items settled before this run. DownloadSingleItem later
                // computes progress as TotalCount minus the keys still listed, so those items
                // count as finished from the start.
                DownloadEndViewEntity.TotalCount = lstCurrentDownloadItem.Count;
                DownloadEndViewEntity.SuccessCount = _successCount;
                DownloadEndViewEntity.FailCount = _failCount;
                // The text is built after the counters are copied into DownloadEndViewEntity,
                // because SetTaskAndProgressInfo reads the success and fail counts from there.
                SetTaskAndProgressInfo(ref viewEntity);
                FireDownloadItemInfoProgressChangedThreadSafe(viewEntity);

                Top.Api.Request.ItemSellerGetRequest ItemGetrequest = null;
                Top.Api.Response.ItemSellerGetResponse ItemGetResponse = new Top.Api.Response.ItemSellerGetResponse();

                //待抓取字段
                //#0. 商品ID          num_iid
                //#1. 类目ID          cid
                //#2. 商品状态        approve_status 
                //#3. 宝贝标题        title
                //#4. 宝贝类型        type
                //#5. 新旧程度        stuff_status
                //#6. 所在城市        location.state + location.city
                //#7. 价格            price
                //#8. 加价幅度        increment
                //#9. 商品数量        num
                //10. 有效期          valid_thru
                //#10.运费承担方      freight_payer
                //#11.邮费模板ID      postage_id
                //#12.平邮费用        post_fee
                //13.   物流费用      express_fee
                //14.   EMS费用       ems_fee
                //#18.发布地点        location.state + location.city 
                //#21.规范商家编码    代替outer_id
                //#14.宝贝状态        approve_status推算得出状态
                //#14.非法商品        violation 
                //#14.定时上架        is_timing
                //#14.最后上架时间    list_time 
                //17.橱窗推荐         has_showcase
                //#15.生日限时打折    has_discount
                //#25.是否开具发票    has_invoice
                //26.是否有售后服务   has_warranty
                //30.获取最后更新时间 delist_time
                //31.本地同步时间     list_time
                //#23.商品的链接      detail_url 
                //#27.宝贝属性        seller_cids->替换成宝贝分类
                //#29.商品属性id串    input_pids
                //30.销售属性组合     sku
                //#43.销售属性        props和属性值别名		pid    vid   name	name_alias	sort_order
                //#44.商品属性        inputpids和inputstr；input_str     
                //#47.商品描述(PC端)	desc
                //#49.图片列表	      item_img表中的url字段
                //60.无线端宝贝描述   wireless_desc
                //#59.食品安全        food_security
                //#62.门店库存        sub_stock
                //*******************商品详情需要下载的图片******************
                //商品详情界面中的属性图片信息
                //prop_img.properties
                //prop_img.url
                //pic.pic_url


                #region 抓取字段声明
                //#59.食品安全
                string strFields = "cid,title,stuff_status,location.state,location.city,type,price,increment,num,valid_thru,freight_payer,postage_id,post_fee,express_fee,ems_fee,approve_status,violation,is_timing,list_time,has_showcase,sell_promise,has_invoice,has_warranty,outer_id,num_iid,delist_time,detail_url,seller_cids,input_pids,props,sku,input_str,property_alias,prop_img.url,prop_img.properties,property_alias,prop_img,has_discount,props_name,desc,item_img,pic_url,wireless_desc,sell_point";

                // Food-security, store-stock, weight, size and after-sale fields are appended to
                // the requested fields. GetSpFoodSecurity and GetPrdBaseInfo read these from the
                // response.
                strFields += ",food_security";  //添加食品安全

                strFields += ",sub_stock,item_weight,item_size,after_sale_id";

                string strNumIid = string.Empty;//存储网络商品编号

                DownloadSingleItemTaobaoInfo singleItemInfo = null;
                //每次向时代的线程发送商品信息的集合
                IList<DownloadSingleItemTaobaoInfo> lstPassDownLoadItemInfo = new List<DownloadSingleItemTaobaoInfo>();
                // Up to five work lists, one per worker thread started below.
                IList<DownloadSingleItemTaobaoInfo> lstPassDownLoadItemInfo2 = new List<DownloadSingleItemTaobaoInfo>();
                IList<DownloadSingleItemTaobaoInfo> lstPassDownLoadItemInfo3 = new List<DownloadSingleItemTaobaoInfo>();
                IList<DownloadSingleItemTaobaoInfo> lstPassDownLoadItemInfo4 = new List<DownloadSingleItemTaobaoInfo>();
                IList<DownloadSingleItemTaobaoInfo> lstPassDownLoadItemInfo5 = new List<DownloadSingleItemTaobaoInfo>();
                #endregion 抓取字段声明

                //循环生产要下载的商品信息集合
                for (int i = 0; i < _onlineKeyList.Count; i++)
                {
                    // A stop during queuing leaves the remaining keys out of every list while they
                    // stay in _onlineKeyList. The finally loop still exits, because it also checks
                    // _inExc.
                    if (_inExc == false)
                    {
                        break;
                    }
                    strNumIid = _onlineKeyList[i];
                    ItemGetrequest = new Top.Api.Request.ItemSellerGetRequest();
                    ItemGetrequest.Fields = strFields;    //抓取的字段
                    // The online key is converted to the numeric item id the request needs;
                    // DataConvert decides what a non-numeric key becomes.
                    ItemGetrequest.NumIid = DataConvert.ToLong(strNumIid);   //商品编号
                    singleItemInfo = new DownloadSingleItemTaobaoInfo();
                    singleItemInfo.OnlineKey = strNumIid;
                    singleItemInfo.ItemGetRequest = ItemGetrequest;
                    singleItemInfo.shop = curShop;
                    // Items are dealt round-robin by index. With 12 keys, indexes 0, 5 and 10 go
                    // to the first list, 1, 6 and 11 to the second, 2 and 7 to the third, 3 and 8
                    // to the fourth, and 4 and 9 to the fifth.
                    if (i % 5 == 0)
                    {
                        lstPassDownLoadItemInfo.Add(singleItemInfo);
                        continue;
                    }
                    if (i % 5 == 1)
                    {
                        lstPassDownLoadItemInfo2.Add(singleItemInfo);
                        continue;
                    }
                    if (i % 5 == 2)
                    {
                        lstPassDownLoadItemInfo3.Add(singleItemInfo);
                        continue;
                    }
                    if (i % 5 == 3)
                    {
                        lstPassDownLoadItemInfo4.Add(singleItemInfo);
                        continue;
                    }
                    lstPassDownLoadItemInfo5.Add(singleItemInfo); ;
                }
                // Only non-empty lists get a thread, so fewer than five keys start fewer threads.
                // Background threads do not keep the process alive.
                if (lstPassDownLoadItemInfo.Count > 0)
                {
                    Thread td1 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                    td1.IsBackground = true;
                    td1.Start(lstPassDownLoadItemInfo);
                }
                if (lstPassDownLoadItemInfo2.Count > 0)
                {
                    Thread td2 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                    td2.IsBackground = true;
                    td2.Start(lstPassDownLoadItemInfo2);
                }
                if (lstPassDownLoadItemInfo3.Count > 0)
                {
                    Thread td3 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                    td3.IsBackground = true;
                    td3.Start(lstPassDownLoadItemInfo3);
                }
                if (lstPassDownLoadItemInfo4.Count > 0)
                {
                    Thread td4 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                    td4.IsBackground = true;
                    td4.Start(lstPassDownLoadItemInfo4);
                }
                if (lstPassDownLoadItemInfo5.Count > 0)
                {
                    Thread td5 = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
                    td5.IsBackground = true;
                    td5.Start(lstPassDownLoadItemInfo5);
                }
            }
            catch (Exception ex)
            {
                // An exception clears the run flag, so started workers stop before their next item
                // and the wait loop in finally exits at once.
                _inExc = false;
                Log.WriteLog(ex);
            }
            finally
            {
                // Polls once a second until every worker has removed its keys from _onlineKeyList,
                // or the run is stopped. Only after that is DownloadEnd raised, so counters are
                // final for a run that is not stopped.
                while (_onlineKeyList != null && _onlineKeyList.Count > 0)
                {
                    if (_inExc == false)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                FireDownloadEndThreadSafe();
                // When running off the InvokeLabel owner's thread, this thread ends itself with
                // Thread.Abort after the end event has been raised.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 用其他线程开始下载
        /// </summary>
        /// <param name="objListInfo">要下载的商品集合</param>
        private void BeginDownloadUseOtherThread(object objListInfo)
        {
            try
            {
                // The list comes as object through ParameterizedThreadStart; a null or empty list
                // ends the thread at once.
                IList<DownloadSingleItemTaobaoInfo> lstItemInfo = objListInfo as IList<DownloadSingleItemTaobaoInfo>;
                if (lstItemInfo == null || lstItemInfo.Count <= 0)
                {
                    return;
                }
                // Items of one list are fetched one after another; work runs in parallel only
                // across the separate lists.
                foreach (DownloadSingleItemTaobaoInfo itemInfo in lstItemInfo)
                {
                    // Checked before each item, so a stop lets the current item finish and skips
                    // the rest of this list.
                    if (_inExc == false)
                    {
                        return;
                    }
                    DownloadSingleItem(itemInfo);
                }
            }
            catch (Exception ex)
            {
                // Errors escaping DownloadSingleItem are logged here and end this worker's list.
                Log.WriteLog("下载淘宝商品时出现异常", ex);
            }
            finally
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 下载单件商品的方法
        /// </summary>
        /// <param name="downloadSingleItemInfo">要下载的商品信息</param>
        private void DownloadSingleItem(DownloadSingleItemTaobaoInfo downloadSingleItemInfo)
        {
            // A stopped run or a null entry returns before the try. Its key is then not removed
            // from _onlineKeyList, and no progress event is raised for it.
            if (_inExc == false || downloadSingleItemInfo == null)
            {
                return;
            }
            string strNumIid = string.Empty;
            try
            {
                strNumIid = downloadSingleItemInfo.OnlineKey;
                // One API call per item, using the request built in DownloadItem and the id of the
                // batch's shop.
                Top.Api.Response.ItemSellerGetResponse ItemGetResponse = ToolServer.Taobao.Item.ItemSellerGet(downloadSingleItemInfo.ItemGetRequest, downloadSingleItemInfo.shop.Id);
                string topErrorMessage = string.Empty;
                // A null response is recorded as state 2 with a fixed message and counted as a
                // failure; finally still removes the key and raises progress.
                if (ItemGetResponse == null)
                {
                    topErrorMessage = "ItemGetResponse请求失败";
                    Log.WriteLog(topErrorMessage);
                    UpdateSpWaitDownloadItem(strNumIid, downloadSingleItemInfo.shop, 2, topErrorMessage);
                    DownloadEndViewEntity.FailCount += 1;
                    return;
                }
                // SubErrMsg, when present, replaces ErrMsg, and the item id is appended. For
                // example, sub-message "x" for key 123 becomes "x，NumIid为123".
                if (ItemGetResponse.IsError)
                {
                    topErrorMessage = ItemGetResponse.ErrMsg;
                    if (!string.IsNullOrEmpty(ItemGetResponse.SubErrMsg))
                    {
                        topErrorMessage = ItemGetResponse.SubErrMsg;
                    }
                    topErrorMessage += "，NumIid为" + strNumIid;
                    Log.WriteLog(topErrorMessage);
                    UpdateSpWaitDownloadItem(strNumIid, downloadSingleItemInfo.shop, 2, topErrorMessage);
                    DownloadEndViewEntity.FailCount += 1;
                    return;
                }
                Sp_item downLoadItem = null;
                // Download builds and saves the detail and returns the base item through ref.
                // State 1 is written only if Download returns without throwing.
                Download(ItemGetResponse, downloadSingleItemInfo.shop, strNumIid, ref downLoadItem);
                UpdateSpWaitDownloadItem(strNumIid, downloadSingleItemInfo.shop, 1, string.Empty);

                //下载成功后把商品信息插入数据库
                if (downLoadItem != null)  //对已下载的商品进行保存
                {
                    // The base item is passed on to AddSpGenerateItem only when Download produced
                    // one.
                    _downLoadItemDetailDao.AddSpGenerateItem(downloadSingleItemInfo.shop, downLoadItem);
                }

                // The counter is shared by all worker threads and read by SetTaskAndProgressInfo
                // for the progress text.
                DownloadEndViewEntity.SuccessCount += 1;  //成功数自增

            }
            catch (Exception ex)
            {
                // Any failure while fetching, converting or saving marks the item as state 2 with
                // the exception message. A failure of that update is only logged, so the fail
                // count and progress still advance.
                Log.WriteLog("NumIid为" + strNumIid, ex);
                try
                {
                    UpdateSpWaitDownloadItem(strNumIid, downloadSingleItemInfo.shop, 2, ex.Message);
                }
                catch (Exception updateEx)
                {
                    Log.WriteLog("NumIid为" + strNumIid, updateEx);
                }
                DownloadEndViewEntity.FailCount += 1;//错误数自增
            }
            finally
            {
                // finally runs for success, failure and error alike, so every item that got past
                // the first check is removed from the key list and reported in progress.
                ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();

                //需要移除下载的条目下载完成时
                lock (_onlineKeyList)
                {
                    // The list is shared by all workers and polled by DownloadItem, so each
                    // removal is done under the list's own lock.
                    _onlineKeyList.Remove(strNumIid);
                }
                viewEntity.MaxValue = DownloadEndViewEntity.TotalCount;
                // Example: TotalCount 10 with 3 keys still listed gives CurValue 7.
                viewEntity.CurValue = DownloadEndViewEntity.TotalCount - _onlineKeyList.Count;
                SetTaskAndProgressInfo(ref viewEntity);   //设置阐述
                FireDownloadItemInfoProgressChangedThreadSafe(viewEntity);
            }
        }

        /// <summary>
        /// 下载商品
        /// </summary>
        /// <param name="itemGetResponse">response对象</param>
        /// <param name="shop">网店</param>
        /// <param name="onlineKey">商品网络编码</param>
        /// <param name="item">单件商品</param>
        private void Download(Top.Api.Response.ItemSellerGetResponse itemGetResponse, Sys_shop shop, string onlineKey, ref Sp_item item)
        {
            // Steps in order: base item and images, category mapping, properties, sell properties
            // and price, pictures, description, shop categories and platform category, then one
            // save of the whole view entity.
            int sysId = shop.Sysid;
            int shopId = shop.Id;

            #region 存储相关信息

            ItemDetailTaobaoViewEntity itemDetailViewEntity = new ItemDetailTaobaoViewEntity();

            //获取商品实体信息
            //保存临时的图片

            IList<Sys_shopSort> lstSysShopSort = null;
            Dictionary<string, Top.Api.Domain.ItemImg> dicTempPictureAndItemImg = null;
            // Besides the base item, this returns the shop categories matched from seller_cids and
            // the images already downloaded, keyed by temporary local path.
            Sp_item spItem = GetPrdBaseInfo(shop, itemGetResponse.Item, out lstSysShopSort, out dicTempPictureAndItemImg);
            // The caller gets the same Sp_item instance that is saved, including the price and
            // photo set further down.
            item = spItem as Sp_item;
            #region 获取属性信息

            //获取映射到本系统的分类
            Sys_sysSort csysSort = ToolServer.ProductData.GetSortBySysIdAndKeys(shop.Sysid, itemGetResponse.Item.Cid.ToString());
            int sysSortId = 0;
            if (csysSort != null)
            {
                sysSortId = csysSort.Id;
            }
            //获取本地分类下的属性集合
            IList<Sys_sysProperty> proLst = ToolServer.ProductData.GetPropertyBySortId(sysSortId);
            //获取属性值集合
            DataTable dtPropertyValue = ToolServer.ProductData.GetPropertyValueDtBySortId(sysSortId);

            Dictionary<string, SellProInfo> dictProValueAndSellProInfos = new Dictionary<string, SellProInfo>();

            #endregion 获取属性信息

            #region 设置属性以及存储相关信息
            itemDetailViewEntity.SpItem = spItem;

            itemDetailViewEntity.SpFodSecurity = GetSpFoodSecurity(itemGetResponse.Item);

            // Besides the property rows, SetspPropertyList returns the map from "pid:vid" keys to
            // SellProInfo that GetSpSellPropertyList uses to name SKU values.
            IList<Sp_property> lstEntSpProperty = SetspPropertyList(itemGetResponse.Item, proLst, dtPropertyValue, sysSortId, out dictProValueAndSellProInfos);
            itemDetailViewEntity.SpPropertyList = GetSpPropertyList(lstEntSpProperty, shopId, sysId);
            //销售属性
            IList<Sys_sysProperty> sellProLst = ToolServer.ProductData.GetSellPropertyBySortId(sysSortId);

            // minPrice starts as the item price. Sell-property processing may lower it, and the
            // result overwrites spItem.Price only when the category has sell properties.
            decimal minPrice = spItem.Price;
            if (sellProLst != null && sellProLst.Count > 0)
            {
                // No promo-price entity is passed here, so each SKU's price comes from the SKU
                // data itself.
                GetItemPromoPrice.TaobaoPromoPriceEntity promoPriceEntity = null;
                itemDetailViewEntity.SpSellPropertyList = GetSpSellPropertyList(itemGetResponse.Item, shop.Sysid, shop.Id, dictProValueAndSellProInfos, promoPriceEntity, ref minPrice);
                spItem.Price = minPrice;
            }

            //商品详情界面属性图片信息

            itemDetailViewEntity.SpPicturesList = TransAndSavePicture(dicTempPictureAndItemImg, ToolCode, onlineKey);
            // The first converted picture becomes the item photo. Which picture that is follows
            // the dictionary's enumeration order.
            if (itemDetailViewEntity.SpPicturesList != null && itemDetailViewEntity.SpPicturesList.Count > 0)
            {
                spItem.Photo = itemDetailViewEntity.SpPicturesList[0].Localpath;
            }
            //宝贝描述
            itemDetailViewEntity.SpItemContent = GetSpItemContent(itemGetResponse.Item.Desc);
            //宝贝分类信息
            itemDetailViewEntity.SpShopSortList = GetSpShopSortList(lstSysShopSort, shopId);
            //系统平台分类信息
            itemDetailViewEntity.SpSysSort = GetSpSysSort(csysSort, shopId, sysId, sysSortId);

            // A stop during conversion skips the save. UpdateSpWaitDownloadItem then skips the
            // state update too, so the pending record keeps its old state.
            if (_inExc)
            {
                _downLoadItemDetailDao.SaveItemDetail(itemDetailViewEntity);
            }
            #endregion 设置属性
            #endregion 存储相关信息

        }

        /// <summary>
        /// 转换图片地址以及保存图片
        /// </summary>
        /// <param name="pictureList"></param>
        /// <returns></returns>
        private IList<Sp_pictures> TransAndSavePicture(Dictionary<string, Top.Api.Domain.ItemImg> dicTempPictureNameAndItemImg
            , string toolCode, string onlineKey)
        {
            // Returns null rather than an empty list when no image was downloaded; Download checks
            // for null before taking the first entry.
            if (dicTempPictureNameAndItemImg == null || dicTempPictureNameAndItemImg.Count <= 0)
            {
                return null;
            }
            IList<Sp_pictures> lstPictures = new List<Sp_pictures>();
            ImageOperator imageOp = new ImageOperator();
            string tempPicturePath = string.Empty;
            Sp_pictures picEnt = null;
            // Each key is a temporary local file path. TransPicture turns it into the stored
            // Localpath, while Url, Keys and Picindex come from the matching API image entry.
            foreach (var key in dicTempPictureNameAndItemImg.Keys)
            {
                // Blank keys are skipped, so the result can hold fewer entries than the
                // dictionary.
                if (!string.IsNullOrEmpty(key))
                {

                    picEnt = new Sp_pictures();
                    tempPicturePath = imageOp.TransPicture(key, toolCode, onlineKey, TransPictureType.PropPicture);
                    picEnt.Localpath = tempPicturePath;
                    picEnt.Url = dicTempPictureNameAndItemImg[key].Url;
                    picEnt.Keys = DataConvert.ToString(dicTempPictureNameAndItemImg[key].Id);
                    picEnt.Picindex = DataConvert.ToInt(dicTempPictureNameAndItemImg[key].Position);
                    lstPictures.Add(picEnt);
                }
            }
            return lstPictures;
        }

        /// <summary>
        /// 获取销售属性集合
        /// </summary> 
        /// <returns></returns>
        private IList<Sp_sellProperty> GetSpSellPropertyList(Top.Api.Domain.Item item, int sysId, int shopId,
            Dictionary<string, SellProInfo> dictParam, GetItemPromoPrice.TaobaoPromoPriceEntity entity, ref decimal minPrice)
        {
            IList<Sp_sellProperty> lstSellProperty = new List<Sp_sellProperty>();
            Sp_sellProperty sellPro = null;
            string prokey = string.Empty;
            string valueName = string.Empty;
            StringBuilder interSellProInfo = null;
            StringBuilder sellPriName = null;
            // Matches each "pid:vid:propertyName:valueName;" segment of a SKU's properties_name
            // and captures "pid:vid" and the property name. For example, "10:20:Color:Black;"
            // gives proValue "10:20" and parentProName "Color".
            string regexStrTest = @"(?<proValue>\d*:\d*):(?<parentProName>.*?):.*?;";
            Regex regexTest = new Regex(regexStrTest, RegexOptions.IgnoreCase);
            MatchCollection mc = null;
            decimal minPriceTemp = 0;
            // With a promo entity, minPriceTemp ends as the largest nonzero price over the
            // available SKUs, taking promoPrice first and price second for each. Entries (promo 0,
            // price 30) and (promo 25) give 30.
            if (entity != null && entity.availSKUs != null)
            {
                foreach (var v in entity.availSKUs)
                {
                    if (minPriceTemp == 0)
                    {
                        if (DataConvert.ToDecimal(v.Value.promoPrice) != 0)
                        {
                            minPriceTemp = DataConvert.ToDecimal(v.Value.promoPrice);
                        }
                        else if (DataConvert.ToDecimal(v.Value.price) != 0)
                        {
                            minPriceTemp = DataConvert.ToDecimal(v.Value.price);
                        }
                    }
                    else
                    {
                        if (DataConvert.ToDecimal(v.Value.promoPrice) != 0)
                        {
                            if (minPriceTemp < DataConvert.ToDecimal(v.Value.promoPrice))
                            {
                                minPriceTemp = DataConvert.ToDecimal(v.Value.promoPrice);
                            }
                        }
                        else if (DataConvert.ToDecimal(v.Value.price) != 0)
                        {
                            if (minPriceTemp < DataConvert.ToDecimal(v.Value.price))
                            {
                                minPriceTemp = DataConvert.ToDecimal(v.Value.price);
                            }
                        }
                    }
                }
            }

            // One Sp_sellProperty is built per SKU whose properties_name has at least one matching
            // segment; SKUs with no match add nothing.
            if (item != null && item.Skus != null)
            {
                foreach (Top.Api.Domain.Sku sku in item.Skus) //取所有的sku，用于获取销售属性
                {
                    interSellProInfo = new StringBuilder();
                    sellPriName = new StringBuilder();
                    // A ';' is appended because the pattern needs a terminator, so the last
                    // segment also matches.
                    mc = Regex.Matches(sku.PropertiesName + ";", regexStrTest, RegexOptions.IgnoreCase);//获取pid喝对饮名称
                    if (mc != null && mc.Count > 0)
                    {
                        foreach (Match match in mc)
                        {

                            if (match.Success && match.Groups["proValue"].Success)
                            {
                                if (match.Success && match.Groups["parentProName"].Success)
                                {
                                    prokey = match.Groups["proValue"].Value; ;
                                    // Segments whose "pid:vid" key is missing from dictParam are
                                    // left out of both the info string and the name.
                                    if (dictParam.ContainsKey(prokey))
                                    {
                                        valueName = match.Groups["parentProName"].Value + ":" + dictParam[prokey].Name;
                                        // Each info part reads "localValue:Parent:Alias|". A '|'
                                        // inside the name becomes '*' so it cannot be mistaken for
                                        // the entry separator.
                                        interSellProInfo.Append(dictParam[prokey].Value + ":" + valueName.Replace('|', '*') + "|");
                                        sellPriName.Append(valueName + ";");
                                    }
                                }

                            }
                        }
                        sellPro = new Sp_sellProperty();
                        sellPro.Shopid = shopId;
                        sellPro.Sysid = sysId;
                        // Trimming removes the trailing separator: "a|b|" becomes "a|b". A SKU
                        // with no known segments gets an empty string.
                        sellPro.Sellproinfos = interSellProInfo.ToString().Trim('|');
                        // Promo pricing needs both the flag and an entity with available SKUs; in
                        // every other case the SKU's own price is used.
                        if (_isSnatchpromoPrice && entity != null && entity.availSKUs != null)
                        {
                            // The SKU is matched against the promo data by its properties string;
                            // a hit can also lower minPrice below the item price.
                            GetItemPromoPrice.AvailSKU availSKU = isContains(entity.availSKUs, sku.Properties);
                            if (availSKU != null)
                            {
                                if (DataConvert.ToDecimal(availSKU.promoPrice) != 0)
                                {
                                    sellPro.Price = DataConvert.ToDecimal(availSKU.promoPrice);
                                    if (minPrice > DataConvert.ToDecimal(availSKU.promoPrice))
                                    {
                                        minPrice = DataConvert.ToDecimal(availSKU.promoPrice);
                                    }
                                }
                                else if (DataConvert.ToDecimal(availSKU.price) != 0)
                                {
                                    sellPro.Price = DataConvert.ToDecimal(availSKU.price);
                                    if (minPrice > DataConvert.ToDecimal(availSKU.price))
                                    {
                                        minPrice = DataConvert.ToDecimal(availSKU.price);
                                    }
                                }
                            }
                            else
                            {
                                // A SKU missing from the promo data gets minPriceTemp, or its own
                                // price when minPriceTemp is 0.
                                sellPro.Price = minPriceTemp == 0 ? DataConvert.ToDecimal(sku.Price) : minPriceTemp;
                            }
                        }
                        else
                        {
                            sellPro.Price = DataConvert.ToDecimal(sku.Price);
                        }
                        sellPro.Nums = DataConvert.ToInt(sku.Quantity);
                        sellPro.Code = sku.OuterId;
                        // Name parts are joined with ';' and the trailing one is trimmed, for
                        // example "Color:Black;Size:L".
                        sellPro.Name = sellPriName.ToString().Trim(';');
                        sellPro.Modifytime = DateTime.Now;
                        lstSellProperty.Add(sellPro);
                    }
                }
            }
            return lstSellProperty;
        }

        /// <summary>
        /// 获取属性集合
        /// </summary>
        /// <param name="spPropertyList">存储到相关字段的属性集合</param>
        /// <param name="shopId">网店id</param>
        /// <param name="sysId">商城id</param>
        /// <returns></returns>
        private IList<Sp_property> GetSpPropertyList(IList<Sp_property> spPropertyList, int shopId, int sysId)
        {
            // Stamps shop, platform and time on each input object in place and returns them in a
            // new list; null input gives an empty list.
            IList<Sp_property> lstSpProperty = new List<Sp_property>();
            if (spPropertyList == null)
            {
                return lstSpProperty;
            }
            foreach (Sp_property sProperty in spPropertyList)
            {
                sProperty.Shopid = shopId;
                sProperty.Sysid = sysId;
                sProperty.Modifytime = DateTime.Now;
                lstSpProperty.Add(sProperty);
            }
            return lstSpProperty;
        }

        /// <summary>
        /// 获取系统平台分类
        /// </summary>
        /// <param name="sysSort">当前网店对应的系统平台分类</param>
        /// <param name="shopId">网店id</param>
        /// <param name="sysId">网店平台id</param>
        /// <param name="sortId">当前网店映射对应平台分类的id</param>
        /// <returns></returns>
        private Sp_sysSort GetSpSysSort(Sys_sysSort sysSysSort, int shopId, int sysId, int sortId)
        {
            // Null when the cid had no platform mapping, so SpSysSort is left null.
            if (sysSysSort == null)
            {
                return null;
            }
            Sp_sysSort spSysSort = new Sp_sysSort();
            spSysSort.Shopid = shopId;
            spSysSort.Sysid = sysId;
            spSysSort.Syssortid = sortId;
            spSysSort.Syssortname = sysSysSort.Name;
            spSysSort.Syssortpath = sysSysSort.Path;
            spSysSort.Modifytime = DateTime.Now;
            return spSysSort;
        }

        /// <summary>
        /// 处理宝贝分类
        /// </summary>
        /// <param name="sysShopSortList">商家自己设置的分类信息</param>
        /// <param name="shopId">网店id</param>
        /// <returns></returns>
        private IList<Sp_shopSort> GetSpShopSortList(IList<Sys_shopSort> sysShopSortList, int shopId)
        {
            IList<Sp_shopSort> lstSpShopsort = new List<Sp_shopSort>();
            Sp_shopSort spShopSort = null;
            // The list must not be null. Each category keeps its local id and name under this
            // shop.
            foreach (Sys_shopSort sysShopSort in sysShopSortList)
            {
                spShopSort = new Sp_shopSort();
                spShopSort.Shopid = shopId;
                spShopSort.Shopsortid = sysShopSort.Id;
                spShopSort.Shopsort = sysShopSort.Sortname;
                spShopSort.Modifytime = DateTime.Now;
                lstSpShopsort.Add(spShopSort);
            }
            return lstSpShopsort;
        }

        /// <summary>
        /// 处理宝贝描述
        /// </summary>
        /// <param name="desc">宝贝描述</param>
        /// <returns></returns>
        private Sp_itemContent GetSpItemContent(string desc)
        {
            Sp_itemContent itemContent = new Sp_itemContent();
            // HTML entities in the description, such as "&lt;", are decoded back to characters
            // before storage.
            itemContent.Content = System.Web.HttpUtility.HtmlDecode(desc);
            itemContent.Modifydate = DateTime.Now;
            return itemContent;
        }

        /// <summary>
        /// 处理无线端宝贝描述
        /// </summary>
        /// <param name="wireDesc">无线端宝贝描述</param>
        /// <returns></returns>
        private Sp_wirelessDesc GetSpItemWirelessDesc(string wireDesc)
        {
            // Wraps the wireless description text with the current time.
            Sp_wirelessDesc wirelessDesc = new Sp_wirelessDesc();
            wirelessDesc.Wireless_desc = wireDesc;
            wirelessDesc.Modifytime = DateTime.Now;
            return wirelessDesc;
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="item">Item对象</param>
        /// <param name="sysSysPropertyList">平台分类属性集合</param>
        /// <param name="dtPropertyValue">属性值的表信息</param>
        /// <param name="sortId">系统分类的id</param>
        /// <param name="dicProValueAndSellProInfos">保存关系属性的信息</param>
        private IList<Sp_property> SetspPropertyList(Top.Api.Domain.Item item, IList<Sys_sysProperty> sysSysPropertyList,
            DataTable dtPropertyValue, int sortId, out Dictionary<string, SellProInfo> dicProValueAndSellProInfos)
        {
            // Builds the item's property rows by matching props_name against the category's local
            // properties and value table, and fills the "pid:vid" → SellProInfo map used for SKU
            // names.
            IList<Sp_property> lstEntSpPropertyList = new List<Sp_property>();
            // This list is searched later for child properties whose Parentprovalueid points at a
            // matched value row.
            IList<Sys_sysProperty> sysProLst = ToolServer.ProductData.GetPropertyBySortId(sortId);
            Dictionary<string, Sys_sysProperty> dicSyspro = new Dictionary<string, Sys_sysProperty>();
            List<string> propertyIds = new List<string>();
            if (sysSysPropertyList != null)
            {
                foreach (Sys_sysProperty sysSysProperty in sysSysPropertyList)
                {
                    // dicSyspro holds top-level properties of Valuetype 2, keyed by Keys. A prop
                    // whose pid is found here is stored as a plain value and not looked up in the
                    // value table.
                    if (sysSysProperty.Valuetype == 2 && sysSysProperty.Parentid == 0)
                    {
                        dicSyspro[sysSysProperty.Keys] = sysSysProperty;
                    }
                    if (sysSysProperty.Issellpro == true)
                    {
                        // propertyIds holds, as strings, the ids of properties flagged as sell
                        // properties; it sets Issellpro on every row created below.
                        propertyIds.Add(DataConvert.ToString(sysSysProperty.Id));
                    }
                }
            }
            // Value rows are keyed by their Value column such as "pid:vid". A later row with the
            // same Value replaces an earlier one.
            Dictionary<string, DataRow> dicPropertyValue = new Dictionary<string, DataRow>();  //将查询出来的结果放入字典中
            foreach (DataRow row in dtPropertyValue.Rows)
            {
                dicPropertyValue[DataConvert.ToString(row["Value"])] = row;
            }
            // The out map is created before the null-item return, so callers always receive a
            // dictionary.
            dicProValueAndSellProInfos = new Dictionary<string, SellProInfo>();
            SellProInfo sellPro = null;
            #region 获取对应的属性
            Sp_property propertyEnt = null;
            int ind = 0;
            if (item == null)
            {
                return lstEntSpPropertyList;
            }
            //文字描述属性中的属性图片
            Dictionary<string, PropertyAliasViewEntity> dicProperytyAlias = new Dictionary<string, PropertyAliasViewEntity>();
            PropertyAliasViewEntity proAliasEnt = new PropertyAliasViewEntity();
            string strProValue = string.Empty;
            string strImageUrl = string.Empty;
            if (item.PropImgs != null && item.PropImgs.Count > 0)
            {
                // Property images are keyed by their properties string, for example "10:20", and
                // keep the image URL.
                foreach (Top.Api.Domain.PropImg proImg in item.PropImgs)
                {
                    proAliasEnt = new PropertyAliasViewEntity();
                    strProValue = proImg.Properties;
                    proAliasEnt.Value = strProValue;
                    proAliasEnt.ImageUrl = proImg.Url;
                    dicProperytyAlias[strProValue] = proAliasEnt;
                }
            }
            //属性别名和属性值别名
            if (!string.IsNullOrEmpty(item.PropertyAlias))
            {
                // property_alias is split into "pid:vid:alias" entries. The last ':' separates the
                // alias, so "10:20:Dark" gives value "10:20" and alias "Dark".
                string[] propertyAlias = item.PropertyAlias.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < propertyAlias.Length; i++)
                {

                    ind = propertyAlias[i].LastIndexOf(":");
                    // Entries with no ':' or with ':' at position 0 are skipped.
                    if (ind <= 0)  //如果没有{或错，则终止
                    {
                        continue;
                    }
                    strProValue = propertyAlias[i].Substring(0, ind);//获取属性值
                    string strAlias = propertyAlias[i].Substring(ind + 1);

                    // An alias entry merges into the image entry of the same value, so one entity
                    // can carry both Alias and ImageUrl.
                    if (dicProperytyAlias.ContainsKey(strProValue))
                    {
                        proAliasEnt = dicProperytyAlias[strProValue];
                    }
                    else
                    {
                        proAliasEnt = new PropertyAliasViewEntity();
                    }
                    proAliasEnt.Value = propertyAlias[i].Substring(0, ind); ;
                    proAliasEnt.Alias = propertyAlias[i].Substring(ind + 1);
                    dicProperytyAlias[proAliasEnt.Value] = proAliasEnt;
                }
            }
            string strValueName = string.Empty;
            string prvFlag = string.Empty;
            string strProId = string.Empty;
            string newProValue = string.Empty;
            string strValueAlias = string.Empty;
            DataRow dr = null;
            propertyEnt = null;

            GetInputPidAndStr(item);//获取特殊属性

            ImageOperator opImage = new ImageOperator();
            // props_name is parsed into one entity per "pid:vid:name:valueName" segment.
            IList<PropsViewEntity> lstProps = GetLstPropsDTO(item.PropsName);
            Dictionary<string, string> dicPropNameAndValue = new Dictionary<string, string>();
            Dictionary<string, string> dicPropValueAndName = new Dictionary<string, string>();

            // Two lookups are built: property name to value name, and "pid:vid" to value name.
            // With duplicate keys the last one wins.
            foreach (PropsViewEntity propsViewEnt in lstProps)
            {
                dicPropNameAndValue[propsViewEnt.PropertyName] = propsViewEnt.PropertyValueName;
                dicPropValueAndName[propsViewEnt.PropertyValue] = propsViewEnt.PropertyValueName;
            }
            //处理属性值别名为空的处理
            foreach (var v in dicProperytyAlias)
            {
                if (v.Value != null && string.IsNullOrEmpty(v.Value.Alias))
                {
                    if (dicPropValueAndName.ContainsKey(v.Key))
                    {
                        v.Value.Alias = dicPropValueAndName[v.Key];
                    }
                }
            }

            foreach (PropsViewEntity propsViewEnt in lstProps)   //将所有信息先保存为一类型的
            {

                dr = null;
                propertyEnt = new Sp_property();
                // PropertyValue always contains ':' because the parsing pattern requires it, so
                // ind is never -1. At 0 the pid is empty and the segment is skipped.
                ind = propsViewEnt.PropertyValue.IndexOf(":");
                if (ind == 0) //标识是特殊的情况如：59862215:3232483:13022745:3544820(年份：2009) 就会截掉前边的，赋值为2009
                {
                    continue;
                }
                // strProId is the pid part: "10:20" gives "10".
                strProId = propsViewEnt.PropertyValue.Remove(ind);
                // Plain properties keep the downloaded value name as Value and create no
                // SellProInfo or child rows.
                if (dicSyspro.ContainsKey(strProId))
                {
                    prvFlag = DataConvert.ToString(dicSyspro[strProId].Id);
                    propertyEnt.Propertyid = DataConvert.ToInt(prvFlag);
                    propertyEnt.Value = propsViewEnt.PropertyValueName;
                    propertyEnt.Issellpro = propertyIds.Contains(prvFlag) ? 1 : 0;   //判断是否是销售属性
                    lstEntSpPropertyList.Add(propertyEnt);
                    continue;  //告诉系统该属性是商品的基本属性，停止该条目的进一步操作
                }
                newProValue = propsViewEnt.PropertyValue;
                // The exact "pid:vid" is tried first and "pid:-1" second. With the second key, the
                // shared row's name column is overwritten with the downloaded value name, so later
                // reads of that row in this call see the new name.
                if (dicPropertyValue.ContainsKey(newProValue))   //从查询出来的属性值对应的字典中确定是否存在
                {
                    dr = dicPropertyValue[newProValue];
                }
                else  //没有在查询出的字典结果中找到对应的属性值，则用初略的比较方法再找出一次
                {
                    newProValue = strProId + ":-1";  //把属性值变为属性+：-1的方式再查询一遍对应的字典
                    if (dicPropertyValue.ContainsKey(newProValue))
                    {
                        dr = dicPropertyValue[newProValue];
                        dr["name"] = propsViewEnt.PropertyValueName;
                    }
                }
                // Values found under neither key are dropped.
                if (dr != null)
                {
                    prvFlag = DataConvert.ToString(dr["Propertyid"]);
                    propertyEnt.Propertyid = DataConvert.ToInt(prvFlag);
                    propertyEnt.Name = DataConvert.ToString(dr["Name"]);
                    // Value stores the key that matched, which is "pid:-1" when the fallback was
                    // used.
                    propertyEnt.Value = newProValue;
                    propertyEnt.Issellpro = propertyIds.Contains(prvFlag) ? 1 : 0;
                    strValueName = propsViewEnt.PropertyValueName;
                    lstEntSpPropertyList.Add(propertyEnt);
                    // When the value has an alias or image entry, child properties of the matched
                    // value row are added. Valuetype 2 children get the alias, and Valuetype 3
                    // children get the image URL when one exists; both are marked as sell
                    // properties.
                    if (dicProperytyAlias.ContainsKey(newProValue))//判断是否在存在的属性别名中能找到，有继续操作
                    {
                        proAliasEnt = dicProperytyAlias[newProValue];
                        strValueAlias = proAliasEnt.Alias;
                        foreach (Sys_sysProperty sysPro in sysProLst)
                        {
                            if (sysPro.Parentprovalueid == DataConvert.ToInt(dr["Id"]))
                            {
                                propertyEnt = new Sp_property();
                                int intValueType = sysPro.Valuetype;
                                propertyEnt = new Sp_property();
                                prvFlag = DataConvert.ToString(sysPro.Id);
                                propertyEnt.Propertyid = sysPro.Id;
                                propertyEnt.Issellpro = propertyIds.Contains(prvFlag) ? 1 : 0;
                                if (intValueType == 2)
                                {
                                    propertyEnt.Name = proAliasEnt.Alias;
                                    propertyEnt.Value = proAliasEnt.Alias;
                                    propertyEnt.Issellpro = 1;
                                    lstEntSpPropertyList.Add(propertyEnt);
                                }
                                else if (intValueType == 3 && !string.IsNullOrEmpty(proAliasEnt.ImageUrl))
                                {
                                    propertyEnt.Name = proAliasEnt.ImageUrl;
                                    propertyEnt.Value = proAliasEnt.ImageUrl;
                                    propertyEnt.Issellpro = 1;
                                    lstEntSpPropertyList.Add(propertyEnt);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without an alias entry, a sell property whose downloaded name differs
                        // from the row name adds Valuetype 2 children carrying the downloaded
                        // name. A row named "Red" downloaded as "Crimson" adds "Crimson".
                        if (propertyEnt.Issellpro == 1 && !strValueName.Trim().Equals(propertyEnt.Name.Trim()))
                        {
                            strValueAlias = strValueName;
                            foreach (Sys_sysProperty sysPro in sysProLst)
                            {
                                if (sysPro.Parentprovalueid == DataConvert.ToInt(dr["Id"]))
                                {
                                    propertyEnt = new Sp_property();
                                    int intValueType = sysPro.Valuetype;
                                    propertyEnt = new Sp_property();
                                    prvFlag = DataConvert.ToString(sysPro.Id);
                                    propertyEnt.Propertyid = sysPro.Id;
                                    propertyEnt.Issellpro = propertyIds.Contains(prvFlag) ? 1 : 0;
                                    if (intValueType == 2)
                                    {
                                        propertyEnt.Name = strValueName;
                                        propertyEnt.Value = strValueName;
                                        propertyEnt.Issellpro = 1;
                                        lstEntSpPropertyList.Add(propertyEnt);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the row's own trimmed name becomes the SKU display name.
                            strValueAlias = DataConvert.ToString(dr["Name"]).Trim();//该值在字典中不存在并且不是销售属性
                        }
                    }
                    // Maps the matched key to the local "Propertyid:Id" and a display name;
                    // GetSpSellPropertyList looks up SKU segments by this key.
                    sellPro = new SellProInfo();
                    sellPro.Value = DataConvert.ToString(dr["Propertyid"]) + ":" + DataConvert.ToString(dr["Id"]);
                    sellPro.Name = strValueAlias;
                    dicProValueAndSellProInfos[newProValue] = sellPro;
                    //存在有子属性的情况
                    Haschildproperty(DataConvert.ToBoolean(dr["Haschildproperty"]), sysSysPropertyList, newProValue, dicPropNameAndValue, propertyIds, ref lstEntSpPropertyList);
                }
            }
            return lstEntSpPropertyList;
            #endregion
        }

        /// <summary>
        /// 判断是否存在子属性并获值
        /// </summary>
        /// <param name="haschildproperty">是否有子属性</param>
        /// <param name="sysSysPropertyList">系统分类集合</param>
        /// <param name="newProValue">父属性的值</param>
        /// <param name="dicPropNameAndValue">保存名称和属性的字典</param>
        /// <param name="lstSellProId">销售属性列表集合</param>
        /// <param name="lstEntSpProperty">属性值</param> 
        private void Haschildproperty(bool haschildproperty, IList<Sys_sysProperty> sysSysPropertyList, string newProValue,
            Dictionary<string, string> dicPropNameAndValue, List<string> lstSellProId, ref IList<Sp_property> lstEntSpProperty)
        {
            // Rows without the child flag add nothing.
            if (!haschildproperty)
            {
                return;
            }
            foreach (Sys_sysProperty sysSysPro in sysSysPropertyList)
            {
                // A child must hang under this parent key, have Valuetype 2, and have a Name that
                // appears as a property name in props_name; its value is that property's value
                // name.
                if (sysSysPro.Parentpropertyvalue.Equals(newProValue) && sysSysPro.Valuetype == 2
                    && dicPropNameAndValue.ContainsKey(sysSysPro.Name))
                {
                    Sp_property propertyEnt = new Sp_property();
                    string prvFlag = DataConvert.ToString(sysSysPro.Id);
                    propertyEnt.Propertyid = sysSysPro.Id;
                    propertyEnt.Value = dicPropNameAndValue[sysSysPro.Name];
                    propertyEnt.Issellpro = lstSellProId.Contains(prvFlag) ? 1 : 0;
                    lstEntSpProperty.Add(propertyEnt);
                }
            }
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="propsName">源文件中的属性和属性值</param>
        /// <returns></returns>
        private List<PropsViewEntity> GetLstPropsDTO(string propsName)
        {
            // Turns props_name into one PropsViewEntity per segment; null or empty input gives an
            // empty list.
            List<PropsViewEntity> lstPropsEntity = new List<PropsViewEntity>();
            if (string.IsNullOrEmpty(propsName))
            {
                return lstPropsEntity;
            }
            PropsViewEntity proEnt = null;
            // "10:20:Year:2009;" gives PropertyValue "10:20", ProKey "10", PropertyName "Year" and
            // PropertyValueName "2009". The name stops at the first ':' and the value name runs to
            // the next ';'.
            string regexStr = @"(?<PropertyValueAndName>(?<PropertyValue>(?<ProKey>\d*):\d*):(?<PropertyName>.*?):(?<PropertyValueName>.*?));";
            MatchCollection mc = Regex.Matches(propsName + ";", regexStr, RegexOptions.IgnoreCase);
            foreach (Match match in mc)
            {
                proEnt = new PropsViewEntity();
                proEnt.PropertyValueAndName = match.Groups["PropertyValueAndName"].Value;
                proEnt.PropertyValue = match.Groups["PropertyValue"].Value;
                proEnt.ProKey = match.Groups["ProKey"].Value;
                proEnt.PropertyName = match.Groups["PropertyName"].Value;
                // "#scln#" in value names becomes ';' again, because a literal ';' would end the
                // segment.
                proEnt.PropertyValueName = match.Groups["PropertyValueName"].Value.Replace("#scln#", ";");
                lstPropsEntity.Add(proEnt);
            }
            return lstPropsEntity;
        }

        /// <summary>
        /// 获取特殊属性
        /// </summary>
        /// <param name="item">Item 对象</param> 
        private Dictionary<string, string> GetInputPidAndStr(Top.Api.Domain.Item item)
        {
            Dictionary<string, string> dicInput = new Dictionary<string, string>();
            // Both input_pids and input_str must be present; otherwise the result is empty.
            if (item != null && item.InputPids != null && item.InputStr != null)
            {
                string[] strInputPids = item.InputPids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string[] strInputStrs = item.InputStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Pairs are built only when both comma lists have the same nonzero length; a
                // repeated pid makes Dictionary.Add throw.
                if (strInputPids.Length > 0 && strInputPids.Length == strInputStrs.Length)
                {
                    for (int i = 0; i < strInputPids.Length; i++)
                    {
                        dicInput.Add(strInputPids[i], strInputStrs[i]);
                    }
                }
            }
            return dicInput;
        }

        /// <summary>
        /// 获取食品安全
        /// </summary>
        /// <param name="item">Item对象</param>
        /// <returns></returns>
        private Sp_foodSecurity GetSpFoodSecurity(Top.Api.Domain.Item item)
        {
            // Null when the response has no food-security block, so SpFodSecurity stays null.
            if (item == null || item.FoodSecurity == null)
            {
                return null;
            }
            Top.Api.Domain.FoodSecurity foodSecurity = item.FoodSecurity;
            Sp_foodSecurity foodSecurityEnt = new Sp_foodSecurity();
            foodSecurityEnt.Contact = foodSecurity.Contact;
            foodSecurityEnt.Designcode = foodSecurity.DesignCode;
            foodSecurityEnt.Factory = foodSecurity.Factory;
            foodSecurityEnt.Factorysite = foodSecurity.FactorySite;
            foodSecurityEnt.Foodadditive = foodSecurity.FoodAdditive;
            foodSecurityEnt.Mix = foodSecurity.Mix;
            foodSecurityEnt.Period = foodSecurity.Period;
            foodSecurityEnt.Planstorage = foodSecurity.PlanStorage;
            foodSecurityEnt.Prdlicenseno = foodSecurity.PrdLicenseNo;
            if (!string.IsNullOrEmpty(foodSecurity.ProductDateEnd))
            {
                // Each date is converted, then cut to the day by formatting as yyyy-MM-dd and
                // parsing back.
                foodSecurityEnt.Productdateend = DateTime.Parse(DataConvert.ToDateTime(foodSecurity.ProductDateEnd).ToString("yyyy-MM-dd"));
            }
            if (!string.IsNullOrEmpty(foodSecurity.ProductDateStart))
            {
                foodSecurityEnt.Productdatestart = DateTime.Parse(DataConvert.ToDateTime(foodSecurity.ProductDateStart).ToString("yyyy-MM-dd"));
            }
            if (!string.IsNullOrEmpty(foodSecurity.StockDateEnd))
            {
                foodSecurityEnt.Stockdateend = DateTime.Parse(DataConvert.ToDateTime(foodSecurity.StockDateEnd).ToString("yyyy-MM-dd"));
            }
            if (!string.IsNullOrEmpty(foodSecurity.StockDateStart))
            {
                foodSecurityEnt.Stockdatestart = DateTime.Parse(DataConvert.ToDateTime(foodSecurity.StockDateStart).ToString("yyyy-MM-dd"));
            }
            // If production start and stock start fall on the same day, including when neither was
            // set, stock start is moved one day later.
            if (foodSecurityEnt.Productdatestart == foodSecurityEnt.Stockdatestart)
            {
                foodSecurityEnt.Stockdatestart = foodSecurityEnt.Productdatestart.AddDays(1);
            }
            foodSecurityEnt.Supplier = foodSecurity.Supplier;
            return foodSecurityEnt;
        }

        /// <summary>
        /// 获取商品的基本信息
        /// </summary>
        /// <param name="shop">对应的网店</param>
        /// <param name="item">淘宝返回来的Item对象</param>
        /// <returns></returns>
        private Sp_item GetPrdBaseInfo(Sys_shop shop, Top.Api.Domain.Item item, out IList<Sys_shopSort> sysShopSortList,
            out Dictionary<string, Top.Api.Domain.ItemImg> dicPictureAndImg)
        {
            // Both out values start as new, empty collections, so callers never receive null for
            // them.
            sysShopSortList = new List<Sys_shopSort>();
            dicPictureAndImg = new Dictionary<string, Top.Api.Domain.ItemImg>();
            //获取图片列表
            List<Top.Api.Domain.ItemImg> lstPicture = null;
            // Images are copied into a list only when the response has them; a null list yields an
            // empty dictionary below.
            if (item.ItemImgs != null)
            {
                lstPicture = new List<Top.Api.Domain.ItemImg>();
                foreach (Top.Api.Domain.ItemImg m in item.ItemImgs)
                {
                    lstPicture.Add(m);
                }
            }

            // Images are downloaded here, during base info, so the temporary files exist before
            // TransAndSavePicture converts them.
            dicPictureAndImg = GetDicTempPictureNameAndItemImg(lstPicture);
            Sp_item spItem = new Sp_item();
            spItem.Name = item.Title;
            if (!string.IsNullOrEmpty(spItem.Name))
            {
                // The title is HTML-decoded, then '>' and '<' become full-width forms and '&'
                // becomes '-'. "A&amp;B" turns into "A&B" and then "A-B".
                spItem.Name = System.Web.HttpUtility.HtmlDecode(spItem.Name).Replace(">", "＞")
                                              .Replace("<", "＜")
                                              .Replace("&", "-");
            }

            spItem.Sysid = shop.Sysid;
            spItem.Shopid = shop.Id;
            spItem.Neworold = GetItzemStuffStatus(item.StuffStatus);
            GetProAndCity(item.Location, shop.Sysid, ref spItem);
            GetTypeAndName(item.Type, ref spItem);
            spItem.Price = DataConvert.ToDecimal(item.Price);
            spItem.Pricerise = DataConvert.ToDecimal(item.Increment);
            spItem.Nums = DataConvert.ToInt(item.Num);
            spItem.Validdate = DataConvert.ToString(item.ValidThru);
            GetShipWay(item.FreightPayer, item.PostageId, shop.Id, ref spItem);
            spItem.Shipslow = DataConvert.ToDecimal(item.PostFee);
            spItem.Shipfast = DataConvert.ToDecimal(item.ExpressFee);
            spItem.Shipems = DataConvert.ToDecimal(item.EmsFee);
            // Sets State and, for items in stock, the on-sale mode and time from approve_status,
            // stock, violation, timing and list time.
            GetState(item.ApproveStatus, item.Num, item.Violation, item.IsTiming, item.ListTime, ref spItem);
            spItem.Isrmd = DataConvert.ToString(item.HasShowcase);
            spItem.Isreturn = DataConvert.ToString(item.SellPromise);
            spItem.Discount = DataConvert.ToString(item.HasDiscount);
            //发票
            spItem.Isticket = item.HasInvoice ? "1" : "0";
            spItem.Ticketname = item.HasInvoice ? "有" : "无";
            //维修
            spItem.Isrepair = item.HasWarranty ? "1" : "0";
            spItem.Repairname = item.HasWarranty ? "有" : "无";
            spItem.Sszgusername = shop.Sszgusername;
            // Without outer_id, the numeric item id is used as the code.
            if (string.IsNullOrEmpty(item.OuterId))
            {
                spItem.Code = DataConvert.ToString(item.NumIid);
            }
            else
            {
                spItem.Code = item.OuterId;
            }
            spItem.Onlinekey = DataConvert.ToString(item.NumIid);//商品网络编码
            spItem.Listtime = DataConvert.ToDateTime(item.ListTime);
            spItem.Delisttime = DataConvert.ToDateTime(item.DelistTime);
            // Detailurl is an edit-page address built from the item id; Showurl keeps the public
            // detail URL from the response.
            spItem.Detailurl = "http://upload.taobao.com/auction/publish/edit.htm?item_num_id=" + item.NumIid + "&auto=false";
            spItem.Showurl = item.DetailUrl;
            spItem.Del = 0;
            // Fills the shop category ids and names on the item and adds the matched categories to
            // the out list.
            GetShopSortIdAndName(item.SellerCids, ref spItem, ref sysShopSortList, shop.Id);
            spItem.Synchdetail = 0;
            spItem.Synchstate = 0;
            spItem.Aftersaleid = DataConvert.ToInt(item.AfterSaleId);
            // Size is stored with a "bulk:" prefix, added when missing: "0.5" becomes "bulk:0.5".
            // An empty size leaves Size unset.
            if (!string.IsNullOrEmpty(item.ItemSize))
            {
                if (item.ItemSize.StartsWith("bulk:"))
                {
                    spItem.Size = item.ItemSize;
                }
                else
                {
                    spItem.Size = "bulk:" + item.ItemSize;
                }
            }
            spItem.Weight = DataConvert.ToDecimal(item.ItemWeight);
            spItem.Substock = DataConvert.ToInt(item.SubStock);
            return spItem;
        }

        /// <summary>
        /// 获取字典
        /// </summary>
        /// <param name="lstItemImg">图片集合</param>
        /// <returns></returns>
        private Dictionary<string, Top.Api.Domain.ItemImg> GetDicTempPictureNameAndItemImg(List<Top.Api.Domain.ItemImg> lstItemImg)
        {
            // Keys are local temporary paths of downloaded images; an empty or null input gives an
            // empty dictionary.
            Dictionary<string, Top.Api.Domain.ItemImg> dicTempPictureNameAndItemImg = new Dictionary<string, Top.Api.Domain.ItemImg>();
            //获取图片列表
            if (lstItemImg == null || lstItemImg.Count <= 0)
            {
                return dicTempPictureNameAndItemImg;
            }
            string imageFullPath = string.Empty;
            string item = string.Empty;
            ImageOperator op = new ImageOperator();//用于图片操作
            Top.Api.Domain.ItemImg temItemImg = null;
            for (int i = 0; i < lstItemImg.Count; i++)
            {
                temItemImg = lstItemImg[i];
                if (!string.IsNullOrEmpty(temItemImg.Url))
                {
                    // Each image URL is downloaded with 60000 as the last two arguments. Empty
                    // paths are skipped, and a repeated path keeps the first image.
                    imageFullPath = op.DownLoadPicture(temItemImg.Url, null, 60000, 60000);//从淘宝下载图片
                    if (!string.IsNullOrEmpty(imageFullPath) && !dicTempPictureNameAndItemImg.ContainsKey(imageFullPath))
                    {
                        dicTempPictureNameAndItemImg.Add(imageFullPath, temItemImg);
                    }
                }
            }
            return dicTempPictureNameAndItemImg;
        }

        /// <summary>
        /// 获取商家自己设置的宝贝分类内容和编号
        /// </summary>
        /// <param name="sellerCids">淘宝商品返回的宝贝分类商品内容和编码</param>
        /// <param name="spItem">实体对象</param>
        ///<param name="list">代表实体</param>
        /// <param name="shopId">网店编号</param>
        private void GetShopSortIdAndName(string sellerCids, ref Sp_item spItem, ref IList<Sys_shopSort> list, int shopId)
        {
            // Empty seller_cids sets both fields to empty strings and leaves the list untouched.
            if (string.IsNullOrEmpty(sellerCids))
            {
                spItem.Shopsortids = string.Empty;
                spItem.Shopsortnames = string.Empty;
            }
            if (string.IsNullOrEmpty(sellerCids))
            {
                return;
            }
            // seller_cids is a comma list of the categories' ids in the shop; empty parts are
            // dropped.
            string[] shopSortIds = sellerCids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            IList<Sys_shopSort> lstSysShopSort = ToolServer.ShopData.GetShopSortsByShopId(shopId);  //取采集店铺的分类信息
            //过滤已经被删除的部分
            foreach (Sys_shopSort sortEnt in lstSysShopSort)
            {
                // Only non-deleted shop categories whose Keyinshop equals one of the ids are kept;
                // the order follows the shop's category list.
                if (sortEnt.Isdelete == 0)
                {
                    foreach (string shopSortId in shopSortIds)
                    {
                        if (sortEnt.Keyinshop.Equals(shopSortId))
                        {
                            list.Add(sortEnt);
                        }
                    }
                }
            }

            // When nothing matched, Shopsortids and Shopsortnames are left as they were.
            if (list != null && list.Count > 0)
            {
                string sortIds = string.Empty;
                string sortNames = string.Empty;
                foreach (Sys_shopSort item in list)
                {
                    sortIds += DataConvert.ToString(item.Id) + ",";
                    sortNames += DataConvert.ToString(item.Sortname) + ",";
                }
                // Ids get a leading and a trailing comma, while names only get separators.
                // Categories 3 "A" and 7 "B" give ",3,7," and "A,B".
                spItem.Shopsortids = "," + sortIds;
                spItem.Shopsortnames = sortNames.Substring(0, sortNames.Length - 1);
            }
        }

        /// <summary>
        /// 获取商品的上架状态
        /// </summary>
        /// <param name="approveStatus">淘宝返回来的上架信息</param>
        /// <param name="num">库存数量</param>
        /// <param name="violation">是否违规</param>
        /// <param name="isTiming">是否是定时</param>
        /// <param name="listTime">商品最后更新的时间</param>
        /// <param name="spItem">商品实体</param>
        private void GetState(string approveStatus, long num, bool violation, bool isTiming, string listTime, ref Sp_item spItem)
        {
            // "onsale" gives State 1 and Onsell "0". "instock" gives State 9 when stock is 0,
            // otherwise -1 if flagged as a violation, else 0. Any other status leaves State and
            // Onsell unchanged.
            switch (approveStatus)
            {
                case "onsale":
                    spItem.State = 1;
                    spItem.Onsell = "0";
                    break;
                case "instock":
                    if (num == 0)
                    {
                        spItem.State = 9;
                    }
                    else
                    {
                        if (violation)
                        {
                            spItem.State = -1;
                        }
                        else
                        {
                            spItem.State = 0;
                        }
                    }

                    // Timed listing sets Onsell "1" and splits the list time into date, hour and
                    // minute; otherwise Onsell is "2".
                    if (isTiming)
                    {
                        spItem.Onsell = "1";
                        DateTime dt = DataConvert.ToDateTime(listTime);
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
        /// 获取商品运输的方式
        /// </summary>
        /// <param name="freightPayer">运输承担者</param>
        /// <param name="postageId">运输模版的id，如果不是商店运输模版则返回0</param>
        /// <param name="shopId">网店id</param>
        /// <param name="spItem">商品实体</param>
        private void GetShipWay(string freightPayer, long postageId, int shopId, ref Sp_item spItem)
        {
            // Only the postage template id is stored.
            spItem.Shiptplid = DataConvert.ToInt(postageId);
        }

        /// <summary>
        /// 获取商品类型：拍卖或者一口价
        /// </summary>
        /// <param name="itemType">淘宝返回的类型</param>
        /// <param name="spItem">商品实体</param>
        private void GetTypeAndName(string itemType, ref Sp_item spItem)
        {
            // "fixed" and "auction" map to "b" and "a" with names; any other type leaves both
            // fields unset.
            switch (itemType)
            {
                case "fixed":
                    spItem.Selltype = "b";//一口价
                    spItem.Selltypename = "一口价";
                    break;
                case "auction":
                    spItem.Selltype = "a";//拍卖
                    spItem.Selltypename = "拍卖";
                    break;
            }
        }

        /// <summary>
        /// 获取商品的地址
        /// </summary>
        /// <param name="location">位置信息</param>
        /// <param name="sysId">网店平台id</param>
        /// <param name="spItem">商品实体</param>
        private void GetProAndCity(Top.Api.Domain.Location location, int sysId, ref Sp_item spItem)
        {
            if (location == null)
            {
                return;
            }
            // Names are stored as given. Codes come from a platform address lookup and are empty
            // when no address matches.
            if (location.State != null)
            {
                Sys_sysAddress address = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, location.State);
                spItem.Province = address != null ? address.Addrcode : string.Empty;
                spItem.Provincename = location.State;
            }
            if (location.City != null)
            {
                Sys_sysAddress citry = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, location.City);
                spItem.City = citry != null ? citry.Addrcode : string.Empty;
                spItem.Cityname = location.City;
            }
        }

        /// <summary>
        /// 获取商品状态
        /// </summary>
        /// <param name="stuffStatus">淘宝商品返回的状态</param>
        private string GetItzemStuffStatus(string stuffStatus)
        {
            // "new", "unused" and "second" map to "5", "8" and "6"; anything else, null included,
            // gives an empty string.
            switch (stuffStatus)
            {
                case "new":
                    return "5";  //全新
                case "unused":
                    return "8"; //闲置
                case "second":
                    return "6"; //二手
            }
            return string.Empty;
        }

        /// <summary>
        /// 下载完一个商品，更新下载商品状态
        /// </summary>
        /// <param name="onlinekey">要下载的商品的网编码</param>
        /// <param name="shop">商品所在的商店</param>
        /// <param name="downloadstate">下载状态</param>
        /// <param name="downloadfailmsg">下载失败信息</param>
        private void UpdateSpWaitDownloadItem(string onlinekey, Sys_shop shop, int downloadstate, string downloadfailmsg)
        {
            // Nothing is written after a stop, so an item that was in progress keeps its previous
            // state.
            if (!_inExc)
            {
                return;
            }
            // Carries the online key, shop, platform and user name together with the new state (1
            // done, 2 failed) and the message.
            Sp_waitDownloadItem entity = new Sp_waitDownloadItem();
            entity.Onlinekey = onlinekey;
            entity.Downloadstate = downloadstate;
            entity.Downloadfailmsg = downloadfailmsg;
            entity.Modifytime = DateTime.Now;
            entity.Sszgusername = shop.Sszgusername;
            entity.Sysid = shop.Sysid;
            entity.Shopid = shop.Id;

            _downLoadItemDetailDao.UpdateSpWaitDownloadItem(entity);
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="pBarViewEntity">实体</param>
        private void SetTaskAndProgressInfo(ref ProgressBarViewEntity pBarViewEntity)
        {
            pBarViewEntity.TaskInfo = "正在下载选中商品的详情,请稍候";
            // A CurValue above MaxValue clears the progress text and keeps only the task text.
            if (pBarViewEntity.MaxValue < pBarViewEntity.CurValue)
            {
                pBarViewEntity.ProgressInfo = "";
                return;
            }
            // Example: MaxValue 10, CurValue 7, 5 successes and 2 failures give
            // "共10条商品需下载,已成功下载5条,失败2条,剩余3条待下载".
            pBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(pBarViewEntity.MaxValue) + "条商品需下载,";
            pBarViewEntity.ProgressInfo = pBarViewEntity.ProgressInfo + "已成功下载" + DataConvert.ToString(DownloadEndViewEntity.SuccessCount) + "条,";
            pBarViewEntity.ProgressInfo = pBarViewEntity.ProgressInfo + "失败" + DataConvert.ToString(DownloadEndViewEntity.FailCount) + "条,";
            pBarViewEntity.ProgressInfo = pBarViewEntity.ProgressInfo + "剩余" + DataConvert.ToString(pBarViewEntity.MaxValue - pBarViewEntity.CurValue) + "条待下载";
        }

        /// <summary>
        /// 判断字符窜是否重复
        /// </summary>
        /// <param name="entity">判断的字典</param>
        /// <param name="properties">对象</param>
        /// <returns></returns>
        private GetItemPromoPrice.AvailSKU isContains(Dictionary<string, GetItemPromoPrice.AvailSKU> entity, string properties)
        {
            // The properties string is split on ';'. Each array from GetPermutation is joined back
            // with ';' and looked up, and the first hit is returned, or null if there is none.
            string[] arrProperties = properties.Split(new char[] { ';' });
            List<string[]> arraysNum = PermutationAndCombination<string>.GetPermutation(arrProperties);
            GetItemPromoPrice.AvailSKU availSKU = null;
            foreach (string[] arrs in arraysNum)
            {
                string proValues = string.Join(";", arrs);
                if (entity.ContainsKey(proValues))
                {
                    availSKU = entity[proValues];
                    return availSKU;
                }
            }
            return null;
        }
        #endregion Common

        /// <summary>
        /// 停止下载
        /// </summary>
        public void StopDownload()
        {
            // Only clears the flag: a request already in flight finishes, workers skip their
            // remaining items, state writes stop, and DownloadItem's wait loop exits and raises
            // DownloadEnd.
            _inExc = false;
        }

    }
}
