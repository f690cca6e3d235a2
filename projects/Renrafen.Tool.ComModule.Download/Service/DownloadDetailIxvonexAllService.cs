/*
 * Downloads full product details for a list of offer keys from one source shop and stores each
 * product through the DAO, spreading the work over up to three background threads. StartDownload
 * starts a coordinator thread (DownloadData). That thread settles the key list, optionally from
 * the wait-download table, sets the totals, deals the keys round-robin into three slices and
 * starts one worker per non-empty slice. Each worker calls DownloadSingleItem for each key; it
 * fetches the offer, maps it into item, sort, content, picture, property, sell-property and
 * extension rows, saves them, then removes the key from the shared _onlineKeyList under a lock.
 * The coordinator polls _onlineKeyList once a second until it empties, then raises DownloadEnd
 * with the failure count. The _inExc flag is the shared run switch: StopDownload clears it,
 * workers check it before each key, and FireDownloadEndThreadSafe clears it so DownloadEnd is
 * raised at most once per run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Newtonsoft.Json;
namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 通过营销中心查看阿里巴巴店铺中商品详情的服务类【多线程】【单个商品下载】
    /// </summary>
    public class DownloadDetailIxvonexAllService : CommonBaseService, IDownloadDetailService
    {
        #region 成员变量

        /// <summary>
        /// 阿里巴巴 下载到货品详情接口【多线程】【单个商品下载】
        /// </summary>
        private IDownloadDetailIxvonexDao _downloadDetailIxvonexDao = null;

        /// <summary>
        /// 下载结果（整体） 包括表示店铺商品数量，已下载数量，失败数量等信息
        /// </summary>
        private DownloadEndViewEntity _downloadEndViewEntity = null;

        /// <summary>
        /// 是否正在下载的标志
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// 获取或设置 保存信息
        /// </summary>
        public DownloadEndViewEntity DownloadEndViewEntity
        {
            // Replaced with a new object at the start of each run in DownloadData; all workers add
            // to its SuccessCount while the run is in progress.
            get { return _downloadEndViewEntity; }
            set { _downloadEndViewEntity = value; }
        }
        /// <summary>
        ///  需要下载的 货品在线编号 集合
        /// </summary>
        private IList<string> _onlineKeyList = null;

        /// <summary>
        /// 下载货品详情的 信息
        /// </summary>
        private DownloadItemInfoViewEntity _viewEntity = null;
        #endregion

        #region IDownloadDetailService 接口的实现

        /// <summary>
        /// IDownloadDetailService 商品详情进度改变时 事件
        /// </summary>
        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;

        /// <summary>
        /// IDownloadDetailService 下载完成 事件
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// IDownloadDetailService 开始下载
        /// </summary>
        /// <param name="downloadItemInfoViewEntity">在线编号集合</param>
        public void StartDownload(DownloadItemInfoViewEntity downloadItemInfoViewEntity)
        {
            // Reports a placeholder progress state (maximum 1, current 0) before any totals are
            // known; it is raised directly on the UI thread or marshalled there otherwise.
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.MaxValue = 1;
            viewEntity.CurValue = 0;
            viewEntity.ProgressInfo = "";
            viewEntity.TaskInfo = "正在初始化下载商品详情";
            this.FireDownloadItemInfoProgressChangedThreadSafe(viewEntity); 
            // The coordinator runs on its own thread so the caller returns at once; IsBackground
            // keeps that thread from holding the process open at exit.
            Thread newThread = new Thread(new ParameterizedThreadStart(DownloadData));
            newThread.IsBackground = true;
            newThread.Start(downloadItemInfoViewEntity);
        }

        /// <summary>
        ///IDownloadDetailService 停止下载
        /// </summary>
        public void StopDownload()
        {
            // Only clears the shared flag: workers finish the key they are on and skip the rest,
            // and the coordinator stops waiting. FireDownloadEndThreadSafe returns when the flag
            // is clear, so no DownloadEnd is raised for a stopped run. UpdateSpWaitDownloadItem
            // also returns once the flag is clear, so the state of the item in progress is not
            // written back.
            this._inExc = false;
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="downloadDetailIxvonexDao">阿里巴巴商品详情下载 dao对象</param>
        public DownloadDetailIxvonexAllService(IDownloadDetailIxvonexDao downloadDetailIxvonexDao)
        {
            // The same DAO serves the wait-download table reads and writes and the save of each
            // downloaded product.
            this._downloadDetailIxvonexDao = downloadDetailIxvonexDao;
            this.RegisterDao(downloadDetailIxvonexDao);
        }
        #endregion

        #region DownloadEnd 事件激发
        /// <summary>
        /// 下载完成 事件激发通知界面展示
        /// </summary>
        /// <param name="viewEntity">结果数据</param>
        private void FireDownloadEnd(DownloadEndViewEntity viewEntity)
        {
            // Handlers run synchronously on whichever thread calls this; the thread-safe wrapper
            // below ensures that is the UI thread.
            if (this.DownloadEnd != null)
            {
                this.DownloadEnd(viewEntity);
            }
        }

        /// <summary>
        /// 下载完成结束 线程安全
        /// </summary>
        private void FireDownloadEndThreadSafe(DownloadEndViewEntity viewEntity)
        {
            // The run flag doubles as a once-only guard: a run that was stopped, or whose end was
            // already reported, raises nothing.
            if (!this._inExc)
            {
                return;
            }
            // Cleared before the handlers run, so any worker still looping sees the run as over
            // and stops taking new keys.
            this._inExc = false;
            // InvokeLabel is the shared control used to reach the UI thread; Control.Invoke blocks
            // the calling thread until the handlers return.
            if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel addDel = new FireDownloadEndDel(this.FireDownloadEnd);
                ToolBox.Tool.ToolServer.InvokeLabel.Invoke(addDel, new object[] { viewEntity });
            }
            else
            {
                this.FireDownloadEnd(viewEntity);
            }
        }
        #endregion

        #region DownloadItemInfoProgressChanged 事件激发
        /// <summary>
        /// 下载结果区 状态改变 通知界面展示
        /// </summary>
        /// <param name="viewEntity">状态信息</param>
        private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (this.DownloadItemInfoProgressChanged != null)
            {
                this.DownloadItemInfoProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 下载结果区 状态改变 通知界面展示 线程安全
        /// </summary>
        /// <param name="viewEntity">状态信息</param>
        private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // Called from the coordinator and from all worker threads, so every progress update is
            // marshalled through InvokeLabel and the handlers run one at a time on the UI thread.
            if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel addDel = new FireProgressChangedDel(this.FireDownloadItemInfoProgressChanged);
                ToolBox.Tool.ToolServer.InvokeLabel.Invoke(addDel, new object[] { viewEntity });
            }
            else
            {
                this.FireDownloadItemInfoProgressChanged(viewEntity);
            }
        }
        #endregion

        #region 货品下载

        /// <summary>
        /// 下载 调用线程
        /// </summary>
        private void DownloadData(object downloadItemInfoViewEntity)
        {
            try
            {
                // Set first so that SaveSpWaitDownloadItem, the workers and the end-event guard
                // all see an active run.
                this._inExc = true;
                DownloadItemInfoViewEntity viewEntity = downloadItemInfoViewEntity as DownloadItemInfoViewEntity;              
                // A fresh result object per run; the early returns below leave both counts at
                // zero.
                this.DownloadEndViewEntity = new DownloadEndViewEntity(); 
                this.DownloadEndViewEntity.TotalCount = 0;
                this.DownloadEndViewEntity.SuccessCount = 0;
                //获取页面展示数据
                if (viewEntity == null)
                {
                    // Returning here still runs the finally block below.
                    return;
                }
                this._viewEntity = viewEntity;
                int totalNum = 0;
                int downloadedNum = 0;
                //校验 是否记录下载
                if (viewEntity.RecordDownload)
                {
                    // With record keeping on, the requested keys are first stored as pending rows.
                    // The list for the shop is then read back from the DAO, and from here on that
                    // list, not the request, supplies the keys.
                    if (viewEntity.OnlineKeyList != null && viewEntity.OnlineKeyList.Count > 0)
                    {
                        this.SaveSpWaitDownloadItem(viewEntity);
                    }                
                    IList<Sp_waitDownloadItem> downloadItemList = this._downloadDetailIxvonexDao.GetSpWaitDownloadItemList(viewEntity.SourceShop);
                    if (downloadItemList == null || downloadItemList.Count <= 0)
                    {
                        return;
                    }
                    // TotalCount covers every returned row, including those already marked
                    // downloaded (state 1); only the others are queued. Example: 10 rows with 3 in
                    // state 1 give total 10, downloaded 3 and 7 keys to fetch.
                    totalNum = downloadItemList.Count;
                    //需要下载的 在线编号
                    IList<string> useOnlineKeyList = new List<string>();
                    foreach (Sp_waitDownloadItem item in downloadItemList)
                    {   //已经 下载到本地的 不需要进行重新下载
                        if (item.Downloadstate == 1)
                        {
                            downloadedNum = downloadedNum + 1;
                        }
                        else
                        {
                            useOnlineKeyList.Add(item.Onlinekey);
                        }
                    }
                    //需要下载的在线编号重新赋值
                    viewEntity.OnlineKeyList = useOnlineKeyList;

                }
                else
                {
                    if (viewEntity.OnlineKeyList == null || viewEntity.OnlineKeyList.Count <= 0)
                    {
                        return;
                    }
                    // Without record keeping every given key counts toward the total and none is
                    // treated as already downloaded.
                    totalNum = viewEntity.OnlineKeyList.Count;
                }

                #region 设置进度条

 
                //显示当前 进度
                ProgressBarViewEntity pBarViewEntity = new ProgressBarViewEntity();
                //最大值
                pBarViewEntity.MaxValue = totalNum;
                //当前值
                pBarViewEntity.CurValue = downloadedNum;
                // The bar starts at the already-downloaded count, for example 3 of 10.
                this.SetTaskAndProgressInfo(viewEntity, ref pBarViewEntity);
                this.FireDownloadItemInfoProgressChangedThreadSafe(pBarViewEntity);
                #endregion

                //初始化结果信息
                this.DownloadEndViewEntity.TotalCount = totalNum;
                // Rows already in state 1 count as successes from the start; workers add one per
                // saved product.
                this.DownloadEndViewEntity.SuccessCount = downloadedNum;
                
                // A separate copy holds the keys still outstanding. Workers remove keys from it
                // under a lock and the finally block waits for it to empty, so it must be filled
                // before any worker starts.
                this._onlineKeyList = new List<string>(viewEntity.OnlineKeyList);

                // Three slices, one per worker thread.
                IList<string> lisOne = new List<string>();
                IList<string> lisTwo = new List<string>();
                IList<string> lisSard = new List<string>();

                #region 多线程下载数据

                // Keys are dealt round-robin by index: with 7 keys, indexes 0, 3 and 6 go to the
                // first list, 1 and 4 to the second, and 2 and 5 to the third.
                for (int i = 0; i < viewEntity.OnlineKeyList.Count; i++)
                {
                    if (i % 3 == 0)
                    {
                        lisOne.Add(viewEntity.OnlineKeyList[i]);
                    }
                    else if (i % 3 == 1)
                    {
                        lisTwo.Add(viewEntity.OnlineKeyList[i]);
                    }
                    else
                    {
                        lisSard.Add(viewEntity.OnlineKeyList[i]);
                    }
                }

                // A thread starts only for a non-empty slice, so fewer than three keys start fewer
                // than three workers. The coordinator does not join these threads; it tracks their
                // progress through _onlineKeyList.
                if (lisOne.Count > 0)
                {
                    Thread newThread = new Thread(new ParameterizedThreadStart(this.DownloadDataUseOtherThread));
                    newThread.IsBackground = true;
                    newThread.Start(lisOne);
                }
                if (lisTwo.Count > 0)
                {
                    Thread newThread = new Thread(new ParameterizedThreadStart(this.DownloadDataUseOtherThread));
                    newThread.IsBackground = true;
                    newThread.Start(lisTwo);
                }
                if (lisSard.Count > 0)
                {
                    Thread newThread = new Thread(new ParameterizedThreadStart(this.DownloadDataUseOtherThread));
                    newThread.IsBackground = true;
                    newThread.Start(lisSard);
                }
                #endregion
            }
            catch (Exception e)
            {
                // Errors while preparing are only logged; the finally block still waits and,
                // unless the run was stopped, reports the end.
                Log.WriteLog(e);
            }
            finally
            {
                //等待下载完成
                while (this._onlineKeyList != null && this._onlineKeyList.Count > 0)
                {
                    // This loop polls once a second until every worker has removed its keys or the
                    // run is stopped. A key is removed even when its download fails, so failed
                    // items do not hold the loop.
                    if (!this._inExc)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }

                // Reached with the flag set only if the run was not stopped. FailCount is
                // everything not counted as a success: total 10 with 3 preloaded and 5 saved now
                // gives 10 - 8 = 2 failures.
                if (this._inExc)
                {
                    //计算失败的数量  
                    this.DownloadEndViewEntity.FailCount = this.DownloadEndViewEntity.TotalCount - this.DownloadEndViewEntity.SuccessCount;
                    //设置结果状态为完成 通知页面展示
                    this.FireDownloadEndThreadSafe(this.DownloadEndViewEntity);
                }

                // Off the UI thread, as on the coordinator thread started by StartDownload, the
                // thread aborts itself after reporting.
                if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }

        }

        /// <summary>
        /// 下载 调用线程
        /// </summary>
        private void DownloadDataUseOtherThread(object itemKeyList)
        {
            try
            {
                IList<string> onlineKeyList = null;
                // Anything other than a string list leaves onlineKeyList null and the worker does
                // nothing.
                if (itemKeyList  is IList<string>)
                {
                      onlineKeyList = itemKeyList as IList<string>;
                }

                //获取页面展示数据
                if (onlineKeyList != null && onlineKeyList.Count > 0)
                {

                    #region 单个货品下载

                    for (int index = 0; index < onlineKeyList.Count; index++)
                    {
                        // The run flag is checked before each key, so a stop takes effect between
                        // items; keys skipped this way stay in _onlineKeyList.
                        if (this._inExc)
                        {
                            //下载 单件商品
                            DownloadSingleItemIxvonexInfo singleItemInfo = new DownloadSingleItemIxvonexInfo();
                            singleItemInfo.DownloadItemInfoViewEntity = this._viewEntity;
                            singleItemInfo.OnlineKey = onlineKeyList[index];
                            // Each item runs synchronously. DownloadSingleItem catches its own
                            // errors and removes the key in its finally block, so one failing item
                            // does not end this slice.
                            this.DownloadSingleItem(singleItemInfo);
                        }

                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载阿里巴巴商品时出现异常", ex);
            }
            finally
            {
                // The worker ends itself through Abort unless its state is already Stopped.
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }

        }
        #endregion

        #region 下载单个商品
        private void DownloadSingleItem(DownloadSingleItemIxvonexInfo downloadSingleItemInfo)
        {
            // A null argument returns before the try block, so no key is removed and no progress
            // is reported.
            if (downloadSingleItemInfo == null)
            {
                return; 
            }
            DownloadItemInfoViewEntity viewEntity = null;
            string key = string.Empty;
            try
            {
                viewEntity = downloadSingleItemInfo.DownloadItemInfoViewEntity;
                key = downloadSingleItemInfo.OnlineKey;
                OfferGetRequest offerGetRequest = new OfferGetRequest();
                // The key string is converted to the numeric offer id. ReturnFields names the
                // offer fields requested, and the mapping below reads from them.
                offerGetRequest.OfferId = DataConvert.ToLong(key);
                offerGetRequest.ReturnFields = "offerId,detailsUrl,type,tradeType,postCategryId,offerStatus,memberId,subject,details," +
                   "qualityLevel,imageList,productFeatureList,isOfferSupportOnlineTrade,tradingType,isSupportMix,unit,priceUnit,amount,amountOnSale," +
                    "saledCount,retailPrice,unitPrice,priceRanges,termOfferProcess,freightTemplateId,sendGoodsId,productUnitWeight,freightType,isSkuOffer," +
                    "isSkuTradeSupported,skuArray,gmtCreate,gmtModified,gmtLastRepost,gmtApproved,gmtExpire,isPicAuthOffer,isPriceAuthOffer,isProcessingOffer,skuPics";
                string errMsg = string.Empty;
                // GetOfferGetResponse reports every failure through errMsg. An empty errMsg means
                // exactly one response holding exactly one offer, which the indexing below relies
                // on.
                OfferGetResponse response = this.GetOfferGetResponse(offerGetRequest, key, viewEntity.SourceShop.Id, out errMsg);
                // On a failed call the pending row gets state 2 with the error text; the return
                // still passes through finally, which removes the key and advances the bar.
                if (!String.IsNullOrEmpty(errMsg))
                {
                    if (viewEntity.RecordDownload)
                    {
                        this.UpdateSpWaitDownloadItem(key, viewEntity.SourceShop.Sysid, 2, errMsg);
                    }
                    return;
                }
                int sysId = viewEntity.SourceShop.Sysid;
                int shopId = viewEntity.SourceShop.Id;
                //获取到的 宝贝信息
                Offer offer = response.Responses[0].Result.Result.Offers[0];
                // The category is looked up by the platform sys id and the offer's category id as
                // text; a missing category gives null, which GetSpSysSort accepts.
                ToolBox.DbEntity.Sys_sysSort sysSortEntity = ToolBox.Tool.ToolServer.ProductData.GetSortBySysIdAndKeys(viewEntity.SourceShop.Sysid, offer.PostCategryId.ToString());

                //sp_sysSort表数据对象
                Sp_sysSort spSysSort = this.GetSpSysSort(sysSortEntity, shopId, sysId);

                // Taken from the sort row; when no category was found, that row's Syssortid keeps
                // its default value, and that value is used for the property lookup.
                int spSysSortSysSortId = 0;
                if (spSysSort != null)
                {
                    spSysSortSysSortId = spSysSort.Syssortid;
                }
                //sp_item表 数据对象
                Sp_item spProduct = this.GetSpItem(offer, sysId);
                //sp_ixvonexItem对象
                Sp_ixvonexItem spIxvonexItem = this.GetSpIxvonexItem(offer);
                //sp_itemContent对象
                Sp_itemContent spProductDetail = this.GetSpItemContent(offer);

                //图片地址集合
                IList<Sp_pictures> sp_pictureList = GetSpPicturesList(offer);
                // The item photo is the stored key of the first picture that downloaded, not its
                // URL.
                if (sp_pictureList != null && sp_pictureList.Count > 0)
                {
                    spProduct.Photo = sp_pictureList[0].Localpath;
                }
                string code = string.Empty;
                //sp_property表数据对象 
                IList<Sp_property> spPropertyList = this.GetSpPropertyList(offer, spSysSortSysSortId, out code);
                spProduct.Code = key;
                IList<Sp_sellProperty> spSellPropertyList = new List<Sp_sellProperty>();
                List<IxvonexSku> sellSkuList = new List<IxvonexSku>();
                // Fills both lists by walking the SKU tree: one sell-property row and one
                // IxvonexSku entry per leaf.
                this.DownLoadSellProperty(offer, sysId,ref spSellPropertyList, ref sellSkuList);

                // The feature JSON is built only when the offer has features. An offer without
                // them gets no such string, even if it has tier prices or a unit.
                if (offer.ProductFeatureList != null && offer.ProductFeatureList.Count > 0)
                {
                    spIxvonexItem.Productfeaturelist = this.GetProductFeatureStr(offer);
                }

                if (sellSkuList.Count > 0)
                {
                    // Newtonsoft.Json serializes the collected SKUs into a JSON array stored on
                    // the extension row.
                    spIxvonexItem.Skuarray = JsonConvert.SerializeObject(sellSkuList);
                }

                //保存到数据库
                this._downloadDetailIxvonexDao.SaveDownloadResult(spProduct, spSysSort, spProductDetail, sp_pictureList, spPropertyList, spSellPropertyList,spIxvonexItem);
                // Counted only after the DAO save returns; this count is shared by all worker
                // threads.
                this.DownloadEndViewEntity.SuccessCount += 1;
                if (viewEntity.RecordDownload)
                {
                    // State 1 marks the pending row as downloaded; DownloadData counts rows in
                    // that state as done rather than fetching them.
                    this.UpdateSpWaitDownloadItem(key, sysId, 1, string.Empty);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("NumIid为" + key, ex);
                // Any failure during mapping or saving marks the row state 2 with the exception
                // message; SuccessCount is not raised, so the item ends up in FailCount.
                if (viewEntity.RecordDownload)
                {
                    this.UpdateSpWaitDownloadItem(key, viewEntity.SourceShop.Sysid, 2, ex.Message);
                }

            }
            finally
            {
                int remainingCount;
                // All workers remove keys from the same list, so the removal and the count read
                // share one lock on the list itself.
                lock (this._onlineKeyList)
                {
                    this._onlineKeyList.Remove(key);
                    remainingCount = this._onlineKeyList.Count;
                }
                //设置进度条
                ProgressBarViewEntity pBarViewEntity = new ProgressBarViewEntity();
                pBarViewEntity.MaxValue = this.DownloadEndViewEntity.TotalCount;
                // Progress counts every removed key, successful or not, plus the keys already
                // downloaded at the start. Example: total 10 with 3 preloaded and 7 queued; after
                // two items 5 remain, so the bar shows 5 of 10.
                pBarViewEntity.CurValue = this.DownloadEndViewEntity.TotalCount - remainingCount;
                this.SetTaskAndProgressInfo(viewEntity, ref pBarViewEntity);
                this.FireDownloadItemInfoProgressChangedThreadSafe(pBarViewEntity);

            }      
        } 

        #region 产品参数属性处理
        /// <summary>
        /// 产品特征的 转换
        /// </summary>
        /// <param name="offer"></param>
        /// <returns></returns>
        private string GetProductFeatureStr(Offer offer)
        {

            // Builds a JSON object keyed by feature id: features (f1, a) and (f2, b) give an
            // object mapping f1 to a and f2 to b, followed by the extra keys set below.
            List<ProductFeature> productFeatureList = offer.ProductFeatureList;
            string productFeatureStr = string.Empty;
            Dictionary<string, string> productFeatureDic = new Dictionary<string, string>();
            if (productFeatureList == null || productFeatureList.Count <= 0)
            {
                return productFeatureStr;
            }
            // A later feature with the same Fid overwrites an earlier one; features with an empty
            // Fid are dropped.
            foreach (ProductFeature item in productFeatureList)
            {
                //判断为 空 
                if (!string.IsNullOrEmpty(item.Fid))
                {

                    productFeatureDic[item.Fid] = item.Value;
                }
            }
            // Tier prices are flattened into one string under key 4341. Each tier becomes
            // min,max,price, or min,,price when the range holds one number, and tiers are joined
            // by semicolons. Example: ranges 1-9 at 5.00 and 10 at 4.50 give 1,9,5.00;10,,4.50.
            if (offer.PriceRanges != null && offer.PriceRanges.Count > 0)
            {
                string PRICERANGESKEY = string.Empty;
                for (int index = 0; index < offer.PriceRanges.Count; index++)
                {
                    PriceRange priceRange = offer.PriceRanges[index];//该对象 是 阿里巴巴  货品 阶梯价格  不是 SKU 上的 对象
                    string range = priceRange.Range;
                    string price = priceRange.Price;
                    string rangeMinMax = string.Empty;
                    // An empty range ends tier processing, so later tiers are ignored; a range
                    // with no digits is skipped and the next tier is tried.
                    if (string.IsNullOrEmpty(range))
                    {
                        break;
                    }
                    Regex re = new Regex(@"\d+", RegexOptions.IgnoreCase);
                    MatchCollection matchCollection = re.Matches(range);
                    if (matchCollection != null && matchCollection.Count > 0)
                    {
                        if (matchCollection.Count == 1)
                        {
                            PRICERANGESKEY = PRICERANGESKEY + matchCollection[0].Value + ",,";
                        }
                        else if (matchCollection.Count == 2)
                        {
                            PRICERANGESKEY = PRICERANGESKEY + matchCollection[0].Value + "," + matchCollection[1].Value + ",";
                        }
                        PRICERANGESKEY = PRICERANGESKEY + price + ";";
                    }
                    else
                    {
                        continue;
                    }
                }
                // Drops the trailing separator; if no tier produced any text, key 4341 is not set.
                PRICERANGESKEY = PRICERANGESKEY.TrimEnd(';');
                if (!string.IsNullOrEmpty(PRICERANGESKEY))
                {
                    productFeatureDic["4341"] = PRICERANGESKEY;
                }
            }
            if (!string.IsNullOrEmpty(offer.RetailPrice))
            {
                // RetailPrice arrives as a JSON string and is parsed with Newtonsoft.Json; only a
                // non-empty amount is stored.
                RetailPrice retailPrice = JsonConvert.DeserializeObject<RetailPrice>(offer.RetailPrice);
                if (retailPrice != null && !string.IsNullOrEmpty(retailPrice.amount))
                {
                    productFeatureDic["8021"] = retailPrice.amount;
                }
            }
            if (!string.IsNullOrEmpty(offer.Unit))
            {
                productFeatureDic["1459"] = offer.Unit;
            }
            // Stored only when DataConvert.ToString yields non-empty text for AmountOnSale.
            if (!string.IsNullOrEmpty(DataConvert.ToString(offer.AmountOnSale)))
            {
                productFeatureDic["1150"] = DataConvert.ToString(offer.AmountOnSale);
            }
            // With nothing collected, the method returns an empty string rather than an empty JSON
            // object.
            if (productFeatureDic.Count > 0)
            {
                productFeatureStr = JsonConvert.SerializeObject(productFeatureDic);
            }
            return productFeatureStr;
        }
        #endregion

        #region POP产品特殊属性处理
        /// <summary>
        /// 处理POP产品特殊属性 返回Sp_ixvonexItem对象
        /// </summary>
        /// <param name="offer"></param>
        /// <returns></returns>
        private Sp_ixvonexItem GetSpIxvonexItem(Offer offer)
        {
            Sp_ixvonexItem spIxvonexItem = new Sp_ixvonexItem();
            spIxvonexItem.Freighttype = offer.FreightType;
            spIxvonexItem.Isoffersupportonlinetrade = offer.IsOfferSupportOnlineTrade;
            // These flags go through DataConvert.ToBoolean, while the fields copied directly keep
            // the offer's own values.
            spIxvonexItem.Isprocessingoffer = DataConvert.ToBoolean(offer.IsProcessingOffer);
            spIxvonexItem.Ispicauthoffer = DataConvert.ToBoolean(offer.IsPicAuthOffer);
            spIxvonexItem.Ispriceauthoffer = DataConvert.ToBoolean(offer.IsPriceAuthOffer);
            spIxvonexItem.Isskuoffer = DataConvert.ToBoolean(offer.IsSkuOffer);
            spIxvonexItem.Isskutradesupported = offer.IsSkuTradeSupported;
            spIxvonexItem.Issupportmix = offer.IsSupportMix;
            spIxvonexItem.Offerid = offer.offerId;  
              
            // Tier prices are stored as min:price pairs joined by backticks, using only the first
            // number of each range: 1-9 at 5.00 and 10-99 at 4.50 give 1:5.00`10:4.50. As in
            // GetProductFeatureStr, an empty range ends the loop and a range without digits is
            // skipped.
            if (offer.PriceRanges != null && offer.PriceRanges.Count > 0)
            {
                string priceRanges = string.Empty;
                for (int index = 0; index < offer.PriceRanges.Count; index++)
                {
                    PriceRange priceRange = offer.PriceRanges[index];//该对象 是 阿里巴巴  货品 阶梯价格  不是 SKU 上的 对象
                    string range = priceRange.Range;
                    string price = priceRange.Price;
                    string rangeMinMax = string.Empty;
                    if (string.IsNullOrEmpty(range))
                    {
                        break;
                    }
                    Regex re = new Regex(@"\d+", RegexOptions.IgnoreCase);
                    MatchCollection matchCollection = re.Matches(range);
                    if (matchCollection != null && matchCollection.Count > 0)
                    {
                        rangeMinMax = matchCollection[0].Value;

                    }
                    else
                    {
                        continue;
                    }
                    priceRanges = priceRanges + rangeMinMax + ":" + price + "`";
                   
                }
                // Trims the final backtick; if no tier qualified, an empty string is stored.
                spIxvonexItem.Priceranges = priceRanges.TrimEnd('`');

            }

            spIxvonexItem.Productunitweight = DataConvert.ToLong(offer.ProductUnitWeight);
            spIxvonexItem.Sendgoodsid = DataConvert.ToInt(offer.SendGoodsId);
            spIxvonexItem.Tradingtype = offer.TradingType;
            spIxvonexItem.Unit = offer.Unit;
            return spIxvonexItem;

        }
        #endregion

        #region 取出图片
        private IList<Sp_pictures> GetSpPicturesList(Offer offer)
        {
            // No images gives null rather than an empty list; the caller checks for both.
            if (offer.ImageList == null || offer.ImageList.Count <= 0)
            {
                return null;
            }
            IList<Sp_pictures> sp_pictureList = new List<Sp_pictures>();
            Sp_pictures sp_pictures = null;
            String localPath = string.Empty;
            string pictureTransResultKey = string.Empty;
            Commom.ImageOperator imageOperator = new Commom.ImageOperator();
            int index = 0;
            for (int imageIndex = 0; imageIndex < offer.ImageList.Count; imageIndex++)
            {
                sp_pictures = new Sp_pictures();
                sp_pictures.Url = offer.ImageList[imageIndex].OriginalImageURI;
                // Each image is fetched from its original URL; an empty result from
                // DownLoadPicture skips that image.
                localPath = imageOperator.DownLoadPicture(sp_pictures.Url, null, 60000, 60000);
               if (string.IsNullOrEmpty(localPath))
               {
                   continue;
               } 
               // TransPicture receives the local file, the tool code and the offer id. Its
               // returned key, not the downloaded path, is stored as Localpath.
               pictureTransResultKey = imageOperator.TransPicture(localPath, this.ToolCode, offer.offerId.ToString(), global::Renrafen.Tool.ComModule.Commom.TransPictureType.Ixvonex); 
               sp_pictures.Localpath = pictureTransResultKey;
               sp_pictures.Keys = string.Empty;
               // index counts only kept pictures, so Picindex has no gaps: with three images where
               // the second fails, the other two get 0 and 1.
               sp_pictures.Picindex = index;
               sp_pictureList.Add(sp_pictures);
               index++;        
            }
            return sp_pictureList;
        }
        #endregion

        #region 取出 sp_property表数据对象

        /// <summary>
        /// Maps each property Keys value to its platform property for the given category, or
        /// returns null if the category has none.
        /// </summary>
        private Dictionary<string, ToolBox.DbEntity.Sys_sysProperty> GetDicProKeyAndSysSysProperty(int sortId)
        {
            IList<ToolBox.DbEntity.Sys_sysProperty> sysSysPropertyList = ToolBox.Tool.ToolServer.ProductData.GetPropertyBySortId(sortId);
            if (sysSysPropertyList == null || sysSysPropertyList.Count <= 0)
            {
                return null;
            }
            Dictionary<string, ToolBox.DbEntity.Sys_sysProperty> dic = new Dictionary<string, ToolBox.DbEntity.Sys_sysProperty>();
            foreach (ToolBox.DbEntity.Sys_sysProperty item in sysSysPropertyList)
            {
                // For duplicate Keys the entry with the smaller Valuetype wins: Valuetype 3
                // followed by 1 leaves 1, and ties keep the first.
                if (dic.ContainsKey(item.Keys))
                {
                    if (dic[item.Keys].Valuetype > item.Valuetype)
                    {
                        dic[item.Keys] = item;
                    }
                }
                else
                {
                    dic[item.Keys] = item;
                }
            }
            return dic;
        }

        /// <summary>
        /// 下载 销售属性
        /// </summary>
        /// <param name="offer">宝贝信息</param>
        /// <param name="sysId">平台id</param>
        /// <param name="lstSpSellProperty">sp_sellProperty 数据对象集合</param>
        /// <returns>返回销售属性</returns>
        private void DownLoadSellProperty(Offer offer, int sysId, ref IList<Sp_sellProperty> lstSpSellProperty, ref List<IxvonexSku> lstIxvonexSkuList)
        {
            // No SKUs leaves both lists as passed, so the caller's empty lists stay empty.
            if (!(offer.Skus != null && offer.Skus.Count > 0))
            {
                return;
            }
            // The ref parameters let a newly created list reach a caller that passed null.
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
                // Each top-level SKU starts with an empty attribute map, so attributes never carry
                // over between top-level branches.
                Dictionary<string, string> specAttributes = new Dictionary<string, string>();
                this.DownLoadSellProperty(offer, sysId, skuChild, string.Empty, ref lstSpSellProperty, ref lstIxvonexSkuList, ref specAttributes);
            }

        }

        /// <summary>
        /// 下载 销售属性
        /// </summary>
        /// <param name="offer">宝贝信息</param>
        /// <param name="sysId">平台id</param>
        /// <param name="skuChild">sku继承属性</param>
        /// <param name="sellProInfos">项目销售属性</param>
        /// <param name="lstSpSellProperty">sp_sellProperty 数据对象集合</param>
        /// <returns>返回销售属性</returns>
        private void DownLoadSellProperty(Offer offer, int sysId, SkuChild skuChild, string sellProInfos, ref IList<Sp_sellProperty> lstSpSellProperty, ref List<IxvonexSku> lstIxvonexSkuList, ref Dictionary<string, string> specAttributes)
        {
            IxvonexSku spIxvonexSkuInfo = new IxvonexSku();
            // sellProInfos is passed by value, so each level appends its own segment without
            // affecting siblings. A level with Fid 1 and value red followed by Fid 2 and value M
            // yields |1_red:1:red|2_M:2:M, and the leaf trims the outer bars.
            sellProInfos = sellProInfos + "|" + skuChild.Fid + "_" + skuChild.Value + ":" + skuChild.Fid + ":" + skuChild.Value;
            // One specAttributes map is shared along the whole walk of a top-level SKU. Each level
            // writes its Fid, and the copy below keeps the attributes as they stood for this
            // leaf's IxvonexSku.
            specAttributes[DataConvert.ToString(skuChild.Fid)] = skuChild.Value;
            Dictionary<string, string> skuSpecAttributes = new Dictionary<string, string>();
            if (specAttributes != null && specAttributes.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in specAttributes)
                {
                    skuSpecAttributes[item.Key] = item.Value;
                }
            }

            // Only leaves produce rows; inner nodes only recurse into their children.
            if (skuChild.Children == null || skuChild.Children.Count <= 0)
            {
                //销售属性
                Sp_sellProperty spSellProperty = null;
                spSellProperty = new Sp_sellProperty();
                spSellProperty.Sysid = sysId;
                decimal price = DataConvert.ToDecimal(skuChild.price);

                // A missing or non-positive SKU price falls back to the first tier price, then to
                // the offer's unit price. If neither yields a positive value, the price stays at
                // zero or below.
                if (price <= 0)
                {
                    if (offer != null && offer.PriceRanges != null && offer.PriceRanges.Count > 0)
                    { 
                            //取到价格为最小阶梯价格
                            price = DataConvert.ToDecimal(offer.PriceRanges[0].Price); 
                    }
                    if (price <= 0 && offer != null && offer.UnitPrice != null)
                    {
                            price = DataConvert.ToDecimal(offer.UnitPrice.Amount); 
                    }
                }
                spSellProperty.Price = price;
                spSellProperty.Nums = DataConvert.ToInt(skuChild.CanBookCount);
                spSellProperty.Sellproinfos = sellProInfos.Trim('|');
                lstSpSellProperty.Add(spSellProperty);

                spIxvonexSkuInfo.price = DataConvert.ToString(price);
                spIxvonexSkuInfo.amountOnSale = skuChild.CanBookCount;
                spIxvonexSkuInfo.retailPrice = skuChild.RetailPrice;
                spIxvonexSkuInfo.specAttributes = skuSpecAttributes;
                lstIxvonexSkuList.Add(spIxvonexSkuInfo);

                // The leaf removes its own Fid so the next sibling starts without it. Entries from
                // parent levels stay, and a sibling branch that writes the same Fid overwrites
                // them.
                if (specAttributes.ContainsKey(DataConvert.ToString(skuChild.Fid)))
                {
                    specAttributes.Remove(DataConvert.ToString(skuChild.Fid));
                }

            }
            else
            {
                foreach (SkuChild childOne in skuChild.Children)
                {
                    DownLoadSellProperty(offer, sysId, childOne, sellProInfos, ref lstSpSellProperty, ref lstIxvonexSkuList, ref specAttributes);
                }
            }

        }


        /// <summary>
        /// Turns product features into property rows for category sortId; returns null when there
        /// are no features or the category has no properties.
        /// </summary>
        private IList<Sp_property> GetSpPropertyList(Offer offer, int sortId, out string code)
        {
            code = string.Empty;

            if (offer.ProductFeatureList == null || offer.ProductFeatureList.Count <= 0)
            {
                return null;
            }
            Dictionary<string, ToolBox.DbEntity.Sys_sysProperty> dicProKeyAndSysSysProperty = this.GetDicProKeyAndSysSysProperty(sortId);
            if (dicProKeyAndSysSysProperty == null || dicProKeyAndSysSysProperty.Count <= 0)
            {
                return null;
            }
            IList<Sp_property> spPropertyList = new List<Sp_property>();
            Sp_property spProperty = null;
            ToolBox.DbEntity.Sys_sysProperty sysSysProperty = null;
            string[] temp = null;
            foreach (ProductFeature item in offer.ProductFeatureList)
            {
                if (String.IsNullOrEmpty(item.Name))
                {
                    continue;
                }
                // A feature named 货号 sets the out code before the Fid filter, so it is captured
                // even when its Fid has no matching property.
                if (item.Name.Equals("货号"))
                {
                    code = item.Value;
                }
                // Features whose Fid is not a property key of the category are dropped.
                if (!dicProKeyAndSysSysProperty.ContainsKey(item.Fid))
                {
                    continue;
                }
                sysSysProperty = dicProKeyAndSysSysProperty[item.Fid];


                // A sale property is split on the 、 separator into one row per value, with empty
                // pieces removed: red、blue gives two rows with Issellpro 1. Other properties give
                // one row with the whole value.
                if (sysSysProperty.Issellpro)
                {

                    temp = item.Value.Split(new string[] { "、" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var value in temp)
                    {
                        spProperty = new Sp_property();
                        spProperty.Issellpro = 1;
                        spProperty.SysProperty = sysSysProperty;
                        spProperty.Propertyid = sysSysProperty.Id;
                        spProperty.Name = value;
                        spProperty.Propertykeys = item.Fid;
                        spProperty.Sysid = 7;
                        spPropertyList.Add(spProperty);
                    }
                }
                else
                {
                    spProperty = new Sp_property();
                    spProperty.Issellpro = 0;
                    spProperty.SysProperty = sysSysProperty;
                    spProperty.Propertyid = sysSysProperty.Id;
                    spProperty.Name = item.Value;
                    spProperty.Propertykeys = item.Fid;
                    spProperty.Sysid = 7;
                    spPropertyList.Add(spProperty);
                }
            }

            return spPropertyList;
        }
        #endregion

        #region 取出 sp_itemContent表数据对象

        private Sp_itemContent GetSpItemContent(Offer offer)
        {
            Sp_itemContent spProductDetail = new Sp_itemContent();
            spProductDetail.Content = offer.Details;
            return spProductDetail;
        }
        #endregion

        #region 取出 sp_sysSort表数据对象

        /// <summary>
        /// Always returns a new row; without a category, only the shop, platform id and modify time
        /// are filled.
        /// </summary>
        private Sp_sysSort GetSpSysSort(ToolBox.DbEntity.Sys_sysSort sysSysSort, int shopId, int sysId)
        {
            Sp_sysSort spSysSort = new Sp_sysSort();
            spSysSort.Shopid = shopId;
            spSysSort.Sysid = sysId;
            if (sysSysSort != null)
            {
                spSysSort.Syssortid = sysSysSort.Id;
                spSysSort.Syssortname = sysSysSort.Name;
                spSysSort.Syssortpath = sysSysSort.Path;
            }
            spSysSort.Modifytime = DateTime.Now;

            return spSysSort;
        }
        #endregion

        #region 取出 sp_item表数据对象

        private Sp_item GetSpItem(Offer offer, int sysId)
        {
            Sp_item spProduct = new Sp_item();
            spProduct.Onlinekey = offer.offerId.ToString();
            spProduct.Sysid = sysId;
            spProduct.Detailurl = offer.DetailsUrl;
            spProduct.Showurl = offer.DetailsUrl;
            spProduct.Name = offer.Subject;
            //特殊字符 替换
            if (!String.IsNullOrEmpty(spProduct.Name))
            {
                // The title is HTML-decoded first, then < and > become full-width brackets and &
                // becomes a hyphen: A&amp;B <x> ends as A-B ＜x＞.
                spProduct.Name = System.Web.HttpUtility.HtmlDecode(spProduct.Name).Replace(">", "＞").Replace("<", "＜").Replace("&", "-");
            }

            // The item price is the first tier price; without tiers it is not set here.
            if (offer.PriceRanges != null && offer.PriceRanges.Count > 0)
            {
                spProduct.Price = DataConvert.ToDecimal(offer.PriceRanges[0].Price);
            }

            spProduct.Nums = DataConvert.ToInt(offer.Amount);
            spProduct.Del = 0;
            // Rows are tagged with the logged-in user's name.
            spProduct.Sszgusername = ToolBox.Common.CurrentLoginUser.UserName;
            return spProduct;
        }
        #endregion

        #endregion

        #region 获取商品详情

        /// <summary>
        /// 通过调用API接口 获取商品详细信息
        /// </summary>
        /// <param name="request">商品详细信息请求对象</param>
        /// <param name="onlinekey">在线编号</param>
        /// <param name="shopid">店铺编号</param>
        /// <param name="errMsg">返回的错误信息</param>
        /// <returns>商品详细信息响应对象</returns>
        private OfferGetResponse GetOfferGetResponse(OfferGetRequest request, string onlinekey, int shopid, out string errMsg)
        {
            // errMsg stays empty only when the response exists, is not an error, and holds exactly
            // one result with exactly one offer. Each failure case is logged, and the response is
            // returned either way.
            errMsg = string.Empty;
            OfferGetResponse response = null;
            response = ToolBox.Tool.ToolServer.Ixvonex.GetOffer(request, shopid);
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
        #endregion

        #region 对本地sp_waitDownloadItem表的相关操作

        /// <summary>
        /// 保存待下载数据
        /// </summary>
        /// <param name="viewEntity"></param>
        private void SaveSpWaitDownloadItem(DownloadItemInfoViewEntity viewEntity)
        {
            // Skipped once the run has stopped. Each key is written as a new pending row (state 0)
            // with an empty failure message, stamped with the user, platform and shop.
            if (!this._inExc)
            {
                return;
            }
            IList<Sp_waitDownloadItem> spWaitDownloadItemList = new List<Sp_waitDownloadItem>();
            Sp_waitDownloadItem spWaitDownloadItem = null;
            foreach (string itemKey in viewEntity.OnlineKeyList)
            {
                spWaitDownloadItem = new Sp_waitDownloadItem();
                spWaitDownloadItem.Onlinekey = itemKey;
                spWaitDownloadItem.Downloadstate = 0;
                spWaitDownloadItem.Downloadfailmsg = string.Empty;
                spWaitDownloadItem.Modifytime = DateTime.Now;
                spWaitDownloadItem.Sszgusername = ToolBox.Common.CurrentLoginUser.UserName;
                spWaitDownloadItem.Sysid = viewEntity.SourceShop.Sysid;
                spWaitDownloadItem.Shopid = viewEntity.SourceShop.Id;
                spWaitDownloadItemList.Add(spWaitDownloadItem);
            }
            this._downloadDetailIxvonexDao.SaveSpWaitDownloadItem(spWaitDownloadItemList);
        }

        /// <summary>
        /// 修改待下载数据
        /// </summary>
        /// <param name="onlinekey">在线编号</param>
        /// <param name="downloadstate">下载状态</param>
        private void UpdateSpWaitDownloadItem(string onlinekey, int sysId, int downloadstate, string downloadfailmsg)
        {
            // Skipped once the run flag is clear, so results that arrive after a stop are not
            // written. Callers pass 1 for success, or 2 together with a message for failure.
            if (!this._inExc)
            {
                return;
            }
            Sp_waitDownloadItem spWaitDownloadItem = new Sp_waitDownloadItem();
            spWaitDownloadItem.Onlinekey = onlinekey;
            spWaitDownloadItem.Downloadstate = downloadstate;
            spWaitDownloadItem.Downloadfailmsg = downloadfailmsg;
            spWaitDownloadItem.Modifytime = DateTime.Now;
            spWaitDownloadItem.Sszgusername = ToolBox.Common.CurrentLoginUser.UserName;
            spWaitDownloadItem.Sysid = sysId;
            this._downloadDetailIxvonexDao.UpdateSpWaitDownloadItem(spWaitDownloadItem);
        }
        #endregion

        /// <summary>
        /// 设置进度条上的 “任务”和“进度”
        /// </summary>
        /// <param name="viewEntity"></param>
        /// <param name="pBarViewEntity"></param>
        private void SetTaskAndProgressInfo(DownloadItemInfoViewEntity viewEntity, ref ProgressBarViewEntity pBarViewEntity)
        {
            // Missing inputs set the caller's progress object to null through the ref parameter.
            if (viewEntity == null || viewEntity.SourceShop == null || pBarViewEntity == null)
            {
                pBarViewEntity = null;
                return;
            }
            //如果是阿里巴巴 
            string shopTypeName = "阿里巴巴";

            // A blank shop name is left out of the task text; otherwise the name is quoted.
            string shopNameTemp = (string.IsNullOrEmpty(viewEntity.SourceShop.Name.Trim())) ? string.Empty : "\"" + viewEntity.SourceShop.Name + "\"";
            pBarViewEntity.TaskInfo = "正在从" + shopTypeName + "店铺" + shopNameTemp + "中下载商品详情,请稍候";
            // A current value above the maximum clears the count text. Otherwise the text shows
            // total, done and remaining: maximum 10 and current 6 give 共10条商品,已下载6条,剩余4条待下载.
            if (pBarViewEntity.MaxValue < pBarViewEntity.CurValue)
            {
                pBarViewEntity.ProgressInfo = "";
            }
            else
            {
                pBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(pBarViewEntity.MaxValue) + "条商品,";
                pBarViewEntity.ProgressInfo += "已下载" + DataConvert.ToString(pBarViewEntity.CurValue) + "条,";
                pBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(pBarViewEntity.MaxValue - pBarViewEntity.CurValue) + "条待下载";
            }

        }
    }
}
