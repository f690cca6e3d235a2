/*
 * Entry point of the batch edit flow: loads the saved task, then either starts a new task at step
 * one or opens the resume screen for the existing one.
 */
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.IPresenter;
using jalrero.BatchEdit.View;
using jalrero.BatchEdit.Common;

namespace jalrero.BatchEdit.Presenter
{
    public class StartBatchEditPresenter : IStartBatchEditPresenter
    {
        private ISpTaskService _spTaskService;

        public StartBatchEditPresenter(ISpTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }

        private IFirstStepSelectShopPresenter FirstStepSelectShopPresenter
        {
            get { return ObjectGetter.GetPresenter<IFirstStepSelectShopPresenter>(); }
        }

        private IOperateTipViewPresenter OperateTipViewPresenter
        {
            get { return ObjectGetter.GetPresenter<IOperateTipViewPresenter>(); }
        }

        public void Start()
        {
            Sp_task task = _spTaskService.GetSpTask();
            // No saved task means there is nothing to resume.
            if (task == null)
            {
                FirstStepSelectShopPresenter.ShowView();
            }
            else
            {
                // CommonData.Task must be set before ShowView, because the resume screen reads the
                // task from CommonData when deciding what to show.
                CommonData.Task = task;
                OperateTipViewPresenter.ShowView(task);
            }
        }
    }
}
