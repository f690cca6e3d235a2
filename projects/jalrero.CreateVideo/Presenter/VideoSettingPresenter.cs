/*
 * Runs the video settings step. Start shows the view with this presenter and records on the shared
 * task that this step has been reached, saving the task through the task service. OnNextStep
 * passes a non-empty item list to the creation presenter, and LastStep goes back to picture
 * editing. Collaborators are resolved through ObjectGetter on first use and cached.
 */
#region   使用命名空间

using System.Collections.Generic;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System;
using jalrero.CreateVideo.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.CreateVideo.Common;
using Renrafen.ToolBox.Tool;


#endregion

namespace jalrero.CreateVideo.Presenter
{
    public class VideoSettingPresenter : IVideoSettingPresenter
    {
        #region   字段属性

        private IVideoSettingView _createVideoView;
        private IVideoSettingService _createVideoService;
        private ISPTaskService _spTaskService;
        private ICreateVideoDetailsPresenter _createVideoDetailsPresenter;
        private IEditPicAndAddAudioPresenter _editPicAndAddAudioPresenter;

        #endregion

        #region   构造函数/属性

        public IVideoSettingView CreateVideoView
        {
            get
            {
                if (_createVideoView == null)
                {
                    _createVideoView = ObjectGetter.GetView<IVideoSettingView>();
                }
                return _createVideoView;
            }
        }

        public IVideoSettingService CreateVideoService
        {
            get
            {
                if (_createVideoService == null)
                {
                    _createVideoService = ObjectGetter.GetService<IVideoSettingService>();
                }
                return _createVideoService;
            }
        }

        public ISPTaskService SpTaskService
        {
            get
            {
                if (_spTaskService == null)
                {
                    _spTaskService = ObjectGetter.GetService<ISPTaskService>();
                }
                return _spTaskService;
            }
        }

        public ICreateVideoDetailsPresenter CreateVideoDetailsPresenter
        {
            get
            {
                if (_createVideoDetailsPresenter == null)
                {
                    _createVideoDetailsPresenter = ObjectGetter.GetPresenter<ICreateVideoDetailsPresenter>();
                }

                return _createVideoDetailsPresenter;
            }
        }

        public IEditPicAndAddAudioPresenter EditPicAndAddAudioPresenter
        {
            get
            {
                if (_editPicAndAddAudioPresenter == null)
                    _editPicAndAddAudioPresenter = ObjectGetter.GetPresenter<IEditPicAndAddAudioPresenter>();
                return _editPicAndAddAudioPresenter;
            }
        }

        #endregion

        #region   接口方法

        public void Start()
        {
            CreateVideoView.ShowView(this);
            RecordOperationData();

        }

        private void RecordOperationData()
        {
            //记录操作阶段数据
            Sp_task task = CommonData.Task;
            // Records EditPicAndAddAudio, which the tips presenter's StartNextStep maps back to
            // video settings. CommonData.Task must be non-null, because it is changed directly.
            task.Uploadstate = (int)TaskStateEnum.EditPicAndAddAudio;
            task.Modifytime = DateTime.Now;

            // The task is saved and written back to shared data so that a later resume reads the
            // updated state.
            SpTaskService.UpdateTask(task);
            CommonData.Task = task;
        }

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="listSpItem">待创建视频的宝贝</param>
        public void OnNextStep(IList<Sp_item> listSpItem)
        {
            // A null or empty list does nothing, the same condition that
            // CreateVideoDetailsPresenter.Start checks.
            if (listSpItem != null && listSpItem.Count > 0)
                CreateVideoDetailsPresenter.Start(listSpItem);
        }

        #endregion

        /// <summary>
        /// The items offered for video creation come directly from the video setting service.
        /// </summary>
        public IList<Sp_item> GetSp_ItemList()
        {
            return CreateVideoService.GetSp_ItemList();
        }

        public string ToolCode { get; set; }

        /// <summary>
        /// Going back reopens picture and audio editing, which is the step recorded as
        /// DonwcreateShow.
        /// </summary>
        public void LastStep()
        {
            EditPicAndAddAudioPresenter.Start();
        }
    }

}
