/*
 * Connects the item-detail download service to a progress bar and then hands off to
 * mobile-description generation. The constructor subscribes to the service's progress and end
 * events. Start works out which items to download, marks the current task as downloading, opens a
 * fresh progress bar and starts the download. Progress events move that bar, and the end event
 * passes the same bar to the create-mobile-description presenter so generation carries on in one
 * window.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IView;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;

namespace jalrero.WirelessDesc.Presenter
{
    /// <summary>
    /// 下载商品明细presenter
    /// </summary>
    public class DownLoadItemDetailPresemter : IDownLoadItemDetailPresemter
    {
        #region private
        private ISPTaskService _spTaskService;
        private IDownLoadItemService _downLoadItemService;
        public ICreateMobileDescPresenter _createMobileDescPresenter;
        /// <summary>
        /// Holds the bar that the event handlers and the generation step use; it is only set when
        /// the ProgreessBarView property is read.
        /// </summary>
        private ProgreessBarView _progreessBarView;
        #endregion

        public DownLoadItemDetailPresemter(IDownLoadItemService downLoadItemService, ISPTaskService spTaskService)
        {
            _downLoadItemService = downLoadItemService;
            _spTaskService = spTaskService;
            // Subscribed once per presenter instance, so every download run by this service
            // reports back here.
            _downLoadItemService.DownloadItemInfoProgressChanged += new ProgressChangedEventHandler(ProgressChangedEvent);
            _downLoadItemService.DownloadEnd += new DownloadEndEventHandler(DownLoadEndEvent);
        }

        #region props
        public ICreateMobileDescPresenter CreateMobileDescPresenter
        {
            get
            {
                if (_createMobileDescPresenter == null)
                {
                    _createMobileDescPresenter = ObjectGetter.GetPresenter<ICreateMobileDescPresenter>();
                }
                return _createMobileDescPresenter;
            }
        }

        public ProgreessBarView ProgreessBarView
        {
            get
            {
                // Each read builds a new view and replaces the stored one. Start reads it exactly
                // once, so the handlers keep updating the bar Start opened; another read would
                // point them at a different bar.
                return _progreessBarView = new ProgreessBarView();
            }
        }

        #endregion

        /// <summary>
        /// 下载详情进度条
        /// </summary>
        /// <param name="viewEntity"></param>
        public void ProgressChangedEvent(ProgressBarViewEntity viewEntity)
        {
            // Uses the backing field, so Start must already have created the bar before any
            // progress event arrives.
            _progreessBarView.SetProgress(viewEntity);
        }

        /// <summary>
        /// 详情下载完毕。接下来进行生成无线详情
        /// </summary>
        public void DownLoadEndEvent()
        {
            // The same bar instance goes to generation so its progress continues in the window
            // already open.
            CreateMobileDescPresenter.Start(_progreessBarView);
        }

        /// <summary>
        /// 启动下载详情。并且初始化进度条
        /// </summary>
        /// <param name="listSpWaitDownLoadItem">待下载的商品明细集合</param>
        public void Start(IList<Sp_waitDownloadItem> listSpWaitDownLoadItem)
        {
            //若foreach本方法时，没有传入列表参数，则加载全部列表
            if (listSpWaitDownLoadItem == null || listSpWaitDownLoadItem.Count == 0)
            {
                // A null or empty argument means "everything still waiting" for the current task
                // and shop, so CommonData.Task must be set before Start is called.
                listSpWaitDownLoadItem = _downLoadItemService.GetAllWaitDownloadItem(CommonData.Task.Id,CommonData.Task.Shopid);
            }
            if (listSpWaitDownLoadItem == null)
            {
                // Only a null list from the service stops here; an empty list goes on and opens a
                // bar with MaxValue 0.
                return;
            }
            Sp_task curTask = CommonData.Task;
            // Sets Uploadstate to 3 when downloading starts, after SaveAndStartDownLoad has set 2.
            // The task is saved and then put back into CommonData.
            curTask.Uploadstate = 3;
            curTask.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(curTask);
            CommonData.Task = curTask;
            ProgreessBarView.ShowView(false);
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            viewEntity.ProgressInfo = "正在初始化";//进度条的初始值
            // The bar counts items, so 40 selected items give a range of 0 to 40.
            viewEntity.MaxValue = listSpWaitDownLoadItem.Count;
            viewEntity.CurValue = 0;
            viewEntity.TaskInfo = "正在下载选中的商品详情，请稍候";//左边的提示框的值
            _progreessBarView.InitialView(viewEntity);
            // The bar is set up before the download starts, so the first progress event already
            // has a bar to update.
            _downLoadItemService.StartDownload(listSpWaitDownLoadItem);
        }


    }
}
