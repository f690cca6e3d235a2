/*
 * Shows the generated video details and moves between the neighbouring steps. Every collaborator,
 * whether view, service or presenter, is resolved through ObjectGetter on first use and cached in
 * a field, so the class takes no constructor arguments. Start fills the view with all details and
 * the result entity from the previous step and has the service update items. It then sets
 * CommonData.Task's upload state to 5 and saves it. NextStep opens export progress, and LastStep
 * returns to video settings.
 */
using System;
using System.Collections.Generic;
using jalrero.CreateVideo.IView;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.DbEntity;
using System.Windows.Forms;
using jalrero.CreateVideo.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.CreateVideo.Presenter
{
    public class VideoDetailsPresenter : IVideoDetailsPresenter
    {
        private IVideoDetailsView _videoDetailsView;
        private IVideoSettingPresenter _createVideoPresenter;
        private IVideoDetailsService _videoDetailsService;
        private IExprotVideoPresenter _exprotVideoPresenter;
        private IExprotProgressPresenter _exprotDetailsPresenter;
        private ISPTaskService _spTaskService;

        public IVideoDetailsView VideoDetailsView
        {
            get
            {
                // Resolved on first access and cached; the other properties below follow the same
                // pattern.
                if (_videoDetailsView == null)
                {
                    _videoDetailsView = ObjectGetter.GetView<IVideoDetailsView>();
                }

                return _videoDetailsView;
            }
        }
        public IVideoSettingPresenter CreateVideoPresenter
        {
            get
            {
                if (_createVideoPresenter == null)
                {
                    // Despite its name this holds the video setting presenter, which LastStep
                    // restarts.
                    _createVideoPresenter = ObjectGetter.GetPresenter<IVideoSettingPresenter>();
                }
                return _createVideoPresenter;
            }
        }
        public IVideoDetailsService VideoDetailsService
        {
            get
            {
                if (_videoDetailsService == null)
                {
                    _videoDetailsService = ObjectGetter.GetService<IVideoDetailsService>();
                }
                return _videoDetailsService;
            }
        }
        public IExprotVideoPresenter ExprotVideoPresenter
        {
            get
            {
                if (_exprotVideoPresenter == null)
                {
                    _exprotVideoPresenter = ObjectGetter.GetPresenter<IExprotVideoPresenter>();
                }
                return _exprotVideoPresenter;
            }
        }
        public IExprotProgressPresenter ExprotDetailsPresenter
        {
            get
            {
                if (_exprotDetailsPresenter == null)
                {
                    _exprotDetailsPresenter = ObjectGetter.GetPresenter<IExprotProgressPresenter>();
                }
                return _exprotDetailsPresenter;
            }
        }
        public ISPTaskService SpTaskService{
            get { 
                if(_spTaskService == null)
                {
                    _spTaskService = ObjectGetter.GetService<ISPTaskService>();
                }
                return _spTaskService;
            }
        }
        public void Start(CreateVideoEndViewEntity viewEntiy)
        {
            IList<VideoDetails> videoDetailsList = VideoDetailsService.GetVideoDetailsList();
            VideoDetailsView.ShowView(this, videoDetailsList, viewEntiy);
            // The item update runs after the view is shown and before the task is recorded.
            VideoDetailsService.UpdateSpitem();
            RecordOperationData();
        }
        /// <summary>
        /// 获取当前任务。更新上传状态。写入数据
        /// </summary>
        private void RecordOperationData()
        {
            Sp_task task = CommonData.Task;
            // This is the same upload state value ExportMobileDescPrensenter writes when its
            // export finishes.
            task.Uploadstate = 5;
            task.Modifytime = DateTime.Now;
            SpTaskService.UpdateTask(task);
            CommonData.Task = task;
        }
        #region Method
        public void LastStep()
        {
            CreateVideoPresenter.Start();
        }
        public void NextStep()
        {
            // ExprotProgressPresenter.Start returns without showing anything when there are no
            // video details.
            ExprotDetailsPresenter.Start();

        }
        public void OnRestart()
        {
            // Resolved directly through ObjectGetter instead of through a cached field.
            ISelectCreateDescItemPresenter selectCreateDescItemPresenter = ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>();
            selectCreateDescItemPresenter.GoHomePage();
        }
        public void OnDeleteItem(int itemId)
        {
            VideoDetailsService.OnDeleteItem(itemId);           
        }
        public void OnDeleteItem(List<int> itemIdList)
        {
            // A null or empty list does nothing. Otherwise each id is deleted by a separate
            // service call, and an exception stops the loop, leaving the later ids undeleted.
            if (itemIdList != null && itemIdList.Count>0)
            {
               
                foreach (int item in itemIdList)
                {
                     VideoDetailsService.OnDeleteItem(item);
                }
            }
            
        }
        public void OnQueryVideoDetails(String searchName)
        {
            IList<VideoDetails> videoDetailsList = VideoDetailsService.GetVideoDetails(searchName);
            // Search results are handed to ShowDetailsResult rather than ShowView.
            VideoDetailsView.ShowDetailsResult(videoDetailsList);
        }
        #endregion
        public string ToolCode { get; set; }
    }
}
