using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace jalrero.BatchEdit.IPresenter
{
    /// <summary>
    /// Presenter for a progress bar control that other steps embed while long work runs.
    /// </summary>
    public interface IProgressBarPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// Exposed as a control so a step can embed it in its own layout.
        /// </summary>
        UserControl ProgressBarView { get;}

        /// <summary>
        /// 设置滚动条进度
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="currentProgressInfo"></param>
        void SetCurrentProgress(int currentValue,string currentProgressInfo);
    
        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        void InitialView(string taskInfo,int maxValue,int minValue);
    }
}
