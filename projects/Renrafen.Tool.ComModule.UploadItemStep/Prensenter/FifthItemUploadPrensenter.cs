/*
 * Runs the final upload step for a task and records how it ended. Start stores the task and passes
 * its id to an upload presenter that is obtained on first use and whose view is embedded in this
 * step's view. When that presenter raises UploadEnd, the handler writes a waiting, failed or
 * all-succeeded state with a fresh modify time through the task service, then shows or hides the
 * re-upload control. Reupload, ReuploadSelect, OnStop and GoHomePage all go through the same
 * upload presenter. ToolCode should therefore be set before the first of these calls, since it is
 * copied only once.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.Tool.ComModule.UploadItemStep.View;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.UploadItemStep.Prensenter
{
    public class FifthItemUploadPrensenter : CommonBasePresenter,IFifthItemUploadPrensenter
    {
        private IUploadPresenter _uploadPresenter;
        /// <summary>
        /// Created on first read: the instance comes from ObjectGetter, receives this step's
        /// ToolCode, has its UploadEnd wired to the handler below and has its view shown inside
        /// FifthItemUploadView. A value assigned through the setter skips all of that wiring.
        /// </summary>
        public IUploadPresenter UploadPresenter
        {
            get
            {
                if (_uploadPresenter == null)
                {
                    _uploadPresenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                    _uploadPresenter.ToolCode = this.ToolCode;

                    _uploadPresenter.UploadEnd += new UploadEndEventHandler(_uploadPresenter_UploadEnd);
                    FifthItemUploadView.ShowView(_uploadPresenter.UploadView);
                }

                return _uploadPresenter;
            }
            set
            {
                _uploadPresenter = value;
            }
        }
        /// <summary>
        /// Copied from the task in Start and reused by Reupload.
        /// </summary>
        private int taskId = 0;
        private ITaskService _taskService = null;
        private Sp_task _spTask = null;
        public FifthItemUploadPrensenter(ITaskService TaskService)
        {
            _taskService = TaskService;
            RegisterService(_taskService);
        }

        public System.Windows.Forms.UserControl UploadResultView
        {
            get
            {
                return FifthItemUploadView;
            }
        }
        private FifthItemUploadView _fifthItemUploadView = null;
        public FifthItemUploadView FifthItemUploadView
        {
            get
            {
                if (_fifthItemUploadView == null)
                {
                    _fifthItemUploadView = new FifthItemUploadView();
                    _fifthItemUploadView.FifthItemUploadPrensenter = this;
                }
                return _fifthItemUploadView;
            }
            set
            {
                _fifthItemUploadView = value;
            }
        }

        public IList<int> GetSelectItemIds()
        {
            return _uploadPresenter.GetSelectItemIds();
        }

        /// <summary>
        /// Maps the end of an upload to a stored state. A null argument gives PartItemUploadWaited,
        /// a FailCount above zero gives PartItemUploadFail, and anything else gives
        /// AllItemUploadSuc. For example, FailCount 3 stores PartItemUploadFail and shows
        /// re-upload. With no stored task the waiting and failed branches only touch the view, and
        /// the success branch does nothing at all.
        /// </summary>
        private void _uploadPresenter_UploadEnd(UploadEndEventArgs e)
        {
            if (e == null)
            {
                if (_spTask != null)
                {
                    _spTask.Uploadstate = (int)Common.UploadStateEnum.PartItemUploadWaited;
                    _spTask.Modifytime = System.DateTime.Now;
                    _taskService.UpdateSpTask(_spTask);
                }
                FifthItemUploadView.SetReUploadVisible(true);
            }
            else
            {
                if (e.FailCount > 0)
                {
                    if (_spTask != null)
                    {
                        _spTask.Uploadstate = (int)Common.UploadStateEnum.PartItemUploadFail;
                        _spTask.Modifytime = System.DateTime.Now;
                        _taskService.UpdateSpTask(_spTask);
                    }
                    FifthItemUploadView.SetReUploadVisible(true);
                }
                else
                {
                    if (_spTask != null)
                    {
                        _spTask.Uploadstate = (int)Common.UploadStateEnum.AllItemUploadSuc;
                        _spTask.Modifytime = System.DateTime.Now;
                        _taskService.UpdateSpTask(_spTask);
                        // A count above zero from GetFailTaskDetail for this task keeps the
                        // re-upload control visible even after a run that reported no failures.
                        int failCount = _taskService.GetFailTaskDetail(_spTask.Id);
                        if (failCount <= 0)
                        {
                            FifthItemUploadView.SetReUploadVisible(false);
                        }
                        else 
                        {
                            FifthItemUploadView.SetReUploadVisible(true);
                        }
                    }
                }
            }
        }

        public void ReOpenShowResult(Sp_task spTask)
        {
            Start(spTask);
        }

        public void Start(Sp_task spTask)
        {
            _spTask = spTask;
            taskId = spTask.Id;
            // Hidden while the upload runs; the UploadEnd handler decides whether it comes back.
            FifthItemUploadView.SetReUploadVisible(false);
            this.UploadPresenter.Start(null, true,taskId);
        }
        public void Reupload()
        {
            FifthItemUploadView.SetReUploadVisible(false);
            this.UploadPresenter.Reupload(null, true, taskId);
        }

        public void ReuploadSelect(IList<int> ids)
        {
            FifthItemUploadView.SetReUploadVisible(false);
            // Only the chosen ids are passed, without the task id and flag that Start and Reupload
            // send.
            this.UploadPresenter.Start(ids);
        }

        public void OnStop() 
        {
            this.UploadPresenter.OnStop();
        }

        public void GoHomePage()
        {
            Renrafen.Tool.ComModule.UploadItemStep.Common.ToolOperate toolOperate = Renrafen.Tool.ComModule.UploadItemStep.Common.ToolInfo.GetToolOperate(this.ToolCode);
            if (toolOperate != null)
            {
                // The running upload is stopped before leaving. Nothing happens when no
                // ToolOperate is found for ToolCode.
                OnStop();
                toolOperate.GoHomePage();
            }
        }
    }
}
