using System;
using System.Collections.Generic;
using System.Text;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Web;
using System.Data;
using Renrafen.Tool.ComModule.Commom;
using System.Threading;
using System.Text.RegularExpressions;
using jalrero.ToTaoBaoDataPackage.Common;
using Open.Yp;
using Open.Zcm;
using jalrero.ToTaoBaoDataPackage.IDao;
using jalrero.ToTaoBaoDataPackage.IService;
using TaobaoPromoPriceEntity = Renrafen.Tool.ComModule.Commom.GetItemPromoPrice.TaobaoPromoPriceEntity;
using AvailSKU = Renrafen.Tool.ComModule.Commom.GetItemPromoPrice.AvailSKU;


namespace jalrero.ToTaoBaoDataPackage.Service
{
    /// <summary>
    /// The run state lives in instance fields (_inExc, _endPending, _onlineKeyList and
    /// DownloadEndViewEntity) that each DownloadItem call resets, so two runs started on one
    /// instance would share and overwrite them.
    /// </summary>
    public class DownLoadItemService : IDownLoadItemService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 字段
        /// <summary>
        /// 查询详情组合Dao
        /// </summary>
        private ISelectDescItemDao _selectDescItemDao;

        /// <summary>
        /// ItemDetail Dao
        /// </summary>
        private IDownLoadItemDetailDao _downLoadItemDetailDao;

        /// <summary>
        /// 是否正在下载中
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Holds 1 while a run has started and its DownloadEnd event has not yet been raised.
        /// DownloadItem sets it to 1 at the start of each run, and FireDownloadEndThreadSafe swaps
        /// it back to 0, which is what limits the end event to one raise per run.
        /// </summary>
        private int _endPending;

        /// <summary>
        /// 下载的网络key(线程安全)
        /// </summary>
        private IList<string> _onlineKeyList;

        /// <summary>
        /// 下载进度条发生变化事件
        /// </summary>
        public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;

        /// <summary>
        /// 下载商品完成事件
        /// </summary>
        public event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 特惠价
        /// </summary>
        private bool _isSnatchpromoPrice;
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法,初始化数据
        /// </summary>
        public DownLoadItemService(ISelectDescItemDao selectDescItemDao, IDownLoadItemDetailDao downLoadItemDetailDao)
        {
            // Both DAOs are kept for the life of the service: _selectDescItemDao supplies the
            // waiting list, and _downLoadItemDetailDao stores item details, generated items and
            // wait-state changes.
            _selectDescItemDao = selectDescItemDao;
            _downLoadItemDetailDao = downLoadItemDetailDao;
        }
        #endregion

        /// <summary>
        /// 获取等待下载列表
        /// </summary>
        public IList<Sp_waitDownloadItem> GetAllWaitDownloadItem(int taskId, int shopId)
        {
            // The third argument is always -1 here and goes to the DAO unchanged. DownloadItem
            // later reads each row's Downloadstate: 1 counts as done, 2 as failed, and any other
            // value as still to download.
            return _selectDescItemDao.GetAllWaitDownloadItem(taskId, shopId, -1);
        }

        /// <summary>
        /// 下载完成后的统计信息
        /// </summary>
        public DownloadEndViewEntity DownloadEndViewEntity { get; set; }

        #region 激发下载进度条事件
        /// <summary>
        /// 激发下载完成事件
        /// </summary>
        private void FireDownloadEnd()
        {
            // Runs the handlers on the calling thread; FireDownloadEndThreadSafe is the path that
            // first moves the call onto the UI thread.
            if (DownloadEnd != null)
            {
                DownloadEnd();
            }
        }

        /// <summary>
        /// 激发下载完成事件(线程安全)
        /// </summary>
        private void FireDownloadEndThreadSafe()
        {
            // _endPending is cleared before the end event is raised, so a second caller (the
            // coordinator's finally block or an early return) sees it cleared and returns; the end
            // event therefore fires once per run, also after a stop or an exception.
            if (Interlocked.Exchange(ref _endPending, 0) == 0)
            {
                return;
            }

            // Clearing _inExc here, before the event is raised, makes any worker still looping
            // stop at its next check and makes the save in Download and UpdateSpWaitDownloadItem
            // skip their writes, so nothing more is stored once listeners have been told the run
            // ended.
            _inExc = false;  //---------------------- 该赋值不要放到后面 --------------------------

            // ToolServer.InvokeLabel is used only as a handle on the UI thread. Control.Invoke
            // runs the delegate there and blocks this thread until the handlers return.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireDownloadEndDel fireDownloadEnd = new FireDownloadEndDel(FireDownloadEnd);
                ToolServer.InvokeLabel.Invoke(fireDownloadEnd);
            }
            else
            {
                FireDownloadEnd();
            }
        }

        /// <summary>
        /// 激发下载进度条发生变化事件
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (DownloadItemInfoProgressChanged != null)
            {
                DownloadItemInfoProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 激发下载进度条发生变化事件(线程安全)
        /// </summary>
        /// <param name="viewEntity"></param>
        private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            //如果调用方法和创建该对象的不属于同一线程
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                // Same marshalling as the end event: from a worker thread the progress handlers
                // run on the UI thread through a blocking Invoke, so each worker waits for the UI
                // to take its update before moving on.
                FireProgressChangedDel del = new FireProgressChangedDel(FireDownloadItemInfoProgressChanged);
                ToolServer.InvokeLabel.Invoke(del, new object[] { viewEntity });
            }
            else
            {
                FireDownloadItemInfoProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// 是否特惠价
        /// </summary>
        private bool IsSnatchPromoPrice
        {
            get { return _isSnatchpromoPrice; }
        }
        #endregion

        #region 开始下载商品详情
        /// <summary>
        /// 开始下载商品详情
        /// </summary>
        public void StartDownload(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            // Null or empty input returns without starting a thread, so no DownloadEnd event is
            // raised for it.
            if (listWaitDownloadItem == null || listWaitDownloadItem.Count <= 0)
            {
                return;
            }

            // The coordinator thread is a foreground thread because IsBackground is not set,
            // unlike the workers it starts, so it keeps the process alive until its finally block
            // has finished.
            Thread downloadThread = new Thread(new ParameterizedThreadStart(DownloadItem));
            downloadThread.Start(listWaitDownloadItem);
        }
        #endregion

        /// <summary>
        /// 开始下载商品详情
        /// </summary>
        public void DownloadItem(object items)
        {
            try
            {
                // The as-cast yields null for any other argument type; that null then takes the
                // empty-input return below.
                IList<Sp_waitDownloadItem> listWaitDownloadItem = items as IList<Sp_waitDownloadItem>;

                _inExc = true;  //锁定访问 该参数为了使可以停止下载而定义,不管是线程安全还是非线程安全访问 都要赋值
                // Arms the one-shot end event for this run. It is set before any return below, so
                // every exit path, including the early ones, reaches FireDownloadEndThreadSafe in
                // finally with the flag set.
                _endPending = 1;

                //下载
                _onlineKeyList = new List<string>();

                int downFail = 0;
                int downSuccess = 0;
                // A new statistics object per run. Workers add to its counts,
                // SetTaskAndProgressInfo reads them for the progress text, and listeners of
                // DownloadEnd can read the final totals through the property.
                DownloadEndViewEntity = new DownloadEndViewEntity();

                // Returning here still runs finally: _onlineKeyList was just created empty, so the
                // wait loop ends at once and DownloadEnd fires with zero counts.
                if (listWaitDownloadItem == null || listWaitDownloadItem.Count <= 0)
                {
                    return;
                }

                // The shop of the first entry is used for every item in the list, so every request
                // and every save of this run goes to that shop.
                Sys_shop shop = ToolServer.ShopData.GetShopById(listWaitDownloadItem[0].Shopid);
                if (shop == null)
                {
                    // Without a shop nothing is downloaded; the finally block still raises
                    // DownloadEnd, with the statistics left at zero.
                    Log.WriteLog("获取网店失败");
                    return;
                }

                // Sorts the input by its stored state. Example: states 1, 2, 0, 0 give downSuccess
                // 1, downFail 1 and two keys in _onlineKeyList, and only those two keys are
                // requested from Taobao.
                foreach (Sp_waitDownloadItem item in listWaitDownloadItem)
                {
                    if (item.Downloadstate == 1)
                    {
                        downSuccess++;
                    }
                    else if (item.Downloadstate == 2)
                    {
                        downFail++;
                    }
                    else
                    {
                        _onlineKeyList.Add(item.Onlinekey);
                    }
                }

                // When every item was finished in an earlier run, the end event is raised here
                // directly; the later call in finally then finds _endPending already at 0 and
                // returns.
                if (_onlineKeyList.Count == 0)
                {
                    FireDownloadEndThreadSafe();
                    return;
                }

                ProgressBarViewEntity pBarViewEntity = new ProgressBarViewEntity();
                // The bar spans every item, including those finished earlier, so it starts part
                // way along: with 10 items of which 4 are already done, it opens at 4 of 10.
                pBarViewEntity.MaxValue = listWaitDownloadItem.Count;
                pBarViewEntity.CurValue = downSuccess + downFail;
                DownloadEndViewEntity.TotalCount = listWaitDownloadItem.Count;
                DownloadEndViewEntity.SuccessCount = downSuccess;
                DownloadEndViewEntity.FailCount = downFail;

                SetTaskAndProgressInfo(ref pBarViewEntity);
                // This first progress event is raised through the thread-safe path, like the later
                // ones.
                FireDownloadItemInfoProgressChangedThreadSafe(pBarViewEntity);

                ItemSellerGetRequest taobaoItemGetRequest = null;
                ItemSellerGetResponse taobaoItemGetResponse = new ItemSellerGetResponse();
                // Field list sent with each ItemSellerGet request. GetPrdBaseInfo, the property
                // mappers and the SKU parser read these fields, so a field dropped from this list
                // arrives empty there.
                string itemGetFields = "cid,title,stuff_status,location.state,location.city,type,price,increment,num,valid_thru,freight_payer,postage_id,post_fee,express_fee,ems_fee,approve_status,violation,is_timing,list_time,has_showcase,sell_promise,has_invoice,has_warranty,outer_id,num_iid,delist_time,detail_url,seller_cids,input_pids,props,sku,input_str,property_alias,prop_img.url,prop_img.properties,property_alias,prop_img,has_discount,props_name,desc,item_img,pic_url,wireless_desc,sell_point";
                //食品安全
                itemGetFields += ",food_security";

                itemGetFields += ",sub_stock,item_weight,item_size,after_sale_id";

                string onlinekey = string.Empty;
				DownloadSingleItemTaobaoInfo downSingleItemInfo = null;

				// Five buckets, one for each possible worker thread; each bucket is handed whole
				// to one thread.
				IList<DownloadSingleItemTaobaoInfo> ilstOne = new List<DownloadSingleItemTaobaoInfo>();
				IList<DownloadSingleItemTaobaoInfo> ilstTwo = new List<DownloadSingleItemTaobaoInfo>();
				IList<DownloadSingleItemTaobaoInfo> ilstThree = new List<DownloadSingleItemTaobaoInfo>();
				IList<DownloadSingleItemTaobaoInfo> ilstFour = new List<DownloadSingleItemTaobaoInfo>();
				IList<DownloadSingleItemTaobaoInfo> ilstFive = new List<DownloadSingleItemTaobaoInfo>();
                // Keys are dealt round robin by index, so key i goes to bucket i % 5. With 12 keys
                // the buckets hold 3, 3, 2, 2 and 2 items, and keys 0, 5 and 10 share the first
                // worker.
                for (int i = 0; i < _onlineKeyList.Count; i++)
				{
					// A stop during dealing breaks out; the buckets filled so far are still
					// started below, and each worker then returns at its own first _inExc check.
					if (!_inExc)
					{
						//中断
						break;
					}

					onlinekey = _onlineKeyList[i];
				  
					// Each entry gets its own request object because the workers run at the same
					// time and must not share one.
					taobaoItemGetRequest = new ItemSellerGetRequest();
				    taobaoItemGetRequest.Fields = itemGetFields;
				    // The online key is the numeric Taobao item id and is sent as NumIid.
				    taobaoItemGetRequest.NumIid = DataConvert.ToLong(onlinekey);

					downSingleItemInfo = new DownloadSingleItemTaobaoInfo();
					downSingleItemInfo.OnlineKey = onlinekey;
					downSingleItemInfo.ItemGetRequest = taobaoItemGetRequest;
					downSingleItemInfo.shop = shop;

					if(i % 5 == 0)
					{
						ilstOne.Add(downSingleItemInfo);
					}
					else if (i % 5 == 1)
					{
						ilstTwo.Add(downSingleItemInfo);
					}
					else if (i % 5 == 2)
					{
						ilstThree.Add(downSingleItemInfo);
					}
					else if (i % 5 == 3)
					{
						ilstFour.Add(downSingleItemInfo);
					}
					else
					{
						ilstFive.Add(downSingleItemInfo);
					}

				}
				// Only non-empty buckets get a thread, so fewer than five keys start fewer
				// threads. Workers are background threads and do not keep the process alive by
				// themselves.
				if(ilstOne.Count > 0)
				{
                    Thread th = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
					th.IsBackground = true;
					th.Start(ilstOne);
				}
				if(ilstTwo.Count > 0)
				{
					Thread th = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
					th.IsBackground = true;
					th.Start(ilstTwo);
				}
				if(ilstThree.Count > 0)
				{
					Thread th = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
					th.IsBackground = true;
					th.Start(ilstThree);
				}
				if(ilstFour.Count > 0)
				{
					Thread th = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
					th.IsBackground = true;
					th.Start(ilstFour);
				}
				if(ilstFive.Count > 0)
				{
					Thread th = new Thread(new ParameterizedThreadStart(BeginDownloadUseOtherThread));
					th.IsBackground = true;
					th.Start(ilstFive);
				}
            }
            catch (Exception ex)
            {
                // An exception here clears _inExc, which stops the workers at their next check and
                // lets the wait loop in finally end at once.
                _inExc = false;
                Log.WriteLog(ex);
            }
            finally
            {
                // Waits for the workers by polling once a second. Each worker removes its key in
                // DownloadSingleItem's finally, so the list empties when every item has been
                // tried; a stop clears _inExc and ends the wait while workers may still be
                // finishing their current item.
                while (_onlineKeyList != null && _onlineKeyList.Count > 0)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }

				// Raises DownloadEnd also when the run ended because _inExc was cleared (a stop or an
				// exception).
				FireDownloadEndThreadSafe();
                // When this is not the UI thread, the thread aborts itself after the end event has
                // been raised.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

		/// <summary>
		/// 开始使用线程各自下载
		/// </summary>
		/// <param name="objListInfo"></param>
		private void BeginDownloadUseOtherThread(object objListInfo)
		{
			try
			{
				// Each worker owns its bucket list; only _onlineKeyList and DownloadEndViewEntity
				// are shared with the other workers and the coordinator.
				IList<DownloadSingleItemTaobaoInfo> ilstInfo = objListInfo as IList<DownloadSingleItemTaobaoInfo>;
				if(ilstInfo == null || ilstInfo.Count <= 0)
				{
					return;
				}
				foreach(DownloadSingleItemTaobaoInfo tInfo in ilstInfo)
				{
                    // Checked before each item, so a stop takes effect after the item in progress
                    // finishes; DownloadSingleItem and Download repeat the check at their own
                    // points.
                    if (!_inExc)
                    {
                        //中断
                        return;
                    }
					DownloadSingleItem(tInfo);
				}
			}
			catch(Exception ex)
			{
				// An exception reaching this catch ends the loop, so the rest of this bucket's
				// items are not tried.
				Log.WriteLog("下载淘宝商品时出现异常",ex);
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
        /// 下载单个商品
        /// </summary>
        /// <param name="downloadSingleItemInfo"></param>
        private void DownloadSingleItem(DownloadSingleItemTaobaoInfo downloadSingleItemInfo)
        {
            // Returns before the try, so in these cases no key is removed and no progress is
            // reported; in a stopped run the coordinator ends its wait through the _inExc check
            // instead.
            if (!_inExc || downloadSingleItemInfo == null)
            {
                return;
            }
            string onlinkey = string.Empty;
            try
            {
                onlinkey = downloadSingleItemInfo.OnlineKey;
                // One API call per item, made in the name of the run's shop.
                ItemSellerGetResponse itemGetResponse = ToolServer.Taobao.Item.ItemSellerGet(downloadSingleItemInfo.ItemGetRequest, downloadSingleItemInfo.shop.Id);
                string failMsg = string.Empty;
                // A null response and an error response are both stored as state 2 with a message
                // and counted as failures; the return still passes through finally, which removes
                // the key and reports progress.
                if (itemGetResponse == null)
                {
                    failMsg = "ItemGetResponse请求失败";
                    Log.WriteLog(failMsg);

                    UpdateSpWaitDownloadItem(onlinkey, downloadSingleItemInfo.shop, 2, failMsg);
                    //下载失败
                    DownloadEndViewEntity.FailCount += 1;
                    return;
                }

                if (itemGetResponse.IsError)
                {
                    failMsg = itemGetResponse.ErrMsg;
                    // SubErrMsg, when present, replaces ErrMsg, and the item id is appended so
                    // both the log line and the stored fail message name the item.
                    if (!string.IsNullOrEmpty(itemGetResponse.SubErrMsg))
                    {
                        failMsg = itemGetResponse.SubErrMsg;
                    }
                    failMsg = failMsg + "，NumIid为" + onlinkey;
                    Log.WriteLog(failMsg);

                    UpdateSpWaitDownloadItem(onlinkey, downloadSingleItemInfo.shop, 2, failMsg);
                    //下载失败
                    DownloadEndViewEntity.FailCount += 1;
                    return;
                }

                Sp_item spItem = null;
                // Download builds and saves every local entity of the item; any exception from it
                // lands in the catch below and marks the item as failed.
                Download(itemGetResponse, downloadSingleItemInfo.shop, onlinkey, out spItem);
                //更改等待下载状态
                UpdateSpWaitDownloadItem(onlinkey, downloadSingleItemInfo.shop, 1, string.Empty);

                if (spItem != null)
                {
                    _downLoadItemDetailDao.AddSpGenerateItem(downloadSingleItemInfo.shop, spItem);
                }

                // The counters are on the DownloadEndViewEntity shared by all workers of the run.
                DownloadEndViewEntity.SuccessCount += 1;
            }
            catch (Exception ex)
            {
                Log.WriteLog("NumIid为" + onlinkey, ex);

                // The failure write has its own try, so a storage error while recording the
                // failure is only logged and the item still counts as failed.
                try
                {
                    UpdateSpWaitDownloadItem(onlinkey, downloadSingleItemInfo.shop, 2, ex.Message);
                }
                catch (Exception updateEx)
                {
                    Log.WriteLog("NumIid为" + onlinkey, updateEx);
                }
                //下载失败
                DownloadEndViewEntity.FailCount += 1;
            }
            finally
            {
                // The key must be removed in every path, including failure; otherwise the
                // coordinator's loop would spin until a stop. The removal is locked, as five
                // threads remove keys from the shared list.
                lock (_onlineKeyList)
                {
                    // Remove takes out the first entry equal to the key. The removal runs on every
                    // path through the try, including the early returns for failed responses.
                    _onlineKeyList.Remove(onlinkey);
                }

                ProgressBarViewEntity pBarViewEntity = new ProgressBarViewEntity();
                pBarViewEntity.MaxValue = DownloadEndViewEntity.TotalCount;
                // Progress is derived from what is left: with 10 items and 3 keys still listed,
                // CurValue is 7. Items finished in earlier runs never enter the list, so they
                // count as done from the start.
                pBarViewEntity.CurValue = DownloadEndViewEntity.TotalCount - _onlineKeyList.Count;

                SetTaskAndProgressInfo(ref pBarViewEntity);
                FireDownloadItemInfoProgressChangedThreadSafe(pBarViewEntity);
            }
        }


        /// <summary>
        /// 分析生成淘宝商品实体
        /// </summary>
        /// <param name="itemGetResponse">由淘宝商品接口返回的数据集</param>
        /// <param name="shop"></param>
        /// <param name="onlineKey"></param>
        /// <param name="item"></param>
        private void Download(ItemSellerGetResponse itemGetResponse, Sys_shop shop, string onlineKey, out Sp_item item)
        {
            // Builds one ItemDetailTaobaoViewEntity in a fixed order: base item with its pictures
            // and shop categories, system category, properties, sale properties and lowest price,
            // stored pictures, description, then shop and system category rows. The entity is
            // saved only if the run was not stopped meanwhile.
            int sysId = shop.Sysid;
            int shopId = shop.Id;
            ItemDetailTaobaoViewEntity viewEntity = new ItemDetailTaobaoViewEntity();

            IList<Sys_shopSort> sysShopSortList = null;
            Dictionary<string, ItemImg> dicTempPictureNameAndItemImg = null;
            // GetPrdBaseInfo also downloads the main pictures and collects the matching shop
            // categories, returned through the out parameters and used further down.
            Sp_item spItem=item = GetPrdBaseInfo(shop, itemGetResponse.Item, out sysShopSortList, out dicTempPictureNameAndItemImg);
            // The task id comes from the global CommonData.Task, not from the waiting item.
            spItem.Taskid = CommonData.Task.Id;
            // The Taobao category id is looked up as a key within the shop's system. With no match
            // sortId stays 0, and the property and value lookups below are made for sort 0.
            Sys_sysSort sysSysSort = ToolServer.ProductData.GetSortBySysIdAndKeys(shop.Sysid, itemGetResponse.Item.Cid.ToString());

            int sortId = 0;
            if (sysSysSort != null)
            {
                sortId = sysSysSort.Id;
            }

            IList<Sys_sysProperty> sysSysPropertyList = ToolServer.ProductData.GetPropertyBySortId(sortId);
            DataTable propertyValueData = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);

            Dictionary<string, SellProInfo> dicProValueAndSellProInfos = new Dictionary<string, SellProInfo>();
            viewEntity.SpItem = spItem;
            viewEntity.SpFodSecurity = GetSpFoodSecurity(itemGetResponse.Item);
            // An unmapped category counts as the old sale-property format.
            bool isnewsellpro = sysSysSort != null && sysSysSort.IsNewSellPro;
            IList<Sp_property> spPropertyList =null;

            // Categories flagged IsNewSellPro go through SetNewspPropertyList, which creates
            // synthetic values for sale-property values not found locally; the others go through
            // SetspPropertyList, which maps only onto values already in the local table.
            if (isnewsellpro)
            {
                spPropertyList = SetNewspPropertyList(itemGetResponse.Item, sysSysPropertyList, propertyValueData, sortId, out dicProValueAndSellProInfos);
            }
            else
            {
                spPropertyList = SetspPropertyList(itemGetResponse.Item, sysSysPropertyList, propertyValueData, sortId, out dicProValueAndSellProInfos);
            }

     

            // Stamps shop, system and time on the mapper's property objects.
            viewEntity.SpPropertyList = GetSpPropertyList(spPropertyList, shopId, sysId);

            IList<Sys_sysProperty> sysSellPropertyList = ToolServer.ProductData.GetSellPropertyBySortId(sortId);//该分类所定义的销售属性列表(注意 一个分类下的销售属性同时存在的只能有一个)

            // minPrice starts at the item price, and whatever GetSpSellPropertyList leaves in it
            // becomes the item price.
            decimal minPrice = spItem.Price;
            if (sysSellPropertyList != null && sysSellPropertyList.Count > 0)
            {
                    // A null promotion entity is passed, so GetSpSellPropertyList takes each SKU's
                    // own Price and leaves minPrice at the item price.
                    TaobaoPromoPriceEntity tEntity = null;
                    viewEntity.SpSellPropertyList = GetSpSellPropertyList(itemGetResponse.Item, shop.Sysid, shop.Id, dicProValueAndSellProInfos, tEntity, ref minPrice);
                    spItem.Price = minPrice;
            }


            // The pictures were downloaded in GetPrdBaseInfo; here their temporary files are moved
            // into the tool's store under this online key.
            viewEntity.SpPicturesList = TransAndSavePicture(dicTempPictureNameAndItemImg, onlineKey);
            viewEntity.SpItemContent = GetSpItemContent(itemGetResponse.Item.Desc);
            viewEntity.SpShopSortList = GetSpShopSortList(sysShopSortList, shopId);
            viewEntity.SpSysSort = GetSpSysSort(sysSysSort, shopId, sysId, sortId);

            // A stop during processing skips the save, and UpdateSpWaitDownloadItem then skips its
            // write too, so the item keeps the state it had before this run.
            if (_inExc)
            {
                _downLoadItemDetailDao.SaveItemDetail(viewEntity);
            }

        }

        /// <summary>
        /// 翻译并保存图片
        /// </summary>
        /// <param name="dicTempPictureNameAndItemImg"></param>
        /// <returns></returns>
        private IList<Sp_pictures> TransAndSavePicture(Dictionary<string, ItemImg> dicTempPictureNameAndItemImg, string onlineKey)
        {
            // Returns null rather than an empty list when no picture was downloaded, so the view
            // entity then carries a null picture list.
            if (dicTempPictureNameAndItemImg == null || dicTempPictureNameAndItemImg.Count <= 0)
            {
                return null;
            }

            IList<Sp_pictures> lstReturnPictures = new List<Sp_pictures>();

            ImageOperator hdImageOperator = new ImageOperator();
            string newTempName = string.Empty;
            Sp_pictures sp_picture = null;
            foreach (KeyValuePair<string, ItemImg> tempPictureNameAndItemImg in dicTempPictureNameAndItemImg)
            {
                if (!string.IsNullOrEmpty(tempPictureNameAndItemImg.Key))
                {
                    sp_picture = new Sp_pictures();
                    // TransPicture returns the stored path, used as Localpath; the original URL,
                    // the Taobao image id and its position are kept alongside it.
                    newTempName = hdImageOperator.TransPicture(tempPictureNameAndItemImg.Key, CommonData.ToolCode, onlineKey, TransPictureType.Add);
                    sp_picture.Localpath = newTempName;
                    sp_picture.Url = tempPictureNameAndItemImg.Value.Url;
                    sp_picture.Keys = DataConvert.ToString(tempPictureNameAndItemImg.Value.Id);
                    sp_picture.Picindex = DataConvert.ToInt(tempPictureNameAndItemImg.Value.Position);
                    lstReturnPictures.Add(sp_picture);
                }
            }

            return lstReturnPictures;
        }

        /// <summary>
        /// Builds one Sp_sellProperty per SKU. Each pid:vid pair in the SKU's PropertiesName that
        /// appears in dictParam, filled by the property mapper, adds the local value id and a
        /// display name. Example: "1:2:Color:Black" with dictParam["1:2"] = ("12:345", "Black")
        /// gives Sellproinfos "12:345:Color:Black" and Name "Color:Black".
        /// </summary>
        private IList<Sp_sellProperty> GetSpSellPropertyList(Item item, int sysId, int shopId, Dictionary<string, SellProInfo> dictParam, TaobaoPromoPriceEntity entity, ref decimal minPrice)
        {
            IList<Sp_sellProperty> lstReturnSellProperty = new List<Sp_sellProperty>();
            Sp_sellProperty sellProperty = null;
            string proValueAndParentProKey = string.Empty;
            string parentProName = string.Empty;
            StringBuilder proValueAndParentProName = null;
            StringBuilder proValueAndParentProNameAddSplit = null;
            string prop_pvs = @"(?<proValue>\d*:\d*):(?<parentProName>.*?):.*?;";
            Regex pvs_Reg = new Regex(prop_pvs, RegexOptions.IgnoreCase);
            MatchCollection mc = null;
            decimal promoPrice = new decimal(0);
            // Derives one fallback price from all promotion SKUs: the first non-zero promo price,
            // or the plain price when the promo is zero, seeds it, and later SKUs can only raise
            // it. Example: promo 30, then a SKU with no promo and price 45, then promo 40 give 45.
            if (entity != null && entity.availSKUs != null)
            {
                foreach(KeyValuePair<string,AvailSKU> kv in entity.availSKUs)
                {
                    if (promoPrice == new decimal(0))
                    {
                        if (DataConvert.ToDecimal(kv.Value.promoPrice) != new decimal(0))
                        {
                            promoPrice = DataConvert.ToDecimal(kv.Value.promoPrice);
                        }
                        else if (DataConvert.ToDecimal(kv.Value.price) != new decimal(0))
                        {
                            promoPrice = DataConvert.ToDecimal(kv.Value.price);
                        }
                    }
                    else
                    {
                        if (DataConvert.ToDecimal(kv.Value.promoPrice) != new decimal(0))
                        {
                            if (promoPrice < DataConvert.ToDecimal(kv.Value.promoPrice))
                            {
                                promoPrice = DataConvert.ToDecimal(kv.Value.promoPrice);
                            }
                        }
                        else if (DataConvert.ToDecimal(kv.Value.price) != new decimal(0))
                        {
                            if (promoPrice < DataConvert.ToDecimal(kv.Value.price))
                            {
                                promoPrice = DataConvert.ToDecimal(kv.Value.price);
                            }
                        }
                    }
                }
            }

            // A null item or an item without SKUs yields an empty list and leaves minPrice
            // unchanged.
            if (item != null && item.Skus != null)
            {
                foreach (Sku sku in item.Skus)
                {
                    proValueAndParentProName = new StringBuilder();//商品子项价格和父子项的相应的id
                    proValueAndParentProNameAddSplit = new StringBuilder();

                    // A ";" is appended so the last pair also ends with the terminator the pattern
                    // needs.
                    mc = Regex.Matches(sku.PropertiesName + ";", prop_pvs, RegexOptions.IgnoreCase);
                    if (mc != null && mc.Count > 0)
                    {
                        foreach (Match match in mc)
                        {
                            if (match.Success && match.Groups["proValue"].Success && match.Success && match.Groups["parentProName"].Success)
                            {
                                proValueAndParentProKey = match.Groups["proValue"].Value;
                                // Pairs missing from dictParam are skipped, yet a row is still
                                // built for the SKU, so a SKU whose values were not mapped gets
                                // empty Sellproinfos and Name.
                                if (dictParam.ContainsKey(proValueAndParentProKey))
                                {
                                    parentProName = match.Groups["parentProName"].Value + ":" + dictParam[proValueAndParentProKey].Name;

                                    // "|" joins the pairs, so any "|" inside the names is turned
                                    // into "*" first; Trim('|') below drops the trailing
                                    // separator, as Trim(';') does for Name.
                                    proValueAndParentProName.Append(dictParam[proValueAndParentProKey].Value + ":" + parentProName.Replace('|', '*') + "|");
                                    proValueAndParentProNameAddSplit.Append(parentProName + ";");//更新至销售属性中的产品名称字段
                                }
                            }
                        }

                        sellProperty = new Sp_sellProperty();
                        sellProperty.Shopid = shopId;
                        sellProperty.Sysid = sysId;
                        sellProperty.Sellproinfos = proValueAndParentProName.ToString().Trim('|');
                        //如果选择了特惠价,该子项有特惠价用特惠价,没有用原价
                        //如果选择了优惠额度,用淘宝原价  因此这里销售属性这里统一为原价
                        if (_isSnatchpromoPrice && entity != null && entity.availSKUs != null)
                        {
                            // Applies only with promotion prices on and an entity given. A SKU
                            // found in the promotion by its property set takes its promo price, or
                            // its plain price when the promo is zero, and may lower minPrice; when
                            // both are zero Price is left unset. A SKU not found takes the
                            // fallback above or, failing that, its own price.
                            AvailSKU availSKU = isContains(entity.availSKUs, sku.Properties);
                            if (availSKU != null)
                            {
                                if (DataConvert.ToDecimal(availSKU.promoPrice) != new decimal(0))
                                {
                                    sellProperty.Price = DataConvert.ToDecimal(availSKU.promoPrice);
                                    if (minPrice > DataConvert.ToDecimal(availSKU.promoPrice))
                                    {
                                        minPrice = DataConvert.ToDecimal(availSKU.promoPrice);
                                    }
                                }
                                else if (DataConvert.ToDecimal(availSKU.price) != new decimal(0))
                                {
                                    sellProperty.Price = DataConvert.ToDecimal(availSKU.price);
                                    if (minPrice > DataConvert.ToDecimal(availSKU.price))
                                    {
                                        minPrice = DataConvert.ToDecimal(availSKU.price);
                                    }
                                }
                            }
                            else
                            {
                                sellProperty.Price = (promoPrice == new decimal(0) ? DataConvert.ToDecimal(sku.Price) : promoPrice);
                            }
                        }
                        else
                        {
                            // Without promotion data every SKU keeps its own Taobao price, and
                            // minPrice is not touched.
                            sellProperty.Price = DataConvert.ToDecimal(sku.Price);
                        }
                        // Stock, the seller's outer id as code and the joined display name are
                        // copied per SKU.
                        sellProperty.Nums = DataConvert.ToInt(sku.Quantity);
                        sellProperty.Code = sku.OuterId;
                        sellProperty.Name = proValueAndParentProNameAddSplit.ToString().Trim(';');
                        sellProperty.Modifytime = DateTime.Now;

                        lstReturnSellProperty.Add(sellProperty);
                    }
                }
            }

            return lstReturnSellProperty;
        }

        /// <summary>
        /// 获取商品属性信息
        /// </summary>
        /// <param name="spPropertyList"></param>
        /// <returns></returns>
        private IList<Sp_property> GetSpPropertyList(IList<Sp_property> spPropertyList, int shopId, int sysId)
        {
            // Stamps shop, system and time on the mapper's objects in place and copies the
            // references into a new list; null input gives an empty list.
            IList<Sp_property> lstReturnSpProperty = new List<Sp_property>();
            if (spPropertyList == null)
            {
                return lstReturnSpProperty;
            }

            foreach (Sp_property sp_property in spPropertyList)
            {
                sp_property.Shopid = shopId;
                sp_property.Sysid = sysId;
                sp_property.Modifytime = DateTime.Now;

                lstReturnSpProperty.Add(sp_property);
            }

            return lstReturnSpProperty;
        }

        /// <summary>
        /// 获取系统分类
        /// </summary>
        /// <param name="sysSysSort"></param>
        /// <param name="shopId"></param>
        /// <param name="sysId"></param>
        /// <param name="sortId"></param>
        /// <returns></returns>
        private Sp_sysSort GetSpSysSort(Sys_sysSort sysSysSort, int shopId, int sysId, int sortId)
        {
            // Without a matched system category no Sp_sysSort is produced.
            if (sysSysSort == null)
            {
                return null;
            }

            return new Sp_sysSort()
            {
                Shopid = shopId,
                Sysid = sysId,
                Syssortid = sortId,
                Syssortname = sysSysSort.Name,
                Syssortpath = sysSysSort.Path,
                Modifytime = DateTime.Now
            };
        }

        /// <summary>
        /// 获取店铺分类 从系统分类转换成商品分类
        /// </summary>
        /// <param name="sysShopSortList"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private IList<Sp_shopSort> GetSpShopSortList(IList<Sys_shopSort> sysShopSortList, int shopId)
        {
            // The loop needs a non-null list; GetPrdBaseInfo always creates one, empty when the
            // item had no seller categories.
            IList<Sp_shopSort> lstReturnShopSorts = new List<Sp_shopSort>();
            Sp_shopSort shopSort;
            foreach (Sys_shopSort sysSort in sysShopSortList)
            {
                shopSort = new Sp_shopSort();
                shopSort.Shopid = shopId;
                shopSort.Shopsortid = sysSort.Id;
                shopSort.Shopsort = sysSort.Sortname;
                shopSort.Modifytime = DateTime.Now;
                lstReturnShopSorts.Add(shopSort);
            }
            return lstReturnShopSorts;
        }

        /// <summary>
        /// 获取详情
        /// </summary>
        /// <param name="desc"></param>
        /// <returns></returns>
        private Sp_itemContent GetSpItemContent(string desc)
        {
            // The description is HTML-decoded before it is stored.
            return new Sp_itemContent()
            {
                Content = HttpUtility.HtmlDecode(desc),
                Modifydate = DateTime.Now
            };
        }

        /// <summary>
        /// 获取无线详情
        /// </summary>
        /// <param name="wireDesc"></param>
        /// <returns></returns>
        private Sp_wirelessDesc GetSpItemWirelessDesc(string wireDesc)
        {
            return new Sp_wirelessDesc()
            {
                Wireless_desc = wireDesc,
                Modifytime = DateTime.Now
            };
        }

        /// <summary>
        /// 将淘宝属性转化为本地属性,并返回销售属性的价格Map(键为propvalue Value 为 系统封装的销售属性对象)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sysSysPropertyList"></param>
        /// <param name="dtPropertyValue"></param>
        /// <param name="sortId"></param>
        /// <param name="dicProValueAndSellProInfos"></param>
        /// <returns></returns>
        private IList<Sp_property> SetspPropertyList(Item item, IList<Sys_sysProperty> sysSysPropertyList, DataTable dtPropertyValue, int sortId, out Dictionary<string, SellProInfo> dicProValueAndSellProInfos)
        {
            // Old-format mapping. Each PropsName entry becomes Sp_property rows, plus child rows
            // for aliases, pictures and sub-properties, and a SellProInfo with the local value id
            // and display name that GetSpSellPropertyList uses for SKUs. A value not found by its
            // pid:vid is matched by name, then by each "/"-separated part, then by a random unused
            // value of the same pid, and last by that pid's ":-1" row.
            IList<Sp_property> lstReturnSpProperty = new List<Sp_property>();
            // Reads the category's properties again by the same sortId; this copy is scanned below
            // for children of a matched value.
            IList<Sys_sysProperty> lstPropertys = ToolServer.ProductData.GetPropertyBySortId(sortId);//该分类下的所有属性
            Dictionary<string, Sys_sysProperty> dicThisSortNameParantPro = new Dictionary<string, Sys_sysProperty>();//用于过滤该分类下的规格，故只取父属性不为0的父属性
            List<string> lstSellId = new List<string>();//用于记录当前分类下的属性列表中的所有销售属性
            if(sysSysPropertyList != null)
            {
                foreach (Sys_sysProperty ssProperty in sysSysPropertyList)
                {
                    // Top-level properties with Valuetype 2 are keyed by their Taobao pid in Keys;
                    // for these the item's value text is stored directly, without a value lookup.
                    if (ssProperty.Valuetype == 2 && ssProperty.Parentid == 0)
                    {
                        dicThisSortNameParantPro[ssProperty.Keys] = ssProperty;
                    }
                    
                    if (ssProperty.Issellpro)
                    {
                        lstSellId.Add(DataConvert.ToString(ssProperty.Id));
                    }
                }
            }

            //获取一个表,该表为该分类下的所有属性和属性值
            Dictionary<string, DataRow> dicNameAndDataRow = new Dictionary<string, DataRow>();//用于去除重复的名称;
            // Rows are keyed by their Value column ("pid:vid"); a later row with the same Value
            // replaces an earlier one.
            foreach (DataRow dr in dtPropertyValue.Rows)
            {
                dicNameAndDataRow[DataConvert.ToString(dr["Value"])] = dr;
            }

            // ------------------------------------------------ 循环赋值 ------------------------------------------------
            DataRow dr1 = null;//从数据库中得到的属性信息形成的
            DataRow[] drs;
            string tempValue;
            string[] tempValues;
            int tryCount;
            int t;
            Random rd;
            #region 解析整个属性的循环
            dicProValueAndSellProInfos = new Dictionary<string, SellProInfo>();
            SellProInfo sellInfo = null;
            int pos = 0;
            // The out dictionary is assigned before this return because an out parameter must be
            // set on every path.
            if (item == null)
            {
                return lstReturnSpProperty;
            }

            //设置别名
            Dictionary<string, PropertyAliasViewEntity> dicValueAndPropertyAliasEntity = new Dictionary<string, PropertyAliasViewEntity>();
            PropertyAliasViewEntity pnAlias = new PropertyAliasViewEntity();
            string tempValueAndAlias = string.Empty;
            string tempAlias = string.Empty;
            // Picture entries come first, keyed by their "pid:vid"; the alias loop below reuses an
            // existing entry, so one value can carry both an image and an alias.
            if (item.PropImgs != null && item.PropImgs.Count > 0)
            {
                foreach (PropImg propImg in item.PropImgs)
                {
                    pnAlias = new PropertyAliasViewEntity();
                    tempValueAndAlias = propImg.Properties;
                    pnAlias.Value = tempValueAndAlias;
                    pnAlias.ImageUrl = propImg.Url;
                    dicValueAndPropertyAliasEntity[tempValueAndAlias] = pnAlias;

                }
            }
            //设置别名
            if (!string.IsNullOrEmpty(item.PropertyAlias))
            {
                string[] arryAlias = item.PropertyAlias.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string sItem in arryAlias)
                {
                    // The alias follows the last ":", so "pid:vid:alias" splits into the key
                    // "pid:vid" and the alias; pos > 0 skips entries with no ":" or one at the
                    // start. Aliases longer than 80 characters are cut to 80.
                    pos = sItem.LastIndexOf(":");
                    if (pos > 0)
                    {
                        tempValueAndAlias = sItem.Substring(0, pos);
                        tempAlias = sItem.Substring(pos + 1);
                        if (tempAlias.Length > 80)
                        {
                            tempAlias = tempAlias.Substring(0, 80);
                        }

                        if (dicValueAndPropertyAliasEntity.ContainsKey(tempValueAndAlias))
                        {
                            pnAlias = dicValueAndPropertyAliasEntity[tempValueAndAlias];
                        }
                        else
                        {
                            pnAlias = new PropertyAliasViewEntity();
                        }
                        pnAlias.Value = sItem.Substring(0, pos);
                        pnAlias.Alias = sItem.Substring(pos + 1);
                        if (pnAlias.Alias.Length > 80)
                        {
                            pnAlias.Alias = pnAlias.Alias.Substring(0, 80);
                        }
                        dicValueAndPropertyAliasEntity[pnAlias.Value] = pnAlias;
                    }
                }
            }

            // 注意该判断操作
            //该分类下的属性集   与   当前商品的 属性集的 交集
            //当前商品的属性可能与该分类下的属性冲突   如本属性中没有P 但是Item商品中存在该属性值 则不能插入

            string tempPropertyId = string.Empty;
            string proValue = string.Empty;
            string proParentValueAndProValue = string.Empty;
            string newValue = string.Empty;
            string oldPropertyName = string.Empty;
            Sp_property sp_property = null;

            //获取输入项(暂未使用不过应保留)
            Dictionary<string, string> inputList = GetInputPidAndStr(item);
            string tempFilePath = string.Empty;
            ImageOperator hdImageOperator = new ImageOperator();
            // Parses PropsName into one entry per property value; every later step of this method
            // works from these entries.
            List<PropsViewEntity> lstPropsDTO = GetLstPropsDTO(item.PropsName);
            Dictionary<string, string> dictPropsName = new Dictionary<string, string>();
            Dictionary<string, string> dictProValueToProValueName = new Dictionary<string, string>();
            foreach (PropsViewEntity pps in lstPropsDTO)
            {
                // dictPropsName is keyed by property name, with later entries overwriting earlier
                // ones; dictProValueToProValueName is keyed by "pid:vid".
                dictPropsName[pps.PropertyName] = pps.PropertyValueName;
                dictProValueToProValueName[pps.PropertyValue] = pps.PropertyValueName;
            }
            //如果没有设置别名,那么采用属性值所对应的文字作为别名
            foreach (KeyValuePair<string, PropertyAliasViewEntity> bankovo in dicValueAndPropertyAliasEntity)
            {
                // An entry that has a picture but no alias takes the item's value text as its
                // alias, so the child text rows below get a name.
                if (bankovo.Value != null && String.IsNullOrEmpty(bankovo.Value.Alias) && dictProValueToProValueName.ContainsKey(bankovo.Key))
                {
                    bankovo.Value.Alias = dictProValueToProValueName[bankovo.Key];
                }
            }

            // Names already taken by the random pick below, so two values of one item are not
            // given the same random local value.
            Dictionary<string, string> dicUsedName = new Dictionary<string, string>();//已被随机选用的属性值名称
            foreach (PropsViewEntity pps in lstPropsDTO)
            {
                dr1 = null;
                sp_property = new Sp_property();
                // The parser's pattern always puts a ":" in PropertyValue; pos is 0 only when the
                // pid part is empty, and such entries are skipped.
                pos = pps.PropertyValue.IndexOf(":");
                if (pos != 0)
                {
                    proValue = pps.PropertyValue.Remove(pos);//获取属性值集英文部分
                    if (dicThisSortNameParantPro.ContainsKey(proValue))//该属性为父类
                    {
                        tempPropertyId = DataConvert.ToString(dicThisSortNameParantPro[proValue].Id);
                        sp_property.Propertyid = DataConvert.ToInt(tempPropertyId);
                        sp_property.Value = pps.PropertyValueName;
                        sp_property.Issellpro = (lstSellId.Contains(tempPropertyId) ? 1 : 0);
                        lstReturnSpProperty.Add(sp_property);
                    }
                    else//该属性为非父类
                    {
                        proParentValueAndProValue = pps.PropertyValue;
                        // First try: an exact match of the item's "pid:vid" in the local value
                        // table.
                        if (dicNameAndDataRow.ContainsKey(proParentValueAndProValue))//得到用于插入数据的封装属性
                        {
                            dr1 = dicNameAndDataRow[proParentValueAndProValue];
                        }
                        else
                        {
                            //"用户自定义输入文本能包含单引号"
                            if ((pps.PropertyValueName.IndexOf("'")) > 0)
                            {
                                // Single quotes are doubled because DataTable.Select filters use
                                // quoted string literals; the doubled form stays in
                                // PropertyValueName and so reaches oldPropertyName below.
                                pps.PropertyValueName = pps.PropertyValueName.Replace("'", "''");
                            }
                            // Second try: the same value name and a Value containing the pid
                            // anywhere.
                            drs = dtPropertyValue.Select("name='" + pps.PropertyValueName + "' and value like '%" + proValue + "%'");
                            if (drs != null && drs.Length > 0)
                            {
                                dr1 = drs[0];
                            }

                            if (dr1 == null)
                            {
                                //按"/"拆分后逐个匹配
                                tempValue = "";
                                tempValue = pps.PropertyValueName;
                                tempValues = null;
                                // Third try on names such as "Black/Gray": each part is matched
                                // with like in turn. The first part with any hit ends the loop,
                                // and its row is used only if no random pick has taken that name
                                // yet.
                                if (!string.IsNullOrEmpty(tempValue) && tempValue.IndexOf('/') >= 0)
                                {
                                    tempValues = tempValue.Split(new char[] { '/' });
                                    foreach (string tempName in tempValues)
                                    {
                                        drs = dtPropertyValue.Select("name like '%" + tempName + "%' and value like '%" + proValue + "%'");
                                        if (drs != null && drs.Length > 0)
                                        {
                                            // When the first hit's name is already taken, dr1
                                            // stays null and the loop still breaks, so the random
                                            // pick below follows.
                                            if (!dicUsedName.ContainsKey(drs[0]["name"].ToString()))
                                            {
                                                dr1 = drs[0];
                                            }
                                            break;
                                        }
                                    }
                                }

                                //仍未匹配到则从该属性的属性值中随机选取一个未使用过的
                                if (dr1 == null)
                                {
                                    // Last try among the values of this pid: up to 10 random draws
                                    // for a name not yet taken; a chosen name is recorded so a
                                    // later value of the item does not receive the same one.
                                    drs = dtPropertyValue.Select("value like '" + proValue + ":%'");
                                    if (drs != null && drs.Length > 0)
                                    {
                                        tryCount = 0;
                                        rd = new Random();
                                        do
                                        {
                                            tryCount++;
                                            t = rd.Next(0, drs.Length - 1);
                                            if (!dicUsedName.ContainsKey(drs[t]["name"].ToString()))
                                            {
                                                dr1 = drs[t];
                                            }
                                        } while (dr1 == null && tryCount < 10);
                                        if (dr1 != null)
                                        {
                                            dicUsedName[dr1["name"].ToString()] = dr1["value"].ToString();
                                        }
                                    }
                                }
                            }
                        }

                        // With every match failed, the pid's ":-1" row is used when the table has
                        // one, and proParentValueAndProValue switches to that key for the alias
                        // lookup and the SellProInfo below.
                        if (dr1 == null)
                        {
                            proParentValueAndProValue = proValue + ":-1";
                            if (dicNameAndDataRow.ContainsKey(proParentValueAndProValue))//得到用于插入数据的封装属性
                            {
                                dr1 = dicNameAndDataRow[proParentValueAndProValue];
                            }
                        }

                        // The matched row becomes a property row with the local id, name and
                        // value, and is flagged as a sale property when its property is one.
                        if (dr1 != null)
                        {
                            tempPropertyId = DataConvert.ToString(dr1["Propertyid"]);
                            sp_property.Propertyid = DataConvert.ToInt(tempPropertyId);
                            sp_property.Name = DataConvert.ToString(dr1["Name"]);
                            sp_property.Value = DataConvert.ToString(dr1["Value"]);
                            sp_property.Issellpro = (lstSellId.Contains(tempPropertyId) ? 1 : 0);
                            // Keeps the item's own text for comparison with the local name in the
                            // jewellery branch below.
                            oldPropertyName = pps.PropertyValueName;
                            lstReturnSpProperty.Add(sp_property);

                            // With an alias or picture for this key, each property whose
                            // Parentprovalueid is the matched row's Id gets a child row: Valuetype
                            // 2 takes the alias text, and Valuetype 3 takes the path of the
                            // downloaded and stored picture, added only when that path is not
                            // empty.
                            if (dicValueAndPropertyAliasEntity.ContainsKey(proParentValueAndProValue))
                            {
                                //存在别名或属性图片,子属性使用别名或图片
                                pnAlias = dicValueAndPropertyAliasEntity[proParentValueAndProValue];
                                newValue = pnAlias.Alias;
                                foreach (Sys_sysProperty sysProperty in lstPropertys)
                                {
                                    if (sysProperty.Parentprovalueid == DataConvert.ToInt(dr1["Id"]))
                                    {
                                        sp_property = new Sp_property();
                                        int targetValueType = sysProperty.Valuetype;
                                        tempPropertyId = DataConvert.ToString(sysProperty.Id);
                                        sp_property.Propertyid = sysProperty.Id;
                                        sp_property.Issellpro = (lstSellId.Contains(tempPropertyId) ? 1 : 0);
                                        // Children of any other Valuetype, or Valuetype 3 without
                                        // an image URL, produce no row.
                                        if (targetValueType == 2)
                                        {
                                            sp_property.Name = pnAlias.Alias;
                                            sp_property.Value = pnAlias.Alias;
                                            sp_property.Issellpro = 1;
                                            lstReturnSpProperty.Add(sp_property);
                                        }
                                        else if (targetValueType == 3 && !string.IsNullOrEmpty(pnAlias.ImageUrl))
                                        {
                                            tempFilePath = hdImageOperator.DownLoadPicture(pnAlias.ImageUrl, null, 60000, 60000);//下载当前属性对应的图片
                                            tempFilePath = hdImageOperator.TransPicture(tempFilePath, CommonData.ToolCode, item.NumIid.ToString(), TransPictureType.Add);
                                            if (!string.IsNullOrEmpty(tempFilePath))
                                            {
                                                sp_property.Name = tempFilePath;
                                                sp_property.Value = tempFilePath;
                                                sp_property.Issellpro = 1;
                                                lstReturnSpProperty.Add(sp_property);
                                            }
                                        }
                                    }
                                }
                            }
                            #region 首饰独有销售属性的处理
                            else if (sp_property.Issellpro == 1 && !oldPropertyName.Trim().Equals(sp_property.Name.Trim()))
                            {
                                //销售属性的属性值应设置为oldPropertyName
                                newValue = oldPropertyName;
                                // No alias, but a sale property whose local name differs from the
                                // item's text: the text-type children of the matched value get the
                                // item's original wording, and newValue carries it into the
                                // SellProInfo.
                                foreach (Sys_sysProperty sysProperty in lstPropertys)
                                {
                                    if (sysProperty.Parentprovalueid == DataConvert.ToInt(dr1["Id"]))
                                    {
                                        sp_property = new Sp_property();
                                        int targetValueType = sysProperty.Valuetype;
                                        tempPropertyId = DataConvert.ToString(sysProperty.Id);
                                        sp_property.Propertyid = sysProperty.Id;
                                        sp_property.Issellpro = (lstSellId.Contains(tempPropertyId) ? 1 : 0);
                                        if (targetValueType == 2)
                                        {
                                            sp_property.Name = oldPropertyName;
                                            sp_property.Value = oldPropertyName;
                                            sp_property.Issellpro = 1;
                                            lstReturnSpProperty.Add(sp_property);
                                        }
                                    }
                                }
                            }
                            #endregion
                            else
                            {
                                // In the plain case the display name is the local row's trimmed
                                // name.
                                newValue = DataConvert.ToString(dr1["Name"]).Trim();
                            }

                            // Maps the key used for this value to the local "propertyId:valueId"
                            // and the display name; GetSpSellPropertyList looks SKU pairs up by
                            // their "pid:vid" in this dictionary.
                            sellInfo = new SellProInfo();
                            sellInfo.Value = DataConvert.ToString(dr1["Propertyid"]) + ":" + DataConvert.ToString(dr1["Id"]);
                            sellInfo.Name = newValue;
                            dicProValueAndSellProInfos[proParentValueAndProValue] = sellInfo;
                            // Sub-properties are added only when the matched row has
                            // Haschildproperty set.
                            Haschildproperty(DataConvert.ToBoolean(dr1["Haschildproperty"]), sysSysPropertyList, proParentValueAndProValue, dictPropsName, lstSellId, ref lstReturnSpProperty);
                        }
                    }
                }
            }
            #endregion
            return lstReturnSpProperty;
        }

		/// <summary>
		/// 获取新值(去除尺码中的国家标识)
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private string GetNewStr(string str)
		{
		    // Null or empty input gives an empty string.
		    if (string.IsNullOrEmpty(str))
		    {
		        return string.Empty;
		    }
		    // Removes country codes in upper and lower case by plain substring replacement. AUS is
		    // replaced before US, so "AUS 8" becomes " 8" rather than "A 8".
		    return str.Replace("AUS", "").Replace("EUR", "").Replace("DE", "").Replace("DK", "").Replace("FR", "").Replace("IT", "").Replace("JP", "").Replace("RU", "").Replace("UK", "").Replace("US", "")
		        .Replace("aus", "").Replace("eur", "").Replace("de", "").Replace("dk", "").Replace("fr", "").Replace("it", "").Replace("jp", "").Replace("ru", "").Replace("uk", "").Replace("us", "");
		}

        /// <summary>
        /// 
        /// 添加(注意)现在暂时只支持只有末端属性才有子属性
        /// 一般情况下子属性的类型为文本
        /// 加入当前属性的子属性的属性值类型均为文本
        /// 
        /// </summary>
        /// <param name="haschildproperty">当前属性集下面的一个属性是否存在子属性</param>
        /// <param name="sysSysPropertyList">系统属性列表</param>
        /// <param name="newProValue">操作中常用的属性值</param>
        /// <param name="dicProName">属性名集合(匹配系统属性中的名)</param>
        /// <param name="lstSellProId">销售属性列表</param>
        /// <param name="lstEntSpProperty">当前商品的属性列表</param>
        private void Haschildproperty(bool haschildproperty, IList<Sys_sysProperty> sysSysPropertyList, string newProValue, Dictionary<string, string> dicProName, List<string> lstSellProId, ref IList<Sp_property> lstEntSpProperty)
        {
            // Adds text sub-properties whose Parentpropertyvalue equals the given "pid:vid" key
            // and whose name appears among the item's property names; each row takes the item's
            // value text for that name.
            if (!haschildproperty)
            {
                //没有子属性
                return;
            }

            Sp_property ent;
            string tempSysProId;
            //子属性非空,为商品每个属性添加该属性子属性的集合
            foreach (Sys_sysProperty sysSysProperty in sysSysPropertyList)
            {
                // All three conditions must hold; a sub-property whose name the item does not
                // carry gets no row.
                if (sysSysProperty.Parentpropertyvalue.Equals(newProValue) && sysSysProperty.Valuetype == 2 && dicProName.ContainsKey(sysSysProperty.Name))
                {
                    //设置属性
                    ent = new Sp_property();
                    tempSysProId = DataConvert.ToString(sysSysProperty.Id);
                    ent.Propertyid = sysSysProperty.Id;
                    ent.Value = dicProName[sysSysProperty.Name]; //为了区别于常规属性这里特意将属性值设置为属性名的属性值

                    ent.Issellpro = (lstSellProId.Contains(tempSysProId) ? 1 : 0);

                    lstEntSpProperty.Add(ent);
                }
            }
        }

        /// <summary>
        /// 将淘宝格式化的属性字符串形式props_detail进行格式化成自己的类
        /// 注意 对于该属性,可能会有于该分类下系统属性不一致的情况,这也需要做处理,同步数据库
        /// </summary>
        /// <param name="propsName"></param>
        /// <returns></returns>
        private List<PropsViewEntity> GetLstPropsDTO(string propsName)
        {
            List<PropsViewEntity> returnEntList = new List<PropsViewEntity>();
            if (string.IsNullOrEmpty(propsName))
            {
                return returnEntList;
            }

            PropsViewEntity ent = null;
            // Each PropsName entry has the form "pid:vid:propertyName:valueName" and ends with
            // ";", one being appended for the last. Example: "20:30:Color:Red" gives PropertyValue
            // "20:30", ProKey "20", PropertyName "Color" and PropertyValueName "Red".
            string macres = @"(?<PropertyValueAndName>(?<PropertyValue>(?<ProKey>\d*):\d*):(?<PropertyName>.*?):(?<PropertyValueName>.*?));";
            MatchCollection mc = Regex.Matches(propsName+";", macres, RegexOptions.IgnoreCase);
            foreach (Match m in mc)
            {
                ent = new PropsViewEntity();
                ent.PropertyValueAndName = m.Groups["PropertyValueAndName"].Value;
                ent.PropertyValue = m.Groups["PropertyValue"].Value;
                ent.ProKey = m.Groups["ProKey"].Value;
                ent.PropertyName = m.Groups["PropertyName"].Value;
                // "#scln#" in a value name is turned back into ";", which otherwise separates the
                // entries.
                ent.PropertyValueName = m.Groups["PropertyValueName"].Value.Replace("#scln#",";");

                returnEntList.Add(ent);
            }

            return returnEntList;
        }

        /// <summary>
        /// 获取输入项
        /// </summary>
        /// <param name="item"></param>
        private Dictionary<string, string> GetInputPidAndStr(Item item)
        {
            // Pairs input pids with input strings by position after dropping empty parts.
            Dictionary<string, string> dicReturn = new Dictionary<string, string>();
            if (item != null && item.InputPids!=null && item.InputStr!=null)
            {
                string[] tempPids = item.InputPids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string[] tempStr = item.InputStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // When the counts differ nothing is paired and the dictionary stays empty; a
                // repeated pid makes Dictionary.Add throw.
                if (tempPids.Length > 0 && tempPids.Length == tempStr.Length)
                {
                    for (int i = 0; i < tempPids.Length; i++)
                    {
                        dicReturn.Add(tempPids[i], tempStr[i]);
                    }
                }
            }
            return dicReturn;
        }

        private Sp_foodSecurity GetSpFoodSecurity(Item item)
        {
            // An item without food-safety data yields null, and the view entity then has no
            // food-safety row.
            if (item == null || item.FoodSecurity==null)
            {
                return null;
            }

            FoodSecurity foodSecurity = item.FoodSecurity;
            Sp_foodSecurity sp_foodSecurity = new Sp_foodSecurity();
            sp_foodSecurity.Contact = foodSecurity.Contact;
            sp_foodSecurity.Designcode = foodSecurity.DesignCode;
            sp_foodSecurity.Factory = foodSecurity.Factory;
            sp_foodSecurity.Factorysite = foodSecurity.FactorySite;
            sp_foodSecurity.Foodadditive = foodSecurity.FoodAdditive;
            sp_foodSecurity.Mix = foodSecurity.Mix;
            sp_foodSecurity.Period = foodSecurity.Period;
            sp_foodSecurity.Planstorage = foodSecurity.PlanStorage;
            sp_foodSecurity.Prdlicenseno = foodSecurity.PrdLicenseNo;

            if (!string.IsNullOrEmpty(foodSecurity.ProductDateEnd))
            {
                // Each date is reduced to its day by formatting as yyyy-MM-dd and parsing back; a
                // missing date leaves the field at its default.
                DateTime productDateEnd = DataConvert.ToDateTime(foodSecurity.ProductDateEnd);
                sp_foodSecurity.Productdateend = DateTime.Parse(productDateEnd.ToString("yyyy-MM-dd"));
            }

            if (!string.IsNullOrEmpty(foodSecurity.ProductDateStart))
            {
                DateTime productDateStart = DataConvert.ToDateTime(foodSecurity.ProductDateStart);
                sp_foodSecurity.Productdatestart = DateTime.Parse(productDateStart.ToString("yyyy-MM-dd"));
            }

            if (!string.IsNullOrEmpty(foodSecurity.StockDateEnd))
            {
                DateTime stockDateEnd = DataConvert.ToDateTime(foodSecurity.StockDateEnd);
                sp_foodSecurity.Stockdateend = DateTime.Parse(stockDateEnd.ToString("yyyy-MM-dd"));
            }

            if (!string.IsNullOrEmpty(foodSecurity.StockDateStart))
            {
                DateTime stockDateStart = DataConvert.ToDateTime(foodSecurity.StockDateStart);
                sp_foodSecurity.Stockdatestart = DateTime.Parse(stockDateStart.ToString("yyyy-MM-dd"));
            }

            // Equal production and stock start days push stock start one day later, and a stock
            // end before stock start is raised to it: with both starts on day D and stock end on
            // D, stock start and stock end both become D+1.
            if (sp_foodSecurity.Productdatestart == sp_foodSecurity.Stockdatestart)
            {
                sp_foodSecurity.Stockdatestart = sp_foodSecurity.Productdatestart.AddDays(1);
            }
            if (sp_foodSecurity.Stockdateend < sp_foodSecurity.Stockdatestart)
            {
                sp_foodSecurity.Stockdateend = sp_foodSecurity.Stockdatestart;
            }

            sp_foodSecurity.Supplier = foodSecurity.Supplier;
            return sp_foodSecurity;
        }

        /// <summary>
        /// 将淘宝item类约减成一系列封装类的具体方法
        /// </summary>
        /// <param name="shop">淘宝店铺</param>
        /// <param name="item">淘宝item类</param>
        /// <param name="sysShopSortList">店铺分类</param>
        /// <param name="dicPictureAndImg">图片键 图片的值 该值为最大原图路径</param>
        /// <returns>商品信息</returns>
        private Sp_item GetPrdBaseInfo(Sys_shop shop, Item item, out IList<Sys_shopSort> sysShopSortList, out Dictionary<string, ItemImg> dicPictureAndImg)
        {
            // Both out values are created first, so callers always receive non-null collections,
            // empty when the item has no pictures or seller categories.
            sysShopSortList = new List<Sys_shopSort>();
            dicPictureAndImg = new Dictionary<string, ItemImg>();//原图为10、76字符

            //--------------------------- 商品图片处理 -------------------------------
            List<ItemImg> lstItemImg = null;
            if (item.ItemImgs != null)
            {
                lstItemImg = new List<ItemImg>();
                foreach (ItemImg itemImg in item.ItemImgs)
                {
                    lstItemImg.Add(itemImg);
                }
            }

            // The main pictures are downloaded here, keyed by their temporary file names, before
            // any other field is mapped.
            dicPictureAndImg = GetDicTempPictureNameAndItemImg(lstItemImg);

            Sp_item spItem = new Sp_item();
            spItem.Name = item.Title;
            if (!string.IsNullOrEmpty(spItem.Name))
            {
                // The title is HTML-decoded, then ">" and "<" become full-width signs and "&"
                // becomes "-": "A&amp;B" ends as "A-B".
                spItem.Name = HttpUtility.HtmlDecode(spItem.Name).Replace(">", "＞").Replace("<", "＜").Replace("&", "-");
            }
            spItem.Sysid = shop.Sysid;
            spItem.Shopid = shop.Id;
            // Taobao stuff status maps to a local new or used code; an unknown status gives an
            // empty string.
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
            GetState(item.ApproveStatus, item.Num, item.Violation, item.IsTiming, item.ListTime, ref spItem);
            spItem.Isrmd = DataConvert.ToString(item.HasShowcase);
            spItem.Isreturn = DataConvert.ToString(item.SellPromise);
            spItem.Discount = DataConvert.ToString(item.HasDiscount);
            spItem.Isticket = (item.HasInvoice?"1":"0");
            spItem.Ticketname = (item.HasInvoice ? "有" : "无");
            spItem.Isrepair = (item.HasWarranty ? "1" : "0");
            spItem.Repairname = (item.HasWarranty ? "有" : "无");
            spItem.Sszgusername = shop.Sszgusername;
            // Without a seller outer id the numeric item id serves as the product code.
            if (string.IsNullOrEmpty(item.OuterId))
            {
                spItem.Code = DataConvert.ToString(item.NumIid);
            }
            else
            {
                spItem.Code = item.OuterId;
            }
            spItem.Onlinekey = DataConvert.ToString(item.NumIid);
            spItem.Listtime = DataConvert.ToDateTime(item.ListTime);
            spItem.Delisttime = DataConvert.ToDateTime(item.DelistTime);

            // The edit URL is built from the numeric item id.
            spItem.Detailurl = @"http://upload.taobao.com/auction/publish/edit.htm?item_num_id=" + item.NumIid + "&auto=false";
            spItem.Showurl = item.DetailUrl;
            spItem.Del = 0;//0 本地 1 淘宝

            GetShopSortIdAndName(item.SellerCids, ref spItem,ref sysShopSortList ,shop.Id);

            spItem.Synchdetail = 1;//未同步
            spItem.Synchstate = 1;//未同步
            spItem.Aftersaleid = DataConvert.ToInt(item.AfterSaleId);
            // Sizes are stored with a "bulk:" prefix: "10x20x30" becomes "bulk:10x20x30", and a
            // value already starting with "bulk:" is kept as it is.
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
            spItem.Photo = item.PicUrl;
            spItem.SellPoint = item.SellPoint;
            return spItem;
        }

        /// <summary>
        /// 获取图片原图
        /// </summary>
        /// <param name="lstItemImg"></param>
        /// <returns></returns>
        private Dictionary<string, ItemImg> GetDicTempPictureNameAndItemImg(List<ItemImg> lstItemImg)
        {
            // Empty or null input gives an empty dictionary, never null.
            Dictionary<string, ItemImg> retrunWhere = new Dictionary<string, ItemImg>();
            if (lstItemImg == null || lstItemImg.Count <= 0)
            {
                return retrunWhere;
            }

            string fileName = string.Empty;
            string originalFileName = string.Empty;
            ImageOperator hdImageOperator = new ImageOperator();
            ItemImg itemImg = null;

            for (int i = 0; i < lstItemImg.Count; i++)
            {
                itemImg = lstItemImg[i];
                if (!string.IsNullOrEmpty(itemImg.Url))
                {
                    fileName = hdImageOperator.DownLoadPicture(itemImg.Url, null, 60000, 60000);
                    // DownLoadPicture returns the temporary file name used as key; an empty name
                    // or one already present is skipped, so the first image wins.
                    if (!string.IsNullOrEmpty(fileName) && !retrunWhere.ContainsKey(fileName))
                    {
                        retrunWhere.Add(fileName, itemImg);
                    }
                }
            }
            return retrunWhere;
        }

		/// <summary>
		/// 设置商品分类
		/// </summary>
		/// <param name="sellerCids"></param>
		/// <param name="spItem"></param>
		/// <param name="list"></param>
		/// <param name="shopId"></param>
		private void GetShopSortIdAndName(string sellerCids, ref Sp_item spItem,ref IList<Sys_shopSort> list,int shopId)
		{
			// Empty seller categories clear both fields and add nothing to the list.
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
			string[] sellerCidArr = sellerCids.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			IList<Sys_shopSort> lstTempShopSorts = ToolServer.ShopData.GetShopSortsByShopId(shopId);
			// Only non-deleted local categories whose Keyinshop equals one of the comma-separated
			// ids are added, in the order of the local list; a category matching a repeated id is
			// added once per repeat.
			foreach (Sys_shopSort sysShopSort in lstTempShopSorts)
			{
				if(sysShopSort.Isdelete == 0)
				{
					foreach (string sellerCid in sellerCidArr)
					{
						if (sysShopSort.Keyinshop.Equals(sellerCid))
						{
							list.Add(sysShopSort);
						}
					}
				}
			}

			
			if (list != null && list.Count > 0)
			{
				string shopSortIds = string.Empty;
				string shopSortNames = string.Empty;
				foreach (Sys_shopSort item in list)
				{
					shopSortIds += DataConvert.ToString(item.Id) + ",";
					shopSortNames += DataConvert.ToString(item.Sortname) + ",";
				}
				// Ids get a leading and a trailing comma and names only separators: categories 3
				// and 7 named A and B give ",3,7," and "A,B".
				spItem.Shopsortids = "," + shopSortIds;
				spItem.Shopsortnames = shopSortNames.Substring(0, shopSortNames.Length - 1);
			}
		}

        /// <summary>
        /// 获取相关状态
        /// </summary>
        /// <param name="approveStatus"></param>
        /// <param name="num"></param>
        /// <param name="violation"></param>
        /// <param name="isTiming"></param>
        /// <param name="listTime"></param>
        /// <param name="spItem"></param>
        private void GetState(string approveStatus, long num, bool violation, bool isTiming, string listTime, ref Sp_item spItem)
        {
            DateTime lstTempDate;
            // onsale sets State 1 and Onsell "0". instock sets State 9 at zero stock, otherwise -1
            // for a violation and 0 else; any other status leaves both unset.
            switch (approveStatus)
            {
                case "onsale":
                    {
                        spItem.State = 1;
                        spItem.Onsell = "0";
                        break;
                    }
                case "instock":
                    {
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
                        // A timed listing stores the list date, hour and minute: a listing at
                        // 14:30 gives Onsell "1", Onsellhour "14" and Onsellmin "30"; untimed
                        // items get Onsell "2".
                        if (isTiming)
                        {
                            spItem.Onsell = "1";
                            lstTempDate = DataConvert.ToDateTime(listTime);
                            spItem.Onselldate = lstTempDate.Date;
                            spItem.Onsellhour = DataConvert.ToString(lstTempDate.Hour);
                            spItem.Onsellmin = DataConvert.ToString(lstTempDate.Minute);
                        }
                        else
                        {
                            spItem.Onsell = "2";
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 获取运费方式
        /// </summary>
        /// <param name="freightPayer"></param>
        /// <param name="postageId"></param>
        /// <param name="shopId"></param>
        /// <param name="spItem"></param>
        private void GetShipWay(string freightPayer, long postageId, int shopId, ref Sp_item spItem)
        {
            // seller sets Shipway "2"; buyer sets "1", with a postage id of 0 meaning the buyer
            // pays and any other id meaning a ship template. Other payer values leave the shipping
            // fields unset.
            switch (freightPayer)
            {
                case "seller":
                    {
                        spItem.Shipway = "2";
                        spItem.Shipwayname = "卖家承担";
                        spItem.Useshiptpl = "false";
                        break;
                    }
                case "buyer":
                    {
                        spItem.Shipway = "1";
                        if (postageId == 0)
                        {
                            spItem.Shipwayname = "买家承担";
                            spItem.Useshiptpl = "false";
                        }
                        else
                        {
                            spItem.Shipwayname = "运费模板";
                            spItem.Useshiptpl = "true";
                            if (postageId > 0)
                            {
                                // The shop's ship templates are matched by their Keys text against
                                // the postage id; the first match sets Shiptplid, and no match
                                // leaves it unset.
                                IList<Sys_shopShip> sysShopShip = ToolServer.ShopData.GetShopShipsByShopId(shopId);
                                foreach (Sys_shopShip ssp in sysShopShip)
                                {
                                    if (ssp.Keys.Equals(DataConvert.ToString(postageId)))
                                    {
                                        spItem.Shiptplid = ssp.Id;
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    }
            }
        }

		/// <summary>
		/// 获取类型
		/// </summary>
		/// <param name="itemType"></param>
		/// <param name="spItem"></param>
		private void GetTypeAndName(string itemType, ref Sp_item spItem)
		{
			// fixed maps to "b" and auction to "a"; any other type leaves both fields unset.
			switch (itemType)
			{
				case "fixed":
				{
					spItem.Selltype = "b";
					spItem.Selltypename = "一口价";
					break;
				}
				case "auction":
				{
					spItem.Selltype = "a";
					spItem.Selltypename = "拍卖";
					break;
				}
				default:
				{
					break;
				}
			}
		}

        /// <summary>
        /// 获取所在城市
        /// </summary>
        /// <param name="location"></param>
        /// <param name="sysId"></param>
        /// <param name="spItem"></param>
        private void GetProAndCity(Location location, int sysId, ref Sp_item spItem)
        {
            // Province and city names are stored as Taobao gives them; their codes come from the
            // system's address table and are empty when no entry is found.
            if (location != null)
            {
                if (location.State != null)
                {
                    Sys_sysAddress addr = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, location.State);
                    spItem.Province = (addr == null ? string.Empty : addr.Addrcode);
                    spItem.Provincename = location.State;
                }
                if (location.City != null)
                {
                    Sys_sysAddress addr = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, location.City);
                    spItem.City = (addr == null ? string.Empty : addr.Addrcode);
                    spItem.Cityname = location.City;
                }
            }
        }

        /// <summary>
        /// 返回对应的新/旧类型id
        /// </summary>
        /// <param name="stuffStatus"></param>
        /// <returns></returns>
        private string GetItzemStuffStatus(string stuffStatus)
        {
            // Unknown or null status gives an empty string.
            switch (stuffStatus)
            {
                //全新类型
                case "new": return "5";
                //闲置
                case "unused": return "8";
                case "second": return "6";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// 更改spWaitDownloadItem
        /// </summary>
        /// <param name="onlinkey"></param>
        /// <param name="shop"></param>
        /// <param name="downloadstate"></param>
        /// <param name="downloadfailmsg"></param>
        private void UpdateSpWaitDownloadItem(string onlinkey, Sys_shop shop, int downloadstate, string downloadfailmsg)
        {
            // Writes nothing once a stop was requested, so an item handled during a stop keeps its
            // earlier state.
            if (!_inExc)
            {
                return;
            }

            Sp_waitDownloadItem waitDownloadItem = new Sp_waitDownloadItem();
            waitDownloadItem.Onlinekey = onlinkey;
            waitDownloadItem.Downloadstate = downloadstate;
            waitDownloadItem.Downloadfailmsg = downloadfailmsg;
            waitDownloadItem.Modifytime = DateTime.Now;
            waitDownloadItem.Sszgusername = shop.Sszgusername;
            waitDownloadItem.Sysid = shop.Sysid;
            waitDownloadItem.Shopid = shop.Id;

            _downLoadItemDetailDao.UpdateSpWaitDownloadItem(waitDownloadItem);
        }

        /// <summary>
        /// 设置任务与进度提示信息
        /// </summary>
        /// <param name="pBarViewEntity"></param>
        /// <returns></returns>
        private void SetTaskAndProgressInfo(ref ProgressBarViewEntity pBarViewEntity)
        {
            pBarViewEntity.TaskInfo = "正在下载选中商品的详情,请稍候";
            // When CurValue exceeds MaxValue the progress text is left blank.
            if (pBarViewEntity.MaxValue < pBarViewEntity.CurValue)
            {
                pBarViewEntity.ProgressInfo = "";
                return;
            }

            // Totals come from the bar values, while the success and fail counts come from
            // DownloadEndViewEntity: Max 10, Cur 7, 5 successes and 2 failures read as 10 total, 5
            // done, 2 failed and 3 remaining.
            pBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(pBarViewEntity.MaxValue) + "条商品需下载,";
            pBarViewEntity.ProgressInfo += "已成功下载" + DataConvert.ToString(DownloadEndViewEntity.SuccessCount) + "条,";
            pBarViewEntity.ProgressInfo += "失败" + DataConvert.ToString(DownloadEndViewEntity.FailCount) + "条,";
            pBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(pBarViewEntity.MaxValue - pBarViewEntity.CurValue) + "条待下载";
        }

        private AvailSKU isContains(Dictionary<string, AvailSKU> entity, string properties)
        {
            // The SKU's ";"-separated property pairs are rejoined in each ordering that
            // GetPermutation returns, and the first joined string found as a promotion key gives
            // the match; none found gives null.
            string[] tempproperties = properties.Split(new char[] { ';' });
            List<string[]> listProperties = PermutationAndCombination<string>.GetPermutation(tempproperties);
            foreach (string[] tempps in listProperties)
            {
                string s = string.Join(";", tempps);
                if (entity.ContainsKey(s))
                {
                    return entity[s];
                }
            }
            return null;
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void StopDownload()
        {
            // Only clears the flag without waiting; threads notice it at their next check, and the
            // coordinator then raises DownloadEnd.
            _inExc = false;
        }

        /// <summary>
        /// 将淘宝属性转化为本地属性,并返回销售属性的价格Map(键为propvalue Value 为 系统封装的销售属性对象)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="sysSysPropertyList"></param>
        /// <param name="dtPropertyValue"></param>
        /// <param name="sortId"></param>
        /// <param name="dicProValueAndSellProInfos"></param>
        /// <returns></returns>
        private IList<Sp_property> SetNewspPropertyList(Item item, IList<Sys_sysProperty> sysSysPropertyList, DataTable dtPropertyValue, int sortId, 
                    out Dictionary<string, SellProInfo> dicProValueAndSellProInfos)
        {
            // New-format mapping. A sale-property value missing locally gets a synthetic, unsaved
            // row with a negative vid, so the item keeps its own text; size values are kept within
            // one size group; and a pid with no local top-level property is skipped.
            string tempProNewName = string.Empty;
            IList<Sp_property> lstReturnSpProperty = new List<Sp_property>();
            IList<Sys_sysProperty> lstPropertys = ToolServer.ProductData.GetPropertyBySortId(sortId);//该分类下的所有属性
            Dictionary<string, Sys_sysProperty> dicThisSortNameParantPro = new Dictionary<string, Sys_sysProperty>();//用于过滤该分类下的规格，故只取父属性不为0的父属性
            Dictionary<string, string> dicSysPropertyNameParantValueId = new Dictionary<string, string>();
            List<string> lstSellId = new List<string>();//用于记录当前分类下的属性列表中的所有销售属性
            IList<Sys_sysPropertyValue> lstParentPropertyValue = new List<Sys_sysPropertyValue>();
            int parentProperty = 0;
            string sizeGroup = string.Empty;
            Dictionary<string, string> dicDefaultValueName = new Dictionary<string, string>();
            // The category is read again here for its IsNewSellPro flag and SizeGroupType.
            Sys_sysSort curSort = ToolServer.ProductData.GetSortById(sortId);
            if (sysSysPropertyList != null)
            {
                foreach (Sys_sysProperty ssProperty in sysSysPropertyList)
                {
                    if (ssProperty.Valuetype == 2 && ssProperty.Parentid == 0)
                    {
                        dicThisSortNameParantPro[ssProperty.Keys] = ssProperty;
                    }
                    if (ssProperty.Parentid == 0)
                    {
                        // Maps the pid of every top-level property to its local id; the not-found
                        // path below needs this to place a value under its local property.
                        dicSysPropertyNameParantValueId[ssProperty.Keys] = DataConvert.ToString(ssProperty.Id);
                    }
                    // A top-level sale property whose name contains "尺" becomes the size property,
                    // the last one seen winning when several match.
                    if (ssProperty.Issellpro && ssProperty.Parentid == 0 && ssProperty.Name.Contains("尺"))
                    {
                        parentProperty = ssProperty.Id;
                        lstParentPropertyValue = ToolServer.ProductData.GetPropertyValuesByPropertyId(parentProperty);
                        // For new-format categories with a SizeGroupType, the size table fills
                        // dicDefaultValueName, mapping each SizeValue to its GroupOnlineId, the
                        // first row winning on repeats.
                        if (lstParentPropertyValue != null && lstParentPropertyValue.Count > 0 && curSort != null && curSort.IsNewSellPro && !string.IsNullOrEmpty(curSort.SizeGroupType))
                        {
                            DataTable dt = ToolServer.ProductData.GetSizeDetailTableByTypeCode(curSort.SizeGroupType, 1);
                            if (dt != null)
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    string groupol = dr["GroupOnlineId"].ToString();
                                    string valuename = dr["SizeValue"].ToString();
                                    if (!dicDefaultValueName.ContainsKey(valuename))
                                    {
                                        dicDefaultValueName[valuename] = groupol;
                                    }
                                }
                            }
                        }
                    }
                    if (ssProperty.Issellpro)
                    {
                        lstSellId.Add(DataConvert.ToString(ssProperty.Id));
                    }
                }
            }

            //获取一个表,该表为该分类下的所有属性和属性值
            Dictionary<string, DataRow> dicNameAndDataRow = new Dictionary<string, DataRow>();//用于去除重复的名称;
            foreach (DataRow dr in dtPropertyValue.Rows)
            {
                dicNameAndDataRow[DataConvert.ToString(dr["Value"])] = dr;
            }

            // ------------------------------------------------ 循环赋值 ------------------------------------------------
            DataRow dr1 = null;//从数据库中得到的属性信息形成的
            DataRow[] drs;
            #region 解析整个属性的循环
            dicProValueAndSellProInfos = new Dictionary<string, SellProInfo>();
            SellProInfo sellInfo = null;
            int pos = 0;
            if (item == null)
            {
                return lstReturnSpProperty;
            }

            //设置别名
            Dictionary<string, PropertyAliasViewEntity> dicValueAndPropertyAliasEntity = new Dictionary<string, PropertyAliasViewEntity>();
            PropertyAliasViewEntity pnAlias = new PropertyAliasViewEntity();
            string tempValueAndAlias = string.Empty;
            string tempAlias = string.Empty;
            if (item.PropImgs != null && item.PropImgs.Count > 0)
            {
                foreach (PropImg propImg in item.PropImgs)
                {
                    pnAlias = new PropertyAliasViewEntity();
                    tempValueAndAlias = propImg.Properties;
                    pnAlias.Value = tempValueAndAlias;
                    pnAlias.ImageUrl = propImg.Url;
                    dicValueAndPropertyAliasEntity[tempValueAndAlias] = pnAlias;

                }
            }
            //设置别名
            if (!string.IsNullOrEmpty(item.PropertyAlias))
            {
                // Same alias parsing as in SetspPropertyList, but the alias is URL-decoded and cut
                // to 30 characters instead of 80.
                string[] arryAlias = item.PropertyAlias.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string sItem in arryAlias)
                {
                    pos = sItem.LastIndexOf(":");
                    if (pos > 0)
                    {
                        tempValueAndAlias = sItem.Substring(0, pos);
                        tempAlias = sItem.Substring(pos + 1);
                        if (tempAlias.Length > 30)
                        {
                            tempAlias = tempAlias.Substring(0, 30);
                        }

                        if (dicValueAndPropertyAliasEntity.ContainsKey(tempValueAndAlias))
                        {
                            pnAlias = dicValueAndPropertyAliasEntity[tempValueAndAlias];
                        }
                        else
                        {
                            pnAlias = new PropertyAliasViewEntity();
                        }
                        pnAlias.Value = sItem.Substring(0, pos);
                        // The decoded alias is what lands in the entry; tempAlias above is only
                        // cut, not decoded.
                        pnAlias.Alias = HttpUtility.UrlDecode(sItem.Substring(pos + 1));
                        if (pnAlias.Alias.Length > 30)
                        {
                            pnAlias.Alias = pnAlias.Alias.Substring(0, 30);
                        }

                        dicValueAndPropertyAliasEntity[pnAlias.Value] = pnAlias;
                    }
                }
            }


            // 注意该判断操作
            //该分类下的属性集   与   当前商品的 属性集的 交集
            //当前商品的属性可能与该分类下的属性冲突   如本属性中没有P 但是Item商品中存在该属性值 则不能插入

            string tempPropertyId = string.Empty;
            string proValue = string.Empty;
            string proParentValueAndProValue = string.Empty;
            string newValue = string.Empty;
            string newPropertyName;
            string newPropertyId;
            string oldPropertyName;
            Sp_property sp_property = null;

            //获取输入项(暂未使用不过应保留)
            Dictionary<string, string> inputList = GetInputPidAndStr(item);
            ImageOperator hdImageOperator = new ImageOperator();
            List<PropsViewEntity> lstPropsDTO = GetLstPropsDTO(item.PropsName);
            Dictionary<string, string> dictPropsName = new Dictionary<string, string>();
            Dictionary<string, string> dictProValueToProValueName = new Dictionary<string, string>();
            foreach (PropsViewEntity pps in lstPropsDTO)
            {
                dictPropsName[pps.PropertyName] = pps.PropertyValueName;
                dictProValueToProValueName[pps.PropertyValue] = pps.PropertyValueName;
            }
            //如果没有设置别名,那么采用属性值所对应的文字作为别名
            foreach (KeyValuePair<string, PropertyAliasViewEntity> bankovo in dicValueAndPropertyAliasEntity)
            {
                if (bankovo.Value != null && String.IsNullOrEmpty(bankovo.Value.Alias) && dictProValueToProValueName.ContainsKey(bankovo.Key))
                {
                    bankovo.Value.Alias = dictProValueToProValueName[bankovo.Key];
                }
            }

            // Counter per pid for synthetic vids: the first missing value of a pid gets -1001, the
            // next -1002 and so on, so the synthetic "pid:-100x" keys stay distinct within one
            // item.
            Dictionary<string, int> modifyValive = new Dictionary<string, int>();//如果当前商品中的属性在属性值中不存在 那么应该 该Value赋值与最大的Value的下一个Value值
            foreach (PropsViewEntity pps in lstPropsDTO)
            {
                bool isforchangepropertyname = false;//是否强制修改属性名称
                dr1 = null;
                sp_property = new Sp_property();
                pos = pps.PropertyValue.IndexOf(":");
                if (pos != 0)
                {
                    proValue = pps.PropertyValue.Remove(pos);//获取属性值集英文部分
                    if (dicThisSortNameParantPro.ContainsKey(proValue))//该属性为父类
                    {
                        tempPropertyId = DataConvert.ToString(dicThisSortNameParantPro[proValue].Id);
                        sp_property.Propertyid = DataConvert.ToInt(tempPropertyId);
                        sp_property.Value = pps.PropertyValueName;
                        sp_property.Issellpro = (lstSellId.Contains(tempPropertyId) ? 1 : 0);
                        lstReturnSpProperty.Add(sp_property);
                    }
                    else//该属性为非父类
                    {
                        proParentValueAndProValue = pps.PropertyValue;
                        newPropertyName = string.Empty;
                        tempProNewName = string.Empty;
                        newPropertyId = string.Empty;
                        oldPropertyName = string.Empty;

                        // Exact match by "pid:vid". When the item also has an alias that differs
                        // from the local name, the steps below decide between renaming the value,
                        // switching to a local value named like the alias, or building a synthetic
                        // one.
                        if (dicNameAndDataRow.ContainsKey(proParentValueAndProValue))//得到用于插入数据的封装属性
                        {
                            dr1 = dicNameAndDataRow[proParentValueAndProValue];

                            if (dicValueAndPropertyAliasEntity.ContainsKey(pps.PropertyValue))
                            {
                                pnAlias = dicValueAndPropertyAliasEntity[pps.PropertyValue];
                                if (pnAlias != null && !string.IsNullOrEmpty(pnAlias.Alias) && pnAlias.Alias != (DataConvert.ToString(dr1["Name"])) && curSort != null && curSort.IsNewSellPro)
                                {
                                    // For the size property of a category without size groups the
                                    // local row is kept and the alias is set aside as its new
                                    // name, applied to the children further down.
                                    if (parentProperty == DataConvert.ToInt(dr1["Propertyid"]) && string.IsNullOrEmpty(curSort.SizeGroupType))
                                    {
                                        //属性别名是真实尺码名称
                                        tempProNewName = pnAlias.Alias;
                                        isforchangepropertyname = true;
                                    }
                                    else
                                    {
                                        // Before the alias goes into the Select filter, "%" and
                                        // "_" are wrapped in brackets and "'" becomes a full-width
                                        // comma.
                                        drs = dtPropertyValue.Select("name='" + pnAlias.Alias.Replace("%", "[%]").Replace("_", "[_]").Replace("'", "，") + "' and value like '%" + proValue + "%'");
                                        if (drs != null && drs.Length > 0)
                                        {
                                            dr1 = drs[0];
                                        }
                                        else
                                        {
                                            //给属性赋值
                                            if (modifyValive.ContainsKey(proValue))
                                            {
                                                modifyValive[proValue] += -1;
                                            }
                                            else
                                            {
                                                modifyValive.Add(proValue, -1001);
                                            }
                                            // No local value carries the alias, so a synthetic key
                                            // is built from the alias while dr1 keeps the
                                            // exact-match row and its property id.
                                            newPropertyName = proValue + ":" + modifyValive[proValue];
                                            //这里可能为空表示格式与要求不一致,忽略掉,此时oldPropertyName赋值为当前的属性名称
                                            if (dr1 != null)
                                            {
                                                newPropertyId = dr1["Propertyid"] + ":" + modifyValive[proValue];
                                            }

                                            oldPropertyName = pnAlias.Alias;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            tempPropertyId = string.Empty;
                            if (dicSysPropertyNameParantValueId.ContainsKey(proValue))
                            {
                                tempPropertyId = dicSysPropertyNameParantValueId[proValue];
                            }
                            // A property with no local top-level entry is skipped entirely.
                            // tempPropertyId is reset per value, so it never holds the id from an
                            // earlier value.
                            if (string.IsNullOrEmpty(tempPropertyId) || DataConvert.ToInt(tempPropertyId) == 0)
                            {
                                continue;
                            }

                            //尺寸
                            if (DataConvert.ToInt(tempPropertyId) == parentProperty)
                            {
                                // Size values are matched with "name like '%text'", so the local
                                // name must end with the text. The first matched size fixes
                                // sizeGroup, and a later size from another group is dropped, which
                                // sends it to the synthetic-value path below.
                                if (dicValueAndPropertyAliasEntity.ContainsKey(pps.PropertyValue))
                                {
                                    pnAlias = dicValueAndPropertyAliasEntity[pps.PropertyValue];
                                    //"用户自定义输入文本能包含单引号"
                                    if ((pnAlias.Alias.IndexOf("'")) > 0)
                                    {
                                        pnAlias.Alias = pnAlias.Alias.Replace("'", "''");
                                    }
                                    oldPropertyName = pnAlias.Alias;
                                    // The alias is quoted and escaped in the same way as above
                                    // before it goes into the filter.
                                    drs = dtPropertyValue.Select("name like '%" + pnAlias.Alias.Replace("%", "[%]").Replace("_", "[_]").Replace("'", "，") + "' and value like '%" + proValue + "%'");
                                    if (drs != null && drs.Length > 0)
                                    {
                                        dr1 = drs[0];

                                        if (string.IsNullOrEmpty(sizeGroup))
                                        {
                                            if (dicDefaultValueName.ContainsKey(dr1["value"].ToString()))
                                            {
                                                sizeGroup = dicDefaultValueName[dr1["value"].ToString()];
                                            }
                                        }
                                        else
                                        {

                                            if (dicDefaultValueName.ContainsKey(dr1["value"].ToString()))
                                            {
                                                if (!sizeGroup.Equals(dicDefaultValueName[dr1["value"].ToString()]))
                                                {
                                                    dr1 = null;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //"用户自定义输入文本能包含单引号"
                                    if ((pps.PropertyValueName.IndexOf("'")) > 0)
                                    {
                                        pps.PropertyValueName = pps.PropertyValueName.Replace("'", "''");
                                    }
                                    oldPropertyName = pps.PropertyValueName;

                                    drs = dtPropertyValue.Select("name like '%" + pps.PropertyValueName.Replace("%", "[%]").Replace("_", "[_]").Replace("'", "，") + "' and value like '%" + proValue + "%'");
                                    if (drs != null && drs.Length > 0)
                                    {
                                        dr1 = drs[0];
                                        if (string.IsNullOrEmpty(sizeGroup))
                                        {
                                            if (dicDefaultValueName.ContainsKey(dr1["value"].ToString()))
                                            {
                                                sizeGroup = dicDefaultValueName[dr1["value"].ToString()];
                                            }
                                        }
                                        else
                                        {
                                            if (dicDefaultValueName.ContainsKey(dr1["value"].ToString()))
                                            {
                                                if (!sizeGroup.Equals(dicDefaultValueName[dr1["value"].ToString()]))
                                                {
                                                    dr1 = null;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (dicValueAndPropertyAliasEntity.ContainsKey(pps.PropertyValue))
                            {
                                // Non-size values with an alias are matched by an exact name equal
                                // to the alias and a Value containing the pid.
                                pnAlias = dicValueAndPropertyAliasEntity[pps.PropertyValue];
                                //"用户自定义输入文本能包含单引号"
                                if ((pnAlias.Alias.IndexOf("'")) > 0)
                                {
                                    pnAlias.Alias = pnAlias.Alias.Replace("'", "''");
                                }
                                oldPropertyName = pnAlias.Alias;

                                drs = dtPropertyValue.Select("name='" + pnAlias.Alias + "' and value like '%" + proValue + "%'");
                                if (drs != null && drs.Length > 0)
                                {
                                    dr1 = drs[0];
                                }
                            }
                            else
                            {
                                //"用户自定义输入文本能包含单引号"
                                if ((pps.PropertyValueName.IndexOf("'")) > 0)
                                {
                                    pps.PropertyValueName = pps.PropertyValueName.Replace("'", "''");
                                }
                                oldPropertyName = pps.PropertyValueName;
                                drs = dtPropertyValue.Select("name='" + pps.PropertyValueName + "' and value like '%" + proValue + "%'");
                                if (drs != null && drs.Length > 0)
                                {
                                    dr1 = drs[0];
                                }
                            }

                            //如果属性值在系统属性中不存在
                            //插入新值的时候会出现Value值相等的情况
                            if (dr1 == null)
                            {
                                // A missing value of a sale property gets a row from NewRow with a
                                // synthetic "pid:-100x" value and the item's text as name. NewRow
                                // does not add the row to dtPropertyValue, so later Selects in
                                // this loop do not see it.
                                if (lstSellId.Contains(tempPropertyId))
                                {

                                    //需求:对于不存在的类属性值在本地数据库中创建新属性值时,如果属性为尺码应该在后面加一个尺的，由于这个是模拟得到，所以可能导致在本地更新该属性值时出现混乱
                                    if (DataConvert.ToInt(tempPropertyId) == parentProperty)
                                    {
                                        // A purely numeric size text gets "码" appended: "42"
                                        // becomes "42码", while "42.5A" stays as it is.
                                        Regex isNumReg = new Regex(@"^\d+(\.\d+)?$");
                                        if (isNumReg.Match(oldPropertyName).Success)
                                        {
                                            oldPropertyName += "码";
                                        }
                                    }

                                    // The synthetic key uses the Taobao pid and the synthetic id
                                    // the local property id, both with the same counter: local
                                    // property 12, pid 100 and a first miss give "100:-1001" and
                                    // "12:-1001".
                                    if (modifyValive.ContainsKey(proValue))
                                    {
                                        modifyValive[proValue] += -1;
                                    }
                                    else
                                    {
                                        modifyValive.Add(proValue, -1001);
                                    }
                                    newPropertyName = proValue + ":" + modifyValive[proValue];
                                    newPropertyId = tempPropertyId + ":" + modifyValive[proValue];
                                    dr1 = dtPropertyValue.NewRow();
                                    dr1["Propertyid"] = tempPropertyId;
                                    dr1["Value"] = newPropertyName;
                                    dr1["Name"] = oldPropertyName;
                                    dr1["Haschildproperty"] = false;
                                }
                                else
                                {

                                    // Non-sale properties fall back to the pid's ":-1" row when
                                    // there is one, as in SetspPropertyList.
                                    proParentValueAndProValue = proValue + ":-1";
                                    if (dicNameAndDataRow.ContainsKey(proParentValueAndProValue))//得到用于插入数据的封装属性
                                    {
                                        dr1 = dicNameAndDataRow[proParentValueAndProValue];
                                    }
                                }
                            }
                        }

                        if (dr1 != null)
                        {
                            //表示当前属性为系统属性中为非父属性
                            tempPropertyId = DataConvert.ToString(dr1["Propertyid"]);
                            sp_property.Propertyid = DataConvert.ToInt(tempPropertyId);

                            // A synthetic value stores the "pid:-100x" key as Value and the item's
                            // text as Name; a matched value stores the local value and the local
                            // name with country codes removed by GetNewStr.
                            if (!string.IsNullOrEmpty(newPropertyName))
                            {
                                //表示该商品所对应的属性不在系统属性中
                                sp_property.Value = newPropertyName;
                                if (!string.IsNullOrEmpty(oldPropertyName))
                                {
                                    sp_property.Name = oldPropertyName;
                                }
                                else
                                {
                                    sp_property.Name = pps.PropertyValueName;
                                }
                            }
                            else
                            {
                                sp_property.Value = DataConvert.ToString(dr1["Value"]);
                                sp_property.Name = GetNewStr(DataConvert.ToString(dr1["Name"]));
                            }
                            sp_property.Issellpro = (lstSellId.Contains(tempPropertyId) ? 1 : 0);
                            // A value picture is downloaded, stored and set as PicUrl on this same
                            // row; SetspPropertyList creates a separate child row for it instead.
                            if (dicValueAndPropertyAliasEntity.ContainsKey(pps.PropertyValue))
                            {
                                pnAlias = dicValueAndPropertyAliasEntity[pps.PropertyValue];
                                if (pnAlias != null)
                                {
                                    if (!string.IsNullOrEmpty(pnAlias.ImageUrl))
                                    {
                                        string tempFilePath = hdImageOperator.DownLoadPicture(pnAlias.ImageUrl, null, 60000, 60000);//下载当前属性对应的图片
                                        tempFilePath = hdImageOperator.TransPicture(tempFilePath, CommonData.ToolCode, item.NumIid.ToString(), TransPictureType.Add);
                                        if (!string.IsNullOrEmpty(tempFilePath))
                                        {
                                            sp_property.PicUrl = tempFilePath;
                                        }
                                    }
                                }
                            }
                            // Default display name for the SellProInfo: the local name, trimmed
                            // and without country codes.
                            newValue = GetNewStr(DataConvert.ToString(dr1["Name"]).Trim());
                            lstReturnSpProperty.Add(sp_property);

                            #region 首饰独有销售属性的处理

                            // Applies the size rename set aside above: text-type children of the
                            // matched value get tempProNewName, which also becomes the display
                            // name.
                            if (isforchangepropertyname==true && sp_property.Issellpro == 1 && !tempProNewName.Trim().Equals(sp_property.Name.Trim()))
                            {
                                //销售属性的属性值应设置为tempProNewName
                                newValue = tempProNewName;
                                foreach (Sys_sysProperty sysProperty in lstPropertys)
                                {
                                    #region 获取其子类的信息

                                    if (sysProperty.Parentprovalueid == DataConvert.ToInt(dr1["Id"]))
                                    {
                                        sp_property = new Sp_property();
                                        //必须设置为需该类型
                                        int targetValueType = sysProperty.Valuetype;
                                        tempPropertyId = DataConvert.ToString(sysProperty.Id);
                                        sp_property.Propertyid = sysProperty.Id;

                                        sp_property.Issellpro = (lstSellId.Contains(tempPropertyId) ? 1 : 0);
                                        if (targetValueType == 2)
                                        {
                                            sp_property.Name = newValue;
                                            sp_property.Value = newValue;
                                            sp_property.Issellpro = 1;
                                            lstReturnSpProperty.Add(sp_property);
                                        }
                                    }
                                    #endregion
                                }
                            }
                            #endregion

                            sellInfo = new SellProInfo();
                            // A synthetic value is keyed by the item's own "pid:vid" with the
                            // synthetic id and the item's text: with pid 100 and vid 200 the key
                            // "100:200" maps to ("12:-1001", "42码"). A matched value maps its key
                            // to "propertyId:Id" with the local name.
                            if (!string.IsNullOrEmpty(newPropertyId))
                            {
                                sellInfo.Value = newPropertyId;
                                if (!string.IsNullOrEmpty(oldPropertyName))
                                {
                                    sellInfo.Name = oldPropertyName;
                                }
                                else
                                {
                                    sellInfo.Name = pps.PropertyValueName;
                                }
                                dicProValueAndSellProInfos[pps.PropertyValue] = sellInfo;
                            }
                            else
                            {
                                sellInfo.Value = DataConvert.ToString(dr1["Propertyid"]) + ":" + DataConvert.ToString(dr1["Id"]);
                                sellInfo.Name = newValue;//对于系统已经存在的属性赋值,虽然有一部分可能已经变化
                                dicProValueAndSellProInfos[proParentValueAndProValue] = sellInfo;
                            }
                            // Synthetic rows set Haschildproperty to false, so they never get
                            // sub-properties.
                            Haschildproperty(DataConvert.ToBoolean(dr1["Haschildproperty"]), sysSysPropertyList, proParentValueAndProValue, dictPropsName, lstSellId, ref lstReturnSpProperty);
                        }
                    }
                }
            }
            #endregion

            return lstReturnSpProperty;
        }
    }
}
