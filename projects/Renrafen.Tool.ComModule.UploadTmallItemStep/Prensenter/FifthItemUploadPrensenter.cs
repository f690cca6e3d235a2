/*
 * Runs the upload-result step. It wraps an upload presenter obtained from ObjectGetter, shows that
 * presenter's view inside FifthItemUploadView, and records the outcome in the task's Uploadstate.
 * Start must come first, because it stores the task and the task id that Reupload and the end
 * handler use. The first read of the UploadPresenter property creates the inner presenter,
 * subscribes to its UploadEnd event and embeds its view. Each start hides the re-upload button,
 * and the end handler shows or hides it again depending on the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.View;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;
using Renrafen.ToolBox.DbService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;


namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter
{
    // <summary>
    // 第五步 上传结果视图控制器
    // </summary>
    public class FifthItemUploadPrensenter : CommonBasePresenter, IFifthItemUploadPrensenter
    {
        private IUploadPresenter _uploadPresenter = null;
        /// <summary>
        /// Set by Start. Until then it is 0, so calling Reupload before Start passes task id 0.
        /// </summary>
        private int taskId = 0;

        private ITaskService _taskService = null;
        /// <summary>
        /// The task whose Uploadstate and Modifytime the end handler updates. It is null until
        /// Start runs, and while it is null the handler skips all database updates.
        /// </summary>
        private Sp_task _spTask = null;

        public FifthItemUploadPrensenter(ITaskService TaskService)
        {
            _taskService = TaskService;
            RegisterService(_taskService);
        }


        private FifthItemUploadView _fifthItemUploadView = null;
        /// <summary>
        /// 上传结果视图
        /// </summary>
        public UserControl UploadResultView
        {
            get
            {
                return FifthItemUploadView;
            }
        }

        public FifthItemUploadView FifthItemUploadView
        {
            get
            {
                // The view is created on first read and given a back-reference to this presenter,
                // so the view can call the presenter's methods.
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

        /// <summary>
        /// 上传控制器
        /// </summary>
        public IUploadPresenter UploadPresenter
        {
            get
            {
                // The setup runs only on this first lazy creation. An instance passed in through
                // the setter gets no UploadEnd handler, and its view is not embedded.
                if (_uploadPresenter == null)
                {
                    _uploadPresenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                    (_uploadPresenter as ICommonPresenterBase).ToolCode = this.ToolCode;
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
        /// 获取选中的任务id
        /// </summary>
        /// <returns></returns>
        public IList<int> GetSelectItemIds()
        {
            // This reads the field, not the property, so the inner presenter is not created here.
            // The property must have been read earlier, which Start does.
            return _uploadPresenter.GetSelectItemIds();
        }

        /// <summary>
        /// 上传果结束
        /// </summary>
        /// <param name="e"></param>
        void _uploadPresenter_UploadEnd(UploadEndEventArgs e)
        {
            // A null argument sets state 14, FailCount above 0 sets 15, and all other cases set
            // 16. After 14 or 15 the re-upload button is always shown.
            if (e == null)
            {
                if (_spTask != null)
                {
                    _spTask.Uploadstate = 14;
                    _spTask.Modifytime = DateTime.Now;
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
                        _spTask.Uploadstate = 15;
                        _spTask.Modifytime = DateTime.Now;
                        _taskService.UpdateSpTask(_spTask);
                    }
                    FifthItemUploadView.SetReUploadVisible(true);
                }
                else
                {
                    if (_spTask != null)
                    {
                        _spTask.Uploadstate = 16;
                        _spTask.Modifytime = DateTime.Now;
                        _taskService.UpdateSpTask(_spTask);

                        // Even when this run had no failures, the task can still have failed
                        // detail rows in the database. For example, a count of 3 keeps the
                        // re-upload button visible.
                        int failTaskDetailCount = _taskService.GetFailTaskDetail(_spTask.Id);
                        if (failTaskDetailCount <= 0)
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

        /// <summary>
        /// 重新打开上传结果
        /// </summary>
        /// <param name="spTask"></param>
        public void ReOpenShowResult(Sp_task spTask)
        {
            // Reopening runs the same path as Start, so the upload for the task starts again.
            this.Start(spTask);
        }

        /// <summary>
        /// 启动上传
        /// </summary>
        public void Start(Sp_task spTask)
        {
            _spTask = spTask;
            this.taskId = spTask.Id;
            // The button is hidden before the upload starts, and only the end handler shows it
            // again.
            FifthItemUploadView.SetReUploadVisible(false);
            // Reading the property here creates and wires the inner presenter on the first call.
            UploadPresenter.Start(null, true, this.taskId);
        }

        /// <summary>
        /// 重新上传失败的商品
        /// </summary>
        public void Reupload()
        {
            FifthItemUploadView.SetReUploadVisible(false);
            UploadPresenter.Reupload(null, true, this.taskId);

        }

        /// <summary>
        /// 上传选中的商品
        /// </summary>
        /// <param name="ids">任务id</param>
        public void ReuploadSelect(IList<int> ids)
        {
            FifthItemUploadView.SetReUploadVisible(false);
            // Only the selected ids are passed; the stored task id is not given to this overload.
            UploadPresenter.Start(ids);
        }


        public void OnStop()
        {
            UploadPresenter.OnStop();
        }


        public void GoHomePage()
        {
            // Navigation happens only when a tool operation exists for ToolCode, and the running
            // upload is stopped before leaving.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                OnStop();
                toolOperate.GoHomePage();
            }
        }

    }
}
