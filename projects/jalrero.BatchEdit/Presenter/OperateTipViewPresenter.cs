/*
 * Shows the resume screen for an unfinished task and decides where to continue from the task's
 * saved upload state. ShowView stores the task, shows the tip view and fills in the last operation
 * text. The exception is an uploading task with no failed uploads, which goes straight back to
 * step one. StartNextStep maps each saved state to its step presenter: Saved to the item refresh,
 * DownLoaded to step two, Checked to step three, and Uploading to the upload result page or step
 * one. Counts and failed details come from the upload service for the task held in CommonData.
 */
using System.Collections.Generic;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.View;
using jalrero.BatchEdit.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.DbEntity.Enum;
using jalrero.BatchEdit.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.BatchEdit.DbEntity;
using System.Windows.Forms;

namespace jalrero.BatchEdit.Presenter
{
    public class OperateTipViewPresenter : IOperateTipViewPresenter
    {
        private ISpTaskService _spTaskService;
        private IUploadService _upLoadService;
        private OperateTipView _operateTipsView;
        private Sp_task _spTask;
        private IUploadResultPresenter _uploadResultPresenter;

        public OperateTipViewPresenter(ISpTaskService spTaskService, IUploadService upLoadService)
        {
            _spTaskService = spTaskService;
            _upLoadService = upLoadService;
        }

        /// <summary>
        /// Created once; the back-reference lets the view call into this presenter.
        /// </summary>
        private OperateTipView View
        {
            get
            {
                if (_operateTipsView == null)
                {
                    _operateTipsView = new OperateTipView();
                    _operateTipsView.OperateTipViewPresenter = this;
                }
                return _operateTipsView;
            }
        }

        private IFirstStepSelectShopPresenter FirstStepSelectShopPresenter {
            get { return ObjectGetter.GetPresenter<IFirstStepSelectShopPresenter>(); }
        }

        private ISecondStepSelectEditItemPresenter SecondStepSelectEditItemPresenter
        {
            get { return ObjectGetter.GetPresenter<ISecondStepSelectEditItemPresenter>(); }
        }

        private IThirdStepEditItemPresenter ThirdStepEditItemPresenter
        {
            get { return ObjectGetter.GetPresenter<IThirdStepEditItemPresenter>(); }
        }

        private IRefreshItemPresenter RefreshItemPresenter
        {
            get { return ObjectGetter.GetPresenter<IRefreshItemPresenter>(); }
        }

        public IUploadResultPresenter UploadResultPresenter
        {
            get {
                // Fetched once and reused for every later upload-result display.
                if (_uploadResultPresenter == null)
                {
                    _uploadResultPresenter =  ObjectGetter.GetPresenter<IUploadResultPresenter>();
                }
                return _uploadResultPresenter;
            }
        }

        public void ShowView(Sp_task task)
        {
            // _spTask feeds GetLastOperateInfo, while the state check in ShowLastOperateInfo reads
            // CommonData.Task.
            _spTask = task;
            View.ShowView();
            ShowLastOperateInfo();
        }

        public void ShowLastOperateInfo()
        {
            Sp_task task = CommonData.Task;
            if (task.Uploadstate == (int)UploadStateEnum.Uploading)
            {
                //判断上传的状态，因为都上传成功但是保存工具窗口失败的原因
                int iFailCount = GetUploadFailureCount();
                // When nothing failed, the upload is treated as complete, so the tip view gets no
                // last-operation text and step one is shown instead.
                if (iFailCount <= 0)
                {
                    //当前任务已经完成则直接跳转到第一步
                    FirstStepSelectShopPresenter.ShowView();
                    return;
                }   
            }

            string lastOperateInfo = _spTaskService.GetLastOperateInfo(_spTask);
            View.ShowLastOperate(lastOperateInfo);
           
        }

        public void StartNewTask()
        {
            FirstStepSelectShopPresenter.ShowView();
        }

        public void StartNextStep()
        {
            Sp_task task = CommonData.Task;
            // Each branch resumes at the step that follows the saved state; any state other than
            // these four leaves the screen unchanged.
            if (task.Uploadstate == (int) UploadStateEnum.Saved)
            {
                //下载商品 && 显示商品界面
                RefreshItemPresenter.Start(task.Id);
            }
            //从二步开始
            else if (task.Uploadstate == (int) UploadStateEnum.DownLoaded)
            {
                //显示第二步界面
                SecondStepSelectEditItemPresenter.Start();
            }
            //从三步开始
            else if (task.Uploadstate == (int) UploadStateEnum.Checked)
            {
                //显示第三步界面
                ThirdStepEditItemPresenter.Start();
            }

            //从四步开始
            else if (task.Uploadstate == (int) UploadStateEnum.Uploading)
            {
                int iFailCount = GetUploadFailureCount();
                int successCount = GetUploadSuceessCount();

                // The result view is put on the tool view before the failure check, so it is
                // displayed even when this branch then moves on to step one.
                ToolViewBase toolView = CommonData.ToolView;

                if (toolView != null)
                {
                    //得到显示视图
                    toolView.DisplayView(UploadResultPresenter.UploadResultView);
                }

                // With failures, the result page lists shops that have success or failure records,
                // shows both counts and opens on the failed details.
                if (iFailCount > 0)
                { 
                    //显示上传结果页面
                    UploadResultPresenter.InitialView(_upLoadService.GetShops(new List<int>(){(int)Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess,
                                                        (int)Sp_uploadTaskDetail.UploadStateEnum.UploadFail}), _upLoadService.GetUploadStates(), null, CommonData.Task.Id);
                    UploadResultPresenter.ShowMsg(successCount, iFailCount);
                    //得到失败的数据
                    var failTaskDetails = GetUploadTaskDetail(Sp_uploadTaskDetail.UploadStateEnum.UploadFail);
                    UploadResultPresenter.ShowUploadResult(0, (int)Sp_uploadTaskDetail.UploadStateEnum.UploadFail, failTaskDetails, true);
                }
                else
                { 
                    //当前任务已经完成则直接跳转到第一步
                    FirstStepSelectShopPresenter.ShowView();
                }
            }
        }

        /// <summary>
        /// Number of upload detail rows for the current task that are in the success state.
        /// </summary>
        private int GetUploadSuceessCount()
        {
            return _upLoadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, CommonData.Task.Id);
        }

        private int GetUploadFailureCount() {
            return _upLoadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.UploadFail, CommonData.Task.Id)
                   + _upLoadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.UploadFail, CommonData.Task.Id);
        }

        private IList<Sp_uploadTaskDetail> GetUploadTaskDetail(Sp_uploadTaskDetail.UploadStateEnum state)
        {
            // Filters the results by the current task's shop, the given state and the task id,
            // with an empty string as the remaining filter.
            return _upLoadService.GetUploadResult(CommonData.Task.Shopid, state, string.Empty, CommonData.Task.Id);
        }
    }
}
