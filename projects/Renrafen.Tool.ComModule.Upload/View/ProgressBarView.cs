/*
 * User control that shows a single progress bar and passes the presenter's setup and progress
 * calls straight to it. InitialView sets the task text and range that later SetCurrentProgress
 * calls report against.
 */
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IView;

namespace Renrafen.Tool.ComModule.Upload.View
{
    /// <summary>
    /// 进度条界面
    /// </summary>
    internal partial class ProgressBarView : XtraUserControl , IProgressBarView, Renrafen.ToolBox.Common.IViewBase
    {
        #region 初始化
        /// <summary>
        /// 进度条界面
        /// </summary>
        public ProgressBarView()
        {
            this.InitializeComponent();
        }
        #endregion

        #region IProgressBarView 成员

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">进度条上限</param>
        /// <param name="minValue">进度条下限</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // The maximum comes before the minimum here, and the two are passed on in that order.
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="currentValue">当前进度</param>
        /// <param name="currentProgressInfo">当前进度{0}/{1}</param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            // The text is forwarded as given; this method does no formatting of its own.
            this.renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }
        #endregion

        #region 属性
        private IProgressBarPresenter _presenter = null;
        /// <summary>
        /// 关联的Presenter
        /// </summary>
        public IProgressBarPresenter Presenter
        {
            // The presenter is only stored; this view makes no calls through it.
            get { return _presenter; }
            set { _presenter = value; }
        }
        #endregion

    }
}
