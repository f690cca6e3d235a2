/*
 * Opens the wireless description flow: the latest task from the service becomes CommonData.Task
 * and its operation tips are shown. With no task, the shop-and-item selection view opens instead.
 */
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.CreateVideo.Presenter
{
    public class StartWirelessDescPresenter : IStartWirelessDescPresenter
    {
        ISPTaskService _spTaskService;
        public StartWirelessDescPresenter(ISPTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }
        public IOperateTipsPresenter OperateTipsPresenter
        {
            get
            {
                // Not cached: each access resolves the presenter through ObjectGetter again, as
                // does SelectShopAndItemPresenter below.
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
        public void Start()
        {
           Sp_task  task=_spTaskService.GetSpTask();
            if(task!=null)
            {
                // Set before ShowView so later steps that read CommonData.Task see this task.
                CommonData.Task = task;//将最近任务赋给公共变量Task
                this.OperateTipsPresenter.ShowView(task);//加载操作提示
            }
            else
            {
                SelectShopAndItemPresenter.ShowView();//进入第一步：建立商品和上传型号之间的映射关系
            }

        }
    }
}
