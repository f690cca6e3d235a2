using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IService;
using jalrero.ToTaoBaoDataPackage.View;

namespace jalrero.ToTaoBaoDataPackage.Presenter
{
    /// <summary>
    /// 操作提示Presenter：上次任务未完成时显示其进度，可继续或开始新任务（写在主图视频工具的同名Presenter之后）
    /// </summary>
    public class OperateTipsPresenter : IOperateTipsPresenter, IPresenterBase
    {
        private ISPTaskService _spTaskService;
        private OperateTipsView _operateTipsView;
        private Sp_task _spTask;

        public OperateTipsPresenter(ISPTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }

        private OperateTipsView View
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

        public void ShowView(Sp_task task)
        {
            _spTask = task;
            View.ShowView();
            View.ShowLastOperate(_spTaskService.GetLastOperateInfo(_spTask));
        }

        public void StartNewTask()
        {
            ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>().ShowView();
        }

        /// <summary>
        /// 选了商品（2）或下载中（3）时继续下载，否则回到选择商品
        /// </summary>
        public void StartNextStep()
        {
            Sp_task task = CommonData.Task;
            if (task.Uploadstate == 2 || task.Uploadstate == 3)
            {
                ObjectGetter.GetPresenter<IDownLoadItemDetailPresemter>().Start(null);
            }
            else
            {
                ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>().Start();
            }
        }
    }
}
