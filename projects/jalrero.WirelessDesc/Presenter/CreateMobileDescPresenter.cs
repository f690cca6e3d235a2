/*
 * Drives batch generation of mobile descriptions from the presenter side. The constructor
 * subscribes to three service events: progress, initialisation and end. Start binds the supplied
 * progress control, wires it back to this presenter and asks the service to begin. The progress
 * and initialisation handlers forward the service's ProgressBarViewEntity to that control. When
 * the service signals the end, history for the shared CommonData.Task is written and the result
 * presenter takes over. Start must run before the service raises progress or initialisation
 * events, because those handlers use the view that Start assigns.
 */
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using System.Windows.Forms;
using jalrero.WirelessDesc.Common;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;


namespace jalrero.WirelessDesc.Presenter
{
    /// <summary>
    /// 批量生成手机端详情视图模块
    /// </summary>
    public class CreateMobileDescPresenter : ICreateMobileDescPresenter
    {
        #region 私有变量
        /// <summary>
        /// 生成手机详情服务
        /// </summary>
        private ICreateMobileDescService _createMobileDescService;
        #endregion " 私有变量 "

        #region 构造函数
        /// <summary>
        /// 创建一个新的<see cref="CreateMobileDescPresenter"/>实例.加载服务
        /// </summary>
        public CreateMobileDescPresenter(ICreateMobileDescService createMobileDescService)
        {
            // The service is stored first because the subscriptions below attach this presenter's
            // handlers to it.
            _createMobileDescService = createMobileDescService;
            _createMobileDescService.CreateMobileDescProgressChanged += new ProgressChangedEventHandler(this.ProgressChangedEvent);
            _createMobileDescService.CreateMobileDescEnd += new CreateMobileDescEndEventHandler(this.DownLoadEndEvent);
            _createMobileDescService.InitalCreateMobileDescEventHanlder += new InitalCreateMobileDescEventHandler(this.InitalProgress);
        }
        #endregion " 构造函数 "

        #region 使用到的主持人
        /// <summary>
        /// 生成店铺描述的结果
        /// </summary>
        /// <value>The create result presenter.</value>
        public ICreateResultPresenter CreateResultPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ICreateResultPresenter>();
            }
        }

        #endregion " 使用到的主持人 "

        /// <summary>
        /// 进度条视图
        /// </summary>
        /// <value>The progress bar view.</value>
        public ProgreessBarView ProgreessBarView1 { get; set; }

        #region 实现的接口方法

        /// <summary>
        /// 进度更新
        /// </summary>
        /// <param name="viewEntity">The view entity.</param>
        public void ProgressChangedEvent(ProgressBarViewEntity viewEntity)
        {
            ProgreessBarView1.SetProgress(viewEntity);
        }

        /// <summary>
        /// 生成结束事件
        /// </summary>
        public void DownLoadEndEvent()
        {
            // The history row for the current task's id and shop id is written before
            // CreateResultPresenter.Start, which reloads items and results for the same
            // CommonData.Task id.
            _createMobileDescService.InsertHistoryData(CommonData.Task.Id, CommonData.Task.Shopid);
            CreateResultPresenter.Start();
        }

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="progressControl">The progress control.</param>
        public void Start(UserControl progressControl)
        {
            // The cast uses as, so a control of another type leaves ProgreessBarView1 null and the
            // next line throws NullReferenceException.
            ProgreessBarView1 = progressControl as ProgreessBarView;
            ProgreessBarView1.ShowCancelButton();
            // The view gets its back-reference to this presenter before the service starts, so it
            // is fully set up when the first events arrive.
            ProgreessBarView1.CreateMobileDescPresenter = this;
            _createMobileDescService.Start();
        }
        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="viewEntity"></param>
        public void InitalProgress(ProgressBarViewEntity viewEntity)
        {
            ProgreessBarView1.InitialView(viewEntity);
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            _createMobileDescService.Stop();
        }
        #endregion " 实现的接口方法 "
    }
}
