/*
 * Shows the operate-tips screen and lets the user either start a new task or resume where the
 * current one stopped. ShowView stores the given task, shows the view and fills in the
 * last-operation text, which ShowLastOperateInfo gets from the task service for the stored task.
 * StartNextStep works from the shared CommonData.Task instead and picks the next screen from its
 * Uploadstate. ShowLastOperateInfo depends on ShowView having stored a task first.
 */
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;


namespace jalrero.WirelessDesc.Presenter
{
    /// <summary>
    /// 操作提示模块
    /// </summary>
    public class OperateTipsPresenter : IOperateTipsPresenter
    {
        #region 私有变量

        /// <summary>
        /// 操作提示到服务
        /// </summary>
        private ISPTaskService _spTaskService;

        /// <summary>
        /// 当前任务
        /// </summary>
        private Sp_task _spTask;
        #endregion " 私有变量 "

        #region 构造函数
        /// <summary>
        /// 创建一个新的<see cref="OperateTipsPresenter"/>实例
        /// </summary>
        public OperateTipsPresenter(ISPTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }

        #endregion " 构造函数 "

        #region 视图元素
        private OperateTipsView _operateTipsView;

        /// <summary>
        /// 获取视图
        /// </summary>
        /// <value>The view.</value>
        public OperateTipsView View
        {
            get
            {
                if (_operateTipsView == null)
                {
                    _operateTipsView = new OperateTipsView();
                    // The view is built once and given a back-reference to this presenter, so its
                    // buttons can call the methods below.
                    _operateTipsView.OperateTipsPresenter = this;
                }

                return _operateTipsView;
            }
        }

        #endregion " 视图元素 "

        #region 使用到的主持人
        private ISelectShopAndItemPresenter _selectShopAndItemPresenter;

        /// <summary>
        /// 选择店铺与宝贝
        /// </summary>
        /// <value>The select shop and item presenter.</value>
        public ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                if (_selectShopAndItemPresenter == null)
                {
                    // This presenter is cached after the first fetch. The private properties below
                    // fetch from ObjectGetter on every read.
                    _selectShopAndItemPresenter = ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>();
                }

                return _selectShopAndItemPresenter;
            }
        }

        /// <summary>
        /// 选择所要创建店铺描述的宝贝
        /// </summary>
        /// <value>The select create desc item presenter.</value>
        private ISelectCreateDescItemPresenter SelectCreateDescItemPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>();
            }
        }

        /// <summary>
        /// 下载宝贝详情
        /// </summary>
        /// <value>The down load item detail presemter.</value>
        private IDownLoadItemDetailPresemter DownLoadItemDetailPresemter
        {
            get
            {
                return ObjectGetter.GetPresenter<IDownLoadItemDetailPresemter>();
            }
        }

        /// <summary>
        /// 生店铺描述的结果
        /// </summary>
        /// <value>The create result presenter.</value>
        private ICreateResultPresenter CreateResultPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ICreateResultPresenter>();
            }
        }

        /// <summary>
        /// 上传宝贝的结果
        /// </summary>
        /// <value>The upload result presenter.</value>
        private IUploadResultPresenter UploadResultPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<IUploadResultPresenter>();
            }
        }
        #endregion " 使用到的主持人 "

        #region 实现的接口方法
        /// <summary>
        /// 显示视图
        /// </summary>
        /// <param name="task">The task.</param>
        public void ShowView(Sp_task task)
        {
            // The task is stored before the view is shown because ShowLastOperateInfo, called
            // next, passes it to the service.
            _spTask = task;
            View.ShowView();
            ShowLastOperateInfo();
        }

        /// <summary>
        /// 显示上次操作任务
        /// </summary>
        public void ShowLastOperateInfo()
        {
            string lastOperateInfo = _spTaskService.GetLastOperateInfo(_spTask);
            View.ShowLastOperate(lastOperateInfo);
        }

        /// <summary>
        /// 开始新任务
        /// </summary>
        public void StartNewTask()
        {
            SelectShopAndItemPresenter.ShowView();
        }

        /// <summary>
        /// 开始下一步
        /// </summary>
        public void StartNextStep()
        {
            // This reads the shared CommonData.Task, not the task stored by ShowView.
            Sp_task _task = CommonData.Task;

            // Each saved state maps to the screen that follows it. For example, AFTERSELECTCREATE
            // resumes at the item detail download. A value matching none of the four branches does
            // nothing.
            if (_task.Uploadstate == (int)AmebaTypeEnum.AFTERSAVEITEM)//保存宝贝后
            {
                //跳转到选择店铺描述界面
                SelectCreateDescItemPresenter.Start();
            }
            else if (_task.Uploadstate == (int)AmebaTypeEnum.AFTERSELECTCREATE)//选择创建宝贝后
            {
                //跳转到下载宝贝详情界面
                DownLoadItemDetailPresemter.Start(null);
            }
            else if (_task.Uploadstate == (int)AmebaTypeEnum.AFTERSAVEDESC)//生成宝贝后
            {
                //跳转到生成详情界面
                CreateResultPresenter.Start();
            }
            else if (_task.Uploadstate == (int)AmebaTypeEnum.AFTERUPLOAD)//上传宝贝后
            {
                //跳转到上传详情界面
                UploadResultPresenter.Start();
            }
        }
        #endregion 实现的接口方法
    }
}
