/*
 * Downloads full item details for a batch of waiting items from the Paipai item API and saves
 * them, reporting progress and one completion event on the UI side. StartDownload hands the list
 * to DownloadItem on a new thread. DownloadItem counts items already marked done or failed, queues
 * the rest in _onlineKeyList and spreads them round-robin over up to five background workers. Each
 * worker calls DownloadSingleItem per key, which fetches with retries, maps the response into
 * item, property, picture, content and sort entities through the Get* helpers, saves them through
 * the DAO and records the item's state. The threads share _inExc as the run flag, the
 * DownloadEndViewEntity counters and _onlineKeyList, whose emptying lets DownloadItem raise
 * DownloadEnd; StopDownload clears _inExc to halt them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.DbEntity;
using jalrero.BatchEdit.DbEntity.ViewEntity;
using jalrero.BatchEdit.IDao;
using jalrero.BatchEdit.IService;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.BatchEdit.Service
{
    /// <summary>
    /// Each DownloadItem call resets the shared run state held in the fields below, and all worker
    /// threads of that run read and update it.
    /// </summary>
    public class DownLoadItemDetailPaipaiService : IDownLoadItemDetailService, IServiceBase
	{
		#region 变量
		/// <summary>
		/// DAO used both for the final save of each item and for writing each item's download
		/// state.
		/// </summary>
		private IDownLoadItemDetailPaipaiDao _downLoadItemDetailDao;
        /// <summary>
        /// Run flag: set when DownloadItem starts and cleared by StopDownload, by a failure inside
        /// DownloadItem and when DownloadEnd is fired; loops, saves and state writes check it
        /// before going on.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Holds 1 while the current run still owes its DownloadEnd event; DownloadItem sets it
        /// before any early return.
        /// </summary>
        private int _endPending;
        /// <summary>
        /// Guards the removal from, and counting of, _onlineKeyList done by the worker threads in
        /// DownloadSingleItem's finally.
        /// </summary>
        private readonly object _onlineKeyLock = new object();
        /// <summary>
        /// Keys still to download in the current run; DownloadSingleItem removes each key when it
        /// finishes, success or not, and DownloadItem's finally polls until it is empty.
        /// </summary>
        private IList<string> _onlineKeyList;
        private bool _isSnatchpromoPrice;
		#endregion
		public DownLoadItemDetailPaipaiService(IDownLoadItemDetailPaipaiDao dao)
		{
			_downLoadItemDetailDao = dao;
		}

		/// <summary>
		/// Counters for the current run, replaced by a new instance at each DownloadItem start;
		/// workers increment SuccessCount and FailCount, and SetTaskAndProgressInfo reads them to
		/// build the progress text.
		/// </summary>
		public DownloadEndViewEntity DownloadEndViewEntity
		{
			get;
			set;
		}

		#region 事件

		#region DownloadItemInfoProgressChanged
		public event ProgressChangedEventHandler DownloadItemInfoProgressChanged;
		private void FireDownloadEnd()
		{
			if (DownloadEnd != null)
			{
				DownloadEnd();
			}
		}

		private void FireDownloadEndThreadSafe()
		{
			// _endPending works as a one-shot latch, so DownloadEnd fires at most once per run even
			// though the finally in DownloadItem and the empty-list path can both reach this
			// method.
			if (Interlocked.Exchange(ref _endPending, 0) == 0)
			{
				return;
			}
			_inExc = false;
			if (ToolServer.InvokeLabel.InvokeRequired)
			{
				FireDownloadEndDel fireDownloadEndDelegate = new FireDownloadEndDel(FireDownloadEnd);
				ToolServer.InvokeLabel.Invoke(fireDownloadEndDelegate);
			}
			else
			{
				FireDownloadEnd();
			}
		}

		#region FireProgressChanged
		/// <summary>
		/// 用这种方式避免委托为空的时候的问题
		/// </summary>
		/// <param name="viewEntity">进度信息</param>
		private void FireDownloadItemInfoProgressChanged(ProgressBarViewEntity viewEntity)
		{
			if (DownloadItemInfoProgressChanged != null)
			{
				DownloadItemInfoProgressChanged(viewEntity);
			}
		}
 		/// <summary>
 		/// Raises the progress event through InvokeLabel.Invoke when called off that label's
 		/// thread, otherwise directly; DownloadItem and every worker report through this wrapper.
 		/// </summary>
 		private void FireDownloadItemInfoProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
		{
 			if (ToolServer.InvokeLabel.InvokeRequired)
 			{
				FireProgressChangedDel fireProgressChangedDelegate = new FireProgressChangedDel(FireDownloadItemInfoProgressChanged);
 				ToolServer.InvokeLabel.Invoke(fireProgressChangedDelegate, viewEntity);
 			}
 			else
			{
				FireDownloadItemInfoProgressChanged(viewEntity);
 			}
		}
		#endregion
		#endregion

		#region DownloadEnd
		public event DownloadEndEventHandler DownloadEnd;
		#endregion

		#endregion

		#region -StartDownload-
		
		private bool IsSnatchPromoPrice
		{
			get { return _isSnatchpromoPrice; }
		}
        /// <summary>
        /// Returns at once: a null or empty list starts nothing and raises no events; otherwise
        /// DownloadItem runs on a new thread, which is not marked as a background thread, unlike
        /// the workers.
        /// </summary>
        public void StartDownload(IList<Sp_waitDownloadItem> listWaitDownloadItem)
        {
            if (listWaitDownloadItem == null || listWaitDownloadItem.Count <= 0)
            {
                return;
            }
            Thread thread = new Thread(DownloadItem);
            thread.Start(listWaitDownloadItem);
        }

        /// <summary>
        /// Thread entry point for one run. Items with Downloadstate 1 count as successes and 2 as
        /// failures up front, and any other state is queued. Example: 10 items, 2 in state 1 and 1
        /// in state 2 give 7 queued keys and a first progress report of CurValue 3 out of MaxValue
        /// 10.
        /// </summary>
        public void DownloadItem(object items)
        {
            try
            {
                IList<Sp_waitDownloadItem> listWaitDownloadItem = items as IList<Sp_waitDownloadItem>;
                _inExc = true;
                // Arming the latch before the early returns below lets the call in the finally
                // still fire DownloadEnd on those paths.
                _endPending = 1;
                _onlineKeyList = new List<string>();
                int failCount = 0;
                int successCount = 0;
                DownloadEndViewEntity = new DownloadEndViewEntity();
                // A list of another type or an empty list returns here; the finally then finds no
                // pending keys and fires DownloadEnd.
                if (listWaitDownloadItem == null || listWaitDownloadItem.Count <= 0)
                {
                    return;
                }
                // The shop is taken from the first item's Shopid and used for every item in the
                // list.
                Sys_shop shop = ToolServer.ShopData.GetShopById(listWaitDownloadItem[0].Shopid);
                if (shop == null)
                {
                    Log.WriteLog("获取网店失败");
                    return;
                }
                foreach (Sp_waitDownloadItem item in listWaitDownloadItem)
                {
                    if (item.Downloadstate == 1)
                    {
                        successCount ++;
                    }
                    else if (item.Downloadstate == 2)
                    {
                        failCount ++;
                    }
                    else
                    {
                        _onlineKeyList.Add(item.Onlinekey);
                    }
                }

                // Everything was already settled; the end event is fired here, and the call in the
                // finally then does nothing because the latch is spent.
                if (_onlineKeyList.Count == 0)
                {
                    FireDownloadEndThreadSafe();
                    return;
                }
                ProgressBarViewEntity pViewEntity = new ProgressBarViewEntity();
                pViewEntity.MaxValue = listWaitDownloadItem.Count;
                pViewEntity.CurValue = successCount + failCount;

                DownloadEndViewEntity.TotalCount = listWaitDownloadItem.Count;
                DownloadEndViewEntity.SuccessCount = successCount;
                DownloadEndViewEntity.FailCount = failCount;

                // SetTaskAndProgressInfo reads the counters of DownloadEndViewEntity, so they must
                // be filled in before this call.
                SetTaskAndProgressInfo(ref pViewEntity);
                // This first report is raised through the thread-safe wrapper, like the later ones.
                FireDownloadItemInfoProgressChangedThreadSafe(pViewEntity);
                GetItemDTO getItemDTO = null;
                GetItemRequest getItemRequest = null;
                string onlineKey = string.Empty;
                DownloadSingleItemPaipaiInfo downloadSingleItemItemInfo = null;
                IList<DownloadSingleItemPaipaiInfo> list1 = new List<DownloadSingleItemPaipaiInfo>();
                IList<DownloadSingleItemPaipaiInfo> list2 = new List<DownloadSingleItemPaipaiInfo>();
                IList<DownloadSingleItemPaipaiInfo> list3 = new List<DownloadSingleItemPaipaiInfo>();
                IList<DownloadSingleItemPaipaiInfo> list4 = new List<DownloadSingleItemPaipaiInfo>();
                IList<DownloadSingleItemPaipaiInfo> list5 = new List<DownloadSingleItemPaipaiInfo>();
                // Round-robin split by position: with 12 keys, list1 gets indices 0, 5 and 10,
                // list2 gets 1, 6 and 11, list3 gets 2 and 7, list4 gets 3 and 8, and list5 gets 4
                // and 9.
                for (int i = 0; i < _onlineKeyList.Count; i++)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    onlineKey = _onlineKeyList[i];
                    // Detail, parsed attributes and extend info are all requested because
                    // GetPrdBaseInfo reads ExtendInfoList and GetSpPropertyList reads
                    // ParsedAttrList from this response.
                    getItemDTO = new GetItemDTO()
                    {
                        NeedDetailInfo = 1,
                        NeedParseAttr = 1,
                        NeedExtendInfo = 1,
                        ItemCode = onlineKey
                    };

                    getItemRequest = new GetItemRequest(getItemDTO);
                    downloadSingleItemItemInfo = new DownloadSingleItemPaipaiInfo();
                    downloadSingleItemItemInfo.OnlineKey = onlineKey;
                    downloadSingleItemItemInfo.GetItemRequest = getItemRequest;
                    downloadSingleItemItemInfo.shop = shop;
                    if (i % 5 == 0)
                    {
                        list1.Add(downloadSingleItemItemInfo);
                    }
                    else if (i % 5 == 1)
                    {
                        list2.Add(downloadSingleItemItemInfo);
                    }
                    else if (i % 5 == 2)
                    {
                        list3.Add(downloadSingleItemItemInfo);
                    }
                    else if (i % 5 == 3)
                    {
                        list4.Add(downloadSingleItemItemInfo);
                    }
                    else
                    {
                        list5.Add(downloadSingleItemItemInfo);
                    }
                }

                // Only non-empty batches get a worker, so fewer than five keys start fewer
                // threads; the workers keep running while this method waits in its finally.
                if (list1.Count > 0)
                {
                    Thread thread1 = new Thread(BeginDownloadUseOtherThread);
                    thread1.IsBackground = true;
                    thread1.Start(list1);
                }
                if (list2.Count > 0)
                {
                    Thread thread2 = new Thread(BeginDownloadUseOtherThread);
                    thread2.IsBackground = true;
                    thread2.Start(list2);
                }
                if (list3.Count > 0)
                {
                    Thread thread3 = new Thread(BeginDownloadUseOtherThread);
                    thread3.IsBackground = true;
                    thread3.Start(list3);
                }
                if (list4.Count > 0)
                {
                    Thread thread4 = new Thread(BeginDownloadUseOtherThread);
                    thread4.IsBackground = true;
                    thread4.Start(list4);
                }
                if (list5.Count > 0)
                {
                    Thread thread5 = new Thread(BeginDownloadUseOtherThread);
                    thread5.IsBackground = true;
                    thread5.Start(list5);
                }
            }
            catch (Exception ex)
            {
                // Clearing the flag makes the wait loop in the finally exit at once and makes
                // workers stop before their next item.
                _inExc = false;
                Log.WriteLog(ex);
            }
            finally
            {
                // Waits in one-second steps until the workers have removed every key or the run is
                // stopped, then fires DownloadEnd; after that, when running off InvokeLabel's
                // thread, the thread ends itself with Abort.
                while (_onlineKeyList != null && _onlineKeyList.Count > 0)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                //通知完成下载
                FireDownloadEndThreadSafe();
                //强制退出线程
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                };
            }
        }
        
		#endregion

		#region -BeginDownload(用于下载c2c平台的淘宝,拍拍)-

		

		/// <summary>
		/// 用PC的另外一个线程来下载
		/// </summary>
		/// <param name="objListInfo"></param>
		private void BeginDownloadUseOtherThread(object objListInfo)
		{
			try
			{
				IList<DownloadSingleItemPaipaiInfo> listInfo = objListInfo as IList<DownloadSingleItemPaipaiInfo>;
				if (listInfo == null ||  listInfo.Count <= 0)
				{
					return;
				}
				// Items in a batch run one after another; a stop is noticed before the next item,
				// not in the middle of one.
				foreach (DownloadSingleItemPaipaiInfo info in listInfo)
				{
					if (!_inExc)
					{
						return;
					}
					DownloadSingleItem(info);
				}
			}
			catch (Exception ex)
			{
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
		
		#endregion
        
        #region -DownloadSingleItem(用于下载c2c平台的淘宝,拍拍)-
        
        /// <summary>
        /// Once past the first check, every path records a result: success writes state 1 and
        /// increments SuccessCount, while a null response, an error response or an exception writes
        /// state 2 with a message and increments FailCount. The finally then removes the key and
        /// reports progress.
        /// </summary>
        private void DownloadSingleItem(DownloadSingleItemPaipaiInfo downloadSingleItemInfo)
        {
            if (!_inExc || downloadSingleItemInfo == null)
            {
                return; //中途取消该任务则所有后续商品都不下载
            }
            string onlineKey = string.Empty;
            onlineKey = downloadSingleItemInfo.OnlineKey;
            GetItemResponse getItemResponse = null;
            string exceptionMsg = string.Empty;
            try
            {
                #region download
                // Gives null only when all three calls inside returned null.
                getItemResponse = GetThreeTimesItemResponse(downloadSingleItemInfo.GetItemRequest);
                if (getItemResponse == null)
                {
                    exceptionMsg = "GetItemResponse请求失败,GetItemResponse为空";
                    Log.WriteLog(exceptionMsg);
                    UpdateSpWaitDownloadItem(onlineKey, downloadSingleItemInfo.shop, 2, exceptionMsg);
                    DownloadEndViewEntity.FailCount++;
                    return;
                }

                //如果有errcode ="8193" 去三次试试
                if (getItemResponse.IsError && getItemResponse.ErrCode.Equals("8193"))
                {
                    // While ErrCode stays "8193", up to three more rounds are made, each itself up
                    // to three calls, so one item can take up to twelve calls in total.
                    for (int j = 1; getItemResponse != null && getItemResponse.ErrCode.Equals("8193") && j <= 3; j++)
                    {
                        getItemResponse = GetThreeTimesItemResponse(downloadSingleItemInfo.GetItemRequest);
                    }
                }

                // A retry round can end with null, so the null case is checked again after the
                // loop.
                if (getItemResponse == null)
                {
                    exceptionMsg = "GetItemResponse请求失败,GetItemResponse为空";
                    Log.WriteLog(exceptionMsg);
                    UpdateSpWaitDownloadItem(onlineKey, downloadSingleItemInfo.shop, 2, exceptionMsg);
                    DownloadEndViewEntity.FailCount++;
                    return;
                }

                // Any other error, including an "8193" that lasted through all retries, fails the
                // item with the API message followed by the key.
                if (getItemResponse.IsError)
                {
                    exceptionMsg = getItemResponse.ErrMsg + "，ItemCode为" + onlineKey;
                    Log.WriteLog(exceptionMsg);
                    UpdateSpWaitDownloadItem(onlineKey, downloadSingleItemInfo.shop, 2, exceptionMsg);
                    DownloadEndViewEntity.FailCount++;
                    return;
                }
                Download(getItemResponse, downloadSingleItemInfo.shop, onlineKey);
                #endregion
                UpdateSpWaitDownloadItem(onlineKey, downloadSingleItemInfo.shop, 1, string.Empty);
                DownloadEndViewEntity.SuccessCount++;
            }
            catch (Exception ex)
            {
                // Exceptions from Download, such as a pre-deleted item or a save failure, land
                // here; the state write is wrapped on its own so that its failure is logged
                // without skipping the FailCount increment.
                Log.WriteLog("NumIid为" + onlineKey, ex);
                try
                {
                    UpdateSpWaitDownloadItem(onlineKey, downloadSingleItemInfo.shop, 2, ex.Message);
                }
                catch (Exception updateEx)
                {
                    Log.WriteLog("NumIid为" + onlineKey, updateEx);
                }
                DownloadEndViewEntity.FailCount++;
            }
            finally
            {
                // Progress comes from the keys left, not from the counters: with TotalCount 10 and
                // 6 keys left after this removal, CurValue is 4. The count is read inside the lock
                // so it matches this removal.
                int remainingCount;
                lock (_onlineKeyLock)
                {
                    _onlineKeyList.Remove(onlineKey);
                    remainingCount = _onlineKeyList.Count;
                }
                ProgressBarViewEntity pViewEntity = new ProgressBarViewEntity();
                pViewEntity.MaxValue = DownloadEndViewEntity.TotalCount;
                pViewEntity.CurValue = DownloadEndViewEntity.TotalCount - remainingCount;
                SetTaskAndProgressInfo(ref pViewEntity);
                FireDownloadItemInfoProgressChangedThreadSafe(pViewEntity);
            }
        }
        /// <summary>
        /// Builds the full view entity for one response and saves it. GetPrdBaseInfo runs first
        /// because it supplies the shop sorts, both picture dictionaries and Ispaipainewstock that
        /// later steps use; the system sort matched by ClassId gives sortId, which stays 0 when
        /// nothing matches.
        /// </summary>
        private void Download(GetItemResponse getItemResponse,Sys_shop shop,string onlineKey)
        {
            int sysId = shop.Sysid;
            int shopId = shop.Id;
            if (getItemResponse == null)
            {
                throw new Exception("参数错误");
            }
            ItemDetailPaipaiViewEntity viewEntity = new ItemDetailPaipaiViewEntity();
            // Throwing here makes DownloadSingleItem record the item as failed with this message.
            if (getItemResponse.ItemState == "IS_PRE_DELETE")
            {
                throw new Exception("该商品可能不存在了");
            }
            IList<Sys_shopSort> sysShopSortList = null;
            Dictionary<string, string> dicTempPictureNameAndPicLink = new Dictionary<string, string>();
            Dictionary<string, string> dicTempPictureNameAndCustomPic = new Dictionary<string, string>();
            Sp_item spItem = GetPrdBaseInfo(getItemResponse, sysId, shopId, CommonData.Task.Id, out sysShopSortList, out dicTempPictureNameAndPicLink, out dicTempPictureNameAndCustomPic);

            //是否拍拍最新库存
            bool isPaipaiNewStock = DataConvert.ToBoolean(spItem.Ispaipainewstock);
            Sys_sysSort sysSortEntity = ToolServer.ProductData.GetSortBySysIdAndKeys(shop.Sysid, getItemResponse.ClassId.ToString());
            if (sysSortEntity != null)
            {
                spItem.Syssortid = sysSortEntity.Id;
                spItem.Syssortkeys = sysSortEntity.Keys;
                spItem.Syssortname = sysSortEntity.Name;
            }
            int sortId = 0;
            if (sysSortEntity != null)
            {
                sortId = sysSortEntity.Id;
            }
            viewEntity.SpItem = spItem;
            viewEntity.SpPropertyList = GetSpPropertyList(getItemResponse, shopId, sysId, sortId, sysShopSortList, isPaipaiNewStock);
            viewEntity.SpPicturesList = TransAndSavePicture(dicTempPictureNameAndPicLink, CommonData.ToolCode, onlineKey);
            // The first stored picture becomes the item's main photo; with no picture links, Photo
            // stays unset.
            if (viewEntity.SpPicturesList != null && viewEntity.SpPicturesList.Count > 0)
            {
                viewEntity.SpItem.Photo = viewEntity.SpPicturesList[0].Url;
            }
            viewEntity.SpItemContent = GetSpItemContent(getItemResponse.DetailInfo);
            viewEntity.SpShopSortList = GetspShopSortList(sysShopSortList, shopId);
            viewEntity.SpSysSort = GetSpSysSort(sysSortEntity, shopId, sysId, sortId);
            viewEntity.StockList = getItemResponse.StockList;
            
            // A stop that arrives while the entity is being built skips the save.
            if (_inExc)
            {
                _downLoadItemDetailDao.SaveItemDetail(viewEntity, dicTempPictureNameAndCustomPic);
            }
        }
        #endregion
        
		#region GetSpPropertyList
		/// <summary>
		/// Maps the response's attributes to Sp_property rows for system sort sortId, giving null
		/// when sortId is 0 and an empty list when there are no parsed attributes. Text values come
		/// from Attr2 after its first '^', or from CustomAttr when that part is empty, as
		/// '|'-separated "hexKey:value" pairs whose hex key becomes a decimal string: "1A:red|2B:L"
		/// gives keys "26" and "43".
		/// </summary>
		private IList<Sp_property> GetSpPropertyList(GetItemResponse getItemResponse,int shopId,int sysId,int sortId,IList<Sys_shopSort> sysShopSortList,bool isPaipaiNewStock)
		{
			IList<Sp_property> list = new List<Sp_property>();
			if (sortId == 0)
			{
				return null;
			}
			Dictionary<string, string> dicSysProKeyAndProValueName = new Dictionary<string, string>();
			string itemAttr = string.Empty;
			if (!string.IsNullOrEmpty(getItemResponse.Attr2) && getItemResponse.Attr2.IndexOf("^") >= 0)
			{
				itemAttr = getItemResponse.Attr2.Substring(getItemResponse.Attr2.IndexOf("^") + 1);
			}
			string[] sysProValueAndPropertyKeyArr = null;
			if (!string.IsNullOrEmpty(itemAttr))
			{
				sysProValueAndPropertyKeyArr = itemAttr.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
			}
			else
			{
				sysProValueAndPropertyKeyArr = getItemResponse.CustomAttr.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
			}
			string[] arrSysProValEndPopertyIdOrNamePropertyIdAndPropertyValueId = null;
			string sysPropertyKey = string.Empty;
			string sysPropertyValue = string.Empty;
			if (sysProValueAndPropertyKeyArr != null)
			{
				foreach (string sysProValueAndPropertyKey in sysProValueAndPropertyKeyArr)
				{
					arrSysProValEndPopertyIdOrNamePropertyIdAndPropertyValueId = sysProValueAndPropertyKey.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
					// Pairs without exactly two non-empty parts are skipped; a later pair with the
					// same key overwrites an earlier one.
					if (arrSysProValEndPopertyIdOrNamePropertyIdAndPropertyValueId.Length == 2)
					{
						sysPropertyKey = Convert.ToInt64(arrSysProValEndPopertyIdOrNamePropertyIdAndPropertyValueId[0], 16).ToString();
						sysPropertyValue = arrSysProValEndPopertyIdOrNamePropertyIdAndPropertyValueId[1];
						dicSysProKeyAndProValueName[sysPropertyKey] = sysPropertyValue;
					}
				}
			}
			Dictionary<string, List<AttrOption>> dicSysProKeysAndLstAttrOption = new Dictionary<string, List<AttrOption>>();
			string sysPropertyIds = string.Empty;
			
			//经常形态单独搜出propertyId
			foreach (ParsedAttr parsedAttr in getItemResponse.ParsedAttrList)
			{
				// Builds a quoted id list for DataTable.Select: ids 12 and 34 give ",'12','34'",
				// which the Trim below turns into "'12','34'".
				sysPropertyIds += string.Format(",'{0}'", parsedAttr.AttrId);
				dicSysProKeysAndLstAttrOption[parsedAttr.AttrId.ToString()] = parsedAttr.AttrOptionList; //此为propertyId在为dic赋值
			}
			sysPropertyIds = sysPropertyIds.Trim(new char[] { ',', ' '});
			// Without parsed attributes there are no keys to match, and the Select filters below
			// need a non-empty IN list.
			if (string.IsNullOrEmpty(sysPropertyIds))
			{
				return list;
			}
			DataTable dtSysProperty = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
			DataTable dtSysPropertyValue = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
            List<int> lstSellPropertyId = new List<int>();
			// Properties flagged isSellPro=1 among the matched keys are collected so that rows
			// built for them get Issellpro 1.
			DataRow[] sellProRows = dtSysProperty.Select(string.Format("isSellPro=1 and keys in({0})", sysPropertyIds));
			foreach (DataRow sellProRow in sellProRows)
			{
				lstSellPropertyId.Add(DataConvert.ToInt(sellProRow["id"]));
			}
			// Matching starts at the top level, parent value id 0, and MachSpProperty descends
			// into child properties from there.
			MachSpProperty(dtSysProperty, dtSysPropertyValue, dicSysProKeyAndProValueName, dicSysProKeysAndLstAttrOption, 0, lstSellPropertyId, shopId, sysId, sysPropertyIds, ref list, isPaipaiNewStock);
			return list;
		}
		/// <summary>
		/// Walks the sort's property tree depth first. At each level it takes the property rows
		/// with the given parent value id whose keys appear in attrIds. Rows with valueType 2 take
		/// one text value from dicSysProKeyAndProValueName; other rows emit one Sp_property per
		/// option with a matching value row, and when that value row has hasChildProperty the
		/// method recurses with that row's id as the new parent. Results pile up in list in visit
		/// order.
		/// </summary>
		private void MachSpProperty(DataTable dtPropertyList, DataTable dtPropertyValueList, Dictionary<string, string> dicSysProKeyAndProValueName, Dictionary<string, List<AttrOption>> dicSysProKeysAndLstAttrOption, int parentProValueId, List<int> sellProIdList, int shopId, int sysId, string attrIds, ref IList<Sp_property> list, bool isPaipaiNewStock)
		{
			if (list == null || dtPropertyList == null)
			{
				return;
			}
			DataRow[] propertyRows = dtPropertyList.Select(string.Format("parentProValueId={0} and keys in ({1})", parentProValueId, attrIds));
			DataRow[] propertyValueRows = null;
			int propertyId = 0;
			int valueType = 0;
			string propertyKeys = string.Empty;
			string spPropertyValue = string.Empty;
			List<AttrOption> lstAttrOption  = null;
			bool hasChildProperty = true;
			foreach (DataRow propertyRow in propertyRows)
			{
				valueType = DataConvert.ToInt(propertyRow["valueType"]);
				propertyId = DataConvert.ToInt(propertyRow["id"]);
				propertyKeys = propertyRow["keys"].ToString();
				if (valueType == 2)
				{
					if (dicSysProKeyAndProValueName.ContainsKey(propertyKeys))
					{
						spPropertyValue = dicSysProKeyAndProValueName[propertyKeys];
						Sp_property spProperty = new Sp_property();
						spProperty.Propertyid = propertyId;
						spProperty.Name = spPropertyValue;
						spProperty.Value = spPropertyValue;
						spProperty.Issellpro = sellProIdList.Contains(propertyId) ? 1 : 0;
						spProperty.Shopid = shopId;
						spProperty.Sysid = sysId;
						spProperty.Modifytime = DateTime.Now;
						list.Add(spProperty);
					}
				}
				else
				{
					if (dicSysProKeysAndLstAttrOption.ContainsKey(propertyKeys))
					{
						lstAttrOption = dicSysProKeysAndLstAttrOption[propertyKeys];
						// Without the newer stock mode, an option list whose first option is named
						// "自定义1" is skipped as a whole; an empty list passes this test but yields
						// nothing.
						if (isPaipaiNewStock || 
                            (dicSysProKeysAndLstAttrOption[propertyKeys].Count <= 0 
                            || ! dicSysProKeysAndLstAttrOption[propertyKeys][0].AttrOptionName.Equals("自定义1")))//排除自定义形态
						{
							foreach (AttrOption attrOption in lstAttrOption)
							{
								// Option ids are matched against the value column of this
								// property's value rows; options with no match are dropped along
								// with any children.
								propertyValueRows = dtPropertyValueList.Select(string.Format("propertyId={0} and value='{1}'", propertyId, attrOption.AttrOptionId));
								if (propertyValueRows.Length > 0)
								{
									Sp_property spProperty = new Sp_property();
									spProperty.Propertyid = propertyId;
									spProperty.Name = attrOption.AttrOptionName;
									spProperty.Value = attrOption.AttrOptionId.ToString();
									spProperty.Issellpro = sellProIdList.Contains(propertyId) ? 1 : 0;
									spProperty.Shopid = shopId;
									spProperty.Sysid = sysId;
									spProperty.Modifytime = DateTime.Now;
									list.Add(spProperty);
									parentProValueId = DataConvert.ToInt(propertyValueRows[0]["id"]);
									hasChildProperty = DataConvert.ToBoolean(propertyValueRows[0]["hasChildProperty"]);
									if (hasChildProperty)
									{
										MachSpProperty(dtPropertyList, dtPropertyValueList, dicSysProKeyAndProValueName, dicSysProKeysAndLstAttrOption, parentProValueId, sellProIdList, shopId, sysId, attrIds, ref list, isPaipaiNewStock);
									}
								}
							}
						}
					}
				}
			}
		}
		#endregion

		#region GetSpSysSort
		/// <summary>
		/// With no matching system sort, the entity is still created, with Syssortid 0 and empty
		/// name and path.
		/// </summary>
		private Sp_sysSort GetSpSysSort(Sys_sysSort sysSysSort, int shopId, int sysId,int sortId)
		{
			Sp_sysSort spSysSort = new Sp_sysSort();
			spSysSort.Shopid = shopId;
			spSysSort.Sysid = sysId;
			spSysSort.Syssortid = sortId;
			spSysSort.Syssortname = sysSysSort != null ? sysSysSort.Name : string.Empty;
			spSysSort.Syssortpath = sysSysSort != null ? sysSysSort.Path : string.Empty;
			spSysSort.Modifytime = DateTime.Now;
			return spSysSort;
		}
		#endregion

		#region GetSpShopSortList
		/// <summary>
		/// Copies each matched shop sort into an Sp_shopSort; null input gives null, which Download
		/// stores as it is.
		/// </summary>
		private IList<Sp_shopSort> GetspShopSortList(IList<Sys_shopSort> sysShopSortList,int shopId)
		{
			if (sysShopSortList == null)
			{
				return null;
			}
			IList<Sp_shopSort> spShopSortList = new List<Sp_shopSort>();
			Sp_shopSort spShopSort = null;
			foreach (Sys_shopSort sysShopSort in sysShopSortList)
			{
				spShopSort = new Sp_shopSort();
				spShopSort.Shopid = shopId;
				spShopSort.Shopsortid = sysShopSort.Id;
				spShopSort.Shopsort = sysShopSort.Sortname;
				spShopSort.Modifytime = DateTime.Now;
				spShopSortList.Add(spShopSort);
			}
			return spShopSortList;
		}
		#endregion

		#region GetSpItemContent
		/// <summary>
		/// The description arrives HTML-encoded and is stored decoded.
		/// </summary>
		private Sp_itemContent GetSpItemContent(string detailInfo)
		{
			Sp_itemContent spItemContent = new Sp_itemContent();
			spItemContent.Content = System.Web.HttpUtility.HtmlDecode(detailInfo);
			spItemContent.Modifydate = DateTime.Now;
			return spItemContent;
		}
		#endregion

		#region SavePicture
		/// <summary>
		/// 保存图片,并安装顺序返回Sp_picture集合
		/// </summary>
		/// <returns></returns>
        private IList<Sp_pictures> TransAndSavePicture(Dictionary<string, string> dicTempPictureNameAndPicLink, string toolCode, string onlineKey)
		{
			if (dicTempPictureNameAndPicLink == null || dicTempPictureNameAndPicLink.Count <= 0)
			{
				return null;
			}
            ImageOperator imageOperator = new ImageOperator();
            string path = string.Empty;
			IList<Sp_pictures> spPictureList = new List<Sp_pictures>();
			int picindex = 0;
			Sp_pictures spPicture = null;
			foreach (KeyValuePair<string, string> pair in dicTempPictureNameAndPicLink)
			{
				if (!string.IsNullOrEmpty(pair.Key))
				{
					spPicture = new Sp_pictures();
                    imageOperator.TransPicture(pair.Key, toolCode, onlineKey, TransPictureType._600);
                    spPicture.Url = pair.Value;
					spPicture.Keys = string.Empty;
					spPicture.Picindex = picindex;
					spPictureList.Add(spPicture);
					picindex++;
				}
			}
			return spPictureList;
		}
		#endregion
		
		#region GetPrdBaseInfo

		/// <summary>
		/// Fills Sp_item from the response and returns, through out parameters, the shop sorts
		/// matched by CategoryId, the picture links keyed by themselves and the custom-picture
		/// paths keyed by extend-info key. A null response gives a blank item with null sorts and
		/// links but an empty custom-picture dictionary.
		/// </summary>
		private Sp_item GetPrdBaseInfo(GetItemResponse getItemResponse, int sysId, int shopId, int taskId,
			out IList<Sys_shopSort> sysShopSortList, out Dictionary<string, string> dict, out Dictionary<string, string> dicTempPictureNameAndCustomPic)
		{
			Sp_item spItem = new Sp_item();
			dict = new Dictionary<string, string>();
			dicTempPictureNameAndCustomPic = new Dictionary<string, string>();
			sysShopSortList = new List<Sys_shopSort>();
			if (getItemResponse == null)
			{
				dict = null;
				sysShopSortList = null;
				return spItem;
			}

			List<string> lstStrPicLink = null;

			#region GetTemPhoto

			// Up to five main picture links are collected; GetDicTempPictureNameAndPicLink drops
			// the empty ones and merges duplicates.
			lstStrPicLink = new List<string>();
			lstStrPicLink.Add(getItemResponse.PicLink);
			lstStrPicLink.Add(getItemResponse.PicLink1);
			lstStrPicLink.Add(getItemResponse.PicLink2);
			lstStrPicLink.Add(getItemResponse.PicLink3);
			lstStrPicLink.Add(getItemResponse.PicLink4);
			dict = GetDicTempPictureNameAndPicLink(lstStrPicLink);
			lstStrPicLink = new List<string>();

			#endregion

            ImageOperator imageOperator = new ImageOperator();

            string customPicKey = string.Empty;
            string path = string.Empty;
            #region 获取拍拍自定义图片地址,当拍拍形态属性为自定义时,将获取不到图片地址

            if (!string.IsNullOrEmpty(getItemResponse.PicLink) && !string.IsNullOrEmpty(getItemResponse.ItemCode))
			{
				// Custom picture names are relative to the folder of the main picture: PicLink
				// "img/p/main.jpg" gives the prefix "img/p/".
				string sItemCode = getItemResponse.PicLink.Substring(0, getItemResponse.PicLink.LastIndexOf('/') + 1);
				if (getItemResponse.ExtendInfoList != null && getItemResponse.ExtendInfoList.Count > 0)
				{
					string PicExtendValue;
					string[] arrPic;
					//格式: k1|i1;k2|i2
					string tmpKey = string.Empty;
					string strTmpPicUrl = string.Empty;
					foreach (Extend item in getItemResponse.ExtendInfoList)
					{
						// Only entries with ExtendCode 3005 are parsed: with the value
						// "k1|a.jpg;k2|b.jpg" and the prefix above, k1 maps to "img/p/a.jpg" and
						// k2 to "img/p/b.jpg"; a repeated key replaces the earlier path.
						if (item.ExtendCode == 3005 && !string.IsNullOrEmpty(item.ExtendValue))
						{
							PicExtendValue = item.ExtendValue;
							arrPic = PicExtendValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
							foreach (string picStr in arrPic)
							{
								if (!string.IsNullOrEmpty(picStr))
								{
									tmpKey = picStr.Split(new char[] { '|' })[0];
									path = sItemCode + picStr.Split(new char[] { '|' })[1];
									if (!string.IsNullOrEmpty(path))
									{
                                        dicTempPictureNameAndCustomPic[tmpKey] = path;
									}
								}
							}
						}
					}
				}
			}

			#endregion

			#region Init Sp_item信息

			spItem.Name = getItemResponse.ItemName;
			
			if (!string.IsNullOrEmpty(spItem.Name))
			{
				// HtmlDecode runs first, then angle brackets become full-width forms and '&'
				// becomes '-': "A&amp;B<1>" ends as "A-B＜1＞".
				spItem.Name = System.Web.HttpUtility.HtmlDecode(spItem.Name).Replace(">", "＞").Replace("<", "＜").Replace("&", "-");
			}
			
			spItem.Oldname = spItem.Name;
			spItem.Sysid = sysId;
			spItem.Shopid = shopId;
			spItem.Taskid = taskId;
			spItem.Neworold = GetNeworold(getItemResponse.SecondHandItem);
			spItem.Province = DataConvert.ToString(getItemResponse.ProvinceId);
			// Province and city names come from the address table for this sysId; an unknown code
			// gives an empty name.
			spItem.Provincename = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, spItem.Province) != null ? ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, spItem.Province).Address : string.Empty;
			spItem.City = DataConvert.ToString(getItemResponse.CityId);
			spItem.Cityname = ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, spItem.City) != null ? ToolServer.BaseData.GetAddressBySysIdAndCode(sysId, spItem.City).Address : string.Empty;
			// StateCode 3 maps to sell type "2" with its name; every other code maps to "1".
			spItem.Selltype = getItemResponse.StateCode == 3 ? "2" : "1";
			spItem.Selltypename = getItemResponse.StateCode == 3 ? "拍卖" : "一口价";
			//获取价格信息
			spItem.Price =DataConvert.ToDecimal(getItemResponse.ItemPrice / 100.0);
			spItem.Pricerise = 0;
			spItem.Nums = DataConvert.ToInt(getItemResponse.StockCount);
			spItem.Limitnums = DataConvert.ToInt(getItemResponse.BuyLimit);
			// ValidDuration is compared with 7*24*60*60 = 604800: anything longer is stored as 14,
			// anything else as 7.
			spItem.Validdate = DataConvert.ToString(getItemResponse.ValidDuration > 7 * 24 * 60 * 60 ? 14 : 7);
			GetShipWay(shopId, getItemResponse.SellerPayFreight, ref spItem);
			spItem.Shipslow = DataConvert.ToDecimal(getItemResponse.MailPrice / 100.0);
			spItem.Shipfast =DataConvert.ToDecimal(getItemResponse.ExpressPrice / 100.0);
			spItem.Shipems = DataConvert.ToDecimal(getItemResponse.EmsPrice / 100.0);
			GetSellState(getItemResponse.ItemState, getItemResponse.LastToSaleTime, ref spItem);
			spItem.Paytype = getItemResponse.PayType.IndexOf("PT_COD") >= 0 ? "true" : "false";
			
			// Two encodings are in use: "true"/"false" for Isrmd and Isreturn, and "1"/"2" for
			// Isticket and Isrepair.
			spItem.Isrmd = getItemResponse.WindowItem == 1 ? "true" : "false";
			spItem.Isreturn = getItemResponse.Guarantee7Days == 1 ? "true" : "false";
			spItem.Isticket = getItemResponse.InvoiceItem == 1 ? "1" : "2";
			spItem.Ticketname = getItemResponse.InvoiceItem == 1 ? "有" : "无";
			spItem.Isrepair = getItemResponse.GuaranteeRepair == 1 ? "1" : "2";
			spItem.Repairname = getItemResponse.GuaranteeRepair == 1 ? "有" : "无";
			GetSellState(getItemResponse.ItemState, getItemResponse.LastToSaleTime, ref spItem);
			
			spItem.Isautopub = "true";
			spItem.Isvirtual = string.Empty;

			spItem.Code = getItemResponse.ItemLocalCode;
			GetState(getItemResponse.ItemState, getItemResponse.StateCode, ref spItem);
			spItem.Onlinekey = getItemResponse.ItemCode;
			spItem.Listtime = DataConvert.ToDateTime(getItemResponse.LastToSaleTime);
			spItem.Delisttime = DataConvert.ToDateTime(getItemResponse.LastToStoreTime);
			spItem.Detailurl = "http://my.paipai.com/cgi-bin/item_mgn/updateview?sItemid=" + getItemResponse.ItemCode + "&iUpdateType=1";
			spItem.Showurl = "http://auction1.paipai.com/" + getItemResponse.ItemCode;
			spItem.Del = 0;
			// Also yields sysShopSortList, which Download later passes to GetspShopSortList.
			GetShopSortIdAndName(getItemResponse.CategoryId, shopId, ref spItem, out sysShopSortList);
			spItem.Synchdetail = 1;
			spItem.Synchstate = 1;
			spItem.Crtdate = DateTime.Now;
			spItem.Modifydate = DateTime.Now;
			// Ispaipainewstock is 1 when the first stock entry has a SaleAttr; Download reads it
			// back to decide whether MachSpProperty keeps option lists that start with the custom
			// option.
			if (getItemResponse.StockList.Count > 0  && !string.IsNullOrEmpty(getItemResponse.StockList[0].SaleAttr))
			{
				spItem.Ispaipainewstock = 1;
			}
			else
			{
				spItem.Ispaipainewstock = 0;
			}
			#endregion
			return spItem;
		}

		#region GetShopSortIdAndName
		/// <summary>
		/// 从categoryId获取Sp_item的店铺商品分类id和店铺商品分类name
		/// </summary>
		/// <param name="categoryId"></param>
		/// <param name="shopId"></param>
		/// <param name="spItem"></param>
		/// <param name="list">获取其它方法需要用到的店铺商品分类实列集合</param>
		private void GetShopSortIdAndName(string categoryId, int shopId, ref Sp_item spItem, out IList<Sys_shopSort> list)
		{
			if (spItem == null)
			{
				list = null;
				return;
			}
			list = new List<Sys_shopSort>();
			if (string.IsNullOrEmpty(categoryId))
			{
				spItem.Shopsortids = string.Empty;
				spItem.Shopsortnames = string.Empty;
				return;
			}
			IList<Sys_shopSort> listShopSort = ToolServer.ShopData.GetShopSortsByShopId(shopId);
			string[] arrTaobaoPicClassId = categoryId.Split(',');
			foreach (Sys_shopSort shopSort in listShopSort)
			{
				if (shopSort.Isdelete == 0)
				{
					foreach (string s in arrTaobaoPicClassId)
					{
						if (shopSort.Apikey.Equals(s))
						{
							list.Add(shopSort);
						}
					}
				}
			}
			if (list.Count > 0)
			{
				string idStr = string.Empty;
				string nameStr = string.Empty;
				foreach (Sys_shopSort item in list)
				{
					idStr = idStr + DataConvert.ToString(item.Id) + ",";
					nameStr = nameStr + DataConvert.ToString(item.Sortname) + ",";
				}
				spItem.Shopsortids ="," + idStr;
				spItem.Shopsortnames = nameStr.Substring(0, nameStr.Length - 1);
			}
		}
		#endregion

		#region GetState
		/// <summary>
		/// Maps ItemState to State: for sale 1, in store 0, or -1 when stateCode is 12,
		/// sale-on-time 0, sold out 9; any other state leaves State unchanged.
		/// </summary>
		private void GetState(string state, long stateCode, ref Sp_item spItem)
		{
			switch (state)
			{
				case "IS_FOR_SALE":
					spItem.State = 1;
					break;
				case "IS_IN_STORE":
					if (stateCode == 12)
					{
						spItem.State = -1;
					}
					else
					{
						spItem.State = 0;
					}
					break;
				case "IS_SALE_ON_TIME":
					spItem.State = 0;
					break;
				case "IS_SOLD_OUT":
					spItem.State = 9;	//保留
					break;
			}
		}
		#endregion

		#region GetSellState
		/// <summary>
		/// Onsell is "1" for sale, "2" for in store or sold out and "3" for a timed sale; only the
		/// timed case also splits lastToSaleTime into date, hour and minute, and only when it is
		/// not empty.
		/// </summary>
		private void GetSellState(string itemState, string lastToSaleTime, ref Sp_item spItem)
		{
			switch (itemState)
			{
				case "IS_FOR_SALE":
					spItem.Onsell = "1";
					break;
				case "IS_IN_STORE":
				case "IS_SOLD_OUT":
					spItem.Onsell = "2";
					break;
				case "IS_SALE_ON_TIME":
					spItem.Onsell = "3";
					if (string.IsNullOrEmpty(lastToSaleTime))
					{
						break;
					}
					DateTime tmpDate = DataConvert.ToDateTime(lastToSaleTime);
					spItem.Onselldate = tmpDate.Date;
					spItem.Onsellhour = DataConvert.ToString(tmpDate.Hour);
					spItem.Onsellmin = DataConvert.ToString(tmpDate.Minute);
					break;
			}
		}
		#endregion

		#region GetShipWay
		/// <summary>
		/// Values 1 and 2 select fixed modes; 10 or more is a template key compared as a string
		/// with the shop's ship Keys, and Shiptplid comes from the first match. Values 0 and 3 to 9
		/// leave every shipping field unset.
		/// </summary>
		private void GetShipWay(int shopId, long sellerPayFreight, ref Sp_item spItem)
		{
			if (sellerPayFreight == 1)
			{
				spItem.Shipway = "1";
				spItem.Shipwayname = "卖家承担";
				spItem.Useshiptpl = "2";//模板的id
				return;
			}
			if (sellerPayFreight == 2)
			{
				spItem.Shipway = "2";
				spItem.Shipwayname = "买家承担";
				spItem.Useshiptpl = "2";//模板的id
				return;
			}
			if (sellerPayFreight >= 10)
			{
				spItem.Shipway = "2";
				spItem.Shipwayname = "运费模板";
				spItem.Useshiptpl = "1";//模板的id
				IList<Sys_shopShip> listShopShip = ToolServer.ShopData.GetShopShipsByShopId(shopId);
				foreach (Sys_shopShip shopShip in listShopShip)
				{
					if (shopShip.Keys.Equals(DataConvert.ToString(sellerPayFreight)))
					{
						spItem.Shiptplid = shopShip.Id;
						return;
					}
				}
			}
		}
		#endregion

		#region GetDicTempPictureNameAndPicLink
		/// <summary>
		/// 获取购物图片对应的图片key和httplink
		/// </summary>
		/// <param name="lstPicLinks"></param>
		/// <returns></returns>
		private Dictionary<string, string> GetDicTempPictureNameAndPicLink(List<string> lstPicLinks)
		{
			if (lstPicLinks == null || lstPicLinks.Count <= 0)
			{
				return null;
			}
			Dictionary<string, string> dict = new Dictionary<string, string>();
            ImageOperator imageOperator = new ImageOperator();
            string http = string.Empty;
			string path = string.Empty;
			string picLink = string.Empty;
			for (int i = 0; i < lstPicLinks.Count; i++)
			{
				picLink = lstPicLinks[i];
				if (!string.IsNullOrEmpty(picLink))
				{
                    dict[picLink] = picLink;
				}
			}
			return dict;
		}
		#endregion

		#region GetNeworold
		/// <summary>
		/// Negative values and values above 1 give an empty string.
		/// </summary>
		private string GetNeworold(long secondHandItem)
		{
			long newOrOld = secondHandItem;
			if (newOrOld <= 1 && newOrOld >= 0)
			{
//0=新品 1=二手
				switch ((int)newOrOld)
				{
					case 0:
						return "1";
					case 1:
						return "2";
					default:
						break;
				}
			}
			return string.Empty;
		}
		#endregion
		
		#endregion
		
        #region UpdateSpWaitDownloadItem
        /// <summary>
        /// Writes one item's download state (1 success, 2 failure) for its online key and shop.
        /// After a stop nothing is written, so interrupted items keep their old state and
        /// DownloadItem queues them again on a later run.
        /// </summary>
        private void UpdateSpWaitDownloadItem(string onlinekey, Sys_shop shop,
            int downloadstate, string downloadfailmsg)
        {
            if (!_inExc)
            {
                return;
            }
            Sp_waitDownloadItem spWaitDownloadItem = new Sp_waitDownloadItem();
            spWaitDownloadItem.Onlinekey = onlinekey;
            spWaitDownloadItem.Downloadstate = downloadstate;
            spWaitDownloadItem.Downloadfailmsg = downloadfailmsg;
            spWaitDownloadItem.Modifytime = DateTime.Now;
            spWaitDownloadItem.Sszgusername = shop.Sszgusername;
            spWaitDownloadItem.Sysid = shop.Sysid;
            spWaitDownloadItem.Shopid = shop.Id;
            _downLoadItemDetailDao.UpdateSpWaitDownloadItem(spWaitDownloadItem);
        }
        #endregion
        
		#region SetTaskAndProgressInfo
        /// <summary>
        /// 设置进度条的描述信息
        /// </summary>
        /// <param name="pBarViewEntity"></param>
		private void SetTaskAndProgressInfo(ref ProgressBarViewEntity pBarViewEntity)
		{
			pBarViewEntity.TaskInfo = "正在下载选中商品的详情,请稍候";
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
		#endregion

		#region Stop
		/// <summary>
		/// Only clears the run flag and interrupts nothing: workers stop before their next item,
		/// saves and state writes that check the flag are skipped, and DownloadItem's wait loop
		/// exits and fires DownloadEnd.
		/// </summary>
		public void StopDownload()
		{
			_inExc = false;
		}
		#endregion

        #region 公用
        //返回3次请求的获取信息,如果3次后还是获取失败,则返回null
        private GetItemResponse GetThreeTimesItemResponse(GetItemRequest getItemRequest)
        {
            GetItemResponse getItemResponse = null;
            for (int i = 0; i < 3; i++)
            {
                // Retries only on a null response; an error response is returned at once, and
                // retrying on error codes is left to DownloadSingleItem.
                getItemResponse = ToolServer.Paipai.Item.GetItem(getItemRequest);
                if (getItemResponse != null)
                {
                    return getItemResponse;
                }
            }
            return getItemResponse;
         }
        #endregion
	}
}
