/*
 * Shows a tips screen for a saved task, together with its last operation record. From there it
 * routes the user either to a new task or back to the step stored in the shared task's
 * Uploadstate. ShowView stores the task first, and ShowLastOperateInfo reads that stored task. The
 * view is created on first use with a back-reference to this presenter. Other presenters come from
 * ObjectGetter; some are cached in fields and some are resolved on every access. StartNextStep
 * reads CommonData.Task, not the task passed to ShowView.
 */
#region   使用命名空间

using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.View;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.Common;

#endregion

namespace jalrero.CreateVideo.Presenter
{
    public class OperateTipsPresenter : IOperateTipsPresenter
    {
        #region   字段属性

        private ISPTaskService _spTaskService;
        private OperateTipsView _operateTipsView;
        private IPresenter.ISelectShopAndItemPresenter _selectShopAndItemPresenter;
        private IPresenter.IEditPicAndAddAudioPresenter _editPicAndAddAudioPresenter;
        private IPresenter.IVideoSettingPresenter _videoSettingPresenter;
        private IPresenter.IVideoDetailsPresenter _videoDetailsPresenter;

        private Sp_task _spTask;

        #endregion

        #region   构造函数/属性

        /// <summary>
        /// 构造函数
        /// </summary>
        public OperateTipsPresenter(ISPTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }

        /// <summary>
        /// The view is built once and given this presenter, so its actions call back into this
        /// instance.
        /// </summary>
        public OperateTipsView View
        {
            get
            {
                if (_operateTipsView == null)
                {
                    _operateTipsView = new OperateTipsView();
                    _operateTipsView.OperateTipsPresenter = this;
                }
                return _operateTipsView;
            }
        }

        public IPresenter.ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                if (_selectShopAndItemPresenter == null)
                {
                    _selectShopAndItemPresenter = ObjectGetter.GetPresenter<IPresenter.ISelectShopAndItemPresenter>();
                }
                return _selectShopAndItemPresenter;
            }
        }

        /// <summary>
        /// This property and the next one resolve a presenter on every access instead of caching
        /// it.
        /// </summary>
        private IPresenter.ISelectCreateDescItemPresenter SelectCreateDescItemPresenter
        {
            get { return ObjectGetter.GetPresenter<IPresenter.ISelectCreateDescItemPresenter>(); }
        }

        private IPresenter.IDownLoadItemDetailPresemter DownLoadItemDetailPresemter
        {
            get { return ObjectGetter.GetPresenter<IPresenter.IDownLoadItemDetailPresemter>(); }
        }

        public IPresenter.IEditPicAndAddAudioPresenter EditPicAndAddAudioPresenter
        {
            get
            {
                if (_editPicAndAddAudioPresenter == null)
                {
                    _editPicAndAddAudioPresenter = ObjectGetter.GetPresenter<IPresenter.IEditPicAndAddAudioPresenter>();
                }
                return _editPicAndAddAudioPresenter;
            }
        }


        public IPresenter.IVideoSettingPresenter VideoSettingPresenter
        {
            get
            {
                if (_videoSettingPresenter == null)
                {
                    _videoSettingPresenter = ObjectGetter.GetPresenter<IPresenter.IVideoSettingPresenter>();
                }
                return _videoSettingPresenter;
            }
        }

        public IPresenter.IVideoDetailsPresenter VideoDetailsPresenter
        {
            get
            {
                if (_videoDetailsPresenter == null)
                {
                    _videoDetailsPresenter = ObjectGetter.GetPresenter <IPresenter.IVideoDetailsPresenter >();
                }
                return _videoDetailsPresenter;
            }
        }

        #endregion

        #region   接口方法

        /// <summary>
        /// 显示视图
        /// </summary>
        public void ShowView(Sp_task task)
        {
            // The task is stored before ShowLastOperateInfo runs, because that method reads this
            // field.
            _spTask = task;
            View.ShowView();

            ShowLastOperateInfo();
        }

        /// <summary>
        /// 显示上次操作记录
        /// </summary>
        public void ShowLastOperateInfo()
        {
            // If this is called before ShowView, _spTask is still null when it is passed to the
            // service.
            var lastOperate = _spTaskService.GetLastOperateInfo(_spTask);
            View.ShowLastOperate(lastOperate);
        }

        /// <summary>
        ///开始新任务
        /// </summary>
        public void StartNewTask()
        {
            SelectShopAndItemPresenter.ShowView();
        }

        /// <summary>
        /// 开始下一步任务
        /// </summary>
        public void StartNextStep()
        {
            // CommonData.Task must be set, because its Uploadstate is read directly below.
            Sp_task task = CommonData.Task;

            // Each state reopens the screen that recorded it. SelectShopItem reopens item
            // selection, DonwcreateShow reopens picture and audio editing, EditPicAndAddAudio
            // (written by the video settings Start) reopens video settings, and CreateVideo
            // reopens video details with no result. Any other state does nothing.
            if (task.Uploadstate == (int)TaskStateEnum.SelectShopItem)
            {
                SelectCreateDescItemPresenter.Start();
            }
            else if (task.Uploadstate == (int)TaskStateEnum.DonwcreateShow)
            {
                EditPicAndAddAudioPresenter.Start();
            }
            else if (task.Uploadstate == (int)TaskStateEnum.EditPicAndAddAudio)
            {
                VideoSettingPresenter.Start();
            }
            else if (task.Uploadstate == (int)TaskStateEnum.CreateVideo)
            {
                VideoDetailsPresenter.Start(null);            
            }
        }
        
        #endregion
    }
}
