using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IService;

namespace jalrero.ToTaoBaoDataPackage.Presenter
{
    /// <summary>
    /// 启动制作数据包Presenter（写在生成手机详情工具的同名Presenter之后）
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
            if (task == null || task.Uploadstate == 5)
            {
                SelectShopAndItemPresenter.ShowView();
            }
            else
            {
                CommonData.Task = task;
                OperateTipsPresenter.ShowView(task);
            }        
        }
    }
}
