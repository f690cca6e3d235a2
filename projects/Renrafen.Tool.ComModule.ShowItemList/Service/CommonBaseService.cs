/*
 * Generates a mobile description for each item in a list on background threads and reports
 * progress and completion to UI subscribers. Start hands the arguments to a coordinator thread,
 * which starts one worker per item id, holding the number of live workers at or below
 * PublicParameter.MaxTheadNumForDownPic through a counter kept under a lock. Each worker loads the
 * item and its content through the DAO, downloads the content pictures into a per-item folder,
 * builds the wireless description and writes it back. The flags _inExc and _uccorError are shared
 * by all threads: Stop clears the first, the picture download can set the second, and either one
 * ends the launching and the waiting.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.Service {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.Commom;
    
    
    /// <summary>
    /// Keeps the tool code and the DAOs added through RegisterDao. The ToolCode setter copies the
    /// value into each DAO registered at that moment, so a DAO registered later keeps its old value
    /// until ToolCode is assigned again.
    /// </summary>
    public class CommonBaseService {
        
        private string _toolCode = null;
        
        private System.Collections.Generic.IList<Renrafen.ToolBox.Common.ICommonDaoBase> _daoList = new System.Collections.Generic.List<Renrafen.ToolBox.Common.ICommonDaoBase>();
        
        protected void RegisterDao(Renrafen.ToolBox.Common.ICommonDaoBase dao) {
            this._daoList.Add(dao);
        }
        
        public string ToolCode {
            get {
                return this._toolCode;
            }
            set {
                this._toolCode = value;
                foreach (Renrafen.ToolBox.Common.ICommonDaoBase dao in _daoList) {
                    dao.ToolCode = value;
                }
            }
        }
        
        public CommonBaseService() {
        }
    }
    
    /// <summary>
    /// Callers wire up the two events, call Start, and may call Stop at any time. CompletedEvent is
    /// raised once per run, whether the run ends normally, by Stop, by error or by an exception.
    /// </summary>
    internal class ProgressBarWithCancelService : CommonBaseService, Renrafen.Tool.ComModule.ShowItemList.IService.IProgressBarWithCancelService, Renrafen.ToolBox.Common.ICommonServiceBase, Renrafen.ToolBox.Common.IServiceBase {
        
        /// <summary>
        /// Number of worker threads that have called AddThread and not yet RemoveThread. It changes
        /// only under _lockObj and the coordinator reads it through ThreadCount.
        /// </summary>
        private int _threadCount = 0;
        
        /// <summary>
        /// Items finished without an exception, skipped items included. Workers increment it and
        /// FireProgress clamps it to the total before display.
        /// </summary>
        private int _curItemCount = 0;
        
        private int _totalItemCount = 0;
        
        /// <summary>
        /// Passed by ref into DownloadItemContentPic, which may set it. Once true, the coordinator
        /// stops starting workers and stops waiting for them.
        /// </summary>
        private bool _uccorError = false;
        
        /// <summary>
        /// True while a run is active. Stop clears it so the coordinator leaves its loops.
        /// </summary>
        private bool _inExc = false;
        
        /// <summary>
        /// Starts as null and is passed by ref to every worker's picture download, so the same
        /// dictionary reference is shared across items and across runs.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> _picMovedUrls = null;
        
        /// <summary>
        /// Step counter for the trail of '&gt;' characters that FireProgress draws after the task
        /// text.
        /// </summary>
        private int _curCount = 0;
        
        private Renrafen.Tool.ComModule.ShowItemList.IService.MobileDescChangedEventHandler _progressChangedHandler;
        
        private Renrafen.Tool.ComModule.ShowItemList.IService.MoblieCompletedEventHandler _completedHandler;
        
        /// <summary>
        /// Static, so every instance of this service serialises its counter updates on the same
        /// lock.
        /// </summary>
        private static object _lockObj = new object();
        
        private Renrafen.Tool.ComModule.ShowItemList.IDao.IShowItemListDao _showItemListDao;
        
        private int ThreadCount {
            get {
                return this._threadCount;
            }
        }
        
        private void IntialThread() {
            lock (_lockObj) {
                this._threadCount = 0;
            }
        }
        
        private void AddThread() {
            lock (_lockObj) {
                this._threadCount = (this._threadCount + 1);
            }
        }
        
        private void RemoveThread() {
            lock (_lockObj) {
                this._threadCount = (this._threadCount - 1);
            }
        }
        
        /// <summary>
        /// The accessors are synchronized on the instance so that concurrent subscribe and
        /// unsubscribe calls do not lose a handler.
        /// </summary>
        public event Renrafen.Tool.ComModule.ShowItemList.IService.MobileDescChangedEventHandler ProgressChangedEvent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this._progressChangedHandler = ((Renrafen.Tool.ComModule.ShowItemList.IService.MobileDescChangedEventHandler)(System.Delegate.Combine(this._progressChangedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this._progressChangedHandler = ((Renrafen.Tool.ComModule.ShowItemList.IService.MobileDescChangedEventHandler)(System.Delegate.Remove(this._progressChangedHandler, value)));
            }
        }
        
        public event Renrafen.Tool.ComModule.ShowItemList.IService.MoblieCompletedEventHandler CompletedEvent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this._completedHandler = ((Renrafen.Tool.ComModule.ShowItemList.IService.MoblieCompletedEventHandler)(System.Delegate.Combine(this._completedHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this._completedHandler = ((Renrafen.Tool.ComModule.ShowItemList.IService.MoblieCompletedEventHandler)(System.Delegate.Remove(this._completedHandler, value)));
            }
        }
        
        /// <summary>
        /// The DAO is registered so that a later ToolCode assignment reaches it. ToolCode should be
        /// set before Start, because GetMobileDesc builds its folder paths from it.
        /// </summary>
        public ProgressBarWithCancelService(Renrafen.Tool.ComModule.ShowItemList.IDao.IShowItemListDao showItemListDao) {
            this._showItemListDao = showItemListDao;
            this.RegisterDao(this._showItemListDao);
        }
        
        /// <summary>
        /// Returns at once. The work runs on a new thread that receives the three lists packed into
        /// one MobileFileInfo.
        /// </summary>
        public void Start(System.Collections.Generic.List<int> itemIdList, System.Collections.Generic.List<int> rowIndexList, System.Collections.Generic.IList<int> batchEditTypeList) {
            Thread workThread = new Thread(this.CreatMobileDesc);
            MobileFileInfo createSendTask = new MobileFileInfo();
            createSendTask.ItemIdList = itemIdList;
            createSendTask.RowIndexList = rowIndexList;
            createSendTask.BatchEditTypeList = batchEditTypeList;
            workThread.Start(createSendTask);
        }
        
        private void CreatMobileDesc(object fileObj) {
            try {
                try {
                    // Writes a user configuration value before any item is processed.
                    ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ExportTaobao", "CsvType", "5");
                    // Both flags are reset so that a Stop or an error from an earlier run does not
                    // end this one.
                    this._inExc = true;
                    this._uccorError = false;
                    MobileFileInfo mobileFileInfo = (fileObj as MobileFileInfo);
                    System.Collections.Generic.List<int> idList = mobileFileInfo.ItemIdList;
                    int maxCount = PublicParameter.MaxTheadNumForDownPic;
                    for (int i = 0; (i < idList.Count); i++) {
                        this._totalItemCount = idList.Count;
                        if ((this._uccorError || !this._inExc)) {
                            break;
                        }
                        // Throttle: while the live workers reach the maximum, it fires progress
                        // once a second. For example, with a maximum of 5 and 5 running, it waits
                        // until one worker's RemoveThread brings the count to 4.
                        for (; ((this.ThreadCount >= maxCount) 
                                    && (this._uccorError == false)); ) {
                            if ((this._uccorError || !this._inExc)) {
                                break;
                            }
                            this.FireProgress();
                            Thread.Sleep(1000);
                        }
                        // Checked again after waiting, since Stop or an error may have happened
                        // during the wait.
                        if ((this._uccorError || !this._inExc)) {
                            break;
                        }
                        try {
                            this.FireProgress();
                            Thread pidThread = new Thread(this.DownloadItemContentPicAndCreateMobileDesc);
                            // Background threads do not keep the process alive on exit.
                            pidThread.IsBackground = true;
                            pidThread.Start(idList[i]);
                        }
                        catch (Exception ex) {
                            Log.WriteLog(ex);
                        }
                    }
                    // Each worker increments the counter itself, so this pause gives the workers
                    // started last time to run AddThread before the wait below reads ThreadCount.
                    Thread.Sleep(1000);
                    // Waits, polling every 500 ms, until all workers finish, an error is flagged
                    // or Stop is called. Completion can therefore fire while workers are still
                    // running after a Stop.
                    while (((this.ThreadCount > 0) 
                                && (this._uccorError == false)
                                && this._inExc)) {
                        this.FireProgress();
                        Thread.Sleep(500);
                    }
                    this._inExc = false;
                    this.FireCompletedThreadSafe();
                }
                catch (Exception ex) {
                    Log.WriteLog(ex);
                    this._inExc = false;
                    this.FireCompletedThreadSafe();
                }
            }
            finally {
                Thread.CurrentThread.Abort();
            }
        }
        
        /// <summary>
        /// Worker for one item id. The finally block pairs every AddThread with a RemoveThread,
        /// even when loading or generation throws.
        /// </summary>
        private void DownloadItemContentPicAndCreateMobileDesc(object obj) {
            this.AddThread();
            try {
                try {
                    System.Int32 itemId = ((System.Int32)(obj));
                    Sp_item item = this._showItemListDao.GetItem(itemId);
                    Sp_itemContent spItemContent = this._showItemListDao.GetItemContent(itemId);
                    // Only items with non-empty content text and a non-empty name are processed.
                    // The others still count as done below.
                    if (((spItemContent != null) 
                                && (!string.IsNullOrEmpty(spItemContent.Content) &&
                                ((item != null) && !string.IsNullOrEmpty(item.Name))))) {
                        this.GetMobileDesc(spItemContent, item);
                    }
                    // Skipped items increment this too, but an exception jumps past it, so failed
                    // items are not counted.
                    this._curItemCount++;
                }
                catch (Exception ex) {
                    Log.WriteLog("生成手机详情失败", ex);
                }
            }
            finally {
                this.RemoveThread();
                Thread.CurrentThread.Abort();
            }
        }
        
        private void GetMobileDesc(Sp_itemContent spItemContent, Sp_item item) {
            // The configuration default is "true". With that default, only items whose
            // WirelessDesc is empty are regenerated, and existing descriptions are left alone.
            string isNewCreateMobileDesc = ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MobileDesc", "IsNewCreateMobileDesc", "true");
            if (((DataConvert.ToBoolean(isNewCreateMobileDesc) == false) 
                        || string.IsNullOrEmpty(spItemContent.WirelessDesc))) {
                // Pictures go under <app dir>\pic\<ToolCode>\ and mobile pictures go under <app
                // dir>\pic\MoblePic\<ToolCode>\.
                string dir = (AppConfig.CurrentDomainDirectory + ("pic\\" 
                                + (ToolCode + "\\")));
                string moblieDir = (AppConfig.CurrentDomainDirectory + ("pic\\MoblePic\\" 
                                + (ToolCode + "\\")));
                // Keeps only the Chinese characters of the name, then strips spaces, full-width
                // spaces and characters that are illegal or awkward in paths.
                string name = this.GetChineseStr(item.Name).Trim().Replace(" ", "").Replace("　", "").Replace("/", "").Replace("\\", "").Replace(":", "").Replace("*", "").Replace("?", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "").Replace("#", "");
                // If the name still holds an invalid file-name character, the folder is named by
                // the item id alone.
                if ((name.IndexOfAny(Path.GetInvalidFileNameChars())
                            >= 0)) {
                    dir = (dir + (item.Id
                                + "\\"));
                }
                else {
                    // A name with no Chinese characters has length 0 and gives a folder named just
                    // by the id. A 12-character name gives its last 10 characters followed by the
                    // id, for example "...<10 chars>345\" for item 345.
                    if ((name.Length <= 10)) {
                        dir = (dir + (name 
                                    + (item.Id
                                    + "\\")));
                    }
                    else {
                        dir = (dir + (name.Substring((name.Length - 10), 10) 
                                    + (item.Id
                                    + "\\")));
                    }
                }
                // The same dictionary instance is handed to the picture download and then to
                // GetMobileDesc.
                System.Collections.Generic.Dictionary<string, string> sizeAndUrlDic = new System.Collections.Generic.Dictionary<string, string>();
                // The content is replaced by what the download returns, and that returned text is
                // what the mobile description is built from.
                spItemContent.Content = Renrafen.Tool.ComModule.Commom.DownloadContentPic.DownloadItemContentPic(item.Id, spItemContent.Content, dir, false, false,
                    ref this._picMovedUrls, ref this._uccorError, null, sizeAndUrlDic);
                bool isFilterChar = DataConvert.ToBoolean(ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "WirelessDesc", "IsFilterChar", "false"));
                string filterChar = ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "WirelessDesc", "FilterChar", "军队,警察,治愈,淘宝");
                string wirelssDesc = Renrafen.Tool.ComModule.Commom.DownloadContentPic.GetMobileDesc(item.Id, spItemContent.Content,
                    moblieDir, sizeAndUrlDic,
                    false, isFilterChar, filterChar);
                // The description is wrapped in <wapDesc> tags only when one was produced.
                // Otherwise WirelessDesc keeps its previous value.
                if (!string.IsNullOrEmpty(wirelssDesc)) {
                    wirelssDesc = ("<wapDesc>" + (wirelssDesc + "</wapDesc>"));
                    spItemContent.WirelessDesc = wirelssDesc;
                }
                // The update object carries only WirelessDesc, Id and Modifydate, rather than the
                // full loaded content.
                Sp_itemContent updateSpItemContent = new Sp_itemContent();
                updateSpItemContent.WirelessDesc = spItemContent.WirelessDesc;
                updateSpItemContent.Id = spItemContent.Id;
                updateSpItemContent.Modifydate = DateTime.Now;
                this._showItemListDao.UpdateSpItemContent(updateSpItemContent);
            }
        }
        
        /// <summary>
        /// _curCount cycles 14→15→0→1, so the trail runs from 0 to 15 '&gt;' characters and
        /// restarts. The total is raised to at least 1, and the current count is clamped so that
        /// the remaining count is never negative. For example, a total of 0 is shown as "1 total".
        /// </summary>
        private void FireProgress() {
            if ((this._curCount >= 15)) {
                this._curCount = 0;
            }
            else {
                this._curCount = (this._curCount + 1);
            }
            string point = string.Empty;
            for (int i = 0; (i < this._curCount); i++) {
                point = (point + ">");
            }
            int totalCount = this._totalItemCount;
            int curCount = this._curItemCount;
            if ((totalCount <= 0)) {
                totalCount = 1;
            }
            if ((curCount > totalCount)) {
                curCount = totalCount;
            }
            string taskInfo = ("正在生成手机详情，请耐心等候" + point);
            string currentProgressInfo = string.Format("共{0}条商品需要生成，已生成{1}条，剩余{2}条", totalCount, curCount, (totalCount - curCount));
            this.FireProgressChangedThreadSafe(totalCount, curCount, currentProgressInfo, taskInfo);
        }
        
        /// <summary>
        /// Joins every run of characters in U+4E00–U+9FA5 in order. For example, "ab中文12字" gives
        /// "中文字", and null, empty or non-Chinese input gives an empty string.
        /// </summary>
        private string GetChineseStr(string str) {
            if (string.IsNullOrEmpty(str)) {
                return string.Empty;
            }
            Regex r = new Regex("[\\u4E00-\\u9FA5]+");
            MatchCollection mc = r.Matches(str, 0);
            if ((mc.Count <= 0)) {
                return string.Empty;
            }
            string chineseText = string.Empty;
            for (int i = 0; (i < mc.Count); i++) {
                chineseText = (chineseText + mc[i].Value);
            }
            return chineseText;
        }
        
        private void FireCompleted() {
            if ((this._completedHandler != null)) {
                this._completedHandler();
            }
        }
        
        /// <summary>
        /// When called off the thread that owns InvokeLabel, Control.Invoke runs the handler on
        /// that thread and blocks the caller until it returns.
        /// </summary>
        private void FireCompletedThreadSafe() {
            if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired) {
                Renrafen.Tool.ComModule.ShowItemList.IService.MoblieCompletedEventHandler d = new Renrafen.Tool.ComModule.ShowItemList.IService.MoblieCompletedEventHandler(this.FireCompleted);
                ToolBox.Tool.ToolServer.InvokeLabel.Invoke(d);
            }
            else {
                this.FireCompleted();
            }
        }
        
        private void FireProgressChanged(int maxValue, int currentValue, string currentProgressInfo, string taskinfo) {
            if ((this._progressChangedHandler != null)) {
                this._progressChangedHandler(maxValue, currentValue, currentProgressInfo, taskinfo);
            }
        }
        
        private void FireProgressChangedThreadSafe(int maxValue, int currentValue, string currentProgressInfo, string taskinfo) {
            if (ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired) {
                Renrafen.Tool.ComModule.ShowItemList.IService.MobileDescChangedEventHandler d = new Renrafen.Tool.ComModule.ShowItemList.IService.MobileDescChangedEventHandler(this.FireProgressChanged);
                ToolBox.Tool.ToolServer.InvokeLabel.Invoke(d, maxValue, currentValue, currentProgressInfo, taskinfo);
            }
            else {
                this.FireProgressChanged(maxValue, currentValue, currentProgressInfo, taskinfo);
            }
        }
        
        /// <summary>
        /// Only clears the flag. Running workers are not interrupted, and the coordinator stops
        /// starting workers, leaves its wait and raises completion.
        /// </summary>
        public void Stop() {
            this._inExc = false;
        }
    }
    
    /// <summary>
    /// Bundles Start's arguments into the single object that a parameterized thread start accepts.
    /// </summary>
    internal class MobileFileInfo {
        
        private System.Collections.Generic.List<int> _itemIdList;
        
        private System.Collections.Generic.List<int> _rowIndexList;
        
        private System.Collections.Generic.IList<int> _batchEditTypeList;
        
        public System.Collections.Generic.List<int> ItemIdList {
            get {
                return this._itemIdList;
            }
            set {
                this._itemIdList = value;
            }
        }
        
        public System.Collections.Generic.List<int> RowIndexList {
            get {
                return this._rowIndexList;
            }
            set {
                this._rowIndexList = value;
            }
        }
        
        public System.Collections.Generic.IList<int> BatchEditTypeList {
            get {
                return this._batchEditTypeList;
            }
            set {
                this._batchEditTypeList = value;
            }
        }
    }
}
