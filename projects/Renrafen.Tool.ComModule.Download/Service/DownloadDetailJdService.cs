/*
 * Downloads item details for a list of online item keys from the remote ware API and stores each
 * item, with its properties, SKUs, pictures and categories, through the DAO. StartDownload hands
 * the request to a background coordinator thread. That thread can persist the keys to a wait
 * table, drops keys already marked successful, and deals the rest round-robin to up to five worker
 * threads. Each worker fetches one ware at a time, builds an ItemDetailTaobaoViewEntity through
 * GetPrdBaseInfo and SetItemProperty, saves it, records the outcome, and removes the key from the
 * shared pending list. The coordinator polls that list until it is empty, then raises DownloadEnd
 * with total, success and fail counts; progress events are marshalled through
 * ToolServer.InvokeLabel. The _inExc flag is the shared run switch: StopDownload clears it,
 * workers check it before each item and each write, and a cleared flag suppresses the end event.
 */
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Web;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using BeltaRel.Request.Ware;
using BeltaRel.Response.Ware;
using BeltaRel.Request.Price;
using BeltaRel.Response.Price;

namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 从京东平台下载商品详情服务层
    /// </summary>
    public class DownloadDetailJdService : CommonBaseService, IDownloadDetailService
    {
        /// <summary>
        /// 下载商品详情一定数量之后触发该事件
        /// </summary>
        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;

        /// <summary>
        /// 全部下载完成后触发该事件
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// DAO for the wait-list records (Sp_waitDownloadItem) and for saving each finished item;
        /// it comes in through the constructor and is used by the coordinator thread and by every
        /// worker thread.
        /// </summary>
        private IDownloadDetailTaobaoDao _downloadDetailJdDao = null;
        /// <summary>
        /// Set at the start of each run from the user config entry SnatchPromoPrice and read
        /// through IsSnatchPromoPrice.
        /// </summary>
        private bool _isSnatchpromoPrice = false;

        /// <summary>
        /// 下载线程共用的同步对象
        /// </summary>
        private readonly object _syncLock = new object();

        /// <summary>
        /// 本次下载试试结果实体
        /// </summary>
        public DownloadEndViewEntity DownloadEndViewEntity
        {
            get { return _downloadEndViewEntity; }
            set { _downloadEndViewEntity = value; }
        }
        /// <summary>
        /// Replaced by a new entity in DownloadData for each run; workers increment SuccessCount
        /// under _syncLock, and FailCount is derived from the other two counts when the run ends.
        /// </summary>
        private DownloadEndViewEntity _downloadEndViewEntity = null;

        /// <summary>
        /// 用于标识是取消下载还是下载剩余的商品
        /// 为false时则为取消下载
        /// 为true时则为下载剩余的商品
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// 待下载的商品NumIid集合
        /// </summary>
        private IList<string> _onlineKeyList = null;

        /// <summary>
        /// Gateway address and key fields passed to the client that JdClient creates on first use.
        /// </summary>
        private string _serverUrl = "http://gw.api.360buy.com/routerjson";
        private string _appKey = "YOUR_JD_APP_KEY";
        private string _appSecret = "YOUR_JD_APP_SECRET";
        private string _sessionkey = "YOUR_JD_SESSION_KEY";

        /// <summary>
        /// 构造方法
        /// </summary>
        public DownloadDetailJdService(IDownloadDetailTaobaoDao downloadDetailJdDao)
        {
            // The DAO is kept for direct calls and also handed to the base class through
            // RegisterDao.
            _downloadDetailJdDao = downloadDetailJdDao;
            RegisterDao(downloadDetailJdDao);
        }

        /// <summary>
        /// 下载数据方法
        /// </summary>
        public void StartDownload(DownloadItemInfoViewEntity downloadItemInfoViewEntity)
        {
            // An initial progress event with MaxValue 1 and CurValue 0 is raised on the caller's
            // thread before any background work starts, so the initializing message is shown
            // first.
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.MaxValue = 1;
            viewEntity.CurValue = 0;
            viewEntity.ProgressInfo = "";
            viewEntity.TaskInfo = "正在初始化下载商品详情";
            FireDownloadItemInfoProgressChangedThreadSafe(viewEntity);
            // The coordinator runs on a background thread, which does not keep the process alive,
            // and receives the request entity as its start argument; StartDownload returns without
            // waiting.
            Thread thDownloadData = new Thread(DownloadData);
            thDownloadData.IsBackground = true;

            thDownloadData.Start(downloadItemInfoViewEntity);
        }

        /// <summary>
        /// 是否抢夺触动价格
        /// </summary>
        private bool IsSnatchPromoPrice
        {
            get { return _isSnatchpromoPrice; }
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void StopDownload()
        {
            // Clearing the flag is the whole stop mechanism. Workers check it before each item,
            // Download and the wait-list writers skip their writes, the coordinator's wait loop
            // exits, and DownloadEnd is not raised for this run.
            _inExc = false;
        }

        /// <summary>
        /// 触发全部下载完成事件
        /// </summary>
        private void FireDownloadEnd(DownloadEndViewEntity viewEntity)
        {
            // Raised directly; code that may run on a worker thread goes through
            // FireDownloadEndThreadSafe instead.
            if (DownloadEnd != null)
            {
                DownloadEnd(viewEntity);
            }
        }

        /// <summary>
        /// 触发全部下载完成事件
        /// </summary>
        private void FireDownloadEndThreadSafe(DownloadEndViewEntity viewEntity)
        {
            // Returns without raising when the run was stopped. It clears _inExc before raising,
            // so the end event fires at most once per run and any remaining worker stops at its
            // next check.
            if (!_inExc)
            {
                return;
            }
            _inExc = false;

            // Control.Invoke runs the handler synchronously on the thread that owns InvokeLabel,
            // so DownloadEnd subscribers can use UI controls; on that thread already, the handler
            // is called directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel fpc = new FireDownloadEndDel(FireDownloadEnd);
                ToolServer.InvokeLabel.Invoke(fpc, new object[] { viewEntity });
            }
            else
            {
                FireDownloadEnd(viewEntity);
            }
        }

        /// <summary>
        /// 触发下载进度变更事件
        /// </summary>
        private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (DownloadItemInfoProgressChanged != null)
            {
                DownloadItemInfoProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 触发下载进度变更事件,线程安全操作
        /// </summary>
        private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // Same marshalling as FireDownloadEndThreadSafe but with no _inExc check, so progress
            // is still reported after a stop; the calling worker blocks until the owning thread
            // has handled the event.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fpc = new FireProgressChangedDel(FireDownloadItemInfoProgressChanged);
                ToolServer.InvokeLabel.Invoke(fpc, new object[] { viewEntity });
            }
            else
            {
                FireDownloadItemInfoProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 下载商品数据
        /// </summary>
        private void DownloadData(object downloadItemInfoViewEntity)
        {
            try
            {
                // Set first because SaveSpWaitDownloadItem returns when the flag is false; the
                // early returns below still pass through the finally block.
                _inExc = true;

                var viewEntity = downloadItemInfoViewEntity as DownloadItemInfoViewEntity;
                // A new result entity for every run; each early return leaves TotalCount and
                // SuccessCount at zero.
                DownloadEndViewEntity = new DownloadEndViewEntity();
                DownloadEndViewEntity.TotalCount = 0;
                DownloadEndViewEntity.SuccessCount = 0;
                // A start argument of any other type ends the run through this early return.
                if (viewEntity == null)
                {
                    return;
                }

                int total = 0;
                int picNum = 0;

                // With RecordDownload the wait table drives the run: the requested keys are
                // appended to it, then the shop's wait list is reloaded from the DAO, and that
                // list decides what is downloaded.
                if (viewEntity.RecordDownload)
                {
                    if (viewEntity.OnlineKeyList != null && viewEntity.OnlineKeyList.Count > 0)
                    {
                        //将请求下载的商品数据存入数据库下载记录表
                        SaveSpWaitDownloadItem(viewEntity);
                    }
                    //获取数据库的待下载商品列表
                    var spWaitDownloadItemList = _downloadDetailJdDao.GetSpWaitDownloadItemList(viewEntity.SourceShop);
                    if (spWaitDownloadItemList == null || spWaitDownloadItemList.Count <= 0)
                    {
                        return;
                    }
                    // Total counts every wait-list row, including rows already downloaded, and
                    // those rows go into picNum as finished. For 10 rows with 3 in state 1, total
                    // is 10, picNum is 3 and 7 keys are queued.
                    total = spWaitDownloadItemList.Count;

                    IList<string> nextOnlinekeyList = new List<string>();
                    foreach (var w in spWaitDownloadItemList)
                    {
                        //下载成功的数据不再重复下载
                        if (w.Downloadstate == 1)//下载状态(0:未下载1:成功2:失败)
                        {
                            ++picNum;
                            continue;
                        }
                        nextOnlinekeyList.Add(w.Onlinekey);
                    }
                    // The request's key list is replaced by the pending keys, so the distribution
                    // below sees only those.
                    viewEntity.OnlineKeyList = nextOnlinekeyList;
                }
                else
                {
                    if (viewEntity.OnlineKeyList == null || viewEntity.OnlineKeyList.Count <= 0)
                    {
                        return;
                    }
                    // Without the wait table every requested key counts toward total and none
                    // starts as finished.
                    total = viewEntity.OnlineKeyList.Count;
                }

                // The first counted progress event starts at picNum out of total, for example 3 of
                // 10 in the case above.
                ProgressBarViewEntity viewItemInfoEntity = new ProgressBarViewEntity();
                viewItemInfoEntity.MaxValue = total;
                viewItemInfoEntity.CurValue = picNum;
                SetTaskAndProgressInfo(viewEntity, ref viewItemInfoEntity);
                FireDownloadItemInfoProgressChangedThreadSafe(viewItemInfoEntity);

                // SuccessCount starts at picNum, so the final FailCount covers only keys queued in
                // this run that were not saved: with 3 done beforehand and 7 queued of which 5
                // succeed, it is 10 minus 8, so 2.
                DownloadEndViewEntity.TotalCount = total;
                DownloadEndViewEntity.SuccessCount = picNum;

                string numIid = string.Empty;
                DownloadSingleItemTaobaoInfo singleItemInfo = null;

                // A separate copy holds the keys not yet finished. Workers remove keys from it
                // under _syncLock and the finally block waits until it is empty, while the
                // request's own list is left as it is.
                _onlineKeyList = new List<string>(viewEntity.OnlineKeyList);

                //待下载商品平均分配到各下载线程
                const int threadCount = 5;
                // Key i goes to list i % 5, so 12 keys give lists of 3, 3, 2, 2 and 2 items; with
                // fewer than five keys the extra lists stay empty and get no thread.
                List<DownloadSingleItemTaobaoInfo>[] threadItemLists = new List<DownloadSingleItemTaobaoInfo>[threadCount];
                for (int t = 0; t < threadCount; t++)
                {
                    threadItemLists[t] = new List<DownloadSingleItemTaobaoInfo>();
                }

                // Read once per run from the per-user AppConfig section keyed by the upper-cased
                // ToolCode, with "false" passed as the default value.
                _isSnatchpromoPrice = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", ToolCode.ToUpper(), "SnatchPromoPrice", "false"));

                // Dealing stops early if the run is stopped; keys not dealt out stay in
                // _onlineKeyList, and the wait loop then exits because _inExc is false.
                for (int i = 0; i < viewEntity.OnlineKeyList.Count && _inExc; i++)
                {
                    numIid = viewEntity.OnlineKeyList[i];
                    singleItemInfo = new DownloadSingleItemTaobaoInfo();
                    singleItemInfo.DownloadItemInfoViewEntity = viewEntity;
                    singleItemInfo.OnlineKey = numIid;

                    threadItemLists[i % threadCount].Add(singleItemInfo);
                }

                foreach (var itemList in threadItemLists)
                {
                    if (itemList.Count <= 0)
                    {
                        continue;
                    }
                    // One background thread per non-empty list, so at most five workers run at
                    // once; each works through its own list in order.
                    Thread thDownloadItem = new Thread(BeginDownloadUseOtherThread);
                    thDownloadItem.IsBackground = true;
                    thDownloadItem.Start(itemList);
                }
            }
            catch (Exception ex)
            {
                // Exceptions during setup are only logged; the finally block still runs and
                // reports the end if the flag is still set.
                Log.WriteLog(ex);
            }
            finally
            {
                // Polls once a second until every queued key has been removed by a worker, or
                // until the run is stopped.
                while (_inExc && null != _onlineKeyList && _onlineKeyList.Count > 0)
                {
                    Thread.Sleep(1000);
                }

                // Reached with _inExc still true after all keys have finished, or after an early
                // return with nothing pending, which reports zero counts. For 10 total and 8
                // successes FailCount is 2; FireDownloadEndThreadSafe then clears the flag.
                if (_inExc)
                {
                    DownloadEndViewEntity.FailCount = DownloadEndViewEntity.TotalCount - DownloadEndViewEntity.SuccessCount;
                    FireDownloadEndThreadSafe(DownloadEndViewEntity);
                }

                // The coordinator thread started by StartDownload is not the owner of InvokeLabel,
                // so it takes this branch and ends itself with Thread.Abort.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    //启动此方法的线程将停止执行。 
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 将用户请求下载的商品数据存入数据库下载记录表
        /// </summary>
        private void SaveSpWaitDownloadItem(DownloadItemInfoViewEntity viewEntity)
        {
            // Nothing is written once the run is stopped.
            if(!_inExc)
            {
                return;
            }

            // Each requested key becomes a row in state 0 with an empty fail message, stamped with
            // the current user, the platform id and the shop id; the whole batch goes to the DAO
            // in one call.
            IList<Sp_waitDownloadItem> viewEntityList = new List<Sp_waitDownloadItem>();
            Sp_waitDownloadItem viewEntityN = null;
            foreach (string strN in viewEntity.OnlineKeyList)
            {
                viewEntityN = new Sp_waitDownloadItem();
                viewEntityN.Onlinekey = strN;
                viewEntityN.Downloadstate = 0;
                viewEntityN.Downloadfailmsg = string.Empty;
                viewEntityN.Modifytime = DateTime.Now;
                viewEntityN.Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
                viewEntityN.Sysid = viewEntity.SourceShop.Sysid;
                viewEntityN.Shopid = viewEntity.SourceShop.Id;
                viewEntityList.Add(viewEntityN);
            }
            _downloadDetailJdDao.SaveSpWaitDownloadItem(viewEntityList);
        }

        /// <summary>
        /// 设置进度条上的值
        /// </summary>
        private void SetTaskAndProgressInfo(DownloadItemInfoViewEntity viewEntity, ref ProgressBarViewEntity pBarViewEntity)
        {
            // If any input is missing, the caller's progress entity is replaced by null through
            // the ref parameter and no text is set.
            if (viewEntity == null || viewEntity.SourceShop == null || pBarViewEntity == null)
            {
                pBarViewEntity = null;
                return;
            }

            string strSourcePlatformName = "京东";
            // A blank shop name is left out of the task text; otherwise it is wrapped in double
            // quotes.
            string shopName = string.IsNullOrEmpty(viewEntity.SourceShop.Name.Trim()) ? string.Empty : "\"" + viewEntity.SourceShop.Name + "\"";
            pBarViewEntity.TaskInfo = "正在从" + strSourcePlatformName + "店铺" + shopName + "中下载商品详情,请稍候";
            // When CurValue exceeds MaxValue the counts text is cleared instead of showing a
            // negative remainder.
            if (pBarViewEntity.MaxValue < pBarViewEntity.CurValue)
            {
                pBarViewEntity.ProgressInfo = "";
                return;
            }
            // For MaxValue 10 and CurValue 4 this builds 共10条商品,已下载4条,剩余6条待下载.
            pBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(pBarViewEntity.MaxValue) + "条商品,";
            pBarViewEntity.ProgressInfo += "已下载" + DataConvert.ToString(pBarViewEntity.CurValue) + "条,";
            pBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(pBarViewEntity.MaxValue - pBarViewEntity.CurValue) + "条待下载";
        }

        /// <summary>
        /// 用另外的线程执行下载
        /// </summary>
        private void BeginDownloadUseOtherThread(object objListInfo)
        {
            try
            {
                // The argument is one of the per-thread lists built by DownloadData, and its items
                // are processed one after another on this thread.
                IList<DownloadSingleItemTaobaoInfo> singleItemInfoList = objListInfo as IList<DownloadSingleItemTaobaoInfo>;
                if (singleItemInfoList == null || singleItemInfoList.Count <= 0)
                {
                    return;
                }
                foreach(var obj in singleItemInfoList)
                {
                    // Checked before every item, so a stop takes effect once the item in progress
                    // has finished.
                    if (!_inExc)
                    {
                        return;
                    }
                    DownloadSingleItem(obj);
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged and ends this worker; items left in its list are not
                // processed.
                Log.WriteLog("下载京东商品时出现异常", ex);
            }
            finally
            {
                //启动此方法的线程将停止执行。 
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// 京东客户端
        /// </summary>
        private BeltaRel.DefaultJdClient JdClient
        {
            get
            {
                // Created on first access from the gateway address and key fields and reused
                // afterwards; the setter lets another client instance be supplied.
                if (null != _jdClient)
                {
                    return _jdClient;
                }
                _jdClient = new BeltaRel.DefaultJdClient(_serverUrl,_appKey,_appSecret);
                return _jdClient;
            }
            set
            {
                _jdClient = value;
            }
        }
        private BeltaRel.DefaultJdClient _jdClient = null;

        /// <summary>
        /// 从效源平台下载单条宝贝数据
        /// </summary>
        private void DownloadSingleItem(DownloadSingleItemTaobaoInfo downloadSingleItemInfo)
        {
            // Returns silently when the run is stopped or the item is null; the finally block
            // below does not run then, so the key is not removed from _onlineKeyList.
            if (!_inExc || null == downloadSingleItemInfo)
            {
                return;
            }
            DownloadItemInfoViewEntity viewEntity = null;
            string onlineKey = string.Empty;
            try
            {
                viewEntity = downloadSingleItemInfo.DownloadItemInfoViewEntity;
                onlineKey = downloadSingleItemInfo.OnlineKey;

                var wareGetRequest = new WareGetRequest();
                wareGetRequest.WareId = onlineKey;

                // One remote call per item, made for the source shop's id.
                WareGetResponse itemGetResponse = ToolServer.JD.Item.WareGet(wareGetRequest, viewEntity.SourceShop.Id);
                string str = string.Empty;
                // A null response and an error response are both recorded as state 2 with a
                // message. Neither counts as a success, and the finally block still removes the
                // key and reports progress.
                if (null == itemGetResponse)
                {
                    str = "WareGetResponse请求失败";
                    Log.WriteLog(str);
                    if (viewEntity.RecordDownload)
                    {
                        UpdateSpWaitDownloadItem(onlineKey, viewEntity.SourceShop.Sysid, 2, str);
                    }
                    return;
                }
                if (((BeltaRel.JdResponse)itemGetResponse).IsError)
                {
                    str = ((BeltaRel.JdResponse)itemGetResponse).ErrMsg;
                    // ZhErrMsg, when non-empty, replaces ErrMsg, and the key is appended so that
                    // the log line names the item.
                    if (!string.IsNullOrEmpty(((BeltaRel.JdResponse)itemGetResponse).ZhErrMsg))
                    {
                        str = ((BeltaRel.JdResponse)itemGetResponse).ZhErrMsg;
                    }
                    str = str + "，NumIid为" + onlineKey;
                    Log.WriteLog(str);
                    if (viewEntity.RecordDownload)
                    {
                        UpdateSpWaitDownloadItem(onlineKey, viewEntity.SourceShop.Sysid, 2, str);
                    }
                    return;
                }
                // Download throws when the ware is missing, so a success is counted only after it
                // returns; SuccessCount is shared by all workers and changes only under _syncLock.
                this.Download(itemGetResponse, viewEntity,onlineKey);
                lock (_syncLock)
                {
                    ++DownloadEndViewEntity.SuccessCount;
                }
                if (viewEntity.RecordDownload)
                {
                    UpdateSpWaitDownloadItem(onlineKey, viewEntity.SourceShop.Sysid, 1, string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the one Download throws for a missing ware, marks the
                // key as failed and stores the exception message.
                Log.WriteLog("NumIid为" + onlineKey, ex);
                if (viewEntity.RecordDownload)
                {
                    UpdateSpWaitDownloadItem(onlineKey, viewEntity.SourceShop.Sysid, 2, ex.Message);
                }
            }
            finally
            {
                // Removing the key is what lets the coordinator's wait loop finish, and it happens
                // for successes and failures alike.
                lock (_syncLock)
                {
                    _onlineKeyList.Remove(onlineKey);
                }
                ProgressBarViewEntity viewItemInfoEntity = new ProgressBarViewEntity();
                viewItemInfoEntity.MaxValue = DownloadEndViewEntity.TotalCount;
                // Progress counts finished keys: with a total of 10 and 6 keys left, CurValue is
                // 4. Wait rows that had already succeeded were never in the list, so they count as
                // done from the start.
                viewItemInfoEntity.CurValue = DownloadEndViewEntity.TotalCount - _onlineKeyList.Count;
                SetTaskAndProgressInfo(viewEntity, ref viewItemInfoEntity);
                FireDownloadItemInfoProgressChangedThreadSafe(viewItemInfoEntity);
            }
        }

        /// <summary>
        /// 更新下载的数据到下载记录表
        /// </summary>
        private void UpdateSpWaitDownloadItem(string onlinekey, int sysId, int downloadstate, string downloadfailmsg)
        {
            // Writes are skipped after a stop, so an item that finishes after StopDownload keeps
            // its previous state in the wait table.
            if(!_inExc)
            {
                return;
            }
            // The DAO receives the key and platform id together with the new state (1 for success,
            // 2 for failure), the message, the time and the current user.
            Sp_waitDownloadItem viewEntity = new Sp_waitDownloadItem();
            viewEntity.Onlinekey = onlinekey;
            viewEntity.Downloadstate = downloadstate;
            viewEntity.Downloadfailmsg = downloadfailmsg;
            viewEntity.Modifytime = DateTime.Now;
            viewEntity.Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
            viewEntity.Sysid = sysId;
            _downloadDetailJdDao.UpdateSpWaitDownloadItem(viewEntity);
        }

        /// <summary>
        /// 下载数据
        /// </summary>
        private void Download(WareGetResponse itemGetResponse, DownloadItemInfoViewEntity viewEntity,string onlineKey)
        {
            // A missing ware is an error here: the exception propagates to DownloadSingleItem,
            // which records the item as failed.
            if (null == itemGetResponse || null == itemGetResponse.Ware)
            {
                Log.WriteLog("WareGetResponse.Ware为空");
                throw new Exception("WareGetResponse.Ware为空");
            }

            ItemDetailTaobaoViewEntity taobaoItemEntity = new ItemDetailTaobaoViewEntity();

            int sysId = viewEntity.SourceShop.Sysid;
            int shopId = viewEntity.SourceShop.Id;
            Sys_sysSort sysSysSort = null;
            IList<Sys_shopSort> sysShopSortList = null;
            Dictionary<string, string> dicPictureAndImg = null;
            Dictionary<string, string> dicColorIdAndImgUrl = null;//颜色id和色图url集合

            // GetPrdBaseInfo fills the base item and returns, through its ref parameters, the
            // matched system sort, the shop sorts, the downloaded main pictures and the
            // color-to-image map used below.
            Sp_item spItem = GetPrdBaseInfo(viewEntity, itemGetResponse, sysId, shopId,
                ref sysShopSortList, ref dicPictureAndImg, ref sysSysSort, ref dicColorIdAndImgUrl, viewEntity.taskId);

            // Without a matching system sort the property tables are queried for sort id 0, and
            // the item's system sort fields are not filled.
            int syssortid = 0;
            if (null != sysSysSort)
            {
                syssortid = sysSysSort.Id;
                spItem.Syssortid = sysSysSort.Id;
                spItem.Syssortkeys = sysSysSort.Keys;
                spItem.Syssortname = sysSysSort.Name;
            }

            //查询类目属性
            DataTable dtProperty = ToolServer.ProductData.GetPropertyDtBySortId(syssortid);
            DataTable dtPropertyValue = ToolServer.ProductData.GetPropertyValueDtBySortId(syssortid);

            Dictionary<string, SellProInfo> dicSellProInfoKeyIdAndParentKeys = new Dictionary<string, SellProInfo>();

            taobaoItemEntity.SpItem = spItem;
            // Properties and SKUs are added to taobaoItemEntity in place, and the item's Nums and
            // Price may be overwritten with totals taken from the SKUs.
            SetItemProperty(onlineKey, itemGetResponse.Ware, dtProperty, dtPropertyValue, syssortid, shopId, sysId, taobaoItemEntity, dicColorIdAndImgUrl);

            //添加货号
            if (!string.IsNullOrEmpty(spItem.Code))
            {
                // The ware's item number becomes an extra non-sale property named 货号 with property
                // id 0, appended after the category properties.
                Sp_property spProperty = new Sp_property();
                spProperty.Propertyid = 0;
                spProperty.Sysid = sysId;
                spProperty.Propertykeys = "";
                spProperty.Modifytime = DateTime.Now;
                spProperty.Shopid = shopId;
                spProperty.Issellpro = 0;
                spProperty.Name = "货号";
                spProperty.Value = spItem.Code;
                taobaoItemEntity.SpPropertyList.Add(spProperty);
            }

            // Downloaded temp files become local pictures, and the first picture's local path
            // becomes the item photo.
            IList<Sp_pictures> listTemp = TransAndSavePicture(dicPictureAndImg, ToolCode, onlineKey);
            taobaoItemEntity.SpPicturesList = listTemp;
            if (null != listTemp && listTemp.Count > 0)
            {
                taobaoItemEntity.SpItem.Photo = taobaoItemEntity.SpPicturesList[0].Localpath;
            }
            // The HTML description is stored only when the full detail was requested.
            taobaoItemEntity.SpItemContent = viewEntity.DownloadAllDetail ? GetSpItemContent(itemGetResponse.Ware.Desc) : null;
            taobaoItemEntity.SpShopSortList = GetSpShopSortList(sysShopSortList, shopId);
            taobaoItemEntity.SpSysSort = GetSpSysSort(sysSysSort, shopId, sysId);

            // A stop while the item is being built leaves the item unsaved.
            if (_inExc)
            {
                _downloadDetailJdDao.SaveItemDetail(taobaoItemEntity);
            }
        }

        /// <summary>
        /// 设置类目属性值和销售属性值
        /// </summary>
        /// <param name="onlinekey">商品在线key</param>
        /// <param name="itemWare">京东返回来的接口数据</param>
        /// <param name="dtProperty">类目属性表</param>
        /// <param name="dtPropertyValue">类目属性值表</param>
        /// <param name="sortId">类目id</param>
        /// <param name="shopId">店铺id</param>
        /// <param name="sysId">平台id</param>
        /// <param name="taobaoItemEntity">商品信息详情的实体类</param>
        /// <param name="dicColorIdAndImgUrl">颜色id和色图url集合</param>
        private void SetItemProperty(string onlinekey, BeltaRel.Domain.Ware.Ware itemWare, DataTable dtProperty, DataTable dtPropertyValue, int sortId,
            int shopId, int sysId, ItemDetailTaobaoViewEntity taobaoItemEntity, Dictionary<string,string> dicColorIdAndImgUrl)
        {
            // Collects category properties and sale properties. The list is attached to the entity
            // only when the ware has attribute text; sale-property entries added later reach the
            // entity through the same list object.
            IList<Sp_property> spPropertyList = new List<Sp_property>();//存放类目属性

            // With no property tables or no SKUs nothing is set, not even the sale-property list.
            if (null == dtProperty || null == dtPropertyValue ||
                null == itemWare || null == itemWare.Skus || itemWare.Skus.Count <= 0)
            {
                return;
            }

            //循环取出非销售属性值 Attributes的结构: 属性id:属性值id^属性id:属性值id
            string colorPid = string.Empty;//颜色属性的属性id
            string sizePid = string.Empty;//尺码属性的属性id
            // Attribute text has the form pid:vid^pid:vid, and a value part may hold several ids
            // separated by ASCII or full-width commas; for example 100:1,2^200:5 yields the pairs
            // 100:1, 100:2 and 200:5.
            if (!string.IsNullOrEmpty(itemWare.Attributes))
            {
                string[] attributeArr = itemWare.Attributes.Split(new string[] { "^" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var att in attributeArr)
                {
                    var attr = att.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);

                    // Parts without exactly two non-empty pieces around a colon are skipped.
                    if (null == attr || attr.Length != 2)
                    {
                        continue;
                    }
                    string attKeys = attr[0];
                    string attValues = attr[1];
                    // Single quotes are doubled because the key is embedded in a string literal of
                    // a DataTable.Select filter.
                    DataRow[] pidDr = dtProperty.Select("keys='" + attKeys.Replace("'", "''") + "' and issellpro=0");//非销售属性

                    if (null != pidDr && pidDr.Length > 0)
                    {
                        // Only the first matching property row is used.
                        int propertyId = DataConvert.ToInt(pidDr[0]["id"]);//属性的id

                        string[] attValueArr = attValues.Split(new char[] { ',', '，' });
                        if (null != attValueArr && attValueArr.Length > 0)
                        {
                            foreach (var attValue in attValueArr)
                            {
                                var keyValues = attKeys + ":" + attValue;//属性id:属性值id

                                // Each pid:vid pair is looked up as a whole in the value table,
                                // limited to this property's id; values with no match are dropped.
                                DataRow[] keyValuesDr = dtPropertyValue.Select("propertyId=" + propertyId + " and value='" + keyValues.Replace("'", "''") + "'");//属性id:属性值id对应的属性值
                                if (null == keyValuesDr || keyValuesDr.Length <= 0)
                                {
                                    continue;
                                }

                                //商品类目属性信息
                                var currentSpPro = new Sp_property();
                                currentSpPro.Propertyid = propertyId;//属性id
                                currentSpPro.Sysid = sysId;
                                currentSpPro.Propertykeys = DataConvert.ToString(pidDr[0]["keys"]);
                                currentSpPro.Modifytime = DateTime.Now;
                                currentSpPro.Shopid = shopId;
                                currentSpPro.Issellpro = DataConvert.ToBoolean(pidDr[0]["issellpro"]) ? 1 : 0;
                                currentSpPro.Name = DataConvert.ToString(keyValuesDr[0]["name"]);
                                currentSpPro.Value = DataConvert.ToString(keyValuesDr[0]["value"]);
                                spPropertyList.Add(currentSpPro);
                            }
                        }
                    }
                    else//记下销售属性的属性id
                    {
                        // A key that is not a non-sale property is checked against all rows to
                        // find which sale property is the color and which is the size; a later
                        // match overwrites an earlier one.
                        pidDr = dtProperty.Select("keys='" + attKeys.Replace("'", "''") + "'");
                        if (null != pidDr && pidDr.Length > 0)
                        {
                            string name = DataConvert.ToString(pidDr[0]["name"]);
                            // Names containing 颜色 mark the color property, names containing 尺 or 规
                            // mark the size property, and any other name is ignored.
                            if (name.IndexOf("颜色") > -1)
                            {
                                colorPid = attKeys;
                            }
                            else if (name.IndexOf("尺") > -1 || name.IndexOf("规") > -1)
                            {
                                sizePid = attKeys;
                            }
                        }
                    }
                }
                taobaoItemEntity.SpPropertyList = spPropertyList;
            }

            //循环取出销售属性值
            List<string> lstUsedSerialize = new List<string>();
            ImageOperator imgOpt = new ImageOperator();
            if (null != itemWare.Skus && itemWare.Skus.Count > 0)
            {
                // itemNums sums the SKU stock and itemPrice keeps the lowest SKU price, with 0
                // meaning not yet set; for SKU prices 59, 49 and 69 it ends at 49.
                int itemNums = 0;//宝贝总数量
                decimal itemPrice = 0;//宝贝最低价格
                string colorPropertyId = string.Empty;//颜色属性id
                string sizePropertyId = string.Empty;//尺码属性id
                IList<Sp_sellProperty> lstSpSellPro = new List<Sp_sellProperty>();//销售属性信息
                taobaoItemEntity.SpSellPropertyList = lstSpSellPro;
                foreach (BeltaRel.Domain.Ware.Sku sku in itemWare.Skus)
                {
                    if (!string.IsNullOrEmpty(sku.Attributes))
                    {
                        // A SKU's attribute text uses the same pid:vid^pid:vid form as the ware's.
                        string[] skuAttrArr = sku.Attributes.Split(new string[] { "^" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string skuAttr in skuAttrArr)
                        {
                            //已处理过的属性值不再处理
                            if (lstUsedSerialize.Contains(skuAttr))
                            {
                                continue;
                            }
                            string[] kv = skuAttr.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            if (null == kv || kv.Length != 2)
                            {
                                continue;
                            }
                            // Only pairs whose pid is a sale property of the category are handled;
                            // a pair matching neither the color pid nor the size pid builds a
                            // property that is never added.
                            DataRow[] sellPidDr = dtProperty.Select("keys='" + kv[0].Replace("'", "''") + "' and issellpro=1");//销售属性
                            if (null == sellPidDr || sellPidDr.Length <= 0)
                            {
                                continue;
                            }

                            int sellPropertyId = DataConvert.ToInt(sellPidDr[0]["id"]);
                            Sp_property spPro = new Sp_property();
                            spPro.Propertyid = sellPropertyId;
                            spPro.Sysid = sysId;
                            spPro.Propertykeys = string.Empty;
                            spPro.Modifytime = DateTime.Now;
                            spPro.Shopid = shopId;
                            spPro.Issellpro = 1;
                            // For the color pid, the SKU's ColorValue is both name and value, and
                            // the first color sale-property id seen becomes the id written into
                            // Sellproinfos.
                            if (colorPid == kv[0])//颜色
                            {
                                if (!string.IsNullOrEmpty(sku.ColorValue))
                                {
                                    spPro.Name = sku.ColorValue;
                                    spPro.Value = sku.ColorValue;
                                    spPropertyList.Add(spPro);
                                    lstUsedSerialize.Add(skuAttr);
                                    if (string.IsNullOrEmpty(colorPropertyId))
                                    {
                                        colorPropertyId = sellPropertyId.ToString();
                                    }

                                    //下载色图
                                    if (null != dicColorIdAndImgUrl && dicColorIdAndImgUrl.ContainsKey(kv[1]))
                                    {
                                        // The same kind of path-segment rewrite that
                                        // GetPrdBaseInfo applies is done on the URL before
                                        // downloading.
                                        string fileName = imgOpt.DownLoadPicture(dicColorIdAndImgUrl[kv[1]].Replace(".360buyimg.com/n5/", ".360buyimg.com/imgzone/"), null, 60000, 60000);
                                        fileName = imgOpt.TransPicture(fileName, ToolCode, onlinekey, TransPictureType.DEFAULT);
                                        if (!string.IsNullOrEmpty(fileName))
                                        {
                                            Sp_property colorPicPro = new Sp_property();
                                            colorPicPro.Propertyid = sellPropertyId;
                                            colorPicPro.Sysid = sysId;
                                            colorPicPro.Propertykeys = string.Empty;
                                            colorPicPro.Modifytime = DateTime.Now;
                                            colorPicPro.Shopid = shopId;
                                            colorPicPro.Name = sku.ColorValue;
                                            colorPicPro.Value = fileName;
                                            colorPicPro.Issellpro = 1;
                                            spPropertyList.Add(colorPicPro);
                                        }
                                    }
                                }
                                else
                                {
                                    // When the color pid has no ColorValue on this SKU, SizeValue
                                    // is used instead and the pair supplies the size property id.
                                    spPro.Name = sku.SizeValue;
                                    spPro.Value = sku.SizeValue;
                                    spPropertyList.Add(spPro);
                                    lstUsedSerialize.Add(skuAttr);
                                    if (string.IsNullOrEmpty(sizePropertyId))
                                    {
                                        sizePropertyId = sellPropertyId.ToString();
                                    }
                                }
                            }
                            else if (sizePid == kv[0])//尺码
                            {
                                // A size pair is used only when the SKU has a SizeValue; otherwise
                                // it is not marked as used and can be handled again for a later
                                // SKU.
                                if (!string.IsNullOrEmpty(sku.SizeValue))
                                {
                                    spPro.Name = sku.SizeValue;
                                    spPro.Value = sku.SizeValue;
                                    spPropertyList.Add(spPro);
                                    lstUsedSerialize.Add(skuAttr);
                                    if (string.IsNullOrEmpty(sizePropertyId))
                                    {
                                        sizePropertyId = sellPropertyId.ToString();
                                    }
                                }
                            }
                        }
                    }

                    Sp_sellProperty spSellPro = new Sp_sellProperty();
                    spSellPro.Modifytime = DateTime.Now;
                    // A separate price request is made for every SKU; when it yields 0, the SKU's
                    // own JdPrice is used.
                    decimal jdPrice = GetJdPrice(sku.SkuId);
                    if (jdPrice != 0)
                    {
                        spSellPro.Price = jdPrice;
                    }
                    else
                    {
                        spSellPro.Price = DataConvert.ToDecimal(sku.JdPrice);
                    }
                    // -1 is mapped to 20000, the same substitution that GetJdPrice and
                    // GetPrdBaseInfo make.
                    if (spSellPro.Price == -1)//京东返回的是下架价格
                    {
                        spSellPro.Price = 20000;
                    }
                    // Every SKU, including one without attributes, counts toward the lowest price
                    // and the stock total.
                    if (itemPrice == 0 || itemPrice > spSellPro.Price)
                    {
                        itemPrice = spSellPro.Price;
                    }
                    spSellPro.Nums = DataConvert.ToInt(sku.StockNum);
                    itemNums = itemNums + spSellPro.Nums;

                    // A SKU with no attributes, color or size adds nothing to the sale-property
                    // list.
                    if (string.IsNullOrEmpty(sku.Attributes) && string.IsNullOrEmpty(sku.ColorValue) && string.IsNullOrEmpty(sku.SizeValue))
                    {
                        continue;
                    }

                    // Color and size are joined as id:0:value with a bar: with color id 12, size
                    // id 34, Red and XL this gives 12:0:Red|34:0:XL. A missing part is left out,
                    // and an id never found is written as an empty string.
                    string sellproinfos = string.Empty;
                    if (!string.IsNullOrEmpty(sku.ColorValue))
                    {
                        sellproinfos = colorPropertyId + ":0:" + sku.ColorValue;
                    }
                    if (!string.IsNullOrEmpty(sku.SizeValue))
                    {
                        if (!string.IsNullOrEmpty(sellproinfos))
                        {
                            sellproinfos += "|";
                        }
                        sellproinfos = sellproinfos + sizePropertyId + ":0:" + sku.SizeValue;
                    }
                    spSellPro.Sellproinfos = sellproinfos;
                    spSellPro.Shopid = shopId;
                    spSellPro.Sysid = sysId;
                    lstSpSellPro.Add(spSellPro);
                }

                // The totals replace the base item's values only when they are non-zero; otherwise
                // the ware-level stock and price set by GetPrdBaseInfo remain.
                if (itemNums != 0)
                {
                    taobaoItemEntity.SpItem.Nums = itemNums;
                }
                if (itemPrice != 0)
                {
                    taobaoItemEntity.SpItem.Price = itemPrice;
                }
            }
        }

        /// <summary>
        /// 获取京东指定商品的价格
        /// </summary>
        /// <param name="skuid">京东指定商品</param>
        /// <returns></returns>
        private decimal GetJdPrice(long? skuid)
        {
            // Returns 0 when the request fails, reports an error or has no price changes, which
            // makes SetItemProperty fall back to the SKU price; only the first price change is
            // read.
            decimal jdPirce = 0;
            var warePriceGetResponse = new WarePriceGetRequest();
            warePriceGetResponse.SkuId = DataConvert.ToString(skuid);

            WarePriceGetResponse response = ToolServer.JD.Item.WareProductDetailSearchListGet(warePriceGetResponse);
            if (null != response && !response.IsError && null != response.PriceChanges && response.PriceChanges.Count > 0)
            {
                if (null != response.PriceChanges[0])
                {
                    jdPirce = DataConvert.ToDecimal(response.PriceChanges[0].Price);
                    if(jdPirce == -1)//京东返回的是下架价格
                    {
                        jdPirce = 20000;
                    }
                }
            }
            return jdPirce;
        }

        /// <summary>
        /// 根据京东返回的宝贝分类获取对应天店铺分类
        /// </summary>
        private IList<Sp_shopSort> GetSpShopSortList(IList<Sys_shopSort> sysShopSortList, int shopId)
        {
            // A null list yields null; otherwise each shop sort becomes one Sp_shopSort for this
            // shop, and an empty list yields an empty list.
            if (null == sysShopSortList)
            {
                return null;
            }

            IList<Sp_shopSort> spShopSortList = new List<Sp_shopSort>();
            foreach (Sys_shopSort currentInfo in sysShopSortList)
            {
                Sp_shopSort spInfo = new Sp_shopSort();
                spInfo.Shopid = shopId;
                spInfo.Shopsortid = currentInfo.Id;
                spInfo.Shopsort = currentInfo.Sortname;
                spInfo.Modifytime = DateTime.Now;
                spShopSortList.Add(spInfo);
            }
            return spShopSortList;
        }

        /// <summary>
        /// 根据京东返回的宝贝分类获取对应系统分类
        /// </summary>
        private Sp_sysSort GetSpSysSort(Sys_sysSort sysSysSort, int shopId, int sysId)
        {
            // Null when no system sort matched the ware's category.
            if (null == sysSysSort)
            {
                return null;
            }
            var spSysSort = new Sp_sysSort();
            spSysSort.Shopid = shopId;
            spSysSort.Sysid = sysId;
            spSysSort.Syssortid = sysSysSort.Id;
            spSysSort.Syssortname = sysSysSort.Name;
            spSysSort.Syssortpath = sysSysSort.Path;
            spSysSort.Modifytime = DateTime.Now;
            return spSysSort;
        }

        /// <summary>
        /// 获取商品详细信息
        /// </summary>
        private Sp_itemContent GetSpItemContent(string desc)
        {
            Sp_itemContent spItem = new Sp_itemContent();
            // Entities are decoded first so that escaped iframe markup becomes real tags the regex
            // can match.
            string decodeDesc = HttpUtility.HtmlDecode(desc);//解码xml转义符处理
            spItem.Content = RemoveIframe(decodeDesc);
            spItem.Modifydate = DateTime.Now;
            return spItem;
        }

        /// <summary>
        /// 清除iframe标签
        /// </summary>
        /// <param name="content">待处理内容</param>
        /// <returns></returns>
        private string RemoveIframe(string content)
        {
            // A lazy, case-insensitive match of an iframe element with its content. Without
            // RegexOptions.Singleline the dot does not cross line breaks, so an iframe whose
            // content spans lines is kept.
            string matchIframePattern = "<iframe\\b[^>]*?>.*?</iframe>";
            Regex reg = new Regex(matchIframePattern, RegexOptions.IgnoreCase);
            string result = string.Empty;
            if (!string.IsNullOrEmpty(content))
            {
                result = reg.Replace(content, "");
            }
            // If the removal leaves an empty string, as for content that is only an iframe, the
            // original content is returned instead.
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            return content;
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        private IList<Sp_pictures> TransAndSavePicture(Dictionary<string, string> dicTempPictureNameAndItemImg, string toolCode, string onlineKey)
        {
            // Keys are temp file names from GetDicTempPictureNameAndItemImg and values are the
            // source URLs; null or empty input yields null.
            if (null == dicTempPictureNameAndItemImg || dicTempPictureNameAndItemImg.Count <= 0)
            {
                return null;
            }

            IList<Sp_pictures> spPicList = new List<Sp_pictures>();

            ImageOperator imgOpt = new ImageOperator();
            string localPath = string.Empty;//本地文件名
            // Picture indexes start at 1 and follow the dictionary's enumeration, and entries with
            // an empty key take no index.
            int picIndex = 1;
            foreach (var item in dicTempPictureNameAndItemImg)
            {
                if (string.IsNullOrEmpty(item.Key))
                {
                    continue;
                }

                Sp_pictures pictures = new Sp_pictures();
                localPath = imgOpt.TransPicture(item.Key, toolCode, onlineKey, TransPictureType.DEFAULT);
                pictures.Localpath = localPath;
                pictures.Url = item.Value;
                pictures.Picindex = picIndex;
                spPicList.Add(pictures);

                picIndex++;
            }
            return spPicList;
        }

        /// <summary>
        /// 获取宝贝基本信息
        /// </summary>
        private Sp_item GetPrdBaseInfo(DownloadItemInfoViewEntity viewEntity, WareGetResponse itemGetResponse, int sysId, int shopId,
            ref IList<Sys_shopSort> sysShopSortList, ref Dictionary<string, string> dicPictureAndImg,
            ref Sys_sysSort sysSysSort, ref Dictionary<string, string> dicColorIdAndImgUrl, int taskId)
        {
            Sp_item spItem = new Sp_item();

            BeltaRel.Domain.Ware.Ware itemWare = itemGetResponse.Ware;
            // The ware's category id is the key used to find this platform's matching system sort.
            string localCode = DataConvert.ToString(itemWare.CategoryId);
            //获取该平台对应的分类
            sysSysSort = ToolServer.ProductData.GetSortBySysIdAndKeys(viewEntity.SourceShop.Sysid, localCode);

            spItem.Name = itemWare.Title;
            //文字中可能会有HTML标签，将其去除        
            if (!string.IsNullOrEmpty(spItem.Name))
            {
                // After decoding, angle brackets become full-width characters and & becomes a
                // hyphen, so no markup is left in the name.
                spItem.Name = HttpUtility.HtmlDecode(spItem.Name);
                spItem.Name = spItem.Name.Replace(">", "＞");
                spItem.Name = spItem.Name.Replace("<", "＜");
                spItem.Name = spItem.Name.Replace("&", "-");
                //最多显示60英文字符，30个汉字
                if (Encoding.Default.GetByteCount(spItem.Name) > 60)
                {
                    string[] tarr = spItem.Name.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    string tresult = string.Empty;
                    if (null != tarr && tarr.Length > 0)
                    {
                        foreach (string strT in tarr)
                        {
                            string strP = strT;
                            if (strT.StartsWith("【") && strT.IndexOf("】") > 0)
                            {
                                strP = strT.Substring(strT.IndexOf("】") + 1);
                            }
                            // A word whose addition, measured without the joining space, stays
                            // under 60 bytes is appended after a space, so the rebuilt name begins
                            // with a space.
                            if (Encoding.Default.GetByteCount(tresult + strP) < 60)
                            {
                                tresult = tresult + " " + strP;
                            }
                            else
                            {
                                // Once the limit is reached, the word is appended without a space
                                // and the text is cut to its first 60 bytes; for 55 bytes plus an
                                // 8-byte word, 63 bytes are cut back to 60. Later words are
                                // appended and cut again the same way.
                                if (Encoding.Default.GetByteCount(tresult + strP) == 60)
                                {
                                    tresult += strP;
                                }
                                else
                                {
                                    tresult += strP;
                                    tresult = Encoding.Default.GetString(Encoding.Default.GetBytes(tresult), 0, 60);
                                }
                            }
                        }
                        spItem.Name = tresult;
                    }
                }
            }

            spItem.Sysid = sysId;
            spItem.Taskid = taskId;
            spItem.Shopid = shopId;
            spItem.Barcode = "";
            spItem.Neworold = "5";//新旧程度 5全新
            spItem.Selltype = "b";//出售方式 a拍卖 b一口价
            spItem.Selltypename = "一口价";
            spItem.Validdate = "7";
            spItem.Shipway = "2";//运费承担方式
            spItem.Shipwayname = "卖家承担";
            spItem.Useshiptpl = "false";
            GetStateForJingdong(itemWare.WareStatus, ref spItem);
            spItem.Isrmd = "false";//橱窗推荐
            spItem.Isreturn = "true";//7天退换
            spItem.Discount = "false";//会员折扣
            spItem.Isticket = "1";//发票
            spItem.Ticketname = "有";
            spItem.Isrepair = "1";//保修
            spItem.Repairname = "有";
            spItem.Sszgusername = Renrafen.ToolBox.Common.CurrentLoginUser.UserName;
            spItem.Onlinekey = DataConvert.ToString(itemWare.WareId);
            string strSkuId = string.Empty;
            // The detail and show URLs are built from the first SKU's id and stay unset when there
            // is no SKU.
            if (null != itemWare.Skus && itemWare.Skus.Count > 0 && null != itemWare.Skus[0])
            {
                strSkuId = DataConvert.ToString(itemWare.Skus[0].SkuId);
            }
            if (!string.IsNullOrEmpty(strSkuId))
            {
                spItem.Detailurl = "http://item.jd.com/" + strSkuId + ".html";
                spItem.Showurl = "http://item.jd.com/" + strSkuId + ".html";
            }
            spItem.Del = 0;

            //宝贝属性在店铺内的分类ids       
            GetShopSortIdAndName(itemWare.ShopCategorys, ref spItem, ref sysShopSortList, shopId);
            spItem.Synchdetail = 1;
            spItem.Synchstate = 1;

            spItem.Aftersaleid = 0;//售后ID

            //京东体积 Cubage格式:长:宽:高
            if (!string.IsNullOrEmpty(itemWare.Cubage))
            {
                // Cubage is length:width:height, and the product is divided by 1,000,000,000, so
                // 500:400:300 gives 0.06 and Size bulk:0.06; any other number of parts leaves Size
                // unset.
                string[] sizeArr = itemWare.Cubage.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (sizeArr.Length == 3)
                {
                    var length = DataConvert.ToInt(sizeArr[0]) * DataConvert.ToInt(sizeArr[1]) * DataConvert.ToInt(sizeArr[2])/1000000000.0;
                    spItem.Size = "bulk:" + DataConvert.ToDouble(length);
                }
            }

            spItem.Weight = DataConvert.ToDecimal(itemWare.Weight);

            spItem.Price = DataConvert.ToDecimal(itemWare.JdPrice);

            // -1 becomes 20000, matching the handling of SKU prices.
            if (spItem.Price == -1)
            {
                spItem.Price = 20000;
            }

            //涨价价格项
            spItem.Pricerise = 0;

            spItem.Nums = DataConvert.ToInt(itemWare.StockNum);
            spItem.Code = itemWare.ItemNum;

            // Main images and color images come from a paged search; when it returns nothing, only
            // the logo is used.
            List<BeltaRel.Domain.Ware.WarePropimg> warePropimgList = GetItemPictureAndSkuPic(DataConvert.ToString(itemWare.WareId), shopId);
            List<string> imgPathList = null;
            if (null != warePropimgList && warePropimgList.Count > 0)
            {
                dicColorIdAndImgUrl = new Dictionary<string, string>();
                imgPathList = new List<string>();
                // The logo, with its path segment rewritten, is queued first when it is non-empty.
                if (!string.IsNullOrEmpty(itemWare.Logo.Replace(".360buyimg.com/n0/", ".360buyimg.com/imgzone/")))
                {
                    imgPathList.Add(itemWare.Logo.Replace(".360buyimg.com/n0/", ".360buyimg.com/imgzone/"));
                }
                for (int i = 0; i < warePropimgList.Count;i++ )
                {
                    var warePropimg = warePropimgList[i];

                    if (warePropimg.ColorId != null)
                    {
                        // Records with the fixed ColorId literal are main images. With
                        // DownloadAllDetail, up to five paths are kept, logo included; with
                        // OnlyDownloadMajorImg a path is added only while the list is empty, so a
                        // present logo stays the only image.
                        if ((viewEntity.DownloadAllDetail && imgPathList.Count < 5 && warePropimg.ColorId.Equals("0000000000")) ||
                            (viewEntity.OnlyDownloadMajorImg && imgPathList.Count < 1 && warePropimg.ColorId.Equals("0000000000")))
                        {
                            imgPathList.Add(warePropimg.ImgUrl.Replace(".360buyimg.com/n5/", ".360buyimg.com/imgzone/"));
                        }
                        // Other ColorIds marked IsMain 是 map the color id to its rewritten image
                        // path, and a later record for the same color overwrites an earlier one.
                        if (!warePropimg.ColorId.Equals("0000000000") && null != warePropimg.IsMain && warePropimg.IsMain.Equals("是"))
                        {
                            dicColorIdAndImgUrl[warePropimg.ColorId] = warePropimg.ImgUrl.Replace(".360buyimg.com/n5/", ".360buyimg.com/imgzone/");
                        }
                    }
                }
                // The chosen paths are downloaded now, at most five, and returned through the ref
                // parameter.
                dicPictureAndImg = GetDicTempPictureNameAndItemImg(imgPathList);
            }
            else
            {
                if (!string.IsNullOrEmpty(itemWare.Logo.Replace(".360buyimg.com/n0/", ".360buyimg.com/imgzone/")))
                {
                    imgPathList = new List<string>();
                    imgPathList.Add(itemWare.Logo.Replace(".360buyimg.com/n0/", ".360buyimg.com/imgzone/"));
                }
                // In this branch dicColorIdAndImgUrl stays null, so SetItemProperty downloads no
                // color images.
                dicPictureAndImg = GetDicTempPictureNameAndItemImg(imgPathList);
            }

            return spItem;
        }

        /// <summary>
        /// 获取宝贝详细的图片列表以及色图列表
        /// </summary>
        private List<BeltaRel.Domain.Ware.WarePropimg> GetItemPictureAndSkuPic(string wareId, int shopId)
        {
            List<BeltaRel.Domain.Ware.WarePropimg> jdWarePropimgList = new List<BeltaRel.Domain.Ware.WarePropimg>();

            WarePropimgsSearchResponse jdWareProimgListResponse = null;
            int pageNo = 1;
            do
            {
                var warePropimgsSearchRequest = new WarePropimgsSearchRequest();
                // Pages of 20 are requested from page 1 upward; a failed or empty page stops the
                // loop and returns what has been collected so far.
                warePropimgsSearchRequest.Page = pageNo.ToString();
                warePropimgsSearchRequest.PageSize = "20";
                warePropimgsSearchRequest.WareId = DataConvert.ToString(wareId);
                jdWareProimgListResponse = ToolServer.JD.Item.WarePropimgsSearch(warePropimgsSearchRequest, shopId);
                
                if (null != jdWareProimgListResponse && !jdWareProimgListResponse.IsError && null != jdWareProimgListResponse.WarePropimg && jdWareProimgListResponse.WarePropimg.Count > 0)
                {
                    for (int i = 0; i < jdWareProimgListResponse.WarePropimg.Count; i++)
                    {
                        var warePropimg = jdWareProimgListResponse.WarePropimg[i];
                        jdWarePropimgList.Add(warePropimg);
                    }
                    // Another page is requested only when the response's Total equals 20, the page
                    // size; any other Total ends the paging.
                    pageNo++;
                }

            } while (null != jdWareProimgListResponse
                && !jdWareProimgListResponse.IsError
                && null != jdWareProimgListResponse.WarePropimg
                && jdWareProimgListResponse.WarePropimg.Count > 0
                && jdWareProimgListResponse.Total == 20);

            return jdWarePropimgList;
        }

        #region 京东时所用的店铺分类属性

        /// <summary>
        /// 京东时使用
        /// 获取宝贝属性在店铺内的分类 返回结果用于 1、@SellerCids参数  2、Sp_item:shopsortids,shopsortnames                             
        /// </summary>
        /// <returns></returns>
        private void GetShopSortIdAndName(string sellerCids, ref Sp_item spItem, ref IList<Sys_shopSort> list, int shopId)
        {
            // With no seller categories both shop sort fields are cleared.
            if (string.IsNullOrEmpty(sellerCids))
            {
                spItem.Shopsortids = string.Empty;
                spItem.Shopsortnames = string.Empty;
                return;
            }

            // Entries are separated by ; and each must split into two parts on -, the second
            // matched against Keyinshop; for example 12-345;12-678 selects the non-deleted shop
            // sorts keyed 345 and 678.
            string[] lstSellerCids = sellerCids.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            IList<Sys_shopSort> shopSortList = ToolServer.ShopData.GetShopSortsByShopId(shopId);
            // Matches are appended to the caller's list through the ref parameter, and Download
            // later turns them into Sp_shopSort rows.
            if (null == list)
            {
                list = new List<Sys_shopSort>();
            }
            foreach (Sys_shopSort info in shopSortList)
            {
                // Deleted shop sorts are never matched.
                if (info.Isdelete != 0)
                {
                    continue;
                }

                foreach (string sitem in lstSellerCids)
                {
                    string[] spitemarr = sitem.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    if (null != spitemarr && spitemarr.Length == 2 && info.Keyinshop.Equals(spitemarr[1]))
                    {
                        list.Add(info);
                    }
                }
            }
            // Ids get a leading and a trailing comma, for example ,5,9, while names drop only the
            // trailing one, for example Shoes,Bags; with no matches both fields keep their
            // previous values.
            if (null != list && list.Count > 0)
            {
                string ids = string.Empty;
                string names = string.Empty;
                foreach (Sys_shopSort info in list)
                {
                    ids = ids + DataConvert.ToString(info.Id) + ",";
                    names = names + DataConvert.ToString(info.Sortname) + ",";
                }
                spItem.Shopsortids = "," + ids;
                spItem.Shopsortnames = names.Substring(0, names.Length - 1);
            }
        }
        #endregion

        /// <summary>
        /// 根据京东商品状态设置宝贝的上下架状态
        /// </summary>
        private void GetStateForJingdong(string status, ref Sp_item spItem)
        {
            // ON_SALE maps to State 1 and Onsell 0; every other status maps to State 0 and Onsell
            // 2.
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
        /// 根据所在地获取省份和城市
        /// </summary>
        private void GetProAndCity(string location, int sysId, ref Sp_item spItem)
        {
            // A null location leaves the item unchanged, and so does an empty one, since both
            // lookups need a non-empty code.
            if (null == location)
            {
                return;
            }
            if (!string.IsNullOrEmpty(location))
            {
                // Province and city are both looked up with the same location code, so both
                // receive the code and name of the same address record.
                Sys_sysAddress provinceAddress = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, location);
                spItem.Province = null != provinceAddress ? provinceAddress.Addrcode : string.Empty;
                spItem.Provincename = null != provinceAddress ? provinceAddress.Address : string.Empty;
            }
            if (!string.IsNullOrEmpty(location))
            {
                Sys_sysAddress cityAddress = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, location);
                spItem.City = null != cityAddress ? cityAddress.Addrcode : string.Empty;
                spItem.Cityname = null != cityAddress ? cityAddress.Address : string.Empty;
            }
        }

        /// <summary>
        /// 下载宝贝图片(最多5张),返回本地临时文件名和图片url集合
        /// </summary>
        private Dictionary<string, string> GetDicTempPictureNameAndItemImg(List<string> lstItemImg)
        {
            // A dictionary is returned in every case, empty for a null or empty list, mapping each
            // downloaded temp file name to its source URL.
            Dictionary<string, string> dicTempPictureNameAndItemImg = new Dictionary<string, string>();
            if (null == lstItemImg || lstItemImg.Count <= 0)
            {
                return dicTempPictureNameAndItemImg;
            }

            string tempPictureName = string.Empty;
            ImageOperator imgOpt = new ImageOperator();
            string imgUrl = string.Empty;
            for (int i = 0; i < lstItemImg.Count; i++)
            {
                // Only indexes 0 to 4 are considered, so an empty URL among the first five still
                // uses up a slot.
                if (i > 4)
                {
                    break;
                }
                imgUrl = lstItemImg[i];
                if (string.IsNullOrEmpty(imgUrl))
                {
                    continue;
                }
                tempPictureName = imgOpt.DownLoadPicture(imgUrl, null, 60000, 60000);
                // Failed downloads and duplicate temp names are skipped, so the result can hold
                // fewer than five entries.
                if (!string.IsNullOrEmpty(tempPictureName) && !dicTempPictureNameAndItemImg.ContainsKey(tempPictureName))
                {
                    dicTempPictureNameAndItemImg.Add(tempPictureName, imgUrl);
                }
            }
            return dicTempPictureNameAndItemImg;
        }
    }
}
