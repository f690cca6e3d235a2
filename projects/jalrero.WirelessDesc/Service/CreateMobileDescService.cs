/*
 * Generates mobile (wireless) descriptions for a task's items on background threads and reports
 * progress to the UI through events. Start or ReGenerateMobileDesc loads the shop and its generate
 * items, then hands them to CreatMobileDesc on a new thread. CreatMobileDesc counts the items that
 * are already finished, builds in-memory lookups of items, contents and existing descriptions,
 * deals the pending online keys round-robin to up to five background workers, and then polls until
 * they finish. Each worker runs BeginCreateMobileDesc, which builds and stores each description
 * and records a state for each item. The workers share _onlinekeyList, _inExc, the lookup
 * dictionaries and the DownloadEndViewEntity counters, and the events are marshalled through
 * ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections;
using Renrafen.Tool.ComModule.DbEntity;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using jalrero.WirelessDesc.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Commom;
using System.Collections.Generic;
using jalrero.WirelessDesc.DbEntity.Enum;

namespace jalrero.WirelessDesc.Service
{
    /// <summary>
    /// Work unit handed to a worker: one online key plus its shop id.
    /// </summary>
    class CreateIItemMobileDescEntity
    {
        public string OnlineKey { get; set; }
        public int ShopId { get; set; }
        public int ItemId { get; set; }
    }

    /// <summary>
    /// Bundles the shop and its generate items so both fit the single object argument of
    /// ParameterizedThreadStart.
    /// </summary>
    class SpGenerateItemEntity
    {
        public IList<Sp_generateItem> listGenerateItem { get; set; }
        public Renrafen.ToolBox.DbEntity.Sys_shop Shop { get; set; }
    }

    public class CreateMobileDescService : jalrero.WirelessDesc.IService.ICreateMobileDescService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Copied from the task parameters at the start of each run; when 0, an item that already
        /// has a non-empty wireless description is marked Exist instead of being regenerated.
        /// </summary>
        private int _genarateWhenHas = 0;
        /// <summary>
        /// Run flag: set true before the workers start, and cleared by Stop, by the end event and
        /// by a coordinator exception; the coordinator and worker loops check it and stop early.
        /// </summary>
        private bool _inExc = false;
        private readonly object _onlinekeyListLock = new object();
        /// <summary>
        /// Online keys still pending in the current run; workers remove each key they finish under
        /// _onlinekeyListLock, and the coordinator's finally block waits for the list to empty.
        /// </summary>
        private IList<String> _onlinekeyList;
        /// <summary>
        /// The three lookups are rebuilt for each run before the workers start, and workers only
        /// read them afterwards; a later row with the same key overwrites an earlier one.
        /// </summary>
        private IDictionary<int, Sp_itemContent> dicItemIdAndItemContent;
        private IDictionary<int, Sp_wirelessDesc> dicItemIdAndWirelessDesc;
        private IDictionary<String, Sp_item> dicOnlineKeyAndItem;

        public event ProgressChangedEventHandler CreateMobileDescProgressChanged;
        public event CreateMobileDescEndEventHandler CreateMobileDescEnd;
        public event InitalCreateMobileDescEventHandler InitalCreateMobileDescEventHanlder;

        public DownloadEndViewEntity DownloadEndViewEntity { get; set; }

        private ISelectDescItemDao _selectDescItemDao;
        private ISPTaskDao _spTaskDao;
        private ICreateResultDao _createResultDao;

        /// <summary>
        /// 创建手机详情服务
        /// </summary>
        public CreateMobileDescService(ISelectDescItemDao selectDescItemDao, ISPTaskDao spTaskDao, ICreateResultDao createResultDao)
        {
            _selectDescItemDao = selectDescItemDao;
            _spTaskDao = spTaskDao;
            _createResultDao = createResultDao;
        }


        /// <summary>
        /// 完成手机详情
        /// </summary>
        private void FireCreateMobileDescEnd()
        {
            if (CreateMobileDescEnd != null)
            {
                CreateMobileDescEnd();
            }
        }

        /// <summary>
        /// Clears _inExc before raising the event, so any worker still looping breaks at its next
        /// check; when called from another thread it raises the event on the InvokeLabel's thread.
        /// </summary>
        private void FireCreateMobileDescEndThreadSafe()
        {
            _inExc = false;
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireCreateMobileDescEndDel f = new FireCreateMobileDescEndDel(FireCreateMobileDescEnd);
                ToolServer.InvokeLabel.Invoke(f);
            }
            else
            {
                FireCreateMobileDescEnd();
            }
        }

        private void FireCreateMobileDescProgressChanged(ProgressBarViewEntity viewEntity)
        {
            if (CreateMobileDescProgressChanged != null)
            {
                CreateMobileDescProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// Marshals the progress event onto the InvokeLabel's thread with a blocking Invoke when
        /// called off that thread.
        /// </summary>
        private void FirereateMobileDescProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel f = new FireProgressChangedDel(FireCreateMobileDescProgressChanged);
                ToolServer.InvokeLabel.Invoke(f, new object[] { viewEntity });
            }
            else
            {
                FireCreateMobileDescProgressChanged(viewEntity);
            }
        }

        /// <summary>
        /// Same marshalling as the progress wrapper, but for the initialisation event.
        /// </summary>
        private void InitalMobileDescThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                InitalCreateMobileDescDel f = new InitalCreateMobileDescDel(InitalMobileDesc);
                ToolServer.InvokeLabel.Invoke(f, new object[] { viewEntity });
            }
            else
            {
                InitalMobileDesc(viewEntity);
            }
        }

        public void InitalMobileDesc(ProgressBarViewEntity viewEntity)
        {
            if (InitalCreateMobileDescEventHanlder != null)
            {
                InitalCreateMobileDescEventHanlder(viewEntity);
            }
        }

        #region ICreateMobileDescService 成员

        public void Start()
        {
            // Nothing runs without the task's shop; the end event is raised at once so the
            // caller's UI still finishes.
            Sys_shop shop = ToolServer.ShopData.GetShopById(CommonData.Task.Shopid);
            if (shop == null)
            {
                FireCreateMobileDescEndThreadSafe();
                return;
            }
            // Both early exits raise the end event synchronously on the calling thread instead of
            // starting the coordinator.
            IList<Sp_generateItem> listGenerateItem = _selectDescItemDao.GetAllGenerateItem(CommonData.Task.Id, shop.Id, -1);
            if (listGenerateItem == null || listGenerateItem.Count <= 0)
            {
                FireCreateMobileDescEndThreadSafe();
                return;
            }

            SpGenerateItemEntity spGenerateItemEntity = new SpGenerateItemEntity();
            spGenerateItemEntity.Shop = shop;
            spGenerateItemEntity.listGenerateItem = listGenerateItem;

            // The coordinator runs on its own thread, so Start returns immediately.
            Thread t = new Thread(new ParameterizedThreadStart(CreatMobileDesc));
            t.Start(spGenerateItemEntity);
        }

        public void ReGenerateMobileDesc(IList<string> listOnlineKeys)
        {
            // Clears the stored descriptions for the given keys, then reloads the generate items
            // for only those keys; the rest mirrors Start.
            _selectDescItemDao.ClearWireDesc(CommonData.Task.Id, listOnlineKeys);
            Sys_shop shop = ToolServer.ShopData.GetShopById(CommonData.Task.Shopid);
            if (shop == null)
            {
                FireCreateMobileDescEndThreadSafe();
                return;
            }
            IList<Sp_generateItem> listGenerateItem = _selectDescItemDao.GetAllGenerateItemByOnlineKey(CommonData.Task.Id, shop.Id, listOnlineKeys);
            if (listGenerateItem == null || listGenerateItem.Count <= 0)
            {
                FireCreateMobileDescEndThreadSafe();
                return;
            }

            SpGenerateItemEntity spGenerateItemEntity = new SpGenerateItemEntity();
            spGenerateItemEntity.Shop = shop;
            spGenerateItemEntity.listGenerateItem = listGenerateItem;

            Thread t = new Thread(new ParameterizedThreadStart(CreatMobileDesc));
            t.Start(spGenerateItemEntity);
        }
        /// <summary>
        /// 生成商品手机详情
        /// </summary>
        /// <param name="generateItems"></param>
        public void CreatMobileDesc(object generateItems)
        {
            try
            {
                // Any argument other than an SpGenerateItemEntity leaves this null, so the next
                // line throws into the catch below, which logs the error and clears _inExc.
                SpGenerateItemEntity spGenerateItemEntity = generateItems as SpGenerateItemEntity;
                IList<Sp_generateItem> listGenerateItem = spGenerateItemEntity.listGenerateItem;
                Sys_shop shop = spGenerateItemEntity.Shop;

                // A new counter object for each run; SetTaskAndProgressInfo and the workers read
                // and update it, so it must exist before either of them runs.
                DownloadEndViewEntity = new DownloadEndViewEntity();
                Sp_taskParms spTaskParms = _spTaskDao.GetSpTaskParmsById(CommonData.Task.Id);
                if (spTaskParms != null)
                {
                    _genarateWhenHas = spTaskParms.Genaratewhenhas;
                }

                _inExc = true;
                int failCount = 0;
                int successCount = 0;
                // Items in the Success or Fail state are only counted, and every other state is
                // queued as pending. Example: 10 items with 3 Success, 1 Fail and 6 in other
                // states give successCount 3, failCount 1 and six queued keys.
                _onlinekeyList = new List<String>();
                foreach (var item in listGenerateItem)
                {
                    if (item.Generatestate == (int)GenerateItemStateEnum.Success)
                    {
                        successCount++;
                    }
                    else if (item.Generatestate == (int)GenerateItemStateEnum.Fail)
                    {
                        failCount++;
                    }
                    else
                    {
                        _onlinekeyList.Add(item.Onlinekey);
                    }
                }
                // Every item is already finished, so no workers start and the finally block
                // fires the end event.
                if (_onlinekeyList.Count <= 0)
                {
                    return;
                }
                // Progress starts at the already-finished count; in the example above, MaxValue is
                // 10 and CurValue is 4, so the bar continues instead of restarting.
                ProgressBarViewEntity pBarViewEntity = new ProgressBarViewEntity();
                pBarViewEntity.MaxValue = listGenerateItem.Count;
                pBarViewEntity.CurValue = successCount + failCount;

                DownloadEndViewEntity.TotalCount = listGenerateItem.Count;
                DownloadEndViewEntity.SuccessCount = successCount;
                DownloadEndViewEntity.FailCount = failCount;

                SetTaskAndProgressInfo(ref pBarViewEntity);
                // The starting progress goes out through the init event and, after a one-second
                // pause, again as a progress change.
                InitalMobileDescThreadSafe(pBarViewEntity);
                Thread.Sleep(1000);
                FirereateMobileDescProgressChangedThreadSafe(pBarViewEntity);

                // Lookups are loaded in bulk once so workers never query per item; a null item or
                // content list leaves its dictionary empty, and then every item fails in the
                // worker.
                dicItemIdAndItemContent = new Dictionary<int, Sp_itemContent>();
                dicItemIdAndWirelessDesc = new Dictionary<int, Sp_wirelessDesc>();
                dicOnlineKeyAndItem = new Dictionary<string, Sp_item>();
                IList<Sp_itemContent> listAllSpItemContent = _selectDescItemDao.GetAllSpItemContent();
                IList<Sp_wirelessDesc> listAllSpWirelessDesc = _selectDescItemDao.GetAllSpWirelessDesc();
                IList<Sp_item> listAllSpItem = _selectDescItemDao.GetAllSpItem(shop.Id);
                if (listAllSpItemContent != null)
                {
                    foreach (Sp_itemContent spItemContent in listAllSpItemContent)
                    {
                        dicItemIdAndItemContent[spItemContent.Itemid] = spItemContent;
                    }
                }
                if (listAllSpWirelessDesc != null)
                {
                    foreach (Sp_wirelessDesc spWirelessDesc in listAllSpWirelessDesc)
                    {
                        dicItemIdAndWirelessDesc[spWirelessDesc.Itemid] = spWirelessDesc;
                    }
                }
                if (listAllSpItem != null)
                {
                    foreach (Sp_item item in listAllSpItem)
                    {
                        dicOnlineKeyAndItem[item.Onlinekey] = item;
                    }
                }

                IList<CreateIItemMobileDescEntity> listItem0 = new List<CreateIItemMobileDescEntity>();
                IList<CreateIItemMobileDescEntity> listItem1 = new List<CreateIItemMobileDescEntity>();
                IList<CreateIItemMobileDescEntity> listItem2 = new List<CreateIItemMobileDescEntity>();
                IList<CreateIItemMobileDescEntity> listItem3 = new List<CreateIItemMobileDescEntity>();
                IList<CreateIItemMobileDescEntity> listItem4 = new List<CreateIItemMobileDescEntity>();

                String onlinekey = string.Empty;
                CreateIItemMobileDescEntity createIItemMobileDescEntity = null;
                // Keys are dealt round-robin by index mod 5. Example: 12 keys put indices 0, 5 and
                // 10 in listItem0, 1, 6 and 11 in listItem1, 2 and 7 in listItem2, 3 and 8 in
                // listItem3, and 4 and 9 in listItem4. If _inExc is cleared mid-loop, the undealt
                // keys stay in _onlinekeyList, and the wait below still ends because it also
                // checks _inExc.
                for (int i = 0; i < _onlinekeyList.Count; i++)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    onlinekey = _onlinekeyList[i];

                    createIItemMobileDescEntity = new CreateIItemMobileDescEntity();
                    createIItemMobileDescEntity.OnlineKey = onlinekey;
                    createIItemMobileDescEntity.ShopId = shop.Id;

                    if (i % 5 == 0)
                    {
                        listItem0.Add(createIItemMobileDescEntity);
                    }
                    else if (i % 5 == 1)
                    {
                        listItem1.Add(createIItemMobileDescEntity);
                    }
                    else if (i % 5 == 2)
                    {
                        listItem2.Add(createIItemMobileDescEntity);
                    }
                    else if (i % 5 == 3)
                    {
                        listItem3.Add(createIItemMobileDescEntity);
                    }
                    else
                    {
                        listItem4.Add(createIItemMobileDescEntity);
                    }
                }

                // Only non-empty slices get a thread, so fewer than five keys start fewer workers;
                // as background threads, the workers do not keep the process alive on exit.
                if (listItem0.Count > 0)
                {
                    Thread t0 = new Thread(new ParameterizedThreadStart(BeginCreateMobileDesc));
                    t0.IsBackground = true;
                    t0.Start(listItem0);
                }
                if (listItem1.Count > 0)
                {
                    Thread t0 = new Thread(new ParameterizedThreadStart(BeginCreateMobileDesc));
                    t0.IsBackground = true;
                    t0.Start(listItem1);
                }
                if (listItem2.Count > 0)
                {
                    Thread t0 = new Thread(new ParameterizedThreadStart(BeginCreateMobileDesc));
                    t0.IsBackground = true;
                    t0.Start(listItem2);
                }
                if (listItem3.Count > 0)
                {
                    Thread t0 = new Thread(new ParameterizedThreadStart(BeginCreateMobileDesc));
                    t0.IsBackground = true;
                    t0.Start(listItem3);
                }
                if (listItem4.Count > 0)
                {
                    Thread t0 = new Thread(new ParameterizedThreadStart(BeginCreateMobileDesc));
                    t0.IsBackground = true;
                    t0.Start(listItem4);
                }
            }
            catch (Exception ex)
            {
                // Clearing _inExc makes the finally block skip its wait, and any worker already
                // started stops at its next check.
                Log.WriteLog(ex);
                _inExc = false;
            }
            finally
            {
                // Polls every five seconds until the workers have removed every pending key or the
                // run is stopped; with nothing pending, the loop is skipped and the end event
                // fires at once.
                while (_onlinekeyList != null && _onlinekeyList.Count > 0)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    Thread.Sleep(5 * 1000);
                }
                FireCreateMobileDescEndThreadSafe();

                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Worker loop over one slice of keys. Every key, whatever its outcome, is removed from
        /// _onlinekeyList in the finally block so the coordinator's wait can end. Counter updates
        /// run concurrently across the five workers without a lock; the removal is locked.
        /// </summary>
        private void BeginCreateMobileDesc(object item)
        {
            // Any argument that is not an entity list, null included, ends this worker at once.
            IList<CreateIItemMobileDescEntity> listCreateIItemMobileDescEntity = item as IList<CreateIItemMobileDescEntity>;
            if (listCreateIItemMobileDescEntity == null)
            {
                return;
            }
            String onlinekey;
            int shopId;
            foreach (CreateIItemMobileDescEntity createIItemMobileDescEntity in listCreateIItemMobileDescEntity)
            {
                if (!_inExc)
                {
                    break;
                }
                onlinekey = createIItemMobileDescEntity.OnlineKey;
                shopId = createIItemMobileDescEntity.ShopId;
                try
                {
                    // A key with no matching item in the shop lookup is a failure.
                    if (!dicOnlineKeyAndItem.ContainsKey(onlinekey))
                    {
                        Log.WriteLog("获取商品失败(onlineKey=" + onlinekey + ")");
                        UpdateSPGenerateItem(shopId, onlinekey, GenerateItemStateEnum.Fail);
                        DownloadEndViewEntity.FailCount += 1;
                        continue;
                    }
                    Sp_item spItem = dicOnlineKeyAndItem[onlinekey];
                    // An existing non-empty description skips the item only when _genarateWhenHas
                    // is 0; Exist items add to neither counter, so the progress CurValue stays
                    // that many below MaxValue.
                    if (dicItemIdAndWirelessDesc.ContainsKey(spItem.Id))
                    {
                        string wirelessDesc = dicItemIdAndWirelessDesc[spItem.Id].Wireless_desc;
                        if (!String.IsNullOrEmpty(wirelessDesc) && _genarateWhenHas == 0)
                        {
                            //已生成手机详情
                            UpdateSPGenerateItem(shopId, onlinekey, GenerateItemStateEnum.Exist);
                            continue;
                        }
                    }
                    // An item with no content row, or with empty content, cannot be converted and
                    // fails.
                    if (!dicItemIdAndItemContent.ContainsKey(spItem.Id) || String.IsNullOrEmpty(dicItemIdAndItemContent[spItem.Id].Content))
                    {
                        Log.WriteLog("商品未有描述(onlineKey=" + onlinekey + ")");
                        UpdateSPGenerateItem(shopId, onlinekey, GenerateItemStateEnum.Fail);
                        DownloadEndViewEntity.FailCount += 1;
                        continue;
                    }
                    Sp_itemContent spItemContent = dicItemIdAndItemContent[spItem.Id];
                    // GetMobileDesc also overwrites spItemContent.Content in the shared lookup
                    // with its processed form; an empty result fails the item and writes the
                    // picture log below.
                    string content = GetMobileDesc(spItemContent, spItem);
                    if (!string.IsNullOrEmpty(content))
                    {
                        // Reads the same CreateType setting that GetMobileDesc reads as
                        // isCreateAllPic; when it is true, a shortDesc element holding the name
                        // and a property string is prepended.
                        bool isAddShortDesc = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig<String>("AppConfig", "WirelessDesc", "CreateType", ""));

                        String shortDesc = String.Empty;
                        if (isAddShortDesc)
                        {
                            // Combined strings of 140 or more characters are cut to 138. Example:
                            // a 150-character string keeps its first 138 characters, and a
                            // 139-character one is kept whole.
                            String tempName = spItem.Name + " " + _selectDescItemDao.GetStrSpProperty(spItem.Id, spItem.Name.Length);
                            if (tempName.Length >= 140)
                                tempName = tempName.Substring(0, 138);
                            shortDesc = "<shortDesc>" + tempName + "</shortDesc>";
                        }
                        // Result shape: <wapDesc><shortDesc>…</shortDesc>content</wapDesc>, or
                        // without the shortDesc element when that setting is off.
                        content = "<wapDesc>" + shortDesc + content + "</wapDesc>";
                        //过滤单引号，否则sql出错
                        if (content.Contains("'"))
                        {
                            content = content.Replace("'", "");
                        }
                        _selectDescItemDao.UpdateSpWirelessDesc(spItem.Id, content);
                        // The description is saved before the state is set to Success, and success
                        // is counted only after both calls return; a throw from either call lands
                        // in the catch and counts as a failure.
                        UpdateSPGenerateItem(shopId, onlinekey, GenerateItemStateEnum.Success);
                        DownloadEndViewEntity.SuccessCount += 1;
                    }
                    else
                    {
                        Log.WriteLog("请检查商品描述图片(onlineKey=" + onlinekey + ")");
                        UpdateSPGenerateItem(shopId, onlinekey, GenerateItemStateEnum.Fail);
                        DownloadEndViewEntity.FailCount += 1;
                    }
                    // Rechecking after the work lets Stop take effect before the next key; the
                    // finally block still removes this key and reports progress.
                    if (!_inExc)
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the DAO calls above, fails only this key,
                    // and the loop moves on to the next.
                    Log.WriteLog(ex);
                    UpdateSPGenerateItem(shopId, onlinekey, GenerateItemStateEnum.Fail);
                    DownloadEndViewEntity.FailCount += 1;
                }
                finally
                {
                    // The lock guards the shared list against removals from the other workers
                    // running at the same time; Remove drops the first matching key.
                    lock (_onlinekeyListLock)
                    {
                        _onlinekeyList.Remove(onlinekey);
                    }

                    // Progress is rebuilt from the shared counters and raised directly on this
                    // worker thread, not through the marshalling wrapper.
                    ProgressBarViewEntity pBarViewEntity = new ProgressBarViewEntity();

                    pBarViewEntity.MaxValue = DownloadEndViewEntity.TotalCount;
                    pBarViewEntity.CurValue = DownloadEndViewEntity.FailCount + DownloadEndViewEntity.SuccessCount;
                    SetTaskAndProgressInfo(ref pBarViewEntity);
                    FireCreateMobileDescProgressChanged(pBarViewEntity);
                }
            }
        }

        private string GetMobileDesc(Sp_itemContent spItemContent, Sp_item item)
        {
            // picPath gets a folder for each item under pic\<ToolCode>\, while phonePicPath is one
            // shared folder under pic\MoblePic\<ToolCode>\.
            string picPath = AppConfig.CurrentDomainDirectory + @"pic\" + CommonData.ToolCode + "\\";
            string phonePicPath = AppConfig.CurrentDomainDirectory + @"pic\MoblePic\" + CommonData.ToolCode + "\\";
            // The folder name uses only the CJK characters of the item name, with whitespace and
            // filename-unsafe characters removed.
            string itemName = GetChineseStr(item.Name).Trim().Replace(" ", "").Replace("　", "").Replace("/", "").Replace("\\", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "").Replace("#", "");
            // Folder choice: any remaining invalid filename character gives just the item id; a
            // name of 10 or fewer characters gives the name plus the id; a longer name keeps only
            // its last 10 characters. Example: a 12-character name and item id 57 give characters
            // 3 to 12 followed by 57, and an empty name gives just 57.
            if (itemName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                picPath += spItemContent.Itemid + "\\";
            }
            else if (itemName.Length <= 10)
            {
                picPath += itemName + spItemContent.Itemid + "\\";
            }
            else
            {
                picPath += itemName.Substring(itemName.Length - 10, 10) + spItemContent.Itemid + "\\";
            }
            bool addWithePic = false;
            Dictionary<string, string> dicImgInfo = new Dictionary<string, string>();
            Dictionary<string, string> dicPicUrlAndFullPathName = new Dictionary<string, string>();
            // The returned content replaces spItemContent.Content in place; the same dicImgInfo
            // instance goes to both DownloadContentPic calls, so whatever the first call stores in
            // it reaches the second.
            spItemContent.Content = DownloadContentPic.DownloadItemContentPic(item.Id, spItemContent.Content, picPath, false, false, ref dicPicUrlAndFullPathName, ref addWithePic, null, dicImgInfo);

            // When they are absent from the user config, CreateType falls back to an empty string,
            // IsFilterChar to false, and FilterChar to a built-in comma-separated list.
            bool isCreateAllPic = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig<string>("AppConfig", "WirelessDesc", "CreateType", ""));
            bool isFilterChar = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig<string>("AppConfig", "WirelessDesc", "IsFilterChar", "false"));
            string filterChar = ToolServer.ConfigData.GetUserConfig<string>("AppConfig", "WirelessDesc", "FilterChar", "军队,警察,治愈,淘宝");
            return DownloadContentPic.GetMobileDesc(item.Id, spItemContent.Content, phonePicPath, dicImgInfo, isCreateAllPic, isFilterChar, filterChar);
        }

        /// <summary>
        /// Keeps only the characters in U+4E00–U+9FA5 and joins their runs. Example: 'ABC手机壳2024新款'
        /// gives '手机壳新款'; null, empty or no match gives an empty string.
        /// </summary>
        private string GetChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            Regex objRegex = new Regex(@"[\u4E00-\u9FA5]+");
            MatchCollection mactchCollection = objRegex.Matches(str, 0);
            if (mactchCollection.Count <= 0)
            {
                return string.Empty;
            }
            string strReturnValue = string.Empty;
            for (int i = 0; i < mactchCollection.Count; i++)
            {
                strReturnValue += mactchCollection[i].Value;
            }
            return strReturnValue;
        }

        /// <summary>
        /// Maps the enum to its int value for the DAO; the workers use it to record each key's
        /// outcome.
        /// </summary>
        public void UpdateSPGenerateItem(int shopId, string onlineKey, GenerateItemStateEnum state)
        {
            _selectDescItemDao.UpdateSPGenerateItem(shopId, onlineKey, (int)state);
        }

        /// <summary>
        /// The success and fail counts come from DownloadEndViewEntity, and the remaining count
        /// from the entity's own values. Example: MaxValue 20, CurValue 15, 12 successes and 3
        /// failures read 共20条商品需生成,已成功生成12条,失败3条,剩余5条待生成. When CurValue exceeds MaxValue, the
        /// progress text is blank.
        /// </summary>
        private void SetTaskAndProgressInfo(ref ProgressBarViewEntity pBarViewEntity)
        {
            pBarViewEntity.TaskInfo = "正在进行生成手机详情,请稍候";
            if (pBarViewEntity.MaxValue < pBarViewEntity.CurValue)
            {
                pBarViewEntity.ProgressInfo = "";
                return;
            }
            pBarViewEntity.ProgressInfo = "共" + DataConvert.ToString(pBarViewEntity.MaxValue) + "条商品需生成,";
            pBarViewEntity.ProgressInfo += "已成功生成" + DataConvert.ToString(DownloadEndViewEntity.SuccessCount) + "条,";
            pBarViewEntity.ProgressInfo += "失败" + DataConvert.ToString(DownloadEndViewEntity.FailCount) + "条,";
            pBarViewEntity.ProgressInfo += "剩余" + DataConvert.ToString(pBarViewEntity.MaxValue - pBarViewEntity.CurValue) + "条待生成";
        }

        /// <summary>
        /// Only clears the flag: each worker finishes its current key, and the coordinator's wait
        /// ends at its next five-second poll, after which the end event fires.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        #endregion

        #region ICreateMobileDescService 成员


        /// <summary>
        /// Copies each generate item returned for the state argument 1 into a history row stamped
        /// with the current time, then inserts all rows in one batch; a null or empty result
        /// inserts nothing.
        /// </summary>
        public void InsertHistoryData(int taskId,int shopId)
        {
            IList<Sp_generateItem> list = _selectDescItemDao.GetAllGenerateItem(taskId, shopId, 1);
            IList<Historydata> listhistorydata = new List<Historydata>();
            Historydata historydata = null;
            if (list != null && list.Count>0)
            {
                foreach (Sp_generateItem item in list)
                {
                    historydata = new Historydata();
                    historydata.Detailurl = item.Detailurl;
                    historydata.Itemname = item.Name;
                    historydata.Onlinekey = item.Onlinekey;
                    historydata.Shopid = item.Shopid;
                    historydata.Sysid = item.Sysid;
                    historydata.Modifytime = DateTime.Now;
                    listhistorydata.Add(historydata);
                }
                _createResultDao.InsertHistoryData(listhistorydata);
            }
            
     
        }

        #endregion
    }
}
