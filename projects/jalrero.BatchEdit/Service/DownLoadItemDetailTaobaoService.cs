/*
 * Downloads full item details for a batch of queued items and stores them locally. StartDownload
 * starts a coordinator thread running DownloadItem. DownloadItem counts rows already settled,
 * queues the rest in _onlineKeyList and deals them round-robin to at most five background workers.
 * Each worker calls DownloadSingleItem, which fetches one item, lets Download map it into local
 * entities and save them through the DAO, records state 1 or 2 on the queue row and removes its
 * key. The coordinator polls until that list empties or _inExc is cleared, then raises DownloadEnd
 * once; StopDownload clears _inExc.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using System.Web;
using Top.Api.Response;
using Top.Api.Domain;
using Top.Api.Request;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.DbEntity;
using jalrero.BatchEdit.IDao;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.BatchEdit.Service
{
    /// <summary>
    /// 下载淘宝产品详细信息服务类
    /// </summary>
    public class DownLoadItemDetailTaobaoService : IDownLoadItemDetailService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 字段
        /// <summary>
        /// Set once in the constructor and shared by every worker thread. Download calls its
        /// SaveItemDetail for each mapped item, and UpdateSpWaitDownloadItem calls its method of
        /// the same name to write a row's download state and message.
        /// </summary>
        private IDownLoadItemDetailTaobaoDao _downLoadItemDetailDao;

        /// <summary>
        /// 用于判断外部是否将流程控制为中断状态(用于中途停止下载商品详情)，
        /// 为了多线程下载，所以将该值设为成全局变量
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// One-shot latch for the end event. DownloadItem sets it to 1 when a run starts, and the
        /// first FireDownloadEndThreadSafe call swaps it back to 0. Both the no-work path and the
        /// finally block call that method, yet DownloadEnd is raised once per run.
        /// </summary>
        private int _endPending;
        /// <summary>
        /// 待下载淘宝商品线上NumeId集合
        /// </summary>
        private IList<string> _onlineKeyList;
        /// <summary>
        /// 是否抓取促销价
        /// </summary>
        private bool _isSnatchpromoPrice;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dao"></param>
        public DownLoadItemDetailTaobaoService(IDownLoadItemDetailTaobaoDao dao)
        {
            _downLoadItemDetailDao = dao;
        }
        #endregion

        #region 外部公开访问接口
        #region 属性接口
        /// <summary>
        /// 用于返回下载结束后需要报告给外部的参数对象
        /// </summary>
        public DownloadEndViewEntity DownloadEndViewEntity { get; set; }

        /// <summary>
        /// 是否抓取促销价
        /// </summary>
        private bool IsSnatchPromoPrice
        {
            get
            {
                return _isSnatchpromoPrice;
            }
        }
        #endregion
        #region 事件相关接口
        /// <summary>
        /// 事件:用于通知外部(主页面)下载进度变化事件
        /// </summary>
        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;

        /// <summary>
        /// 事件:用于通知外部(主页面)所有商品下载结束事件
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 事件:用于通知外部(主页面)所有商品下载结束事件 - 标准模式调用
        /// </summary>
        private void FireDownloadEnd()
        {
            // An event with no subscribers is null, and invoking it would throw
            // NullReferenceException, so the call is skipped when nothing is attached.
            if (this.DownloadEnd != null)
            {
                this.DownloadEnd();
            }
        }

        /// <summary>
        /// 事件:用于通知外部(主页面)所有商品下载结束事件 - 线程安全模式调用
        /// </summary>
        private void FireDownloadEndThreadSafe()
        {
            // _endPending is a one-shot "not yet reported" latch, so a second call is a no-op.
            // Clearing _inExc also makes any worker still running stop at its next check and skip
            // saving.
            if (Interlocked.Exchange(ref _endPending, 0) == 0)
            {
                return;
            }
            _inExc = false;
            // InvokeRequired is true when the caller runs on a thread other than the one that
            // created the label control. Control.Invoke then runs the handler on that UI thread
            // and blocks the caller until it has finished, so DownloadEnd subscribers can touch
            // controls directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel del = new FireDownloadEndDel(this.FireDownloadEnd);
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                this.FireDownloadEnd();
            }
        }

        /// <summary>
        /// 事件:用于通知外部(主页面)支前一个商品已处理完成，可更新进度条信息
        /// 标准模式调用
        /// </summary>
        private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (this.DownloadItemInfoProgressChanged != null)
            {
                this.DownloadItemInfoProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 事件:用于通知外部(主页面)支前一个商品已处理完成，可更新进度条信息
        /// 线程安全模式调用
        /// </summary>
        private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // Uses the same marshalling as the end event: a worker calling from its own thread is
            // held in Invoke until the UI thread has handled this progress snapshot. Each call
            // passes its own ProgressBarViewEntity, so snapshots from different workers never
            // share an object.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = new FireProgressChangedDel(this.FireDownloadItemInfoProgressChanged);
                ToolServer.InvokeLabel.Invoke(del, new object[] { viewEntity });
            }
            else
            {
                this.FireDownloadItemInfoProgressChanged(viewEntity);
            }
        }
        #endregion

        #region 开始或停止下载商品详情
        /// <summary>
        /// 开始下载商品详情
        /// </summary>
        /// <param name="listWaitDownloadItem"></param>
        public void StartDownload(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            // A null or empty list starts no thread at all, so no progress event and no
            // DownloadEnd event is raised for such a call.
            if (listWaitDownloadItem == null || listWaitDownloadItem.Count <= 0)
            {
                return;
            }
            // The coordinator thread keeps the default foreground setting, unlike the workers it
            // starts. StartDownload returns as soon as the thread is started, and the caller
            // learns that the run is over only through DownloadEnd.
            Thread downloadItemThread = new Thread(new ParameterizedThreadStart(DownloadItem));
            downloadItemThread.Start(listWaitDownloadItem);
        }

        /// <summary>
        /// 下载商品详情
        /// </summary>
        /// <param name="items"></param>
        public void DownloadItem(Object items)
        {
            try
            {
                // The as-cast yields null for an argument of any other type. That case then
                // returns at the empty check below and still passes through the finally block.
                IList<Sp_waitDownloadItem> listWaitDownloadItem = items as IList<Sp_waitDownloadItem>;

                //设置下载标志
                _inExc = true;
                // Arms the end latch for this run. Every exit from the try block reaches the
                // finally block, which reports the end through FireDownloadEndThreadSafe, and the
                // latch keeps that report to one.
                _endPending = 1;

                //要下载详情的商品NumeId列表
                _onlineKeyList = new List<string>();

                //操作失败总数
                int failCount = 0;
                //操作成功总数
                int successCount = 0;

                //下载结束时向外部汇报的参数对象
                DownloadEndViewEntity = new DownloadEndViewEntity();


                // An empty or wrongly typed argument returns here. The finally block then finds
                // the fresh key list empty, skips waiting and raises DownloadEnd once, because the
                // latch was just armed.
                if (listWaitDownloadItem == null || listWaitDownloadItem.Count <= 0)
                {
                    return;
                }

                // The shop is read from the first row only. That single Sys_shop is attached to
                // every request built below and is used for every API call and every state update
                // in this run.
                Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(listWaitDownloadItem[0].Shopid);
                // When no shop is found nothing is queued. The finally block sees an empty key
                // list and raises the end event straight away.
                if (shop == null)
                {
                    Log.WriteLog("获取网店失败");
                    return;
                }

                #region 分级下载

                //计数已下载成功和下载已失败的记录数
                foreach (Sp_waitDownloadItem entity in listWaitDownloadItem)
                {
                    // Rows in state 1 or 2 are only counted and are not fetched again; any other
                    // state puts the key into the work list. Example: states 1, 2, 0, 0 give
                    // successCount 1, failCount 1 and two keys to download.
                    if (entity.Downloadstate == 1) //已下载成功的
                    {
                        successCount += 1;
                    }
                    else if (entity.Downloadstate == 2) //已下载失败
                    {
                        failCount += 1;
                    }
                    else //未下载的才需要重新下载
                    {
                        _onlineKeyList.Add(entity.Onlinekey);
                    }
                }

                //如果没有需要下载详情的商品，直接中断下载
                if (_onlineKeyList.Count == 0)
                {
                    // Every row is already settled, so the end is reported here. The finally
                    // block's own call then finds the latch cleared and does nothing.
                    FireDownloadEndThreadSafe();
                    return;
                }

                //实例化进度条实体
                ProgressBarViewEntity pBarViewEntity = new ProgressBarViewEntity();
                // The bar starts part-filled with rows settled in earlier runs. Example: 10 rows,
                // of which 3 succeeded and 1 failed before, give MaxValue 10 and CurValue 4.
                pBarViewEntity.MaxValue = listWaitDownloadItem.Count;
                pBarViewEntity.CurValue = successCount + failCount;

                //下载完成后需要报告给外部的参数集合
                DownloadEndViewEntity.TotalCount = listWaitDownloadItem.Count;
                // DownloadEndViewEntity is shared with all workers, which add to SuccessCount and
                // FailCount as each item finishes. TotalCount stays the full list size, so
                // progress always counts previously settled rows as done.
                DownloadEndViewEntity.SuccessCount = successCount;
                DownloadEndViewEntity.FailCount = failCount;


                //为进度条窗口传递帮助信息
                SetTaskAndProgressInfo(ref pBarViewEntity);
                //通知外部下载工作开始
                FireDownloadItemInfoProgressChangedThreadSafe(pBarViewEntity);


                ItemSellerGetRequest itemGetRequest = null;
                ItemSellerGetResponse itemGetResponse = new ItemSellerGetResponse();
                // Field list sent with every ItemSellerGet call. Download and its helpers read
                // from these fields: props_name feeds GetLstPropsDTO, property_alias and prop_img
                // feed the alias and image maps, sku feeds the sell-property rows, and desc
                // becomes the item content.
                string requestFields = "cid,title,stuff_status,location.state,location.city,"
                           + "type,price,increment,num,valid_thru,freight_payer,postage_id,"
                           + "post_fee,express_fee,ems_fee,approve_status,violation,"
                           + "is_timing,list_time,has_showcase,sell_promise,has_invoice,"
                           + "has_warranty,outer_id,num_iid,delist_time,detail_url,"
                           + "seller_cids,input_pids,props,sku,input_str,"
                           + "property_alias,prop_img.url,prop_img.properties,"
                           + "property_alias,prop_img,has_discount,props_name,desc,item_img,"
                           + "pic_url,auction_point";
                // Appends the food-security block read by GetSpFoodSecurity. It also appends
                // stock, weight, size, after-sale and sell-point fields, which the end of
                // GetPrdBaseInfo copies into the item.
                requestFields += ",food_security";
                requestFields += ",sub_stock,item_weight,item_size,after_sale_id,sell_point";

                string itemNumId = string.Empty;

                DownloadSingleItemTaobaoInfo downloadSingleItemInfo = null;

                /*由于使用多线程下载要考虑到数据库和临时文件的读写权限问题，最多支持5个线程*/
                IList<DownloadSingleItemTaobaoInfo> lstdownloadSingleItemInfo1 = new List<DownloadSingleItemTaobaoInfo>();
                IList<DownloadSingleItemTaobaoInfo> lstdownloadSingleItemInfo2 = new List<DownloadSingleItemTaobaoInfo>();
                IList<DownloadSingleItemTaobaoInfo> lstdownloadSingleItemInfo3 = new List<DownloadSingleItemTaobaoInfo>();
                IList<DownloadSingleItemTaobaoInfo> lstdownloadSingleItemInfo4 = new List<DownloadSingleItemTaobaoInfo>();
                IList<DownloadSingleItemTaobaoInfo> lstdownloadSingleItemInfo5 = new List<DownloadSingleItemTaobaoInfo>();
                // A request object is built for every pending key before any worker starts. A stop
                // during this loop ends it early, so the keys after that point are never assigned
                // to a worker.
                for (int i = 0; i < _onlineKeyList.Count; i++)
                {
                    if (!this._inExc) //如果外部要求中断，立即中断下载后台逻辑
                    {
                        break;
                    }
                    itemNumId = _onlineKeyList[i];
                    //调用接口获取商品详情
                    itemGetRequest = new ItemSellerGetRequest();
                    itemGetRequest.Fields = requestFields;
                    // The key is stored as text on the queue row; DataConvert.ToLong turns it into
                    // the numeric item id that the request carries.
                    itemGetRequest.NumIid = DataConvert.ToLong(itemNumId);
                    downloadSingleItemInfo = new DownloadSingleItemTaobaoInfo();
                    downloadSingleItemInfo.OnlineKey = itemNumId;
                    downloadSingleItemInfo.ItemGetRequest = itemGetRequest;
                    downloadSingleItemInfo.shop = shop;
                    // Keys are dealt round-robin by index. With 12 keys, list 1 gets indexes 0, 5
                    // and 10, list 2 gets 1, 6 and 11, list 3 gets 2 and 7, list 4 gets 3 and 8,
                    // and list 5 gets 4 and 9. At most five workers run, and their loads differ by
                    // at most one.
                    if (i % 5 == 0)
                    {
                        lstdownloadSingleItemInfo1.Add(downloadSingleItemInfo);
                    }
                    else if (i % 5 == 1)
                    {
                        lstdownloadSingleItemInfo2.Add(downloadSingleItemInfo);
                    }
                    else if (i % 5 == 2)
                    {
                        lstdownloadSingleItemInfo3.Add(downloadSingleItemInfo);
                    }
                    else if (i % 5 == 3)
                    {
                        lstdownloadSingleItemInfo4.Add(downloadSingleItemInfo);
                    }
                    else
                    {
                        lstdownloadSingleItemInfo5.Add(downloadSingleItemInfo);
                    }

                }
                // Only non-empty lists get a thread, so two pending keys start two workers. These
                // threads are marked as background, so they do not keep the process alive once
                // foreground threads end.
                if (lstdownloadSingleItemInfo1.Count > 0)
                {
                    Thread thread11 = new Thread(new ParameterizedThreadStart(this.BeginDownloadUseOtherThread));
                    thread11.IsBackground = true;
                    thread11.Start(lstdownloadSingleItemInfo1);
                }
                if (lstdownloadSingleItemInfo2.Count > 0)
                {
                    Thread thread22 = new Thread(new ParameterizedThreadStart(this.BeginDownloadUseOtherThread));
                    thread22.IsBackground = true;
                    thread22.Start(lstdownloadSingleItemInfo2);
                }
                if (lstdownloadSingleItemInfo3.Count > 0)
                {
                    Thread thread33 = new Thread(new ParameterizedThreadStart(this.BeginDownloadUseOtherThread));
                    thread33.IsBackground = true;
                    thread33.Start(lstdownloadSingleItemInfo3);
                }
                if (lstdownloadSingleItemInfo4.Count > 0)
                {
                    Thread thread44 = new Thread(new ParameterizedThreadStart(this.BeginDownloadUseOtherThread));
                    thread44.IsBackground = true;
                    thread44.Start(lstdownloadSingleItemInfo4);
                }
                if (lstdownloadSingleItemInfo5.Count > 0)
                {
                    Thread thread55 = new Thread(new ParameterizedThreadStart(this.BeginDownloadUseOtherThread));
                    thread55.IsBackground = true;
                    thread55.Start(lstdownloadSingleItemInfo5);
                }




                #endregion
            }
            catch (Exception exc)
            {
                // Clearing _inExc here makes the finally block stop waiting; the end event is still
                // raised there.
                _inExc = false;
                Log.WriteLog(exc);
            }
            finally
            {
                // Polls once a second while any key is still pending, so the wait ends when every
                // worker has removed its keys. It also ends when a stop or an exception clears
                // _inExc; keys still in the list then stay there.
                while (_onlineKeyList != null && _onlineKeyList.Count > 0)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                // Raised at most once per run, also for a run stopped by StopDownload or ended by
                // an exception: FireDownloadEndThreadSafe returns when the run's end was already
                // reported.
                FireDownloadEndThreadSafe();
                // When this coordinator is not the UI thread, which is the case after
                // StartDownload, it aborts itself after reporting the end. Thread.Abort on the
                // current thread raises ThreadAbortException, which ends the thread.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Worker body for one round-robin share. It processes its items in order and checks _inExc
        /// before each one, so a stop takes effect between items. An exception that escapes
        /// DownloadSingleItem ends this worker's share and is only logged.
        /// </summary>
        private void BeginDownloadUseOtherThread(object objListInfo)
        {
            try
            {
                IList<DownloadSingleItemTaobaoInfo> lstDownLoad = objListInfo as IList<DownloadSingleItemTaobaoInfo>;
                if (lstDownLoad == null || lstDownLoad.Count <= 0)
                {
                    return;
                }
                foreach (DownloadSingleItemTaobaoInfo entity in lstDownLoad)
                {
                    //如果外部要求中断，立即中断下载后台逻辑
                    if (!_inExc)
                    {
                        // Returning ends this worker only. The other workers stop at their own
                        // next check of the flag.
                        return;
                    }
                    //下载商品详情
                    DownloadSingleItem(entity);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载淘宝商品时出现异常", ex);
            }
            finally
            {
                // When running off the UI thread, the worker aborts itself the same way the
                // coordinator does.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }

        }

        /// <summary>
        /// 下载单个商品
        /// </summary>
        /// <param name="downloadSingleItemInfo">商品详情</param>
        private void DownloadSingleItem(DownloadSingleItemTaobaoInfo downloadSingleItemInfo)
        {
            // After a stop the item is left untouched. No API call is made, no state is written,
            // and because this return comes before the try block, its key stays in _onlineKeyList.
            if (!_inExc || downloadSingleItemInfo == null)
            {
                return;
            }
            string onlinekey = string.Empty;
            try
            {
                onlinekey = downloadSingleItemInfo.OnlineKey;

                //调用接口获取商品详情
                ItemSellerGetResponse itemGetResponse = ToolServer.Taobao.Item.ItemSellerGet(downloadSingleItemInfo.ItemGetRequest, downloadSingleItemInfo.shop.Id);
                string tErrMsg = string.Empty;
                // A null response counts as a failure. The queue row is set to state 2 with a
                // fixed message and FailCount grows. The finally block still removes the key and
                // reports progress.
                if (itemGetResponse == null)
                {
                    tErrMsg = "ItemGetResponse请求失败";
                    Log.WriteLog(tErrMsg);
                    UpdateSpWaitDownloadItem(onlinekey, downloadSingleItemInfo.shop, 2, tErrMsg);
                    DownloadEndViewEntity.FailCount += 1;
                    //下载单个商品详情也要单独处理
                    return;
                }
                // On an API error the sub-error text, when present, replaces the main message. The
                // item id is then appended before the text is logged and stored as the row's
                // failure message.
                if (itemGetResponse.IsError)
                {
                    tErrMsg = itemGetResponse.ErrMsg;
                    if (!string.IsNullOrEmpty(itemGetResponse.SubErrMsg))
                    {
                        tErrMsg = itemGetResponse.SubErrMsg;
                    }
                    tErrMsg += "，NumIid为" + onlinekey;
                    Log.WriteLog(tErrMsg);
                    UpdateSpWaitDownloadItem(onlinekey, downloadSingleItemInfo.shop, 2, tErrMsg);
                    DownloadEndViewEntity.FailCount += 1;
                    //下载单个商品详情也要单独处理
                    return;
                }
                // Download maps and saves the item. Only when it returns without throwing is the
                // row marked state 1 and counted as a success; a throw from the API call, the
                // mapping or the save lands in the catch below.
                Download(itemGetResponse, downloadSingleItemInfo.shop, onlinekey);
                //修改下载状态
                UpdateSpWaitDownloadItem(onlinekey, downloadSingleItemInfo.shop, 1, string.Empty);
                DownloadEndViewEntity.SuccessCount += 1;
            }
            catch (Exception exc)
            {
                // Any exception marks the row failed, with the exception message as its text. A
                // second failure while writing that state is logged and swallowed, so the item is
                // still counted as failed and its key is still removed.
                Log.WriteLog("NumIid为" + onlinekey, exc);

                //修改下载状态
                try
                {
                    UpdateSpWaitDownloadItem(onlinekey, downloadSingleItemInfo.shop, 2, exc.Message);
                }
                catch (Exception updateExc)
                {
                    Log.WriteLog("NumIid为" + onlinekey, updateExc);
                }
                DownloadEndViewEntity.FailCount += 1;
            }
            finally
            {
                // The key list is shared by all workers, so each removal locks on the list itself.
                // Its shrinking count is what the coordinator's finally block waits on.
                lock (_onlineKeyList)
                {
                    _onlineKeyList.Remove(onlinekey);
                }
                //进度条信息
                ProgressBarViewEntity pBarViewEntity = new ProgressBarViewEntity();
                pBarViewEntity.MaxValue = DownloadEndViewEntity.TotalCount;
                // Progress counts every row no longer pending, whichever worker finished it.
                // Example: TotalCount 10 with 3 keys left gives CurValue 7.
                pBarViewEntity.CurValue = DownloadEndViewEntity.TotalCount - _onlineKeyList.Count;

                //为进度条窗口传递帮助信息
                SetTaskAndProgressInfo(ref pBarViewEntity);
                FireDownloadItemInfoProgressChangedThreadSafe(pBarViewEntity);
            }
        }

        /// <summary>
        /// 下载(单个商品详情)
        /// </summary>
        /// <param name="itemGetResponse"></param>
        /// <param name="shopInfo"></param>
        private void Download(ItemSellerGetResponse itemGetResponse, Sys_shop shop, string onlineKey)
        {
            //注意此处只向数据库发送一次请求，因为接口ItemSellerGet的返回信息太丰富了
            //如果是获取完整商品详情信息，则需要循环发出十多次请求进行补全

            //获取本系统和网店ID
            int sysId = shop.Sysid;
            int shopId = shop.Id;

            // Collects every part of one item. SaveItemDetail receives it as a whole only at the
            // end, after all lookups and parsing have succeeded.
            ItemDetailTaobaoViewEntity itemDetailTaobaoViewEntity = new ItemDetailTaobaoViewEntity();

            //获取网店分类信息
            IList<Sys_shopSort> sysShopShortList = null;

            //获取图片信息
            Dictionary<string, ItemImg> tempDicPictureNameAndItemImg = null;

            //获取商品详情电子表格
            Sp_item spItem = GetPrdBaseInfo(shop, itemGetResponse.Item, out sysShopShortList, out tempDicPictureNameAndItemImg);
            // The item is stamped with the current task id from CommonData and with the shop's
            // system and shop ids, overriding the ids GetPrdBaseInfo set.
            spItem.Taskid = CommonData.Task.Id;
            spItem.Sysid = sysId;
            spItem.Shopid = shopId;
            //开始获取产品所属商品系统分类
            //本系统选择的有可能是N级，实际系统返回的有可能不是N级
            //通过cid 和 本系统已选的分类ID查找相应的系统分类对象
            Sys_sysSort tempSysSysSort = ToolServer.ProductData.GetSortBySysIdAndKeys(shop.Sysid,
                        itemGetResponse.Item.Cid.ToString());
            // sortId stays 0 when the online category id has no local system sort. The property,
            // value and sell-property lookups then run with 0, the legacy parser is chosen, and
            // GetSpSysSort returns null.
            int sortId = 0;
            if (tempSysSysSort != null) //获取系统系统信息
            {
                sortId = tempSysSysSort.Id;
                spItem.Syssortid = sortId;
                spItem.Syssortkeys = tempSysSysSort.Keys;
            }
            //获取产品分类对应的属性值列表
            IList<Sys_sysProperty> sysSysPropertyList = ToolServer.ProductData.GetPropertyBySortId(sortId);

            //根据属性值继续获取属性值信息
            DataTable dtPropertyValue = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);

            // Filled as an out value by whichever property parser runs. It maps an online pid:vid
            // key such as 123456:987654 to the local value and display name that
            // GetSpSellPropertyList attaches to each SKU pair.
            Dictionary<string, SellProInfo> dicProValueAndSellProInfos = new Dictionary<string, SellProInfo>();
            itemDetailTaobaoViewEntity.SpItem = spItem;
            itemDetailTaobaoViewEntity.SpFodSecurity = GetSpFoodSecurity(itemGetResponse.Item);
            //存储销售属性产品信息
            bool isNewSellPro = tempSysSysSort != null && tempSysSysSort.IsNewSellPro;
            IList<Sp_property> tempSpPropertyList = null;
            //解析通道
            if (isNewSellPro)
            {
                tempSpPropertyList = SetNewspPropertyList(itemGetResponse.Item, sysSysPropertyList, dtPropertyValue,
                                                 sortId, out dicProValueAndSellProInfos);
            }
            else
            {
                tempSpPropertyList = SetspPropertyList(itemGetResponse.Item, sysSysPropertyList, dtPropertyValue,
                                                      sortId, out dicProValueAndSellProInfos);
            }
            // Stamps shop id, system id and modify time on each parsed property.
            itemDetailTaobaoViewEntity.SpPropertyList = GetSpPropertyList(tempSpPropertyList, shopId, sysId);

            // Sell-property rows are built only when the sort has sell properties. The item price
            // is then replaced by tempMinMoney, which starts at the item's own price and is
            // lowered only by a smaller promotion SKU price.
            IList<Sys_sysProperty> lstSellPro = ToolServer.ProductData.GetSellPropertyBySortId(sortId);
            decimal tempMinMoney = spItem.Price;
            {
                if (lstSellPro != null && lstSellPro.Count > 0)
                {
                    GetItemPromoPrice.TaobaoPromoPriceEntity entity = null;
                    itemDetailTaobaoViewEntity.SpSellPropertyList = GetSpSellPropertyList(itemGetResponse.Item, shop.Sysid,
                         shop.Id, dicProValueAndSellProInfos, entity, ref tempMinMoney);
                    spItem.Price = tempMinMoney;
                }
            }

            //设置图片
            itemDetailTaobaoViewEntity.SpPicturesList = TransAndSavePicture(tempDicPictureNameAndItemImg);

            //设置产品详情
            itemDetailTaobaoViewEntity.SpItemContent = GetSpItemContent(itemGetResponse.Item.Desc);

            //设置网店分类信息
            itemDetailTaobaoViewEntity.SpShopSortList = GetSpShopSortList(sysShopShortList, shopId);

            //设置产品所属系统分类信息
            itemDetailTaobaoViewEntity.SpSysSort = GetSpSysSort(tempSysSysSort, shopId, sysId, sortId);

            //下载完成，保存
            if (_inExc)
            {
                // After a stop during mapping, nothing is saved. UpdateSpWaitDownloadItem also
                // skips its write in that case, so the queue row keeps its previous state.
                _downLoadItemDetailDao.SaveItemDetail(itemDetailTaobaoViewEntity);
            }
        }
        #endregion
        #endregion
        #region 图片
        /// <summary>
        /// 转转并保存图片
        /// </summary>
        /// <param name="tempDicPictureNameAndItemImg"></param>
        /// <returns></returns>
        private IList<Sp_pictures> TransAndSavePicture(Dictionary<string, ItemImg> dicTempPictureNameAndItemImg)
        {
            // Null or empty input yields null rather than an empty list, so SpPicturesList is null
            // for items without images.
            if (dicTempPictureNameAndItemImg == null || dicTempPictureNameAndItemImg.Count <= 0)
            {
                return null;
            }

            IList<Sp_pictures> lstEntSpPictures = new List<Sp_pictures>();


            ImageOperator imageOperator = new ImageOperator();
            string tPictureName = string.Empty;
            Sp_pictures entity;
            // Keys are image URLs from GetDicTempPictureNameAndItemImg, which already drops empty
            // URLs, so each distinct URL gives one picture row.
            foreach (KeyValuePair<string, ItemImg> kv in dicTempPictureNameAndItemImg)
            {
                if (string.IsNullOrEmpty(kv.Key))
                {
                    continue;
                }
                entity = new Sp_pictures();
                // Only the URL, the image id as text and its position are copied into the picture
                // row; no image file is read or written in this loop.
                entity.Url = kv.Value.Url;
                entity.Keys = DataConvert.ToString(kv.Value.Id);
                entity.Picindex = DataConvert.ToInt(kv.Value.Position);
                lstEntSpPictures.Add(entity);
            }

            return lstEntSpPictures;
        }
        #endregion

        #region 获取产品详情中非基础信息部分
        /// <summary>
        /// 获取产品销售属性产品信息
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sysId"></param>
        /// <param name="shopId"></param>
        /// <param name="dicProValueAndSellProInfos"></param>
        /// <param name="minPrice"></param>
        /// <returns></returns>
        private IList<Sp_sellProperty> GetSpSellPropertyList(Item item, int sysId, int shopId, Dictionary<string, SellProInfo> dictParam, GetItemPromoPrice.TaobaoPromoPriceEntity entity, ref decimal minPrice)
        {
            // Builds one Sp_sellProperty per SKU. Each SKU's property string is split into pairs,
            // and every pair whose pid:vid key is in dictParam adds
            // localValue:propertyName:localName to Sellproinfos (joined by '|') and
            // propertyName:localName to Name (joined by ';').
            IList<Sp_sellProperty> lstEntSellSp = new List<Sp_sellProperty>();
            Sp_sellProperty entSellSp = null;

            string tempProValue = string.Empty;
            string tempProdName = string.Empty;
            StringBuilder tempProInfos = null;
            StringBuilder tempSellProName = null;
            //value格式:123456:987654  属性值ID:属性ID
            string pattern = @"(?<proValue>\d*:\d*):(?<parentProName>.*?):.*?;";

            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            MatchCollection mn = null;

            //将某个商品下的所有SKUS中最高价格取出来
            decimal nowMinPrice = new decimal(0);
            // The first non-zero price (promo preferred over plain) seeds nowMinPrice, and later
            // ones replace it only when larger, so it ends as the highest such price. Example:
            // promo 0 with price 50, then promo 40, then promo 60 gives 50, 50, 60.
            if (entity != null && entity.availSKUs != null)
            {
                foreach (KeyValuePair<string, GetItemPromoPrice.AvailSKU> kv in entity.availSKUs)
                {
                    if (nowMinPrice == new decimal(0))
                    {
                        if (DataConvert.ToDecimal(kv.Value.promoPrice) != new decimal(0))
                        {
                            nowMinPrice = DataConvert.ToDecimal(kv.Value.promoPrice);
                        }
                        else if (DataConvert.ToDecimal(kv.Value.price) != new decimal(0))
                        {
                            nowMinPrice = DataConvert.ToDecimal(kv.Value.price);
                        }

                    }
                    else
                    {
                        if (DataConvert.ToDecimal(kv.Value.promoPrice) != new decimal(0))
                        {
                            if (nowMinPrice < DataConvert.ToDecimal(kv.Value.promoPrice))
                            {
                                nowMinPrice = DataConvert.ToDecimal(kv.Value.promoPrice);
                            }
                        }
                        else if (DataConvert.ToDecimal(kv.Value.price) != new decimal(0))
                        {
                            if (nowMinPrice < DataConvert.ToDecimal(kv.Value.price))
                            {
                                nowMinPrice = DataConvert.ToDecimal(kv.Value.price);
                            }
                        }
                    }
                }
            }

            // A null item or an item without SKUs returns an empty list.
            if (item != null && item.Skus != null)
            {
                foreach (Top.Api.Domain.Sku sku in item.Skus)
                {
                    tempProInfos = new StringBuilder();
                    tempSellProName = new StringBuilder();
                    mn = Regex.Matches(sku.PropertiesName + ";", pattern, RegexOptions.IgnoreCase);
                    // A SKU whose property string yields no matches gets no row at all.
                    if (mn == null || mn.Count <= 0)
                    {
                        continue;
                    }
                    foreach (Match gm in mn)
                    {
                        if (!gm.Success)
                        {
                            continue;
                        }
                        if (!gm.Groups["proValue"].Success)
                        {
                            continue;
                        }
                        if (!gm.Success)
                        {
                            continue;
                        }
                        if (!gm.Groups["parentProName"].Success)
                        {
                            continue;
                        }
                        tempProValue = gm.Groups["proValue"].Value;
                        // Pairs unknown to dictParam are dropped. A SKU whose pairs are all
                        // unknown still gets a row, with empty Sellproinfos and Name.
                        if (!dictParam.ContainsKey(tempProValue))
                        {
                            //如果系统中不存相应的属性值则不保存
                            continue;
                        }
                        tempProdName = gm.Groups["parentProName"].Value + ":" + dictParam[tempProValue].Name;


                        // A '|' inside the names becomes '*' because '|' separates entries in
                        // Sellproinfos. The trailing separator is trimmed when the row is filled.
                        tempProInfos.Append(dictParam[tempProValue].Value + ":" + tempProdName.Replace('|', '*') + "|");
                        tempSellProName.Append(tempProdName + ";");
                    }
                    entSellSp = new Sp_sellProperty();
                    entSellSp.Shopid = shopId;
                    entSellSp.Sysid = sysId;
                    entSellSp.Sellproinfos = tempProInfos.ToString().Trim('|');
                    // Promotion pricing applies only when snatching is on and promotion data
                    // exists. A SKU found by isContains takes its promo price, or else its plain
                    // price, and either value lowers minPrice when smaller. A SKU not found takes
                    // nowMinPrice, or its own price when that is 0. Otherwise the SKU's own price
                    // is used.
                    if (_isSnatchpromoPrice && entity != null && entity.availSKUs != null)
                    {
                        GetItemPromoPrice.AvailSKU skuTemp = isContains(entity.availSKUs, sku.Properties);
                        if (skuTemp != null)//判断该SKU是否存在
                        {
                            if (DataConvert.ToDecimal(skuTemp.promoPrice) != new decimal(0))
                            {
                                entSellSp.Price = DataConvert.ToDecimal(skuTemp.promoPrice);
                                if (minPrice > DataConvert.ToDecimal(skuTemp.promoPrice))
                                {
                                    minPrice = DataConvert.ToDecimal(skuTemp.promoPrice);
                                }
                            }
                            else if (DataConvert.ToDecimal(skuTemp.price) != new decimal(0))
                            {
                                entSellSp.Price = DataConvert.ToDecimal(skuTemp.price);
                                if (minPrice > DataConvert.ToDecimal(skuTemp.price))
                                {
                                    minPrice = DataConvert.ToDecimal(skuTemp.price);
                                }
                            }
                        }
                        else
                        {
                            entSellSp.Price = nowMinPrice == new decimal(0) ? DataConvert.ToDecimal(sku.Price) : nowMinPrice;
                        }
                    }
                    else
                    {
                        entSellSp.Price = DataConvert.ToDecimal(sku.Price);
                    }

                    // Quantity, outer code and the joined display name are copied; the name drops
                    // its trailing ';'.
                    entSellSp.Nums = DataConvert.ToInt(sku.Quantity); //数量字段
                    entSellSp.Code = sku.OuterId;
                    entSellSp.Name = tempSellProName.ToString().Trim(';');
                    entSellSp.Modifytime = DateTime.Now;
                    lstEntSellSp.Add(entSellSp);
                }
            }
            return lstEntSellSp;
        }

        /// <summary>
        /// 获取产品属性信息
        /// </summary>
        /// <param name="spPropertyList"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        private IList<Sp_property> GetSpPropertyList(IList<Sp_property> spPropertyList, int shopId, int sysId)
        {
            // Returns a new list holding the same objects, which are stamped in place. A null
            // input yields an empty list, not null.
            IList<Sp_property> tempSpPropertyLst = new List<Sp_property>();
            if (spPropertyList == null)
            {
                return tempSpPropertyLst;
            }

            foreach (Sp_property entity in spPropertyList)
            {
                entity.Shopid = shopId;
                entity.Sysid = sysId;
                entity.Modifytime = DateTime.Now;
                tempSpPropertyLst.Add(entity);
            }

            return tempSpPropertyLst;

        }

        /// <summary>
        /// 获取产品所属系统分类详细信息
        /// </summary>
        /// <param name="sysSysSort"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <param name="sortId"></param>
        /// <returns></returns>
        private Sp_sysSort GetSpSysSort(Sys_sysSort sysSysSort, int shopId, int sysId, int sortId)
        {
            // Null when no local sort matched, so the saved item then has no system-sort entry.
            // Otherwise the name and path come from the local sort, with the given ids attached.
            if (sysSysSort == null)
            {
                return null;
            }
            Sp_sysSort entity = new Sp_sysSort();
            entity.Shopid = shopId;
            entity.Sysid = sysId;
            entity.Syssortid = sortId;
            entity.Syssortname = sysSysSort.Name;
            entity.Syssortpath = sysSysSort.Path;
            entity.Modifytime = DateTime.Now;
            return entity;
        }

        /// <summary>
        /// 获取网店分类信息
        /// </summary>
        /// <param name="sysShopSortList"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private IList<Sp_shopSort> GetSpShopSortList(IList<Sys_shopSort> sysShopSortList, int shopId)
        {
            IList<Sp_shopSort> lstEntSpShopSort = new List<Sp_shopSort>();
            Sp_shopSort entSpShopSort;
            // sysShopSortList comes from GetPrdBaseInfo, which always creates it, so an item
            // without seller categories yields an empty list here.
            foreach (Sys_shopSort temp in sysShopSortList)
            {
                entSpShopSort = new Sp_shopSort();
                entSpShopSort.Shopid = shopId;
                entSpShopSort.Shopsortid = temp.Id;
                entSpShopSort.Shopsort = temp.Sortname;
                entSpShopSort.Modifytime = DateTime.Now;
                lstEntSpShopSort.Add(entSpShopSort);
            }
            return lstEntSpShopSort;
        }

        /// <summary>
        /// 获取产品详情html代码
        /// </summary>
        /// <param name="desc"></param>
        /// <returns></returns>
        private Sp_itemContent GetSpItemContent(string desc)
        {
            Sp_itemContent entity = new Sp_itemContent();
            // The API description arrives HTML-encoded and is decoded once before it is stored as
            // the item content.
            entity.Content = HttpUtility.HtmlDecode(desc);
            entity.Modifydate = DateTime.Now;
            return entity;
        }

        /// <summary>
        /// 计算产品属性信息(不适应于新版的销售属性)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sysSysPropertyList"></param>
        /// <param name="dtPropertyValue"></param>
        /// <param name="sortId"></param>
        /// <param name="dicProValueAndSellProInfos"></param>
        /// <returns></returns>
        private IList<Sp_property> SetspPropertyList(Item item, IList<Sys_sysProperty> sysSysPropertyList,
                                                                   DataTable dtPropertyValue,
                                                                   int sortId,
                                                                   out Dictionary<string, SellProInfo>
                                                                       dicProValueAndSellProInfos)
        {
            //最后要保存的本系统属性值列表
            IList<Sp_property> tempSpPropertyList = new List<Sp_property>();

            // Legacy parser for props_name pairs. A pid naming a top-level free-text property
            // becomes one row with the online value name. Otherwise the pid:vid key is looked up
            // among local values, then by name under the pid, then as pid:-1. A matched value can
            // add alias or image children and child properties, and is recorded for the SKU step.
            IList<Sys_sysProperty> tempSysSysPropertyList = ToolServer.ProductData.GetPropertyBySortId(sortId);
            //Key:淘宝属性的属性ID
            //Value:属性ID对应的本系统属性对象
            //用于根据商品详情属性部分的属性ID查询相应的本系统属性对象
            Dictionary<string, Sys_sysProperty> dictAllSysSysPropertys =
                new Dictionary<string, Sys_sysProperty>();

            List<string> proSellList = new List<string>();//判断是否是销售属性

            // Top-level free-text (Valuetype 2) properties are indexed by their online key. Each
            // property flagged Issellpro adds its local id as text to proSellList, which later
            // sets Issellpro on every row.
            if (sysSysPropertyList != null)
            {
                foreach (Sys_sysProperty entity in sysSysPropertyList)
                {
                    if (entity.Valuetype == 2 && entity.Parentid == 0)
                    {
                        dictAllSysSysPropertys[entity.Keys] = entity;
                    }
                    if (entity.Issellpro)
                    {
                        proSellList.Add(DataConvert.ToString(entity.Id));
                    }
                }
            }

            //属性值KEY与本系统属性值数据行的字典
            Dictionary<string, DataRow> dictValueAndDataRow = new Dictionary<string, DataRow>();
            // Value rows are indexed by their Value column, the online pid:vid key; a later row
            // with the same Value replaces the earlier one.
            foreach (DataRow row in dtPropertyValue.Rows)
            {
                dictValueAndDataRow[DataConvert.ToString(row["Value"])] = row;
            }
            dicProValueAndSellProInfos = new Dictionary<string, SellProInfo>();
            SellProInfo info = null;
            int tab = 0;
            // Returns only after the out dictionary is created, so a null item still gives the
            // caller an empty, non-null map.
            if (item == null)
            {
                return tempSpPropertyList;
            }

            //属性值KEY与属性别名、属性图片的字典
            Dictionary<string, PropertyAliasViewEntity> dictPropertyAlias = new Dictionary<string, PropertyAliasViewEntity>();
            PropertyAliasViewEntity aliasEntity = new PropertyAliasViewEntity();
            string tempPropertyValue = string.Empty;
            string tempAlias = string.Empty;
            // Alias entries are keyed by pid:vid. Property images seed entries with an image URL,
            // and property_alias entries add or overwrite the alias on the same key.
            if (item.PropImgs != null && item.PropImgs.Count > 0)
            {
                foreach (PropImg propImg in item.PropImgs)
                {
                    aliasEntity = new PropertyAliasViewEntity();
                    tempPropertyValue = propImg.Properties;
                    aliasEntity.Value = tempPropertyValue;
                    aliasEntity.ImageUrl = propImg.Url;
                    dictPropertyAlias[tempPropertyValue] = aliasEntity;
                }
            }
            if (!string.IsNullOrEmpty(item.PropertyAlias))
            {
                foreach (string eachAlias in item.PropertyAlias.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // The split is at the last ':'. Example: '1627207:28320:Sky' gives key
                    // 1627207:28320 and alias Sky. An entry with no ':' or with ':' first is
                    // ignored.
                    tab = eachAlias.LastIndexOf(":");
                    if (tab > 0)
                    {
                        tempPropertyValue = eachAlias.Substring(0, tab);
                        tempAlias = eachAlias.Substring(tab + 1);
                        if (dictPropertyAlias.ContainsKey(tempPropertyValue))
                        {
                            aliasEntity = dictPropertyAlias[tempPropertyValue];
                        }
                        else
                        {
                            aliasEntity = new PropertyAliasViewEntity();
                        }
                        aliasEntity.Value = eachAlias.Substring(0, tab);
                        aliasEntity.Alias = eachAlias.Substring(tab + 1);
                        dictPropertyAlias[aliasEntity.Value] = aliasEntity;
                    }
                }
            }

            string tmpAddName = string.Empty;

            string proId = string.Empty;
            string proProKey = string.Empty;
            string proProValueKey = string.Empty;
            string proName = string.Empty;

            Sp_property sp = null;
            Dictionary<string, string> dictInputPidAndStr = GetInputPidAndStr(item);
            ImageOperator imageOperator = new ImageOperator();
            // lstProps holds the parsed props_name pairs. One dictionary maps each property name
            // to its value name, the other maps each pid:vid key to its value name; in both, a
            // later duplicate replaces the earlier one.
            List<PropsViewEntity> lstProps = GetLstPropsDTO(item.PropsName);
            Dictionary<string, string> dictPropertyName_Value = new Dictionary<string, string>();
            Dictionary<string, string> dictPropertyValue_Name = new Dictionary<string, string>();
            foreach (PropsViewEntity entProps in lstProps)
            {
                dictPropertyName_Value[entProps.PropertyName] = entProps.PropertyValueName;
                dictPropertyValue_Name[entProps.PropertyValue] = entProps.PropertyValueName;//修复：键值重复问题
            }
            //别名为空时使用属性值名称
            foreach (KeyValuePair<string, PropertyAliasViewEntity> kv in dictPropertyAlias)
            {
                // An entry created only from an image has no alias text. It takes the online value
                // name for the same key, so child rows built from it still get a name.
                if (kv.Value != null && string.IsNullOrEmpty(kv.Value.Alias) && dictPropertyValue_Name.ContainsKey(kv.Key))
                {
                    kv.Value.Alias = dictPropertyValue_Name[kv.Key];
                }
            }
            string propertyValueName = string.Empty;
            foreach (PropsViewEntity entProps in lstProps)
            {
                DataRow dr = null;
                sp = new Sp_property();
                // The regex in GetLstPropsDTO always puts a ':' in PropertyValue, so tab is never
                // -1. It is 0 only when the pid is empty, and such a pair is skipped.
                tab = entProps.PropertyValue.IndexOf(":");
                if (tab == 0)
                {
                    continue;
                }
                proProKey = entProps.PropertyValue.Remove(tab);
                // Free-text property: one row whose Value is the online value name, with no Name.
                // No alias rows, child rows or SKU mapping are made for it.
                if (dictAllSysSysPropertys.ContainsKey(proProKey))
                {
                    proId = DataConvert.ToString(dictAllSysSysPropertys[proProKey].Id);
                    sp.Propertyid = DataConvert.ToInt(proId);
                    sp.Value = entProps.PropertyValueName;

                    sp.Issellpro = proSellList.Contains(proId) ? 1 : 0;
                    tempSpPropertyList.Add(sp);
                }
                else
                {
                    proProValueKey = entProps.PropertyValue;
                    if (dictValueAndDataRow.ContainsKey(proProValueKey))
                    {
                        dr = dictValueAndDataRow[proProValueKey];
                    }
                    else
                    {
                        // A single quote found after the first character makes every quote be
                        // doubled before the name enters the quoted Select literal. The filter
                        // takes rows with that exact name whose value contains the pid text, and
                        // only the first hit is used.
                        if (entProps.PropertyValueName.IndexOf("'") > 0)
                        {
                            entProps.PropertyValueName = entProps.PropertyValueName.Replace("'", "''");
                        }
                        DataRow[] drs = dtPropertyValue.Select("name='" + entProps.PropertyValueName + "' and value like '%" + proProKey + "%'");
                        if (drs != null && drs.Length > 0)
                        {
                            dr = drs[0];
                        }
                        // The last resort is the local row keyed pid:-1. proProValueKey then holds
                        // that key, so the alias lookup and the mapping entry below use pid:-1
                        // instead of the online key.
                        if (dr == null)
                        {
                            proProValueKey = proProKey + ":-1";
                            if (dictValueAndDataRow.ContainsKey(proProValueKey))
                            {
                                dr = dictValueAndDataRow[proProValueKey];
                            }
                        }
                    }

                    if (dr != null)
                    {
                        proId = DataConvert.ToString(dr["Propertyid"]);
                        sp.Propertyid = DataConvert.ToInt(proId);
                        sp.Name = DataConvert.ToString(dr["Name"]);
                        sp.Value = DataConvert.ToString(dr["Value"]);
                        sp.Issellpro = proSellList.Contains(proId) ? 1 : 0;
                        propertyValueName = entProps.PropertyValueName;
                        tempSpPropertyList.Add(sp);

                        // With an alias or image for the key, each local child whose
                        // Parentprovalueid equals this value row's Id is checked. Valuetype 2
                        // children take the alias, and Valuetype 3 children take the image URL
                        // when there is one; both are marked as sell properties.
                        if (dictPropertyAlias.ContainsKey(proProValueKey))
                        {
                            //存在别名或图片时，添加相应的子属性
                            aliasEntity = dictPropertyAlias[proProValueKey];
                            proName = aliasEntity.Alias;
                            foreach (Sys_sysProperty childProperty in tempSysSysPropertyList)
                            {
                                if (childProperty.Parentprovalueid == DataConvert.ToInt(dr["Id"]))
                                {
                                    sp = new Sp_property();
                                    int valueType = childProperty.Valuetype;
                                    proId = DataConvert.ToString(childProperty.Id);
                                    sp.Propertyid = childProperty.Id;
                                    sp.Issellpro = proSellList.Contains(proId) ? 1 : 0;
                                    if (valueType == 2)
                                    {
                                        sp.Name = aliasEntity.Alias;
                                        sp.Value = aliasEntity.Alias;
                                        sp.Issellpro = 1;
                                        tempSpPropertyList.Add(sp);
                                    }
                                    else if (valueType == 3 && !string.IsNullOrEmpty(aliasEntity.ImageUrl))
                                    {
                                        sp.Name = aliasEntity.ImageUrl;
                                        sp.Value = aliasEntity.ImageUrl;
                                        sp.Issellpro = 1;
                                        tempSpPropertyList.Add(sp);
                                    }
                                }
                            }
                        }
                        else if (sp.Issellpro == 1 && !propertyValueName.Trim().Equals(sp.Name.Trim()))
                        {
                            //销售属性名称与本系统不一致时，添加相应的别名子属性
                            proName = propertyValueName;
                            foreach (Sys_sysProperty childProperty in tempSysSysPropertyList)
                            {
                                if (childProperty.Parentprovalueid == DataConvert.ToInt(dr["Id"]))
                                {
                                    sp = new Sp_property();
                                    int valueType = childProperty.Valuetype;
                                    proId = DataConvert.ToString(childProperty.Id);
                                    sp.Propertyid = childProperty.Id;
                                    sp.Issellpro = proSellList.Contains(proId) ? 1 : 0;
                                    if (valueType == 2)
                                    {
                                        sp.Name = propertyValueName;
                                        sp.Value = propertyValueName;
                                        sp.Issellpro = 1;
                                        tempSpPropertyList.Add(sp);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the trimmed local name becomes the display name used for
                            // SKU rows.
                            proName = DataConvert.ToString(dr["Name"]).Trim();
                        }

                        info = new SellProInfo();
                        // Maps the key to the local value's Propertyid:Id with the chosen display
                        // name; GetSpSellPropertyList looks up each SKU pair by this key.
                        info.Value = DataConvert.ToString(dr["Propertyid"]) + ":" + DataConvert.ToString(dr["Id"]);
                        info.Name = proName;
                        dicProValueAndSellProInfos[proProValueKey] = info;
                        // Adds free-text child properties of this value when the row's
                        // Haschildproperty flag is set.
                        Haschildproperty(DataConvert.ToBoolean(dr["Haschildproperty"]), sysSysPropertyList, proProValueKey, dictPropertyName_Value, proSellList, ref tempSpPropertyList);
                    }
                }

            }
            return tempSpPropertyList;
        }
        /// <summary>
        /// 获取产品属性信息，新的方式，更准确
        /// 适用于新版的销售属性
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sysSysPropertyList"></param>
        /// <param name="dtPropertyValue"></param>
        /// <param name="sortId"></param>
        /// <param name="dicProValueAndSellProInfos"></param>
        /// <returns></returns>
        private IList<Sp_property> SetNewspPropertyList(Item item, IList<Sys_sysProperty> sysSysPropertyList,
                                                                  DataTable dtPropertyValue,
                                                                  int sortId,
                                                                  out Dictionary<string, SellProInfo>
                                                                      dicProValueAndSellProInfos)
        {

            // Parser for new-style sorts. It matches existing values by alias before the online
            // name and restricts size values to one size group. A sell-property value with no
            // local match gets a row built in memory with a negative id (-1001, then -1002 and so
            // on per pid), so values added online still yield property and SKU rows.
            string proProKey = string.Empty;//属性值中的ID，如果是属性值ID就是基础属性，如果是属性ID就是销售属性
            //最后要保存的本系统属性值列表
            IList<Sp_property> tempSpPropertyList = new List<Sp_property>();

            IList<Sys_sysProperty> tempSysSysPropertyList = ToolServer.ProductData.GetPropertyBySortId(sortId);
            //Key:淘宝属性的属性ID
            //Value:属性ID对应的本系统属性对象
            //用于根据商品详情属性部分的属性ID查询相应的本系统属性对象
            Dictionary<string, Sys_sysProperty> dictAllSysSysPropertys =
                new Dictionary<string, Sys_sysProperty>();

            Dictionary<string, string> dictPropertyKeyWithId = new Dictionary<string, string>();//本系统属性Keys和本系统属性Id的对应关系

            List<string> proSellList = new List<string>();//判断是否是销售属性

            IList<Sys_sysPropertyValue> lstSysPropVal = new List<Sys_sysPropertyValue>();
            // Local id of the top-level sell property whose name contains the character checked
            // below. It stays 0 when there is none, and then no value is handled as a size.
            int sizeProID = 0;//存储尺码类型属性的编号
            // Online size-group id fixed by the first size value matched in this item. Later size
            // values belonging to another group are discarded.
            string sizeDataMapType = string.Empty;//存储尺码对应的数制
            Dictionary<string, string> dicItemSize2GroupId = new Dictionary<string, string>();//尺码对应的尺码组Id
            if (sysSysPropertyList != null)
            {
                foreach (Sys_sysProperty entity in sysSysPropertyList)
                {
                    if (entity.Valuetype == 2 && entity.Parentid == 0)
                    {
                        dictAllSysSysPropertys[entity.Keys] = entity;
                    }
                    // Every top-level property, whatever its value type, maps its online key to
                    // its local id. This is how a value unknown to the local tables is still tied
                    // to its property.
                    if (entity.Parentid == 0)
                    {
                        dictPropertyKeyWithId[entity.Keys] = DataConvert.ToString(entity.Id);
                    }
                    // When that property has local values and the sort is new-style with a
                    // size-group type, each size value in the group table is mapped to its group's
                    // online id, and the first row for a value wins. When several properties
                    // match, sizeProID keeps the last one.
                    if (entity.Issellpro && entity.Parentid == 0 && entity.Name.Contains("尺"))
                    {
                        sizeProID = entity.Id;
                        lstSysPropVal = ToolServer.ProductData.GetPropertyValuesByPropertyId(sizeProID);
                        //存在相应属性值加载相应数据
                        if (lstSysPropVal != null && lstSysPropVal.Count > 0)
                        {
                            Sys_sysSort entSort = ToolServer.ProductData.GetSortById(sortId);
                            if (entSort != null && entSort.IsNewSellPro && !string.IsNullOrEmpty(entSort.SizeGroupType))  //find size map and sizegroupid
                            {
                                DataTable dtSizeGroup = ToolServer.ProductData.GetSizeDetailTableByTypeCode(entSort.SizeGroupType, 1);
                                //线上SizeGroupId对应的尺码信息
                                if (dtSizeGroup != null)
                                {
                                    string tGroupOnlineId = string.Empty;
                                    string tTmpSizeValue = string.Empty;
                                    foreach (DataRow dr in dtSizeGroup.Rows)
                                    {
                                        tGroupOnlineId = dr["GroupOnlineId"].ToString();
                                        tTmpSizeValue = dr["SizeValue"].ToString();
                                        if (!dicItemSize2GroupId.ContainsKey(tTmpSizeValue))
                                        {
                                            dicItemSize2GroupId[tTmpSizeValue] = tGroupOnlineId;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (entity.Issellpro)
                    {
                        proSellList.Add(DataConvert.ToString(entity.Id));
                    }
                }
            }

            //属性值KEY与本系统属性值数据行的字典
            Dictionary<string, DataRow> dictValueAndDataRow = new Dictionary<string, DataRow>();
            foreach (DataRow row in dtPropertyValue.Rows)
            {
                dictValueAndDataRow[DataConvert.ToString(row["Value"])] = row;
            }
            dicProValueAndSellProInfos = new Dictionary<string, SellProInfo>();
            SellProInfo info = null;
            int tab = 0;
            if (item == null)
            {
                return tempSpPropertyList;
            }

            //临时存储属性值对应的别名和图片，在属性中查找时速度较快
            Dictionary<string, PropertyAliasViewEntity> dictNeedAddDataRow = new Dictionary<string, PropertyAliasViewEntity>();
            PropertyAliasViewEntity aliasEntity = new PropertyAliasViewEntity();
            string tempPropertyValue = string.Empty;
            string tempAlias = string.Empty;
            if (item.PropImgs != null && item.PropImgs.Count > 0)
            {
                foreach (PropImg propImg in item.PropImgs)
                {
                    aliasEntity = new PropertyAliasViewEntity();
                    tempPropertyValue = propImg.Properties;
                    aliasEntity.Value = tempPropertyValue;
                    aliasEntity.ImageUrl = propImg.Url;
                    dictNeedAddDataRow[tempPropertyValue] = aliasEntity;
                }
            }
            if (!string.IsNullOrEmpty(item.PropertyAlias))
            {
                foreach (string eachAlias in item.PropertyAlias.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    tab = eachAlias.LastIndexOf(":");
                    if (tab > 0)
                    {
                        tempPropertyValue = eachAlias.Substring(0, tab);
                        tempAlias = eachAlias.Substring(tab + 1);
                        if (tempAlias.Length > 30)
                        {
                            tempAlias = tempAlias.Substring(0, 30);
                        }
                        if (dictNeedAddDataRow.ContainsKey(tempPropertyValue))
                        {
                            aliasEntity = dictNeedAddDataRow[tempPropertyValue];
                        }
                        else
                        {
                            aliasEntity = new PropertyAliasViewEntity();
                        }
                        aliasEntity.Value = eachAlias.Substring(0, tab);
                        // The stored alias is URL-decoded and then cut to 30 characters, so the
                        // limit applies to the decoded text.
                        aliasEntity.Alias = HttpUtility.UrlDecode(eachAlias.Substring(tab + 1));
                        if (aliasEntity.Alias.Length > 30)
                        {
                            aliasEntity.Alias = aliasEntity.Alias.Substring(0, 30);
                        }
                        dictNeedAddDataRow[aliasEntity.Value] = aliasEntity;
                    }
                }
            }

            string tmpAddName = string.Empty;

            string proId = string.Empty;
            string proProValueKey = string.Empty;
            string proName = string.Empty;
            string onlineName = string.Empty;
            string tmpAddNameId = string.Empty;
            string tmpAddNameWithAddKey = string.Empty;
            Sp_property sp = null;
            Dictionary<string, string> dictInputPidAndStr = GetInputPidAndStr(item);
            ImageOperator imageOperator = new ImageOperator();
            List<PropsViewEntity> lstProps = GetLstPropsDTO(item.PropsName);
            Dictionary<string, string> dictPropertyName_Value = new Dictionary<string, string>();//将key:属性值ID value:尺码
            Dictionary<string, string> dictPropertyValue_Name = new Dictionary<string, string>();

            foreach (PropsViewEntity entProps in lstProps)
            {
                dictPropertyName_Value[entProps.PropertyName] = entProps.PropertyValueName;
                dictPropertyValue_Name[entProps.PropertyValue] = entProps.PropertyValueName;//修复：键值重复问题
            }
            //别名为空时使用属性值名称
            foreach (KeyValuePair<string, PropertyAliasViewEntity> kv in dictNeedAddDataRow)
            {
                if (kv.Value != null && string.IsNullOrEmpty(kv.Value.Alias) && dictPropertyValue_Name.ContainsKey(kv.Key))
                {
                    kv.Value.Alias = dictPropertyValue_Name[kv.Key];
                }
            }
            // Per-pid counter for values created in this item. The first is -1001 and each further
            // one for the same pid is one lower; two new colours under pid 1627207 get keys
            // 1627207:-1001 and 1627207:-1002.
            Dictionary<string, int> dictTempPropertyAddId = new Dictionary<string, int>();
            foreach (PropsViewEntity entProps in lstProps)
            {
                DataRow dr = null;
                sp = new Sp_property();
                tab = entProps.PropertyValue.IndexOf(":");
                if (tab == 0)
                {
                    continue;
                }

                proProKey = entProps.PropertyValue.Remove(tab);//KEY
                // As in the legacy parser, a free-text property gives a single row with the online
                // value name and nothing more.
                if (dictAllSysSysPropertys.ContainsKey(proProKey))
                {
                    proId = DataConvert.ToString(dictAllSysSysPropertys[proProKey].Id);
                    sp.Propertyid = DataConvert.ToInt(proId);
                    sp.Value = entProps.PropertyValueName;

                    sp.Issellpro = proSellList.Contains(proId) ? 1 : 0;
                    tempSpPropertyList.Add(sp);
                }
                else
                {
                    proProValueKey = entProps.PropertyValue;
                    tmpAddNameWithAddKey = string.Empty;
                    tmpAddNameId = string.Empty;
                    onlineName = string.Empty;
                    // A known pid:vid uses its local row unless the online alias differs from that
                    // row's name. Then a local row with the alias name under the pid is preferred.
                    // With none, the row becomes an added value with the next negative key, named
                    // by the alias.
                    if (dictValueAndDataRow.ContainsKey(proProValueKey))
                    {
                        dr = dictValueAndDataRow[proProValueKey];
                        if (dictNeedAddDataRow.ContainsKey(entProps.PropertyValue))//改属性值存在于dictNeedAddDataRow中
                        {
                            PropertyAliasViewEntity tempAliasEntity = dictNeedAddDataRow[entProps.PropertyValue];
                            if (tempAliasEntity != null && !string.IsNullOrEmpty(tempAliasEntity.Alias))
                            {
                                //如果数据不等则认为有添加属性标志
                                if (tempAliasEntity.Alias != DataConvert.ToString(dr["Name"]))
                                {
                                    // '%', '*' and '_' are wrapped in brackets and single quotes
                                    // are replaced before the alias goes into the quoted Select
                                    // literal; only the first matching row is used.
                                    DataRow[] drs = dtPropertyValue.Select("name='" + tempAliasEntity.Alias.Replace("%", "[%]").Replace("*", "[*]").Replace("_", "[_]").Replace("'", "，") + "' and value like '%" + proProKey + "%'");
                                    if (drs != null && drs.Length > 0)
                                    {
                                        dr = drs[0];
                                    }
                                    else
                                    {
                                        if (dictTempPropertyAddId.ContainsKey(proProKey))
                                        {
                                            dictTempPropertyAddId[proProKey] = dictTempPropertyAddId[proProKey] + -1;
                                        }
                                        else
                                        {
                                            dictTempPropertyAddId.Add(proProKey, -1001);
                                        }
                                        tmpAddNameWithAddKey = proProKey + ":" + dictTempPropertyAddId[proProKey];
                                        if (dr != null)
                                        {
                                            //替换为openApi返回属性值ID
                                            tmpAddNameId = DataConvert.ToString(dr["Propertyid"]) + ":" + dictTempPropertyAddId[proProKey];
                                        }
                                        onlineName = tempAliasEntity.Alias;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // proId is cleared when this key is unknown, so the check below skips
                        // unknown properties.
                        if (dictPropertyKeyWithId.ContainsKey(proProKey))
                        {
                            proId = dictPropertyKeyWithId[proProKey];
                        }
                        else
                        {
                            proId = string.Empty;
                        }
                        if (string.IsNullOrEmpty(proId) || DataConvert.ToInt(proId) == 0)
                        {
                            continue;
                        }
                        // Size values are matched by exact alias or, without an alias, by a name
                        // ending in the online value name. The first match fixes sizeDataMapType
                        // from its group; a later match from another group is dropped. Example: S
                        // from group A fixes A, so a value from group B gets no row.
                        if (DataConvert.ToInt(proId) == sizeProID)
                        {
                            if (dictNeedAddDataRow.ContainsKey(entProps.PropertyValue))
                            {
                                PropertyAliasViewEntity tempAliasEntity = dictNeedAddDataRow[entProps.PropertyValue];
                                if (tempAliasEntity.Alias.IndexOf("'") > 0)
                                {
                                    tempAliasEntity.Alias = tempAliasEntity.Alias.Replace("'", "''");
                                }
                                onlineName = tempAliasEntity.Alias;
                                DataRow[] drs = dtPropertyValue.Select("name='" + tempAliasEntity.Alias.Replace("%", "[%]").Replace("*", "[*]").Replace("_", "[_]").Replace("'", "，") + "' and value like '%" + proProKey + "%'");
                                if (drs != null && drs.Length > 0)
                                {
                                    dr = drs[0];
                                    if (string.IsNullOrEmpty(sizeDataMapType))
                                    {
                                        if (dicItemSize2GroupId.ContainsKey(dr["value"].ToString()))
                                        {
                                            sizeDataMapType = dicItemSize2GroupId[dr["value"].ToString()];
                                        }
                                    }
                                    else if (dicItemSize2GroupId.ContainsKey(dr["value"].ToString()) && !sizeDataMapType.Equals(dicItemSize2GroupId[dr["value"].ToString()]))
                                    {
                                        dr = null;//如果属性GroupId不存在，那么没必要使用该尺码值，避免上新系统上UI信息错误
                                    }
                                }
                            }
                            else
                            {
                                if (entProps.PropertyValueName.IndexOf("'") > 0)
                                {
                                    entProps.PropertyValueName = entProps.PropertyValueName.Replace("'", "''");
                                }
                                onlineName = entProps.PropertyValueName;
                                DataRow[] drs = dtPropertyValue.Select("name like '%" + entProps.PropertyValueName.Replace("%", "[%]").Replace("*", "[*]").Replace("_", "[_]").Replace("'", "，") + "' and value like '%" + proProKey + "%'");
                                if (drs != null && drs.Length > 0)
                                {
                                    dr = drs[0];
                                    if (string.IsNullOrEmpty(sizeDataMapType))
                                    {
                                        if (dicItemSize2GroupId.ContainsKey(dr["value"].ToString()))
                                        {
                                            sizeDataMapType = dicItemSize2GroupId[dr["value"].ToString()];
                                        }
                                    }
                                    else if (dicItemSize2GroupId.ContainsKey(dr["value"].ToString()) && !sizeDataMapType.Equals(dicItemSize2GroupId[dr["value"].ToString()]))
                                    {
                                        dr = null;//如果属性GroupId不存在，那么没必要使用该尺码值，避免上新系统上UI信息错误
                                    }
                                }
                            }
                        }
                        else if(  dictNeedAddDataRow.ContainsKey(entProps.PropertyValue))
                        {
                            PropertyAliasViewEntity tempAliasEntity = dictNeedAddDataRow[entProps.PropertyValue];
                            if (tempAliasEntity.Alias.IndexOf("'") > 0)
                            {
                                tempAliasEntity.Alias = tempAliasEntity.Alias.Replace("'", "''");
                            }
                            onlineName = tempAliasEntity.Alias;
                            DataRow[] drs = dtPropertyValue.Select("name='" + tempAliasEntity.Alias.Replace("%", "[%]").Replace("*", "[*]").Replace("_", "[_]").Replace("'", "，") + "' and value like '%" + proProKey + "%'");
                            if (drs != null && drs.Length > 0)
                            {
                                dr = drs[0];
                            }
                        }
                        else
                        {
                            if (entProps.PropertyValueName.IndexOf("'") > 0)
                            {
                                entProps.PropertyValueName = entProps.PropertyValueName.Replace("'", "''");
                            }
                            onlineName = entProps.PropertyValueName;
                            DataRow[] drs = dtPropertyValue.Select("name='" + entProps.PropertyValueName.Replace("%", "[%]").Replace("*", "[*]").Replace("_", "[_]").Replace("'", "，") + "' and value like '%" + proProKey + "%'");
                            if (drs != null && drs.Length > 0)
                            {
                                dr = drs[0];
                            }
                        }

                        // With no local match, a sell property gets an in-memory row from NewRow,
                        // which DataTable does not add to the table. It carries the next negative
                        // key and the online name; a purely numeric size name such as 38 or 38.5
                        // gets a fixed suffix. Other properties fall back to the pid:-1 row.
                        if (dr == null)
                        {

                            if (proSellList.Contains(proId))
                            {
                                //在此处进行尺码的拼接
                                if (DataConvert.ToInt(proId) == sizeProID)
                                {
                                    System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(@"^\d+(\.\d+)?$");
                                    if (rg.Match(onlineName).Success)
                                    {
                                        onlineName += "码";
                                    }
                                }
                                if (dictTempPropertyAddId.ContainsKey(proProKey))
                                {
                                    dictTempPropertyAddId[proProKey] = dictTempPropertyAddId[proProKey] + -1;
                                }
                                else
                                {
                                    dictTempPropertyAddId.Add(proProKey, -1001);
                                }
                                tmpAddNameWithAddKey = proProKey + ":" + dictTempPropertyAddId[proProKey];
                                tmpAddNameId = proId + ":" + dictTempPropertyAddId[proProKey];
                                // The new row sets no Id column, so its SKU mapping uses
                                // tmpAddNameId rather than Propertyid:Id. Its Haschildproperty is
                                // false, so no child properties are added for it.
                                dr = dtPropertyValue.NewRow();
                                dr["Propertyid"] = proId;
                                dr["Value"] = tmpAddNameWithAddKey;
                                dr["Name"] = onlineName;
                                dr["Haschildproperty"] = false;
                            }
                            else
                            {
                                proProValueKey = proProKey + ":-1";
                                if (dictValueAndDataRow.ContainsKey(proProValueKey))
                                {
                                    dr = dictValueAndDataRow[proProValueKey];
                                }
                            }
                        }
                    }

                    if (dr != null)
                    {
                        proId = DataConvert.ToString(dr["Propertyid"]);
                        sp.Propertyid = DataConvert.ToInt(proId);
                        // Added values store the negative key as Value and prefer the online name.
                        // Matched values copy Value and Name from the local row.
                        if (!string.IsNullOrEmpty(tmpAddNameWithAddKey))//添加属性
                        {
                            sp.Value = tmpAddNameWithAddKey;
                            if (!string.IsNullOrEmpty(onlineName))//优先使用线上名称
                            {
                                sp.Name = onlineName;
                            }
                            else//如果线上名称为空使用别名
                            {
                                sp.Name = entProps.PropertyValueName;
                            }
                        }
                        else//修改属性
                        {
                            sp.Value = DataConvert.ToString(dr["Value"]);
                            sp.Name = DataConvert.ToString(dr["Name"]);

                        }


                        sp.Issellpro = proSellList.Contains(proId) ? 1 : 0;
                        string s = entProps.PropertyValueName;
                        // The image for this online pid:vid, when present, goes to PicUrl, for
                        // added and matched values alike.
                        if (dictNeedAddDataRow.ContainsKey(entProps.PropertyValue))
                        {
                            PropertyAliasViewEntity tempAliasEntity = dictNeedAddDataRow[entProps.PropertyValue];
                            if (tempAliasEntity != null && !string.IsNullOrEmpty(tempAliasEntity.ImageUrl))
                            {
                                sp.PicUrl = tempAliasEntity.ImageUrl;
                            }
                        }

                        tempSpPropertyList.Add(sp);

                        proName = DataConvert.ToString(dr["Name"]).Trim();
                        info = new SellProInfo();
                        //判断是否添加属性
                        if (!string.IsNullOrEmpty(tmpAddNameId))
                        {
                            info.Value = tmpAddNameId;
                            if (!string.IsNullOrEmpty(onlineName))//优先使用线上名称
                            {
                                info.Name = onlineName;
                            }
                            else//如果线上名称为空使用别名
                            {
                                info.Name = entProps.PropertyValueName;
                            }
                            //因为能处理在线添加属性，故将原判断修改该分支
                            dicProValueAndSellProInfos[entProps.PropertyValue] = info;
                        }
                        else
                        {
                            info.Value = DataConvert.ToString(dr["Propertyid"]) + ":" + DataConvert.ToString(dr["Id"]);
                            info.Name = proName;
                            dicProValueAndSellProInfos[proProValueKey] = info;
                        }

                        Haschildproperty(DataConvert.ToBoolean(dr["Haschildproperty"]), sysSysPropertyList, proProValueKey, dictPropertyName_Value, proSellList, ref tempSpPropertyList);
                    }

                }

            }
            return tempSpPropertyList;
        }
        /// <summary>
        /// 解析Haschildproperty属性
        /// </summary>
        /// <param name="haschildproperty"></param>
        /// <param name="sysSysPropertyList"></param>
        /// <param name="proValueKey"></param>
        /// <param name="dictPropertyName_Value"></param>
        /// <param name="proSellList"></param>
        /// <param name="lstEntSpProperty"></param>
        private void Haschildproperty(bool haschildproperty, IList<Sys_sysProperty> sysSysPropertyList, string newProValue,
            Dictionary<string, string> dicProNameAndValue, List<string> lstSellProId, ref IList<Sp_property> lstEntSpProperty)
        {
            // Only value rows flagged with children go further; otherwise nothing is added.
            if (!haschildproperty) //如果不是子属性，无需在参考销售属性商品解析。
            {
                return;
            }

            Sp_property sp;
            string proId;
            //循环销售属性商品，查找商品详情中存在相应的属性
            foreach (Sys_sysProperty entSysProperty in sysSysPropertyList)
            {
                // A child matches when its Parentpropertyvalue equals the value key, it is free
                // text (Valuetype 2), and an online property of the same name exists. The new row
                // takes that online value name and is appended to the caller's list.
                if (entSysProperty.Parentpropertyvalue.Equals(newProValue)
                    && entSysProperty.Valuetype == 2
                    && dicProNameAndValue.ContainsKey(entSysProperty.Name))
                {
                    sp = new Sp_property();
                    proId = DataConvert.ToString(entSysProperty.Id);
                    sp.Propertyid = entSysProperty.Id;
                    sp.Value = dicProNameAndValue[entSysProperty.Name];
                    sp.Issellpro = lstSellProId.Contains(proId) ? 1 : 0;
                    lstEntSpProperty.Add(sp);
                }

            }


            return;
        }
        /// <summary>
        /// 根据PropertyValue属性获取PropsViewEntity列表
        /// </summary>
        /// <param name="propJson"></param>
        /// <returns></returns>
        private List<PropsViewEntity> GetLstPropsDTO(string propsName)
        {
            List<PropsViewEntity> lstResult = new List<PropsViewEntity>();
            if (string.IsNullOrEmpty(propsName))
            {
                return lstResult;
            }
            PropsViewEntity item = null;
            //和属性值相关的信息进行解析
            string pattern = @"(?<PropertyValueAndName>(?<PropertyValue>(?<ProKey>\d*):\d*):(?<PropertyName>.*?):(?<PropertyValueName>.*?));";
            MatchCollection mn = Regex.Matches(propsName + ";", pattern, RegexOptions.IgnoreCase);
            foreach (Match gm in mn)
            {
                item = new PropsViewEntity();
                item.PropertyValueAndName = gm.Groups["PropertyValueAndName"].Value;
                item.PropertyValue = gm.Groups["PropertyValue"].Value;
                item.ProKey = gm.Groups["ProKey"].Value;
                item.PropertyName = gm.Groups["PropertyName"].Value;
                // Value names have the marker #scln# turned back into ';', because a raw ';'
                // inside a name would end the pair early.
                item.PropertyValueName = gm.Groups["PropertyValueName"].Value.Replace("#scln#", ";");
                lstResult.Add(item);
            }

            return lstResult;
        }

        /// <summary>
        /// 获取淘宝商品中sellPoint和inputpids的组合结果
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetInputPidAndStr(Item item)
        {
            Dictionary<string, string> dictResult = new Dictionary<string, string>();
            // Pairs the comma-separated input pids with the input strings by position. When the
            // counts differ or no pid is given, the result is empty; a repeated pid would make
            // Dictionary.Add throw ArgumentException.
            if (item != null && item.InputPids != null && item.InputStr != null)
            {
                string[] tKeys = item.InputPids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string[] tValues = item.InputStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (tKeys.Length > 0 && tKeys.Length == tValues.Length)
                {
                    for (int i = 0; i < tKeys.Length; i++)
                    {
                        dictResult.Add(tKeys[i], tValues[i]);
                    }
                }

            }



            return dictResult;
        }
        #endregion

        #region 获取产品详情中基础信息部分
        private Sp_foodSecurity GetSpFoodSecurity(Item item)
        {
            // Null when the item has no food-security block, so SpFodSecurity is null for most
            // non-food items.
            if (item == null || item.FoodSecurity == null)
            {
                return null;
            }
            Top.Api.Domain.FoodSecurity foodSecurity = item.FoodSecurity;

            Sp_foodSecurity entSpFoodSecurity = new Sp_foodSecurity();
            entSpFoodSecurity.Contact = foodSecurity.Contact;
            entSpFoodSecurity.Designcode = foodSecurity.DesignCode;
            entSpFoodSecurity.Factory = foodSecurity.Factory;
            entSpFoodSecurity.Factorysite = foodSecurity.FactorySite;
            entSpFoodSecurity.Foodadditive = foodSecurity.FoodAdditive;
            entSpFoodSecurity.Mix = foodSecurity.Mix;
            entSpFoodSecurity.Period = foodSecurity.Period;
            entSpFoodSecurity.Planstorage = foodSecurity.PlanStorage;
            entSpFoodSecurity.Prdlicenseno = foodSecurity.PrdLicenseNo;
            if (!string.IsNullOrEmpty(foodSecurity.ProductDateEnd))
            {
                // Each date is cut to the day by formatting it as yyyy-MM-dd and parsing it back;
                // a missing date keeps the DateTime default.
                entSpFoodSecurity.Productdateend =
                    DateTime.Parse(DataConvert.ToDateTime(foodSecurity.ProductDateEnd).ToString("yyyy-MM-dd"));
            }
            if (!string.IsNullOrEmpty(foodSecurity.ProductDateStart))
            {
                entSpFoodSecurity.Productdatestart =
                    DateTime.Parse(DataConvert.ToDateTime(foodSecurity.ProductDateStart).ToString("yyyy-MM-dd"));
            }
            if (!string.IsNullOrEmpty(foodSecurity.StockDateEnd))
            {
                entSpFoodSecurity.Stockdateend =
                    DateTime.Parse(DataConvert.ToDateTime(foodSecurity.StockDateEnd).ToString("yyyy-MM-dd"));
            }
            if (!string.IsNullOrEmpty(foodSecurity.StockDateStart))
            {
                entSpFoodSecurity.Stockdatestart =
                    DateTime.Parse(DataConvert.ToDateTime(foodSecurity.StockDateStart).ToString("yyyy-MM-dd"));
            }
            // Equal production and stock start dates, including both unset, move the stock start
            // one day after the production start; two defaults give a stock start one day past
            // DateTime.MinValue.
            if (entSpFoodSecurity.Productdatestart == entSpFoodSecurity.Stockdatestart)
            {
                entSpFoodSecurity.Stockdatestart = entSpFoodSecurity.Productdatestart.AddDays(1);
            }
            entSpFoodSecurity.Supplier = foodSecurity.Supplier;
            entSpFoodSecurity.HealthProductNo = foodSecurity.HealthProductNo;

            return entSpFoodSecurity;
        }

        /// <summary>
        /// 获取淘宝商品详情的基础信息部分
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private Sp_item GetPrdBaseInfo(Sys_shop shop, Item item, out IList<Sys_shopSort> sysShopSortList,out Dictionary<string, ItemImg> dicPictureAndImg)
        {
            // Maps the API item onto a new Sp_item and also returns two side results: the matched
            // local shop sorts and the item images keyed by URL.
            Sp_item entity = new Sp_item();

            sysShopSortList = new List<Sys_shopSort>();
            dicPictureAndImg = new Dictionary<string, ItemImg>();
            List<ItemImg> lstItemImg = null;
            //是否获取商品图片对象列表
            if (item.ItemImgs != null)
            {
                // Images are copied into a List so they can be keyed by URL. With no images the
                // dictionary comes back empty, and TransAndSavePicture then returns null.
                lstItemImg = new List<ItemImg>();
                foreach(ItemImg eachItemImg in item.ItemImgs)
                {
                    lstItemImg.Add(eachItemImg);
                }
            }
            dicPictureAndImg = GetDicTempPictureNameAndItemImg(lstItemImg);

            entity.Oldname = item.Title;
            entity.Name = item.Title;
            entity.Oldname = item.Title;
            if (!string.IsNullOrEmpty(entity.Name))
            {
                // The title is HTML-decoded; then '>' and '<' become full-width forms and '&'
                // becomes '-'. Oldname keeps the raw title.
                entity.Name = HttpUtility.HtmlDecode(entity.Name).Replace(">", "＞").Replace("<", "＜").Replace("&", "-");
            }

            // The helpers called next write condition, location, sale type, shipping and state
            // into the same entity. An unknown code leaves the field it controls unset.
            entity.Sysid = shop.Sysid;
            entity.Shopid = shop.Id;
            //成色
            entity.Neworold = GetItzemStuffStatus(item.StuffStatus);
            //商品所在地
            GetProAndCity(item.Location, shop.Sysid, ref entity);
            //拍卖类型
            GetTypeAndName(item.Type, ref entity);
            //重置价
            entity.Price = DataConvert.ToDecimal(item.Price);
            //价格调整幅度
            entity.Pricerise = DataConvert.ToDecimal(item.Increment);
            //商品数量
            entity.Nums = DataConvert.ToInt(item.Num);
            //商品有效期
            entity.Validdate = DataConvert.ToString(item.ValidThru);
            //处理运费模板
            GetShipWay(item.FreightPayer, item.PostageId, shop.Id, ref entity);
            //平邮费用
            entity.Shipslow = DataConvert.ToDecimal(item.PostFee);
            //EMS费用
            entity.Shipfast = DataConvert.ToDecimal(item.ExpressFee);
            //快递费用
            entity.Shipems = DataConvert.ToDecimal(item.EmsFee);

            //审批状态
            GetState(item.ApproveStatus, item.Num, item.Violation, item.IsTiming,
                item.ListTime, ref entity);
            //是否橱窗推荐
            entity.Isrmd = DataConvert.ToString(item.HasShowcase);
            //支持七天退货
            entity.Isreturn = DataConvert.ToString(item.SellPromise);
            //有优惠
            entity.Discount = DataConvert.ToString(item.HasDiscount);
            //有发票
            entity.Isticket = item.HasInvoice ? "1" : "0";
            // Invoice and warranty flags become '1' or '0' codes plus fixed display names.
            entity.Ticketname = item.HasInvoice ? "有" : "无";
            //保修服务
            entity.Isrepair = item.HasWarranty ? "1" : "0";
            entity.Repairname = item.HasWarranty ? "有" : "无";

            //发布用户为空，plush里可能找不到相应的用户的
            entity.Sszgusername = shop.Sszgusername;
            entity.Code = item.OuterId;

            entity.Onlinekey = DataConvert.ToString(item.NumIid);
            entity.Listtime = DataConvert.ToDateTime(item.ListTime);
            entity.Delisttime = DataConvert.ToDateTime(item.DelistTime);
            // Detailurl is the seller-side edit page built from this item id, while Showurl is the
            // public detail URL returned by the API.
            entity.Detailurl = "http://upload.taobao.com/auction/publish/edit.htm?item_num_id=" + item.NumIid + "&auto=false";
            entity.Showurl = item.DetailUrl;

            entity.Del = 0;
            //处理网店分类
            GetShopSortIdAndName(item.SellerCids, ref entity, ref sysShopSortList, shop.Id);

            // The item is marked as fully synchronised with its online copy.
            entity.Synchdetail = 1;
            entity.Synchstate = 1;

            entity.Aftersaleid = DataConvert.ToInt(item.AfterSaleId);
            // Size always gets the 'bulk:' prefix: '10x20' becomes 'bulk:10x20', and a value that
            // already starts with it is kept as it is.
            if (!string.IsNullOrEmpty(item.ItemSize))
            {
                if (item.ItemSize.StartsWith("bulk:"))
                {
                    entity.Size = item.ItemSize;
                }
                else
                {
                    entity.Size = "bulk:" + item.ItemSize;
                }
            }
            entity.Weight = DataConvert.ToDecimal(item.ItemWeight);
            entity.Substock = DataConvert.ToInt(item.SubStock);
            //卖点
            if (item.SellPoint != null)
            {
                entity.SellPoint = HttpUtility.HtmlDecode(item.SellPoint).Trim();
                // The sell point is HTML-decoded, trimmed and capped at 150 characters.
                if (entity.SellPoint.Length > 150)
                {
                    entity.SellPoint = entity.SellPoint.Substring(0, 150);
                }
            }
            entity.Photo = item.PicUrl;
            entity.Auctionpoint = item.AuctionPoint;
            return entity;
        }

        /// <summary>
        /// 将图片信息封装与字典Dictionary对象中
        /// </summary>
        /// <param name="lstItemImg"></param>
        /// <returns></returns>
        private Dictionary<string, ItemImg> GetDicTempPictureNameAndItemImg(List<ItemImg> lstItemImg)
        {
            Dictionary<string, ItemImg> tempDic = new Dictionary<string, ItemImg>();
            if (lstItemImg == null || lstItemImg.Count <= 0)
            {
                return tempDic;
            }
            //key为临时的键值，暂时无用
            string key = string.Empty;
            string tempPictureName = string.Empty;
            ImageOperator tempImageOperator = new ImageOperator();
            ItemImg entItemImg = null;
            for (int i = 0; i < lstItemImg.Count; i++)
            {
                entItemImg = lstItemImg[i];
                //图片地址为空的忽略 
                if (string.IsNullOrEmpty(entItemImg.Url))
                {
                    continue;
                }
                // Keyed by URL, so two images with the same URL keep only the later one.
                tempDic[entItemImg.Url] = entItemImg;
            }

            return tempDic;
        }

        private void GetShopSortIdAndName(string sellerCids, ref Sp_item spItem, ref IList<Sys_shopSort> list, int shopId)
        {
            // No seller categories: both fields become empty strings and the list stays empty.
            if (string.IsNullOrEmpty(sellerCids))
            {
                spItem.Shopsortids = string.Empty;
                spItem.Shopsortnames = string.Empty;
                return;
            }
            if (string.IsNullOrEmpty(sellerCids))
            {
                return;
            }
            // Seller categories arrive as comma-separated online ids. Each local shop sort with
            // Isdelete 0 whose Keyinshop equals one of them is added, in the order of the local
            // list.
            string[] sellerCIDSArr = sellerCids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            IList<Sys_shopSort> shopSorts = ToolServer.ShopData.GetShopSortsByShopId(shopId);
            foreach (Sys_shopSort ass in shopSorts)
            {
                if (ass.Isdelete != 0) continue;

                foreach (string s in sellerCIDSArr)
                {
                    if (ass.Keyinshop.Equals(s))
                    {
                        list.Add(ass);
                    }
                }
            }

            // Ids get a leading and a trailing comma; names are only comma-separated. Example:
            // sorts 3 and 7 named A and B give ',3,7,' and 'A,B'. When nothing matches, both
            // fields are left untouched.
            if (list != null && list.Count > 0)
            {
                string shopSortIds = string.Empty;
                string shopSortNames = string.Empty;
                foreach (Sys_shopSort fromTbss in list)
                {
                    shopSortIds += DataConvert.ToString(fromTbss.Id) + ",";
                    shopSortNames += DataConvert.ToString(fromTbss.Sortname) + ",";
                }
                spItem.Shopsortids = "," + shopSortIds;
                spItem.Shopsortnames = shopSortNames.Substring(0, shopSortNames.Length - 1);
            }
        }


        /// <summary>
        /// 获取宝贝状态信息
        /// </summary>
        /// <param name="approveStatus"></param>
        /// <param name="num"></param>
        /// <param name="violation"></param>
        /// <param name="isTiming"></param>
        /// <param name="listTime"></param>
        /// <param name="spItem"></param>
        private void GetState(string approveStatus, long num, bool violation, bool isTiming, string listTime, ref Sp_item spItem)
        {
            // onsale gives state 1 and Onsell '0'. instock gives 9 when the quantity is 0, else -1
            // when flagged as a violation, else 0. A timed listing then sets Onsell '1' and splits
            // the list time into date, hour and minute; otherwise Onsell is '2'. Other statuses
            // leave both unset.
            switch (approveStatus)
            {
                case "onsale":
                    spItem.State = 1; //初始为"成功商品"
                    spItem.Onsell = "0";
                    return;
                case "instock":
                    if (num == 0)
                    {
                        spItem.State = 9;
                    }
                    else if (violation)
                    {
                        spItem.State = -1;
                    }
                    else
                    {
                        spItem.State = 0;
                    }
                    if (isTiming)
                    {
                        //为上架时间定时的商品设置相应的属性值
                        spItem.Onsell = "1";
                        DateTime dateTime = DataConvert.ToDateTime(listTime);
                        spItem.Onselldate = dateTime.Date;
                        spItem.Onsellhour = DataConvert.ToString(dateTime.Hour);
                        spItem.Onsellmin = DataConvert.ToString(dateTime.Minute);
                    }
                    else
                    {
                        spItem.Onsell = "2";
                    }
                    return;
            }
        }

        /// <summary>
        /// 处理运费模板
        /// </summary>
        /// <param name="freightPayer"></param>
        /// <param name="postageId"></param>
        /// <param name="spItem"></param>
        private void GetShipWay(string freightPayer, long postageId, int shopId, ref Sp_item spItem)
        {
            // seller gives ship way '2' without a template. buyer gives ship way '1': postage id 0
            // means no template, and any other id turns templates on. A positive id is matched
            // against the shop's ship rows by Keys to set Shiptplid. Other payer values leave
            // shipping unset.
            switch (freightPayer)
            {
                case "seller":
                    //卖家承担：
                    spItem.Shipway = "2";
                    spItem.Shipwayname = "卖家承担";
                    spItem.Useshiptpl = "false";
                    break;
                case "buyer":
                    //买家承担 
                    spItem.Shipway = "1";
                    if (postageId == 0)
                    {
                        //买家自己承担
                        spItem.Shipwayname = "买家承担";
                        spItem.Useshiptpl = "false";
                    }
                    else
                    {
                        spItem.Shipwayname = "运费模板";
                        spItem.Useshiptpl = "true";
                        if (postageId > 0)
                        {
                            //获取所有运行方式
                            IList<Sys_shopShip> lstShops = ToolServer.ShopData.GetShopShipsByShopId(shopId);
                            foreach (Sys_shopShip ship in lstShops)
                            {
                                //如果匹配则将运费模块值复制给宝贝详情上对应的值
                                if (ship.Keys.Equals(DataConvert.ToString(postageId)))
                                {
                                    spItem.Shiptplid = ship.Id;
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 获取拍卖类型
        /// </summary>
        /// <param name="type"></param>
        /// <param name="spItem"></param>
        private void GetTypeAndName(string itemType, ref Sp_item spItem)
        {
            // fixed maps to 'b' and auction to 'a', each with a fixed display name; any other type
            // leaves both fields unset.
            switch (itemType)
            {
                case "fixed":
                    spItem.Selltype = "b";
                    spItem.Selltypename = "一口价";
                    break;
                case "auction":
                    spItem.Selltype = "a";
                    spItem.Selltypename = "拍卖";
                    break;
            }
        }

        /// <summary>
        /// 获取省市代码
        /// </summary>
        /// <param name="location"></param>
        /// <param name="sysId"></param>
        /// <param name="spItem"></param>
        private void GetProAndCity(Top.Api.Domain.Location location, int sysId, ref Sp_item spItem)
        {
            if (location == null)
            {
                return;
            }
            Sys_sysAddress tempSysAddress = null;
            // State and city names are each looked up as address codes for the system. An unknown
            // name stores an empty code but still keeps the name.
            if (location.State != null)
            {
                tempSysAddress = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, location.State);
                spItem.Province = tempSysAddress != null ? tempSysAddress.Addrcode : string.Empty;
                spItem.Provincename = location.State;
            }
            if (location.City != null)
            {
                tempSysAddress = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, location.City);
                spItem.City = tempSysAddress != null ? tempSysAddress.Addrcode : string.Empty;
                spItem.Cityname = location.City;
            }
        }

        /// <summary>
        /// 宝贝成色
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string GetItzemStuffStatus(string stuffStatus)
        {
            // Condition codes: new gives '5', unused '8', second '6'. Any other value, null
            // included, matches no case and returns an empty string.
            switch (stuffStatus)
            {
                case "new":
                    return "5";
                case "unused":
                    return "8";
                case "second":
                    return "6";
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// 更新商品临时表的下载信息
        /// </summary>
        /// <param name="onlinekey"></param>
        /// <param name="downloadstate"></param>
        /// <param name="downloadfailmsg"></param>
        private void UpdateSpWaitDownloadItem(string onlinekey, Sys_shop shop, int downloadstate, string downloadfailmsg)
        {
            // After a stop no state is written, so the row keeps the state it had before this run.
            if (!_inExc)
            {
                return;
            }
            // The DAO receives the row identified by online key, shop, system and user name;
            // callers pass 1 for success and 2 for failure, with the message stored alongside.
            Sp_waitDownloadItem entity = new Sp_waitDownloadItem();
            entity.Onlinekey = onlinekey;
            entity.Downloadstate = downloadstate;
            entity.Downloadfailmsg = downloadfailmsg;
            entity.Modifytime = DateTime.Now;
            //发布用户为空，plush里可能找不到相应的用户的
            entity.Sszgusername = shop.Sszgusername;
            entity.Sysid = shop.Sysid;
            entity.Shopid = shop.Id;

            _downLoadItemDetailDao.UpdateSpWaitDownloadItem(entity);
        }

        /// <summary>
        /// 辅助函数:为进度条窗口传递帮助信息
        /// </summary>
        /// <param name="pBarViewEntity"></param>
        private void SetTaskAndProgressInfo(ref ProgressBarViewEntity pBarViewEntity)
        {
            pBarViewEntity.TaskInfo = "正在下载选中商品的详情,请稍候";
            // The progress text is cleared when CurValue exceeds MaxValue. Otherwise MaxValue 10,
            // CurValue 7, SuccessCount 5 and FailCount 2 report 10 total, 5 done, 2 failed and 3
            // remaining. The counts come from DownloadEndViewEntity, which must already be set.
            if (pBarViewEntity.MaxValue < pBarViewEntity.CurValue)
            {
                pBarViewEntity.ProgressInfo = "";
                return;
            }
            pBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(pBarViewEntity.MaxValue) + "条商品需下载,";
            pBarViewEntity.ProgressInfo += "已成功下载" + DataConvert.ToString(DownloadEndViewEntity.SuccessCount) + "条,";
            pBarViewEntity.ProgressInfo += "失败" + DataConvert.ToString(DownloadEndViewEntity.FailCount) + "条,";
            pBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(pBarViewEntity.MaxValue - pBarViewEntity.CurValue) + "条待下载";
        }
        /// <summary>
        /// 从价格终排列组合后抓取相应的子产品价格
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="properties"></param>
        /// <returns></returns>
        private GetItemPromoPrice.AvailSKU isContains(Dictionary<string, GetItemPromoPrice.AvailSKU> entity, string properties)
        {
            // The SKU's properties string is split on ';'. Each array that GetPermutation returns
            // for those pairs is rejoined with ';' and tried as a key. The first key present wins;
            // null means none matched.
            string[] propertiesArr = properties.Split(';');
            List<string[]> Npermutation = PermutationAndCombination<string>.GetPermutation(propertiesArr);
            foreach (string[] item in Npermutation)
            {
                string key = string.Join(";", item);
                if (entity.ContainsKey(key))
                {
                    GetItemPromoPrice.AvailSKU temp = entity[key];
                    return temp;
                }
            }
            return null;
        }

        /// <summary>
        /// 停止下载商品详情
        /// </summary>
        public void StopDownload()
        {
            //设置下载标志
            this._inExc = false;
        }

    }
}
