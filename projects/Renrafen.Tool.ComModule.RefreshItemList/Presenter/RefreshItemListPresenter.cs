/*
 * Runs a refresh of one shop's item list. It looks up the task and shop through the refresh
 * service, gets a download service for the shop's Sysid, and starts the download unless a recent
 * one for the same tool code and shop makes that unnecessary. Progress events from the download
 * service go to a lazily created view. The download's end event is moved to the UI thread and
 * raised as RefreshFinished. Two static dictionaries, shared by every presenter instance, record
 * per tool code and shop whether a refresh is running or has succeeded, and when it last started.
 */
namespace Renrafen.Tool.ComModule.RefreshItemList.Presenter
{
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
    using Renrafen.Tool.ComModule.RefreshItemList.IService;
    using Renrafen.Tool.ComModule.RefreshItemList.View;
    using Renrafen.Tool.ComModule.RefreshItemList.ViewEntity;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Renrafen.CommonUtil;

    internal class RefreshItemListPresenter : CommonBasePresenter, IRefreshItemListPresenter
    {
        private delegate void FireDownloadFinishedDel(bool downloadSuc);

        /// <summary>
        /// Keyed by ToolCode + "_" + shop Id, so tool code "A" and shop 12 give "A_12". The value
        /// is true while a download runs or after it succeeded. FireRefreshFinished and StopRefresh
        /// write false, which lets the next start download again.
        /// </summary>
        private static Dictionary<string, bool> _shopIsRefreshDic = new Dictionary<string, bool>();
        /// <summary>
        /// Start time of the last download per key. It is stored as DateTime.Now.ToString() and
        /// parsed back with DataConvert.ToDateTime to decide whether a new download is needed.
        /// </summary>
        private static Dictionary<string, string> _shopRefreshTime = new Dictionary<string, string>();
        private IRefreshItemListService _refreshItemListService = null;
        private RefreshItemListView _refreshItemListView = null;
        /// <summary>
        /// Set by Start or StartByShopId and cleared by StopRefresh. FireRefreshFinished only
        /// touches the dictionaries while it is set.
        /// </summary>
        private Sys_shop _shop = null;
        private IDownloadItemListService _downloadItemListService = null;
        private RefreshEndEventHandler _refreshFinished;

        /// <summary>
        /// Registering the service lets later ToolCode assignments reach it. The value copied here
        /// is whatever the base holds now, which is null for a new instance.
        /// </summary>
        public RefreshItemListPresenter(IRefreshItemListService refreshItemListService)
        {
            this._refreshItemListService = refreshItemListService;
            this._refreshItemListService.ToolCode = base.ToolCode;
            base.RegisterService(this._refreshItemListService);
        }

        /// <summary>
        /// Swaps in the download service for the current shop's Sysid, so _shop must be set before
        /// the call. The old service's handlers are removed first so that events are not delivered
        /// to this presenter twice. Returns false when the refresh service has no download service
        /// for that Sysid.
        /// </summary>
        private bool Initial()
        {
            if (this._downloadItemListService != null)
            {
                try
                {
                    this._downloadItemListService.ProgressChanged -= new ProgressChangedEventHandler(this._refreshItemListService_ProgressChanged);
                    this._downloadItemListService.DownloadEnd -= new DownloadEndEventHandler(this.FireDownloadFinishedSafe);
                }
                catch
                {
                }
            }
            this._downloadItemListService = this._refreshItemListService.GetDownloadItemListService(this._shop.Sysid);
            if (this._downloadItemListService == null)
            {
                return false;
            }
            this._downloadItemListService.ProgressChanged += new ProgressChangedEventHandler(this._refreshItemListService_ProgressChanged);
            this._downloadItemListService.DownloadEnd += new DownloadEndEventHandler(this.FireDownloadFinishedSafe);
            // This service is not registered with RegisterService, so it gets the tool code here
            // on each run.
            this._downloadItemListService.ToolCode = base.ToolCode;
            return true;
        }

        /// <summary>
        /// A missing task, shop or download service ends the run at once with a failed
        /// RefreshFinished. Otherwise the shared entries decide what happens. With no entry or a
        /// false flag, a download starts. With a true flag and a start time under 0.001 minutes
        /// (0.06 seconds) old, or with no recorded time, success is reported without downloading.
        /// With a true flag and an older time, the download restarts.
        /// </summary>
        public void Start(int taskId)
        {
            Sp_task task = this._refreshItemListService.GetTaskById(taskId);
            if (task == null)
            {
                this.FireDownloadFinishedSafe(false);
            }
            else
            {
                this._shop = this._refreshItemListService.GetShopById(task.Shopid);
                if (this._shop == null)
                {
                    this.FireDownloadFinishedSafe(false);
                }
                else
                {
                    if (!this.Initial())
                    {
                        this.FireDownloadFinishedSafe(false);
                    }
                    else
                    {
                        if (_shopIsRefreshDic.ContainsKey(base.ToolCode + "_" + this._shop.Id))
                        {
                            if (!_shopIsRefreshDic[base.ToolCode + "_" + this._shop.Id])
                            {
                                // Flag and time are recorded before the download starts, so a call
                                // for the same key inside the reuse window is answered without a
                                // second download.
                                _shopIsRefreshDic[base.ToolCode + "_" + this._shop.Id] = true;
                                _shopRefreshTime[base.ToolCode + "_" + this._shop.Id] = System.DateTime.Now.ToString();
                                this._downloadItemListService.StartDownload(this._shop);
                            }
                            else
                            {
                                if (_shopRefreshTime.ContainsKey(base.ToolCode + "_" + this._shop.Id))
                                {
                                    System.DateTime time = DataConvert.ToDateTime(_shopRefreshTime[base.ToolCode + "_" + this._shop.Id]);
                                    if (time.AddMinutes(0.001) > System.DateTime.Now)
                                    {
                                        this.FireRefreshFinished(true);
                                    }
                                    else
                                    {
                                        _shopRefreshTime[base.ToolCode + "_" + this._shop.Id] = System.DateTime.Now.ToString();
                                        this._downloadItemListService.StartDownload(this._shop);
                                    }
                                }
                                else
                                {
                                    this.FireRefreshFinished(true);
                                }
                            }
                        }
                        else
                        {
                            _shopIsRefreshDic[base.ToolCode + "_" + this._shop.Id] = true;
                            _shopRefreshTime[base.ToolCode + "_" + this._shop.Id] = System.DateTime.Now.ToString();
                            this._downloadItemListService.StartDownload(this._shop);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the same decision as Start but begins from a shop id, and its reuse window is five
        /// minutes. A download started at t answers calls until t + 5 minutes with success and no
        /// new download.
        /// </summary>
        public void StartByShopId(int shopId)
        {
            this._shop = this._refreshItemListService.GetShopById(shopId);
            if (this._shop == null)
            {
                this.FireDownloadFinishedSafe(false);
            }
            else
            {
                if (!this.Initial())
                {
                    this.FireDownloadFinishedSafe(false);
                }
                else
                {
                    if (_shopIsRefreshDic.ContainsKey(base.ToolCode + "_" + this._shop.Id))
                    {
                        if (!_shopIsRefreshDic[base.ToolCode + "_" + this._shop.Id])
                        {
                            _shopIsRefreshDic[base.ToolCode + "_" + this._shop.Id] = true;
                            _shopRefreshTime[base.ToolCode + "_" + this._shop.Id] = System.DateTime.Now.ToString();
                            this._downloadItemListService.StartDownload(this._shop);
                        }
                        else
                        {
                            if (_shopRefreshTime.ContainsKey(base.ToolCode + "_" + this._shop.Id))
                            {
                                System.DateTime time = DataConvert.ToDateTime(_shopRefreshTime[base.ToolCode + "_" + this._shop.Id]);
                                if (time.AddMinutes(5.0) > System.DateTime.Now)
                                {
                                    this.FireRefreshFinished(true);
                                }
                                else
                                {
                                    _shopRefreshTime[base.ToolCode + "_" + this._shop.Id] = System.DateTime.Now.ToString();
                                    this._downloadItemListService.StartDownload(this._shop);
                                }
                            }
                            else
                            {
                                this.FireRefreshFinished(true);
                            }
                        }
                    }
                    else
                    {
                        _shopIsRefreshDic[base.ToolCode + "_" + this._shop.Id] = true;
                        _shopRefreshTime[base.ToolCode + "_" + this._shop.Id] = System.DateTime.Now.ToString();
                        this._downloadItemListService.StartDownload(this._shop);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the download to stop, sets the shop's flag to false so the next start downloads
        /// afresh, and reports failure. The download service below raises no end event once
        /// stopped, so for that service this call is what raises RefreshFinished for a cancelled
        /// run.
        /// </summary>
        public void StopRefresh()
        {
            this._downloadItemListService.StopDownload();
            if (this._shop != null)
            {
                _shopIsRefreshDic[base.ToolCode + "_" + this._shop.Id] = false;
                this._shop = null;
            }
            this.FireRefreshFinished(false);
        }

        /// <summary>
        /// Detaches the view from its parent, disposes it and drops the reference, so a later
        /// DisplayView read builds a new view.
        /// </summary>
        public void Dispose()
        {
            if (this._refreshItemListView != null)
            {
                this._refreshItemListView.Parent = null;
                this._refreshItemListView.Dispose();
                this._refreshItemListView = null;
            }
        }

        /// <summary>
        /// Writes the outcome into the shared flag, but only for a key already present, then raises
        /// RefreshFinished. Success keeps the entry true so starts inside the reuse window skip the
        /// download; failure sets it false so the next start downloads.
        /// </summary>
        private void FireRefreshFinished(bool downloadSuc)
        {
            if (((this._shop != null) && (_shopIsRefreshDic != null)) && _shopIsRefreshDic.ContainsKey(base.ToolCode + "_" + this._shop.Id))
            {
                _shopIsRefreshDic[base.ToolCode + "_" + this._shop.Id] = downloadSuc;
            }
            if (this._refreshFinished != null)
            {
                this._refreshFinished();
            }
        }

        /// <summary>
        /// Handles DownloadEnd and the early failures in Start. Off the UI thread it runs
        /// FireRefreshFinished through a blocking Invoke on ToolServer.InvokeLabel. Any exception,
        /// including one from RefreshFinished handlers, is logged and not rethrown.
        /// </summary>
        private void FireDownloadFinishedSafe(bool downloadSuc)
        {
            try
            {
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    FireDownloadFinishedDel method = new FireDownloadFinishedDel(this.FireRefreshFinished);
                    ToolServer.InvokeLabel.Invoke(method, new object[] { downloadSuc });
                }
                else
                {
                    this.FireRefreshFinished(downloadSuc);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
            }
        }

        /// <summary>
        /// Reading RefreshItemListView creates the view on first use.
        /// </summary>
        private void _refreshItemListService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            this.RefreshItemListView.SetCurrentProgress(viewEntity);
        }

        /// <summary>
        /// The synchronized accessors lock on this instance while handlers are combined or removed.
        /// </summary>
        public event RefreshEndEventHandler RefreshFinished
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._refreshFinished = (RefreshEndEventHandler)Delegate.Combine(this._refreshFinished, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._refreshFinished = (RefreshEndEventHandler)Delegate.Remove(this._refreshFinished, value);
            }
        }

        /// <summary>
        /// Creates the view on first read and hands it this presenter, so from then on the view and
        /// the presenter reference each other.
        /// </summary>
        private RefreshItemListView RefreshItemListView
        {
            get
            {
                if (this._refreshItemListView == null)
                {
                    this._refreshItemListView = new RefreshItemListView();
                    this._refreshItemListView.RefreshItemListPresenter = this;
                }
                return this._refreshItemListView;
            }
        }

        public UserControl DisplayView
        {
            get
            {
                return this.RefreshItemListView;
            }
        }
    }
}
