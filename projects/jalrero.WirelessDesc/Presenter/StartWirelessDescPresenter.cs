/*
 * Picks the first screen when the tool opens. A missing task, or one at Uploadstate 5, starts
 * again from shop selection. Any other task is cached in CommonData and shown in the
 * operation-tips view so the user can resume it.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;

namespace jalrero.WirelessDesc.Presenter
{
    /// <summary>
    /// 启动商品详情Presenter
    /// </summary>
    public class StartWirelessDescPresenter : IStartWirelessDescPresenter
    {
        #region private
        private ISPTaskService _spTaskService;
        #endregion

        /// <summary>
        /// 启动步骤
        /// </summary>
        /// <param name="spTaskService"></param>
        public StartWirelessDescPresenter(ISPTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }

        #region props
        public IOperateTipsPresenter OperateTipsPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<IOperateTipsPresenter>();
            }
        }

        public ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>();
            }
        }
        #endregion

        /// <summary>
        /// 首先判断是否有任务表进行中。若有则工具已经共享，不能能再从步骤一开始
        /// </summary>
        public void Start()
        {
            var task = _spTaskService.GetSpTask();
            // Uploadstate 5 is what the export step sets when it finishes, so a completed task
            // counts the same as having none.
            if (task == null || task.Uploadstate == 5)
            {
                SelectShopAndItemPresenter.ShowView();
            }
            else
            {
                // The task is cached before the tips view opens, so the screens that follow work
                // on this task.
                CommonData.Task = task;
                OperateTipsPresenter.ShowView(task);
            }        
        }
    }
}
