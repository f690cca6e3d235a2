/*
 * Downloads item details for the current task, shows progress in a bar, and starts the
 * picture-and-audio editing presenter when downloading ends. Start updates the task, opens and
 * sets up the bar, then starts the service. The service's progress and end events, wired in the
 * constructor, drive the bar and that hand-off.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.View;
using jalrero.CreateVideo.IService;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;

namespace jalrero.CreateVideo.Presenter
{
    public class DownLoadItemDetailPresemter : IDownLoadItemDetailPresemter, IPresenterBase
    {
        ISPTaskService _spTaskService;
        IDownLoadItemService _downLoadItemService;

        ProgreessBarView _progreessBarView;
        IEditPicAndAddAudioPresenter editPicAndAddAudioPresenter;

        /// <summary>
        /// Subscribes once per instance, so the service's progress and end events reach this
        /// presenter.
        /// </summary>
        public DownLoadItemDetailPresemter(IDownLoadItemService downLoadItemService, ISPTaskService spTaskService)
        {
            _downLoadItemService = downLoadItemService;
            _spTaskService = spTaskService;

            _downLoadItemService.DownloadItemInfoProgressChanged += new ProgressChangedEventHandler(ProgressChangedEvent);
            _downLoadItemService.DownloadEnd += new DownloadEndEventHandler(DownLoadEndEvent);
        }

        #region IDownLoadItemDetailPresemter 成员

        public ProgreessBarView ProgreessBarView
        {
            // Each read builds a new view and replaces the field, so later progress goes to the
            // newest view.
            get
            {
                return _progreessBarView = new ProgreessBarView();
            }
        }

        public void ProgressChangedEvent(ProgressBarViewEntity viewEntity)
        {
            _progreessBarView.SetProgress(viewEntity);
        }

        public IEditPicAndAddAudioPresenter EditPicAndAddAudioPresenter
        {
            get
            {
                // Fetched on the first download end, then reused.
                if (editPicAndAddAudioPresenter == null)
                {
                    editPicAndAddAudioPresenter = ObjectGetter.GetPresenter<IEditPicAndAddAudioPresenter>();
                }
                return editPicAndAddAudioPresenter;
            }
        }

        public void DownLoadEndEvent()
        {
            this.EditPicAndAddAudioPresenter.Start();
        }

        public void Start(IList<Sp_waitDownloadItem> listSpWaitDownLoadItem)
        {
            // A null or empty list means loading every waiting item for the current task's id and
            // shop id.
            if (listSpWaitDownLoadItem == null || listSpWaitDownLoadItem.Count == 0)
            {
                listSpWaitDownLoadItem = _downLoadItemService.GetAllWaitDownloadItem(CommonData.Task.Id, CommonData.Task.Shopid);
            }

            // A service result that is empty but not null still goes ahead, with a bar maximum of
            // 0.
            if (listSpWaitDownLoadItem == null)
            {
                return;
            }

            // The task is stored back in CommonData so other code sees the updated state.
            Sp_task spTask = CommonData.Task;
            spTask.Uploadstate = 3;
            spTask.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(spTask);
            CommonData.Task = spTask;

            // This must come first because it creates the view that InitialView and the progress
            // handler use.
            ProgreessBarView.ShowView(false);
            ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();
            progressBarViewEntity.ProgressInfo = "正在初始化";
            progressBarViewEntity.MaxValue = listSpWaitDownLoadItem.Count;
            progressBarViewEntity.CurValue = 0;
            progressBarViewEntity.TaskInfo = "正在下载选中的商品详情，请稍候";
            _progreessBarView.InitialView(progressBarViewEntity);
            
           // Called last so progress events find a bar that is already set up.
           _downLoadItemService.StartDownload(listSpWaitDownLoadItem);
           
        }
        #endregion
    }
}
