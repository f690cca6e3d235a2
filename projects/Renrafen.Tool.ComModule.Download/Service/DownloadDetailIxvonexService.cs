/*
 * Downloads offer details for a list of online keys from the Ixvonex offer API, turns each offer
 * into local item, sort, content, picture, property and SKU records, and saves them through
 * IDownloadDetailIxvonexDao. StartDownload raises an initial progress event and starts a
 * background coordinator thread, DownloadData. The coordinator can reconcile the keys against the
 * wait-download table, splits them round-robin into three lists, starts one worker per non-empty
 * list, then polls until the shared remaining-key list is empty or the run flag is cleared. Each
 * worker calls DownloadSingleItem per key, which fetches, converts, saves, counts, removes the key
 * and reports progress. The run flag, the remaining-key list, the end counters and two per-sort
 * DataTable caches are shared by all these threads, and events are marshalled through
 * ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.ComModule.Download.ViewUI;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using MyAttr = Renrafen.Control.AttributeExt;
using System.Threading;
using System.IO;
using DalreTro;
using DalreTro.Api;
using DalreTro.Api.Request;
using DalreTro.Api.Response;
using DalreTro.Api.EntDomain;
using DalreTro.Api.EntResponse;
using DalreTro.Api.EntRequest;
using DalreTro.Domain;
using DalreTro.Api.Message.Protocol;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;
using Ixvonex.Api.Request;
using Ixvonex.Api.Request.Param;
using Ixvonex.Api.Response.Result;
using Renrafen.Tool.ComModule.DbEntity.Cache;

namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// DownloadDetailIxvonexService类，提供阿里巴巴下载货品详情相关服务
    /// </summary>
    public class DownloadDetailIxvonexService : CommonBaseService, IDownloadDetailService
    {
        /// <summary>
        /// Injected through the constructor; used to read and write wait-download records and to
        /// persist each finished item in one SaveDownloadResult call.
        /// </summary>
        private IDownloadDetailIxvonexDao _downloadDetailIxvonexDao = null;

        /// <summary>
        /// Run flag shared by every thread of a download. DownloadData sets it, StopDownload and
        /// FireDownloadEndThreadSafe clear it; workers test it before each key, the wait-list save
        /// and update methods do nothing while it is false, and the coordinator's wait loop leaves
        /// as soon as it is false. It is a plain field read and written without locking.
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// The DAO is kept for direct use and also registered with CommonBaseService through
        /// RegisterDao.
        /// </summary>
        public DownloadDetailIxvonexService(IDownloadDetailIxvonexDao downloadDetailIxvonexDao)
            : base()
        {
            this._downloadDetailIxvonexDao = downloadDetailIxvonexDao;

            base.RegisterDao(downloadDetailIxvonexDao);
        }

        /// <summary>
        /// Keys still waiting to finish in the current run, copied from the filtered OnlineKeyList.
        /// DownloadSingleItem removes its key under a lock on this list, the coordinator polls its
        /// Count, and progress is TotalCount minus Count. Example: 10 wait records, 3 already
        /// downloaded, so 7 keys here; after two removals progress shows 10 - 5 = 5.
        /// </summary>
        private IList<string> _onlineKeyList = null;

        /// <summary>
        /// The request of the current run, set by DownloadData and handed to every
        /// DownloadSingleItemIxvonexInfo the workers create, so all threads read the same
        /// SourceShop, RecordDownload and taskId.
        /// </summary>
        private DownloadItemInfoViewEntity _viewEntity = null;

        /// <summary>
        /// Property DataTable per sort id, filled lazily inside the lock in ConvertAndSaveProperty
        /// and kept for the life of the service; AliDisposeProperty reads it and queries
        /// ToolServer.ProductData directly when the sort id is absent.
        /// </summary>
        private Dictionary<int, DataTable> proTableDic = new Dictionary<int, DataTable>();

        /// <summary>
        /// Property-value DataTable per sort id, filled in the same locked block as proTableDic so
        /// both tables for a sort are loaded together.
        /// </summary>
        private Dictionary<int, DataTable> proValueTableDic = new Dictionary<int, DataTable>();

        /// <summary>
        /// End-of-run statistics. DownloadData replaces the object at the start of every run,
        /// workers raise SuccessCount, and FailCount is only computed just before DownloadEnd is
        /// raised.
        /// </summary>
        public DownloadEndViewEntity DownloadEndViewEntity
        {
            get { return _downloadEndViewEntity; }
            set { _downloadEndViewEntity = value; }
        }

        private DownloadEndViewEntity _downloadEndViewEntity = null;


        #region IDownloadDetailService Members

        /// <summary>
        /// 下载货品详情进度改变事件
        /// </summary>
        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;

        /// <summary>
        /// Raised through FireDownloadEndThreadSafe, which clears the run flag first, so a single
        /// run raises it once at most; a run ended by StopDownload does not raise it.
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 开始下载，开启一个线程下载
        /// </summary>
        /// <param name="downloadItemInfoViewEntity"></param>
        public void StartDownload(DownloadItemInfoViewEntity downloadItemInfoViewEntity)
        {
            // A placeholder bar (max 1, current 0) is shown before the thread starts so the UI
            // shows the initialising text at once.
            ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();
            progressBarViewEntity.MaxValue = 1;
            progressBarViewEntity.CurValue = 0;
            progressBarViewEntity.ProgressInfo = "";
            progressBarViewEntity.TaskInfo = "正在初始化下载商品详情";

            FireDownloadItemInfoProgressChangedThreadSafe(progressBarViewEntity);
            // The whole download runs on a background thread so the caller returns at once; as a
            // background thread it does not keep the process alive on exit.
            Thread downThread = new Thread(DownloadData);
            downThread.IsBackground = true;
            downThread.Start(downloadItemInfoViewEntity);
        }

      


        /// <summary>
        /// 停止下载
        /// </summary>
        /// <returns></returns>
        public void StopDownload()
        {
            // Only clears the flag. Workers finish the key they are on and skip the rest, the
            // coordinator's wait loop exits on its next poll, and because the flag is false the
            // finally block of DownloadData does not raise DownloadEnd.
            _inExc = false;
        }

        #endregion

     

        #region 触发相应事件

        /// <summary>
        /// Raises DownloadEnd on the calling thread; with no subscribers nothing happens.
        /// </summary>
        private void FireDownloadEnd(DownloadEndViewEntity viewEntity)
        {
            if (this.DownloadEnd != null)
                this.DownloadEnd(viewEntity);
        }

        private void FireDownloadEndThreadSafe(DownloadEndViewEntity viewEntity)
        {
            // Returns if the run is already marked as ended, otherwise clears the flag before
            // raising, so repeated calls produce one event and any worker still running skips its
            // remaining keys.
            if (!_inExc) return;
            _inExc = false;
            // Control.Invoke runs the handler on the thread that owns InvokeLabel and blocks this
            // thread until the handler returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel d = new FireDownloadEndDel(FireDownloadEnd);
                ToolServer.InvokeLabel.Invoke(d, new object[] { viewEntity });
            }
            else
            {
                FireDownloadEnd(viewEntity);
            }
        }


        /// <summary>
        /// Raises the progress event on the calling thread; used only through the thread-safe
        /// wrapper below.
        /// </summary>
        private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (this.DownloadItemInfoProgressChanged != null)
                this.DownloadItemInfoProgressChanged(viewEntity);
        }

        /// <summary>
        /// Unlike the end-event wrapper this one leaves the run flag alone, so it can be called any
        /// number of times, including concurrently from all three workers.
        /// </summary>
        private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel d = new FireProgressChangedDel(FireDownloadItemInfoProgressChanged);
                ToolServer.InvokeLabel.Invoke(d, new object[] { viewEntity });
            }
            else
            {
                FireDownloadItemInfoProgressChanged(viewEntity);
            }
        }

        #endregion


        #region 下载商品详情

        /// <summary>
        /// Coordinator thread body. Prepares the key list and counters, hands the keys to up to
        /// three workers, then stays in its finally block until every key has been removed or the
        /// run is stopped, and finally raises DownloadEnd with the statistics.
        /// </summary>
        private void DownloadData(object downloadItemInfoViewEntity)
        {
            try
            {
                #region 下载前准备数据

                // Raised on the coordinator thread itself; SaveSpWaitDownloadItem below and every
                // later step rely on it being true.
                _inExc = true;

                DownloadItemInfoViewEntity viewEntity = downloadItemInfoViewEntity as DownloadItemInfoViewEntity;

                // Created before any early return so the finally block always has an entity; an
                // early return while the flag is still true raises DownloadEnd with TotalCount 0
                // and FailCount 0 when no keys remain from an earlier run.
                DownloadEndViewEntity = new DownloadEndViewEntity();
                DownloadEndViewEntity.TotalCount = 0;
                DownloadEndViewEntity.SuccessCount = 0;

                // A null or wrong-typed argument ends the run here; the finally block still runs.
                if (viewEntity == null)
                {
                    return;
                }

                _viewEntity = viewEntity;

                int maxValue = 0;
                int curValue = 0;

                //如果是需要记录是否下载过
                if (viewEntity.RecordDownload)
                {
                    //如果需要保存
                    if (viewEntity.OnlineKeyList != null && viewEntity.OnlineKeyList.Count > 0)
                    {
                        // The incoming keys are stored as wait records with state 0 before the
                        // table is re-read, so they appear in the list fetched next.
                        SaveSpWaitDownloadItem(viewEntity);
                    }

                    //获取未下载过的ID列表 1:已下载过

                    IList<Sp_waitDownloadItem> list = _downloadDetailIxvonexDao.GetSpWaitDownloadItemList(viewEntity.SourceShop);

                    // No wait records for the shop means nothing to download; the finally block
                    // still runs.
                    if (list == null || list.Count <= 0)
                    {
                        return;
                    }

                    // maxValue counts every wait record and curValue those with state 1, so the
                    // bar starts partly filled. Example: 10 records, 3 with state 1 gives max 10,
                    // current 3 and 7 keys to fetch. Records with state 0 or 2 are both fetched
                    // again.
                    maxValue = list.Count;

                    IList<string> tempList = new List<string>();

                    //没有下载过
                    foreach (Sp_waitDownloadItem spWaitDownloadItem in list)
                    {
                        if (spWaitDownloadItem.Downloadstate == 1)
                        {
                            //已经下载过,记录
                            curValue++;
                        }
                        else
                        {
                            //尚未下载过，添加
                            tempList.Add(spWaitDownloadItem.Onlinekey);
                        }
                    }

                    // The filtered keys replace OnlineKeyList on the caller's own view entity.
                    viewEntity.OnlineKeyList = tempList;
                }
                else
                {
                    // Without recording, the caller's keys are used as they are and none count as
                    // already downloaded.
                    if (viewEntity.OnlineKeyList == null || viewEntity.OnlineKeyList.Count <= 0)
                    {
                        return;
                    }

                    maxValue = viewEntity.OnlineKeyList.Count;
                }

                #region 修改进度条

                ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();
                progressBarViewEntity.MaxValue = maxValue;
                progressBarViewEntity.CurValue = curValue;
                // Fills TaskInfo and ProgressInfo from the shop name and the two counts set just
                // above.
                SetTaskAndProgressInfo(viewEntity, ref progressBarViewEntity);
                FireDownloadItemInfoProgressChangedThreadSafe(progressBarViewEntity);

                #endregion

                // SuccessCount starts at the already-downloaded count, so at the end FailCount =
                // TotalCount - SuccessCount counts only keys attempted in this run that did not
                // finish.
                DownloadEndViewEntity.TotalCount = maxValue;
                DownloadEndViewEntity.SuccessCount = curValue;

                // The copy is made before any worker starts; workers remove from the copy while
                // the split loop below reads the original list.
                _onlineKeyList = new List<string>(viewEntity.OnlineKeyList);

                #endregion

                IList<string> list1 = new List<string>();
                IList<string> list2 = new List<string>();
                IList<string> list3 = new List<string>();

                //i%3==0
                //商品平均分成三份，启动三个线程的方式下载商品
                for (int i = 0; i < viewEntity.OnlineKeyList.Count; i++)
                {
                    // Key i goes to list i % 3. Example: seven keys k0..k6 give list1 {k0,k3,k6},
                    // list2 {k1,k4}, list3 {k2,k5}; with one or two keys the remaining lists stay
                    // empty and no thread is started for them.
                    if (i % 3 == 0)
                    {
                        list1.Add(viewEntity.OnlineKeyList[i]);
                    }
                    else if (i % 3 == 1)
                    {
                        list2.Add(viewEntity.OnlineKeyList[i]);
                    }
                    else
                    {
                        list3.Add(viewEntity.OnlineKeyList[i]);
                    }
                }

                #region 启动线程

                // Each worker gets its own list, so the only shared structures they touch are
                // _onlineKeyList, the counters, the run flag and the sort caches.
                if (list1.Count > 0)
                {
                    Thread thread1 = new Thread(DownloadDataUseOtherThread);
                    thread1.IsBackground = true;
                    thread1.Start(list1);
                }
                if (list2.Count > 0)
                {
                    Thread thread2 = new Thread(DownloadDataUseOtherThread);
                    thread2.IsBackground = true;
                    thread2.Start(list2);
                }
                if (list3.Count > 0)
                {
                    Thread thread3 = new Thread(DownloadDataUseOtherThread);
                    thread3.IsBackground = true;
                    thread3.Start(list3);
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Setup failures are logged; the finally block below still waits and may raise
                // DownloadEnd.
                Log.WriteLog(ex);
            }
            finally
            {
                //如果没有终止当前线程，那么就阻塞该线程，直到全部商品下载结束，线程结束。
                while (_onlineKeyList != null && _onlineKeyList.Count > 0)
                {
                    // Stop leaves the wait early; keys the workers skipped after the stop stay in
                    // _onlineKeyList.
                    if (!_inExc)
                    {
                        break;
                    }
                    // Polls once per second; the end event can therefore come up to a second after
                    // the last key.
                    Thread.Sleep(1000);
                }

                //正常下载结束或者退出下载，都会触发下载结束的事件。并把统计结果，下载成功和失败的数量也统计出来。
                if (_inExc)
                {
                    // Example: TotalCount 10 and SuccessCount 8 give FailCount 2. Failed fetches
                    // and keys whose save threw both end up here because neither raises
                    // SuccessCount.
                    DownloadEndViewEntity.FailCount = DownloadEndViewEntity.TotalCount - DownloadEndViewEntity.SuccessCount;
                    // Raising the event also clears the run flag, which ends the run.
                    FireDownloadEndThreadSafe(DownloadEndViewEntity);
                }
                // When running off the UI thread the coordinator ends by aborting itself.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        //单个线程下载
        private void DownloadDataUseOtherThread(object itemKeyList)
        {
            // Worker body: walks one of the three key lists and downloads each key in order on
            // this thread.
            try
            {
                IList<string> onlineKeyList = null;

                // Anything but a string list leaves onlineKeyList null and the worker does
                // nothing.
                if (itemKeyList is IList<string>)
                {
                    onlineKeyList = itemKeyList as IList<string>;
                }

                if (onlineKeyList != null && onlineKeyList.Count > 0)
                {
                    for (int i = 0; i < onlineKeyList.Count; i++)
                    {
                        // Tested before every key, so a stop takes effect between keys; the key in
                        // progress still completes and is saved.
                        if (_inExc)
                        {
                            // A fresh info object per key, all pointing at the same shared view
                            // entity.
                            DownloadSingleItemIxvonexInfo downloadSingleItemInfo = new DownloadSingleItemIxvonexInfo();
                            downloadSingleItemInfo.DownloadItemInfoViewEntity = _viewEntity;
                            downloadSingleItemInfo.OnlineKey = onlineKeyList[i];
                            //下载详情
                            DownloadSingleItem(downloadSingleItemInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // DownloadSingleItem catches its own errors, so this handler only sees failures in
                // the loop itself.
                Log.WriteLog("下载阿里巴巴商品时出现异常", ex);
            }
            finally
            {
                // The worker ends by aborting itself unless the thread already reports Stopped.
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                    Thread.CurrentThread.Abort();
            }
        }

        //下载单个商品
        private void DownloadSingleItem(DownloadSingleItemIxvonexInfo downloadSingleItemInfo)
        {
            // Returns before the try, so no key is removed and no progress is reported for a null
            // argument.
            if (downloadSingleItemInfo == null)
            {
                return;
            }

            DownloadItemInfoViewEntity viewEntity = null;
            string onlinekey = string.Empty;
            try
            {
                viewEntity = downloadSingleItemInfo.DownloadItemInfoViewEntity;
                onlinekey = downloadSingleItemInfo.OnlineKey;

                #region 获取单个商品

                // Fetches one offer by id and asks only for the fields listed; the conversions
                // below read prices, images, features, SKUs and flags from this response.
                OfferGetRequest request = new OfferGetRequest();

                // The online key is sent as a long; GetSpItem later writes offerId back as the
                // item's Onlinekey.
                request.OfferId = DataConvert.ToLong(onlinekey);
                request.ReturnFields = "offerId,detailsUrl,type,tradeType,postCategryId,offerStatus,memberId,subject," +
                                       "details,qualityLevel,imageList,productFeatureList,isOfferSupportOnlineTrade,tradingType,isSupportMix,unit," +
                                       "priceUnit,amount,amountOnSale,saledCount,retailPrice,unitPrice,priceRanges,termOfferProcess," +
                                       "freightTemplateId,sendGoodsId,productUnitWeight,freightType,isSkuOffer,isSkuTradeSupported,skuArray,gmtCreate," +
                                       "gmtModified,gmtLastRepost,gmtApproved,gmtExpire,isPicAuthOffer,isPriceAuthOffer,isProcessingOffer,skuPics";

                string errMsg = string.Empty;
                // errMsg is set when the response is null, is an error, or does not hold exactly
                // one response with exactly one offer; the response is returned in every case.
                OfferGetResponse response = GetOfferGetResponse(request, onlinekey, viewEntity.SourceShop.Id, out errMsg);

                // On a fetch error the key is marked with state 2 in recording mode and the method
                // returns; the finally block still removes the key and moves the bar, but
                // SuccessCount is not raised, so it counts as failed.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    //游标调用时要记录到本地
                    if (viewEntity.RecordDownload)
                    {
                        UpdateSpWaitDownloadItem(onlinekey, viewEntity.SourceShop.Sysid, 2, errMsg); //失败
                    }
                    return;
                }

                #endregion

                #region 获取阿里巴巴相关对象，进行数据转换

                int sysId = viewEntity.SourceShop.Sysid; //系统ID

                int shopId = viewEntity.SourceShop.Id;

                // The two [0] indexes rely on GetOfferGetResponse having checked for exactly one
                // response and exactly one offer.
                Offer offer = response.Responses[0].Result.Result.Offers[0]; //阿里巴巴商品对象

                //获取商家平台的分类
                Sys_sysSort ds = ToolServer.ProductData.GetSortBySysIdAndKeys(viewEntity.SourceShop.Sysid, offer.PostCategryId.ToString());

                // GetSpSysSort always returns an object; when no platform sort matches
                // PostCategryId, its Syssortid stays 0.
                Sp_sysSort sortData = GetSpSysSort(ds, shopId, sysId);

                // sortData is never null here, so sortId is Syssortid, which is 0 when the
                // category was not found.
                int sortId = sortData != null ? sortData.Syssortid : 0; //获取商家平台的分类ID

                Sp_item byItem = GetSpItem(offer, sysId);
                // The task id of the request is stamped on the item so it can be tied to this
                // download task.
                byItem.Taskid = downloadSingleItemInfo.DownloadItemInfoViewEntity.taskId;

                // The item takes the resolved sort id and name, 0 and null when no sort matched.
                byItem.Syssortid = sortData.Syssortid;
                byItem.Syssortname = sortData.Syssortname;
                //保存商品基础信息中特有字段
                Sp_ixvonexItem ixvonexItem = GetSpIxvonexItem(offer);

                // This download never fills food-security data; null is passed through to
                // SaveDownloadResult.
                Sp_foodSecurity foodSecurity = null; //食品设置,淘宝专业字段

                Sp_itemContent itemContent = GetSpItemContent(offer); //商品描述对象

                // Downloads and stores every image now; null when the offer has no images.
                IList<Sp_pictures> pictures = GetSpPicturesList(offer); //下载图片

                if (pictures != null && pictures.Count > 0)
                {
                    // The first image that downloaded successfully becomes the item's main photo.
                    byItem.Photo = pictures[0].Localpath;
                }

                // Code holds the online key as passed in, next to Onlinekey which GetSpItem took
                // from the offer id.
                byItem.Code = onlinekey;

                IList<Sp_sellProperty> lstSpSellProperty = new List<Sp_sellProperty>();

                List<IxvonexSku> lstIxvonexSkuList = new List<IxvonexSku>();

                // Walks the SKU tree once and fills both lists; the serialized lstIxvonexSkuList
                // below is what ConvertAndSaveProperty turns into the saved sell rows.
                DownLoadSellProperty(offer, sysId, ref lstSpSellProperty, ref lstIxvonexSkuList);

                //（2）商品详细属性转化
                if (offer.ProductFeatureList != null && offer.ProductFeatureList.Count > 0)
                {
                    // Flattens the features plus tiered price, retail price, unit and stock into
                    // one JSON object string.
                    ixvonexItem.Productfeaturelist  = GetProductFeatureStr(offer);
                }

                if (lstIxvonexSkuList.Count > 0)
                {
                    // Serialized as a JSON array of IxvonexSku; AliSpSellPropertyConvertAndSave
                    // reads back its price, amountOnSale, retailPrice and specAttributes fields.
                    ixvonexItem.Skuarray = JsonConvert.SerializeObject(lstIxvonexSkuList);
                }

                //保存属性
                IList<Sp_sellProperty> unLoadSellList = new List<Sp_sellProperty>();

                // Parses the two JSON strings back into property and sell-property rows for the
                // sort; returns null and leaves unLoadSellList empty when the sort id is not
                // known.
                IList<Sp_property> spProList = ConvertAndSaveProperty(sortId, ixvonexItem.Productfeaturelist, 0, ixvonexItem.Skuarray, ref unLoadSellList);

                // Every record of the item is handed over in one call; an exception here lands in
                // the catch block and the item counts as failed.
                _downloadDetailIxvonexDao.SaveDownloadResult(byItem, sortData, itemContent, pictures, spProList, unLoadSellList, ixvonexItem, foodSecurity);

                #endregion

                #region 记录下载结果

                // Reached only after SaveDownloadResult returned, so SuccessCount counts saved
                // items.
                DownloadEndViewEntity.SuccessCount += 1;

                //游标调用时要记录到本地
                if (viewEntity.RecordDownload)
                {
                    // State 1 marks the key as done, so the next recording run counts it as
                    // downloaded and skips it.
                    UpdateSpWaitDownloadItem(onlinekey, sysId, 1, string.Empty);
                }

                #endregion
            }
            catch (Exception ex)
            {
                // The key is logged with the exception; in recording mode the exception message
                // becomes the stored fail message with state 2.
                Log.WriteLog("NumIid为" + onlinekey, ex);
                //游标调用时要记录到本地
                if (viewEntity.RecordDownload)
                {
                    UpdateSpWaitDownloadItem(onlinekey, viewEntity.SourceShop.Sysid, 2, ex.Message);//失败
                }
            }
            finally
            {
                // Locking on the list serializes removals by the three workers; Remove drops the
                // first matching key.
                lock (_onlineKeyList)
                {
                    _onlineKeyList.Remove(onlinekey);
                }
                #region 修改进度条

                ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();
                progressBarViewEntity.MaxValue = DownloadEndViewEntity.TotalCount;
                // Example: TotalCount 10 and 4 keys left give current 6, whether or not the item
                // was saved.
                progressBarViewEntity.CurValue = DownloadEndViewEntity.TotalCount - _onlineKeyList.Count;
                SetTaskAndProgressInfo(viewEntity, ref progressBarViewEntity);
                FireDownloadItemInfoProgressChangedThreadSafe(progressBarViewEntity);

                #endregion
            }
        }

        //保存商品基础信息中特有字段
        private Sp_ixvonexItem GetSpIxvonexItem(Offer offer)
        {
            // Copies the offer's flags and trading fields into the Ixvonex-specific record;
            // nullable flags are converted with DataConvert.
            Sp_ixvonexItem ixvonexItem = new Sp_ixvonexItem();
            ixvonexItem.Freighttype = offer.FreightType;

            ixvonexItem.Isoffersupportonlinetrade = offer.IsOfferSupportOnlineTrade;
            ixvonexItem.Isprocessingoffer = DataConvert.ToBoolean(offer.IsProcessingOffer);
            ixvonexItem.Ispicauthoffer = DataConvert.ToBoolean(offer.IsPicAuthOffer);
            ixvonexItem.Ispriceauthoffer = DataConvert.ToBoolean(offer.IsPriceAuthOffer);
            ixvonexItem.Isskuoffer = DataConvert.ToBoolean(offer.IsSkuOffer);
            ixvonexItem.Isskutradesupported = offer.IsSkuTradeSupported;
            ixvonexItem.Issupportmix = offer.IsSupportMix;
            ixvonexItem.Offerid = offer.offerId;
            // Builds "minBuy:price" pairs joined by a backtick, minBuy being the first number in
            // the range text. Example: ranges "1-9" at 10.5 and "10" at 9.8 give "1:10.5`10:9.8".
            if (offer.PriceRanges != null && offer.PriceRanges.Count > 0)
            {
                string priceranges = string.Empty;
                for (int i = 0; i < offer.PriceRanges.Count; i++)
                {
                    PriceRange range = offer.PriceRanges[i];
                    string rangeStr = range.Range;
                    string price = range.Price;
                    string minBuy = string.Empty;

                    Regex rg = new Regex(@"\d+", RegexOptions.IgnoreCase);
                    // An empty range text ends the loop, so later ranges are dropped; a range with
                    // no digits is only skipped.
                    if (string.IsNullOrEmpty(rangeStr)) { break; }
                    var matchs = rg.Matches(rangeStr);
                    if (matchs != null && matchs.Count > 0)
                    {
                        minBuy = matchs[0].Value;
                    }
                    else
                    {
                        continue;
                    }

                    priceranges += minBuy + ":" + price + "`";

                }
                // Removes the separator left after the last pair; with no usable range the result
                // is an empty string.
                ixvonexItem.Priceranges = priceranges.TrimEnd('`');
            }
            ixvonexItem.Productunitweight = DataConvert.ToLong(offer.ProductUnitWeight);
            ixvonexItem.Sendgoodsid = DataConvert.ToInt(offer.SendGoodsId);
            ixvonexItem.Tradingtype = offer.TradingType;
            ixvonexItem.Unit = offer.Unit;

            return ixvonexItem;
        }

        //获取下载的商品图片
        private IList<Sp_pictures> GetSpPicturesList(Offer offer)
        {
            // Returns null, not an empty list, when the offer has no images; callers test for
            // both.
            if (offer.ImageList == null || offer.ImageList.Count <= 0)
            {
                return null;
            }
            IList<Sp_pictures> pictures = new List<Sp_pictures>();
            Sp_pictures picInfo = null;
            string fileLocPath = string.Empty;
            string showFileName = string.Empty;

            ImageOperator imgOpe = new ImageOperator();


            int picIndex = 0;
            for (int i = 0; i < offer.ImageList.Count; i++)
            {
                picInfo = new Sp_pictures();
                picInfo.Url = offer.ImageList[i].OriginalImageURI;

                //下载图片到临时目录
                fileLocPath = imgOpe.DownLoadPicture(picInfo.Url);

                // Images that fail to download are skipped; picIndex only advances on success, so
                // indexes stay contiguous. Example: three images with the second failing get
                // indexes 0 and 1.
                if (string.IsNullOrEmpty(fileLocPath))
                {
                    continue;
                }
                //转存图片到下载图片文件夹
                showFileName = imgOpe.TransPicture(fileLocPath, ToolCode, offer.offerId.ToString());
                // The local path is the name returned after TransPicture moves the file into the
                // folder for this tool code and offer id.
                picInfo.Localpath = showFileName;
                picInfo.Keys = string.Empty;
                picInfo.Picindex = picIndex;
                pictures.Add(picInfo);
                picIndex++;
            }

            return pictures;


        }

        /// <summary>
        /// Maps each property Keys value of the sort to one platform property; when several share a
        /// key, the one with the lowest Valuetype is kept. Example: Valuetype 2 seen first and 0
        /// later keeps the 0 entry. Returns null when the sort has no properties.
        /// </summary>
        private Dictionary<string, Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId)
        {
            IList<Sys_sysProperty> spList = ToolServer.ProductData.GetPropertyBySortId(sortId);
            if (spList == null || spList.Count <= 0)
            {
                return null;
            }

            Dictionary<string, Sys_sysProperty> dicPro = new Dictionary<string, Sys_sysProperty>();
            foreach (var pro in spList)
            {
                if (dicPro.ContainsKey(pro.Keys))
                {
                    if (dicPro[pro.Keys].Valuetype > pro.Valuetype)
                    {
                        dicPro[pro.Keys] = pro;
                    }
                }
                else
                {
                    dicPro[pro.Keys] = pro;
                }
            }
            return dicPro;
        }

        /// <summary>
        /// Walks each top-level SKU node; a new list replaces the passed one only when the offer
        /// has SKUs, otherwise the argument is left untouched.
        /// </summary>
        private void DownLoadSellProperty(Offer offer, int sysId, ref IList<Sp_sellProperty> lstSpSellProperty)
        {
            if (offer.Skus == null || offer.Skus.Count <= 0)
            {
                return;
            }
            lstSpSellProperty = new List<Sp_sellProperty>();
            foreach (SkuChild skuChild in offer.Skus)
            {
                DownLoadSellProperty(offer, sysId, skuChild, "", ref lstSpSellProperty);
            }
        }

        //下载商品的销售属性
        private void DownLoadSellProperty(Offer offer, int sysId, SkuChild skuChild, string sellProInfos, ref IList<Sp_sellProperty> lstSpSellProperty)
        {

            // Each level appends "|fid_value:fid:value" to the path text, and a leaf yields one
            // sell row. Example: Fid f1 value Red with child f2 value M gives
            // "f1_Red:f1:Red|f2_M:f2:M" after the outer bars are trimmed.
            string proValId = skuChild.Fid + "_" + skuChild.Value;
            Sp_sellProperty spSellPro = null;
            sellProInfos += "|" + proValId + ":" + skuChild.Fid + ":" + skuChild.Value;

            if (skuChild.Children == null || skuChild.Children.Count <= 0)
            {
                spSellPro = new Sp_sellProperty();
                spSellPro.Sysid = sysId;
                #region Ixvonex Price
                // The price falls back from the SKU price to the first price range and then to the
                // unit price, each fallback used only while the price is still zero or below.
                spSellPro.Price = DataConvert.ToDecimal(skuChild.price);
                //有些商品原来未设价格
                if (spSellPro.Price <= 0)
                {
                    if (offer != null && offer.PriceRanges != null && offer.PriceRanges.Count > 0)
                    {
                        spSellPro.Price = DataConvert.ToDecimal(offer.PriceRanges[0].Price);
                    }
                    if (spSellPro.Price <= 0 && offer != null && offer.UnitPrice != null)
                    {
                        spSellPro.Price = DataConvert.ToDecimal(offer.UnitPrice.Amount);
                    }
                }
                #endregion
                spSellPro.Nums = DataConvert.ToInt(skuChild.CanBookCount);
                spSellPro.Sellproinfos = sellProInfos.Trim('|');

                lstSpSellProperty.Add(spSellPro);
            }
            else
            {
                foreach (SkuChild currentChild in skuChild.Children)
                {
                    DownLoadSellProperty(offer, sysId, currentChild, sellProInfos, ref lstSpSellProperty);
                }
            }
        }


        //保存商品的品牌、货号等基础资料
        private IList<Sp_property> GetSpPropertyList(Offer offer, int sortId, out string code)
        {
            // Returns base properties for features whose Fid exists in the sort's property map,
            // and reports through code the value of the feature with the item-number name.
            code = string.Empty;

            if (offer.ProductFeatureList == null || offer.ProductFeatureList.Count <= 0)
            {
                return null;
            }

            //获取商品类型下第三级的属性与属性值
            Dictionary<string, Sys_sysProperty> dicKeyAndprops = GetDicProKeyAndSysSysProperty(sortId);

            if (dicKeyAndprops == null || dicKeyAndprops.Count <= 0)
            {
                return null;
            }

            IList<Sp_property> lstSpProperty = new List<Sp_property>();
            Sp_property spProperty = null;

            Sys_sysProperty syspro = null;

            string[] sss = null;
            foreach (ProductFeature productFeature in offer.ProductFeatureList)
            {
                // Features without a name are skipped before the item-number check; the code is
                // captured even when the feature's Fid is not in the map, since that check comes
                // after.
                if (string.IsNullOrEmpty(productFeature.Name))
                {
                    continue;
                }
                //识别货号
                if (productFeature.Name.Equals("货号"))
                {
                    code = productFeature.Value;
                }
                if (!dicKeyAndprops.ContainsKey(productFeature.Fid))
                {
                    continue;
                }

                syspro = dicKeyAndprops[productFeature.Fid];

                // For sell properties the value is split on the enumeration comma into one row per
                // value; other properties give a single row with the whole value.
                if (syspro.Issellpro)
                {
                    sss = productFeature.Value.Split(new string[] { "、" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string val in sss)
                    {
                        spProperty = new Sp_property();
                        spProperty.Issellpro = 1;
                        spProperty.SysProperty = syspro;
                        spProperty.Propertyid = syspro.Id;
                        spProperty.Name = val;
                        spProperty.Propertykeys = productFeature.Fid;
                        // Rows are written with system id 7, as in the conversion methods further
                        // down.
                        spProperty.Sysid = 7;
                        lstSpProperty.Add(spProperty);
                    }
                }
                else
                {
                    spProperty = new Sp_property();
                    spProperty.Issellpro = 0;
                    spProperty.SysProperty = syspro;
                    spProperty.Propertyid = syspro.Id;
                    spProperty.Name = productFeature.Value;
                    spProperty.Propertykeys = productFeature.Fid;
                    spProperty.Sysid = 7;
                    lstSpProperty.Add(spProperty);
                }
            }

            return lstSpProperty;
        }

        //保存商品描述

        private Sp_itemContent GetSpItemContent(Offer offer)
        {
            // The offer's HTML details are stored as the description without any change.
            Sp_itemContent itemContent = new Sp_itemContent();

            itemContent.Content = offer.Details;
            return itemContent;
        }

        //生成商品分类
        private Sp_sysSort GetSpSysSort(Sys_sysSort sysSysSort, int shopId, int sysId)
        {
            // Always returns a new sort record for the shop and system; with no platform sort, id,
            // name and path keep their default values.
            Sp_sysSort sortData = new Sp_sysSort();
            sortData.Shopid = shopId;
            sortData.Sysid = sysId;
            if (sysSysSort != null)
            {
                sortData.Syssortid = sysSysSort.Id;
                sortData.Syssortname = sysSysSort.Name;
                sortData.Syssortpath = sysSysSort.Path;
            }
            sortData.Modifytime = DateTime.Now;

            return sortData;
        }

        //生成Sp_item,从offer到item

        private Sp_item GetSpItem(Offer offer, int sysId)
        {
            // Maps offer fields onto a new item; price comes from the first price range and stock
            // from Amount, and the item belongs to the logged-in user.
            Sp_item spItem = new Sp_item();
            spItem.Onlinekey = offer.offerId.ToString();
            spItem.Sysid = sysId;
            spItem.Detailurl = offer.DetailsUrl;
            spItem.Showurl = offer.DetailsUrl;
            spItem.Name = offer.Subject;

            if (!string.IsNullOrEmpty(spItem.Name))
            {
                // HTML entities are decoded first, then '<' and '>' are replaced with full-width
                // characters and '&' with '-'. For example, "A&amp;B <x>" becomes "A-B ＜x＞".
                spItem.Name = HttpUtility.HtmlDecode(spItem.Name).Replace(">", "＞").Replace("<", "＜").Replace("&", "-");
            }

            // Without price ranges the item price keeps its default value.
            if (offer.PriceRanges != null && offer.PriceRanges.Count > 0)
            {
                spItem.Price = DataConvert.ToDecimal(offer.PriceRanges[0].Price);
            }

            spItem.Nums = DataConvert.ToInt(offer.Amount);
            spItem.Del = 0;
            spItem.Sszgusername = CurrentLoginUser.UserName;

            return spItem;
        }

        //获取货品的基本信息
        private OfferGetResponse GetOfferGetResponse(OfferGetRequest request, string onlinekey, int shopid, out string errMsg)
        {
            // All three failure cases log the message and return the response as is; callers must
            // look at errMsg before using the response.
            errMsg = string.Empty;
            OfferGetResponse response = null;
            response = ToolServer.Ixvonex.GetOffer(request,shopid);
            if (response == null)
            {
                errMsg = "调用阿里巴巴接口OfferGetResponse下载货品失败，offerId为" + onlinekey;
                Log.WriteLog(errMsg);
            }
            else if (response.IsError)
            {
                errMsg = "调用阿里巴巴接口OfferGetResponse下载货品出错，offerId为" + onlinekey + "。错误信息为:" + response.Body;
                Log.WriteLog(errMsg);
            }
            else if (response.Responses == null || response.Responses.Count != 1 || response.Responses[0].Result.Result.Offers == null || response.Responses[0].Result.Result.Offers.Count != 1)
            {
                errMsg = "调用阿里巴巴接口OfferGetResponse下载货品未获取到单个商品，offerId为" + onlinekey;
                Log.WriteLog(errMsg);
            }

            return response;
        }

        #region 保存待下载商品信息与更新待下载商品信息

        /// <summary>
        /// 保存待下载商品信息
        /// </summary>
        /// <param name="viewEntity">下载商品详情信息</param>
        private void SaveSpWaitDownloadItem(DownloadItemInfoViewEntity viewEntity)
        {
            // Does nothing after a stop; otherwise writes one state-0 record per key, with an
            // empty fail message, for the current user, system and shop.
            if (!_inExc) { return; }
            IList<Sp_waitDownloadItem> spWaitDownloadItemList = new List<Sp_waitDownloadItem>();
            Sp_waitDownloadItem spWaitDownloadItem = null;

            foreach (string key in viewEntity.OnlineKeyList)
            {
                spWaitDownloadItem = new Sp_waitDownloadItem();
                spWaitDownloadItem.Onlinekey = key;
                spWaitDownloadItem.Downloadstate = 0;
                spWaitDownloadItem.Downloadfailmsg = string.Empty;
                spWaitDownloadItem.Modifytime = DateTime.Now;
                spWaitDownloadItem.Sszgusername = CurrentLoginUser.UserName;
                spWaitDownloadItem.Sysid = viewEntity.SourceShop.Sysid;
                spWaitDownloadItem.Shopid = viewEntity.SourceShop.Id;
                spWaitDownloadItemList.Add(spWaitDownloadItem);
            }

            _downloadDetailIxvonexDao.SaveSpWaitDownloadItem(spWaitDownloadItemList);
        }

        /// <summary>
        /// 更新待下载商品信息
        /// </summary>
        /// <param name="onlinekey">商品线上ID</param>
        /// <param name="sysId">系统ID</param>
        /// <param name="downloadstate">下载状态</param>
        /// <param name="downloadfailmsg">下载失败信息</param>
        private void UpdateSpWaitDownloadItem(string onlinekey, int sysId, int downloadstate, string downloadfailmsg)
        {
            // Records the outcome of one key: 1 for success, 2 for failure with a message. After a
            // stop the update is dropped, so that key keeps its earlier state.
            if (!_inExc) { return; }
            Sp_waitDownloadItem spWaitDownloadItem = new Sp_waitDownloadItem();

            spWaitDownloadItem.Onlinekey = onlinekey;
            spWaitDownloadItem.Downloadstate = downloadstate;
            spWaitDownloadItem.Downloadfailmsg = downloadfailmsg;
            spWaitDownloadItem.Modifytime = DateTime.Now;
            spWaitDownloadItem.Sszgusername = CurrentLoginUser.UserName;
            spWaitDownloadItem.Sysid = sysId;

            _downloadDetailIxvonexDao.UpdateSpWaitDownloadItem(spWaitDownloadItem);
        }

        #endregion

        private void SetTaskAndProgressInfo(DownloadItemInfoViewEntity viewEntity, ref ProgressBarViewEntity pBarViewEntity)
        {
            // With no view entity or shop the caller's reference is set to null and no text is
            // written.
            if (viewEntity == null || viewEntity.SourceShop == null || pBarViewEntity == null)
            {
                pBarViewEntity = null;
                return;
            }

            string toolName = "阿里巴巴";


            // Quotes the shop name only when it has non-blank text. Example: " " gives an empty
            // string, "Shop A" gives "\"Shop A\"".
            string shopName = string.IsNullOrEmpty(viewEntity.SourceShop.Name.Trim()) ? string.Empty : "\"" + viewEntity.SourceShop.Name + "\"";

            pBarViewEntity.TaskInfo = "正在从" + toolName + "店铺" + shopName + "中下载商品详情,请稍候";

            // When current exceeds max the count text is cleared rather than showing a negative
            // remainder.
            if (pBarViewEntity.MaxValue < pBarViewEntity.CurValue)
            {
                pBarViewEntity.ProgressInfo = "";
            }
            else
            {
                // Total, done and remaining counts, remaining being max minus current. Example:
                // max 10, current 4 shows 10, 4 and 6.
                pBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(pBarViewEntity.MaxValue) + "条商品,";
                pBarViewEntity.ProgressInfo += "已下载" + DataConvert.ToString(pBarViewEntity.CurValue) + "条,";
                pBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(pBarViewEntity.MaxValue - pBarViewEntity.CurValue) + "条待下载";
            }
        }


        /// <summary>
        /// Creates either list when null, then walks each top-level SKU node with its own empty
        /// attribute map so separate trees never share attributes.
        /// </summary>
        private void DownLoadSellProperty(Offer offer, int sysId, ref IList<Sp_sellProperty> lstSpSellProperty, ref List<IxvonexSku> lstIxvonexSkuList)
        {
            if (offer.Skus == null || offer.Skus.Count <= 0)
            {
                return;
            }
            if (lstSpSellProperty == null)
            {
                lstSpSellProperty = new List<Sp_sellProperty>();
            }
            if (lstIxvonexSkuList == null)
            {
                lstIxvonexSkuList = new List<IxvonexSku>();
            }
            foreach (SkuChild skuChild in offer.Skus)
            {
                Dictionary<string, string> specAttributes = new Dictionary<string, string>();
                DownLoadSellProperty(offer, sysId, skuChild, "", ref lstSpSellProperty,ref lstIxvonexSkuList,ref specAttributes);
            }
        }

        /// <summary>
        /// 下载商品的销售属性
        /// </summary>
        /// <param name="offer">商品信息</param>
        /// <param name="sysId">系统ID</param>
        /// <param name="skuChild">当前节点</param>
        /// <param name="sellProInfos">根节点到该节点所有销售属性串拼成串</param>
        /// <param name="specAttributes">销售属性</param>
        /// <param name="lstSpSellProperty">最终的销售属性</param>
        /// <param name="lstIxvonexSkuList">阿里提供的销售属性结构</param>
        private void DownLoadSellProperty(Offer offer, int sysId, SkuChild skuChild, string sellProInfos,
            ref IList<Sp_sellProperty> lstSpSellProperty,ref List<IxvonexSku> lstIxvonexSkuList, ref Dictionary<string, string> specAttributes)
        {
            // Created for every node but only added to the list at a leaf.
            IxvonexSku ixvonexSkuUnit = new IxvonexSku();

            string proValId = skuChild.Fid + "_" + skuChild.Value;


            // Records this level's Fid and value in the path map; a later sibling with the same
            // Fid overwrites it.
            specAttributes[DataConvert.ToString(skuChild.Fid)] = skuChild.Value;

            // Takes a copy of the current path's attributes so that each leaf SKU keeps its own
            // dictionary. Storing specAttributes itself would leave every IxvonexSku pointing at
            // the same, later-mutated map.
            Dictionary<string, string> tempDic = new Dictionary<string, string>();

            if (specAttributes != null && specAttributes.Count > 0)
            {
                foreach (var info in specAttributes)
                {
                    tempDic[info.Key] = info.Value;
                }
            }


            Sp_sellProperty spSellPro = null;
            // The path text is passed down by value, so each child gets its parent's text plus its
            // own segment.
            sellProInfos += "|" + proValId + ":" + skuChild.Fid + ":" + skuChild.Value;


            //销售属性的最后一个节点
            if (skuChild.Children == null || skuChild.Children.Count <= 0)
            {
                spSellPro = new Sp_sellProperty();

                spSellPro.Sysid = sysId;
                #region Ixvonex Price

                // Same price fallback as the simpler overload: SKU price, then first price range,
                // then unit price.
                decimal tempPrice = DataConvert.ToDecimal(skuChild.price);

                //有些商品原来未设价格
                if (tempPrice <= 0)
                {
                    if (offer != null && offer.PriceRanges != null && offer.PriceRanges.Count > 0)
                    {
                        tempPrice = DataConvert.ToDecimal(offer.PriceRanges[0].Price);
                    }
                    if (tempPrice <= 0 && offer != null && offer.UnitPrice != null)
                    {
                        tempPrice = DataConvert.ToDecimal(offer.UnitPrice.Amount);
                    }
                }

                spSellPro.Price = tempPrice;

                #endregion
                spSellPro.Nums = DataConvert.ToInt(skuChild.CanBookCount);
                spSellPro.Sellproinfos = sellProInfos.Trim('|');
                lstSpSellProperty.Add(spSellPro);

                #region 组织阿里巴巴销售属性结构


                // Price and retail price are only set when the offer supports SKU trading;
                // otherwise they keep their defaults in the serialized JSON.
                if (offer.IsSkuTradeSupported)
                {
                    ixvonexSkuUnit.price = DataConvert.ToString(tempPrice);
                    ixvonexSkuUnit.retailPrice = skuChild.RetailPrice;
                }
                
                ixvonexSkuUnit.amountOnSale = skuChild.CanBookCount;
                // The copy taken above, so later changes to specAttributes do not show up in this
                // SKU.
                ixvonexSkuUnit.specAttributes = tempDic;


                lstIxvonexSkuList.Add(ixvonexSkuUnit);

                // Removes the leaf's own Fid after use. Example: after leaf {f1:Red, f2:M} the map
                // becomes {f1:Red}; the next leaf L adds f2 again to give {f1:Red, f2:L}. Entries
                // of higher levels stay and are overwritten by the next sibling of that level.
                if (specAttributes.ContainsKey(DataConvert.ToString(skuChild.Fid)))
                {
                    specAttributes.Remove(DataConvert.ToString(skuChild.Fid));
                }


                #endregion
            }
            else
            {
                foreach (SkuChild currentChild in skuChild.Children)
                {
                    DownLoadSellProperty(offer, sysId, currentChild, sellProInfos, ref lstSpSellProperty,ref lstIxvonexSkuList, ref specAttributes);
                }
            }
        }

        
        /// <summary>
        /// Builds a JSON object mapping feature Fid to value, adds entries for tiered price, retail
        /// price, unit and stock under fixed keys, and returns the serialized text.
        /// </summary>
        private string GetProductFeatureStr(Offer offer)
        {
            List<ProductFeature> lstProductFeature = offer.ProductFeatureList;
            string productFeatureStr = string.Empty;

            Dictionary<string, string> dicProductFeature = new Dictionary<string, string>();

            // Without any feature the method returns an empty string before the price and stock
            // entries are added, even when those fields are set.
            if (lstProductFeature == null || lstProductFeature.Count <= 0)
            {
                return productFeatureStr;
            }

            foreach (ProductFeature productFea in lstProductFeature)
            {
                // Features without a Fid are dropped; for a repeated Fid the last value wins.
                if (!string.IsNullOrEmpty(productFea.Fid))
                {
                    dicProductFeature[productFea.Fid] = productFea.Value;
                }
            }

            #region 阶梯批发价

            // Each range becomes "min,max,price" and ranges are joined by ';'. Example: "1-9" at
            // 10 and "10" at 9 give "1,9,10;10,,9". As in GetSpIxvonexItem, an empty range text
            // stops the loop and a range without digits is skipped.
            if (offer.PriceRanges != null && offer.PriceRanges.Count > 0)
            {
                string priceranges = string.Empty;
                for (int i = 0; i < offer.PriceRanges.Count; i++)
                {
                    PriceRange range = offer.PriceRanges[i];
                    string rangeStr = range.Range;
                    string price = range.Price;

                    string minBuy = string.Empty;

                    Regex rg = new Regex(@"\d+", RegexOptions.IgnoreCase);

                    if (string.IsNullOrEmpty(rangeStr)) { break; }

                    var matchs = rg.Matches(rangeStr);
                    if (matchs != null && matchs.Count > 0)
                    {
                        if (matchs.Count == 1)
                        {
                            priceranges += matchs[0].Value + ",," ;
                        }
                        else if (matchs.Count == 2)
                        {
                            priceranges += matchs[0].Value + "," + matchs[1].Value + ",";
                        }
                        priceranges += price + ";";
                    }
                    else
                    {
                        continue;
                    }

                }
                priceranges = priceranges.TrimEnd(';');
                if (!string.IsNullOrEmpty(priceranges))
                {
                    // Written only when at least one range produced text; AliDisposeProperty skips
                    // this key when converting properties.
                    dicProductFeature["4341"] = priceranges;
                }
            }

            #endregion



            #region 零售价

            // The retail price arrives as a JSON string; only its amount field is kept.
            if (!string.IsNullOrEmpty(offer.RetailPrice))
            {
                //{"amount":"18.0","beginAmount":0,"endAmount":0}

                RetailPrice retailPrice = JsonConvert.DeserializeObject<RetailPrice>(offer.RetailPrice);

                if (retailPrice != null && !string.IsNullOrEmpty(retailPrice.amount))
                {
                    dicProductFeature["8021"] = retailPrice.amount;
                }
            }

            #endregion

            #region 计量单位

            if (!string.IsNullOrEmpty(offer.Unit))
            {
                dicProductFeature["1459"] = offer.Unit;
            }

            #endregion

            #region 库存

            // The stock entry is written whenever AmountOnSale converts to non-empty text.
            if (!string.IsNullOrEmpty(DataConvert.ToString(offer.AmountOnSale)))
            {
                dicProductFeature["1150"] = DataConvert.ToString(offer.AmountOnSale);
            }

            #endregion

            if (dicProductFeature.Count > 0)
            {
                // With no entries the empty string set above is returned.
                productFeatureStr = JsonConvert.SerializeObject(dicProductFeature);
            }

            return productFeatureStr;
        }

        #region 属性保存与属性值保存

        /// <summary>
        /// 把属性与属性值的Json串转化并保存到库里
        /// </summary>
        /// <param name="sortId">商品的分类</param>
        /// <param name="proStr">属性Json串</param>
        /// <param name="productId">商品ID</param>
        /// <param name="skuStr">定制属性Json串</param>
        /// <param name="spSellProList">返回给外层，供保存商品入库使用</param>
        /// <returns></returns>
        public IList<Sp_property> ConvertAndSaveProperty(int sortId, string proStr, int productId, string skuStr, ref IList<Sp_sellProperty> spSellProList)
        {

            // The sort must exist on the platform; otherwise null is returned and spSellProList is
            // left as passed in.
            Sys_sysSort GetCurSort = ToolServer.ProductData.GetSortById(sortId);
            if (GetCurSort != null)
            {
                // Continues with the id of the sort that was found.
                sortId = GetCurSort.Id;
                //属性
                lock (proTableDic)
                {
                    // Both tables of a sort are loaded once under a lock on proTableDic and reused
                    // for every later item of that sort.
                    if (!proTableDic.ContainsKey(sortId))
                    {
                        DataTable proDt = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
                        proTableDic.Add(sortId, proDt);
                    }
                    if (!proValueTableDic.ContainsKey(sortId))
                    {
                        DataTable proValueDt = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                        proValueTableDic.Add(sortId, proValueDt);
                    }
                }

                string strPropertys = proStr ?? string.Empty;
                // Strips braces and quotes so a JSON object such as {"a":"x","b":"y"} becomes
                // "a:x,b:y", the comma and colon form AliSpPropertyConvertAndSave splits on. A
                // value that itself holds a comma is split into pieces there.
                strPropertys = strPropertys.Replace("{", "").Replace("}", "").Replace("\"", "").Replace("\\\"", "");

                // The rows are built with item id 0 and no property pictures.
                int itemId = 0;

                string propertyPics = "";

                //把属性串转化成Sp_property对象序列
                IList<Sp_property> lstSpProperty = AliSpPropertyConvertAndSave(strPropertys, itemId, sortId, propertyPics);

                //把定制属性转化成Sp_sellProperty对象序列
                spSellProList = AliSpSellPropertyConvertAndSave(skuStr, itemId, sortId);

                // The sell rows reach the caller only through the ref parameter.
                return lstSpProperty;

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 阿里巴巴商品属性转换
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="properties"></param>
        /// <param name="itemId"></param>
        private IList<Sp_property> AliSpPropertyConvertAndSave(string properties, int itemId, int sortId, string propertyPics)
        {
            // Property pictures are parsed from JSON; AliDisposeProperty tests the result for null
            // before each use.
            JObject jobPics = (JObject)JsonConvert.DeserializeObject(propertyPics);
            // Each comma piece should be "key:value"; the whole property string is also handed on
            // for the value matching in AliDisposeProperty.
            string[] propertiess = properties.Split(',');
            IList<Sp_property> spProList = new List<Sp_property>();
            foreach (string p in propertiess)
            {
                // Empty pieces are removed, and AliDisposeProperty ignores any piece that does not
                // split into exactly two parts.
                string[] array = p.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                AliDisposeProperty(itemId, sortId, array, jobPics, properties, spProList);
            }
            return spProList;
        }
        /// <summary>
        /// 转换单个属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="sortId"></param>
        /// <param name="pv"></param>
        /// <param name="job"></param>
        /// <param name="propertystr"></param>
        private void AliDisposeProperty(int itemId, int sortId, string[] pv, JObject job, string propertystr, IList<Sp_property> spProList)
        {
            // Turns one key/value pair into property rows: finds the platform property for the
            // key, then records either the matching value, an "other" value plus a free-text row,
            // or the raw value, depending on the value list and the sell flag.
            if (pv.Length == 2)
            {
                // The tiered-price entry added by GetProductFeatureStr is not turned into a
                // property.
                if (pv[0] == "4341")
                {
                    return;
                }
                // Multi-value text: split on '|' first and, when that gives one piece, on the
                // enumeration comma. Example: "Red、Blue" becomes Red and Blue, each handled on its
                // own.
                if (pv[1].IndexOf("|") >= 0 || pv[1].IndexOf("、") >= 0)
                {
                    string[] valueStri = pv[1].Split('|');
                    if (valueStri.Length == 1)
                    {
                        valueStri = pv[1].Split('、');
                    }
                    foreach (string value in valueStri)
                    {
                        if (!string.IsNullOrEmpty(value))
                        {
                            DataTable proDt = new DataTable();
                            DataTable proValueDt = new DataTable();
                            // Tables come from the caches when present; otherwise they are queried
                            // directly.
                            if (proTableDic.ContainsKey(sortId))
                            {
                                proDt = proTableDic[sortId];
                            }
                            else
                            {
                                proDt = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
                            }
                            if (proTableDic.ContainsKey(sortId))
                            {
                                proValueDt = proValueTableDic[sortId];
                            }
                            else
                            {
                                proValueDt = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                            }
                            // DataTable.Select filter; single quotes in the key are doubled so
                            // they cannot end the string literal.
                            DataRow[] drs = proDt.Select("Keys = '" + pv[0].Replace("'", "''") + "'"); //找到属性IDkey=pv[0]的方法！
                            if (drs != null && drs.Length > 0)
                            {
                                DataRow dr = null;
                                //如果属性存在且属性个数=1
                                if (drs.Length == 1)
                                {
                                    // A single match is used as is; with several, the first one
                                    // with valuetype 0 is preferred.
                                    dr = drs[0];
                                }
                                else
                                {
                                    //如果属性存在且属性个数>1,先找出属性值类型为0的属性,如果不存进第一个符合条件的属性
                                    for (int i = 0; i < drs.Length; i++)
                                    {
                                        //"0"代表不是可添加类型
                                        if (drs[i]["valuetype"].ToString().Trim() == "0")
                                        {
                                            dr = drs[i];
                                            break;
                                        }
                                    }
                                    if (dr == null)
                                    {
                                        //如果属性存在且属性个数>1，但是都是属性值为可添加的,应该根据类型匹配关系，找到唯一
                                        for (int i = 0; i < drs.Length; i++)
                                        {
                                            // If every match has another value type, the row whose
                                            // parent value name occurs in the full property text
                                            // is taken; IndexOf must be above 0, so a match at the
                                            // very start is not counted.
                                            Sys_sysPropertyValue newProValue = ToolServer.ProductData.GetPropertyValueById(DataConvert.ToInt(drs[i]["parentProValueId"]));
                                            if (newProValue != null)
                                            {
                                                //如果当前属性有最底接的属性值
                                                if (propertystr.IndexOf(newProValue.Name) > 0)
                                                {
                                                    dr = drs[i];
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                //如果属性不存在则不存属性
                                if (dr == null)
                                {
                                    // No usable property row ends the whole method, so the
                                    // remaining values of this multi-value text are not handled
                                    // either.
                                    return;
                                }
                                DataRow[] proValueDrs = proValueDt.Select("propertyid = '" + dr["id"] + "'");
                                // isHave starts true and becomes false when the value equals an
                                // existing value name, so the !isHave branch handles known values.
                                bool isHave = true;
                                //如果属性值不存在，创建属性值
                                foreach (DataRow provalueDr in proValueDrs)
                                {
                                    if (value == DataConvert.ToString(provalueDr["name"]))
                                    {
                                        isHave = false;
                                        break;
                                    }
                                }
                                if (!isHave)
                                {
                                    // A known value gives one row with the platform property's
                                    // name, id, sell flag and key and the value text.
                                    Sp_property iPro = new Sp_property();
                                    iPro.Modifytime = System.DateTime.Now;
                                    iPro.Itemid = itemId;
                                    iPro.Sysid = 7;//阿里巴巴系统
                                    iPro.Name = DataConvert.ToString(dr["Name"]);//属性名称
                                    iPro.Propertyid = DataConvert.ToInt(dr["id"]);//属性Id
                                    iPro.Issellpro = DataConvert.ToInt(dr["issellpro"]);//是否设置为定制属性
                                    iPro.Propertykeys = DataConvert.ToString(dr["Keys"]);
                                    if (job != null && job[iPro.Propertykeys] != null)
                                    {
                                        JArray tt = (JArray)job[iPro.Propertykeys];
                                        for (int i = 0; i < tt.Count; i++)
                                        {
                                            if (tt[i][iPro.Value] != null)
                                            {
                                                iPro.PicUrl = DataConvert.ToString(tt[i][iPro.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                            }
                                        }
                                    }
                                    iPro.Value = value;
                                    spProList.Add(iPro);
                                }
                                else
                                {
                                    //查看是否有"其他"这个key
                                    DataRow Drs = null;
                                    // For an unknown value, the property's values are searched for
                                    // one of the three "other" names.
                                    foreach (DataRow provalueDr in proValueDrs)
                                    {
                                        if (DataConvert.ToString(provalueDr["Name"]) == "其他" || DataConvert.ToString(provalueDr["Name"]) == "其她" || DataConvert.ToString(provalueDr["Name"]) == "其它")
                                        {
                                            Drs = provalueDr;
                                            break;
                                        }
                                    }
                                    //如果找到了这个"其他"的属性值
                                    if (Drs != null)
                                    {
                                        // First row: the property set to its "other" value.
                                        Sp_property iPro = new Sp_property();
                                        iPro.Modifytime = System.DateTime.Now;
                                        iPro.Itemid = itemId;
                                        iPro.Sysid = 7;//阿里巴巴系统
                                        iPro.Value = DataConvert.ToString(Drs["Name"]);//属性值
                                        iPro.Name = DataConvert.ToString(dr["Name"]);//属性名称
                                        iPro.Propertyid = DataConvert.ToInt(dr["id"]);//属性Id
                                        iPro.Issellpro = DataConvert.ToInt(dr["issellpro"]);//是否设置为定制属性
                                        iPro.Propertykeys = DataConvert.ToString(dr["Keys"]);
                                        spProList.Add(iPro);

                                        //创建手工属性值的临时属性
                                        Sp_property imPro = new Sp_property();
                                        imPro.Modifytime = System.DateTime.Now;
                                        imPro.Itemid = itemId;
                                        imPro.Sysid = 7;//阿里巴巴系统
                                        imPro.Value = value;//属性值
                                        imPro.Name = DataConvert.ToString(Drs["Name"]);//属性名称
                                        DataRow[] inputDrs = proDt.Select("parentid = '" + DataConvert.ToInt(Drs["propertyid"]) + "'");
                                        foreach (DataRow inputDr in inputDrs)
                                        {
                                            //如果等于2则证明valuetype=2
                                            if (DataConvert.ToInt(inputDr["valuetype"]) == 2)
                                            {
                                                imPro.Propertyid = DataConvert.ToInt(inputDr["id"]);
                                                break;
                                            }
                                        }
                                        int inputPropertyId = imPro.Propertyid;
                                        if (inputPropertyId == 0)
                                        {
                                            // Without such a child the free-text row is dropped
                                            // and the loop goes on to the next value; the "other"
                                            // row is already in the list.
                                            continue;
                                        }
                                        imPro.Issellpro = DataConvert.ToInt(dr["issellpro"]);
                                        imPro.Propertykeys = DataConvert.ToString(dr["Keys"]);//属性Id（自定义）
                                        spProList.Add(imPro);
                                    }
                                    else
                                    {
                                        // With no "other" value, only a sell property keeps the
                                        // raw text; in this multi-value branch non-sell properties
                                        // drop the value.
                                        if (DataConvert.ToInt(dr["issellpro"]) == 1)
                                        {
                                            Sp_property iPro = new Sp_property();
                                            iPro.Modifytime = System.DateTime.Now;
                                            iPro.Itemid = itemId;
                                            iPro.Sysid = 7;//阿里巴巴系统
                                            iPro.Value = value;//属性值
                                            iPro.Name = DataConvert.ToString(dr["Name"]);//属性名称
                                            iPro.Propertyid = DataConvert.ToInt(dr["id"]);//属性Id
                                            iPro.Issellpro = DataConvert.ToInt(dr["issellpro"]);//是否设置为定制属性
                                            iPro.Propertykeys = DataConvert.ToString(dr["Keys"]);
                                            if (job != null && job[iPro.Propertykeys] != null)
                                            {
                                                JArray tt = (JArray)job[iPro.Propertykeys];
                                                for (int i = 0; i < tt.Count; i++)
                                                {
                                                    if (tt[i][iPro.Value] != null)
                                                    {
                                                        iPro.PicUrl = DataConvert.ToString(tt[i][iPro.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                                    }
                                                }
                                            }
                                            spProList.Add(iPro);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Single-value path: the same table lookup and row choice as above, applied
                    // once to pv[1].
                    DataTable proDt = new DataTable();
                    DataTable proValueDt = new DataTable();
                    if (proTableDic.ContainsKey(sortId))
                    {
                        proDt = proTableDic[sortId];
                    }
                    else
                    {
                        proDt = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
                    }
                    if (proTableDic.ContainsKey(sortId))
                    {
                        proValueDt = proValueTableDic[sortId];
                    }
                    else
                    {
                        proValueDt = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
                    }
                    // Same quote-doubled key filter as in the multi-value branch.
                    DataRow[] drs = proDt.Select("Keys = '" + pv[0].Replace("'", "''") + "'"); //找到属性IDkey=pv[0]的方法！
                    if (drs != null && drs.Length > 0)
                    {
                        DataRow dr = null;
                        //如果属性存在且属性个数=1
                        if (drs.Length == 1)
                        {
                            dr = drs[0];
                        }
                        else
                        {
                            //如果属性存在且属性个数>1,先找出属性值类型为0的属性,如果不存进第一个符合条件的属性
                            for (int i = 0; i < drs.Length; i++)
                            {
                                //"0"代表不是可添加类型
                                if (drs[i]["valuetype"].ToString().Trim() == "0")
                                {
                                    dr = drs[i];
                                    break;
                                }
                            }
                            if (dr == null)
                            {
                                //如果属性存在且属性个数>1，但是都是属性值为可添加的,应该根据类型匹配关系，找到唯一
                                for (int i = 0; i < drs.Length; i++)
                                {
                                    Sys_sysPropertyValue newProValue = ToolServer.ProductData.GetPropertyValueById(DataConvert.ToInt(drs[i]["parentProValueId"]));
                                    if (newProValue != null)
                                    {
                                        //如果当前属性有最底接的属性值
                                        if (propertystr.IndexOf(newProValue.Name) > 0)
                                        {
                                            dr = drs[i];
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        //如果属性不存在则不存属性
                        if (dr == null)
                        {
                            // No usable property row means no rows for this pair.
                            return;
                        }
                        DataRow[] proValueDrs = proValueDt.Select("propertyid = '" + dr["id"] + "'");
                        bool isHave = true;
                        //如果属性值不存在，创建属性值
                        foreach (DataRow provalueDr in proValueDrs)
                        {
                            // Same inverted flag as above: a name equal to pv[1] sets isHave to
                            // false.
                            if (pv[1] == DataConvert.ToString(provalueDr["name"]))
                            {
                                isHave = false;
                                break;
                            }
                        }
                        if (!isHave)
                        {
                            // Known value: one row with the value text.
                            Sp_property iPro = new Sp_property();
                            iPro.Modifytime = System.DateTime.Now;
                            iPro.Itemid = itemId;
                            iPro.Sysid = 7;//阿里巴巴系统
                            iPro.Value = pv[1];//属性值
                            iPro.Name = DataConvert.ToString(dr["Name"]);//属性名称
                            iPro.Propertyid = DataConvert.ToInt(dr["id"]);//属性Id
                            iPro.Issellpro = DataConvert.ToInt(dr["issellpro"]);//是否设置为定制属性
                            iPro.Propertykeys = DataConvert.ToString(dr["Keys"]);
                            if (job != null && job[iPro.Propertykeys] != null)
                            {
                                JArray tt = (JArray)job[iPro.Propertykeys];
                                for (int i = 0; i < tt.Count; i++)
                                {
                                    if (tt[i][iPro.Value] != null)
                                    {
                                        iPro.PicUrl = DataConvert.ToString(tt[i][iPro.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                    }
                                }
                            }
                            spProList.Add(iPro);
                        }
                        else
                        {
                            //查看是否有"其他"这个key
                            DataRow Drs = null;
                            foreach (DataRow provalueDr in proValueDrs)
                            {
                                if (DataConvert.ToString(provalueDr["Name"]) == "其他" || DataConvert.ToString(provalueDr["Name"]) == "其她" || DataConvert.ToString(provalueDr["Name"]) == "其它")
                                {
                                    Drs = provalueDr;
                                    break;
                                }
                            }
                            //如果找到了这个"其他"的属性值
                            if (Drs != null)
                            {
                                // The property set to its "other" value, followed by a free-text
                                // row for the real text.
                                Sp_property iPro = new Sp_property();
                                iPro.Itemid = itemId;
                                iPro.Sysid = 7;
                                iPro.Value = DataConvert.ToString(Drs["Name"]);//属性值
                                iPro.Name = DataConvert.ToString(dr["Name"]);//属性名称
                                iPro.Propertyid = DataConvert.ToInt(dr["id"]);//属性Id
                                iPro.Issellpro = DataConvert.ToInt(dr["issellpro"]);//是否设置为定制属性
                                iPro.Propertykeys = DataConvert.ToString(dr["Keys"]);
                                iPro.Modifytime = System.DateTime.Now;
                                spProList.Add(iPro);

                                //创建手工属性值的临时属性
                                Sp_property imPro = new Sp_property();
                                imPro.Modifytime = System.DateTime.Now;
                                imPro.Itemid = itemId;
                                imPro.Sysid = 7;
                                imPro.Value = DataConvert.ToString(pv[1]);//属性值
                                imPro.Name = DataConvert.ToString(Drs["Name"]);//属性名称
                                DataRow[] inputDrs = proDt.Select("parentid = '" + DataConvert.ToInt(Drs["propertyid"]) + "'");
                                foreach (DataRow inputDr in inputDrs)
                                {
                                    //如果等于2则证明valuetype=2
                                    if (DataConvert.ToInt(inputDr["valuetype"]) == 2)
                                    {
                                        imPro.Propertyid = DataConvert.ToInt(inputDr["id"]);
                                        break;
                                    }
                                }
                                int inputPropertyId = imPro.Propertyid;
                                if (inputPropertyId == 0)
                                {
                                    // Without a valuetype 2 child the method returns, leaving the
                                    // "other" row added above in the list.
                                    return;
                                }
                                imPro.Issellpro = DataConvert.ToInt(dr["issellpro"]);
                                imPro.Propertykeys = DataConvert.ToString(dr["Keys"]);//属性Id（自定义）
                                spProList.Add(imPro);
                            }
                            else
                            {
                                // With no "other" value the raw text is kept for non-sell (0) and
                                // sell (1) properties; any other sell flag drops it.
                                if (Drs == null && DataConvert.ToInt(dr["issellpro"]) == 0)
                                {
                                    Sp_property iPro = new Sp_property();
                                    iPro.Modifytime = System.DateTime.Now;
                                    iPro.Itemid = itemId;
                                    iPro.Sysid = 7;//阿里巴巴系统
                                    iPro.Value = pv[1];//属性值
                                    iPro.Name = DataConvert.ToString(dr["Name"]);//属性名称
                                    iPro.Propertyid = DataConvert.ToInt(dr["id"]);//属性Id
                                    iPro.Issellpro = DataConvert.ToInt(dr["issellpro"]);//是否设置为定制属性
                                    iPro.Propertykeys = DataConvert.ToString(dr["Keys"]);
                                    if (job != null && job[iPro.Propertykeys] != null)
                                    {
                                        JArray tt = (JArray)job[iPro.Propertykeys];
                                        for (int i = 0; i < tt.Count; i++)
                                        {
                                            if (tt[i][iPro.Value] != null)
                                            {
                                                iPro.PicUrl = DataConvert.ToString(tt[i][iPro.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                            }
                                        }
                                    }
                                    spProList.Add(iPro);
                                }
                                else if (DataConvert.ToInt(dr["issellpro"]) == 1)
                                {
                                    Sp_property iPro = new Sp_property();
                                    iPro.Modifytime = System.DateTime.Now;
                                    iPro.Itemid = itemId;
                                    iPro.Sysid = 7;//阿里巴巴系统
                                    iPro.Value = pv[1];//属性值
                                    iPro.Name = DataConvert.ToString(dr["Name"]);//属性名称
                                    iPro.Propertyid = DataConvert.ToInt(dr["id"]);//属性Id
                                    iPro.Issellpro = DataConvert.ToInt(dr["issellpro"]);//是否设置为定制属性
                                    iPro.Propertykeys = DataConvert.ToString(dr["Keys"]);
                                    if (job != null && job[iPro.Propertykeys] != null)
                                    {
                                        JArray tt = (JArray)job[iPro.Propertykeys];
                                        for (int i = 0; i < tt.Count; i++)
                                        {
                                            if (tt[i][iPro.Value] != null)
                                            {
                                                iPro.PicUrl = DataConvert.ToString(tt[i][iPro.Value]).Replace("\"", "").Replace("\\\"", "").Trim();
                                            }
                                        }
                                    }
                                    spProList.Add(iPro);
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 阿里巴巴定制属性转化
        /// </summary>
        /// <param name="sellProperties"></param>
        /// <param name="itemId"></param>
        /// <param name="sortId"></param>
        private IList<Sp_sellProperty> AliSpSellPropertyConvertAndSave(string sellProperties, int itemId, int sortId)
        {
            // Null or empty text gives null; otherwise the text must be a JSON array, such as the
            // serialized IxvonexSku list.
            JArray jars = string.IsNullOrEmpty(sellProperties) ? null : (JArray)JsonConvert.DeserializeObject(sellProperties);
            if (jars == null)
            {
                return null;
            }
            IList<Sp_sellProperty> spSellProList = new List<Sp_sellProperty>();
            if (jars.Count >= 0)
            {

                for (int i = 0; i < jars.Count; i++)
                {
                    // One sell row per array element, with item id 0 and system id 7.
                    Sp_sellProperty spSellPro = new Sp_sellProperty();
                    spSellPro.Itemid = itemId;
                    spSellPro.Sysid = 7;
                    spSellPro.Modifytime = DateTime.Now;
                    // Quotes and braces are stripped from each token's text before conversion, so
                    // quoted numbers such as "12.5" read as 12.5.
                    spSellPro.Price = DataConvert.ToDecimal(jars[i]["price"].ToString().Replace("{", "").Replace("}", "").Replace("\"", "").Replace("\\\"", ""));
                    spSellPro.Nums = DataConvert.ToInt(jars[i]["amountOnSale"].ToString().Replace("{", "").Replace("}", "").Replace("\"", "").Replace("\\\"", ""));
                    spSellPro.Saleprice = DataConvert.ToDecimal(jars[i]["retailPrice"].ToString().Replace("{", "").Replace("}", "").Replace("\"", "").Replace("\\\"", ""));
                    // The attribute object becomes "f1:Red,f2:M" plus whitespace once braces and
                    // quotes are removed.
                    string specAttributes = jars[i]["specAttributes"].ToString().Replace("{", "").Replace("}", "").Replace("\"", "").Replace("\\\"", "").Trim();

                    // Several attributes: line breaks and tabs are removed, the text is split on
                    // commas, and each "fid:value" part is rebuilt in the path format of
                    // DownLoadSellProperty. Example: {"f1":"Red","f2":"M"} gives
                    // "f1_Red:f1:Red|f2_M:f2:M".
                    if (specAttributes.IndexOf(",") > 0)
                    {
                        string sellStr = "";
                        specAttributes = specAttributes.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                        string[] specArr = specAttributes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string item in specArr)
                        {
                            string[] iv = item.Split(':');
                            // Parts that do not split into exactly two pieces on ':' are left out
                            // of the path.
                            if (iv.Length == 2)
                            {
                                sellStr += iv[0].Trim() + "_" + iv[1].Trim() + ":" + iv[0].Trim() + ":" + iv[1].Trim() + "|";
                            }

                        }
                        spSellPro.Sellproinfos = sellStr.Replace("{", "").Replace("}", "").Replace("\"", "").Replace("\\\"", "").Trim('|').Trim();
                    }
                    else
                    {
                        string sellStr = "";
                        // Single attribute: "f1: Red" gives "f1_Red:f1:Red"; text that does not
                        // split into two parts leaves Sellproinfos empty.
                        string[] iv = specAttributes.Split(':');
                        if (iv.Length == 2)
                        {
                            sellStr = iv[0].Trim() + "_" + iv[1].Trim() + ":" + iv[0].Trim() + ":" + iv[1].Trim();
                        }

                        spSellPro.Sellproinfos = sellStr.Replace("{", "").Replace("}", "").Replace("\"", "").Replace("\\\"", "").Trim();
                    }
                    spSellProList.Add(spSellPro);
                }

            }
            return spSellProList;
        }
        #endregion

        #endregion



    }
}
