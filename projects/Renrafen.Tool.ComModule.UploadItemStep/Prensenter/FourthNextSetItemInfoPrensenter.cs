/*
 * Shows the per-item settings of a task, saves them, and moves the task forward or back. Start
 * loads view entities for the task and advances at once when there are none; otherwise the view
 * shows them, and UpdateTaskDetail later saves the edited details and advances. Advancing stores
 * the ItemSetPicAndPrice state and starts the fifth step with the same task. GoBeforeStep instead
 * stores PicMoveCheck and reopens the picture-move check step. The task kept by Start is the state
 * these paths share.
 */
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.Tool.ComModule.UploadItemStep.View;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadItemStep.Prensenter;
namespace Renrafen.Tool.ComModule.UploadItemStep.Prensenter
{
    public class FourthNextSetItemInfoPrensenter : CommonBasePresenter,IFourthNextSetItemInfoPrensenter
    {
        private Sp_task _spTask = null;
        private IFourthNextSetItemInfoService _fourthNextSetItemInfoService=null;
        private ITaskService _taskService=null;

        public FourthNextSetItemInfoPrensenter(IFourthNextSetItemInfoService FourthNextSetItemInfoService, ITaskService TaskService)
        {
            _fourthNextSetItemInfoService = FourthNextSetItemInfoService;
            RegisterService(_fourthNextSetItemInfoService);
            _taskService = TaskService;
            RegisterService(_taskService);
        }

        private FourthNextSetItemInfoView _fourthNextSetItemInfoView = null;
        public FourthNextSetItemInfoView View
        {
            get
            {
                if (_fourthNextSetItemInfoView == null)
                {
                    _fourthNextSetItemInfoView = new FourthNextSetItemInfoView();
                    _fourthNextSetItemInfoView.FourthNextSetItemInfoPrensenter = this;
                }
                return _fourthNextSetItemInfoView;
            }
            set
            {
                _fourthNextSetItemInfoView = value;
            }
        }

        /// <summary>
        /// Fetched from ObjectGetter on first use and given this step's ToolCode.
        /// </summary>
        private IFourthPicMoveCheckPrensenter _fourthPicMoveCheckPrensenter = null;
        public IFourthPicMoveCheckPrensenter FourthPicMoveCheckPrensenter
        {
            get
            {
                if (_fourthPicMoveCheckPrensenter == null)
                {
                    _fourthPicMoveCheckPrensenter = ObjectGetter.GetPresenter<IFourthPicMoveCheckPrensenter>();
                    _fourthPicMoveCheckPrensenter.ToolCode = this.ToolCode;
                }
                return _fourthPicMoveCheckPrensenter;
            }
            set
            {
                _fourthPicMoveCheckPrensenter = value;
            }
        }

        /// <summary>
        /// Persists the edited details first, then advances to the next step.
        /// </summary>
        public void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList)
        {
            _fourthNextSetItemInfoService.UpdateTaskDetail(uploadTaskDetailList);
            OnNext();
        }

        public void Start(Sp_task spTask)
        {
            _spTask = spTask;
            IList<SetItemInfoViewEntity> setItemList= _fourthNextSetItemInfoService.GetViewEntityList(spTask);
            // A null or empty list skips the view entirely and goes straight to the next step.
            if(setItemList==null||setItemList.Count==0)
            {
                OnNext();
                return;
            }
            View.ShowResult(setItemList);
        }

        /// <summary>
        /// The state is written before the fifth step starts. The fifth presenter's Start reads the
        /// task's Id, so Start here must have stored a task first.
        /// </summary>
        private void OnNext()
        {
            if (_spTask != null)
            {
                _spTask.Uploadstate = (int)Common.UploadStateEnum.ItemSetPicAndPrice;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            // Requested from ObjectGetter on each advance, with ToolCode copied before its Start.
            IFifthItemUploadPrensenter fifthItemUploadPrensenter = ObjectGetter.GetPresenter<IFifthItemUploadPrensenter>();
            fifthItemUploadPrensenter.ToolCode = this.ToolCode;
            fifthItemUploadPrensenter.Start(_spTask);
        }

        public void GoHomePage()
        {
            Renrafen.Tool.ComModule.UploadItemStep.Common.ToolOperate toolOperate = Renrafen.Tool.ComModule.UploadItemStep.Common.ToolInfo.GetToolOperate(this.ToolCode);
            if (toolOperate != null)
            {
                toolOperate.GoHomePage();
            }
        }

        public void GoBeforeStep()
        {
            if (_spTask != null)
            {
                // The state is rewound to PicMoveCheck before control goes back to that step.
                _spTask.Uploadstate = (int)Common.UploadStateEnum.PicMoveCheck;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            this.FourthPicMoveCheckPrensenter.FromBeforeStepStart(_spTask);
        }
    }
}
